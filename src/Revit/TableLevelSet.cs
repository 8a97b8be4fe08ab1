/*
 * Builds a list with one TableLevel per table in a TableInfoSet, holding its id and name, sorted
 * by TableLevel's comparison. GetLevel measures a table's depth in its foreign-key chain by
 * recursing through referenced tables and logging references to tables the set lacks.
 */
using System;
using System.Collections.Generic;

namespace Talnelia.Revit
{
    class TableLevelSet : List<TableLevel>
    {
        private TableInfoSet m_tableInfoSet;

        public TableLevelSet(TableInfoSet tableInfoSet)
        {
            m_tableInfoSet = tableInfoSet;

            // Level is not set here, so every entry keeps Level 0.
            foreach (string tableId in m_tableInfoSet.Keys)
            {
                Add(new TableLevel(tableId, m_tableInfoSet[tableId].TableName));
            }
            this.Sort();
        }

        /// <summary>
        /// Returns -1 for an unknown table and 0 for one without foreign keys. Otherwise it returns
        /// one more than the deepest referenced table: if A refers to B and B refers to nothing, A
        /// is 1. An unknown referenced table counts as 1.
        /// </summary>
        private int GetLevel(string tableId)
        {
            int level = 0;
            if (m_tableInfoSet.ContainsKey(tableId))
            {
                TableInfo tableInfo = m_tableInfoSet[tableId];
                if (tableInfo.ForeignKeys.Count > 0) level++;
                foreach (ForeignKey foreignKey in tableInfo.ForeignKeys)
                {
                    int tempLevel = GetLevel(foreignKey.RefTableId);
                    if (tempLevel == -1)
                    {
                        tempLevel = 1;
                        MyLog(string.Format("Reference table \"{0}\" is unknown by table \"{1}\", I ignore it.", foreignKey.RefTableId, tableId));
                    }
                    else
                    {
                        tempLevel++;
                    }
                    level = tempLevel > level ? tempLevel : level;
                }
            }
            else
            {
                return -1;
            }
            return level;
        }

        private void MyLog(string logMessage)
        {
          ShanghaiApp.LogInfo(logMessage);
        }
    }

    class TableLevel : IComparable
    {
        private string m_tableId;
        private string m_tableName;
        private int m_level;

        public TableLevel(string tableId, int level)
        {
            m_tableId = tableId;
            m_level = level;
        }

        public TableLevel(string tableId, string tableName)
        {
            m_tableId = tableId;
            m_tableName = tableName;
        }

        #region Properties
        public string TableId   { get { return m_tableId; } }
        public int Level        { get { return m_level; } }
        public string TableName { get { return m_tableName; } }

        #endregion // Properties

        /// <summary>
        /// Compares the other name to this one, reversing the usual order, so Sort lists names
        /// descending; a non-TableLevel argument gives -1.
        /// </summary>
        public int CompareTo(Object obj)
        {
            TableLevel tableLevel = obj as TableLevel;
            if (tableLevel != null)
            {
                return tableLevel.TableName.CompareTo(TableName);
            }
            else
                return -1;
        }
    }
}
