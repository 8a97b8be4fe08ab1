using System.Data;
using System.Collections.Generic;

namespace Talnelia.Revit
{
    public class UpdateResultRow
    {
        private DataRow m_dataRow;
        private List<UpdateResultCell> m_cells;
        private bool m_hasChange;
        /// <summary>
        /// Except first column equals: This row is not selected (in Excel) or can't match any element in Revit model, this row can be ignored in importing progress.
        /// This should be true when m_cells.Count == 1.
        /// </summary>
        private bool m_CanBeIgnored;
        private DataRowState m_state;

        /// <summary>
        /// A new row starts Unchanged, with no cells, no change and not ignorable. The caller sets
        /// these while comparing cells.
        /// </summary>
        public UpdateResultRow(DataRow dataRow)
        {
            m_dataRow = dataRow;
            m_cells = new List<UpdateResultCell>();
            m_CanBeIgnored = false;
            m_hasChange = false;
            // State is stored on its own and is neither read from nor written to DataRow.RowState.
            m_state = DataRowState.Unchanged;
        }

        /// <summary>
        /// The same state enum in DataRow.State.
        /// </summary>
        public DataRowState State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        /// <summary>
        /// 1. The row has deleted/modified/added (new) cells;OR
        /// 2. It can't handle this row.
        /// </summary>
        public bool HasChange
        {
            get { return m_hasChange; }
            set { m_hasChange = value; }
        }

        /// <summary>
        /// When m_cells.Count == 1.
        /// </summary>
        public bool CanBeIgnored
        {
            get { return m_CanBeIgnored; }
            set { m_CanBeIgnored = value; }
        }

        public DataRow DataRow
        {
            get { return m_dataRow; }
        }

        /// <summary>
        /// Only the referenced DataRow is replaced; Cells, State and the flags keep their values.
        /// </summary>
        public void SetDataRow(DataRow newDataRow)
        {
            m_dataRow = newDataRow;
        }

        /// <summary>
        /// This returns the live list, and callers add cells to it directly.
        /// </summary>
        public List<UpdateResultCell> Cells
        {
            get { return m_cells; }
        }
    }
}
