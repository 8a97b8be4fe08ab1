using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using System.Data;
using System.Windows.Forms;

namespace Talnelia.Revit
{
    /// <summary>
    /// Couples an element type name with a property name.
    /// </summary>
    internal struct StrPair
    {
        public string ElementTypeName;
        public string PropertyName;

        public StrPair(string typeName, string propertyName1)
        {
            ElementTypeName = typeName;
            PropertyName = propertyName1;
        }
    }

    /// <summary>
    /// Base for lists whose rows can create new elements in the model.
    /// </summary>
    public abstract class CreatableElementList : ElementList
    {
        protected CreatableElementList()
        {
        }
        public override bool SupportCreate { get { return true; } }
    }

    public class RoomList : CreatableElementList
    {
        public RoomList()
        {

        }

        /// <summary>
        /// An empty phase cell uses the default phase and writes its name back to the row. With no
        /// default phase no room is created and null is returned.
        /// </summary>
        protected override Element CreateNewElement(DataRow row, bool importing, int firstNewRowIndex)
        {
            string phaseCreatedColumnName = APIObjectList.ColumnRes(StringResources.IDS_RME_COL_PHASE_CREATED);
            string phaseName = row[phaseCreatedColumnName].ToString();
            Element newElement = null;

            if (phaseName == null || phaseName.Length == 0)
            {
                if (APIObjectList.DefaultPhase != null)
                {
                    newElement = APIObjectList.ActiveDocument.Create.NewRoom(APIObjectList.DefaultPhase);
                    row[phaseCreatedColumnName] = APIObjectList.DefaultPhase.Name;
                }
            }
            else
            {
                newElement = APIObjectList.ActiveDocument.Create.NewRoom(RevitUtilities.GetPhase(phaseName, APIObjectList.ActiveDocument));
            }
            // Writing the new id into the first primary-key column ties the row to the created
            // element.
            if (newElement != null)
            {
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
        /// Only ViewSheet elements become rows; anything else is marked to skip.
        /// </summary>
        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool returnCode, int rowIndex, ref bool toSkip, bool forExporting)
        {
            if (element is ViewSheet)
            {
                base.PopulateDbRow(element, ref row, isFirstRow, ref returnCode, rowIndex, ref toSkip, forExporting);
            }
            else
            {
                toSkip = true;
            }
        }

        /// <summary>
        /// InvalidElementId creates the sheet without a title block. Name and number come from the
        /// row, then the new id goes into the first primary-key column.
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
