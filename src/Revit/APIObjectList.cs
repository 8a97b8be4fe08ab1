using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Talnelia.Revit
{
    /// <summary>
    /// The source of one table's rows: the model objects it lists, how they are written to the
    /// table, to the workbook and back, and what the grid asks of it. The document, the table
    /// catalogue and the data set in use are shared by all lists.
    /// </summary>
    public abstract class APIObjectList
    {
        private static Document s_ActiveDocument;
        private static TableInfoSet s_TableInfoSet;
        private static DataSet s_DataSet;
        private static Phase s_DefaultPhase;

        protected bool builtInList = false;
        protected int m_numberSuffix = 1;
        private ElementSet m_Elements = new ElementSet();

        public static Document ActiveDocument
        {
            get { return s_ActiveDocument; }
            set { s_ActiveDocument = value; }
        }

        /// <summary>
        /// The phase new elements are created in, saved by SaveDefaultPhase.
        /// </summary>
        public static Phase DefaultPhase
        {
            get { return s_DefaultPhase; }
        }

        protected static TableInfoSet TheTableInfoSet
        {
            get { return s_TableInfoSet; }
        }

        public static void SetTableInfoSet(TableInfoSet tableInfoSet)
        {
            s_TableInfoSet = tableInfoSet;
        }

        public static void SetDataSet(DataSet dataSet)
        {
            s_DataSet = dataSet;
        }

        /// <summary>
        /// New elements go to the document's last phase.
        /// </summary>
        public static void SaveDefaultPhase(Document document)
        {
            s_DefaultPhase = null;
            foreach (Phase phase in document.Phases)
            {
                s_DefaultPhase = phase;
            }
        }

        /// <summary>
        /// The name of the table column with this id.
        /// </summary>
        public static string ColumnRes(string columnId)
        {
            return OurResources.GetColumnName(columnId);
        }

        public static Element GetElement(ElementId elementId)
        {
            if (elementId == null || s_ActiveDocument == null)
            {
                return null;
            }
            return s_ActiveDocument.GetElement(elementId);
        }

        public static BuiltInCategory GetCategoryId(Element element)
        {
            Category category = null;
            return GetCategoryId(element, ref category, false);
        }

        public static BuiltInCategory GetCategoryId(ElementId elementId)
        {
            return GetCategoryId(GetElement(elementId));
        }

        /// <summary>
        /// The built-in category of the element, INVALID when it has none; with returnCategory the
        /// category itself is handed back too.
        /// </summary>
        public static BuiltInCategory GetCategoryId(Element element, ref Category category, bool returnCategory)
        {
            Category elementCategory = (element == null) ? null : element.Category;
            if (returnCategory)
            {
                category = elementCategory;
            }
            if (elementCategory == null)
            {
                return BuiltInCategory.INVALID;
            }
            return (BuiltInCategory)elementCategory.Id.IntegerValue;
        }

        /// <summary>
        /// Set by the TableInfo that owns this list.
        /// </summary>
        public TableInfo TheTableInfo { get; set; }

        /// <summary>
        /// The table last exported to.
        /// </summary>
        public DataTable DataTable { get; protected set; }

        /// <summary>
        /// A fixed list that supplies its own id and name pairs.
        /// </summary>
        public bool BuiltInList
        {
            get { return builtInList; }
        }

        /// <summary>
        /// The model elements sorted into this table.
        /// </summary>
        public ElementSet Elements
        {
            get { return m_Elements; }
        }

        public virtual bool SupportCreate
        {
            get { return false; }
        }

        /// <summary>
        /// The next suffix that makes a new name unique.
        /// </summary>
        public int NumberSuffix
        {
            get { return m_numberSuffix; }
        }

        protected string MessageTitle
        {
            get { return ShanghaiApp.MyName; }
        }

        protected string DatabaseTableForEdit
        {
            get { return TheTableInfo.TableName; }
        }

        /// <summary>
        /// Fills the table with a row per object of the list.
        /// </summary>
        public abstract void Export(DataTable dataTable, bool separateProgressBar, bool forExporting);

        /// <summary>
        /// Rows of the table whose objects are gone from the model.
        /// </summary>
        public abstract List<DataRow> CollectGarbageRows();

        public abstract object FindCorrespondingObject(DataRow dataRow);

        /// <summary>
        /// The values of the table's primary key columns for the object.
        /// </summary>
        protected abstract object[] GetPrimaryKeyValues(object apiObject);

        /// <summary>
        /// The row of the last exported table holding the object's primary key, or null.
        /// </summary>
        protected DataRow FindCorrespondingRow(object apiObject)
        {
            object[] keyValues = GetPrimaryKeyValues(apiObject);
            PrimaryKeys primaryKeys = TheTableInfo.PrimaryKeys;
            if (DataTable == null || keyValues == null || primaryKeys.Count == 0)
            {
                return null;
            }
            foreach (DataRow dataRow in DataTable.Rows)
            {
                if (dataRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                bool match = true;
                for (int i = 0; i < primaryKeys.Count && i < keyValues.Length && match; i++)
                {
                    match = object.Equals(dataRow[primaryKeys.ColumnName(i)], keyValues[i]);
                }
                if (match)
                {
                    return dataRow;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds an element to the list; lists of other objects take none.
        /// </summary>
        public virtual bool Append(Element element)
        {
            return false;
        }

        /// <summary>
        /// Adds the element if the list takes elements of its kind.
        /// </summary>
        public virtual bool TryAppend(Element element)
        {
            return false;
        }

        /// <summary>
        /// Writes the current sheet's data rows: the table is exported first if it has not been,
        /// and the lists its foreign columns choose from are written to the workbook. Only the
        /// columns that the sheet's header shows are written. Returns the number of rows written.
        /// </summary>
        internal virtual int ExportToExcel(DataTable dataTable, MyExcel myExcel, ProgressForm progressForm, int referenceTreeDepth)
        {
            if (dataTable == null)
            {
                return 0;
            }
            if (!TheTableInfo.DataTablePopulated)
            {
                Export(dataTable, false, true);
            }
            foreach (ColumnInfo columnInfo in TheTableInfo)
            {
                if (columnInfo != null && columnInfo.m_ForeignTableName != null)
                {
                    TableInfo referredTableInfo = TheTableInfoSet.GetTableInfoByName(columnInfo.m_ForeignTableName);
                    if (referredTableInfo != null)
                    {
                        ValidationTables.AddIfNotYet(referredTableInfo, true);
                    }
                }
            }
            List<ColumnInfo> columns = TheTableInfo.FindAll(x => x != null && (x.ToDisplay || !TheTableInfo.ColumnSelectionEdited));
            DataView rows = dataTable.DefaultView;
            if (progressForm != null)
            {
                progressForm.InitProgressBar2(rows.Count);
            }
            for (int i = 0; i < rows.Count; i++)
            {
                object[] values = new object[columns.Count];
                for (int j = 0; j < columns.Count; j++)
                {
                    values[j] = dataTable.Columns.Contains(columns[j].Name) ? rows[i][columns[j].Name] : null;
                }
                myExcel.SetRow(i, values);
                if (progressForm != null)
                {
                    progressForm.UpdateProgressBar2(i + 1);
                }
            }
            return rows.Count;
        }

        /// <summary>
        /// Loads the list's data by itself; a list that cannot returns false and is read from its
        /// sheet instead.
        /// </summary>
        internal virtual bool LoadData()
        {
            return false;
        }

        /// <summary>
        /// Id and name of each listed element.
        /// </summary>
        public virtual List<IdNamePair> DataArrayIdName()
        {
            List<IdNamePair> idNameList = new List<IdNamePair>();
            foreach (Element element in Elements)
            {
                ElementType elementType = element as ElementType;
                idNameList.Add(new IdNamePair(element.Id.IntegerValue, element.Name, elementType != null ? elementType.FamilyName : ""));
            }
            return idNameList;
        }

        /// <summary>
        /// Writes the table's rows back to the model. A list that cannot reports so.
        /// </summary>
        public virtual ImportResult Import(DataTable dataTable, bool importing, ProgressForm progressForm, Document document)
        {
            ImportResult importResult = new ImportResult(TheTableInfo.TableId, TheTableInfo.TableName, dataTable);
            importResult.NotSupportImporting = true;
            return importResult;
        }

        protected bool SetTablePopulatedByName(string tableName, bool bPopulated)
        {
            TableInfo tableInfo = TheTableInfoSet.GetTableInfoByName(tableName);
            if (tableInfo == null)
            {
                return false;
            }
            tableInfo.SetDataTablePopulated(bPopulated);
            return true;
        }

        /// <summary>
        /// Index of the column in the last exported table, or -1.
        /// </summary>
        public int ValidateColumnExistence(ColumnInfo columnInfo)
        {
            if (DataTable == null || columnInfo == null)
            {
                return -1;
            }
            return DataTable.Columns.IndexOf(columnInfo.Name);
        }

        protected bool ColumnExists(string columnName)
        {
            return DataTable != null && DataTable.Columns.Contains(columnName);
        }

        /// <summary>
        /// Copies every value but the primary keys from the last row. Returns the number copied.
        /// </summary>
        protected int CopyLastRowColumns(TableInfo tableInfo, DataRow rowLast, ref DataRow row)
        {
            if (rowLast == null)
            {
                return 0;
            }
            int count = 0;
            foreach (DataColumn column in row.Table.Columns)
            {
                if (!tableInfo.PrimaryKeys.Exists(x => ColumnRes(x) == column.ColumnName))
                {
                    row[column] = rowLast[column.ColumnName];
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// The cell the grid puts the caret in on a new row: the first visible editable one.
        /// </summary>
        internal virtual System.Windows.Forms.DataGridViewCell GetCellToStart(System.Windows.Forms.DataGridViewRow row)
        {
            foreach (System.Windows.Forms.DataGridViewCell cell in row.Cells)
            {
                if (cell.Visible && !cell.ReadOnly)
                {
                    return cell;
                }
            }
            return row.Cells[0];
        }

        /// <summary>
        /// Checks a grid row before it is committed; lists without family and type names accept it.
        /// </summary>
        internal virtual bool ValidatingFamilyNameTypeName(System.Windows.Forms.DataGridViewRow dataRow, DataTable dataTable, ref bool rollBack)
        {
            return true;
        }

        /// <summary>
        /// Fills a new row from the last one.
        /// </summary>
        internal virtual void PopulateDefaultForNewElement(TableInfo tableInfo, DataRow rowLast, ref DataRow row, ref int numberSuffix)
        {
            CopyLastRowColumns(tableInfo, rowLast, ref row);
        }
    }

    /// <summary>
    /// Assembly codes are not exported, so every member returns nothing, an empty list or null.
    /// </summary>
    public class AssemblyCodesList : APIObjectList
    {
        /// <summary>
        /// sets up API object handling for assembley codes
        /// </summary>
        public AssemblyCodesList()
        {
        }

        /// <summary>
        /// does nothing as assembley codes are not part of the list
        /// </summary>
        public override void Export(DataTable dataTable, bool separateProgressBar, bool forExporting)
        {
        }

        /// <summary>
        /// returns empty list of assembley codes as such data is not retrieved
        /// </summary>
        /// <returns>empty list of data rows</returns>
        public override List<DataRow> CollectGarbageRows()
        {
            return new List<DataRow>();
        }

        /// <summary>
        /// finds object corresponding to the row in the database
        /// </summary>
        /// <param name="dataRow">database row</param>
        /// <returns>API object matching the database row</returns>
        public override object FindCorrespondingObject(System.Data.DataRow dataRow)
        {
            return null;
        }

        /// <summary>
        /// gets primary key values for the API object
        /// </summary>
        /// <param name="apiObject">API object</param>
        /// <returns>primary key values for associated database table row</returns>
        protected override object[] GetPrimaryKeyValues(object apiObject)
        {
            return null;
        }
    }

    /// <summary>
    /// Mirrors document categories into a table keyed by integer category id, and finds rows whose
    /// category is gone.
    /// </summary>
    public class CategoriesList : APIObjectList
    {
        /// <summary>
        /// sets up API obejct handling for categories
        /// </summary>
        public CategoriesList()
        {
        }

        /// <summary>
        /// exports categories from Revit database
        /// </summary>
        /// <param name="dataTable">data table for exporting the object</param>
        /// <param name="separateProgressBar">separate progress indicator for showing export progress when true; no progress indicator when false</param>
        public override void Export(DataTable dataTable, bool separateProgressBar, bool forExporting)
        {
            if (dataTable == null)
                return;

            // Kept so that CollectGarbageRows and row lookups work on the table last exported to;
            // Export must run before them.
            DataTable = dataTable;
            foreach (Category category in ActiveDocument.Settings.Categories)
            {
                // A matched row is updated in place, and only a new row gets its id set, so
                // re-exporting never duplicates rows.
                DataRow dataRow = this.FindCorrespondingRow(category);
                if (dataRow == null)
                {
                    dataRow = dataTable.NewRow();
                    dataRow[ColumnRes(OurResources.Id)] = category.Id.IntegerValue;
                    dataTable.Rows.Add(dataRow);
                }
                dataRow[ColumnRes(OurResources.Category)] = category.Name;
                // The material column holds the material's element id, or DBNull when the category
                // has no material.
                if (category.Material != null)
                {
                    dataRow[ColumnRes(OurResources.Material)] = category.Material.Id.IntegerValue;
                }
                else
                {
                    dataRow[ColumnRes(OurResources.Material)] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// finds filtered categories that come from the database but do not exisit in Revit
        /// </summary>
        /// <returns>list of data rows with the missing categories</returns>
        public override List<DataRow> CollectGarbageRows()
        {
            // Matching is by category name, so a row whose name no longer resolves is collected
            // even if its id still exists. Rows are only returned here, not removed.
            List<DataRow> garbageRows = new List<DataRow>();
            foreach (DataRow dataRow in DataTable.Rows)
            {
                object id = dataRow[ColumnRes(OurResources.Id)];
                if (id == null || id == DBNull.Value)
                    continue;
                object category = FindCorrespondingObject(dataRow);
                if (category == null)
                {
                    garbageRows.Add(dataRow);
                }
            }
            return garbageRows;
        }

        /// <summary>
        /// finds Revit category corresponding to the database row
        /// </summary>
        /// <param name="dataRow">database row</param>
        /// <returns>Revit category matching the database row</returns>
        public override object FindCorrespondingObject(System.Data.DataRow dataRow)
        {
            // An empty Category cell gives a null name, which resolves to no category.
            string name = dataRow[ColumnRes(OurResources.Category)] as string;
            Category category = null;
            string message = "";
            try
            {
                // A name that fails to resolve is caught here and yields null, which callers read
                // as a missing category.
                category = ((CategoryNameMap)ActiveDocument.Settings.Categories)[name];
            }
            catch (Exception e)
            {
                message = e.Message;
            }
            return category;
        }

        /// <summary>
        /// gets primary key values for the categories API object
        /// </summary>
        /// <param name="apiObject">API object</param>
        /// <returns>primary key values for associated database table row</returns>
        protected override object[] GetPrimaryKeyValues(object apiObject)
        {
            // The key matches the Id column written during export; any object that is not a
            // category gets a DBNull key.
            Category category = apiObject as Category;
            if (category != null)
            {
                return new object[] {
                        category.Id.IntegerValue
                    };
            }
            else
            {
                return new object[] {
                        System.DBNull.Value
                    };
            }
        }
    }
}
