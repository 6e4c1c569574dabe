using System;
using System.Data;
using WelteTix.DAO;
using WelteTix.Dominio;
using WelteTix.resultados;

namespace WelteTix
{
    /// <summary>
    /// Comunicação do Conecta com o portal de resultados (SOAP, por ServicoWS) e com a fila de
    /// documentos do cliente.
    /// </summary>
    public partial class Comunicador
    {
        #region Atributos
        private string _appPath = "";
        private Clientes _cliente;
        private ServicoWS _servicoWS = new ServicoWS();
        #endregion

        #region Construtor
        public Comunicador()
        {
        }

        public Comunicador(string appPath, Clientes cliente)
        {
            _appPath = appPath;
            _cliente = cliente;
        }
        #endregion

        #region Autenticacao e versao

        /// <summary>
        /// Autentica o cliente no portal. Devolve "ok", ou a mensagem de erro. cripto recebe o
        /// token da sessão; senhaAntiga, quando informada, faz do pedido uma troca de senha
        /// (a nova senha é senha).
        /// </summary>
        public string Autenticacao(string chave, string senha, ref string cripto, ref string senhaAntiga)
        {
            try
            {
                envioservidor ws = _servicoWS.GetService();
                string retorno = ws.Autenticacao(chave, senha, senhaAntiga, ref cripto);
                if (retorno == "ok")
                {
                    return retorno;
                }
                return MensagemErro(retorno);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public bool VerificaVersao(ref string versao, string cripto, int idSiscom, ref string msgErro)
        {
            string erro = "";
            bool ok = _servicoWS.GetService().verificarVersao(cripto, _cliente.Chave, ref versao, idSiscom, ref erro);
            if (!ok)
            {
                msgErro = MensagemErro(erro);
            }
            return ok;
        }

        /// <summary>
        /// Última versão do Conecta publicada no portal; linkInstalador recebe o que o portal
        /// devolve junto (endereço do instalador ou erro).
        /// </summary>
        public bool UltimaVersaoConecta(ref string versao, ref string linkInstalador)
        {
            return _servicoWS.GetService().getVersaoConecta(Guid.NewGuid().ToString(), ref versao, ref linkInstalador);
        }

        /// <summary>
        /// Atualiza os usuários cadastrados do cliente (CHAVECAD) a partir do portal e grava a
        /// data da atualização no cliente.
        /// </summary>
        public void AtualizaChaveCad()
        {
            string cripto = "";
            string senhaAntiga = "";
            string retorno = Autenticacao(_cliente.Chave, _cliente.Senha, ref cripto, ref senhaAntiga);
            if (retorno != "ok")
            {
                throw new Exception(retorno);
            }

            DataSet lista = new DataSet();
            string erro = "";
            if (!_servicoWS.GetService().BuscaListaPacientesDoCliente(cripto, _cliente.Chave, _cliente.Senha, _cliente.DataUltChaveCad, ref lista, ref erro))
            {
                throw new Exception(MensagemErro(erro));
            }

            ChavecadDAO dao = new ChavecadDAO();
            if (lista != null && lista.Tables.Count > 0)
            {
                foreach (DataRow linha in lista.Tables[0].Rows)
                {
                    dao.PersistirChavecad(new Chavecad(_cliente.Chave, Convert.ToInt32(linha["id_usua"]),
                        linha["cd_usucli"].ToString(), linha["tp_usua"].ToString(), linha["nm_dadusu"].ToString(),
                        linha["nm_dadusu_email"].ToString(), linha["cd_dadusu_tel_movel"].ToString(),
                        linha["no_dadusu_regans"].ToString(), linha["cd_dadusu_carteira"].ToString(), ""));
                }
            }

            _cliente.DataUltChaveCad = DateTime.Now;
            new ClientesDAO().PersistirClientes(_cliente);
        }

        /// <summary>
        /// O portal devolve os erros como &lt;msgsErro&gt;&lt;cod/&gt;&lt;msg/&gt;&lt;/msgsErro&gt;; texto sem esse formato volta como está.
        /// </summary>
        internal static string MensagemErro(string erro)
        {
            string msg = erro;
            try
            {
                SuporteXML.TrataErro(erro, ref msg);
            }
            catch (Exception)
            {
                msg = erro;
            }
            return msg;
        }

        #endregion
    }
}
