/*
 * Keeps the table, column and parameter names of TRANSACOES as constants and assembles SQL from
 * them: a column list for a select, an INSERT, and an UPDATE keyed on sequencia. It mirrors
 * ErrosDIC without coderro, msgerro and tipo. Every placeholder here is "@" plus its column name,
 * so the client parameter is @codigo, not the @cliente used by ErrosDIC. Callers bind a value for
 * each placeholder in the returned text.
 */
namespace WelteTix
{
    /// <summary>
    /// CLASSE DE ACESSO A TABELA TRANSACOES
    /// </summary>
    public class TransacoesDIC
    {
        /// <summary>
        /// The table name is concatenated into the INSERT and UPDATE text.
        /// </summary>
        public const string TABLE = "TRANSACOES";

        public const string COL_SEQUENCIA = "sequencia";
        public const string COL_CLIENTE = "codigo";
        public const string COL_ARQUIVO = "arquivo";
        public const string COL_DTENVIO = "dtenvio";
        public const string COL_SERVICO = "servico";
        public const string COL_TITULO = "titulo";
        public const string COL_TPUSUA = "tpusua";
        public const string COL_CHAVE = "chave";
        public const string COL_SENHA = "senha";
        public const string COL_NUMDOC = "numdoc";
        public const string COL_FORMATO = "formato";
        public const string COL_CHAVEADIC = "chaveadic";
        public const string COL_DTREAL = "dtreal";
        public const string COL_MSGSMS = "msgsms";
        public const string COL_DADOSOPER = "dadosoper";

        public const string PARM_SEQUENCIA = "@" + COL_SEQUENCIA;
        public const string PARM_CLIENTE = "@" + COL_CLIENTE;
        public const string PARM_ARQUIVO = "@" + COL_ARQUIVO;
        public const string PARM_DTENVIO = "@" + COL_DTENVIO;
        public const string PARM_SERVICO = "@" + COL_SERVICO;
        public const string PARM_TITULO = "@" + COL_TITULO;
        public const string PARM_TPUSUA = "@" + COL_TPUSUA;
        public const string PARM_CHAVE = "@" + COL_CHAVE;
        public const string PARM_SENHA = "@" + COL_SENHA;
        public const string PARM_NUMDOC = "@" + COL_NUMDOC;
        public const string PARM_FORMATO = "@" + COL_FORMATO;
        public const string PARM_CHAVEADIC = "@" + COL_CHAVEADIC;
        public const string PARM_DTREAL = "@" + COL_DTREAL;
        public const string PARM_MSGSMS = "@" + COL_MSGSMS;
        public const string PARM_DADOSOPER = "@" + COL_DADOSOPER;

        /// <summary>
        /// Neither date-range placeholder appears in the statements built below.
        /// </summary>
        public const string PARM_DATAINICIO = "@dataInicio";
        public const string PARM_DATAFIM = "@dataFim";

        /// <summary>
        /// RETORNA TODOS OS CAMPOS PARA O SELECT
        /// ORDEM ESCOLHIDA POR PESSOA
        /// </summary>
        public static string GetAllColumnsForSelect()
        {
            // Yields the 15 names from sequencia to dadosoper, comma-separated, without SELECT or
            // FROM. Code that reads fields by index depends on this order.
            return COL_SEQUENCIA + ","
                + COL_CLIENTE + ","
                + COL_ARQUIVO + ","
                + COL_DTENVIO + ","
                + COL_SERVICO + ","
                + COL_TITULO + ","
                + COL_TPUSUA + ","
                + COL_CHAVE + ","
                + COL_SENHA + ","
                + COL_NUMDOC + ","
                + COL_FORMATO + ","
                + COL_CHAVEADIC + ","
                + COL_DTREAL + ","
                + COL_MSGSMS + ","
                + COL_DADOSOPER;
        }

        /// <summary>
        /// RETORNA TODOS OS CAMPOS PARA UM INSERT
        /// </summary>
        public static string GetAllColumnsForInsert()
        {
            // Inserts 14 columns with 14 placeholders in the same order; sequencia is not listed,
            // so this statement never supplies it. Adding a column means adding its name and its
            // placeholder at the same position in both lists, or values would land in the wrong
            // columns.
            return "INSERT INTO " + TABLE + " ("
                + COL_CLIENTE + ","
                + COL_ARQUIVO + ","
                + COL_DTENVIO + ","
                + COL_SERVICO + ","
                + COL_TITULO + ","
                + COL_TPUSUA + ","
                + COL_CHAVE + ","
                + COL_SENHA + ","
                + COL_NUMDOC + ","
                + COL_FORMATO + ","
                + COL_CHAVEADIC + ","
                + COL_DTREAL + ","
                + COL_MSGSMS + ","
                + COL_DADOSOPER + ")"
                + " VALUES ("
                + PARM_CLIENTE + ","
                + PARM_ARQUIVO + ","
                + PARM_DTENVIO + ","
                + PARM_SERVICO + ","
                + PARM_TITULO + ","
                + PARM_TPUSUA + ","
                + PARM_CHAVE + ","
                + PARM_SENHA + ","
                + PARM_NUMDOC + ","
                + PARM_FORMATO + ","
                + PARM_CHAVEADIC + ","
                + PARM_DTREAL + ","
                + PARM_MSGSMS + ","
                + PARM_DADOSOPER
                + ")";
        }

        /// <summary>
        /// RETORNA OS CAMPOS PARA O UPDATE
        /// </summary>
        public static string GetAllColumnsForUpdate()
        {
            // Overwrites all 14 non-key columns of the row whose sequencia equals @sequencia, so
            // all 15 placeholders must be bound even to change one field. If no row matches,
            // nothing is updated. Unlike the ErrosDIC version, this builder is public.
            return "UPDATE " + TABLE + " SET " + COL_CLIENTE + " = " + PARM_CLIENTE + ","
                + COL_ARQUIVO + " = " + PARM_ARQUIVO + ","
                + COL_DTENVIO + " = " + PARM_DTENVIO + ","
                + COL_SERVICO + " = " + PARM_SERVICO + ","
                + COL_TITULO + " = " + PARM_TITULO + ","
                + COL_TPUSUA + " = " + PARM_TPUSUA + ","
                + COL_CHAVE + " = " + PARM_CHAVE + ","
                + COL_SENHA + " = " + PARM_SENHA + ","
                + COL_NUMDOC + " = " + PARM_NUMDOC + ","
                + COL_FORMATO + " = " + PARM_FORMATO + ","
                + COL_CHAVEADIC + " = " + PARM_CHAVEADIC + ","
                + COL_DTREAL + " = " + PARM_DTREAL + ","
                + COL_MSGSMS + " = " + PARM_MSGSMS + ","
                + COL_DADOSOPER + " = " + PARM_DADOSOPER
                + " WHERE " + COL_SEQUENCIA + " = " + PARM_SEQUENCIA;
        }
    }
}
