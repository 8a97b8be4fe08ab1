/*
 * A list type whose overrides all do nothing: export writes no rows, cleanup finds no rows, and no
 * row maps to a model object or key values.
 */
using System.Collections.Generic;
using System.Data;
using Autodesk.Revit.DB;

namespace Talnelia.Revit
{
	public class MaterialQuantitiesList : APIObjectList
	{
		public MaterialQuantitiesList()
		{
		}

        public override void Export(DataTable dataTable, bool separateProgressBar, bool forExporting)
		{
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
