using System;
using System.Data;

namespace WelteTix
{
    /// <summary>
    /// O registro de transações de documentos que o portal guarda do cliente.
    /// </summary>
    public partial class Comunicador
    {
        #region Transacoes do portal

        /// <summary>
        /// Transações de documentos do cliente no portal desde a data (tabela "Transacoes":
        /// dtenvio, numdoc, servico, titulo, chave, tpusua). false com msgErro quando a
        /// autenticação ou a busca falham.
        /// </summary>
        public bool BuscaTransacoesDocumento(DateTime desde, ref DataSet lista, ref string msgErro)
        {
            string cripto = "";
            string senhaAntiga = "";
            string retorno = Autenticacao(_cliente.Chave, _cliente.Senha, ref cripto, ref senhaAntiga);
            if (retorno != "ok")
            {
                msgErro = retorno;
                return false;
            }

            string erro = "";
            bool ok = _servicoWS.GetService().BuscaTransacoesDocumento(cripto, _cliente.Chave, _cliente.Senha, desde, ref lista, ref erro);
            if (!ok)
            {
                msgErro = MensagemErro(erro);
            }
            return ok;
        }

        #endregion
    }
}
