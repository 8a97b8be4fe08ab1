/*
 * Resolves foreign references between ids and display names, and writes name lists to Excel for
 * cell validation. ValidationTables keeps static state that Init must set up first: the Excel
 * writer, the data set, the model document and a cache of id/name lists per table name. Each
 * table's list is loaded once, from a NameList, from the data set's table or from the document's
 * elements. Later lookups by id or by name read that cache. Excel validation is written once per
 * table after each Init.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;


namespace Talnelia.Revit
{
    /// <summary>
    /// One entry of a name list: an element id, its name and that name with its family prefixed.
    /// </summary>
    public class IdNamePair
    {
        public int Id;
        public string Name;
        public string FamilyAndName;

        public IdNamePair(int id, string name, string familyName)
        {
            Id = id;
            Name = name;
            FamilyAndName = FormatName(name, familyName);
        }

        /// <summary>
        /// Name Single in family Door gives Door::Single; a null or empty family leaves the name
        /// alone.
        /// </summary>
        public static string FormatName(string name, string familyName)
        {
            if (string.IsNullOrEmpty(familyName))
            {
                return name;
            }
            else
            {
                return familyName + /* NOXLAT */ "::" + name;
            }
        }
    }
    /// <summary>
    /// A cached list under the table name it was loaded for; the list itself may be null.
    /// </summary>
    public class RetrievedTable
    {
        public string Name;
        public List<IdNamePair> IdNameList = null;
        public RetrievedTable(string name, List<IdNamePair> idNameList)
        {
            Name = name;
            IdNameList = idNameList;
        }
    }
    internal static class ValidationTables
    {
        /// <summary>
        /// The cache; before Init it is null and every lookup misses.
        /// </summary>
        private static List<RetrievedTable> theTables = null;

        private static MyExcel m_Excel;
        private static DataSet m_DataSet;
        private static Document m_Document;

        /// <summary>
        /// Table names whose validation has already been written, so each one is written only once.
        /// </summary>
        private static List<string> m_ValidationWrittenToExcel = null;

        /// <summary>
        /// Must run before any loading: it creates a new cache and resets the record of written
        /// tables.
        /// </summary>
        internal static void Init(MyExcel excel, DataSet dataSet, Document document)
        {
            theTables = new List<RetrievedTable>();
            m_ValidationWrittenToExcel = new List<string>();
            m_Excel = excel;
            m_DataSet = dataSet;
            m_Document = document;
        }

        private static bool TableExists(string tableName)
        {
            return TableIndex(tableName) >= 0;
        }

        private static int TableIndex(string tableName)
        {
            if (theTables != null)
            {
                return theTables.FindIndex(x => x.Name == tableName);
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Acts only while exporting to Excel and before the table's validation is written; it
        /// marks the table's Name and family-name columns required where they exist.
        /// </summary>
        internal static void EnsureRequiredColumn(TableInfo referredTableInfo, bool toExcel)
        {
            var tableName = referredTableInfo.TableName;

            if (toExcel && m_Excel != null)
            {
                if (!m_ValidationWrittenToExcel.Contains(tableName))
                {
                    ColumnInfo columnInfoName = referredTableInfo.Find(x => x.Name == /* NOXLAT */"Name");
                    if (columnInfoName != null) columnInfoName.SetRequired();

                    ColumnInfo columnFamilyName = referredTableInfo.Find(x => x.Name == /* NOXLAT */ StringResources.IDS_RME_COL_FAMILY_NAME);
                    if (columnFamilyName != null) columnFamilyName.SetRequired();
                }
            }
        }
        /// <summary>
        /// Loads and caches the list even when not writing to Excel. The validation goes to Excel
        /// once per table, indexed by the cache position counted from one, with plain names and
        /// family-qualified names.
        /// </summary>
        internal static void AddIfNotYet(TableInfo referredTableInfo, bool toExcel)
        {
            var tableName = referredTableInfo.TableName;

            int tableIndex = 0;
            var idNameList = GetIdNameList(referredTableInfo, ref tableIndex, false);

            IEnumerable<string> shortNames = null;
            IEnumerable<string> longNames = null;

            if (toExcel && m_Excel != null && idNameList != null)
            {
                if (!m_ValidationWrittenToExcel.Contains(tableName))
                {
                    shortNames = idNameList.Select(anObj => anObj.Name);
                    longNames = idNameList.Select(anObj => anObj.FamilyAndName);
                    m_Excel.CreateValidation(tableIndex + 1, tableName, shortNames.ToArray(), longNames.ToArray());

                    m_ValidationWrittenToExcel.Add(tableName);
                }
            }
        }

        /// <summary>
        /// A missing list yields an empty sequence; combineFamilyName picks the family-qualified
        /// names.
        /// </summary>
        internal static IEnumerable<string> GetNameListOfTable(TableInfo referredTableInfo, bool combineFamilyName)
        {
            int tableIndex = 0;
            var idNameList = GetIdNameList(referredTableInfo, ref tableIndex, combineFamilyName);

            return (idNameList ?? new List<IdNamePair>()).Select(anObj => combineFamilyName ? anObj.FamilyAndName : anObj.Name);
        }

        /// <summary>
        /// A cache hit sets tableIndex to its position through the assignment in the condition and
        /// returns the cached list. On a miss the list comes from the table's NameList, else from
        /// the data set's table, falling back to the document when that gives nothing. It is cached
        /// even when null, so combineFamilyName matters only on that first load.
        /// </summary>
        public static List<IdNamePair> GetIdNameList(TableInfo referredTableInfo, ref int tableIndex, bool combineFamilyName)
        {
            var tableName = referredTableInfo.TableName;
            List<IdNamePair> idNameList = null;

            // Search in existing ones...
            if ((tableIndex=TableIndex(tableName)) < 0)
            {
                if (referredTableInfo.ObjectList is NameList)
                {
                    NameList nameList = referredTableInfo.ObjectList as NameList;
                    idNameList = nameList.DataArrayIdName();
                }
                else
                {
                    idNameList = GetIdNameList(m_DataSet.Tables[tableName], combineFamilyName);

                    // Search in the Document ...
                    if (idNameList == null || idNameList.Count == 0)
                    {
                        //retrieve from document ...
                        idNameList = GetFromDocument(referredTableInfo);
                    }
                }
                theTables.Add(new RetrievedTable(tableName, idNameList));
                tableIndex = theTables.Count - 1;
            }
            //
            // table is supposed to exist (in the list of theTables) now
            //  (as we have added it in above if statement)
            //
            if (idNameList == null)
            {
                if (tableIndex >= 0)
                {
                    idNameList = theTables[tableIndex].IdNameList;
                }
            }
            return idNameList;
        }
        /// <summary>
        /// Returns an empty list, not null, for a missing table, or when combined names are wanted
        /// but the table lacks the family-name or name column.
        /// </summary>
        private static List<IdNamePair> GetIdNameList(DataTable table, bool combineFamilyNameInDisplay)
        {
            var idNameList = new List<IdNamePair>();

            if (table != null)
            {
                string idString = "";
                int idValue = -1;
                string nameFieldName = "";

                var hasFamilyName = table.Columns.Contains(/* NOXLAT */StringResources.IDS_RME_COL_FAMILY_NAME);
                var hasName = GetNameColumnName(table.Columns, ref nameFieldName);

                if (!combineFamilyNameInDisplay || (hasFamilyName & hasName))
                {
                    foreach (DataRow row in table.Rows)
                    {
                        idString = row[/* NOXLAT */StringResources.IDS_RME_COL_ID].ToString();

                        // An id that does not parse gives 0, since TryParse sets its out value to
                        // 0 on failure.
                        int.TryParse(idString, out idValue);
                        idNameList.Add(new IdNamePair(idValue, hasName ? row[nameFieldName].ToString() : "", hasFamilyName ? row[/* NOXLAT */StringResources.IDS_RME_COL_FAMILY_NAME].ToString() : ""));
                    }
                }
            }
            return idNameList;
        }
        /// <summary>
        /// Prefers a Name column, else the family-name column; in that case name and family are
        /// both the family name, so Door becomes Door::Door.
        /// </summary>
        private static bool GetNameColumnName(DataColumnCollection columnCollection, ref string columnName)
        {
            if (columnCollection.Contains(/* NOXLAT */"Name"))
            {
                columnName = /* NOXLAT */"Name";
                return true;
            }
            else if (columnCollection.Contains(/* NOXLAT */StringResources.IDS_RME_COL_FAMILY_NAME))
            {
                columnName = /* NOXLAT */ StringResources.IDS_RME_COL_FAMILY_NAME;
                return true;
            }
            else
                return false;
        }

        private static List<IdNamePair> GetFromDocument(TableInfo tableInfo)
        {
            FilteredElementCollector elementCollector = null;

            // Category tables collect by category, keeping only element types for SymbolTableInfo;
            // otherwise collection is by class, and with neither the result is null.
            if (tableInfo.Category != BuiltInCategory.INVALID)
            {
                elementCollector = new FilteredElementCollector(m_Document).OfCategory(tableInfo.Category);
                if (tableInfo is SymbolTableInfo)
                {
                    elementCollector = elementCollector.WhereElementIsElementType();
                }
            }
            else if (tableInfo.m_ClassType != null)
            {
                elementCollector = new FilteredElementCollector(m_Document).OfClass(tableInfo.m_ClassType);
            }
            else
            {
                return null;
            }

            List<IdNamePair> returnList = new List<IdNamePair>();

            ElementType elementType = null;
            foreach (Element element in elementCollector)
            {
                if (element != null)
                {
                    elementType = element as ElementType;
                    if (elementType != null)
                    {

                        returnList.Add(new IdNamePair(element.Id.IntegerValue, element.Name, elementType.FamilyName));
                    }
                    else
                    {
                        returnList.Add(new IdNamePair(element.Id.IntegerValue, element.Name, ""));
                    }

                }
            }

            return returnList;
        }
        /// <summary>
        /// Reads the cache by the column's foreign table name without loading anything; an empty
        /// string means no cached table or no matching id.
        /// </summary>
        public static string GetForeignNameById(int idValue, ColumnInfo columnInfo)
        {
            var idx = TableIndex(columnInfo.m_ForeignTableName);

            if (idx >= 0)
            {
                RetrievedTable refTable = theTables[idx];
                var matched = refTable.IdNameList?.Find(x => x.Id == idValue);
                if (matched != null)
                {
                    return (columnInfo.CombineFamilyNameInDisplay ? matched.FamilyAndName : matched.Name);
                }
            }
            return "";
        }

        public static int GetElementIdFromName(string name, ColumnInfo columnInfo, TableInfo tableInfo)
        {
            //Find out the exact table to find. Use ForeignTableName if available, 
            // otherwise choose tableInfo.TableName

            List<IdNamePair> idNameList = null;
            // On a cache miss the list is loaded from tableInfo as in GetIdNameList. The built-in
            // list is used only when the document gave null, and the result is cached under
            // tableInfo's name only when it is not null.
            var tableIndex = TableIndex(columnInfo.m_ForeignTableName);

            if (tableIndex >= 0)
            {
                //If found, use the ForeignTableName to find in theTables
                RetrievedTable refTable = theTables[tableIndex];
                idNameList = refTable.IdNameList;
            }
            else
            {
                //If none, populate the theTables array with tableInfo (TableInfo)
                var tableName = tableInfo.TableName;
                idNameList = GetIdNameList(m_DataSet.Tables[tableName], columnInfo.CombineFamilyNameInDisplay);

                // Search in the Document ...
                if (idNameList == null || idNameList.Count == 0) 
                {
                    //retrieve from document ...
                    idNameList = GetFromDocument(tableInfo);
                }

                if (idNameList == null && tableInfo.ObjectList.BuiltInList)
                {
                    idNameList = tableInfo.ObjectList.DataArrayIdName();
                }

                if (idNameList != null)
                {
                    theTables.Add(new RetrievedTable(tableName, idNameList));
                }
      
            }

            if (idNameList != null)
            {
                // Matches the display text the column uses, plain or family-qualified; the first
                // match wins when names repeat, and -1 means none.
                var matched = idNameList.Find(x => (columnInfo.CombineFamilyNameInDisplay ? x.FamilyAndName : x.Name) == name);
                if (matched != null)
                {
                    return matched.Id;
                }
            }

            return -1;
        }
    }
}
