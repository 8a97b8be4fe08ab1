using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Talnelia.Util
{
    internal static class SqlHelpers
    {
        //*******************************************************************************************
        #region Public Methods

        /// <summary>
        /// Turn a datarow into a dictionary.
        /// </summary>
        /// <param name="row"> The row to convert. </param>
        /// <returns> A dictionary where column names are the keys and the corresponding column value is the value. </returns>
        public static Dictionary<string, object> ConvertDataRowToDictionary(DataRow row)
        {
            var result = new Dictionary<string, object>();
            foreach (DataColumn column in row.Table.Columns)
                result.Add(column.ColumnName, row[column.ColumnName]);

            return result;
        }

        /// <summary>
        /// Throws if text is null. With quotes on, a'b% becomes N'a''b[%]'.
        /// </summary>
        public static string EscapeLikeValue(string text, bool addOutsideQuotes = true)
        {
            var sb = new StringBuilder();
            for (var i = 0; i < text.Length; i++)
            {
                var curChar = text[i];
                switch (curChar)
                {
                    case '*':
                    case '%':
                    case '[':
                    case ']':
                        // Wildcards and brackets are wrapped in brackets so LIKE reads them as
                        // plain characters.
                        sb.Append("[").Append(curChar).Append("]");
                        break;
                    default:
                        if (curChar == '\'')
                        {
                            // Single quotes are doubled so they stay inside the string literal.
                            sb.Append("\'\'");
                        }
                        else
                            sb.Append(curChar);
                        break;
                }
            }
            // The N prefix makes the literal Unicode; it goes with the quotes, so it is left off
            // with them.
            return $"{(addOutsideQuotes ? "N'" : "")}{sb.ToString()}{(addOutsideQuotes ? "'" : "")}";
        }

        public static string SanitizeString(string text, bool addOutsideQuotes = true)
        {
            return am.SanitizeString(text, addOutsideQuotes);
        }

        public static string SanitizeObject(string objectName, bool addOutsideChars = true)
        {
            return am.SanitizeObject(objectName, addOutsideChars);
        }
        #endregion
    }
}
