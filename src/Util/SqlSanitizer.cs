using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Talnelia.Util
{
    static class SqlSanitizer
    {
        public static Dictionary<string, object> ConvertDataRowToDictionary(DataRow row)
        {
            var result = new Dictionary<string, object>();
            foreach (DataColumn col in row.Table.Columns) result.Add(col.ColumnName, row[col.ColumnName]);
            return result;
        }

        public static string EscapeLikeValue(string text, bool addOutsideQuotes = true)
        {
            // Escapes a value for a LIKE pattern in a DataTable filter expression, where * and %
            // are wildcards; throws if text is null.
            StringBuilder sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                switch (c)
                {
                    case '*':
                    case '%':
                    case '[':
                    case ']':
                        // Wraps each wildcard or bracket in brackets so it is matched literally,
                        // e.g. "5%" becomes "5[%]".
                        sb.Append("[").Append(c).Append("]");
                        break;
                    case '\'':
                        // Doubles the single quote so it stays inside the quoted literal, e.g.
                        // O'Neil becomes O''Neil.
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return string.Format(addOutsideQuotes ? "'{0}'" : "{0}", sb.ToString());
        }

        /// Properly escapes string parameters to avoid SQL errors from inner single quotes.
        /// Text value to santitize.
        /// Whether or not to add outside quotes.
        /// Sanitized string value.
        public static string SanitizeString(string text, bool addOutsideQuotes = true)
        {
            return SqlDatabase.SanitizeString(text, addOutsideQuotes);
        }

        /// Properly escapes object names to avoid micky mouse columns and SQL injection attacks.
        /// Table or column name to check.
        /// Whether or not to add outside square brackets.
        /// Sanitized object name.
        public static string SanitizeObject(string objectName, bool addOutsideChars = true)
        {
            return SqlDatabase.SanitizeObject(objectName, addOutsideChars);
        }
    } 
}
