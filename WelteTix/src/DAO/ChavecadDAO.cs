/*
 * Reads and writes rows of the CHAVECAD table, keyed by client code together with user id, through
 * one Persistencia object and a BDAdapter from BDFactory. To save, it checks whether the key
 * already exists, fills the parameter list in insert or update order, and passes the column text
 * from ChavecadDIC to Persistir. To look up, it fills the parameter list and adds a WHERE clause
 * to a shared SELECT header. It then either takes the first row with Materializar or walks every
 * row, building each Chavecad with trimmed fields and a fixed-width list label.
 */
using System;
using System.Collections;
using System.Data;
using WelteTix.BD;
using WelteTix.Dominio;

namespace WelteTix.DAO
{
    public class ChavecadDAO
    {
        /// <summary>
        /// Holds the table name, the key condition and the parameter list that the methods of this
        /// instance fill and pass on. Calls replace this list, so one instance should not serve two
        /// calls at once.
        /// </summary>
        private Persistencia _persistencia = new Persistencia();

        public ChavecadDAO()
        {
            // Rows are keyed by values the caller supplies, so the store is told not to generate a
            // key.
            _persistencia.TabelaPersistencia = "CHAVECAD";
            _persistencia.AutoIncremento = false;
        }

        public void PersistirChavecad(Chavecad chavecad)
        {
            try
            {
                // Starts an empty parameter list so that values from an earlier call on this
                // instance are not sent with this save.
                _persistencia.ItensPersistencia = new ArrayList();
                // This text condition only drives the existence check below; the insert or update
                // takes its values from the parameter list.
                _persistencia.CondicaoPersistencia = "cd_cliente = " + StringSuporte.Plic(chavecad.CdCliente.ToString()) 
                    + " AND id_usua = " + chavecad.IdUsua.ToString();

                // A count of zero means no row has this cd_cliente and id_usua yet, so the row is
                // inserted; any other count updates it.
                if (_persistencia.ExisteRegistro() == 0)
                {
                    SetaParamInclusao(chavecad);
                    _persistencia.Persistir(ChavecadDIC.GetAllColumnsForInsert());
                }
                else
                {
                    SetaParamAlteracao(chavecad);
                    _persistencia.Persistir(ChavecadDIC.GetAllColumnsForUpdate());
                }
            }
            catch (Exception ex)
            {
                // Callers get a plain Exception carrying only the original message; the original
                // exception type and stack are not kept.
                throw new Exception( ex.Message );
            }
        }

        /// <summary>
        /// Adds all nine column values, with the two key values first, for the insert statement.
        /// </summary>
        private void SetaParamInclusao(Chavecad chavecad)
        {
            _persistencia.AdicionarItemPersistencia("@cd_cliente", chavecad.CdCliente);
            _persistencia.AdicionarItemPersistencia("@id_usua", chavecad.IdUsua);
            _persistencia.AdicionarItemPersistencia("@cd_usucli", chavecad.CdUsucli);
            _persistencia.AdicionarItemPersistencia("@tp_usua", chavecad.TpUsua);
            _persistencia.AdicionarItemPersistencia("@nm_dadusu", chavecad.NmDadusu);
            _persistencia.AdicionarItemPersistencia("@nm_dadusu_email", chavecad.NmDadusuEmail);
            _persistencia.AdicionarItemPersistencia("@cd_dadusu_tel_movel", chavecad.CdDadusuTelMovel);
            _persistencia.AdicionarItemPersistencia("@no_dadusu_regans", chavecad.NoDadusuRegans);
            _persistencia.AdicionarItemPersistencia("@cd_dadusu_carteira", chavecad.CdDadusuCarteira);
        }

        /// <summary>
        /// Adds the same nine values as SetaParamInclusao, but with the changed columns first and
        /// the two key values last. Keep this order in step with the update text handed to
        /// Persistir.
        /// </summary>
        private void SetaParamAlteracao(Chavecad chavecad)
        {
            _persistencia.AdicionarItemPersistencia("@cd_usucli", chavecad.CdUsucli);
            _persistencia.AdicionarItemPersistencia("@tp_usua", chavecad.TpUsua);
            _persistencia.AdicionarItemPersistencia("@nm_dadusu", chavecad.NmDadusu);
            _persistencia.AdicionarItemPersistencia("@nm_dadusu_email", chavecad.NmDadusuEmail);
            _persistencia.AdicionarItemPersistencia("@cd_dadusu_tel_movel", chavecad.CdDadusuTelMovel);
            _persistencia.AdicionarItemPersistencia("@no_dadusu_regans", chavecad.NoDadusuRegans);
            _persistencia.AdicionarItemPersistencia("@cd_dadusu_carteira", chavecad.CdDadusuCarteira);
            _persistencia.AdicionarItemPersistencia("@cd_cliente", chavecad.CdCliente);
            _persistencia.AdicionarItemPersistencia("@id_usua", chavecad.IdUsua);
        }

        /// <summary>
        /// Deletes the single row keyed by client code and user id.
        /// </summary>
        public void Excluir(Chavecad cliente)
        {
            _persistencia.Excluir("@cd_cliente", cliente.CdCliente, "@id_usua", cliente.IdUsua);
        }

        /// <summary>
        /// Obtem pela chave
        /// </summary>
        /// <param name="cliente"></param>
        /// <returns></returns>
        public Chavecad ObterChavecadPelaChave(string cliente, int idusua)
        {
            // Fresh list, so only these two parameters reach the query; a key with no row gives
            // null from Materializar.
            _persistencia.ItensPersistencia = new ArrayList();
            _persistencia.AdicionarItemPersistencia("@cd_cliente", cliente);
            _persistencia.AdicionarItemPersistencia("@id_usua", idusua);

            string sql = ObterCabecalhoSqlParaChavecad();
            sql += " WHERE cd_cliente = @cd_cliente AND id_usua = @id_usua";
            return Materializar(sql);
        }

        /// <summary>
        /// Obtem Chavecad Paciente
        /// </summary>
        /// <param name="cliente"></param>
        /// <param name="nmDadusu"></param>
        /// <returns></returns>
        public Chavecad ObterChavecadPaciente(string cliente, string nmDadusu)
        {
            // Both sides are uppercased, so the match on client and name ignores case. Calling
            // with a null cliente or nmDadusu throws before any query runs.
            _persistencia.ItensPersistencia = new ArrayList();
            _persistencia.AdicionarItemPersistencia("@cd_cliente", cliente.ToUpper());
            _persistencia.AdicionarItemPersistencia("@nm_dadusu", nmDadusu.ToUpper());

            string sql = ObterCabecalhoSqlParaChavecad();
            sql += " WHERE UPPER(cd_cliente) = @cd_cliente AND UPPER(nm_dadusu) = @nm_dadusu";
            return Materializar(sql);
        }

        /// <summary>
        /// Obtem Chavecad Médico
        /// </summary>
        /// <param name="cliente"></param>
        /// <param name="cdUsucli"></param>
        /// <returns></returns>
        public Chavecad ObterChavecadMedico(string cliente, string cdUsucli)
        {
            // Matches client and cd_usucli regardless of case, by uppercasing the values here and
            // the columns in SQL. If several rows match, only the first is returned.
            _persistencia.ItensPersistencia = new ArrayList();
            _persistencia.AdicionarItemPersistencia("@cd_cliente", cliente.ToUpper());
            _persistencia.AdicionarItemPersistencia("@cd_usucli", cdUsucli.ToUpper());

            string sql = ObterCabecalhoSqlParaChavecad();
            sql += " WHERE UPPER(cd_cliente) = @cd_cliente AND UPPER(cd_usucli) = @cd_usucli";
            return Materializar(sql);
        }

        /// <summary>
        /// Materializa chavecad
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private Chavecad Materializar(string sql)
        {
            QueryResult resultado;

            // Executa consulta
            BDAdapter bda = BDFactory.GetAdapter();
            // Sends the parameters the calling lookup just filled; Materializar adds none of its
            // own.
            resultado = bda.GetData(sql, _persistencia.ItensPersistencia);

            // Only the first row becomes an object, and ReadLine must run first to move onto it;
            // with no rows the lookup yields null.
            if (resultado.Count > 0)
            {
                resultado.ReadLine();
                return CriarObjetoChavecad(resultado);
            }
            else
                return null;
        }

        /// <summary>
        /// Obtém lista de chavecad
        /// </summary>
        /// <returns></returns>
        public IList ObterListaDeChavecad(int idusua)
        {
            // An idusua above zero lists that user's rows; zero or below lists every row of type
            // 'P' (see ObterBDQueryResult).
            QueryResult resultado = ObterBDQueryResult(idusua);
            IList ret = new ArrayList();

            // Reads until ReadLine reports no more rows, so an empty result gives an empty list,
            // not null.
            while (resultado.ReadLine())
            {
                ret.Add(ChavecadDAO.CriarObjetoChavecad(resultado));
            }
            return ret;
        }

        /// <summary>
        /// Obtém dataset de dados de  chavecad
        /// </summary>
        /// <returns></returns>
        public DataSet ObterDadosDaChavecad(int idusua)
        {
            // Runs the same query as ObterListaDeChavecad but returns the raw DataSet instead of
            // objects.
            return ObterBDQueryResult(idusua).InternalDataSet;
        }

        /// <summary>
        /// Obtém lista de medicos
        /// </summary>
        /// <returns></returns>
        public IList ObterDadosDaChavecadMedico()
        {
            // Builds one Chavecad per row of type 'M' or 'O', sorted by nm_dadusu; an empty result
            // gives an empty list.
            QueryResult resultado = ObterBDQueryResultMedicos();
            IList ret = new ArrayList();

            while (resultado.ReadLine())
            {
                ret.Add(ChavecadDAO.CriarObjetoChavecad(resultado));
            }
            return ret;
        }


        /// <summary>
        /// Obtém dados dos Chavecads
        /// </summary>
        /// <returns></returns>
        private QueryResult ObterBDQueryResult(int idusua)
        {
            QueryResult resultado;
            string sql = ObterCabecalhoSqlParaChavecad();
           
            // Executa consulta
            BDAdapter bda = BDFactory.GetAdapter();            

            // Example: idusua 7 yields WHERE id_usua = @id_usua with 7 bound; idusua 0 yields all
            // tp_usua 'P' rows ordered by nm_dadusu, with no parameters.
            if (idusua > 0)
            {
                sql += " WHERE id_usua = @id_usua";
                // The list is reset only in this branch, because the other branch passes null and
                // needs no parameters.
                _persistencia.ItensPersistencia = new ArrayList();
                _persistencia.AdicionarItemPersistencia("@id_usua", idusua);
                resultado = bda.GetData(sql, _persistencia.ItensPersistencia);
            }
            else
            {
                sql += " WHERE tp_usua = 'P' ORDER BY nm_dadusu";
                resultado = bda.GetData(sql, null);
            }
            return resultado;
        }

        /// <summary>
        /// Obtém dados dos Chavecads do tipo médicos
        /// </summary>
        /// <returns></returns>
        private QueryResult ObterBDQueryResultMedicos()
        {
            // The type filter is literal text, so no parameters are sent.
            string sql = ObterCabecalhoSqlParaChavecad() + " WHERE tp_usua in ('M','O') ORDER BY nm_dadusu";
            BDAdapter bda = BDFactory.GetAdapter();
            return bda.GetData(sql, null);
        }
        /// <summary>
        /// Cria objeto Chavecad
        /// </summary>
        /// <param name="dados"></param>
        /// <returns></returns>
        private static Chavecad CriarObjetoChavecad(QueryResult dados)
        {
            // Every text column is trimmed, so padding from the column does not reach the object.
            // id_usua is turned into an int by Conversor, and the last argument is the display
            // label built by FormataCampoLista.
            return new Chavecad(
                dados["cd_cliente"].Trim(),
                Conversor.ConverterParaInteiro(dados["id_usua"]),
                dados["cd_usucli"].Trim(),
                dados["tp_usua"].Trim(),
                dados["nm_dadusu"].Trim(),
                dados["nm_dadusu_email"].Trim(),
                dados["cd_dadusu_tel_movel"].Trim(),
                dados["no_dadusu_regans"].Trim(),
                dados["cd_dadusu_carteira"].Trim(),
                DAO.ChavecadDAO.FormataCampoLista(dados["nm_dadusu"].Trim(), dados["cd_usucli"].Trim())
            );
        }

        private static string FormataCampoLista(string nmDadusu, string cdUsucli)
        {
            // Pads or cuts the name to exactly 35 characters so that labels line up. Example:
            // 'ANA' becomes 'ANA' plus 32 spaces, then ' - ' and the code; a 40-character name
            // keeps only its first 35. A null name throws.
            return nmDadusu.PadRight(50, ' ').Substring(0, 35) + " - " + cdUsucli.Trim();
        }

        /// <summary>
        /// Obtém cabeçalho Sql para Chavecad
        /// </summary>
        /// <returns></returns>
        private string ObterCabecalhoSqlParaChavecad()
        {
            // Every SELECT in this class uses this column list from ChavecadDIC, so it must
            // contain every column CriarObjetoChavecad reads by name.
            return "SELECT " + ChavecadDIC.GetAllColumnsForSelect() + " FROM CHAVECAD";
        }
    }
}
