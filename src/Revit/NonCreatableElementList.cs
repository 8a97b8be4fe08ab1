using System;
using System.Data;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;

namespace Talnelia.Revit
{
    /// <summary>
    ///Subclass of ElementList containing shared routines for elements that can never be created because they depend in placement upon other elements
    /// </summary>
    public abstract class NonCreatableElementList : ElementList
    {
        protected NonCreatableElementList()
            : base()
        {
        }
        #region utility routines
        /// <summary>
        ///Generic routine to set key columns of table, and their corresponding values: required at the start of Populate methods for each type of element in each site/instance subclass below
        /// </summary>
        /// <param name="dataRow">Subject data row, in which to set values; must NOT be null</param>
        /// <param name="host">Relevant host element for column value to correspond to; must NOT be null; can be corresponding element if element is the host</param>
        protected void SetDbRowIDAndHostId(Autodesk.Revit.DB.Element element, Autodesk.Revit.DB.Element host, ref DataRow dataRow)
        {
            // Fills element id and name, then host id and host name. When the element is its own
            // host, the same element is passed twice.
            SafeSetIdDbValue(ref dataRow, CodeElements.ELEMENTID, element);
            SafeSetNameDbValue(ref dataRow, CodeElements.ELEMENT_NAME, element);
            SafeSetIdDbValue(ref dataRow, CodeElements.HOST_ID, host);
            SafeSetNameDbValue(ref dataRow, CodeElements.HOST_TYPE, host);
        }
        /// <summary>
        ///Add a value of a call on an element's Id property to the given row data by column
        /// </summary>
        /// <returns>The return value of the call on GetIdDbValue for the element</returns>
        protected bool SafeSetIdDbValue(ref DataRow dataRow, string columnId, Autodesk.Revit.DB.Element element)
        {
            return AssignElementPropertyAsObjectToColumn(ref dataRow, columnId, new GetElementPropertyAsObjectMethod(GetIdDbValue), element);
        }
        /// <summary>
        ///Add a value of a call on an element's Id property to the given row data by column
        /// </summary>
        /// <returns>The return value of the call on GetIdDbValue for the element</returns>
        protected bool SafeSetIdDbValue(ref DataRow dataRow, string columnId, ElementId elementId)
        {
            return AssignElementPropertyToColumn(ref dataRow, columnId, GetIdDbValue, elementId);
        }
        /// <summary>
        ///Add a value of a call on an element's Id to a column in the given row
        /// </summary>
        /// <returns>The return value of element Id (if column exists), else false</returns>
        protected bool SafeSetElementIdValue(ref DataRow dataRow, string columnId, Element element)
        {
            // Column ids are mapped through resources to the real column name, so a missing column
            // is silently skipped and false is returned.
            string columnName = APIObjectList.ColumnRes(columnId);
            if (ColumnExists(columnName))
            {
                // Writes the result of GetElementId directly rather than going through
                // GetIdDbValue like the other id setters.
                dataRow[columnName] = GetElementId(element);
                return true;
            }
            return false;
        }
        /// <summary>
        ///Add a value of a call on an element's name to the given row data by column
        /// </summary>
        /// <returns>The return value of the call on GetNameDbValue for the element</returns>
        protected bool SafeSetNameDbValue(ref DataRow dataRow, string columnId, Autodesk.Revit.DB.Element element)
        {
            return AssignElementPropertyAsObjectToColumn(ref dataRow, columnId, new GetElementPropertyAsObjectMethod(GetNameDbValue), element);
        }
        /// <summary>
        ///Add a value of a call on an element's name to the given row data by column
        /// </summary>
        /// <returns>The return value of the call on GetNameDbValue for the element</returns>
        protected bool SafeSetNameDbValue(ref DataRow dataRow, string columnId, ElementId elementId)
        {
            return AssignElementPropertyToColumn(ref dataRow, columnId, GetNameDbValue, elementId);
        }
        /// <summary>
        ///Set a value in in a given row, by column, with given value
        /// </summary>
        /// <returns>true if column is set</returns>
        protected bool SafeSetColumn(ref System.Data.DataRow dataRow, string columnId, string value)
        {
            string columnName = APIObjectList.ColumnRes(columnId);
            if (ColumnExists(columnName))
            {
                // An empty string is stored as is, not as DBNull.
                dataRow[columnName] = value;
                return true;
            }
            return false;
        }
        #endregion
    }
    /// <summary>
    ///Subclass of NonCreatableElementList for Openings
    /// </summary>
    public class OpeningsList : NonCreatableElementList
    {
        public OpeningsList()
            : base()
        {
        }

        /// <summary>
        /// Only Opening elements produce rows, which lets PopulateDbRow cast without a null check.
        /// </summary>
        protected override bool CanAppend(Autodesk.Revit.DB.Element element)
        {
            return element is Autodesk.Revit.DB.Opening;
        }
        protected override void PopulateDbRow(Autodesk.Revit.DB.Element element, ref System.Data.DataRow dataRow, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            SafeSetIdDbValue(ref dataRow, CodeElements.ELEMENTID, element);
            SafeSetNameDbValue(ref dataRow, CodeElements.ELEMENT_NAME, element);
            SafeSetIdDbValue(ref dataRow, CodeElements.LEVEL_ID, element.LevelId);
            // Host id comes from the opening's host element, and level id from the opening's own
            // LevelId.
            SafeSetIdDbValue(ref dataRow, CodeElements.HOST_ID, (element as Autodesk.Revit.DB.Opening).Host);
        }

        protected void PopulateObjectRow(Autodesk.Revit.DB.Element element, ref object[] row, bool isFirstRow, ref bool returnCode)
        {

        }
    }

    /// <summary>
    ///Subclass of NonCreatableElementList for RoomAssociations
    /// </summary>
    public class RoomAssociationsList : NonCreatableElementList
    {
        public RoomAssociationsList()
            : base()
        {
        }

        /// <summary>
        /// A fixture is listed only if it is a family instance in a room and belongs to one of the
        /// categories below. Exceptions, for example from the Room lookup, are swallowed and the
        /// element is excluded.
        /// </summary>
        protected override bool CanAppend(Autodesk.Revit.DB.Element element)
        {
            try
            {
                if ((element as Autodesk.Revit.DB.FamilyInstance) != null && (element as Autodesk.Revit.DB.FamilyInstance).Room != null)
                {
                    switch (APIObjectList.GetCategoryId(element))
                    {
                        case Autodesk.Revit.DB.BuiltInCategory.OST_Sprinklers:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_LightingDevices:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_FireAlarmDevices:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_DataDevices:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_CommunicationDevices:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_SecurityDevices:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_NurseCallDevices:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_TelephoneDevices:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_DuctTerminal:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_SpecialityEquipment:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_PlumbingFixtures:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_MechanicalEquipment:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_LightingFixtures:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_FurnitureSystems:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_ElectricalFixtures:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_ElectricalEquipment:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_Casework:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_GenericModel:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_Furniture:
                            return true;
                        default:
                            break;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }
        protected override void PopulateDbRow(Autodesk.Revit.DB.Element element, ref System.Data.DataRow dataRow, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            SafeSetIdDbValue(ref dataRow, CodeElements.ELEMENTID, element);
            SafeSetIdDbValue(ref dataRow, CodeElements.CREATED_PHASE_ID, (element.CreatedPhaseId));
            // The design option is an element, so its id goes through SafeSetElementIdValue.
            SafeSetElementIdValue(ref dataRow, CodeElements.DESIGN_OPTION_ID, element.DesignOption);
            // The cast is sound because CanAppend admitted only family instances with a room.
            SafeSetIdDbValue(ref dataRow, CodeElements.ROOM_ID, (element as Autodesk.Revit.DB.FamilyInstance).Room);
        }
    }

    /// <summary>
    ///Subclass of NonCreatableElementList for RoomFromToAssociations
    /// </summary>
    public class RoomFromToAssociationsList : NonCreatableElementList
    {
        public RoomFromToAssociationsList()
            : base()
        {
        }

        /// <summary>
        /// Doors and windows are listed when at least one side has a room, so one of FromRoom or
        /// ToRoom may still be null when the row is filled.
        /// </summary>
        protected override bool CanAppend(Autodesk.Revit.DB.Element element)
        {
            try
            {
                if ((element as Autodesk.Revit.DB.FamilyInstance) != null && ((element as Autodesk.Revit.DB.FamilyInstance).FromRoom != null || (element as Autodesk.Revit.DB.FamilyInstance).ToRoom != null))
                {
                    switch (APIObjectList.GetCategoryId(element))
                    {
                        case Autodesk.Revit.DB.BuiltInCategory.OST_Doors:
                        case Autodesk.Revit.DB.BuiltInCategory.OST_Windows:
                            return true;
                        default:
                            break;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }
        protected override void PopulateDbRow(Autodesk.Revit.DB.Element element, ref System.Data.DataRow dataRow, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            Autodesk.Revit.DB.FamilyInstance instance = element as Autodesk.Revit.DB.FamilyInstance;
            SafeSetIdDbValue(ref dataRow, CodeElements.ELEMENTID, element);
            SafeSetIdDbValue(ref dataRow, CodeElements.CREATED_PHASE_ID, (element.CreatedPhaseId));
            SafeSetElementIdValue(ref dataRow, CodeElements.DESIGN_OPTION_ID, element.DesignOption);
            // The column ids come from the names of the FromRoomId and ToRoomId members.
            SafeSetIdDbValue(ref dataRow, RoomFromToAssociations.FromRoomId.Name, instance.FromRoom);
            SafeSetIdDbValue(ref dataRow, RoomFromToAssociations.ToRoomId.Name, instance.ToRoom);
        }
    }
    /// <summary>
    ///Subclass of NonCreatableElementList for Room Tags (e.g. attached to spaces, may be tagged to any View)
    /// </summary>
    public class RoomTagsList : NonCreatableElementList
    {
        public RoomTagsList()
            : base()
        {
        }

        protected override bool CanAppend(Autodesk.Revit.DB.Element element)
        {
            return (element as Autodesk.Revit.DB.Architecture.RoomTag) != null;
        }

        protected override void PopulateDbRow(Autodesk.Revit.DB.Element element, ref System.Data.DataRow dataRow, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            Autodesk.Revit.DB.Architecture.RoomTag roomTag = element as Autodesk.Revit.DB.Architecture.RoomTag;
            if (roomTag != null)
            {
                SafeSetNameDbValue(ref dataRow, Talnelia.Revit.RoomTags.ROOM_TAG_STYLE, (roomTag.RoomTagType));
                SafeSetIdDbValue(ref dataRow, Talnelia.Revit.ElementHost.ROOM_ID, roomTag.Room);
                // A tag without a room gets an empty tag number instead of failing.
                SafeSetColumn(ref dataRow, Talnelia.Revit.RoomTags.TAG_NUMBER, roomTag.Room == null ? "" : roomTag.Room.Number);
                SafeSetColumn(ref dataRow, Talnelia.Revit.RoomTags.TAG_HOST_VIEW, roomTag.View.Name);
            }
            // Base columns are filled after the tag columns, and for every element, even one that
            // is not a RoomTag.
            base.PopulateDbRow(element, ref dataRow, isFirstRow, ref typeCompatible, rowIndex, ref toSkip, forExporting);
        }
    }

    /// <summary>
    ///Subclass of NonCreatableElementList for Line Load on Beam
    /// </summary>
    public class LineLoadOnBeamList : NonCreatableElementList
    {
        public LineLoadOnBeamList()
            : base()
        {
        }
        /// <summary>
        /// Only line loads hosted on structural framing, meaning beams, are listed.
        /// </summary>
        protected override bool CanAppend(Autodesk.Revit.DB.Element element)
        {
            Autodesk.Revit.DB.Structure.LineLoad lineLoad = element as Autodesk.Revit.DB.Structure.LineLoad;
            if (lineLoad != null)
            {
                return APIObjectList.GetCategoryId(lineLoad.HostElement) == Autodesk.Revit.DB.BuiltInCategory.OST_StructuralFraming;
            }
            return false;
        }

        protected override void PopulateDbRow(Autodesk.Revit.DB.Element element, ref System.Data.DataRow dataRow, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            Autodesk.Revit.DB.Structure.LineLoad lineLoad = element as Autodesk.Revit.DB.Structure.LineLoad;
            // Both columns use LineLoadOnBeam ids rather than CodeElements. The cast relies on
            // CanAppend having admitted only LineLoad elements.
            SafeSetIdDbValue(ref dataRow, LineLoadOnBeam.ELEMENTID, lineLoad);
            SafeSetIdDbValue(ref dataRow, LineLoadOnBeam.HOST_ID, lineLoad.HostElement);
        }
    }
}
