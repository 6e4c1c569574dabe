using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using WelteTix.DAO;
using WelteTix.Dominio;
using WelteTix.enviosms;

namespace WelteTix
{
    /// <summary>
    /// O envio da fila ao portal de resultados: autenticação, documentos (com o PDF ou as
    /// imagens), SMS e respostas de SMS. frmEnvio chama um documento de cada vez.
    /// </summary>
    public partial class Comunicador
    {
        #region Atributos
        /// <summary>
        /// Tokens das sessões do envio (portal e SMS); o de SMS só é pedido quando preciso.
        /// </summary>
        private string _criptoEnvio = "";
        private string _criptoSms = "";
        private long _maxSizePdf;
        private long _maxSizeImg;
        #endregion

        #region Envio

        /// <summary>
        /// Autentica o cliente para o envio (AutenticacaoParmJSON): guarda o token e os limites de
        /// tamanho do PDF e das imagens, e grava o site que o portal informa. Devolve "ok", ou a
        /// mensagem de erro.
        /// </summary>
        public string AutenticacaoEnvio()
        {
            try
            {
                string parmjson = "";
                string retorno = _servicoWS.GetService().AutenticacaoParmJSON(_cliente.Chave, _cliente.Senha, ref _criptoEnvio, ref parmjson);
                if (retorno != "ok")
                {
                    return MensagemErro(retorno);
                }

                Documento.ParamAutenticacao parm = JsonConvert.DeserializeObject<Documento.ParamAutenticacao>(parmjson);
                long.TryParse(parm.MAX_SIZE_PDF, out _maxSizePdf);
                long.TryParse(parm.MAX_SIZE_IMG, out _maxSizeImg);
                if (parm.NM_SITE != null && parm.NM_SITE != _cliente.Site)
                {
                    new ClientesDAO().AtualizaSite(_cliente.Chave, parm.NM_SITE);
                    _cliente.Site = parm.NM_SITE;
                }
                return retorno;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Envia um documento da fila. Enviado: linha TRANSACOES e o arquivo (com o PDF ou as
        /// imagens) sai da fila; recusado: linha ERROS com o código e a mensagem do portal, e os
        /// arquivos vão para Arquivos_Errados. msg recebe a mensagem do erro. Uma falha de rede é
        /// lançada e deixa os arquivos na fila.
        /// </summary>
        public bool EnviaDocumento(string arquivo, ref string msg)
        {
            Documento doc = new Documento();
            doc.nomearq = arquivo;
            List<string> anexos = new List<string>();
            int codErro = 1;
            try
            {
                if (arquivo.ToUpper().EndsWith(".XML"))
                {
                    LeDocumentoXML(TipoLedoc.DocumentoCompleto, arquivo, ref doc);
                }
                else
                {
                    LeDocumento(TipoLedoc.DocumentoCompleto, arquivo, _cliente.Formato, ref doc);
                }
                anexos = Anexos(doc);

                string erro = doc.servico == "SMS" ? EnviaSms(doc) : EnviaLaudo(doc, anexos);
                if (erro == "")
                {
                    GravaTransacao(doc);
                    File.Delete(arquivo);
                    foreach (string anexo in anexos)
                    {
                        File.Delete(anexo);
                    }
                    return true;
                }
                codErro = CodigoErro(erro);
                msg = MensagemErro(erro);
            }
            catch (Exception ex) when (!(ex is WebException) && !Configuracoes.VerificaWebException(ex.Message))
            {
                msg = ex.Message;
            }

            GeraLogErro(doc, codErro, msg, false, doc.tpusu == "O" ? "O" : "E");
            MoveArquivoErrado(arquivo);
            foreach (string anexo in anexos)
            {
                if (File.Exists(anexo))
                {
                    MoveArquivoErrado(anexo);
                }
            }
            return false;
        }

        /// <summary>
        /// RP: DirImagem\&lt;código&gt;.PDF; RI: DirImagem\&lt;código&gt;$*. Com IdInstall, o código sem
        /// ele, como frmLogErro os devolve à pasta de imagens.
        /// </summary>
        private List<string> Anexos(Documento doc)
        {
            List<string> anexos = new List<string>();
            string codigo = string.IsNullOrEmpty(_cliente.IdInstall) ? doc.documento : RemoveIdInstall(doc.documento);
            if (doc.servico == "RP")
            {
                anexos.Add(_cliente.DirEnvioImagem + "\\" + codigo + ".PDF");
            }
            else if (doc.servico == "RI")
            {
                anexos.AddRange(Directory.GetFiles(_cliente.DirEnvioImagem, codigo + "$*"));
                anexos.Sort(string.CompareOrdinal);
            }
            return anexos;
        }

        /// <summary>
        /// Sobe os anexos (UploadFile) e o documento (InsereLaudoResultadoAberto, texto em GZip).
        /// Devolve "" ou o erro do portal.
        /// </summary>
        private string EnviaLaudo(Documento doc, List<string> anexos)
        {
            resultados.envioservidor ws = _servicoWS.GetService();
            string erro = "";
            foreach (string anexo in anexos)
            {
                long limite = doc.servico == "RP" ? _maxSizePdf : _maxSizeImg;
                FileInfo info = new FileInfo(anexo);
                if (limite > 0 && info.Length > limite)
                {
                    throw new Exception("O arquivo " + info.Name + " excede o tamanho máximo de " + limite + " bytes.");
                }
                if (!ws.UploadFile(_criptoEnvio, _cliente.Chave, info.Name, File.ReadAllBytes(anexo), ref erro))
                {
                    return erro;
                }
            }

            byte[] texto = Compacta(doc.texto);
            ArrayList exames = new ArrayList();
            foreach (DictionaryEntry exame in doc.exameguia)
            {
                exames.Add(exame.Value.ToString());
            }
            if (!ws.InsereLaudoResultadoAberto(_criptoEnvio, (string[])doc.chaves.ToArray(typeof(string)), doc.senha, doc.documento,
                doc.servico, doc.titulo, doc.formatacao, texto, _cliente.IdInstall, texto.Length,
                doc.tpusu.Length > 0 ? doc.tpusu[0] : ' ', doc.dt_real, doc.regans, doc.carteira,
                (string[])doc.numguia.ToArray(typeof(string)), (string[])exames.ToArray(typeof(string)), doc.examesJson,
                doc.laudoabertoJson, doc.tipoLA, ref erro))
            {
                return erro;
            }
            return "";
        }

        private static byte[] Compacta(string texto)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(texto);
            MemoryStream ms = new MemoryStream();
            using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress))
            {
                gz.Write(bytes, 0, bytes.Length);
            }
            return ms.ToArray();
        }

        /// <summary>
        /// Envia o SMS com o remetente do cliente, agendado para o horário de SMS do cliente.
        /// Devolve "" ou o erro do portal.
        /// </summary>
        private string EnviaSms(Documento doc)
        {
            string erro = AutenticacaoSms();
            if (erro != "")
            {
                return erro;
            }
            doc.schedule_sms = ScheduleSms(_cliente.HoraInicioSms, _cliente.HoraFimSms, DateTime.Now);
            if (!_servicoWS.GetServiceSMS().EnvioSmsDiretoScheduleTipoParm(_criptoSms, (tipoSMS)Configuracoes.getIndexTipoSms(doc.smstipo),
                _cliente.NomeSMS, doc.celular, doc.msg_sms, doc.schedule_sms, doc.parms_sms.ToArray(), ref erro))
            {
                return erro;
            }
            return "";
        }

        /// <summary>
        /// "" quando a sessão de SMS está aberta; senão, o erro do portal.
        /// </summary>
        private string AutenticacaoSms()
        {
            if (_criptoSms == "")
            {
                string retorno = _servicoWS.GetServiceSMS().Autenticacao(_cliente.Chave, _cliente.Senha, ref _criptoSms);
                if (retorno != "ok")
                {
                    _criptoSms = "";
                    return retorno;
                }
            }
            return "";
        }

        /// <summary>
        /// Dentro da janela inicio..fim ("HH:mm"), ou sem janela: "" (agora). Fora dela: o próximo
        /// início, "yyyy-MM-dd HH:mm". Uma janela com fim antes do início passa da meia-noite.
        /// </summary>
        private static string ScheduleSms(string inicio, string fim, DateTime agora)
        {
            if (string.IsNullOrEmpty(inicio) || string.IsNullOrEmpty(fim))
            {
                return "";
            }
            TimeSpan ini = TimeSpan.ParseExact(inicio, "hh\\:mm", CultureInfo.InvariantCulture);
            TimeSpan fin = TimeSpan.ParseExact(fim, "hh\\:mm", CultureInfo.InvariantCulture);
            TimeSpan hora = agora.TimeOfDay;
            bool dentro = ini <= fin ? hora >= ini && hora <= fin : hora >= ini || hora <= fin;
            if (dentro)
            {
                return "";
            }
            DateTime proximo = agora.Date + ini;
            if (proximo < agora)
            {
                proximo = proximo.AddDays(1);
            }
            return proximo.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        }

        private void GravaTransacao(Documento doc)
        {
            Transacoes transacao = new Transacoes();
            transacao.Cliente = _cliente.Chave;
            transacao.Arquivo = Path.GetFileName(doc.nomearq);
            transacao.Dtenvio = DateTime.Now;
            transacao.Servico = doc.servico;
            transacao.Titulo = doc.titulo;
            transacao.Tpusua = doc.tpusu;
            transacao.Chave = doc.chaves.Count > 0 ? doc.chaves[0].ToString() : "";
            transacao.Senha = doc.senha;
            transacao.Numdoc = doc.documento;
            transacao.Formato = doc.formatacao;
            transacao.Chaveadic = doc.chavesadicionais;
            transacao.DtReal = doc.dt_real;
            transacao.MsgSms = doc.msg_sms;
            transacao.DadosOper = doc.dadosoper;
            new TransacoesDAO().Persistir(transacao);
        }

        /// <summary>
        /// Código do erro do portal (&lt;cod&gt;); 1 quando o erro não o traz.
        /// </summary>
        internal static int CodigoErro(string erro)
        {
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(erro);
                return int.Parse(xml.GetElementsByTagName("cod")[0].InnerText);
            }
            catch (Exception)
            {
                return 1;
            }
        }

        #endregion

        #region Respostas SMS

        /// <summary>
        /// Busca as respostas de SMS do cliente e, havendo, grava-as (uma linha cada) num arquivo
        /// novo em PathRecebeRespostaSms e confirma ao portal a última lida. Devolve quantas
        /// vieram; msgErro recebe o erro.
        /// </summary>
        public int RecebeRespostaSms(ref string msgErro)
        {
            try
            {
                string erro = AutenticacaoSms();
                string lista = "";
                long ultimoid = 0;
                EnvioSmsSline ws = _servicoWS.GetServiceSMS();
                if (erro == "" && ws.RetornaArquivoRespostaSMS(_criptoSms, ref lista, ref ultimoid, ref erro))
                {
                    string[] linhas = (lista ?? "").Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (linhas.Length == 0)
                    {
                        return 0;
                    }
                    Directory.CreateDirectory(_cliente.PathRecebeRespostaSms);
                    File.WriteAllLines(_cliente.PathRecebeRespostaSms + "\\RespostaSMS_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt", linhas);
                    if (ws.RespostaSMSAtualizaControle(_criptoSms, ultimoid, ref erro))
                    {
                        return linhas.Length;
                    }
                }
                msgErro = MensagemErro(erro);
            }
            catch (Exception ex)
            {
                msgErro = ex.Message;
            }
            return 0;
        }

        #endregion
    }
}
