using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Talnelia.Revit
{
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
                if (id == null)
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
            // The Category column must hold a string for this cast.
            string name = (string)dataRow[ColumnRes(OurResources.Category)];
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
