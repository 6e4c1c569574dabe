/*
 * Runs parameterized SQL against either SQLite or SQL Server, with the engine picked once from the
 * application settings. Callers get a BDAdapter from BDFactory and call its query or command
 * methods. Each call opens a new connection from the configured connection string and builds a
 * command through the adapter's Prepare method, which turns ItemPersistencia name/value pairs into
 * typed provider parameters. The connection is disposed when the call finishes, except in
 * GetDataAdapter, which hands back an adapter bound to a closed connection. Results come back as
 * raw DataSets or as a QueryResult, a forward-only cursor over the first table's rows.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Data.SQLite;
using Newtonsoft.Json;
using System.Data.Common;

namespace WelteTix.BD
{
    #region Factory

    public class BDFactory
    {
        /// <summary>
        /// Shared by every caller for the life of the process and never replaced once set, so the
        /// engine is fixed by the setting seen on the first GetAdapter call.
        /// </summary>
        static BDAdapter _currentAdapter;

        public static BDAdapter GetAdapter()
        {
            if (_currentAdapter == null)
            {
                // Exact, case-sensitive match: "SQLITE" selects SQLite, while any other value,
                // including "sqlite" or null, selects SQL Server.
                if (WelteTix.Configuracoes.TipoDeBaseDados == "SQLITE")
                {
                    _currentAdapter = new SQLITEAdapter();
                }
                else
                {
                    _currentAdapter = new MSSQLAdapter();
                }

            }
            return _currentAdapter;
        }
    }


    #endregion

    #region SQLITE


    /// <summary>
    /// Every public method opens its own connection through GetConnection, so no connection or
    /// transaction spans two calls.
    /// </summary>
    class SQLITEAdapter : BDAdapter
    {
        /// <summary>
        /// Fills a DataSet with every table the statement returns and wraps it in a QueryResult
        /// whose cursor sits before the first row, so callers must call ReadLine before reading
        /// columns.
        /// </summary>
        public override QueryResult GetData(string sql, System.Collections.ArrayList cmdParms)
        {           
            SQLiteCommand cmd = new SQLiteCommand();
            DataSet ds;

            using (SQLiteConnection conn = GetConnection())
            {
                PrepareSQLiteCommand(cmd, conn, null, CommandType.Text, sql, cmdParms);
                SQLiteDataAdapter adapterRetorna = new SQLiteDataAdapter(cmd);
                ds = new DataSet();
                // Fill runs while the connection is open, and the DataSet holds the rows in
                // memory, so it stays usable after the using block disposes the connection.
                adapterRetorna.Fill(ds);
            }

            return new QueryResult(ds);
        }

        public override DataSet GetDataSet(string sql, System.Collections.ArrayList cmdParms)
        {
            SQLiteConnection _myConnection = GetConnection();
            DataSet retorno;

            using (_myConnection)
            {
                SQLiteCommand cmd = new SQLiteCommand();
                PrepareSQLiteCommand(cmd, _myConnection, null, CommandType.Text, sql, cmdParms);
                SQLiteDataAdapter myDa = new SQLiteDataAdapter(cmd);
                retorno = new DataSet();
                myDa.Fill(retorno);
            }
            return retorno;
        }

        /// <summary>
        /// Returned as object so the abstract contract does not depend on a provider; callers cast
        /// it to SQLiteDataAdapter to use it.
        /// </summary>
        public override object GetDataAdapter(string sql, System.Collections.ArrayList cmdParms)
        {
            SQLiteConnection _myConnection = GetConnection();
            SQLiteDataAdapter myDa;
            SQLiteCommand cmd = new SQLiteCommand();

            PrepareSQLiteCommand(cmd, _myConnection, null, CommandType.Text, sql, cmdParms);
            myDa = new SQLiteDataAdapter(cmd);
            // Closed, not disposed: Fill opens the connection again and closes it afterwards.
            _myConnection.Close();
            return myDa;
        }

        public SQLiteConnection GetConnection()
        {
            // The connection is returned already open and the caller owns it; PrepareSQLiteCommand
            // then skips its own Open because the state is Open.
            SQLiteConnection conn = new SQLiteConnection(WelteTix.Configuracoes.StringDeConexao);
            conn.Open();
            return conn;
        }

        public override int GetIntValue(string sql, System.Collections.ArrayList cmdParms)
        {
            using (SQLiteConnection conn = GetConnection())
            {
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);

                PrepareSQLiteCommand(cmd, conn, null, CommandType.Text, sql, cmdParms);
                // Takes the first column of the first row. No rows gives null, which
                // Convert.ToInt32 turns into 0; a DBNull value throws, and an Int64 above
                // Int32.MaxValue throws OverflowException.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        public override int ExecuteCommand(string sql, System.Collections.ArrayList cmdParms)
        {
            using (SQLiteConnection conn = GetConnection())
            {
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);

                PrepareSQLiteCommand(cmd, conn, null, CommandType.Text, sql, cmdParms);
                // Returns the provider's count of affected rows for the statement.
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Unlike ExecuteCommand, the caller chooses the CommandType, so the same path can run text
        /// or other command kinds the provider accepts.
        /// </summary>
        public override int ExecuteNonQuery(CommandType cmdType, string cmdText, System.Collections.ArrayList cmdParms)
        {
            try
            {
                SQLiteCommand cmd = new SQLiteCommand();

                using (SQLiteConnection conn = GetConnection())
                {
                    PrepareSQLiteCommand(cmd, conn, null, cmdType, cmdText, cmdParms);
                    int val = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    conn.Close();
                    return val;
                }
            }
            catch (Exception ex)
            {
                // Only the message is carried over: callers always receive a plain Exception, and
                // the original exception type and stack trace are not kept.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Every call in this class passes null for trans, so commands run outside any explicit
        /// transaction. Each item in cmdParms must be an ItemPersistencia or the foreach cast
        /// throws InvalidCastException; a null list adds no parameters.
        /// </summary>
        private void PrepareSQLiteCommand(SQLiteCommand cmd, SQLiteConnection conn, SQLiteTransaction trans, CommandType cmdType, string cmdText, System.Collections.ArrayList cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            if (trans != null)
            {
                cmd.Transaction = trans;
            }
            cmd.CommandType = cmdType;

            if (cmdParms != null)
            {
                foreach (ItemPersistencia parm in cmdParms)
                {
                    // The DbType comes from the runtime type of Valor, so a null Valor throws
                    // NullReferenceException inside GetDbType; DBNull.Value sends a database null
                    // and maps to String through the default case.
                    SQLiteParameter p = new SQLiteParameter(parm.Nome, GetDbType(parm.Valor));
                    p.Value = parm.Valor;
                    cmd.Parameters.Add(p);
                }
            }
        }

        /// <summary>
        /// Maps on the full runtime type name. Example: an int value gives "System.Int32" and
        /// DbType.Int32, while a double such as 3.5 matches no case and is sent as DbType.String.
        /// </summary>
        private DbType GetDbType(Object item)
        {
            switch (item.GetType().ToString())
            {
                case "System.String":
                    return DbType.String;
                case "System.Int64":
                    return DbType.Int64;
                case "System.Boolean":
                    return DbType.Boolean;
                case "System.DateTime":
                    return DbType.DateTime;

                case "System.Text.StringBuilder":
                    return DbType.String;
                case "System.Decimal":
                    return DbType.Decimal;
                case "System.Int32":
                    return DbType.Int32;

                default:
                    return DbType.String;


            }
        }

    }

    #endregion

    #region MSSQL

    /// <summary>
    /// Same structure as SQLITEAdapter using SqlClient types; each call opens its own SqlConnection
    /// from the same configured connection string.
    /// </summary>
    class MSSQLAdapter : BDAdapter
    {
        public override QueryResult GetData(string sql, System.Collections.ArrayList cmdParms)
        {
            SqlCommand cmd = new SqlCommand();
            DataSet ds;

            using (SqlConnection conn = GetConnection())
            {
                PrepareSqlCommand(cmd, conn, null, CommandType.Text, sql, cmdParms);
                SqlDataAdapter adapterRetorna = new SqlDataAdapter(cmd);
                ds = new DataSet();
                adapterRetorna.Fill(ds);
            }

            return new QueryResult(ds);
        }

        public override object GetDataAdapter(string sql, System.Collections.ArrayList cmdParms)
        {
            SqlConnection _myConnection = GetConnection();
            SqlDataAdapter myDa;
            SqlCommand cmd = new SqlCommand();

            PrepareSqlCommand(cmd, _myConnection, null, CommandType.Text, sql, cmdParms);
            myDa = new SqlDataAdapter(cmd);
            // Closed, not disposed: Fill opens the connection again and closes it afterwards.
            _myConnection.Close();
            return myDa;
        }

        public override DataSet GetDataSet(string sql, System.Collections.ArrayList cmdParms)
        {
            SqlConnection _myConnection = GetConnection();
            DataSet retorno;

            using (_myConnection)
            {
                SqlCommand cmd = new SqlCommand();
                PrepareSqlCommand(cmd, _myConnection, null, CommandType.Text, sql, cmdParms);
                SqlDataAdapter myDa = new SqlDataAdapter(cmd);
                retorno = new DataSet();
                myDa.Fill(retorno);
            }
            return retorno;
        }

        public SqlConnection GetConnection()
        {
            SqlConnection conn = new SqlConnection(WelteTix.Configuracoes.StringDeConexao);
            conn.Open();
            return conn;
        }

        public override int GetIntValue(string sql, System.Collections.ArrayList cmdParms)
        {
            using (SqlConnection conn = GetConnection())
            {
                SqlCommand cmd = new SqlCommand(sql, conn);

                PrepareSqlCommand(cmd, conn, null, CommandType.Text, sql, cmdParms);
                // Same scalar rule as the SQLite adapter: no rows gives 0, a NULL value throws,
                // and a bigint above Int32.MaxValue throws OverflowException.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        public override int ExecuteCommand(string sql, System.Collections.ArrayList cmdParms)
        {
            using (SqlConnection conn = GetConnection())
            {
                SqlCommand cmd = new SqlCommand(sql, conn);

                PrepareSqlCommand(cmd, conn, null, CommandType.Text, sql, cmdParms);
                return cmd.ExecuteNonQuery();
            }
        }

        public override int ExecuteNonQuery(CommandType cmdType, string cmdText, System.Collections.ArrayList cmdParms)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                using (SqlConnection conn = GetConnection())
                {
                    PrepareSqlCommand(cmd, conn, null, cmdType, cmdText, cmdParms);
                    int val = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    conn.Close();
                    return val;
                }
            }
            catch (Exception ex)
            {
                // A SqlException is rethrown as a plain Exception with only its message, so
                // properties such as its error Number are not available to callers.
                throw new Exception(ex.Message);
            }
        }

        private void PrepareSqlCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, CommandType cmdType, string cmdText, System.Collections.ArrayList cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            if (trans != null)
            {
                cmd.Transaction = trans;
            }
            cmd.CommandType = cmdType;

            if (cmdParms != null)
            {
                foreach (ItemPersistencia parm in cmdParms)
                {
                    // The SqlDbType comes from GetDbType; with no explicit Size set, SqlClient
                    // infers the parameter size from the value.
                    SqlParameter p = new SqlParameter(parm.Nome, GetDbType(parm.Valor));
                    p.Value = parm.Valor;
                    cmd.Parameters.Add(p);
                }
            }
        }

        /// <summary>
        /// Same mapping as the SQLite adapter, with NVarChar used for text. Unlisted types fall back
        /// to Char, and a null Valor throws before a type is chosen.
        /// </summary>
        private SqlDbType GetDbType(Object item)
        {
            switch (item.GetType().ToString())
            {
                case "System.String":
                    return SqlDbType.NVarChar;
                case "System.Int64":
                    return SqlDbType.BigInt;
                case "System.Boolean":
                    return SqlDbType.Bit;
                case "System.DateTime":
                    return SqlDbType.DateTime;

                case "System.Text.StringBuilder":
                    return SqlDbType.NVarChar;
                case "System.Decimal":
                    return SqlDbType.Decimal;
                case "System.Int32":
                    return SqlDbType.Int;

                default:
                    return SqlDbType.Char;


            }
        }

    }


    #endregion

    #region dataAccess

    /// <summary>
    /// Provider-neutral contract returned by BDFactory. A null cmdParms means the statement has no
    /// parameters, and each ItemPersistencia.Nome must match a placeholder in the SQL text.
    /// </summary>
    public abstract class BDAdapter
    {
        public abstract QueryResult GetData(string sql, System.Collections.ArrayList cmdParms);
        public abstract int GetIntValue(string sql, System.Collections.ArrayList cmdParms);
        public abstract object GetDataAdapter(string sql, System.Collections.ArrayList cmdParms);
        public abstract DataSet GetDataSet(string sql, System.Collections.ArrayList cmdParms);
        public abstract int ExecuteCommand(string sql, System.Collections.ArrayList cmdParms);
        public abstract int ExecuteNonQuery(CommandType cmdType, string cmdText, System.Collections.ArrayList cmdParms);

        /// <summary>
        /// Overload for SQL without parameters; it dispatches to the concrete adapter's GetDataSet
        /// with a null list.
        /// </summary>
        public DataSet GetDataSet(string sql)
        {
            return GetDataSet(sql, null);
        }

        public int ExecuteCommand(string sql)
        {
            return ExecuteCommand(sql, null);
        }
    }


    #endregion

    #region QueryResult

    /// <summary>
    /// Wrapper class around DataSet
    /// </summary>
    public class QueryResult
    {
        /// <summary>
        /// Index of the next row ReadLine will return; it starts at 0 and only grows, so a
        /// QueryResult can be read through once.
        /// </summary>
        private int _currentPosition;
        /// <summary>
        /// Null until the first successful ReadLine, and the indexer reads from it, so reading a
        /// column before ReadLine throws NullReferenceException.
        /// </summary>
        private DataRow _currentRow;
        /// <summary>
        /// The initializer is replaced by the constructor argument in both constructors.
        /// </summary>
        private DataSet _internalDataSet = new DataSet();


        /// <summary>
        /// Constructor of the QueryResult class
        /// </summary>
        /// <param name="ds">DataSet on input</param>
        public QueryResult(DataSet ds)
        {
            _internalDataSet = ds;
        }
        /// <summary>
        /// Construtor com flag para forçar a leitura da 1a linha
        /// </summary>
        /// <param name="forceReadFirstLine"></param>
        public QueryResult(DataSet ds, bool forceReadFirstLine)
        {
            _internalDataSet = ds;
            // With an empty first table ReadLine returns false and no row becomes current, which
            // the returned object does not reveal; check Count before reading columns.
            if (forceReadFirstLine)
            {
                ReadLine();
            }
        }

        /// <summary>
        /// Returns the internal DataSet generated with the query
        /// </summary>
        public DataSet InternalDataSet
        {
            get { return _internalDataSet; }
        }


        /// <summary>
        /// Gets the value of a column on the result
        /// </summary>
        /// <param name="columnName">Columns name</param>
        /// <returns>Value of the column</returns>
        public string this[string columnName]
        {
            get
            {
                // The column is looked up in the current row's table; a name not in that table
                // throws ArgumentException.
                object ret = _currentRow[columnName];
                // Database NULL and an empty string both come back as string.Empty, and other
                // values go through ToString, so numbers and dates are formatted with the current
                // culture.
                if (ret != DBNull.Value)
                {
                    return ret.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Reads next line on the result set
        /// </summary>
        /// <returns>true if it was able to read, false otherwise</returns>
        public bool ReadLine()
        {
            bool _ret = false;

            // Only the first table is read. With two rows, calls one and two return rows 0 and 1
            // and leave the position at 2; the third call sees 1 >= 2 is false, returns false, and
            // the current row stays on row 1.
            if ((_internalDataSet.Tables[0].Rows.Count - 1) >= _currentPosition)
            {
                _currentRow = _internalDataSet.Tables[0].Rows[_currentPosition];
                _ret = true;
                _currentPosition++;
            }
            return _ret;
        }



        /// <summary>
        /// Count = number of rows on the dataset
        /// </summary>
        public int Count
        {
            get
            {
                if (HasData())
                {
                    // Counts rows of the first table only; rows in any further result tables are
                    // not included.
                    return _internalDataSet.Tables[0].Rows.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Only the first table is checked; it gives true when that table holds at least one row,
        /// so Count reports 0 for an empty result.
        /// </summary>
        private bool HasData()
        {
            if (_internalDataSet.Tables[0] == null)
                return false;
            else
                if (_internalDataSet.Tables[0].Rows.Count > 0)
                    return true;
                else
                    return false;
        }

    }



    #endregion

}
