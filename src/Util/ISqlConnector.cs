/*
 * Contract for a SQL Server helper that owns a connection and a command timeout. It runs text or
 * stored-procedure commands, with optional parameters and an optional transaction, returning a
 * filled table, a single value or an affected-row count.
 */
using System.Data;
using System.Data.SqlClient;

namespace Talnelia.Util
{
    internal interface ISqlConnector
    {
        SqlConnection Connection { get; set; }

        int Timeout { get; set; }

        DataTable GetData(string commandText, string tableName = "NewTable", CommandType type = CommandType.Text, SqlParameter[] parameters = null, SqlTransaction transaction = null);

        /// <summary>
        /// defaultValue is what the method returns when the query yields no value.
        /// </summary>
        object GetScalarValue
            (string commandText, object defaultValue = default(object), CommandType type = CommandType.Text, SqlParameter[] parameters = null, SqlTransaction transaction = null);

        int ExecuteSql(string commandText, CommandType type = CommandType.Text, SqlParameter[] parameters = null, SqlTransaction transaction = null);

        void OpenConnection();

        void CloseConnection();

        SqlCommand CreateCommand(string commandText, CommandType type, SqlParameter[] parameters, SqlTransaction transaction);
    }
}
