using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;

namespace Talnelia.Revit
{
    /// <summary>
    /// Save data which will be displayed on dgvImportResult.
    /// 
    /// A table will be in one of 3 states:
    /// 1. The table information and each Cell's updating Result are set to the DataTable from File Data Table.
    /// 2. Some rows (might be none)' Result are None.
    /// 3. The table is not exported.
    /// </summary>
    public class ImportResult
    {
        private string m_tableName;
        private DataTable m_dataTable;
        private bool m_hasChange;
        private bool m_notSupportImporting;
        private string m_tableId;

        private List<UpdateResultRow> m_rows;

        /// <summary>
        /// Rows starts empty. HasChange and NotSupportImporting stay false until the caller sets
        /// them.
        /// </summary>
        public ImportResult(string tableId, string tableName, DataTable dataTable)
        {
            m_rows = new List<UpdateResultRow>();
            m_tableName = tableName;
            m_tableId = tableId;
            // The DataTable is held by reference, so later edits to it show through DataTable.
            m_dataTable = dataTable;
        }

        /// <summary>
        /// This returns the live list, and callers add UpdateResultRow entries to it directly.
        /// </summary>
        public List<UpdateResultRow> Rows
        {
            get { return m_rows; }
        }

        /// <summary>
        /// To show this ImportResult on dgvImportResult only when its State is not None.
        /// </summary>
        public bool HasChange
        {
            get { return m_hasChange; }
            set { m_hasChange = value; }
        }

        public bool NotSupportImporting
        {
            get { return m_notSupportImporting; }
            set { m_notSupportImporting = value; }
        }

        public DataTable DataTable
        {
            get { return m_dataTable; }
        }

        public string TableName
        {
            get { return m_tableName; }
        }

        public string TableId
        {
            get { return m_tableId; }
        }
    }
}
