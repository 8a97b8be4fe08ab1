/*
 * Pairs a column name, fixed at construction, with an update result. The result can be reassigned
 * later, so a later step can change what is reported.
 */
namespace Talnelia.Revit
{
    public class UpdateResultCell
    {
        private string m_columnName;
        private UpdateResult m_state;

        public UpdateResultCell(string columnName, UpdateResult state)
        {
            m_columnName = columnName;
            m_state = state;
        }

        public string ColumnName
        {
            get { return m_columnName; }
        }

        public UpdateResult State
        {
            get { return m_state; }
            set { m_state = value; }
        }
    }
    
}
