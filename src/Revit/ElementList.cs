/*
 * Moves model elements between Revit and a DataTable in both directions. Export walks the listed
 * elements and fills one row for each through PopulateDbRow, which reads every column through
 * GetColumnValue from the element id, a reflected property or a parameter. Import runs inside one
 * transaction. It finds each row's element by the first primary key, refills a scratch row the
 * same way and writes only the cells whose text differs, through UpdateCell and its setters. Rows
 * without an element are created by subclasses that override CreateNewElement. Both directions use
 * the same text forms for yes/no and foreign columns, so a cell left as exported compares equal
 * and is not written back.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using System.Data;
using System.Windows.Forms;

namespace Talnelia.Revit
{
    /// <summary>
    /// A list of model elements: each element is a row, each column a parameter or property of it.
    /// </summary>
    public abstract class ElementList : APIObjectList
    {
        /// <summary>
        /// Callbacks that subclasses pass to the AssignElementProperty helpers below to compute one
        /// cell from an element or an id; a null result is stored as DBNull.
        /// </summary>
        public delegate object GetElementPropertyAsObjectMethod(Element element);
        public delegate object GetElementIdPropertyMethod(ElementId elementId);

        protected ElementList()
        {
        }

        /// <summary>
        /// A row per listed element, in the order they were sorted in. Elements the list skips
        /// get no row.
        /// </summary>
        public override void Export(DataTable dataTable, bool separateProgressBar, bool forExporting)
        {
            // A null table is ignored and leaves DataTable and the populated flag as they were.
            if (dataTable == null)
            {
                return;
            }
            DataTable = dataTable;
            // rowIndex counts only rows actually added, so if the first element is skipped the
            // next one is still passed as the first row.
            int rowIndex = 0;
            foreach (Element element in Elements)
            {
                DataRow row = dataTable.NewRow();
                bool typeCompatible = true;
                bool toSkip = false;
                // PopulateDbRow may set toSkip to keep the element out of the table;
                // typeCompatible is passed along for overrides and not read here.
                PopulateDbRow(element, ref row, rowIndex == 0, ref typeCompatible, rowIndex, ref toSkip, forExporting);
                if (!toSkip)
                {
                    dataTable.Rows.Add(row);
                    rowIndex++;
                }
            }
            // Marked populated even when every element was skipped and the table is empty.
            TheTableInfo.SetDataTablePopulated(true);
        }

        public override bool Append(Element element)
        {
            // Null is refused outright; otherwise the result of Elements.Insert decides.
            return element != null && Elements.Insert(element);
        }

        public override bool TryAppend(Element element)
        {
            // CanAppend filters first, so an element this list does not accept is never inserted.
            return CanAppend(element) && Append(element);
        }

        /// <summary>
        /// Whether the element belongs in this list when it is offered to every list.
        /// </summary>
        protected virtual bool CanAppend(Element element)
        {
            return true;
        }

        /// <summary>
        /// Creates the element a new row stands for; lists that cannot create return null.
        /// </summary>
        protected virtual Element CreateNewElement(DataRow row, bool importing, int firstNewRowIndex)
        {
            // A null result makes ImportNewRow roll the row back and mark every cell RolledBack.
            return null;
        }

        /// <summary>
        /// Fills each column of the row that the element has a value for: its id, the property of
        /// a property column, else the parameter by built-in id or by name, read as the column
        /// shows it (a foreign column shows the name of what it refers to).
        /// </summary>
        protected virtual void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            // Columns are taken from TheTableInfo, not from the DataTable. Table columns without a
            // ColumnInfo keep their NewRow default, and ColumnInfos with no matching table column
            // are skipped.
            foreach (ColumnInfo columnInfo in TheTableInfo)
            {
                if (columnInfo == null || !row.Table.Columns.Contains(columnInfo.Name))
                {
                    continue;
                }
                object value = null;
                // When GetColumnValue finds nothing, the cell is left as NewRow made it.
                if (GetColumnValue(element, columnInfo, ref value))
                {
                    DataColumn column = row.Table.Columns[columnInfo.Name];
                    if (value == null || value == DBNull.Value)
                    {
                        row[column] = DBNull.Value;
                    }
                    else
                    {
                        // String columns take the value's text; other column types go through
                        // Convert.ChangeType, which throws if the value cannot convert (for
                        // example the text NA_True into an Int32 column), and nothing here catches
                        // it.
                        row[column] = column.DataType == typeof(string) ? value.ToString() : Convert.ChangeType(value, column.DataType);
                    }
                }
            }
        }

        /// <summary>
        /// Tries sources in a fixed order: the id column, a property-based column, the parameter by
        /// built-in id or else by definition name, and last, only for columns without a built-in
        /// id, a public property named like ColumnId. False means none applied and the cell stays
        /// untouched.
        /// </summary>
        private bool GetColumnValue(Element element, ColumnInfo columnInfo, ref object value)
        {
            if (columnInfo.BuiltInParameter == BuiltInParameter.ID_PARAM)
            {
                value = element.Id.IntegerValue;
                return true;
            }
            if (columnInfo.IsPropertyBased)
            {
                return GetPropertyValue(element, columnInfo.Property, columnInfo, ref value);
            }
            Parameter parameter = (columnInfo.BuiltInParameter != BuiltInParameter.INVALID)
                ? element.get_Parameter(columnInfo.BuiltInParameter)
                : GetParameterByDefinitionName(element, columnInfo.Name);
            if (parameter != null)
            {
                value = GetParameterValue(parameter, columnInfo);
                return true;
            }
            if (columnInfo.BuiltInParameter == BuiltInParameter.INVALID)
            {
                return GetPropertyValue(element, element.GetType().GetProperty(columnInfo.ColumnId), columnInfo, ref value);
            }
            return false;
        }

        private bool GetPropertyValue(Element element, PropertyInfo property, ColumnInfo columnInfo, ref object value)
        {
            // Rejects a missing, write-only or indexed property, and one declared on a type the
            // element is not, such as a Wall property read on a FamilyInstance.
            if (property == null || !property.CanRead || property.GetIndexParameters().Length > 0
                || !property.DeclaringType.IsInstanceOfType(element))
            {
                return false;
            }
            object propertyValue;
            try
            {
                propertyValue = property.GetValue(element, null);
            }
            catch (Exception)
            {
                // A getter that throws counts as no value rather than failing the export.
                return false;
            }
            if (propertyValue is ElementId)
            {
                // Ids become the referred entry's name for foreign columns, else the plain
                // integer; element references become their Name, and booleans the NA_True/NA_False
                // text that SetPropertyValue reads back.
                value = columnInfo.Foreign ? GetForeignName(((ElementId)propertyValue).IntegerValue, columnInfo, true) : ((ElementId)propertyValue).IntegerValue;
            }
            else if (propertyValue is Element)
            {
                value = ((Element)propertyValue).Name;
            }
            else if (propertyValue is bool)
            {
                value = BooleanText((bool)propertyValue);
            }
            else
            {
                value = propertyValue;
            }
            return true;
        }

        private object GetParameterValue(Parameter parameter, ColumnInfo columnInfo)
        {
            // The storage type decides both the value and its text form, which SetParameterValue
            // mirrors on import.
            switch (parameter.StorageType)
            {
                case StorageType.String:
                    return parameter.AsString();
                case StorageType.Integer:
                    if (columnInfo.IsBoolean)
                    {
                        // Integer parameters flagged boolean show any non-zero value as NA_True
                        // and 0 as NA_False.
                        return BooleanText(parameter.AsInteger() != 0);
                    }
                    return columnInfo.Foreign ? GetForeignName(parameter.AsInteger(), columnInfo, false) : parameter.AsInteger();
                case StorageType.Double:
                    // UseValueString gives the display text with units. Otherwise the raw double
                    // in internal units is formatted with the current culture, the same culture
                    // double.TryParse uses when reading it back.
                    return columnInfo.UseValueString ? parameter.AsValueString() : parameter.AsDouble().ToString();
                case StorageType.ElementId:
                    ElementId elementId = parameter.AsElementId();
                    // An empty reference yields null, so the cell is DBNull. That reads back as
                    // empty text, which ToElementId turns into InvalidElementId.
                    if (elementId == null || elementId == ElementId.InvalidElementId)
                    {
                        return null;
                    }
                    return columnInfo.Foreign ? GetForeignName(elementId.IntegerValue, columnInfo, true) : elementId.IntegerValue;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The boolean choices the grid offers.
        /// </summary>
        private static string BooleanText(bool value)
        {
            // SetParameterValue and SetPropertyValue compare cell text against these exact
            // strings, so both directions must stay in step.
            return value ? "NA_True" : "NA_False";
        }

        /// <summary>
        /// The name a foreign column shows for an id: from the referred table's list, else from the
        /// element itself (as "Family::Type" where the column combines them).
        /// </summary>
        private object GetForeignName(int id, ColumnInfo columnInfo, bool isElementId)
        {
            // ValidationTables answers only from tables it has already cached, and returns the
            // empty string when nothing matches.
            string name = ValidationTables.GetForeignNameById(id, columnInfo);
            // Integer parameters fall back to the id's digits, e.g. id 1234 with no match shows
            // "1234"; element ids go on to look the element up in the model.
            if (name != "" || !isElementId)
            {
                return name != "" ? name : id.ToString();
            }
            Element element = GetElement(new ElementId(id));
            if (element == null)
            {
                // An id that no longer names an element gives null, stored as DBNull.
                return null;
            }
            ElementType elementType = element as ElementType;
            if (columnInfo.CombineFamilyNameInDisplay && elementType != null)
            {
                // A type named Single in family Door shows as Door::Single.
                return IdNamePair.FormatName(element.Name, elementType.FamilyName);
            }
            return element.Name;
        }

        /// <summary>
        /// Writes the table's rows back to the model in one transaction. Each row's element is
        /// found by its key and listed; each cell that differs from what the element shows now is
        /// written to its parameter or property. A row without an element creates one where the
        /// list can, in a sub-transaction rolled back with the row when a value fails. Rows where
        /// something changed or was refused go into the result.
        /// </summary>
        public override ImportResult Import(DataTable dataTable, bool importing, ProgressForm progressForm, Document document)
        {
            ImportResult importResult = new ImportResult(TheTableInfo.TableId, TheTableInfo.TableName, dataTable);
            DataTable = dataTable;
            // Holds the index of the first row that has no element; that same value is passed to
            // every later creation.
            int firstNewRowIndex = -1;
            if (progressForm != null)
            {
                progressForm.InitProgressBar2(dataTable.Rows.Count);
            }
            // All rows share one transaction committed at the end; new rows also get their own
            // sub-transaction inside it, in ImportNewRow.
            using (Transaction transaction = new Transaction(document, "Import " + TheTableInfo.TableName))
            {
                transaction.Start();
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // Deleted rows are neither written nor reported.
                    if (dataTable.Rows[i].RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    UpdateResultRow resultRow = new UpdateResultRow(dataTable.Rows[i]);
                    // The element comes from the first primary key column; an empty or unknown key
                    // sends the row to creation.
                    Element element = FindCorrespondingObject(resultRow.DataRow) as Element;
                    if (element != null)
                    {
                        // The element is added to this list, so the list follows the imported
                        // rows.
                        Append(element);
                        UpdateRow(element, resultRow);
                        // Modified only when at least one cell was actually written. A row whose
                        // differing cells were all refused keeps its state, but is still reported
                        // because UpdateRow set HasChange.
                        if (resultRow.Cells.Exists(x => x.State == UpdateResult.Success))
                        {
                            resultRow.State = DataRowState.Modified;
                        }
                    }
                    else
                    {
                        if (firstNewRowIndex < 0)
                        {
                            firstNewRowIndex = i;
                        }
                        ImportNewRow(document, resultRow, importing, firstNewRowIndex);
                    }
                    if (resultRow.HasChange)
                    {
                        importResult.Rows.Add(resultRow);
                        importResult.HasChange = true;
                    }
                    if (progressForm != null)
                    {
                        progressForm.UpdateProgressBar2(i + 1);
                    }
                }
                transaction.Commit();
            }
            return importResult;
        }

        /// <summary>
        /// Creates the row's element and writes its values; the row is refused (every cell rolled
        /// back) where the list cannot create, the creation fails or a value is not taken.
        /// </summary>
        private void ImportNewRow(Document document, UpdateResultRow resultRow, bool importing, int firstNewRowIndex)
        {
            // A new row is always reported, whether it is created or refused.
            resultRow.HasChange = true;
            if (SupportCreate)
            {
                using (SubTransaction subTransaction = new SubTransaction(document))
                {
                    subTransaction.Start();
                    Element element = null;
                    try
                    {
                        // A throwing override, for example one reading a column the table lacks,
                        // is logged and treated like a null result.
                        element = CreateNewElement(resultRow.DataRow, importing, firstNewRowIndex);
                    }
                    catch (Exception ex)
                    {
                        ShanghaiApp.LogInfo("Creating the element of a new row of {0} failed: {1}", TheTableInfo.TableName, ex.Message);
                    }
                    if (element != null)
                    {
                        UpdateRow(element, resultRow);
                        // Only Failed and Exception cells undo the creation; read-only and
                        // missing-parameter cells leave the new element in place.
                        if (!resultRow.Cells.Exists(x => x.State == UpdateResult.Failed || x.State == UpdateResult.Exception))
                        {
                            subTransaction.Commit();
                            resultRow.State = DataRowState.Added;
                            return;
                        }
                        // Drops the element from this list and discards the cell results before
                        // the rollback, so the row is reported with RolledBack cells only.
                        Elements.Erase(element);
                        resultRow.Cells.Clear();
                    }
                    subTransaction.RollBack();
                }
            }
            foreach (DataColumn column in resultRow.DataRow.Table.Columns)
            {
                resultRow.Cells.Add(new UpdateResultCell(column.ColumnName, UpdateResult.RolledBack));
            }
        }

        /// <summary>
        /// A cell per column: the values the element shows now are filled into a scratch row as
        /// the export fills them, and each cell that differs is written.
        /// </summary>
        private void UpdateRow(Element element, UpdateResultRow resultRow)
        {
            DataRow row = resultRow.DataRow;
            // The scratch row belongs to the same table but is never added to it.
            DataRow current = row.Table.NewRow();
            bool typeCompatible = true;
            bool toSkip = false;
            // Filled with forExporting false; isFirstRow and rowIndex carry fixed values because
            // only the cell texts are compared.
            PopulateDbRow(element, ref current, false, ref typeCompatible, 0, ref toSkip, false);
            foreach (DataColumn column in row.Table.Columns)
            {
                // A table column without a ColumnInfo is still compared, and if it differs
                // UpdateCell reports ParameterNull.
                ColumnInfo columnInfo = TheTableInfo.Find(x => x != null && x.Name == column.ColumnName);
                string text = row[column].ToString();
                UpdateResult state = UpdateResult.Equals;
                // Cells compare as text, so DBNull and an empty cell are equal, while 3.5 against
                // 3.50 counts as a change; primary key columns are never written.
                if (text != current[column].ToString() && (columnInfo == null || !TheTableInfo.PrimaryKeys.Contains(columnInfo.ColumnId)))
                {
                    state = UpdateCell(element, columnInfo, text);
                    // HasChange is set for every differing cell, whether the write succeeds or is
                    // refused.
                    resultRow.HasChange = true;
                }
                resultRow.Cells.Add(new UpdateResultCell(column.ColumnName, state));
            }
        }

        private UpdateResult UpdateCell(Element element, ColumnInfo columnInfo, string text)
        {
            // Checks run from the missing ColumnInfo and the per-element edit block to the write
            // itself, using the same source order as GetColumnValue, so a value is written where
            // it was read.
            if (columnInfo == null)
            {
                return UpdateResult.ParameterNull;
            }
            if (!TheTableInfo.AllowEdit(element, columnInfo.Name))
            {
                return UpdateResult.ElementSpecificReadOnly;
            }
            try
            {
                if (columnInfo.IsPropertyBased)
                {
                    return SetPropertyValue(element, columnInfo.Property, columnInfo, text);
                }
                Parameter parameter = (columnInfo.BuiltInParameter != BuiltInParameter.INVALID)
                    ? element.get_Parameter(columnInfo.BuiltInParameter)
                    : GetParameterByDefinitionName(element, columnInfo.Name);
                if (parameter == null)
                {
                    return (columnInfo.BuiltInParameter == BuiltInParameter.INVALID)
                        ? SetPropertyValue(element, element.GetType().GetProperty(columnInfo.ColumnId), columnInfo, text)
                        : UpdateResult.ParameterNull;
                }
                // ForcedReadonly blocks writing even a parameter the model allows to change.
                if (columnInfo.ForcedReadonly || parameter.IsReadOnly)
                {
                    return UpdateResult.ReadOnlyFailed;
                }
                return SetParameterValue(parameter, columnInfo, text) ? UpdateResult.Success : UpdateResult.Failed;
            }
            catch (Exception ex)
            {
                // Exceptions from conversions or Revit setters are logged with the column and
                // element id and reported as Exception; in ImportNewRow that rolls the new row
                // back.
                ShanghaiApp.LogInfo("Importing {0} of element {1} failed: {2}", columnInfo.Name, element.Id.IntegerValue, ex.Message);
                return UpdateResult.Exception;
            }
        }

        private UpdateResult SetPropertyValue(Element element, PropertyInfo property, ColumnInfo columnInfo, string text)
        {
            // Same checks as GetPropertyValue; a property the element lacks reports ParameterNull.
            if (property == null || property.GetIndexParameters().Length > 0 || !property.DeclaringType.IsInstanceOfType(element))
            {
                return UpdateResult.ParameterNull;
            }
            if (!property.CanWrite || columnInfo.ForcedReadonly)
            {
                return UpdateResult.ReadOnlyFailed;
            }
            Type type = property.PropertyType;
            object value = text;
            // Id and element-typed properties take their id from ToElementId. An ElementId
            // property receives the id itself; an element-typed one receives the element that id
            // names.
            if (type == typeof(ElementId) || typeof(Element).IsAssignableFrom(type))
            {
                ElementId elementId = ToElementId(text, columnInfo);
                if (elementId == null)
                {
                    // Null means the text matched no id or entry; an empty cell instead yields
                    // InvalidElementId and gets past this check.
                    return UpdateResult.Failed;
                }
                value = (type == typeof(ElementId)) ? (object)elementId : GetElement(elementId);
            }
            else if (type == typeof(bool))
            {
                // Only the exact text NA_True sets true; any other text, including an empty cell,
                // sets false.
                value = text == BooleanText(true);
            }
            else if (type != typeof(string))
            {
                // Other types parse with Convert.ChangeType in the current culture; a type it
                // cannot make from a string, such as an enum, throws, and UpdateCell reports
                // Exception.
                value = Convert.ChangeType(text, type);
            }
            property.SetValue(element, value, null);
            return UpdateResult.Success;
        }

        /// <summary>
        /// Sets the parameter from the cell's text as the export writes it: names for foreign
        /// columns, NA_True/NA_False for yes/no, numbers unformatted.
        /// </summary>
        private bool SetParameterValue(Parameter parameter, ColumnInfo columnInfo, string text)
        {
            switch (parameter.StorageType)
            {
                case StorageType.String:
                    return parameter.Set(text);
                case StorageType.Integer:
                    int number;
                    if (columnInfo.IsBoolean)
                    {
                        // Text other than the two boolean strings is refused rather than read as
                        // false.
                        return (text == BooleanText(true) || text == BooleanText(false)) && parameter.Set(text == BooleanText(true) ? 1 : 0);
                    }
                    if (columnInfo.Foreign)
                    {
                        // An empty foreign cell gives InvalidElementId, whose integer value is
                        // then written.
                        ElementId foreignId = ToElementId(text, columnInfo);
                        return foreignId != null && parameter.Set(foreignId.IntegerValue);
                    }
                    return int.TryParse(text, out number) && parameter.Set(number);
                case StorageType.Double:
                    double length;
                    if (columnInfo.UseValueString)
                    {
                        // SetValueString parses the text with units as the model displays it, the
                        // form GetParameterValue produced.
                        return parameter.SetValueString(text);
                    }
                    // Without a value string the number is stored as-is in internal units: 3.5
                    // becomes 3.5 whatever the display units are.
                    return double.TryParse(text, out length) && parameter.Set(length);
                case StorageType.ElementId:
                    ElementId elementId = ToElementId(text, columnInfo);
                    // InvalidElementId from an empty cell clears the reference.
                    return elementId != null && parameter.Set(elementId);
                default:
                    return false;
            }
        }

        /// <summary>
        /// The id a cell names: for a foreign column the id of the referred table's entry of that
        /// name, otherwise the number itself; an empty cell names none. Null where nothing matches.
        /// </summary>
        private ElementId ToElementId(string text, ColumnInfo columnInfo)
        {
            int id;
            // An empty cell means no reference, which differs from the null returned when text
            // matches nothing.
            if (text == "")
            {
                return ElementId.InvalidElementId;
            }
            if (!columnInfo.Foreign)
            {
                // Non-foreign text must be the integer id itself: "311" gives ElementId 311, "abc"
                // gives null.
                return int.TryParse(text, out id) ? new ElementId(id) : null;
            }
            // The referred table is looked up by the column's foreign table name; a missing table
            // and an unmatched name both end as -1 and so as null.
            TableInfo referredTableInfo = TheTableInfoSet.GetTableInfoByName(columnInfo.m_ForeignTableName);
            id = (referredTableInfo == null) ? -1 : ValidationTables.GetElementIdFromName(text, columnInfo, referredTableInfo);
            return (id == -1) ? null : new ElementId(id);
        }

        public override List<DataRow> CollectGarbageRows()
        {
            // Collects rows that are not deleted but whose key no longer resolves, such as rows
            // for elements removed from the model or rows not yet created. They are only
            // collected, not removed.
            List<DataRow> garbageRows = new List<DataRow>();
            if (DataTable != null)
            {
                foreach (DataRow dataRow in DataTable.Rows)
                {
                    if (dataRow.RowState != DataRowState.Deleted && FindCorrespondingObject(dataRow) == null)
                    {
                        garbageRows.Add(dataRow);
                    }
                }
            }
            return garbageRows;
        }

        /// <summary>
        /// The element whose id the row's first primary key column holds.
        /// </summary>
        public override object FindCorrespondingObject(DataRow dataRow)
        {
            // A table without primary keys matches no element, so every row counts as new on
            // import and as garbage in CollectGarbageRows.
            if (TheTableInfo.PrimaryKeys.Count == 0)
            {
                return null;
            }
            // Only the first key is used; a negative index means the row's table lacks that
            // column.
            int index = dataRow.SafeColumnIndex(ColumnRes(TheTableInfo.PrimaryKeys[0]));
            int id;
            // An empty or non-numeric key cell matches nothing.
            if (index < 0 || !int.TryParse(dataRow[index].ToString(), out id))
            {
                return null;
            }
            return GetElement(new ElementId(id));
        }

        protected override object[] GetPrimaryKeyValues(object apiObject)
        {
            Element element = apiObject as Element;
            // One value per row, matching the single id key; anything that is not an element gives
            // DBNull.
            return new object[] { element != null ? (object)element.Id.IntegerValue : DBNull.Value };
        }

        protected object GetIdDbValue(Element element)
        {
            return element == null ? DBNull.Value : (object)element.Id.IntegerValue;
        }

        protected object GetIdDbValue(ElementId elementId)
        {
            // Both null and InvalidElementId map to DBNull.
            return (elementId == null || elementId == ElementId.InvalidElementId) ? DBNull.Value : (object)elementId.IntegerValue;
        }

        protected object GetNameDbValue(Element element)
        {
            return element == null ? DBNull.Value : (object)element.Name;
        }

        protected object GetNameDbValue(ElementId elementId)
        {
            return GetNameDbValue(GetElement(elementId));
        }

        protected object GetElementId(Element element)
        {
            return GetIdDbValue(element);
        }

        /// <summary>
        /// The name of the element's type.
        /// </summary>
        protected object GetTypeName(Element element)
        {
            // The element must not be null, since GetTypeId is called on it directly.
            return GetNameDbValue(element.GetTypeId());
        }

        /// <summary>
        /// Writes what the method gives for the element to the column of that id, if the table has
        /// it. True when a value was written.
        /// </summary>
        protected bool AssignElementPropertyAsObjectToColumn(ref DataRow dataRow, string columnId, GetElementPropertyAsObjectMethod method, Element element)
        {
            string columnName = ColumnRes(columnId);
            // A table without the column is left alone and the method is not called.
            if (!ColumnExists(columnName))
            {
                return false;
            }
            // A null element and a null result both store DBNull and return false.
            object value = (element == null) ? DBNull.Value : (method(element) ?? DBNull.Value);
            dataRow[columnName] = value;
            return value != DBNull.Value;
        }

        protected bool AssignElementPropertyToColumn(ref DataRow dataRow, string columnId, GetElementPropertyAsObjectMethod method, Element element)
        {
            return AssignElementPropertyAsObjectToColumn(ref dataRow, columnId, method, element);
        }

        protected bool AssignElementPropertyToColumn(ref DataRow dataRow, string columnId, GetElementIdPropertyMethod method, ElementId elementId)
        {
            string columnName = ColumnRes(columnId);
            if (!ColumnExists(columnName))
            {
                return false;
            }
            // Unlike the element overload, the method is called even with a null or invalid id, so
            // it must handle those itself.
            object value = method(elementId) ?? DBNull.Value;
            dataRow[columnName] = value;
            return value != DBNull.Value;
        }

        /// <summary>
        /// The element's parameter of that name (shared and project parameters have no built-in
        /// id), or null.
        /// </summary>
        public static Parameter GetParameterByDefinitionName(Element element, string name)
        {
            // Returns the first parameter with that name in the element's parameter order, so
            // later ones with the same name are never found; parameters without a definition are
            // skipped.
            foreach (Parameter parameter in element.Parameters)
            {
                if (parameter.Definition != null && parameter.Definition.Name == name)
                {
                    return parameter;
                }
            }
            return null;
        }

        /// <summary>
        /// The tables an element is sorted into: its category's type table for an element type,
        /// its category's instance table otherwise. isModel tells whether the category is a model
        /// category.
        /// </summary>
        public static List<string> GenerateResourceIdsForTableName(Element element, BuiltInCategory categoryId, ref bool isModel)
        {
            List<string> tableIds = new List<string>();
            Category category = element.Category;
            // isModel comes from the element's own category while the table id comes from
            // categoryId, so isModel is set even when categoryId is INVALID and the list stays
            // empty.
            isModel = category != null && category.CategoryType == CategoryType.Model;
            if (categoryId != BuiltInCategory.INVALID)
            {
                // At most one id: the category's enum name plus the type or instance suffix,
                // chosen by whether the element is an ElementType.
                tableIds.Add(categoryId.ToString() + (element is ElementType ? InstanceVsSymbol.SYMBOL : InstanceVsSymbol.INSTANCE));
            }
            return tableIds;
        }
    }

    /// <summary>
    /// Holds a type name and a property name as plain fields.
    /// </summary>
    internal struct StrPair
    {
        public string ElementTypeName;
        public string PropertyName;

        public StrPair(string typeName, string propertyName)
        {
            ElementTypeName = typeName;
            PropertyName = propertyName;
        }
    }

    public abstract class CreatableElementList : ElementList
    {
        protected CreatableElementList()
        {
        }
        /// <summary>
        /// Makes ImportNewRow try to create elements for rows that have none.
        /// </summary>
        public override bool SupportCreate { get { return true; } }
    }

    public class RoomList : CreatableElementList
    {
        public RoomList()
        {

        }

        protected override Element CreateNewElement(DataRow row, bool importing, int firstNewRowIndex)
        {
            // The phase comes from the phase-created column. An empty cell uses DefaultPhase and
            // writes its name back into the row, so UpdateRow then finds that cell equal and does
            // not write it.
            string phaseCreatedColumnName = APIObjectList.ColumnRes(StringResources.IDS_RME_COL_PHASE_CREATED);
            string phaseName = row[phaseCreatedColumnName].ToString();
            Element newElement = null;

            if (phaseName == null || phaseName.Length == 0)
            {
                // With no default phase no room is created, and ImportNewRow refuses the row.
                if (APIObjectList.DefaultPhase != null)
                {
                    newElement = APIObjectList.ActiveDocument.Create.NewRoom(APIObjectList.DefaultPhase);
                    row[phaseCreatedColumnName] = APIObjectList.DefaultPhase.Name;
                }
            }
            else
            {
                // A named phase is resolved by RevitUtilities.GetPhase, and the room is created
                // with whatever that returns.
                newElement = APIObjectList.ActiveDocument.Create.NewRoom(RevitUtilities.GetPhase(phaseName, APIObjectList.ActiveDocument));
            }
            if (newElement != null)
            {
                // The new id goes into the first key column, so the row now refers to its element
                // and UpdateRow leaves the key alone.
                row[APIObjectList.ColumnRes(TheTableInfo.PrimaryKeys[0])] = newElement.Id.IntegerValue;
            }

            return newElement;

        }
    }

    public class SheetList : CreatableElementList
    {
        public SheetList()
        {
        }

        /// <summary>
        /// Only ViewSheet elements get a row; anything else in the list is skipped on export.
        /// </summary>
        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            if (element is ViewSheet)
            {
                base.PopulateDbRow(element, ref row, isFirstRow, ref typeCompatible, rowIndex, ref toSkip, forExporting);
            }
            else
            {
                toSkip = true;
            }
        }

        /// <summary>
        /// Creates a sheet with no title block, then sets its name and number from the row before
        /// UpdateRow compares the other cells; an exception here is caught in ImportNewRow and the
        /// sheet is rolled back.
        /// </summary>
        protected override Element CreateNewElement(DataRow row, bool importing, int firstNewRowIndex)
        {
            // Create a new ViewSheet
            ViewSheet viewNewSheet = ViewSheet.Create(APIObjectList.ActiveDocument, ElementId.InvalidElementId);

            if(viewNewSheet!=null)
            {
                //Set its values
                viewNewSheet.Name = row[APIObjectList.ColumnRes(StringResources.IDS_RME_COL_NAME)].ToString();
                viewNewSheet.SheetNumber = row[APIObjectList.ColumnRes(StringResources.IDS_RME_COL_SHEET_NUMBER)].ToString();
                row[APIObjectList.ColumnRes(TheTableInfo.PrimaryKeys[0])] = viewNewSheet.Id.IntegerValue;
            }
            return viewNewSheet;


        }

    }
}
