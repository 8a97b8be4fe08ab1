/*
 * Manages Revit element types shown in an editable table, where a new row becomes a new type by
 * duplicating an existing type of the same family under the row's type name. Missing names come
 * from one of two places: earlier table rows when importing, or the types in Elements walked in
 * reverse otherwise. A name that clashes with other rows gets a numeric suffix. Grid edits are
 * checked for missing names, a base type and duplicates before they are applied. New rows get a
 * family name and a free type name before creation.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace Talnelia.Revit
{
  public class SymbolList : ElementList
  {
    private struct StrPair
    {
      public string ElementTypeName;
      public string PropertyName;

      public StrPair(string typeName, string propertyName)
      {
        ElementTypeName = typeName;
        PropertyName = propertyName;
      }
    }

    static SymbolList()
    {
    }

    public SymbolList() : base()
    {
    }

    /// <summary>
    /// Creation duplicates an existing type, so it is offered only when Elements is not empty.
    /// </summary>
    public override bool SupportCreate
    {
      get
      {
        return !Elements.IsEmpty;
      }
    }

    /// <summary>
    /// Editing starts in the type name cell, or in the name cell when the grid has no type name
    /// column. The column name that GetTypeNameCell reports is not needed here.
    /// </summary>
    internal override DataGridViewCell GetCellToStart(DataGridViewRow row)
    {
      string ignored = "";
      return GetTypeNameCell(row, out ignored);
    }

    /// <summary>
    /// Prefers the type name column and falls back to the name column; if the row has
    /// neither, a message box is shown and an empty string is returned.
    /// </summary>
    private string GetTypeNameColumn(DataRow dataRow)
    {
      string typeNameColumn = APIObjectList.ColumnRes("ColN_BP_ALL_MODEL_TYPE_NAME");
      string nameColumn = "";

      if (dataRow.SafeColumnIndex(typeNameColumn) > -1)
      {
        return typeNameColumn;
      }
      else
      {
        nameColumn = APIObjectList.ColumnRes("ColN_Net_Name");
        if (dataRow.SafeColumnIndex(nameColumn) > -1)
        {
          return nameColumn;

        }
      }
      MessageBox.Show(string.Format("Neither {0} nor {1} column exists in current {2} table.", typeNameColumn, nameColumn, dataRow.Table.TableName));
      return "";
    }

    /// <summary>
    /// Returns the new type, or null when no name or base type is found or any step throws;
    /// failures are logged, not raised. firstNewRowIndex is passed on to the backward table
    /// searches, which start just above that row.
    /// </summary>
    protected override Element CreateNewElement(DataRow row, bool importing, int firstNewRowIndex)
    {
      int startEqualNumber = 1;

      // Duplicate familySymbol instead of using ElementType.Create(). Otherwise,
      // some UPDATE requests after INSERT by replication may fail - faced this
      // problem when duplicating furniture type. Using familySymole.Duplicate()
      // may be better in most cases anyway.
      //
      string familyName = null;
      string typeNameNew = null;

      try
      {
        string colFamilyName = APIObjectList.ColumnRes("ColN_BP_ALL_MODEL_FAMILY_NAME");
        string colTypeName = GetTypeNameColumn(row);

        bool isGettingByColumn = false;
        // With no family column the family name is empty and the uniqueness check below compares
        // type names only; isGettingByColumn records which case applies.
        familyName = (isGettingByColumn = ColumnExists(colFamilyName)) ? row[colFamilyName].ToString() : "";
        typeNameNew = row[colTypeName].ToString();

        if (familyName == null || typeNameNew == null || familyName == string.Empty || typeNameNew == string.Empty)
        {
          // The missing names are copied from an earlier row or element, but this row's cells stay
          // as they are. The row itself can match only where it already holds the type name and no
          // family name is compared; otherwise the threshold drops to 0.
          if (!GetFirstFamilyAndTypeNameReverse(row.Table, colTypeName, firstNewRowIndex, importing, ref familyName, ref typeNameNew))
          {
            ShanghaiApp.LogInfo("Cannot find a symbol upon which a new one is based, adding family {0} is ignored.", familyName);
            return null;
          }
          if (isGettingByColumn || row[colTypeName].ToString() != typeNameNew)
          {
            startEqualNumber = 0;
          }
        }
        // Suffixes are always added to this original name, so a second clash gives Name_6 rather
        // than Name_5_6.
        string typeNameNew0 = typeNameNew;
        // Single quotes are doubled because DataTable.Select reads the names as quoted string
        // literals in its filter expression.
        string familyNameFixedForSelect = familyName.Replace("'", "''");
        DataRow[] rows = null;
        string select = "";
        // m_numberSuffix is not declared in this method, so it keeps rising across calls instead
        // of restarting per row. Example: this row and one earlier row hold "Wall A",
        // startEqualNumber is 1 and m_numberSuffix is 5. Select finds 2 rows and 2 > 1, so the row
        // becomes "Wall A_5" and the counter goes to 6. The next pass finds only this row, 1 > 1
        // fails, and the loop stops.
        while (m_numberSuffix < 100000)
        {
          string typeNameFixedForSelect = typeNameNew.Replace("'", "''");
          rows = row.Table.Select();
          if (isGettingByColumn)
          {
            select = string.Format("[{0}]='{1}' and [{2}]='{3}'", colFamilyName, familyNameFixedForSelect, colTypeName, typeNameFixedForSelect);
          }
          else
          {
            select = string.Format("[{0}]='{1}'", colTypeName, typeNameFixedForSelect);
          }

          // startEqualNumber is how many matches the row itself may account for: 1 when its own
          // cell already holds this name, 0 when the name came from elsewhere.
          if (row.Table.Select(select).Length > startEqualNumber)
          {
            // If New exists in database try to rename it to *_New
            typeNameNew = typeNameNew0 + "_" + m_numberSuffix;
            // Writing the new name into the row makes the row match itself on the next pass, which
            // is why the threshold is raised to 1.
            row[colTypeName] = typeNameNew;
            if (startEqualNumber == 0)
            {
              startEqualNumber = 1;
            }
            m_numberSuffix++;
          }
          else
          {
            break;
          }
        }

        // The base type comes from earlier table rows when importing and from Elements otherwise,
        // matched on family name only; an empty family name accepts any type.
        ElementType symbol = GetFirstNamedElementTypeFromBack(familyName, row.Table, firstNewRowIndex, importing);
        if (symbol == null)
        {
          ShanghaiApp.LogInfo("Cannot find a symbol {0} of family {1} as the base of duplicating to a new symbol, adding this symbol is ignored.", row[0].ToString(), familyName);
          return null;
        }
        // The duplicate belongs to the base type's family and takes the unique name chosen above.
        ElementType newSymbol = symbol.Duplicate(typeNameNew) as ElementType;

        if (newSymbol != null)
        {
          // Adding the new type to Elements lets later searches of the list use it as a base.
          bool isInserted = Elements.Insert(newSymbol);
          // The new element id is written back to the row, into the first primary-key column or
          // the id column, so the row now refers to the created type.
          if (TheTableInfo.PrimaryKeys.Count > 0)
          {
            row[APIObjectList.ColumnRes(TheTableInfo.PrimaryKeys[0])] = newSymbol.Id.IntegerValue;
          }
          else
          {
            row[APIObjectList.ColumnRes("ColN_BP_ID_PARAM")] = newSymbol.Id.IntegerValue;
          }


        }
        return newSymbol;
      }
      catch (Exception ex)
      {
        // Any exception, including one from Duplicate, is logged with both names and becomes a
        // null result.
        ShanghaiApp.LogInfo("Insertion of a new family Symbol {0} : {1} failed.\n{2}", familyName, typeNameNew, ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Unlike GetTypeNameColumn, this shows no message when both columns are missing.
    /// </summary>
    private DataGridViewCell GetTypeNameCell(DataGridViewRow dataRow, out string typeNameColumn)
    {
      // Grid columns go by id, table columns by name: the out column is the name.
      string columnId = "ColN_BP_ALL_MODEL_TYPE_NAME";
      DataGridViewCell cell = dataRow.SafeCellByColumn(columnId);

      if (cell != null)
      {
        typeNameColumn = APIObjectList.ColumnRes(columnId);
        return cell;
      }
      else
      {
        // The out column is set to the name column even when that cell is missing too and null is
        // returned.
        columnId = "ColN_Net_Name";
        typeNameColumn = APIObjectList.ColumnRes(columnId);
        return dataRow.SafeCellByColumn(columnId);
      }
    }

    /// <summary>
    /// Checks an edited grid row before it is applied and returns true only when it passes. Each
    /// failure asks OK/Cancel and returns false. rollBack becomes true when the user picks Cancel
    /// and false when the user picks OK.
    /// </summary>
    internal override bool ValidatingFamilyNameTypeName(DataGridViewRow dataRow, DataTable dataTable, ref bool rollBack)
    {
      string familyName = null;
      string typeName = null;
      string familyId = "";
      string familyNameColumn = APIObjectList.ColumnRes("ColN_BP_ALL_MODEL_FAMILY_NAME");
      string typeNameColumn = "";
      string colId = APIObjectList.ColumnRes("ColN_BP_ID_PARAM");
      DataGridViewCell cellId = dataRow.SafeCellByColumn("ColN_BP_ID_PARAM");
      DataGridViewCell cellFamilyName = dataRow.SafeCellByColumn("ColN_BP_ALL_MODEL_FAMILY_NAME");


      if (cellId != null)
      {
        familyId = cellId.Value.ToString();
      }

      if (cellFamilyName != null)
      {
        // EditedFormattedValue gives the text now in the cell, including an edit not yet
        // committed, so the check sees what the user typed.
        familyName = cellFamilyName.EditedFormattedValue.ToString();
      }

      DataGridViewCell cellTypeName = GetTypeNameCell(dataRow, out typeNameColumn);
      if (cellTypeName != null)
      {
        typeName = cellTypeName.EditedFormattedValue.ToString();
      }

      bool colFamilyNameExist = dataTable.Columns.Contains(familyNameColumn);
      // A family name is required only when the table has a family column; a type name is always
      // required.
      if ((colFamilyNameExist && string.IsNullOrEmpty(familyName)) || string.IsNullOrEmpty(typeName))
      {
        rollBack = WarnAndCancel("Both Family Name and Type Name must be specified. Press Cancel to leave " +
                        "this editing without applying changes, or press OK to continue editing.");
        return false;
      }

      // Passing no table and importing false makes this lookup search Elements, never table rows;
      // an empty family name accepts a type of any family.
      ElementType symbol = GetFirstNamedElementTypeFromBack(familyName, null, -1, false);
      if (symbol == null)
      {
        rollBack = WarnAndCancel("Invalid family name, cannot find a symbol of this family as the base to duplicate for" +
          " a new type.\nPress Cancel to leave this editing without applying changes, or press OK to continue editing.");
        return false;
      }

      string family = colFamilyNameExist ? familyName.Replace("'", "''") : "";
      string type = typeName.Replace("'", "''");
      string select = "";
      if (colFamilyNameExist)
      {
        select = string.Format("[{0}]='{1}' and [{2}]='{3}'", familyNameColumn, familyName.Replace("'", "''"), typeNameColumn, type);
      }
      else
      {
        select = string.Format("[{0}]='{1}'", typeNameColumn, type);
      }

      // The row's own id is excluded, so a row keeping its name does not clash with itself. The id
      // is compared as an unquoted number, so for id 123 and type "Door" without a family column
      // the filter reads [type column]='Door' and [id column]<>123.
      if (familyId != "")
      {
        select += string.Format(" and [{0}]<>{1}", colId, familyId);
      }


      if (dataTable.Select(select).Length > 0)
      {
        rollBack = WarnAndCancel(string.Format("Type Name {0} already exists in {1}, please change to another name in this row.\n" +
          "Press Cancel to leave this editing without applying changes, or press OK to continue editing.", typeName,
          DatabaseTableForEdit));
        return false;
      }
      return true;
    }

    /// <summary>
    /// Returns true when the user picks Cancel, which callers store in rollBack to drop the edit;
    /// OK returns false so editing continues.
    /// </summary>
    private bool WarnAndCancel(string message)
    {
      DialogResult returned = MessageBox.Show(message, MessageTitle, MessageBoxButtons.OKCancel);
      return returned == DialogResult.Cancel;
    }

    /// <summary>
    /// Fills a new row before creation in three steps: values copied from the last row, then the
    /// family and type read from Elements, then a suffixed type name that is free in the table.
    /// numberSuffix is passed by reference, so the caller's counter moves past each suffix already
    /// in use.
    /// </summary>
    internal override void PopulateDefaultForNewElement(TableInfo tableInfo, DataRow rowLast, ref DataRow row, ref int numberSuffix)
    {
      // retrieve every value from the last row automatically
      // Type name names are made to be unique among family types.
      int colLength = CopyLastRowColumns(tableInfo, rowLast, ref row);

      try
      {
        string familyNameColumn = APIObjectList.ColumnRes("ColN_BP_ALL_MODEL_FAMILY_NAME");
        string typeNameColumn = GetTypeNameColumn(rowLast);
        string newTypeName = "";
        string familyName = "";
        // If no family and type can be read, the row keeps only the copied values.
        if (!GetSelectedOrFirstFamilyAndTypeFromBack(ref familyName, ref newTypeName))
        {
          MessageBox.Show("New family type cannot be created now. Please check whether you have elements listed or " +
              "properly selected in graphics area, or whether there is type of family currently in the Project.", MessageTitle);
          return;
        }

        bool colFamilyNameExist = ColumnExists(familyNameColumn);
        if (familyName != null && colFamilyNameExist)
        {
          row[familyNameColumn] = familyName;
        }

        string newTypeNameBase = newTypeName;

        string familyNameForSelect = colFamilyNameExist ? familyName.Replace("'", "''") : "";

        string select = "";
        // A suffix is always appended, even when the bare name is free. Example: base "Type 1",
        // numberSuffix 2, and a row already holding "Type 1_2": the counter moves to 3 and "Type
        // 1_3" is written. A null type name skips the loop and leaves the copied type name in
        // place.
        while (newTypeName != null)
        {
          newTypeName = newTypeNameBase + "_" + numberSuffix;
          string typeNameForSelect = newTypeName.Replace("'", "''");
          if (colFamilyNameExist)
          {
            select = string.Format("[{0}]='{1}' and [{2}]='{3}'", familyNameColumn, familyNameForSelect, typeNameColumn, typeNameForSelect);
          }
          else
          {
            select = string.Format("[{0}]='{1}'", typeNameColumn, typeNameForSelect);
          }

          if (row.Table.Select(select).Length > 0)
          {
            numberSuffix++;
          }
          else
          {
            break;
          }
        }

        if (newTypeName != null)
        {
          row[typeNameColumn] = newTypeName;
        }
      }
      catch (Exception ex)
      {
        // Errors are shown to the user, not rethrown; the row keeps whatever was filled before the
        // failure.
        MessageBox.Show(string.Format("Creation of a new symbol of staging table {0} failed.\n{1}", row.Table.TableName, ex.Message), MessageTitle);

      }
    }

    /// <summary>
    /// Returns null when nothing matches. Family names are compared exactly with Equals, and the
    /// first match met in the reverse walk wins.
    /// </summary>
    private ElementType GetFirstNamedElementTypeFromBack(string familyName, DataTable dataTable, int firstNewRowIndex, bool importing)
    {
      ElementType elementType = null;
      bool noName = string.IsNullOrEmpty(familyName);

      if (importing)
      {
        return GetFirstNamedElementTypeFromTableReverse(familyName, dataTable, firstNewRowIndex);
      }

      ElementSetIterator elementSetIterator = Elements.ReverseIterator();
      while (elementSetIterator.MoveNext())
      {
        elementType = elementSetIterator.Current as ElementType;
        if (elementType != null)
        {
          if (noName)
          {
            return elementType;
          }

          if (elementType.FamilyName.Equals(familyName))
          {
            return elementType;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Reads column 0 of each row as an element id, with -1 marking rows that have none. The first
    /// id found in ActiveDocument ends the search, and the result is null if that element is not an
    /// ElementType. A null table gives null.
    /// </summary>
    private ElementType GetFirstNamedElementTypeFromTableReverse(string familyName, DataTable dataTable, int firstNewRowIndex)
    {
      if (dataTable == null)
      {
        return null;
      }

      int rowCount = dataTable.Rows.Count;
      string familyNameColumn = APIObjectList.ColumnRes("ColN_BP_ALL_MODEL_FAMILY_NAME");
      string rowFamilyName = "";

      // Only rows above firstNewRowIndex are searched, nearest first; for example, 10 starts at
      // row 9. A value of 0 or less starts at the last row.
      int iRow = firstNewRowIndex > 0 ? firstNewRowIndex - 1 : rowCount - 1;
      bool hasFamilyName = dataTable.Columns.Contains(familyNameColumn);

      for (; iRow >= 0; iRow--)
      {
        if (hasFamilyName)
        {
          rowFamilyName = dataTable.Rows[iRow][familyNameColumn].ToString();
        }

        // Without a family column every row qualifies.
        if (!hasFamilyName || familyName == rowFamilyName)
        {
          int id = Convert.ToInt32(dataTable.Rows[iRow][0]);
          if (id != -1)
          {
            ElementId elementId = new ElementId(id);
            Element element = APIObjectList.ActiveDocument.GetElement(elementId);
            if (element != null)
            {
              return element as ElementType;
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Searches the table when importing and Elements otherwise; both change the ref names only
    /// when they find a match.
    /// </summary>
    private bool GetFirstFamilyAndTypeNameReverse(DataTable dataTable, string colTypeName,
      int firstNewRowIndex, bool importing, ref string familyName, ref string typeName)
    {
      bool getNew = false;
      if (importing)
      {
        getNew = GetFirstFamilyAndTypeNameFromTableReverse(dataTable, colTypeName, firstNewRowIndex, ref familyName, ref typeName);
      }
      else
      {
        getNew = GetFirstFamilyAndTypeNameFromElementListReverse(ref familyName, ref typeName);
      }
      return getNew;
    }

    /// <summary>
    /// Skips rows with an empty type name, and also rows with an empty family name when that column
    /// exists. With no family name given, the first remaining row supplies the family, and the type
    /// too if typeName is empty. With a family name given, the nearest row of that family supplies
    /// the type, overwriting typeName. Example: family "Doors" with rows (Doors, Single) then
    /// (Windows, Fixed) above the start: the walk meets Windows first, skips it, and returns
    /// "Single".
    /// </summary>
    private bool GetFirstFamilyAndTypeNameFromTableReverse(DataTable dataTable, string colTypeName,
      int firstNewRowIndex, ref string familyName, ref string typeName)
    {
      bool found = false;
      int rowCount = dataTable.Rows.Count;
      string colFamilyName = APIObjectList.ColumnRes("ColN_BP_ALL_MODEL_FAMILY_NAME");
      string rowFamilyName = "";
      bool noName = string.IsNullOrEmpty(familyName);

      int iRow = firstNewRowIndex > 0 ? firstNewRowIndex - 1 : rowCount - 1;
      bool hasFamilyName = dataTable.Columns.Contains(colFamilyName);

      for (; iRow >= 0; iRow--)
      {
        if (hasFamilyName)
        {
          rowFamilyName = dataTable.Rows[iRow][colFamilyName].ToString();
        }
        string rowTypeName = dataTable.Rows[iRow][colTypeName].ToString();
        if ((!hasFamilyName || rowFamilyName != string.Empty) && rowTypeName != string.Empty)
        {
          if (noName)
          {
            // Without a family column rowFamilyName is still empty here, so the family name found
            // is an empty string.
            familyName = rowFamilyName;
            if (string.IsNullOrEmpty(typeName))
            {
              typeName = rowTypeName;
            }
            found = true;
            break;
          }
          else if (!hasFamilyName || familyName == rowFamilyName)
          {
            typeName = rowTypeName;
            found = true;
            break;
          }
        }
      }
      return found;
    }

    /// <summary>
    /// The matched type itself is not needed here, so a throwaway variable takes it.
    /// </summary>
    private bool GetFirstFamilyAndTypeNameFromElementListReverse(ref string familyName, ref string typeName)
    {
      ElementType elementType = null;
      return GetFirstElementTypeReverse(ref familyName, ref typeName, ref elementType);
    }

    /// <summary>
    /// familyName must not be null, since its Length is read. When a match is found, elementType
    /// returns it.
    /// </summary>
    private bool GetFirstElementTypeReverse(ref string familyName, ref string typeName, ref ElementType elementType)
    {
      bool found = false;

      ElementSetIterator elementIterator = Elements.ReverseIterator();
      while (elementIterator.MoveNext())
      {
        elementType = elementIterator.Current as ElementType;
        if (elementType != null)
        {
          // An empty family name takes the newest type of any family, and its name where none is
          // given; otherwise the newest type of the given family is used.
          if (familyName.Length == 0)
          {
            familyName = elementType.FamilyName;
            if (string.IsNullOrEmpty(typeName))
            {
              typeName = elementType.Name;
            }
            found = true;
            break;
          }
          else if (elementType.FamilyName.Equals(familyName))
          {
            found = true;
            typeName = elementType.Name;
            break;
          }
        }
      }
      return found;
    }

    /// <summary>
    /// Looks only at the first entry the reverse iterator yields and reads its family and type
    /// names from SYMBOL_FAMILY_NAME_PARAM and SYMBOL_NAME_PARAM. If either parameter is absent it
    /// returns false without changing the refs. An empty list, or an entry that is not an Element,
    /// sets both to null and returns false.
    /// </summary>
    private bool GetSelectedOrFirstFamilyAndTypeFromBack(ref string familyName, ref string typeName)
    {
      Element element = null;
      Parameter parameter = null;
      Parameter parameterTypeName = null;

      ElementSetIterator elementIterator = Elements.ReverseIterator();
      // since some missing parameters like ELEM_FAMILY_AND_TYPE are not for all element, each missing one will cause
      // the failing for adding new family symbol. Actually, first try to find selected family symbol's base
      if (elementIterator.MoveNext())
      {
        element = elementIterator.Current as Element;
        if (element != null)
        {
          parameter = element.get_Parameter(BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM);
          parameterTypeName = element.get_Parameter(BuiltInParameter.SYMBOL_NAME_PARAM);
          if (parameter == null || parameterTypeName == null)
            return false;
          familyName = parameter.AsString();
          typeName = parameterTypeName.AsString();
          return true;
        }
      }

      familyName = null;
      typeName = null;
      return false;

    }

    private UpdateResult OtherProperty(PropertyInfo propertyInfo, object theValue)
    {
      UpdateResult result = UpdateResult.Equals;
      string propertyTypeName = propertyInfo.PropertyType.Name;
      switch (propertyTypeName)
      {
        case "String":
          {
            break;
          }
        case "XYZ":
          {
            break;
          }
        case "Transform":
          {
            break;
          }
        case "MaterialAsset":
          {
            break;
          }
        case "ElectricalLoadClassification":
          {
            break;
          }
        default:
          {
            break;
          }
      }
      return result;
    }
  }
}
