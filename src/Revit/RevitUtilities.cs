using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace Talnelia.Revit
{
    public static class RevitUtilities
    {
        /// <summary>
        /// The phase of the document with this name, or null.
        /// </summary>
        public static Phase GetPhase(string phaseName, Document document)
        {
            foreach (Phase phase in document.Phases)
            {
                if (phase.Name == phaseName)
                {
                    return phase;
                }
            }
            return null;
        }

        public static string GetRevitVersion()
        {
            return ShanghaiApp.GetRevitVersion();
        }
    }

    public static class MyExtension
    {
        /// <summary>
        /// Index of the named column in the row's table, or -1.
        /// </summary>
        public static int SafeColumnIndex(this DataRow dataRow, string columnName)
        {
            if (dataRow == null || dataRow.Table == null || string.IsNullOrEmpty(columnName))
            {
                return -1;
            }
            return dataRow.Table.Columns.IndexOf(columnName);
        }

        /// <summary>
        /// The row's cell in the grid column of that name, or null.
        /// </summary>
        public static DataGridViewCell SafeCellByColumn(this DataGridViewRow row, string columnName)
        {
            if (row == null || row.DataGridView == null || !row.DataGridView.Columns.Contains(columnName))
            {
                return null;
            }
            return row.Cells[columnName];
        }

        /// <summary>
        /// "TypeMark" gives { "Type", "Mark" }.
        /// </summary>
        public static string[] SplitCamelCaseString(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            return Regex.Split(text, @"(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])");
        }
    }

    /// <summary>
    /// Journal data keys that name the profile and destination of an unattended export.
    /// </summary>
    public static class Config
    {
        public const string ExportProfile = "ExportProfile";
        public const string ExportDestinationFolder = "ExportDestinationFolder";
    }

    public static class OurSaveAsConfig
    {
        public const string ImportDataEditHtmlFilter = "HTML files (*.html)|*.html";
    }
}
