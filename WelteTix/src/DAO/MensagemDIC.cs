/*
 * Holds the MENSAGEM table and column names, the '@' parameter names built from them, and the SQL
 * text MensagemDAO uses to read, insert and update rows.
 */
namespace WelteTix.DAO
{
    public class MensagemDIC
    {
        //Nome da Tabela
        public const string TABLE = "MENSAGEM";

        // Nome das Colunas
        public const string COL_CD_CLIENTE = "cd_cliente";
        public const string COL_TIPO_SMS = "tipo_sms"; 
        public const string COL_DS_MENSAGEM = "ds_mensagem"; 

        // Nome dos Parametros
        public const string PARM_CD_CLIENTE = "@" + COL_CD_CLIENTE;
        public const string PARM_TIPO_SMS = "@" + COL_TIPO_SMS; 
        public const string PARM_DS_MENSAGEM = "@" + COL_DS_MENSAGEM; 
                
        /// <summary>
        /// Obtém todas as colunas para SELECT
        /// </summary>
        /// <returns></returns>
        public static string GetAllColumnsForSelect()
        {
            // Yields 'cd_cliente,tipo_sms,ds_mensagem' for the SELECT list.
            string sql = "";
            sql += COL_CD_CLIENTE + ",";
            sql += COL_TIPO_SMS + ",";
            sql += COL_DS_MENSAGEM;
            
            return sql;
        }

        /// <summary>
        /// Obtém todas as colunas para INSERT
        /// </summary>
        /// <returns></returns>
        public static string GetAllColumnsForInsert()
        {
            string sql = "";
            // Produces INSERT INTO MENSAGEM(cd_cliente,tipo_sms,ds_mensagem ) VALUES
            // (@cd_cliente,@tipo_sms,@ds_mensagem).
            sql += "INSERT INTO " + TABLE + "(";
            sql += COL_CD_CLIENTE + ",";
            sql += COL_TIPO_SMS + ",";
            sql += COL_DS_MENSAGEM + " )";
            sql += " VALUES (";
            sql += PARM_CD_CLIENTE + ",";
            sql += PARM_TIPO_SMS + ",";
            sql += PARM_DS_MENSAGEM + ")";
            return sql;
        }

        /// <summary>
        /// Obtém todas as colunas para UPDATE
        /// </summary>
        /// <returns></returns>
        public static string GetAllColumnsForUpdate()
        {
            string sql = "";
            // Only ds_mensagem changes; client and type identify the row and cannot be altered by
            // this statement.
            sql += "UPDATE " + TABLE + " SET ";
            sql += COL_DS_MENSAGEM + " = " + PARM_DS_MENSAGEM;
            sql += " WHERE ";
            sql += COL_CD_CLIENTE + " = " + PARM_CD_CLIENTE + " AND ";
            sql += COL_TIPO_SMS + " = " + PARM_TIPO_SMS;
            return sql;
        }
        
        
    }
}
