-- Esquema da base SLConecta.sqlite (colunas das classes DIC).
CREATE TABLE CLIENTE (
  codigo TEXT NOT NULL PRIMARY KEY,
  senha TEXT, path_envio TEXT, path_envio_imagem TEXT, path_envio_pdf TEXT, cripto TEXT, formato TEXT,
  idinstall TEXT, envio_texto TEXT, envio_imagem TEXT, envio_pdf TEXT, data_ultimo_log DATETIME,
  num_lpp TEXT, nome_sms TEXT, flag_cripto TEXT, hora_inicio_sms TEXT, hora_fim_sms TEXT, nm_site TEXT,
  dt_chavecad_ult_atualiz DATETIME, envio_auto_chavecad TEXT, envio_auto_chavecad_sms TEXT,
  envio_auto_msg_sms TEXT, envio_auto_path TEXT, copiapdf TEXT, copiapdf_path TEXT, senha_protecao TEXT,
  path_recebe_resposta_sms TEXT
);
CREATE TABLE TRANSACOES (
  sequencia INTEGER PRIMARY KEY AUTOINCREMENT,
  codigo TEXT, arquivo TEXT, dtenvio DATETIME, servico TEXT, titulo TEXT, tpusua TEXT, chave TEXT, senha TEXT,
  numdoc TEXT, formato TEXT, chaveadic TEXT, dtreal TEXT, msgsms TEXT, dadosoper TEXT
);
CREATE TABLE ERROS (
  sequencia INTEGER PRIMARY KEY AUTOINCREMENT,
  codigo TEXT, arquivo TEXT, dtenvio DATETIME, servico TEXT, titulo TEXT, tpusua TEXT, chave TEXT, senha TEXT,
  numdoc TEXT, formato TEXT, chaveadic TEXT, coderro TEXT, msgerro TEXT, dtreal TEXT, msgsms TEXT,
  dadosoper TEXT, tipo TEXT
);
CREATE TABLE CHAVECAD (
  cd_cliente TEXT NOT NULL, id_usua INTEGER NOT NULL, cd_usucli TEXT, tp_usua TEXT, nm_dadusu TEXT,
  nm_dadusu_email TEXT, cd_dadusu_tel_movel TEXT, no_dadusu_regans TEXT, cd_dadusu_carteira TEXT,
  PRIMARY KEY (cd_cliente, id_usua)
);
CREATE TABLE mensagem ('cd_cliente'	TEXT NOT NULL,	'tipo_sms'	TEXT NOT NULL, 'ds_mensagem'	TEXT NOT NULL,	PRIMARY KEY(cd_cliente,tipo_sms));
