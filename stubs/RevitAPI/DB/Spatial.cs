// Stand-in for the Revit API's rooms, areas and their tags (Revit is not rebuilt).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A room or an area: its name and number are its parameters.</summary>
    public class SpatialElement : Element
    {
        public SpatialElement()
        {
            AddParameter(BuiltInParameter.ROOM_NAME, "Name", StorageType.String, null);
            AddParameter(BuiltInParameter.ROOM_NUMBER, "Number", StorageType.String, null);
            // The area is a stored read-only value that starts at 0.0 and is never computed here,
            // whereas Revit derives a room's area from its placement and bounding elements.
            AddParameter(BuiltInParameter.ROOM_AREA, "Area", StorageType.Double, 0.0, readOnly: true, parameterType: ParameterType.Area);
        }

        public override string Name
        {
            get { return get_Parameter(BuiltInParameter.ROOM_NAME).AsString() ?? ""; }
            set
            {
                if (Document == null) get_Parameter(BuiltInParameter.ROOM_NAME).Load(value);
                else get_Parameter(BuiltInParameter.ROOM_NAME).Set(value);
            }
        }

        public string Number
        {
            get { return get_Parameter(BuiltInParameter.ROOM_NUMBER).AsString() ?? ""; }
            set { get_Parameter(BuiltInParameter.ROOM_NUMBER).Set(value); }
        }

        public double Area => get_Parameter(BuiltInParameter.ROOM_AREA).AsDouble();
        public Level Level => Document?.GetElement(LevelId) as Level;

        internal override bool HasGeometry => false;
    }

    public class AreaScheme : Element
    {
        public bool IsGrossBuildingArea { get; private set; }
        // stand-in
        public void SetGrossBuildingArea(bool gross) { IsGrossBuildingArea = gross; }
    }

    public class Area : SpatialElement
    {
        ElementId m_SchemeId = ElementId.InvalidElementId;
        public AreaScheme AreaScheme => Document?.GetElement(m_SchemeId) as AreaScheme;
        // stand-in
        public void SetAreaScheme(AreaScheme scheme) { m_SchemeId = scheme?.Id ?? ElementId.InvalidElementId; }
    }

    /// <summary>A tag in a view.</summary>
    public class SpatialElementTag : Element
    {
        public View View => Document?.GetElement(OwnerViewId) as View;
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class Room : SpatialElement { }

    public class RoomTagType : FamilySymbol { }

    public class RoomTag : SpatialElementTag
    {
        ElementId m_RoomId = ElementId.InvalidElementId;

        public Room Room => Document?.GetElement(m_RoomId) as Room;

        public RoomTagType RoomTagType
        {
            get { return Document?.GetElement(GetTypeId()) as RoomTagType; }
            set { ChangeTypeId(value?.Id); }
        }

        // stand-in
        public void SetRoom(Room room) { m_RoomId = room?.Id ?? ElementId.InvalidElementId; }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    /// <summary>A structural load and the element it is hosted on.</summary>
    public class LoadBase : Element
    {
        ElementId m_HostId = ElementId.InvalidElementId;
        public Element HostElement => Document?.GetElement(m_HostId);
        // stand-in
        public void SetHost(Element host) { m_HostId = host?.Id ?? ElementId.InvalidElementId; }
    }

    public class AreaLoad : LoadBase { }
    public class LineLoad : LoadBase { }
    public class PointLoad : LoadBase { }

    public class Rebar : Element
    {
        ElementId m_HostId = ElementId.InvalidElementId;
        public ElementId GetHostId() => m_HostId;
        // stand-in
        public void SetHost(Element host) { m_HostId = host?.Id ?? ElementId.InvalidElementId; }
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Architecture;

    /// <summary>Creates elements in a document (inside a transaction).</summary>
    public class Document
    {
        readonly DB.Document m_Document;

        internal Document(DB.Document document) { m_Document = document; }

        /// <summary>A new room, not placed, in the phase.</summary>
        public Room NewRoom(Phase phase)
        {
            if (phase == null || phase.Document != m_Document) throw new ArgumentException("Not a phase of this document.", nameof(phase));
            var room = new Room();
            room.SetCategory(m_Document.Settings.Categories.get_Item(BuiltInCategory.OST_Rooms));
            room.SetPhases(phase);
            int number = 1;
            while (m_Document.Elements.OfType<Room>().Any(r => r.Number == number.ToString())) number++;
            room.get_Parameter(BuiltInParameter.ROOM_NAME).Load("Room");
            room.get_Parameter(BuiltInParameter.ROOM_NUMBER).Load(number.ToString());
            return m_Document.AddCreated(room);
        }
    }

    /// <summary>Creates objects that belong to no document.</summary>
    public class Application
    {
        internal Application() { }

        public TypeBinding NewTypeBinding(CategorySet categorySet) => new TypeBinding(categorySet);
        public InstanceBinding NewInstanceBinding(CategorySet categorySet) => new InstanceBinding(categorySet);
    }
}
