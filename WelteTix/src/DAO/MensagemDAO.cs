/*
 * Reads and writes message texts in the MENSAGEM table, one per pair of client code and SMS type,
 * using the names in MensagemDIC. To save, it checks whether that pair exists, fills the parameter
 * list in insert or update order and runs the matching statement text from MensagemDIC. Lookups
 * reset the parameter list and add a WHERE on the key columns to a shared SELECT, then take either
 * the first row or every row. ExisteMensagem reuses the single-row lookup to answer yes or no.
 */
using System;
using System.Collections;
using System.Data;
using WelteTix.BD;
using WelteTix.Dominio;

namespace WelteTix.DAO
{
    public class MensagemDAO
    {
        private Persistencia _persistencia = new Persistencia();

        public MensagemDAO()
        {
            // The key is supplied by the caller as client plus SMS type, so no key is generated.
            _persistencia.TabelaPersistencia = MensagemDIC.TABLE;
            _persistencia.AutoIncremento = false;
        }

        public void PersistirMensagem(Mensagem mensagem)
        {
            try
            {
                _persistencia.ItensPersistencia = new ArrayList();
                // This text condition drives only the existence check below; the insert or update
                // takes its values from the parameter list.
                _persistencia.CondicaoPersistencia = MensagemDIC.COL_CD_CLIENTE + " = " + StringSuporte.Plic(mensagem.Cd_cliente.ToString())
                    + " AND " + MensagemDIC.COL_TIPO_SMS  + " = " + StringSuporte.Plic(mensagem.Tipo_sms);

                // Zero matching rows means an insert; otherwise only ds_mensagem is updated, since
                // the key columns sit in the update's WHERE.
                if (_persistencia.ExisteRegistro() == 0)
                {
                    SetaParamInclusao(mensagem);
                    _persistencia.Persistir(MensagemDIC.GetAllColumnsForInsert());
                }
                else
                {
                    SetaParamAlteracao(mensagem);
                    _persistencia.Persistir(MensagemDIC.GetAllColumnsForUpdate());
                }
            }
            catch (Exception ex)
            {
                // Rethrown as a plain Exception that carries only the message text.
                throw new Exception(ex.Message);
            }
        }

        private void SetaParamInclusao(Mensagem mensagem)
        {
            // Same order as the VALUES list in MensagemDIC.GetAllColumnsForInsert: client, type,
            // message.
            _persistencia.AdicionarItemPersistencia(MensagemDIC.PARM_CD_CLIENTE, mensagem.Cd_cliente);
            _persistencia.AdicionarItemPersistencia(MensagemDIC.PARM_TIPO_SMS, mensagem.Tipo_sms);
            _persistencia.AdicionarItemPersistencia(MensagemDIC.PARM_DS_MENSAGEM, mensagem.Ds_mensagem);
        }

        private void SetaParamAlteracao(Mensagem mensagem)
        {
            // Follows the placeholder order of MensagemDIC.GetAllColumnsForUpdate: the SET value
            // first, then the two WHERE keys.
            _persistencia.AdicionarItemPersistencia(MensagemDIC.PARM_DS_MENSAGEM, mensagem.Ds_mensagem);
            _persistencia.AdicionarItemPersistencia(MensagemDIC.PARM_CD_CLIENTE, mensagem.Cd_cliente);
            _persistencia.AdicionarItemPersistencia(MensagemDIC.PARM_TIPO_SMS, mensagem.Tipo_sms);
        }

        public void Excluir(Mensagem mensagem)
        {
            _persistencia.Excluir(MensagemDIC.PARM_CD_CLIENTE, mensagem.Cd_cliente, MensagemDIC.PARM_TIPO_SMS, mensagem.Tipo_sms);
        }

        /// <summary>
        /// Obtem pela chave
        /// </summary>
        /// <param name="cliente"></param>
        /// <returns></returns>
        public Mensagem ObterMensagemPelaChave(string cliente, string tipo)
        {
            _persistencia.ItensPersistencia = new ArrayList();
            // '@' plus the column name gives the same text as the PARM_ constants, for example
            // '@cd_cliente'.
            _persistencia.AdicionarItemPersistencia("@" + MensagemDIC.COL_CD_CLIENTE, cliente);
            _persistencia.AdicionarItemPersistencia("@" + MensagemDIC.COL_TIPO_SMS, tipo);

            string sql = ObterCabecalhoSqlParaMensagem();
            sql += " WHERE " + MensagemDIC.COL_CD_CLIENTE + " = @" + MensagemDIC.COL_CD_CLIENTE
                + " AND " + MensagemDIC.COL_TIPO_SMS + " = @" + MensagemDIC.COL_TIPO_SMS;
            return Materializar(sql);
        }

        /// <summary>
        /// Materializa Mensagem
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private Mensagem Materializar(string sql)
        {
            QueryResult resultado;

            // Executa consulta
            BDAdapter bda = BDFactory.GetAdapter();
            resultado = bda.GetData(sql, _persistencia.ItensPersistencia);



            // Only the first row is used, and ReadLine must run before any field is read; no rows
            // gives null.
            if (resultado.Count > 0)
            {
                resultado.ReadLine();
                return CriarObjetoMensagem(resultado);
            }
            else
                return null;
        }

        /// <summary>
        /// Obtém lista de mensagens do cliente
        /// </summary>
        /// <returns></returns>
        public IList ObterListaDeMensagem(string chave)
        {
            QueryResult resultado = ObterBDQueryResult(chave);
            IList ret = new ArrayList();

            // An empty result gives an empty list, not null.
            while (resultado.ReadLine())
            {
                ret.Add(MensagemDAO.CriarObjetoMensagem(resultado));
            }
            return ret;
        }

        /// <summary>
        /// Obtém dataset de dados de  Mensagem
        /// </summary>
        /// <returns></returns>
        public DataSet ObterDadosDaMensagem(string chave)
        {
            return ObterBDQueryResult(chave).InternalDataSet;
        }

        /// <summary>
        /// Obtém dados dos Mensagems
        /// </summary>
        /// <returns></returns>
        private QueryResult ObterBDQueryResult(string chave)
        {
            string sql = ObterCabecalhoSqlParaMensagem();
           
            // Executa consulta
            BDAdapter bda = BDFactory.GetAdapter();            

            // Lists every SMS type stored for this client.
            sql += " WHERE " + MensagemDIC.COL_CD_CLIENTE + " = @" + MensagemDIC.COL_CD_CLIENTE;
            _persistencia.ItensPersistencia = new ArrayList();
            _persistencia.AdicionarItemPersistencia("@" + MensagemDIC.COL_CD_CLIENTE, chave);
            return bda.GetData(sql, _persistencia.ItensPersistencia);
        }

        /// <summary>
        /// Cria objeto Mensagem
        /// </summary>
        /// <param name="dados"></param>
        /// <returns></returns>
        private static Mensagem CriarObjetoMensagem(QueryResult dados)
        {
            return new Mensagem(
                dados["cd_cliente"].Trim(),
                dados["tipo_sms"].Trim(),
                dados["ds_mensagem"].Trim()
            );
        }

        /// <summary>
        /// Obtém cabeçalho Sql para Mensagem
        /// </summary>
        /// <returns></returns>
        private string ObterCabecalhoSqlParaMensagem()
        {
            return "SELECT " + MensagemDIC.GetAllColumnsForSelect() + " FROM MENSAGEM";
        }
        /// <summary>
        /// Verifica se objeto Mensagem existe no banco de dados
        /// </summary>
        /// <param name="mensagem"></param>
        /// <returns></returns>
        public bool ExisteMensagem(Mensagem mensagem)
        {
            _persistencia.ItensPersistencia = new ArrayList();
            _persistencia.AdicionarItemPersistencia("@cd_cliente", mensagem.Cd_cliente);
            _persistencia.AdicionarItemPersistencia("@tipo_sms", mensagem.Tipo_sms);

            // The pair counts as existing when the single-row lookup finds a row; the object that
            // was read is then discarded.
            string sql = ObterCabecalhoSqlParaMensagem();
            sql += " WHERE cd_cliente = @cd_cliente AND tipo_sms = @tipo_sms";
            
            // Verifica se mensagem existe
            if (Materializar(sql) == null)
            {
                return false;
            }
            return true;
        } 
    }
}
