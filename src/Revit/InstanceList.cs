/*
 * Fills data-table rows from Revit instance elements, with creation switched off for all of them.
 * InstanceList reports that it cannot create elements. Each subclass overrides PopulateDbRow: the
 * ElementList base fills the row first, and then the subclass adds a name column or a
 * view-template column. ViewList also flags elements that are not Views so they are skipped.
 */
using System.Data;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace Talnelia.Revit
{
    /// <summary>
    ///Subclass of ElementList containing shared routines for elements that are instances and may be grouped and assemblied
    /// </summary>
    public class InstanceList : ElementList
    {
        public InstanceList()
        {
        }
        /// <summary>
        /// Instance lists report that their rows cannot be turned into new elements, and every
        /// subclass here inherits this.
        /// </summary>
        public override bool SupportCreate
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        ///Create a new element in current BIM for the given row in the table
        /// </summary>
        protected override Autodesk.Revit.DB.Element CreateNewElement(System.Data.DataRow row, bool importing, int firstNewRowIndex)
        {
            // Returns no element for any row, which matches SupportCreate being false.
            return null;
        }
    }

    /// <summary>
    ///Subclass of InstanceList for Property Lines
    /// </summary>
    public class PropertyLineList : InstanceList
    {
        public PropertyLineList()
            : base()
        {
        }

        protected override void PopulateDbRow(Autodesk.Revit.DB.Element element, ref System.Data.DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            // The base fills the shared columns first, and only then is the name column written
            // from GetTypeName.
            base.PopulateDbRow(element, ref row, isFirstRow, ref typeCompatible, rowIndex, ref toSkip, forExporting);

            AssignElementPropertyToColumn(ref row, "TalneLia_ELEMENT_NAME", GetTypeName, element);
        }
    }

    /// <summary>
    ///Subclass of InstanceList for Location Element
    /// </summary>
    public class ProjectLocationList : InstanceList
    {
        public ProjectLocationList()
            : base()
        {
        }

        protected override void PopulateDbRow(Autodesk.Revit.DB.Element element, ref System.Data.DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            base.PopulateDbRow(element, ref row, isFirstRow, ref typeCompatible, rowIndex, ref toSkip, forExporting);

            //Name
            AssignElementPropertyToColumn(ref row, "TalneLia_ELEMENT_NAME", GetTypeName, element);
        }
    }

    /// <summary>
    ///Subclass of InstanceList for Views
    /// </summary>
    public class ViewList : InstanceList
    {
        public ViewList()
            : base()
        {
        }

        protected override void PopulateDbRow(Autodesk.Revit.DB.Element element, ref System.Data.DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            // The "as" cast yields null instead of throwing, so an element that is not a View goes
            // to the else branch and the base never fills its row.
            Autodesk.Revit.DB.View theView = element as Autodesk.Revit.DB.View;
            if (theView != null)
            {
                base.PopulateDbRow(element, ref row, isFirstRow, ref typeCompatible, rowIndex, ref toSkip, forExporting);
                // A view with no template has InvalidElementId here and keeps only the base
                // columns.
                if (theView.ViewTemplateId != ElementId.InvalidElementId)
                {
                    // The template is looked up in the active document, and the null check covers
                    // a lookup that finds nothing.
                    Autodesk.Revit.DB.View viewTemplate = (Autodesk.Revit.DB.View)APIObjectList.ActiveDocument.GetElement(theView.ViewTemplateId);
                    if (viewTemplate != null)
                    {
                        // The template name is written only when the table has a VIEW_TEMPLATE
                        // column.
                        if (ColumnExists("VIEW_TEMPLATE"))
                        {
                            row["VIEW_TEMPLATE"] = viewTemplate.Name;
                        }
                    }
                }
            }
            else
            {
                // toSkip is passed by ref, so the caller sees that this row is to be skipped.
                toSkip = true;
            }
        }
    }
}
