/*
 * Stores and queries error records in the ERROS table, whose sequencia key is generated by the
 * database. Persistir and the queries add named parameters to one Persistencia instance, then hand
 * SQL text to Persistencia or to a BDAdapter from BDFactory. Reads share a SELECT header built
 * from ErrosDIC and turn each row into an Erros object with trimmed text fields. Housekeeping
 * deletes remove rows by client, by client with service and file, or when older than 60 days.
 */
using System;
using System.Collections;
using System.Data;
using WelteTix.BD;
using WelteTix.Dominio;

namespace WelteTix.DAO
{
    public class ErrosDAO
    {
        /// <summary>
        /// Parameter list and table settings shared by every method of this instance.
        /// </summary>
        private Persistencia _persistencia = new Persistencia();

        public ErrosDAO()
        {
            _persistencia.TabelaPersistencia = "ERROS";
            // The database generates sequencia, which is why Persistir treats a Sequencia of 0 as
            // a new record.
            _persistencia.AutoIncremento = true;
        }
        /// <summary>
        /// Persiste Erros
        /// </summary>
        /// <param name="erros"></param>
        public void Persistir(Erros erros)
        {
                   
             _persistencia.AdicionarItemPersistencia("@cliente", erros.Cliente);
             _persistencia.AdicionarItemPersistencia("@arquivo", erros.Arquivo);
             _persistencia.AdicionarItemPersistencia("@dtenvio", erros.Dtenvio);
             _persistencia.AdicionarItemPersistencia("@servico", erros.Servico);
             _persistencia.AdicionarItemPersistencia("@titulo", erros.Titulo);
             _persistencia.AdicionarItemPersistencia("@tpusua", erros.Tpusua);
             _persistencia.AdicionarItemPersistencia("@chave", erros.Chave);
             _persistencia.AdicionarItemPersistencia("@senha", erros.Senha);
             _persistencia.AdicionarItemPersistencia("@numdoc", erros.Numdoc);
             _persistencia.AdicionarItemPersistencia("@formato", erros.Formato);
             _persistencia.AdicionarItemPersistencia("@chaveadic", erros.Chaveadic);
             _persistencia.AdicionarItemPersistencia("@dtreal", erros.DtReal);
             _persistencia.AdicionarItemPersistencia("@msgsms", erros.MsgSms);
             _persistencia.AdicionarItemPersistencia("@coderro", erros.Coderro);
             // Keeps exactly 254 characters: shorter messages are padded with spaces and longer
             // ones are cut. Example: 'Timeout' becomes 'Timeout' followed by 247 spaces. A null
             // message throws here.
             _persistencia.AdicionarItemPersistencia("@msgerro", erros.Msgerro.PadRight(255).Substring(0, 254));
             _persistencia.AdicionarItemPersistencia("@dadosoper", erros.DadosOper);
             _persistencia.AdicionarItemPersistencia("@tipo", erros.Tipo);
             
             // Zero means the record has not been stored yet, so it is inserted; any other value
             // updates the existing row.
             if (erros.Sequencia == 0)
             {
                 _persistencia.Persistir(ErrosDIC.GetAllColumnsForInsert());
             }
             else
             {
                 _persistencia.Persistir(ErrosDIC.GetAllColumnsForUpdate());
             }

        }

        public void Excluir(Erros erros)
        {
            _persistencia.Excluir("sequencia", erros.Sequencia);
        }

        /// <summary>
        /// Obtem o erro pela sequencia
        /// </summary>
        /// <param name="sequencia"></param>
        /// <returns></returns>
        public Erros ObterErroPelaSequencia(long sequencia)
        {
            string sql = ObterCabecalhoSqlParaErros();
            sql += " WHERE sequencia = @sequencia";
            // A single parameter bound to the WHERE clause; if no row has this sequencia,
            // Materializar returns null.
            _persistencia.AdicionarItemPersistencia("@sequencia", sequencia);
            
            return Materializar(sql);           
        }

        /// <summary>
        /// Materializa Erros
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private Erros Materializar(string sql)
        {
            QueryResult resultado;

            // Executa consulta
            BDAdapter bda = BDFactory.GetAdapter();
            resultado = bda.GetData(sql, _persistencia.ItensPersistencia);

            // Only the first row is used, after ReadLine moves onto it; no rows gives null.
            if (resultado.Count > 0)
            {
                resultado.ReadLine();
                return CriarObjetoErro(resultado);
            }
            else
                return null;
        }

        /// <summary>
        /// Obtém a IList das erros de uma chave por periodo 
        /// </summary>
        /// <param name="chave"></param>
        /// <param name="dataincio"></param>
        /// <param name="datafim"></param>
        /// <returns></returns>
        public IList ObterListaErrosPeriodo(string chave, DateTime dataincio, DateTime datafim, string tipoErro)
        {
            // Rows come back oldest first, and an empty result gives an empty list.
            QueryResult resultado = ObterBDQueryResultPeriodo(chave, dataincio, datafim, tipoErro);
            /* Carrega todos os objetos na na lista erros, 
            * a partir do resultado da query */
            IList ret = new ArrayList();
            while (resultado.ReadLine())
            {
                ret.Add(ErrosDAO.CriarObjetoErro(resultado));
            }
            return ret;
        }

        /// <summary>
        /// o QueryResult de erros por periodo 
        /// </summary>
        /// <param name="chave"></param>
        /// <param name="dataincio"></param>
        /// <param name="datafim"></param>
        /// <returns></returns>
        private QueryResult ObterBDQueryResultPeriodo(string chave, DateTime dataincio, DateTime datafim, string tipoErro)
        {
            string sql = ObterCabecalhoSqlParaErros();
            // The client is matched on the codigo column, although the parameter is named
            // @cliente.
            sql += " WHERE codigo = @cliente";
            // BETWEEN includes both ends, so rows sent exactly at dataincio or datafim are
            // returned.
            sql += " AND dtenvio between @dataInicio AND @dataFim";

            _persistencia.AdicionarItemPersistencia("@cliente", chave);
            _persistencia.AdicionarItemPersistencia("@dataInicio", dataincio);
            _persistencia.AdicionarItemPersistencia("@dataFim", datafim);
            
            // A null or empty tipoErro leaves out the tipo filter and returns every type in the
            // period.
            if (!string.IsNullOrEmpty(tipoErro))
            {
                sql += " AND tipo = @tipo";
                _persistencia.AdicionarItemPersistencia("@tipo", tipoErro);
            }
                
            sql += " ORDER BY dtenvio ASC";

            
            // Executa consulta
            BDAdapter bda = BDFactory.GetAdapter();
            return bda.GetData(sql, _persistencia.ItensPersistencia);
        }

        /// <summary>
        /// Obtém dados do erro
        /// </summary>
        /// <returns></returns>
        public DataSet ObterDadosDoErro(int sequencia)
        {
            // Returns the raw DataSet of the rows with this sequencia rather than Erros objects.
            return ObterBDQueryResult(sequencia).InternalDataSet;
        }

        /// <summary>
        /// Obtém dados do erro pela sequencia
        /// </summary>
        /// <returns></returns>
        private QueryResult ObterBDQueryResult(int sequencia)
        {
               string sql = ObterCabecalhoSqlParaErros();
                sql += " WHERE sequencia = @sequencia";
                _persistencia.AdicionarItemPersistencia("@sequencia", sequencia);
            
            BDAdapter bda = BDFactory.GetAdapter();
            return bda.GetData(sql, _persistencia.ItensPersistencia);
        }
       
        /// <summary>
        /// Cria objeto Erro a partir de QueryResult
        /// </summary>
        /// <param name="dadosDoErro"></param>
        /// <returns></returns>
        private static Erros CriarObjetoErro(QueryResult dadosDoErro)
        {
            // The arguments are positional, so their order must follow the Erros constructor
            // rather than the column order. sequencia and dtenvio are converted by Conversor from
            // their trimmed text; the rest are passed as trimmed strings.
            return new Erros(
                    Conversor.ConverterParaInteiro(dadosDoErro["sequencia"].Trim()),
                    dadosDoErro["codigo"].Trim(),
                    dadosDoErro["arquivo"].Trim(),
                    Conversor.ConverterParaData(dadosDoErro["dtenvio"].Trim()),
                    dadosDoErro["servico"].Trim(),
                    dadosDoErro["titulo"].Trim(),
                    dadosDoErro["tpusua"].Trim(),
                    dadosDoErro["chave"].Trim(),
                    dadosDoErro["senha"].Trim(),
                    dadosDoErro["numdoc"].Trim(),
                    dadosDoErro["formato"].Trim(),
                    dadosDoErro["chaveadic"].Trim(),
                    dadosDoErro["coderro"].Trim(),
                    dadosDoErro["msgerro"].Trim(),
                    dadosDoErro["dtreal"].Trim(),
                    dadosDoErro["msgsms"].Trim(),
                    dadosDoErro["dadosoper"].Trim(),
                    dadosDoErro["tipo"].Trim()
                    );
        }

         /// <summary>
        /// Obtém cabeçalho Sql para erros
        /// </summary>
        /// <returns></returns>
        private string ObterCabecalhoSqlParaErros()
        {
            // Every read in this class uses this column list from ErrosDIC, which must contain
            // every column CriarObjetoErro reads by name.
            return "SELECT " + ErrosDIC.GetAllColumnsForSelect() + " FROM ERROS";
        }

        /// <summary>
        /// Excluir Erros pelo cliente
        /// </summary>
        /// <param name="cliente"></param>
        internal void ExcluirPelaChave(string cliente)
        {
            // Removes every error row for this client, whatever the service or file.
            string sql = "DELETE FROM Erros WHERE codigo = @cliente";

            BDAdapter bda = BDFactory.GetAdapter();

            _persistencia.AdicionarItemPersistencia("@cliente", cliente);

            // Executa comando
            bda.ExecuteCommand(sql, _persistencia.ItensPersistencia);
          
        }

        /// <summary>
        /// Exclui pela chave do cliente, servico, arquivo
        /// </summary>
        /// <param name="servico"></param>
        /// <param name="arquivo"></param>
        /// <param name="cliente"></param>
        internal void ExcluirPelaChave(string servico, string arquivo, string cliente)
        {
             // Narrower delete: only rows that match client, service and file together.
             string sql = "DELETE FROM Erros";
            sql += " WHERE codigo = @cliente AND servico = @servico AND arquivo = @arquivo";
            BDAdapter bda = BDFactory.GetAdapter();
            _persistencia.AdicionarItemPersistencia("@cliente", cliente);
            _persistencia.AdicionarItemPersistencia("@servico", servico);
            _persistencia.AdicionarItemPersistencia("@arquivo", arquivo);
            // Executa comando
            bda.ExecuteCommand(sql, _persistencia.ItensPersistencia);
        }

        /// <summary>
        /// Obtém a IList das erros de um codigo no documento 
        /// </summary>
        /// <param name="documento"></param>
        /// <returns>lista de erros</returns>
        internal IList ObterListaErrosDocumento(string chave, string documento, string coderro)
        {
            // Newest first, filtered by client, document number and error code; an empty result
            // gives an empty list.
            QueryResult resultado = ObterBDQueryResultChave(chave, documento, coderro);
            /* Carrega todos os objetos na na lista erros, 
            * a partir do resultado da query */
            IList ret = new ArrayList();
            while (resultado.ReadLine())
            {
                ret.Add(ErrosDAO.CriarObjetoErro(resultado));
            }
            return ret;
        }

        /// <summary>
        /// Obtém o QueryResult dos erros
        /// Pelo codigo no documento
        /// </summary>
        /// <param name="coderro"></param>
        /// <returns></returns>
        private QueryResult ObterBDQueryResultChave(string chave, string documento, string coderro)
        {
            string sql = ObterCabecalhoSqlParaErros();
            sql += " WHERE codigo = @cliente";
            sql += " AND numdoc = @numdoc";
            sql += " AND coderro = @coderro";
            sql += " ORDER BY dtenvio DESC";
            _persistencia.AdicionarItemPersistencia("@cliente", chave);
            _persistencia.AdicionarItemPersistencia("@numdoc", documento);
            _persistencia.AdicionarItemPersistencia("@coderro", coderro);
            // Executa consulta
            BDAdapter bda = BDFactory.GetAdapter();
            return bda.GetData(sql, _persistencia.ItensPersistencia);
        }
        
        /// <summary>
        /// Exclui os dados maior 60 dias
        /// </summary>
        public void ExcluirMaior60dias()
        {
            string dataFinal, sql;

            DateTime dataAtual = DateTime.Today;

            // The cutoff is today at midnight minus 60 days, sent as a yyyy-MM-dd string, and rows
            // with an earlier dtenvio are deleted. Example: a run at any time on day D removes
            // rows from D−61 and before, and keeps rows from D−60 on. Rows of every client are
            // affected.
            dataAtual = dataAtual.AddDays(-60);

            dataFinal = dataAtual.ToString("yyyy-MM-dd");

            sql = "DELETE FROM Erros WHERE dtenvio < @dataFim";
            _persistencia.AdicionarItemPersistencia("@dataFim", dataFinal);

            BDAdapter bda = BDFactory.GetAdapter();

            // Executa comando
            bda.ExecuteCommand(sql, _persistencia.ItensPersistencia);
        }
        
    }
}
