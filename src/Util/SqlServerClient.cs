using System;
using System.Data;
using System.Data.SqlClient;

namespace Talnelia.Util
{
    /// <summary>
    /// A client class to manage SQL Server Connections
    /// </summary>
    internal class SqlServerClient : ISqlServerClient, IDisposable
    {
        /// <summary>
        /// Set once Dispose(true) has run, so later Dispose calls do nothing.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Constructor for SQL Server client class
        /// </summary>
        /// <param name="connectionString">The connection string data to use to create the connection</param>
        public SqlServerClient(string connectionString)
        {
            // The connection starts closed. CreateCommand opens it, and it stays open until
            // CloseConnection or Dispose.
            Connection = new SqlConnection(connectionString);
            // Read by every command built afterwards in CreateCommand. Changing it does not affect
            // commands that already exist.
            Timeout = 60; //60 seconds by default
        }

        /// <summary>
        /// The SqlConnection object of the class
        /// </summary>
        public SqlConnection Connection { get; set; }

        /// <summary>
        /// The timeout in seconds for any command to be processed
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// Disposal of the object and the associated <see cref="SqlConnection"/>
        /// </summary>
        /// <seealso cref="CloseConnection"/>
        public void Dispose()
        {
            //dispose of the object, reset state
            Dispose(true);
            // No finalizer is declared in this class, so this only matters for derived types that
            // add one.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Generic method to Dispose of object and associated <see cref="SqlConnection"/>
        /// </summary>
        /// <param name="disposing">True if the object needs to be disposing of, false otherwise</param>
        protected virtual void Dispose(bool disposing)
        {
            //only if not disposed and disposing
            if (!_disposed && disposing)
            {
                // Only an Open connection is closed. A connection left in another state, such as
                // Broken, is not touched.
                CloseConnection();
                // Set only on the disposing path. A call with false leaves the object usable and
                // still able to be disposed later.
                _disposed = true;
            }
        }

        /// <summary>
        /// Fills a <see cref="DataTable"/> with the given SQL Query or stored procedure, returning a SELECT statement.
        /// </summary>
        /// <param name="commandText">Either a SQL query or the stored procedure name to be stored into the DataTable</param>
        /// <param name="tableName">An alias to give to the <see cref="DataTable"/></param>
        /// <param name="type">A <see cref="CommandType"/> to define the command to be executed</param>
        /// <param name="parameters">A <see cref="SqlParameter"/> array with any parameters to be passed as arguments to the query</param>
        /// <param name="transaction">A <see cref="SqlTransaction"/> to wrap operations into a transaction - leave <see langword="null"/> if no transaction is required</param>
        /// <returns>The data requested from the server</returns>
        public DataTable GetData(string commandText, string tableName = "NewTable", CommandType type = CommandType.Text,
            SqlParameter[] parameters = null, SqlTransaction transaction = null)
        {
            //create command, process and return data
            using (var command = CreateCommand(commandText, type, parameters, transaction))
            {
                // CreateCommand has already opened the connection, so Fill leaves it open
                // afterwards instead of closing it.
                using (var dataAdapter = new SqlDataAdapter(command))
                {
                    var dataSet = new DataSet();
                    // If the command returns several result sets, the extra ones are named
                    // tableName1, tableName2 and so on, and only the first is returned.
                    dataAdapter.Fill(dataSet, tableName);
                    // The copy is detached from the local DataSet, so the caller can add it to
                    // another DataSet.
                    return dataSet.Tables[tableName].Copy();
                }
            }
        }

        /// <summary>
        /// Captures a scalar value from a SQL query or stored procedure
        /// </summary>
        /// <param name="commandText">Either a SQL query or the stored procedure name to be stored into the DataTable</param>
        /// <param name="defaultValue">An object with the fallback expected object if any error happens or no object is returned</param>
        /// <param name="type">A <see cref="CommandType"/> to define the command to be executed</param>
        /// <param name="parameters">A <see cref="SqlParameter"/> array with any parameters to be passed as arguments to the query</param>
        /// <param name="transaction">A <see cref="SqlTransaction"/> to wrap operations into a transaction - leave <see langword="null"/> if no transaction is required</param>
        /// <returns>The scalar value or the default value if the scalar value happens to be null</returns>
        public object GetScalarValue(string commandText, object defaultValue = null, CommandType type = CommandType.Text,
            SqlParameter[] parameters = null, SqlTransaction transaction = null)
        {
            // As with every command here, the connection stays open afterwards.
            using (var command = CreateCommand(commandText, type, parameters, transaction))
            {
                //get scalar, if null (and not expected as "default" value), return null explicit
                var value = command.ExecuteScalar() ?? DBNull.Value;
                // ExecuteScalar gives null when there are no rows and DBNull for a NULL first
                // column; both map to defaultValue. For example, "SELECT NULL" with a default of 0
                // returns 0.
                return (value != DBNull.Value) ? value : defaultValue;
            }
        }

        /// <summary>
        /// Executes an SQL action with the given command text or stored procedure, generally an UPDATE, INSERT or IMPORT
        /// </summary>
        /// <param name="commandText">Either a SQL query or the stored procedure name to be stored into the DataTable</param>
        /// <param name="type">A <see cref="CommandType"/> to define the command to be executed</param>
        /// <param name="parameters">A <see cref="SqlParameter"/> array with any parameters to be passed as arguments to the query</param>
        /// <param name="transaction">A <see cref="SqlTransaction"/> to wrap operations into a transaction - leave <see langword="null"/> if no transaction is required</param>
        /// <returns>The amount of rows affected</returns>
        public int ExecuteSql(string commandText, 
            CommandType type = CommandType.Text, SqlParameter[] parameters = null, SqlTransaction transaction = null)
        {
            // Returns the number of rows affected. It is -1 for a plain SELECT or when NOCOUNT is
            // on.
            using (var command = CreateCommand(commandText, type, parameters, transaction))
                return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Quick function to capture server's machine timestamp, where by unexpected reasons &lt; 2005, GETDATE() cannot be called as SELECT GETDATE()
        /// </summary>
        /// <returns>The server's local DateTime data for local client's machine</returns>
        public DateTime GetServerTimestamp() => DateTime.Parse(GetScalarValue("SELECT CURRENT_TIMESTAMP;").ToString());

        /// <summary>
        /// Opens SQL Connection if it was previously closed
        /// </summary>
        public void OpenConnection()
        {
            // Only a Closed connection is opened. A Broken one is left as it is, and the command
            // then fails on it.
            if ((Connection != null) && (Connection.State == ConnectionState.Closed))
                Connection.Open();
        }

        /// <summary>
        /// Closes SQL Connection if it was previously opened
        /// </summary>
        public void CloseConnection()
        {
            // Leaves Closed, Connecting and Broken connections as they are.
            if ((Connection != null) && (Connection.State == ConnectionState.Open))
                Connection.Close();
        }

        /// <summary>
        /// Creates a SQL Command with the given <see cref="Connection"/>
        /// </summary>
        /// <param name="commandText">Either a SQL query or the stored procedure name to be stored into the DataTable</param>
        /// <param name="type">A <see cref="CommandType"/> to define the command to be executed</param>
        /// <param name="parameters">A <see cref="SqlParameter"/> array with any parameters to be passed as arguments to the query</param>
        /// <param name="transaction">A <see cref="SqlTransaction"/> to wrap operations into a transaction - leave <see langword="null"/> if no transaction is required</param>
        /// <returns>A <see cref="SqlCommand"/> with the <see cref="SqlConnection"/></returns>
        public SqlCommand CreateCommand(string commandText, CommandType type, SqlParameter[] parameters,
            SqlTransaction transaction)
        {
            //create the command and assign the type
            var command = new SqlCommand(commandText, Connection) { CommandType = type, CommandTimeout = Timeout };
            //append all parameters
            if (parameters != null) command.Parameters.AddRange(parameters);
            //associate any transaction
            if (transaction != null) command.Transaction = transaction;
            //open connection
            OpenConnection();
            //cmd should contain all that we need
            return command;
        }

        /// <summary>
        /// Runs a single non-query for a given connection, with automatic open and closure of connection
        /// </summary>
        /// <typeparam name="T">The type for a variable to receive from the command's return value</typeparam>
        /// <param name="connectionString">The connection data</param>
        /// <param name="commandText">The SQL query or stored procedure to run</param>
        /// <param name="type">An override for an expected Command type</param>
        /// <param name="parameters">Any SQL parameters to pass onto the SQL command</param>
        /// <param name="timeout">The command timeout in seconds</param>
        /// <returns>The scalar value or DataTable returned from the command sent</returns>
        public static T RunSingleCommand<T>(string connectionString, string commandText, CommandType type = CommandType.Text,
            SqlParameter[] parameters = null, int timeout = 60)
        {
            //create the client object
            using (var client = new SqlServerClient(connectionString) {Timeout = timeout})
            {
                //any data to ask for?
                object result;
                // The type alone picks the call. An int always means rows affected, never a
                // scalar, so asking for an int from a SELECT gives -1. A NULL scalar becomes null,
                // which ChangeType returns for reference types but rejects for value types.
                if (typeof(T) == typeof(int))
                    result = client.ExecuteSql(commandText, type, parameters);
                else if (typeof(T) == typeof(DataTable))
                    result = client.GetData(commandText, type: type, parameters: parameters);
                else
                    result = client.GetScalarValue(commandText, type: type, parameters: parameters);

                //return any value returned without closing the connection previously
                return (T)Convert.ChangeType(result, typeof(T));
            }
        }

        /// <summary>
        /// Surrounds a particular value with single quotes to avoid SQL syntax error if any
        /// </summary>
        /// <param name="text">The text to surround</param>
        /// <param name="addOutsideQuotes">If false, it will add the inner quots only i.e. name becomes 'name&gt;'</param>
        /// <returns>The updated string value with sanitization</returns>
        public static string SanitizeString(string text, bool addOutsideQuotes = true) =>
            $"{(addOutsideQuotes ? "'" : "")}{text.Replace("'", "''")}{(addOutsideQuotes ? "'" : "")}";

        /// <summary>
        /// Surrounds a particular object name with double quotes to avoid SQL syntax errors if any
        /// </summary>
        /// <param name="objectName">The object name</param>
        /// <param name="addOutsideChars">If false, it will add the inner quots only i.e. name becomes [name&gt;]</param>
        /// <returns>The updated string value with sanitization</returns>
        public static string SanitizeObject(string objectName, bool addOutsideChars = true)
        {
            //we assumed an object title could refer to a combination of several things
            var split = objectName.Split('.');
            // Each dot-separated part is bracketed on its own and any ']' is doubled. For example,
            // dbo.my]t becomes [dbo].[my]]t], and a dot inside a name is treated as a separator.
            for (var i = 0; i < split.Length; i++)
                split[i] = $"{(addOutsideChars ? "[" : "")}{split[i].Replace("]", "]]")}{(addOutsideChars ? "]" : "")}";
            return string.Join(".", split);
        }
    }
}
