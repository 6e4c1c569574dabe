/*
 * Stores and queries transaction records in the TRANSACOES table, whose sequencia key is generated
 * by the database. Persistir and the queries add named parameters to one Persistencia instance,
 * then pass SQL text to Persistencia or to a BDAdapter from BDFactory. Reads share a SELECT header
 * from TransacoesDIC and turn rows into Transacoes objects with trimmed text fields. Lookups cover
 * a single sequencia, a client's period with an optional key match, and a document resend. Deletes
 * remove a client's rows or anything older than 15 days.
 */
using System;
using System.Collections;
using System.Data;
using WelteTix.BD;
using WelteTix.Dominio;

namespace WelteTix.DAO
{
    public class TransacoesDAO
    {
        private Persistencia _persistencia = new Persistencia();

        public TransacoesDAO()
        {
            _persistencia.TabelaPersistencia = "TRANSACOES";
            // sequencia is generated, so Persistir inserts when Sequencia is 0 and updates
            // otherwise.
            _persistencia.AutoIncremento = true;
        }
        /// <summary>
        /// Persiste Transacoes
        /// </summary>
        /// <param name="transacoes"></param>
        public void Persistir(Transacoes transacoes)
        {
                   
             // The client goes into a parameter named @codigo, matching the codigo column that the
             // queries in this class filter on.
             _persistencia.AdicionarItemPersistencia("@codigo", transacoes.Cliente);
             _persistencia.AdicionarItemPersistencia("@arquivo", transacoes.Arquivo);
             _persistencia.AdicionarItemPersistencia("@dtenvio", transacoes.Dtenvio);
             _persistencia.AdicionarItemPersistencia("@servico", transacoes.Servico);
             _persistencia.AdicionarItemPersistencia("@titulo", transacoes.Titulo);
             _persistencia.AdicionarItemPersistencia("@tpusua", transacoes.Tpusua);
             _persistencia.AdicionarItemPersistencia("@chave", transacoes.Chave);
             _persistencia.AdicionarItemPersistencia("@senha", transacoes.Senha);
             _persistencia.AdicionarItemPersistencia("@numdoc", transacoes.Numdoc);
             _persistencia.AdicionarItemPersistencia("@formato", transacoes.Formato);
             _persistencia.AdicionarItemPersistencia("@chaveadic", transacoes.Chaveadic);
             _persistencia.AdicionarItemPersistencia("@dtreal", transacoes.DtReal);
             _persistencia.AdicionarItemPersistencia("@msgsms", transacoes.MsgSms);
             _persistencia.AdicionarItemPersistencia("@dadosoper", transacoes.DadosOper);
       
             // Zero means the record has not been stored yet, so it is inserted; any other value
             // updates the existing row.
             if (transacoes.Sequencia == 0)
             {
                 _persistencia.Persistir(TransacoesDIC.GetAllColumnsForInsert());
             }
             else
             {
                 _persistencia.Persistir(TransacoesDIC.GetAllColumnsForUpdate());
             }

        }

        public void Excluir(Transacoes transacoes)
        {
            _persistencia.Excluir("sequencia", transacoes.Sequencia);
        }

        /// <summary>
        /// Exclui as transacoes pela chave
        /// </summary>
        /// <param name="cliente"></param>
        internal void ExcluirPelaChave(string cliente)
        {
            // Removes every transaction row for this client.
            string sql = "DELETE FROM Transacoes";
            sql += " WHERE codigo = @codigo";

            BDAdapter bda = BDFactory.GetAdapter();

            _persistencia.AdicionarItemPersistencia("@codigo", cliente);

            // Executa comando
            bda.ExecuteCommand(sql, _persistencia.ItensPersistencia);
        
        }

        /// <summary>
        /// Obtem a transacao pela sequencia
        /// </summary>
        /// <param name="sequencia"></param>
        /// <returns></returns>
        public Transacoes ObterTransacoesPelaSequencia(long sequencia)
        {
            string sql = ObterCabecalhoSqlParaTransacoes();
            sql += " WHERE sequencia = @sequencia";
            // If no row has this sequencia, Materializar returns null.
            _persistencia.AdicionarItemPersistencia("@sequencia", sequencia);
            
            return Materializar(sql);           
        }

        /// <summary>
        /// Materializa Transacoes
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private Transacoes Materializar(string sql)
        {
            QueryResult resultado;
            
            // Executa consulta
            BDAdapter bda = BDFactory.GetAdapter();
            resultado = bda.GetData(sql, _persistencia.ItensPersistencia);

            // Only the first row is used, after ReadLine moves onto it; no rows gives null.
            if (resultado.Count > 0)
            {
                resultado.ReadLine();
                return CriarObjetoTransacao(resultado);
            }
            else
                return null;
        }

        /// <summary>
        /// Obtém dados da Transacao
        /// </summary>
        /// <returns></returns>
        public DataSet ObterDadosDaTransacao(string chave)
        {
            // Raw DataSet for one chave, or for the whole table when chave is empty.
            return ObterBDQueryResult(chave).InternalDataSet;
        }

        /// <summary>
        /// Obtém dados das transacoes do cliente
        /// </summary>
        /// <returns></returns>
        private QueryResult ObterBDQueryResult(string chave)
        {
            string sql = ObterCabecalhoSqlParaTransacoes();
            // An empty chave leaves out the WHERE and reads every row; a null chave throws on
            // Length.
            if (chave.Length > 0)
            {
                sql += " WHERE chave = @chave";
                _persistencia.AdicionarItemPersistencia("@chave", chave);
            }
            BDAdapter bda = BDFactory.GetAdapter();
            return bda.GetData(sql, _persistencia.ItensPersistencia);
        }
       
        /// <summary>
        /// Cria objeto Transacao a partir de QueryResult
        /// </summary>
        /// <param name="dadosDaTransacao"></param>
        /// <returns></returns>
        private static Transacoes CriarObjetoTransacao(QueryResult dadosDaTransacao)
        {
            // The arguments are positional and must follow the Transacoes constructor order.
            // sequencia and dtenvio go through Conversor; the rest are trimmed strings.
            return new Transacoes(
                    Conversor.ConverterParaInteiro(dadosDaTransacao["sequencia"].Trim()),
                    dadosDaTransacao["codigo"].Trim(),
                    dadosDaTransacao["arquivo"].Trim(),
                    Conversor.ConverterParaData(dadosDaTransacao["dtenvio"].Trim()),
                    dadosDaTransacao["servico"].Trim(),
                    dadosDaTransacao["titulo"].Trim(),
                    dadosDaTransacao["tpusua"].Trim(),
                    dadosDaTransacao["chave"].Trim(),
                    dadosDaTransacao["senha"].Trim(),
                    dadosDaTransacao["numdoc"].Trim(),
                    dadosDaTransacao["formato"].Trim(),
                    dadosDaTransacao["chaveadic"].Trim(),
                    dadosDaTransacao["dtreal"].Trim(),
                    dadosDaTransacao["msgsms"].Trim(),
                    dadosDaTransacao["dadosoper"].Trim()
                    );
        }

         /// <summary>
        /// Obtém cabeçalho Sql para transacoes
        /// </summary>
        /// <returns></returns>
        private string ObterCabecalhoSqlParaTransacoes()
        {
            return "SELECT " + TransacoesDIC.GetAllColumnsForSelect() + " FROM TRANSACOES";
        }

        /// <summary>
        /// Obtém a IList das transacoes por periodo 
        /// </summary>
        /// <param name="cliente"></param>
        /// <param name="dataincio"></param>
        /// <param name="datafim"></param>
        /// <returns>lista de transacoes</returns>
        public IList ObterListaTransacoesPeriodo(string cliente, DateTime dataincio, DateTime datafim, string chave)
        {
            // Oldest first; an empty result gives an empty list.
            QueryResult resultado = ObterBDQueryResultPeriodo(cliente, dataincio, datafim, chave);
            /* Carrega todos os objetos na lista transacoes, 
            * a partir do resultado da query */
            IList ret = new ArrayList();
            while (resultado.ReadLine())
            {
                ret.Add(TransacoesDAO.CriarObjetoTransacao(resultado));
            }
            return ret;
        }

        private QueryResult ObterBDQueryResultPeriodo(string cliente, DateTime dataincio, DateTime datafim, string chave)
        {
            string sql = ObterCabecalhoSqlParaTransacoes();
            sql += " WHERE codigo = @codigo";
            // BETWEEN includes both dates.
            sql += " AND dtenvio between @dataInicio";
            sql += " AND @dataFim";
            
            if (!string.IsNullOrEmpty(chave))
            {
                // A row matches when chave equals the key exactly or when chaveadic contains it
                // anywhere. Example: chave '45' matches a row with chave '45' and one with
                // chaveadic 'X45Y'.
                sql += " AND (chave = @chave OR chaveadic LIKE @chaveadicLike)";
            }

            sql += " ORDER BY dtenvio ASC";
            _persistencia.AdicionarItemPersistencia("@codigo", cliente);
            _persistencia.AdicionarItemPersistencia("@dataInicio", dataincio);
            _persistencia.AdicionarItemPersistencia("@dataFim", datafim);
            
            // Uses the same test as the SQL text above, so placeholders and values stay in step; a
            // null or empty chave adds neither.
            if (!string.IsNullOrEmpty(chave))
            {
                _persistencia.AdicionarItemPersistencia("@chave", chave);
                _persistencia.AdicionarItemPersistencia("@chaveadicLike", "%" + chave + "%");
            }
            // Executa consulta
            BDAdapter bda = BDFactory.GetAdapter();
            return bda.GetData(sql, _persistencia.ItensPersistencia);
        }



        /// <summary>
        /// Obtém a IList das transacoes pelo numero de documento
        /// </summary>
        /// <param name="doc"></param>
        /// <returns>lista de transacoes</returns>
        public IList ObterListaTransacoesDocumento(Documento doc)
        {
            // Only the first entry of doc.chaves is used as the key, and an empty chaves list
            // throws here.
            QueryResult resultado = ObterBDQueryResultDocReenvio(doc.cliente, doc.servico, doc.tpusu, doc.chaves[0].ToString(),
                                                                 doc.senha, doc.documento);
            /* Carrega todos os objetos na lista transacoes, 
            * a partir do resultado da query */
            IList ret = new ArrayList();
            while (resultado.ReadLine())
            {
                ret.Add(TransacoesDAO.CriarObjetoTransacao(resultado));
            }
            return ret;
        }

        /// <summary>
        /// Obtém o QueryResult de transacoes
        /// Pelo numero de documento
        /// </summary>
        /// <param name="documento"></param>
        /// <returns></returns>
        private QueryResult ObterBDQueryResultDocReenvio(string cliente, string servico, string tpusua,
                                                         string chave, string senha, string documento)
        {
            string sql = ObterCabecalhoSqlParaTransacoes();
            sql += " WHERE codigo = @codigo";
            sql += " AND servico = @servico";
            sql += " AND tpusua = @tpusua";
            sql += " AND chave = @chave";
            sql += " AND senha = @senha";
            sql += " AND numdoc = @numdoc";
            // Newest first, so element 0 of the list is the latest send of this document.
            sql += " ORDER BY dtenvio DESC ";
            _persistencia.AdicionarItemPersistencia("@codigo", cliente);
            _persistencia.AdicionarItemPersistencia("@servico", servico);
            _persistencia.AdicionarItemPersistencia("@tpusua", tpusua);
            _persistencia.AdicionarItemPersistencia("@chave", chave);
            _persistencia.AdicionarItemPersistencia("@senha", senha);
            _persistencia.AdicionarItemPersistencia("@numdoc", documento);
            // Executa consulta
            BDAdapter bda = BDFactory.GetAdapter();
            return bda.GetData(sql, _persistencia.ItensPersistencia);
        }
        
        /// <summary>
        /// Exclui os dados maior 15 dias
        /// </summary>
        public void ExcluirMaior15dias()
        {
            string dataFinal, sql;

            DateTime dataAtual = DateTime.Today;

            // The cutoff is today minus 15 days, as a yyyy-MM-dd string, and rows with an earlier
            // dtenvio are deleted. Example: a run on day D keeps rows from D−15 on.
            dataAtual = dataAtual.AddDays(-15);

            dataFinal = dataAtual.ToString("yyyy-MM-dd");

            // Deletes rows for all clients, not just one.
            sql = "DELETE FROM Transacoes";
            sql += " WHERE dtenvio < @dataFim";
            _persistencia.AdicionarItemPersistencia("@dataFim", dataFinal);

            BDAdapter bda = BDFactory.GetAdapter();

            // Executa comando
            bda.ExecuteCommand(sql, _persistencia.ItensPersistencia);
        }
        
    }
}
