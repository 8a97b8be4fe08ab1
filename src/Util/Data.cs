using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Talnelia.Util {
    /// <summary>
    /// Helper methods for data manipulations. Creating class to avoid using generic class name like Global.
    /// </summary>
    static class Data {
        /// <summary>
        /// Map a DataRow to a Dictionary<string, object>;
        /// </summary>
        public static Dictionary<string, object> ConvertDataRowToDictionary(DataRow row) {
            var result = new Dictionary<string, object>();

            // Dictionary.Add throws on a repeated key, but DataTable column names are unique. Null
            // cells come through as DBNull.Value.
            foreach(DataColumn col in row.Table.Columns)
                result.Add(col.ColumnName, row[col.ColumnName]);

            return result;
        }

        /// <summary>
        /// Escape a string and wrap the escaped version in single quotes.
        /// </summary>
        public static string EscapeLikeValue(string text, bool addOutsideQuotes = true) {
            // Brackets ] [ % * so they match literally in a LIKE pattern, and doubles single
            // quotes. With quotes on, O'Brien% becomes 'O''Brien[%]'.
            var sb = new StringBuilder();

            for(int i = 0; i < text.Length; i++) {
                char c = text[i];
                switch(c) {
                    case ']':
                    case '[':
                    case '%':
                    case '*':
                        sb.Append("[").Append(c).Append("]");
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }

            return string.Format("{0}{1}{2}", ((addOutsideQuotes) ? "'" : ""), sb.ToString(), ((addOutsideQuotes) ? "'" : ""));
        }

        // Moved to SqlServerClient
        public static string SanitizeString(string text, bool addOutsideQuotes = true) {
            return SqlServerClient.SanitizeString(text, addOutsideQuotes);
        }

        // Moved to SqlServerClient
        public static string SanitizeObject(string objectName, bool addOutsideChars = true) {
            return SqlServerClient.SanitizeObject(objectName, addOutsideChars);
        }
    }
}
