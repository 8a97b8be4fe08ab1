/*
 * Describes a foreign key by its column, referenced table and referenced column ids, and resolves
 * each to a display name through OurResources on every read. A static map, filled once by the
 * static constructor, can replace the referenced column's display name with a fixed readable field
 * for one referenced table name. The constructor may also rewrite the referenced column id once,
 * at creation.
 */
using System.Collections.Generic;

namespace Talnelia.Revit
{
    public class ForeignKey
    {
        private string m_columnId;
        private string m_refTableId;
        private string m_refColumnId;

        /// <summary>
        /// Keyed by the resolved table name, not the table id, and shared by every ForeignKey.
        /// </summary>
        private static Dictionary<string, string> m_PropertyReadable = new Dictionary<string, string>();
        private bool m_ToReadableField = true;

        /// <summary>
        /// ChangeNameToTypeName runs only here, so ids assigned later through the setters are never
        /// rewritten. refTableId must not be null, because EndsWith is called on it.
        /// </summary>
        public ForeignKey(string columnId, string refTableId, string refColumnId, bool toReadableField = true)
        {
            m_columnId = columnId;
            m_refTableId = refTableId;
            m_refColumnId = refColumnId;
            m_ToReadableField = toReadableField;
            ChangeNameToTypeName();
        }

        static ForeignKey()
        {
            InitThis();
        }

        public string ColumnId
        {
            get { return m_columnId; }
            set { m_columnId = value; }
        }

        public string RefTableId
        {
            get { return m_refTableId; }
            set { m_refTableId = value; }
        }

        public string RefColumnId
        {
            get { return m_refColumnId; }
            set { m_refColumnId = value; }
        }

        public string ColumnName
        {
            get { return OurResources.GetColumnName(m_columnId); }
        }

        public string RefTableName
        {
            get { return OurResources.GetTableName(m_refTableId); }
        }

        /// <summary>
        /// When toReadableField is false, or RefTableName has no entry in the map, this falls back
        /// to the resource column name for m_refColumnId.
        /// </summary>
        public string RefColumnName
        {
            get
            {
                string value = "";
                if (!m_ToReadableField || !GetForeignKeyReadableCol(RefTableName, ref value))
                {
                    value = OurResources.GetColumnName(m_refColumnId);
                }
                return value;
            }
        }

        /// <summary>
        /// Rewrites the referenced column id only when the table id ends with one string-table
        /// suffix and the column id equals a specific string-table entry.
        /// </summary>
        private void ChangeNameToTypeName()
        {
            if (m_refTableId.EndsWith(DebugGuard.StringTable.Get(21698))
                && m_refColumnId == DebugGuard.StringTable.Get(16741))
            {
                m_refColumnId = DebugGuard.StringTable.Get(16686);
            }
        }

        private static void InitThis()
        {
            m_PropertyReadable.Add(DebugGuard.StringTable.Get(21713), DebugGuard.StringTable.Get(441));
        }

        private static bool GetForeignKeyReadableCol(string tableName, ref string value)
        {
            if (m_PropertyReadable.ContainsKey(tableName))
            {
                value = m_PropertyReadable[tableName];
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
