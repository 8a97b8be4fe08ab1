namespace Talnelia.Revit
{
    /// <summary>
    /// The database side of the export/import (ODBC). CommandExportImport switches it off
    /// (m_ToDatabase = false): no database is offered, so SelectDatabase gives Invalid, and the
    /// checks go to the command's open connection.
    /// </summary>
    public class SQLDriver
    {
        public DatabaseType SelectDatabase(ref string connStr)
        {
            connStr = null;
            return DatabaseType.Invalid;
        }

        public bool TableExist(string tableName)
        {
            return CommandExportImport.TableExists(tableName);
        }

        public bool ColumnExist(string tableName, string columnName)
        {
            return CommandExportImport.ColumnExists(tableName, columnName);
        }

        public bool ExecuteSQL(string sqlStatement)
        {
            return CommandExportImport.ExecuteSQL(sqlStatement);
        }

        public void Terminate()
        {
        }
    }

    /// <summary>
    /// Column types of the database in use.
    /// </summary>
    public class DatabaseConfig
    {
        private static DatabaseConfig s_Instance = new DatabaseConfig(DatabaseType.SQLServer);
        private DatabaseType m_DatabaseType;

        private DatabaseConfig(DatabaseType databaseType)
        {
            m_DatabaseType = databaseType;
        }

        public static void Initialize(DatabaseType databaseType)
        {
            s_Instance = new DatabaseConfig(databaseType);
        }

        public static DatabaseConfig Instance()
        {
            return s_Instance;
        }

        public string GetDataType(DataType dataType)
        {
            bool access = m_DatabaseType == DatabaseType.MSAccess;
            switch (dataType)
            {
                case DataType.INTEGER:
                    return access ? "INTEGER" : "int";
                case DataType.DOUBLE:
                    return access ? "DOUBLE" : "float";
                case DataType.BOOLEAN:
                    return access ? "YESNO" : "bit";
                default:
                    return access ? "TEXT(255)" : "nvarchar(255)";
            }
        }
    }
}
