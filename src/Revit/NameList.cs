/*
 * Builds lookup lists of id and name pairs for tables that are not read row by row from model
 * elements. MyLoadData picks a source by comparing the table id with string table entries. It
 * fills NameAndIdArray from an enum, from graphics styles in the active document, from fixed
 * entries, or from another validation table. LoadData and DataArrayIdName load only on first use,
 * while ExportToDataTable reloads unless the table is already marked populated. Subclasses replace
 * MyLoadData with their own entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Autodesk.Revit.DB;
using DebugGuard;

namespace Talnelia.Revit
{
	public class NameList : APIObjectList
	{
		/// <summary>
		/// Null means not yet loaded; callers create the list before MyLoadData runs, so overrides
		/// only add to it.
		/// </summary>
		protected List<IdNamePair> NameAndIdArray = null;

		public NameList()
		{
			builtInList = true;
		}

        public override void Export(DataTable dataTable, bool separateProgressBar, bool forExporting)
		{
			ExportToDataTable(dataTable);
		}

		internal override int ExportToExcel(DataTable dataTable, MyExcel myExcel, ProgressForm progressForm, int referenceTreeDepth)
		{
			return ExportToDataTable(dataTable);
		}

		internal int ExportToDataTable(DataTable dataTable)
		{
			int result = 0;
			// The table is stored even when it is already populated.
			DataTable = dataTable;
			if (TheTableInfo.DataTablePopulated)
			{
				return result;
			}
			// A fresh list replaces any earlier one, so a reload does not add entries twice.
			NameAndIdArray = new List<IdNamePair>();
			MyLoadData();
			SetTablePopulatedByName(dataTable.TableName, bPopulated: true);
			return result;
		}

		protected virtual bool MyLoadData()
		{
			string tableId = TheTableInfo.TableId;
			// A table id that matches none of these leaves the list empty but still returns true.
			if (tableId == StringTable.Get(7900))
			{
				DisciplineDataArray();
			}
			else if (tableId == StringTable.Get(7967))
			{
				WallSweepSubCategories();
			}
			else if (tableId == StringTable.Get(8046))
			{
				AddRebarStyle();
			}
			else if (tableId == StringTable.Get(8105))
			{
				AddFasciaProfile();
			}
			return true;
		}

		internal override bool LoadData()
		{
			if (NameAndIdArray == null)
			{
				NameAndIdArray = new List<IdNamePair>();
				return MyLoadData();
			}
			return true;
		}

		public override List<IdNamePair> DataArrayIdName()
		{
			if (NameAndIdArray == null)
			{
				NameAndIdArray = new List<IdNamePair>();
				MyLoadData();
			}
			return NameAndIdArray;
		}

		private void DisciplineDataArray()
		{
			Array values = Enum.GetValues(typeof(ViewDiscipline));
			foreach (ViewDiscipline item in values)
			{
				// Each enum value becomes one pair: its numeric value as the id and its enum name
				// as the name.
				NameAndIdArray.Add(new IdNamePair((int)item, item.ToString(), ""));
			}
		}

		private void TopRailingDefaultJoint()
		{
			NameAndIdArray.Add(new IdNamePair(0, StringTable.Get(7793), ""));
			NameAndIdArray.Add(new IdNamePair(1, StringTable.Get(7804), ""));
		}

		private void WallSweepSubCategories()
		{
			ElementClassFilter elementFilter = new ElementClassFilter(typeof(GraphicsStyle));
			FilteredElementCollector filteredElementCollector = new FilteredElementCollector(APIObjectList.ActiveDocument);
			filteredElementCollector.WherePasses(elementFilter);
			FilteredElementIterator elementIterator = filteredElementCollector.GetElementIterator();
			foreach (Element item in filteredElementCollector)
			{
				GraphicsStyle graphicsStyle = item as GraphicsStyle;
				if (graphicsStyle != null)
				{
					Category graphicsStyleCategory = graphicsStyle.GraphicsStyleCategory;
					Category parent = graphicsStyleCategory.Parent;
					// A style's category is kept when its parent name starts with the given
					// prefix, when it is not built in or is one of two fixed wall ids, and when
					// its id is not already listed; several styles can share one category.
					if ((parent != null && parent.Name.StartsWith(StringTable.Get(8170)) && (!IsBuiltInCategory(graphicsStyleCategory.Id) || IsBuiltInWallSubCategory(graphicsStyleCategory.Id))) && !IdExistNameAndIdArray(graphicsStyleCategory.Id.IntegerValue))
					{
						NameAndIdArray.Add(new IdNamePair(graphicsStyleCategory.Id.IntegerValue, graphicsStyleCategory.Name, ""));
					}
				}
			}
			// The -1 entry is appended last, after all matching categories.
			NameAndIdArray.Add(new IdNamePair(-1, OurNames.GetName(StringTable.Get(8179)), ""));
		}

		private void AddRebarStyle()
		{
			NameAndIdArray.Add(new IdNamePair(0, StringTable.Get(8188), ""));
			NameAndIdArray.Add(new IdNamePair(1, StringTable.Get(8201), ""));
			NameAndIdArray.Add(new IdNamePair(2, StringTable.Get(8226), ""));
			NameAndIdArray.Add(new IdNamePair(3, StringTable.Get(8257), ""));
			NameAndIdArray.Add(new IdNamePair(4, StringTable.Get(8296), ""));
		}

		private void AddFasciaProfile()
		{
			int size = 0;
			// The size output is not used; the -1 entry goes first and the other table's pairs
			// follow it.
			List<IdNamePair> idNameList = ValidationTables.GetIdNameList(TheTableInfoSet[StringTable.Get(8339)], ref size, false);
			NameAndIdArray.Add(new IdNamePair(-1, StringTable.Get(8402), ""));
			NameAndIdArray.AddRange(idNameList);
		}

		private bool IsBuiltInCategory(ElementId categoryId)
		{
			object value = categoryId.IntegerValue;
			return Enum.IsDefined(typeof(BuiltInCategory), value);
		}

		private bool IsBuiltInWallSubCategory(ElementId categoryId)
		{
			if (categoryId.IntegerValue != -2000586)
			{
				return categoryId.IntegerValue == -2000587;
			}
			return true;
		}

		private bool IdExistNameAndIdArray(int id)
		{
			return NameAndIdArray.Find((IdNamePair x) => x.Id == id) != null;
		}

		public override List<DataRow> CollectGarbageRows()
		{
			return new List<DataRow>();
		}

		public override object FindCorrespondingObject(DataRow dataRow)
		{
			return null;
		}

		protected override object[] GetPrimaryKeyValues(object apiObject)
		{
			return null;
		}
	}
}
