/*
 * Keeps the table, column and parameter names of the ERROS table as constants and builds SQL text
 * from them. It produces a bare column list for a select, a full INSERT and a full UPDATE keyed on
 * sequencia. The statements use named placeholders, so callers run them through a command object
 * and bind a value for each PARM_ name that appears in the text. The three builders read only
 * constants, so each call returns the same string.
 */
namespace WelteTix
{
    /// <summary>
    /// CLASSE DE ACESSO A TABELA ERRO
    /// </summary>
    public class ErrosDIC
    {
        /// <summary>
        /// The table name is concatenated into the INSERT and UPDATE text, so renaming it here
        /// changes both statements.
        /// </summary>
        public const string TABLE = "ERROS";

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
        public const string COL_CODERRO = "coderro";
        public const string COL_MSGERRO = "msgerro";
        public const string COL_DTREAL = "dtreal";
        public const string COL_MSGSMS = "msgsms";
        public const string COL_DADOSOPER = "dadosoper";
        public const string COL_TIPO = "tipo";

        public const string PARM_SEQUENCIA = "@" + COL_SEQUENCIA;
        public const string PARM_CLIENTE = "@cliente";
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
        public const string PARM_CODERRO = "@" + COL_CODERRO;
        public const string PARM_MSGERRO = "@" + COL_MSGERRO;

        /// <summary>
        /// Neither of these two date-range placeholders appears in any statement this class builds.
        /// </summary>
        public const string PARM_DATAINICIO = "@dataInicio";
        public const string PARM_DATAFIM = "@dataFim";
        public const string PARM_TIPO = "@" + COL_TIPO;

        /// <summary>
        /// RETORNA OS CAMPOS PARA O SELECT
        /// ORDEM ESCOLHIDA POR PESSOA
        /// </summary>
        public static string GetAllColumnsForSelect()
        {
            // Returns only the comma-separated names, with no SELECT, FROM or WHERE, so the caller
            // wraps it in its own query. All 18 columns appear, from sequencia first to tipo last,
            // as in "sequencia,codigo,arquivo,...,dadosoper,tipo", with no trailing comma. A
            // reader that takes fields by position depends on this order.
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
                + COL_CODERRO + ","
                + COL_MSGERRO + ","
                + COL_DTREAL + ","
                + COL_MSGSMS + ","
                + COL_DADOSOPER + ","
                + COL_TIPO;
        }

        /// <summary>
        /// RETORNA OS CAMPOS PARA UM INSERT
        /// </summary>
        public static string GetAllColumnsForInsert()
        {
            // Lists 17 columns and 17 placeholders in matching pairs; sequencia is left out, so
            // this statement never supplies it. The order differs from the select list, because
            // dtreal and msgsms come before coderro and msgerro here. The pairing must be kept
            // when a column is added: its name and its placeholder go at the same position in both
            // lists, or values land in the wrong columns.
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
                + COL_CODERRO + ","
                + COL_MSGERRO + ","
                + COL_DADOSOPER + ","
                + COL_TIPO + ")"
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
                + PARM_CODERRO + ","
                + PARM_MSGERRO + ","
                + PARM_DADOSOPER + ","
                + PARM_TIPO
                + ")";
        }

        /// <summary>
        /// RETORNA OS CAMPOS PARA O UPDATE
        /// </summary>
        internal static string GetAllColumnsForUpdate()
        {
            // Rewrites every column except sequencia, so all 17 SET placeholders plus @sequencia
            // must be bound, even when only one field changes. It is internal, so only code in
            // this assembly can call it, while the other two builders are public.
            return "UPDATE " + TABLE + " SET " + COL_CLIENTE + " = " + PARM_CLIENTE + "," + 
                COL_ARQUIVO + " = " + PARM_ARQUIVO + ","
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
                + COL_CODERRO + " = " + PARM_CODERRO + ","
                + COL_MSGERRO + " = " + PARM_MSGERRO + ","
                + COL_DADOSOPER + " = " + PARM_DADOSOPER + ","
                + COL_TIPO + " = " + PARM_TIPO
                + " WHERE " + COL_SEQUENCIA + " = " + PARM_SEQUENCIA;
        }
    }
}
