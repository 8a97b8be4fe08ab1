using System.Collections.Generic;

namespace Talnelia.Revit
{
    ///<summary> A list of primary keys.  </summary>
    public class PrimaryKeys : System.Collections.Generic.List<string>
    {
        /// <summary>
        /// Held only to record which table owns the keys.
        /// </summary>
        private TableInfo m_parent;
        public PrimaryKeys(TableInfo parent)
        {
            m_parent = parent;
        }
        ///<summary> Return the name of the column at a specified index.  </summary>
        public string ColumnName(int index)
        {
            // Entries are column ids; this maps the one at index to its display name.
            return OurResources.GetColumnName(this[index]);
        }
    }
}
