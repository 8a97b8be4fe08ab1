/*
 * Builds the column layout of data tables by reflecting over Revit API types. A TableInfo is an
 * ordered list of ColumnInfo. AddColumnsAccordingToType looks up a type name in the Revit API
 * assembly, checks each public property against a set of filters, and adds a ColumnInfo through
 * the virtual Add. Subclasses override Add and PrepareIndexedItem to decide where columns such as
 * Id, Family and HostId end up. ValidateColumnReadonlyInReality later sets each column's final
 * read-only state against one sample element, and a per-table flag keeps that from running twice.
 */
using Autodesk.Revit.DB;
using DebugGuard;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;

namespace Talnelia.Revit
{
    public partial class TableInfoSet : Dictionary<string, TableInfo>
    {
    }

    /// <summary>
    /// Pairs an alternative table name with an existing TableInfo object; the constructor stores
    /// both references and they are only exposed through read-only properties.
    /// </summary>
    public class TableInfo2
    {
        private string m_TableName2;
        private TableInfo m_TableInfo2;
        public TableInfo2(string name2, TableInfo tableInfo2)
        {
            m_TableName2 = name2;
            m_TableInfo2 = tableInfo2;
        }

        public string TableName2
        {
            get
            {
                return m_TableName2;
            }
        }

        public TableInfo TableInfoOriginal
        {
            get
            {
                return m_TableInfo2;
            }
        }
    }

    /// <summary>
    /// A table definition that is also the ordered list of its columns; list order is column order.
    /// Column lookups by id go through the string indexer or the FindIndex-based helpers below.
    /// </summary>
    public class TableInfo : List<ColumnInfo>
    {
        private List<ForeignKey> m_foreignKeys = new List<ForeignKey>();
        private bool m_DataTablePopulated = false;             // Once it has been populated once.

        /// <summary>
        /// Set by AddColumnsAccordingToType to the Revit type it resolved, or to null when the name
        /// does not resolve; the constructor also resets it to null.
        /// </summary>
        public Type m_ClassType;

        public List<string> m_ElementTypes = new List<string>();
        /// <summary>
        /// Stays null until AddColumnsAccordingToType resolves a type, and is rebuilt from scratch
        /// on every such call, so it only reflects the most recent reflection.
        /// </summary>
        public List<string> m_FinalColumnListToIgnore = null;

        // It tries to read the parameter to see if it is readable. Hence, it has to go through an element. This flag records wether it has gone through all ColumnInfo of the TableInfo.
        public bool ColumnReadonlyInRealityEvaluated = false;

        public bool m_ColumnFinalized = false;         // Not used yet.

        private PrimaryKeys m_primaryKey;
        private APIObjectList m_objectList;
        private string m_tableId;

        protected string m_name;
        /// <summary>
        /// Starts false and has no setter here, so CanAddRow only changes through a subclass.
        /// </summary>
        protected bool m_CanAddRow = false;

        public bool ColumnSelectionEdited = false;
        /// <summary>
        /// Set only through SetSelected; ReInit clears it.
        /// </summary>
        private bool m_Selected;
        public bool UnselectedColumnRemoved = false;   // Remove unselected columns for Import.
        /// <summary>
        /// Property type names, read from the string table, that qualify a property to become a
        /// column. CoveredType compares PropertyType.Name against them with List.Contains, which is
        /// an exact, case-sensitive match.
        /// </summary>
        private List<string> TypesToExport = new List<string>(new string[] { StringTable.Get(460), StringTable.Get(43314), StringTable.Get(43323), StringTable.Get(43332), StringTable.Get(43343), StringTable.Get(8188), StringTable.Get(43354), StringTable.Get(43367), StringTable.Get(43382) });
        public string SortColumnId;
        public string SortOrder;
        /// <summary>
        /// Starts as INVALID; nothing in this class assigns it afterwards.
        /// </summary>
        public BuiltInCategory Category;

        private TableInfo()
        {
        }

        /// <summary>
        /// Resolves the display name from the table id through OurResources and creates a
        /// PrimaryKeys bound to this table; no object list is attached on this path.
        /// </summary>
        public TableInfo(string tableId)
        {
            m_tableId = tableId;

            m_name = OurResources.GetTableName(m_tableId);
            m_primaryKey = new PrimaryKeys(this);

            m_DataTablePopulated = false;
            SortColumnId = "";
            SortOrder = "";
            UnselectedColumnRemoved = false;
            Category = BuiltInCategory.INVALID;
            m_ClassType = null;
        }

        /// <summary>
        /// Also links the list back to this table through TheTableInfo, so the list argument must
        /// be non-null or this line throws.
        /// </summary>
        public TableInfo(string tableId, APIObjectList list)
            : this(tableId)
        {
            m_objectList = list;
            list.TheTableInfo = this;
        }

        /// <summary>
        /// Every Revit type name is resolved against the assembly that defines Element, always
        /// prefixed with the Autodesk.Revit.DB namespace.
        /// </summary>
        static Type m_S_ElementType = typeof(Element);
        static Assembly m_S_RevitApiAssembly = m_S_ElementType.Assembly;

        /// <summary>
        /// Counters shared by all tables; IsRevitType increments them and Describe logs them.
        /// </summary>
        static public int m_S_RevitTypeCount = 0;
        static public int m_S_NonRevitTypeCount = 0;

        /// <summary>
        /// Table Name
        /// </summary>
        public virtual string TableName
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// Indicate wether new object can be added to the list.
        /// </summary>
        public virtual bool CanAddRow
        {
            get
            {
                return m_CanAddRow;
            }
        }

        /// <summary>
        /// The list of objects.
        /// </summary>
        public APIObjectList ObjectList
        {
            get
            {
                return m_objectList;
            }
        }

        /// <summary>
        /// Table Id
        /// </summary>
        public string TableId
        { 
            get 
            { 
                return m_tableId; 
            } 
        }

        /// <summary>
        /// Indexing into the list of ColumnInfo. Index argument is the column id.
        /// </summary>
        /// <param name="columnId">Column Id</param>
        /// <returns>The column object with the index id.</returns>
        public ColumnInfo this [string columnId]
        {
            get
            {
                // Returns the first column whose ColumnId matches exactly (case-sensitive), or
                // null when none does, because List.Find returns the default value. The integer
                // indexer inherited from List is a separate member.
                return Find(delegate(ColumnInfo x) { return x.ColumnId == columnId; });
            }
        }

        /// <summary>
        /// The primary keys of the table.
        /// </summary>
        public PrimaryKeys PrimaryKeys
        {
            get
            {
                return m_primaryKey;
            }
        }

        /// <summary>
        /// The foreign key is plural, if foreign keys have more than one index.
        /// </summary>
        public List<ForeignKey> ForeignKeys
        {
            get
            {
                return m_foreignKeys;
            }
            set
            {
                m_foreignKeys = value;
            }
        }

        /// <summary>
        /// If it is export, whether it is selected.
        /// 2016-08-12
        /// </summary>
        public bool Selected
        {
            get
            {
                return m_Selected;
            }
        }

        /// <summary>
        /// Whether it should be readonly when a value is edited.
        /// </summary>
        public virtual bool AllowEdit(Element element, string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Read-only phase parameters must be at the end.
        /// Most specific to phase info group.
        /// 2018-11-08
        /// </summary>
        public virtual void MoveDownPhases()
        {
            
        }

        /// <summary>
        /// Marks as required every column whose id exactly equals a primary key; keys without a
        /// matching column are skipped silently.
        /// </summary>
        public virtual void SetRequiredColumns()
        {
            int index = 0;
            foreach(var primaryKey in PrimaryKeys)
            {
                if( (index = FindIndex(delegate(ColumnInfo x){return x.ColumnId == primaryKey;})) >= 0)
                {
                    this[index].SetRequired();
                }
            }
        }

        /// <summary>
        /// Preparation, such as adding 
        /// </summary>
        public virtual void PrepareIndexedItem()
        {

        }

        /// <summary>
        /// Column names that cannot be changed at &quot;show dialog&quot; phase.
        /// </summary>
        public virtual void SetRequiredFields()
        {

        }

        public void SetDataTablePopulated(bool populated)
        {
            m_DataTablePopulated = populated;
        }

        public bool DataTablePopulated
        {
            get
            {
                return m_DataTablePopulated;
            }
        }

        public static void Describe()
        {
            ShanghaiApp.LogInfo("RevitTypeCount={0} non={1}", m_S_RevitTypeCount, m_S_NonRevitTypeCount);
        }

        /// <summary>
        /// Tries to resolve the name under Autodesk.Revit.DB, then increments one of the two shared
        /// counters and logs the result.
        /// </summary>
        void IsRevitType(string tableName)
        {
            var type = m_S_RevitApiAssembly.GetType("Autodesk.Revit.DB." + tableName);
            if(type != null)
            {
                m_S_RevitTypeCount++;
                ShanghaiApp.LogInfo("m_BelongsToRevitPalm:" + tableName);
            }
            else
            {
                m_S_NonRevitTypeCount++;
                ShanghaiApp.LogInfo("Not belongs to Autodesk.Revit.DB:" + tableName);
            }
        }

        /// <summary>
        /// AddColumnsAccordingToType and MoveDownPhases add columns through this virtual method, so
        /// subclass overrides decide the position of each column. This method hides List.Add, so a
        /// call made through a List&lt;ColumnInfo&gt; reference does not reach any override.
        /// </summary>
        public virtual void Add(ColumnInfo columnInfo)
        {
            base.Add(columnInfo);
        }

        /// <summary>
        /// Reflects on Ihe type to see what to write to excel.
        /// It is done automatically thru SymbolTableInfo
        /// and here.
        /// </summary>
        public virtual void ReflectType(string typeName)
        {
            // Passes an empty ignore array. The fixed ignore names are appended in either case, so
            // this gives the same final ignore list as passing null.
            ReflectType2(typeName, new string[]{ });
        }

        /// <summary>
        /// Ignore uninteresting Properties. Such as "MultiType".
        /// and here.
        /// Phase 1 of OurResources.Table.
        /// </summary>
        public virtual void ReflectType0(string typeName, string[] columnsToIgnore = null)
        {
            // Phase-one reflection with no forced-readonly columns and no id map; SymbolTableInfo2
            // overrides it to add more names to ignore.
            AddColumnsAccordingToType(typeName, columnsToIgnore, null, null);
        }

        /// <summary>
        /// Ignore uninteresting Properties. Such as "MultiType".
        /// and here.
        /// </summary>
        public virtual void ReflectType2(string typeName, string[] columnsToIgnore)
        {
            AddColumnsAccordingToType(typeName, columnsToIgnore, null, null);
        }

        /// <summary>
        /// InstanceTableInfo overrides this overload so that phase columns are moved down before
        /// reflecting.
        /// </summary>
        public virtual void ReflectType(string typeName, string[] columnsToIgnore, string[] columnsForcedToBeReadonly)
        {
            AddColumnsAccordingToType(typeName, columnsToIgnore, columnsForcedToBeReadonly, null);
        }

        /// <summary>
        /// Ignore uninteresting Properties. Such as "MultiType".
        /// and here.
        /// </summary>
        public virtual void ReflectType(string typeName, string[] columnsToIgnore,
                Dictionary<string, string> propertyNameAndColumnIdMap = null)
        {
            AddColumnsAccordingToType(typeName, columnsToIgnore, null, propertyNameAndColumnIdMap);
        }

        /// <summary>
        /// Ignore uninteresting Properties. Such as "MultiType".
        /// and here.
        /// </summary>
        public virtual void ReflectType(string typeName, string[] columnsToIgnore, string[] columnsForcedToBeReadonly,
            Dictionary<string, string> propertyNameAndColumnIdMap = null)
        {
            AddColumnsAccordingToType(typeName, columnsToIgnore, columnsForcedToBeReadonly, propertyNameAndColumnIdMap);
        }

        // Reserved for revit xml import/export tables.
        bool CoveredType(string typeName)
        {
            return TypesToExport.Contains(typeName);
        }

        /// <summary>
        /// It's case insensitive.
        /// </summary>
        public bool ColumnNameExists(string name)
        {
            // Case-insensitive comparison against Name. Null entries are skipped, which matters
            // for the null placeholder that PrepareIndexedItem can insert.
            return FindIndex(delegate (ColumnInfo x) { return (null == x) ? false : (0 == string.Compare(x.Name, name, true)); }) >= 0;
        }

        /// <summary>
        /// Camel case, case-insensitive.
        /// </summary>
        public bool CamelCaseColumnNameExistsInId(string name)
        {
            // First checks for a case-insensitive match on ColumnId. Otherwise it splits the name
            // into camel-case words and reports a match if any column id contains every word. For
            // example, if "LevelId" splits into Level and Id, a column id "BaseLevelId" contains
            // both, so the property counts as present and is not added again.
            if (FindIndex(delegate (ColumnInfo x) { return (null == x) ? false : (0 == string.Compare(x.ColumnId, name, true)); }) >= 0) return true;
            var multiWords = MyExtension.SplitCamelCaseString(name);
            // A single word is already covered by the whole-id check above, so only names that
            // split into two or more words go on to the substring test.
            if (null == multiWords || multiWords.Length <= 1) return false;
            return FindIndex(delegate (ColumnInfo x) {
                    // All camel-case words must appear in the column id. Words and id are both
                    // upper-cased, so the match ignores case.
                    return (null == x) ? false : AllSubStringExists(x.ColumnId, multiWords);
                }) >= 0;
        }
        /// <summary>
        /// Word order and word boundaries are not checked, so the words can appear in any order or
        /// inside other words; an empty word array returns true.
        /// </summary>
        bool AllSubStringExists(string toSearchFrom, string [] multiWords)
        {
            string subStrUpper = "";
            foreach(var subStr in multiWords)
            {
                subStrUpper = subStr.ToUpper();
                if(false==toSearchFrom.ToUpper().Contains(subStrUpper))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Case-insensitive match on ColumnId, skipping null entries.
        /// </summary>
        public bool ColumnIdExists(string id)
        {
            return FindIndex(delegate (ColumnInfo x) { return (null == x) ? false : (0 == string.Compare(x.ColumnId, id, true)); }) >= 0;
        }

        /// <summary>
        /// Ignore uninteresting Properties. Such as "MultiType".
        /// </summary>
        protected void AddColumnsAccordingToType(string typeName, string[] columnsToIgnore, string[] columnsForcedToBeReadonly, Dictionary<string, string> columnNameAndIdMap)
        {
            // Computed from the columns present before this call. A ForeignColumn with id "Symbol"
            // must therefore be added before reflecting for the SymbolId handling below to apply.
            var foreignSymbolIdColExists = ForeignSymbolIdColExists();
            var isInstanceTable = this is InstanceTableInfo;
            if (null != typeName && 0 < typeName.Length)
            {
                string zoomColumnName = "Zoom";

                // These names are ignored on every reflection and are appended to whatever ignore
                // list the caller passes.
                var columnsFinalToIgnore = new string[] { zoomColumnName, "CoarseScaleFillPattern", "CoarseScaleFillPatternCategory", "CoarseScaleFillPatternVisibility" };
                List<string> columnsFinalForcedToBeReadonly = null;
                if(null != columnsForcedToBeReadonly)
                {
                    columnsFinalForcedToBeReadonly = new List<string>(columnsForcedToBeReadonly);
                }
                else
                {
                    columnsFinalForcedToBeReadonly = new List<string>();
                }
                // On an instance table that already has a foreign Symbol column, SymbolId is
                // forced read-only.
                if(foreignSymbolIdColExists && isInstanceTable)
                {
                    // If we are importing it to the foreign column.
                    columnsFinalForcedToBeReadonly.Add("SymbolId");
                }

                // Assembly.GetType returns null for a name that does not resolve, for example a
                // type outside Autodesk.Revit.DB or one spelled with different case. The null
                // branch below only logs it.
                m_ClassType = m_S_RevitApiAssembly.GetType("Autodesk.Revit.DB." + typeName);
                // Evaluated before the null check; IsElementType returns false for a null type.
                var isElementType = IsElementType(m_ClassType);
                if (null != m_ClassType)
                {
                    string sideId = "";
                    var publicPropertyList = m_ClassType.GetProperties();
                    if (null != columnsToIgnore)
                    {
                        // 2018-5-16
                        m_FinalColumnListToIgnore = new List<string>(columnsToIgnore);
                        m_FinalColumnListToIgnore.AddRange(columnsFinalToIgnore);
                    }
                    else
                    {
                        m_FinalColumnListToIgnore = new List<string>(columnsFinalToIgnore);
                    }
                    if (isElementType)
                    {
                        // On element-type tables Symbol and SymbolId are ignored, which also makes
                        // the Symbol exception in CanReadProperty and the required flag below have no
                        // effect on those tables.
                        m_FinalColumnListToIgnore.Add("Symbol");
                        m_FinalColumnListToIgnore.Add("SymbolId");
                    }

                    // Runs before any property is added. This lets ViewTableInfo and
                    // SpaceSettingTableInfo reserve index 1 for the Id column that their Add later
                    // puts there.
                    PrepareIndexedItem();
                    ColumnInfo columnInfo = null;
                    foreach (var publicProperty in publicPropertyList)
                    {
                        // sideId is reset on each property, so a mapped id applies only to the
                        // property whose name is the key.
                        if (null != columnNameAndIdMap && columnNameAndIdMap.ContainsKey(publicProperty.Name))
                        {
                            sideId = columnNameAndIdMap[publicProperty.Name];
                        }
                        else
                        {
                            sideId = "";
                        }
                        // A property is considered only if its type name is in TypesToExport, it
                        // is readable (or it is Symbol on an element type), and its name is not in
                        // the final ignore list.
                        if (CoveredType(publicProperty.PropertyType.Name)
                            && CanReadProperty(publicProperty, isElementType)
                            && !m_FinalColumnListToIgnore.Contains(publicProperty.Name)
                            )
                        {
                            // Skips the property if a matching column already exists by camel-case
                            // id, by mapped id, or by name. This lets reflection run repeatedly,
                            // or after manually added columns, without creating duplicates.
                            if (false == CamelCaseColumnNameExistsInId(publicProperty.Name)
                                && !(("" != sideId && ColumnIdExists(sideId))  // Columns with name refined. 
                                    || ColumnNameExists(publicProperty.Name)
                                    )
                                )
                            {
                                // The forced-readonly flag is decided from the merged list,
                                // including the SymbolId entry added above.
                                columnInfo = new ColumnInfo(publicProperty, sideId, columnsFinalForcedToBeReadonly.Contains(publicProperty.Name));
                                // SymbolId is switched to showing the type name only when no
                                // mapped id was supplied for it.
                                if(foreignSymbolIdColExists && isInstanceTable && ("SymbolId" == publicProperty.Name))
                                {
                                    if("" == sideId)
                                    {
                                        columnInfo.SetUseTypeName();
                                    }
                                }

                                //2018-05-19
                                if("Symbol" == publicProperty.Name)
                                {
                                    columnInfo.SetRequired();
                                }
                                Add(columnInfo);
                            }
                        }
                    }

                    // Type.GetFields without binding flags returns public fields only. Each one is
                    // just logged and never turned into a column.
                    var publicFieldList =  m_ClassType.GetFields();
                    foreach(var publicField in publicFieldList)
                    {
                        if(publicField.IsPublic)
                        {
                            ShanghaiApp.LogInfo("Public field found in the type "+typeName);
                        }
                    }
                }
                else
                {
                    ShanghaiApp.LogInfo("The type does not exist. "+typeName);
                }
            }
            else
            {
                // Reached when the type name is null or empty; the log records the table id and
                // name.
                ShanghaiApp.LogInfo("table Id is empty!! {0} {1}", m_tableId, m_name);
            }
        }

        /// <summary>
        /// If the foreign symbol colum id exists
        /// </summary>
        private bool ForeignSymbolIdColExists()
        {
            // Looks for a ForeignColumn whose ColumnId is exactly "Symbol".
            foreach (var column in this)
            {
                if(column is ForeignColumn && "Symbol" == column.ColumnId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True for ElementType itself and for any subclass; FullName is compared because
        /// IsSubclassOf is false for the same type.
        /// </summary>
        private bool IsElementType(Type type)
        {
            if(null != type)
            {
                var elementType = typeof(ElementType);
                //[Return Value] Type: System.Boolean true if the current Type represents a class that derives from the class represented by c; otherwise, false. 
                //This method also returns false if c and the current Type represent the same class.
                return type.IsSubclassOf(elementType) || (type.FullName == elementType.FullName); 
            }
            return false;
        }

        /// <summary>
        /// Decides by the kind of object list rather than by reflected type; InstanceTableInfo
        /// overrides it to return false.
        /// </summary>
        public virtual bool IsElementType()
        {
            return m_objectList is SymbolList;
        }

        /// <summary>
        /// Symbol is accepted even when it has no getter, but only on element-type tables, where
        /// the ignore list then excludes it anyway.
        /// </summary>
        private bool CanReadProperty(PropertyInfo propertyInfo, bool isElementType)
        {
            return propertyInfo.CanRead || (isElementType && propertyInfo.Name == "Symbol");
        }

        /// <summary>
        /// Returns the value just assigned.
        /// </summary>
        public bool SetSelected(bool tableSelected)
        {
            return m_Selected = tableSelected;
        }

        /// <summary>
        /// Calling by OurResources.ResourceHasBeenReopened to avoid instantiate OurResources.
        /// </summary>
        public void ReInit()
        {
            // Clears the selection first, then asks each column to reset itself.
            SetSelected(false);
            ReInitColumns();
        }

        /// <summary>
        /// Reinitialize the columns.
        /// </summary>
        public void ReInitColumns()
        {
            foreach (var column in this)
            {
                column.ReInit();
            }
        }

        /// <summary>
        /// Sets the final read-only flag of every column from what the given element actually
        /// exposes. It runs at most once per table, unless ColumnReadonlyInRealityEvaluated is
        /// cleared.
        /// </summary>
        public void ValidateColumnReadonlyInReality(Element element, bool needTransaction = true)
        {
            if(ColumnReadonlyInRealityEvaluated)
            {
                return;
            }
            Parameter parameter = null;
            TransactionStatus transactionStatus = TransactionStatus.Started;
            Transaction transactionReadonlyTest = null;
            // When needTransaction is false the status stays Started, so the loop runs inside
            // whatever transaction the caller already has open.
            if (needTransaction)
            {
                // Save para, start transaction if needed, undo if needed.
                transactionReadonlyTest = new Transaction(APIObjectList.ActiveDocument, "Inner readonly test");
                transactionStatus = transactionReadonlyTest.Start();
            }
            // If Start does not return Started, nothing is evaluated and the flag stays false, so
            // a later call tries again.
            if(TransactionStatus.Started == transactionStatus)
            {
                bool editable = false;
                for (int columnNo = 0; columnNo < Count; columnNo++) 
                {
                    var currentColumn = this[columnNo];
                    parameter = null;
                    editable = false;
                    if(null != element)
                    {
                        // The type column is editable exactly when the element can have a type
                        // assigned; otherwise the column's parameter is fetched by definition name
                        // or by built-in id.
                        if(BuiltInParameter.ELEM_TYPE_PARAM == currentColumn.BuiltInParameter)
                        {
                            editable = element.CanHaveTypeAssigned();
                        }
                        else if (BuiltInParameter.INVALID == currentColumn.BuiltInParameter)
                        {
                            // For IFC 2x3 type parameter. It takes time 2019-07-17
                            parameter = ElementList.GetParameterByDefinitionName(element, currentColumn.Name);
                        }
                        else
                        {
                            parameter = element.get_Parameter(currentColumn.BuiltInParameter);
                        }
                    }

                    // No need to write to parameter to test readonly
                    currentColumn.SetReadonlyFinal(editable? false: ( currentColumn.ForcedReadonly || (currentColumn.IsPropertyBased && currentColumn.PropertyIsReadonly) || (!currentColumn.IsPropertyBased && ((null == parameter) || parameter.IsReadOnly))));
                }
                // Set only inside the Started branch, so each column has already received its
                // final value before the table counts as evaluated.
                ColumnReadonlyInRealityEvaluated = true;
                if (needTransaction)
                {
                    // The test transaction is disposed without Commit, so nothing made inside it
                    // is kept in the document.
                    transactionReadonlyTest.Dispose();
                }
            }
        }

        /// <summary>
        /// If this instance is intance symbol.
        /// 2017-08-09
        /// </summary>
        bool IsElementTypeIdEditable(Element element)
        {
            // Same test the validation loop uses for the ELEM_TYPE_PARAM column.
            return element.CanHaveTypeAssigned();
        }
    }

    /// <summary>
    /// A fixed two-column table of Id and Name, with Id as its only primary key.
    /// </summary>
    public class IdNameTableInfo : TableInfo
    {
        public IdNameTableInfo(string tableId, APIObjectList objectList)
            : base(tableId, objectList)
        {
            Add(new ColumnInfo(BuiltInParameter.ID_PARAM, DataType.INTEGER, false, false, false, false, false, 0, false));
            Add(new ColumnInfo("Name", DataType.TEXT, false));

            PrimaryKeys.Add("Id");
        }
    }

    public class MaterialTableInfo : InstanceTableInfo
    {
        public MaterialTableInfo(string resId)
            : base(resId, true)
        {

        }

        /// <summary>
        /// A column named "Id" is inserted at index 1 once at least two columns exist; for example
        /// [A, B] becomes [A, Id, B]. That path bypasses the InstanceTableInfo ordering; any other
        /// column goes through it.
        /// </summary>
        public override void Add(ColumnInfo columnInfo)
        {
            if (columnInfo.Name == "Id")
            {
                if (Count > 1)
                {
                    Insert(1, columnInfo);
                    return;
                }
            }
            base.Add(columnInfo);
        }
    }

    public class ViewTableInfo : InstanceTableInfo
    {
        public ViewTableInfo(string resId)
            : base(resId, new ViewList(), true)
        {

        }

        /// <summary>
        /// Reserves index 1 with a null placeholder for the Id column. List.Insert throws when
        /// Count is 0, so at least one column must already exist.
        /// </summary>
        public override void PrepareIndexedItem()
        {
            Insert(1, null);
        }

        /// <summary>
        /// Id replaces whatever is at index 1, normally the placeholder from PrepareIndexedItem. If
        /// no Id property passes the filters, the null stays in the list.
        /// </summary>
        public override void Add(ColumnInfo columnInfo)
        {
            string name = columnInfo.Name;
            if (name == "Id")
            {
                this[1] = columnInfo;
                return;
            }
            base.Add(columnInfo);
        }
    }

    public class SheetTableInfo : InstanceTableInfo
    {
        public SheetTableInfo(string resId)
            : base(resId, new SheetList(), true)
        {
        }
    }

    public class SpaceSettingTableInfo : InstanceTableInfo
    {
        public SpaceSettingTableInfo(string resId)
            : base(resId, true)
        {
        }

        /// <summary>
        /// Same index-1 placeholder as ViewTableInfo, with the same need for at least one existing
        /// column.
        /// </summary>
        public override void PrepareIndexedItem()
        {
            Insert(1, null);
        }

        /// <summary>
        /// Fills the reserved slot at index 1 with the Id column; all other columns follow the
        /// InstanceTableInfo ordering.
        /// </summary>
        public override void Add(ColumnInfo columnInfo)
        {
            string name = columnInfo.Name;
            if (name == "Id")
            {
                this[1] = columnInfo;
                return;
            }
            base.Add(columnInfo);
        }
    }

    public class SymbolTableInfo2 : SymbolTableInfo
    {

        public SymbolTableInfo2(string resId, bool parameterInOrder = false)
            : base(resId, parameterInOrder)
        {
        }

        /// <summary>
        /// Adds MultiType and two coarse-scale fill names to the caller's ignore list. The base
        /// method then appends its own fixed names as well.
        /// </summary>
        public override void ReflectType0(string typeName, string[] columnsToIgnore = null)
        {
            string multiTypeColumnName = "MultiType";
            string[] columnsFinalToIgnore = new string[] { multiTypeColumnName, "CoarseScaleFillColor", "CoarseScaleFillPattern" };
            if (null == columnsToIgnore)
            {
                AddColumnsAccordingToType(typeName, columnsFinalToIgnore, null, null);
            }
            else
            {
                var columnsList = new List<string>(columnsToIgnore);
                columnsList.AddRange(columnsFinalToIgnore);
                AddColumnsAccordingToType(typeName, columnsList.ToArray(), null, null);
            }
        }
    }

    /// <summary>
    /// For table.
    /// </summary>
    public class InstanceTableInfo : TableInfo
    {
        /// <summary>
        /// Raw BuiltInParameter value that MoveDownPhases compares through an int cast.
        /// </summary>
        private const int LevelIndexParameter = -1013200;

        /// <summary>
        /// While false, Add moves Family to index 1 and MoveDownPhases is free to run.
        /// MoveDownPhases sets it to true, after which neither happens.
        /// </summary>
        private bool m_ParameterInOrder = false;
        public InstanceTableInfo(string resId, bool parameterInOrder = false)
            : base(resId, new InstanceList())
        {
            m_ParameterInOrder = parameterInOrder;
        }

        public InstanceTableInfo(string resId, APIObjectList objectList, bool parameterInOrder = false)
            : base(resId, objectList)
        {
            m_ParameterInOrder = parameterInOrder;
        }

        /// <summary>
        /// Returns the same resolved name as the base property.
        /// </summary>
        public override string TableName
        {
            get
            {
                return m_name;
            }
        }

        public override bool IsElementType()
        {
            return false;
        }

        /// <summary>
        /// Put Family next to Category.
        /// Left will be put in order added.
        /// </summary>
        public override void Add(ColumnInfo columnInfo)
        {
            // A Family column is always made editable on new rows. Unless order is fixed it goes
            // to index 1 once two columns exist; for example [Id, Category, Name] becomes [Id,
            // Family, Category, Name].
            if (columnInfo.BuiltInParameter == BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM || columnInfo.Name == "Family")
            {
                columnInfo.EditableAtNew = true;
                if (!m_ParameterInOrder)
                {
                    if(Count >= 2)
                    {
                        Insert(1, columnInfo);
                        return;
                    }
                }
            }

            // HostId, Row count and Type columns go to index 2 once three columns exist;
            // continuing the example, HostId gives [Id, Family, HostId, Category, Name].
            if ((columnInfo.ColumnId == "HostId") || (columnInfo.ColumnId == "Row count") || (columnInfo.Name == "Type"))
            {
                if(Count >= 3)
                {
                    Insert(2, columnInfo);
                    return;
                }
            }
            base.Add(columnInfo);
            
        }

        /// <summary>
        /// Reflects with no ignore list through the base overload that takes an id map; the cast
        /// picks that overload over the string[] one.
        /// </summary>
        public override void ReflectType(string typeName)
        {
            ReflectTypeWithDefaultNameMap(typeName, null);
        }

        /// <summary>
        /// Must be put last.
        /// </summary>
        public override void MoveDownPhases()
        {
            // For phase info
            bool phaseCreatedFound = false;
            bool phaseDemolishedFound = false;
            bool indexFound = false;
            // Each phase or level-index column is appended to the end and then removed from its
            // old slot; index is not advanced after a move because RemoveAt shifts the next column
            // into it. For example [A, PC, B, PD] becomes [A, B, PC, PD]. The loop stops once the
            // level-index column has moved, and each kind moves at most once.
            if(!m_ParameterInOrder)
            {
                int index = 0;
                while (index < Count && (!indexFound))
                {
                    if ( this[index].BuiltInParameter == BuiltInParameter.PHASE_CREATED && !phaseCreatedFound)
                    {
                        var column = this[index];
                        Add(column);
                        RemoveAt(index);
                        phaseCreatedFound = true;
                    }
                    else if (this[index].BuiltInParameter == BuiltInParameter.PHASE_DEMOLISHED && !phaseDemolishedFound)
                    {
                        var column = this[index];
                        Add(column);
                        RemoveAt(index);
                        phaseDemolishedFound = true;
                    }
                    else if ((int)this[index].BuiltInParameter == LevelIndexParameter && !indexFound)
                    {
                        var column = this[index];
                        Add(column);
                        RemoveAt(index);
                        indexFound = true;
                    }
                    else
                    {
                        index++;
                    }
                }
                // After this the method does nothing and Add no longer moves Family.
                m_ParameterInOrder = true;
            }
        }
        /// <summary>
        /// Phase columns are moved to the end of the existing columns first, so newly reflected
        /// columns are appended after them. Because order is then fixed, Family is not repositioned
        /// during this reflection.
        /// </summary>
        public override void ReflectType(string typeName, string[] columnsToIgnore, string[] columnsForcedToBeReadonly)
        {
            // For the phase info content belonging to Band, we need place it after Level for insert.
            MoveDownPhases();
            AddColumnsAccordingToType(typeName, columnsToIgnore, columnsForcedToBeReadonly, null);
        }

        /// <summary>
        /// Forwards to the TableInfo overload with a null id map, which reaches
        /// AddColumnsAccordingToType without any phase reordering.
        /// </summary>
        private void ReflectTypeWithDefaultNameMap(string typeName, string[] columnsToIgnore)
        {
            base.ReflectType(typeName, columnsToIgnore, (Dictionary<string, string>)null);
        }
    }

    public class AreaSchemeTable : InstanceTableInfo
    {
        public AreaSchemeTable(string resId, bool parameterInOrder = false)
            : base(resId, parameterInOrder)
        {

        }

        /// <summary>
        /// Whether it should be shaded when a value is edited.
        /// </summary>
        public override bool AllowEdit(Element element, string propertyName)
        {
            // The Id of an area scheme that is the gross building area scheme is not editable;
            // everything else falls back to the base rule, which allows editing.
            AreaScheme areaScheme = element as AreaScheme;
            if(null != areaScheme && areaScheme.IsGrossBuildingArea && propertyName == "Id")
            {
                return false;
            }
            return base.AllowEdit(element, propertyName);
        }
    }
}
