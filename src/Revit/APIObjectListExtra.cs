/*
 * Defines read-only element lists that select Revit elements either by category and host (wall,
 * floor, roof, ceiling or column) or by having a valid level or created phase. Each list turns
 * every selected element into one DataRow. Each class overrides two NonCreatableElementList hooks:
 * CanAppend decides whether an element belongs, and PopulateDbRow writes ids, and sometimes names,
 * into columns whose names come from DebugGuard.StringTable. PopulateDbRow casts with as and
 * dereferences the result without a null check, so it expects an element that CanAppend has
 * accepted. Categories of elements and hosts are resolved through APIObjectList.GetCategoryId.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System.Data;

namespace Talnelia.Revit
{
    /// <summary>
    /// Lists area loads whose host element is in the Floors category; a non-AreaLoad element, or an
    /// area load hosted on anything else, is left out.
    /// </summary>
    public class AreaLoadOnSlabList : NonCreatableElementList
    {
        public AreaLoadOnSlabList() { }

        /// <summary>
        /// The cast comes first so that HostElement is read only from a real AreaLoad.
        /// </summary>
        protected override bool CanAppend(Element element)
        {
            AreaLoad areaLoad = element as AreaLoad;
            if (areaLoad == null)
                return false;
            if (APIObjectList.GetCategoryId(areaLoad.HostElement) != BuiltInCategory.OST_Floors) 
                return false;

            return true;
        }

        /// <summary>
        /// Writes two id columns, one for the area load itself and one for its host element, each
        /// under a column name fetched from the string table.
        /// </summary>
        protected override void PopulateDbRow(Element element, ref DataRow dataRow, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            AreaLoad areaLoad = element as AreaLoad;
            SafeSetIdDbValue(ref dataRow, DebugGuard.StringTable.Get(21223), areaLoad);
            SafeSetIdDbValue(ref dataRow, DebugGuard.StringTable.Get(21262), areaLoad.HostElement);
        }
    }

    /// <summary>
    /// Lists doors hosted on walls, with the door's id and name and the wall's id and name.
    /// </summary>
    public class DoorWallList : NonCreatableElementList
    {
        public DoorWallList() { }

        /// <summary>
        /// The checks run in order: the element must be in the Doors category, then be a
        /// FamilyInstance so it has a Host, then have a host in the Walls category. A door placed
        /// in a wall passes all three. A door-category element that is not a FamilyInstance stops
        /// at the cast.
        /// </summary>
        protected override bool CanAppend(Element element)
        {
            if (APIObjectList.GetCategoryId(element) != BuiltInCategory.OST_Doors)
                return false;
            FamilyInstance instance = element as FamilyInstance;
            if (instance == null)
                return false;
            if (APIObjectList.GetCategoryId(instance.Host) != BuiltInCategory.OST_Walls)
                return false;
            return true;
        }

        /// <summary>
        /// Fills four columns: element id, element name, host id and host name. The host columns
        /// use the same string-table entries as WindowWallList, so both lists share host column
        /// names.
        /// </summary>
        protected override void PopulateDbRow(Element element, ref DataRow dataRow, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            FamilyInstance familyInstance = element as FamilyInstance;
            bool hasIdVal = SafeSetIdDbValue(ref dataRow, DebugGuard.StringTable.Get(21293), element);
            bool hasNameVal = SafeSetNameDbValue(ref dataRow, DebugGuard.StringTable.Get(21324), element);

            bool hasHostIdVal = SafeSetIdDbValue(ref dataRow, DebugGuard.StringTable.Get(21359), familyInstance.Host);
            bool hasHostNameVal = SafeSetNameDbValue(ref dataRow, DebugGuard.StringTable.Get(21390), familyInstance.Host);
        }
    }

    /// <summary>
    /// Lists any element that has both a valid id and a valid level.
    /// </summary>
    public class ElementLevelList : NonCreatableElementList
    {
        public ElementLevelList() { }

        /// <summary>
        /// An IntegerValue of -1 is ElementId.InvalidElementId, so an element with no level
        /// assigned is rejected. The null check runs first so that Id and LevelId are only read
        /// from a real element.
        /// </summary>
        protected override bool CanAppend(Element element)
        {
            return element != null && element.Id.IntegerValue != -1 && element.LevelId.IntegerValue != -1;
        }

        /// <summary>
        /// The element's id and name columns come first, then id and name columns resolved from the
        /// LevelId rather than from a Level object. The element columns share string-table entries
        /// with ElementPhaseList.
        /// </summary>
        protected override void PopulateDbRow(Element element, ref DataRow dataRow, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            bool hasIdVal = SafeSetIdDbValue(ref dataRow, DebugGuard.StringTable.Get(21425), element);
            bool hasNameVal = SafeSetNameDbValue(ref dataRow, DebugGuard.StringTable.Get(21462), element);

            bool hasLevelIdVal = SafeSetIdDbValue(ref dataRow, DebugGuard.StringTable.Get(20828), element.LevelId);
            bool hasLevelNameVal = SafeSetNameDbValue(ref dataRow, DebugGuard.StringTable.Get(21503), element.LevelId);
        }
    }

    /// <summary>
    /// Lists any element that has a valid id and a valid CreatedPhaseId.
    /// </summary>
    public class ElementPhaseList : NonCreatableElementList
    {
        public ElementPhaseList() { }

        /// <summary>
        /// As in ElementLevelList, -1 marks an invalid ElementId, so an element with no created
        /// phase is skipped.
        /// </summary>
        protected override bool CanAppend(Element element)
        {
            return element != null && element.Id.IntegerValue != -1 && element.CreatedPhaseId.IntegerValue != -1;
        }

        /// <summary>
        /// The phase columns are resolved from CreatedPhaseId, so they describe the phase the
        /// element was created in.
        /// </summary>
        protected override void PopulateDbRow(Element element, ref DataRow dataRow, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            bool hasIdVal = SafeSetIdDbValue(ref dataRow, DebugGuard.StringTable.Get(21425), element);
            bool hasNameVal = SafeSetNameDbValue(ref dataRow, DebugGuard.StringTable.Get(21462), element);

            bool hasPhaseIdVal = SafeSetIdDbValue(ref dataRow, DebugGuard.StringTable.Get(21540), element.CreatedPhaseId);
            bool hasPhaseNameVal = SafeSetNameDbValue(ref dataRow, DebugGuard.StringTable.Get(21587), element.CreatedPhaseId);
        }
    }

    /// <summary>
    /// Lists windows hosted on walls, using the same three checks as DoorWallList but with the
    /// Windows category.
    /// </summary>
    public class WindowWallList : NonCreatableElementList
    {
        public WindowWallList() { }

        protected override bool CanAppend(Element element)
        {
            if (APIObjectList.GetCategoryId(element) != BuiltInCategory.OST_Windows)
                return false;
            FamilyInstance instance = element as FamilyInstance;

            if (instance == null)
                return false;
            if (APIObjectList.GetCategoryId(instance.Host) != BuiltInCategory.OST_Walls)
                return false;
            return true;
        }

        /// <summary>
        /// Writes the window's id and name, then the host wall's id and name under the same host
        /// column names as DoorWallList.
        /// </summary>
        protected override void PopulateDbRow(Element element, ref DataRow dataRow, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            FamilyInstance familyInstance = element as FamilyInstance;
            SafeSetIdDbValue(ref dataRow, DebugGuard.StringTable.Get(21624), element);
            bool hasNameVal = SafeSetNameDbValue(ref dataRow, DebugGuard.StringTable.Get(21659), element);

            bool hasHostIdVal = SafeSetIdDbValue(ref dataRow, DebugGuard.StringTable.Get(21359), familyInstance.Host);
            bool hasHostNameVal = SafeSetNameDbValue(ref dataRow, DebugGuard.StringTable.Get(21390), familyInstance.Host);
        }
    }

    /// <summary>
    /// Lists rebar whose host is in the Floors category.
    /// </summary>
    public class RebarOnFloorList : NonCreatableElementList
    {
        public RebarOnFloorList() { }

        /// <summary>
        /// Rebar exposes its host only as an id through GetHostId, so the category is looked up
        /// from that id rather than from a host element.
        /// </summary>
        protected override bool CanAppend(Element element)
        {
            Rebar rebar = element as Rebar;
            if (rebar == null)
                return false;
            if (APIObjectList.GetCategoryId(rebar.GetHostId()) != BuiltInCategory.OST_Floors)
                return false;
            return true;
        }

        /// <summary>
        /// The host element is fetched by id through APIObjectList.GetElement, and then
        /// SetDbRowIDAndHostId writes the rebar id and host id into the row.
        /// </summary>
        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            Rebar instance = element as Rebar;
            SetDbRowIDAndHostId(instance, APIObjectList.GetElement(instance.GetHostId()), ref row);
        }
    }

    /// <summary>
    /// Works like RebarOnFloorList, except that the host must be in the Structural Columns
    /// category.
    /// </summary>
    public class RebarOnColumnList : NonCreatableElementList
    {
        public RebarOnColumnList() { }

        protected override bool CanAppend(Element element)
        {
            Rebar rebar = element as Rebar;
            if (rebar == null)
                return false;
            if (APIObjectList.GetCategoryId(rebar.GetHostId()) != BuiltInCategory.OST_StructuralColumns)
                return false;
            return true;
        }

        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            Rebar instance = element as Rebar;
            SetDbRowIDAndHostId(instance, APIObjectList.GetElement(instance.GetHostId()), ref row);
        }
    }

    /// <summary>
    /// Lists curtain panels hosted on roofs.
    /// </summary>
    public class CurtainWallPanelOnRoofList : NonCreatableElementList
    {
        public CurtainWallPanelOnRoofList() { }

        /// <summary>
        /// The category is checked before the cast. Only a FamilyInstance whose host is in the
        /// Roofs category is accepted, so a panel hosted on a Wall object falls to
        /// CurtainWallPanelOnWallList instead.
        /// </summary>
        protected override bool CanAppend(Element element)
        {
            if (APIObjectList.GetCategoryId(element) != BuiltInCategory.OST_CurtainWallPanels)
                return false;
            FamilyInstance instance = element as FamilyInstance;
            if (instance == null)
                return false;
            if (APIObjectList.GetCategoryId(instance.Host) == BuiltInCategory.OST_Roofs)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the panel's id and its roof host's id through SetDbRowIDAndHostId.
        /// </summary>
        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            FamilyInstance instance = element as FamilyInstance;
            SetDbRowIDAndHostId(instance, instance.Host, ref row);
        }
    }

    /// <summary>
    /// Lists generic model instances hosted on roofs, tested by host category in the same way as
    /// CurtainWallPanelOnRoofList.
    /// </summary>
    public class GenericModelOnRoofList : NonCreatableElementList
    {
        public GenericModelOnRoofList() { }

        protected override bool CanAppend(Element element)
        {
            if (APIObjectList.GetCategoryId(element) != BuiltInCategory.OST_GenericModel)
                return false;
            FamilyInstance instance = element as FamilyInstance;
            if (instance == null)
                return false;
            if (APIObjectList.GetCategoryId(instance.Host) == BuiltInCategory.OST_Roofs)
            {
                return true;
            }
            return false;
        }

        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            FamilyInstance instance = element as FamilyInstance;
            SetDbRowIDAndHostId(instance, instance.Host, ref row);
        }
    }

    /// <summary>
    /// Lists lighting fixtures hosted on ceilings, tested by host category. Fixtures hosted on Wall
    /// objects are picked up by LightingFixtureOnWallList.
    /// </summary>
    public class LightingFixtureOnCeilingList : NonCreatableElementList
    {
        public LightingFixtureOnCeilingList() { }

        protected override bool CanAppend(Element element)
        {
            if (APIObjectList.GetCategoryId(element) != BuiltInCategory.OST_LightingFixtures)
                return false;
            FamilyInstance instance = element as FamilyInstance;
            if (instance == null)
                return false;
            if (APIObjectList.GetCategoryId(instance.Host) == BuiltInCategory.OST_Ceilings)
            {
                return true;
            }
            return false;
        }

        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            FamilyInstance instance = element as FamilyInstance;
            SetDbRowIDAndHostId(instance, instance.Host, ref row);
        }
    }

    /// <summary>
    /// Lists mechanical equipment hosted on walls.
    /// </summary>
    public class MechanicalEquipmentOnWallList : NonCreatableElementList
    {
        public MechanicalEquipmentOnWallList() { }

        /// <summary>
        /// Unlike the roof and ceiling lists, the host test here checks type rather than category:
        /// the host passes if it is a Wall object, and its category is never looked up.
        /// </summary>
        protected override bool CanAppend(Element element)
        {
            if (APIObjectList.GetCategoryId(element) != BuiltInCategory.OST_MechanicalEquipment)
                return false;
            FamilyInstance instance = element as FamilyInstance;
            if (instance == null)
                return false;
            if ((instance.Host as Wall) != null)
            {
                return true;
            }
            return false;
        }

        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            FamilyInstance instance = element as FamilyInstance;
            SetDbRowIDAndHostId(instance, instance.Host, ref row);
        }
    }

    /// <summary>
    /// Lists curtain panels whose host is a Wall object. Together with CurtainWallPanelOnRoofList,
    /// it splits curtain panels by what hosts them.
    /// </summary>
    public class CurtainWallPanelOnWallList : NonCreatableElementList
    {
        public CurtainWallPanelOnWallList() { }

        protected override bool CanAppend(Element element)
        {
            if (APIObjectList.GetCategoryId(element) != BuiltInCategory.OST_CurtainWallPanels)
                return false;
            FamilyInstance instance = element as FamilyInstance;
            if (instance == null)
                return false;
            if ((instance.Host as Wall) != null)
            {
                return true;
            }
            return false;
        }

        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            FamilyInstance instance = element as FamilyInstance;
            SetDbRowIDAndHostId(instance, instance.Host, ref row);
        }
    }

    /// <summary>
    /// Lists lighting fixtures whose host is a Wall object, using the same type test as
    /// MechanicalEquipmentOnWallList.
    /// </summary>
    public class LightingFixtureOnWallList : NonCreatableElementList
    {
        public LightingFixtureOnWallList() { }

        protected override bool CanAppend(Element element)
        {
            if (APIObjectList.GetCategoryId(element) != BuiltInCategory.OST_LightingFixtures)
                return false;
            FamilyInstance instance = element as FamilyInstance;
            if (instance == null)
                return false;
            if ((instance.Host as Wall) != null)
            {
                return true;
            }
            return false;
        }

        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            FamilyInstance instance = element as FamilyInstance;
            SetDbRowIDAndHostId(instance, instance.Host, ref row);
        }
    }

    /// <summary>
    /// Lists plumbing fixtures whose host is a Wall object.
    /// </summary>
    public class PlumbingFixtureOnWallList : NonCreatableElementList
    {
        public PlumbingFixtureOnWallList() { }

        protected override bool CanAppend(Element element)
        {
            if (APIObjectList.GetCategoryId(element) != BuiltInCategory.OST_PlumbingFixtures)
                return false;
            FamilyInstance instance = element as FamilyInstance;
            if (instance == null)
                return false;
            if ((instance.Host as Wall) != null)
            {
                return true;
            }
            return false;
        }

        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            FamilyInstance instance = element as FamilyInstance;
            SetDbRowIDAndHostId(instance, instance.Host, ref row);
        }
    }

    /// <summary>
    /// Lists wall openings, selected by category alone.
    /// </summary>
    public class OpeningOnWallList : NonCreatableElementList
    {
        public OpeningOnWallList() { }

        /// <summary>
        /// Accepts either of the two rectangular wall-opening categories. The host is not
        /// inspected, so membership rests only on the element's own category.
        /// </summary>
        protected override bool CanAppend(Element element)
        {
            var elemCategory = APIObjectList.GetCategoryId(element);
            if(elemCategory == BuiltInCategory.OST_ArcWallRectOpening ||
                elemCategory == BuiltInCategory.OST_SWallRectOpening)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Treats the element as an Opening and passes its Host as the host side of the row.
        /// </summary>
        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)  
        {
            Opening instance = element as Opening;
            SetDbRowIDAndHostId(instance, instance.Host, ref row);
        }
    }

    /// <summary>
    /// Lists openings in the Floor Opening category, selected by category alone.
    /// </summary>
    public class OpeningOnFloorList : NonCreatableElementList
    {
        public OpeningOnFloorList() { }

        protected override bool CanAppend(Element element)
        {
            var elemCategory = APIObjectList.GetCategoryId(element);
            return elemCategory == BuiltInCategory.OST_FloorOpening;
        }

        /// <summary>
        /// The host is cast to Floor with as, so a host of any other type reaches
        /// SetDbRowIDAndHostId as null.
        /// </summary>
        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            Opening instance = element as Opening;
            Floor floor = instance.Host as Floor;
            SetDbRowIDAndHostId(instance, floor, ref row);
        }
    }

    /// <summary>
    /// Lists generic model instances whose host is a Wall object. Roof-hosted ones are handled by
    /// GenericModelOnRoofList.
    /// </summary>
    public class GenericModelOnWallList : NonCreatableElementList
    {
        public GenericModelOnWallList() { }

        protected override bool CanAppend(Element element)
        {
            if (APIObjectList.GetCategoryId(element) != BuiltInCategory.OST_GenericModel)
                return false;
            FamilyInstance instance = element as FamilyInstance;
            if (instance == null)
                return false;
            if ((instance.Host as Wall) != null)
            {
                return true;
            }
            return false;
        }

        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            FamilyInstance instance = element as FamilyInstance;
            SetDbRowIDAndHostId(instance, instance.Host, ref row);
        }
    }

    /// <summary>
    /// Lists casework whose host is a Wall object.
    /// </summary>
    public class CaseworkOnWallList : NonCreatableElementList
    {
        public CaseworkOnWallList() { }

        protected override bool CanAppend(Element element)
        {
            if (APIObjectList.GetCategoryId(element) != BuiltInCategory.OST_Casework)
                return false;
            FamilyInstance instance = element as FamilyInstance;
            if (instance == null)
                return false;
            if ((instance.Host as Wall) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the casework's id and its wall host's id.
        /// </summary>
        protected override void PopulateDbRow(Element element, ref DataRow row, bool isFirstRow, ref bool typeCompatible, int rowIndex, ref bool toSkip, bool forExporting)
        {
            FamilyInstance instance = element as FamilyInstance;
            SetDbRowIDAndHostId(instance, instance.Host, ref row);
        }
    }
}
