/*
 * Wraps one SqlConnection and runs commands on it, returning tables, scalar values or row counts.
 * Every command goes through CreateCommand, which applies the timeout, parameters and transaction
 * and opens the connection on demand. The connection then stays open until CloseConnection or
 * Dispose. Static helpers run a single command in a throwaway instance, and they escape literals
 * and object names for SQL text built by hand.
 */
namespace Talnelia.Util
{
    using static Talnelia.Util.ao;
    using System;
    using System.Collections.Generic;

    using System.Data;
    using System.Data.SqlClient;

    internal class SqlDatabase : IDisposable
    {
        private bool _disposed;

        /// <summary>
        /// Only builds the connection; it is opened lazily by the first command. Timeout is in
        /// seconds.
        /// </summary>
        public SqlDatabase(string connectionString)
        {
            Connection = new SqlConnection(connectionString);
            Timeout = 60;
        }

        public SqlConnection Connection { get; private set; }

        public int Timeout { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes the connection once. Later calls find _disposed set, or disposing false, and do
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed && disposing)
            {
                CloseConnection();
                _disposed = true;
            }
        }

        /// <summary>
        /// Fills a DataSet under tableName and returns a copy of that table; the copy belongs to no
        /// DataSet, so the caller can add it to another one.
        /// </summary>
        public DataTable GetData(string commandText, string tableName = "NewTable", CommandType type = CommandType.Text, SqlParameter[] parameters = null, SqlTransaction transaction = null)
        {
            using (var command = CreateCommand(commandText, type, parameters, transaction))
            {
                var adapter = new SqlDataAdapter(command);
                try
                {

                    var dataSet = new System.Data.DataSet();
                    adapter.Fill(dataSet, tableName);

                    return dataSet.Tables[tableName].Copy();
                }
                finally
                {
                    if (adapter != null) adapter.Dispose();
                }
            }
        }

        public object GetScalarValue
         (string commandText, object defaultValue = default(object), CommandType type = CommandType.Text, SqlParameter[] parameters = null, SqlTransaction transaction = null)
        {
            using (var command = CreateCommand(commandText, type, parameters, transaction))
            {
                // ExecuteScalar gives null when no row comes back and DBNull.Value for a SQL NULL.
                // Both are folded into DBNull, so both return defaultValue.
                var result = command.ExecuteScalar() ?? DBNull.Value;
                return (result == DBNull.Value) ? defaultValue : result;
            }
        }

        public int ExecuteSql(string commandText, CommandType type = CommandType.Text, SqlParameter[] parameters = null, SqlTransaction transaction = null)
        {
            var command = CreateCommand(commandText, type, parameters, transaction);
            try
            {
                return command.ExecuteNonQuery();
            }
            finally
            {
                if (command != null) command.Dispose();
            }
        }

        /// <summary>
        /// GetScalarValue returns null when the query yields nothing, so ToString throws in that
        /// case. Otherwise the text is parsed with the current culture.
        /// </summary>
        public DateTime GetServerTimestamp()
        {
            return DateTime.Parse(GetScalarValue(SERVER_TIMESTAMP_QUERY).ToString());
        }

        public void OpenConnection()
        {
            // Opens only a Closed connection; one that is already open, or in any other state, is
            // left as it is.
            if (Connection != null)
                if (Connection.State == ConnectionState.Closed)
                    Connection.Open();
        }

        public void CloseConnection()
        {
            if (Connection != null)
                if (Connection.State == ConnectionState.Open)
                    Connection.Close();
        }

        /// <summary>
        /// Has the side effect of opening the connection. Callers that pass a transaction must pass
        /// one that belongs to Connection.
        /// </summary>
        public SqlCommand CreateCommand(string commandText, CommandType type, SqlParameter[] parameters, SqlTransaction transaction)
        {
            var command = new SqlCommand(commandText, Connection);
            command.CommandType = type;
            command.CommandTimeout = Timeout;
            if (parameters != null) command.Parameters.AddRange(parameters);

            if (transaction != null) command.Transaction = transaction;
            OpenConnection();
            return command;
        }

        /// <summary>
        /// Picks the call from T. int runs ExecuteSql and returns the affected-row count. DataTable
        /// runs GetData. Anything else runs GetScalarValue and is converted, so
        /// RunSingleCommand&lt;string&gt; on a query returning 5 gives "5".
        /// </summary>
        public static T RunSingleCommand<T>(string connectionString, string commandText,
            CommandType type = CommandType.Text, SqlParameter[] parameters = null, int timeout = 60)
        {
            using (var dba = new SqlDatabase(connectionString) { Timeout = timeout })
            {
                object toReturn;
                if (typeof(T) == typeof(int)) toReturn = dba.ExecuteSql(commandText, type, parameters);
                else if (typeof(T) == typeof(DataTable)) toReturn = dba.GetData(commandText, "NewCustomTable", type, parameters);
                else toReturn = dba.GetScalarValue(commandText, type: type, parameters: parameters);

                // A DataTable is not IConvertible, but ChangeType returns it unchanged because it
                // is already of the target type.
                return (T)Convert.ChangeType(toReturn, typeof(T));
            }
        }

        /// <summary>
        /// Doubles each single quote, so O'Brien becomes O''Brien. It passes the escaped text as
        /// {0} and, when asked, a single quote as {1} to SANITIZE_STRING.
        /// </summary>
        public static string SanitizeString(string text, bool addOutsideQuotes = true)
        {
            return string.Format(SANITIZE_STRING, text.Replace("'", "''"), addOutsideQuotes ? "'" : "");
        }

        /// <summary>
        /// Treats each dot as a separator between name parts, so "dbo.My]Table" becomes the parts
        /// "dbo" and "My]]Table". Each part gets its closing brackets doubled and, when asked, "["
        /// and "]" passed to SANITIZE_OBJECT.
        /// </summary>
        public static string SanitizeObject(string objectName, bool addOutsideChars = true)
        {
            var layers = objectName.Split('.');
            for (var i = 0; i < layers.Length; i++)
            {
                layers[i] = string.Format(SANITIZE_OBJECT,
                    layers[i].Replace("]", "]]"),
                    addOutsideChars ? "[" : "",
                    addOutsideChars ? "]" : ""
                    );
            }
            return string.Join(".", layers);
        }
    }
}
