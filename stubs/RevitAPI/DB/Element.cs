// Stand-in for the Revit API's elements (Revit is not rebuilt): ids, elements, element types,
// families, levels, phases, views, materials and graphics styles of the in-memory document.
// Members marked "stand-in" build a model (the model file loader and tests use them); the others
// are Revit's and change the document only inside a transaction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId : IEquatable<ElementId>, IComparable<ElementId>
    {
        public ElementId(int id) { IntegerValue = id; }
        public ElementId(BuiltInCategory id) { IntegerValue = (int)id; }
        public ElementId(BuiltInParameter id) { IntegerValue = (int)id; }

        public static ElementId InvalidElementId { get; } = new ElementId(-1);

        public int IntegerValue { get; }

        public bool Equals(ElementId other) => !(other is null) && other.IntegerValue == IntegerValue;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => IntegerValue;
        public int CompareTo(ElementId other) => IntegerValue.CompareTo(other.IntegerValue);
        public override string ToString() => IntegerValue.ToString();
        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    public class Element
    {
        string m_Name = "";
        string m_UniqueId;
        ElementId m_TypeId = ElementId.InvalidElementId;
        readonly List<Parameter> m_Parameters = new List<Parameter>();
        readonly Dictionary<BuiltInParameter, Parameter> m_Live = new Dictionary<BuiltInParameter, Parameter>();

        /// <summary>
        /// Revit gives Element no public constructor; elements come from the document or from
        /// creation methods. Here an element is made with new and placed with Document.AddElement.
        /// </summary>
        public Element() { }

        public Document Document { get; internal set; }
        public ElementId Id { get; internal set; }
        public Category Category { get; private set; }
        public ElementId LevelId { get; private set; } = ElementId.InvalidElementId;
        public ElementId CreatedPhaseId { get; private set; } = ElementId.InvalidElementId;
        public ElementId DemolishedPhaseId { get; private set; } = ElementId.InvalidElementId;
        public ElementId OwnerViewId { get; private set; } = ElementId.InvalidElementId;
        public bool ViewSpecific => OwnerViewId != ElementId.InvalidElementId;
        public DesignOption DesignOption { get; private set; }

        /// <summary>
        /// Without a set uniqueId, every element in a document shares the project GUID as its
        /// prefix, followed by eight hex digits of its id; id 1000 gives "-000003e8". In Revit the
        /// prefix is the GUID of the editing episode in which the element was created, so it can
        /// differ between elements.
        /// </summary>
        public string UniqueId =>
            m_UniqueId ?? (Document == null ? "" : Document.ProjectGuid.ToString() + "-" + Id.IntegerValue.ToString("x8"));

        /// <summary>An instance without a name of its own is named after its type, as in Revit.</summary>
        public virtual string Name
        {
            get { return m_Name == "" && CanHaveTypeAssigned() ? Document?.GetElement(m_TypeId)?.Name ?? "" : m_Name; }
            // Any element can be renamed here. Revit throws for elements whose name cannot be set,
            // such as walls.
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                string old = m_Name;
                if (old == value) return;
                if (Document != null && NameTaken(value))
                    throw new ArgumentException("The name \"" + value + "\" is already in use.", nameof(value));
                Document?.Changed(() => m_Name = old);
                m_Name = value;
            }
        }

        /// <summary>The element's parameters: its built-in ones and those added or bound to it.</summary>
        public ParameterSet Parameters => new ParameterSet(AllParameters());

        /// <summary>Types (within their family), levels and views have names unique in the document.</summary>
        bool NameTaken(string name)
        {
            // Only these three kinds of element are checked for duplicate names here. Revit also
            // refuses a duplicate name for other elements, such as materials.
            if (!(this is ElementType || this is Level || this is View)) return false;
            return Document.Elements.Any(e => e != this && e.GetType() == GetType() && e.Name == name
                && (!(this is ElementType) || ((ElementType)e).FamilyName == ((ElementType)this).FamilyName));
        }

        public Parameter get_Parameter(BuiltInParameter parameterId)
        {
            if (parameterId == BuiltInParameter.INVALID) return null;
            return AllParameters().FirstOrDefault(p => (p.Definition as InternalDefinition)?.BuiltInParameter == parameterId);
        }

        public Parameter get_Parameter(Definition definition)
        {
            if (definition == null) return null;
            var external = definition as ExternalDefinition;
            return AllParameters().FirstOrDefault(p => p.Definition == definition
                || (external != null && p.IsShared && p.GUID == external.GUID));
        }

        /// <summary>The first parameter with this name, built-in or not.</summary>
        public Parameter LookupParameter(string name)
        {
            return AllParameters().FirstOrDefault(p => p.Definition.Name == name);
        }

        public ElementId GetTypeId() => m_TypeId;

        public bool CanHaveTypeAssigned() => !(this is ElementType) && m_TypeId != ElementId.InvalidElementId;

        /// <summary>Gives the element another type of the same category.</summary>
        public ElementId ChangeTypeId(ElementId typeId)
        {
            var type = Document?.GetElement(typeId) as ElementType;
            if (type == null || !CanHaveTypeAssigned() || !ValidType(type))
                throw new ArgumentException("The type id is not a valid type for this element.", nameof(typeId));
            ElementId old = m_TypeId;
            Document.Changed(() => m_TypeId = old);
            m_TypeId = typeId;
            return typeId;
        }

        protected virtual bool ValidType(ElementType type)
        {
            return type.Category?.Id == Category?.Id && type.GetType() == Document.GetElement(m_TypeId)?.GetType();
        }

        /// <summary>Model elements placed in the model have geometry; types, view-specific elements,
        /// rooms and areas and elements of other categories have none.</summary>
        public GeometryElement get_Geometry(Options options)
        {
            if (options == null) throw new ArgumentNullException(nameof(options));
            return HasGeometry ? new GeometryElement(this) : null;
        }

        internal virtual bool HasGeometry =>
            !(this is ElementType) && !ViewSpecific && Category != null && Category.CategoryType == CategoryType.Model;

        public bool IsValidObject => Document != null && Document.GetElement(Id) == this;

        // ---- stand-in: building a model ----

        public void SetCategory(Category category) { Category = category; }
        public void SetType(ElementType type) { m_TypeId = type?.Id ?? ElementId.InvalidElementId; }
        public void SetLevel(Level level) { LevelId = level?.Id ?? ElementId.InvalidElementId; }
        public void SetPhases(Phase created, Phase demolished = null)
        {
            CreatedPhaseId = created?.Id ?? ElementId.InvalidElementId;
            DemolishedPhaseId = demolished?.Id ?? ElementId.InvalidElementId;
        }
        public void SetOwnerView(View view) { OwnerViewId = view?.Id ?? ElementId.InvalidElementId; }
        public void SetDesignOption(DesignOption option) { DesignOption = option; }
        public void SetUniqueId(string uniqueId) { m_UniqueId = uniqueId; }

        /// <summary>Adds a built-in parameter that holds its own value (a null value: none yet).</summary>
        public Parameter AddParameter(BuiltInParameter parameterId, string name, StorageType storageType, object value, bool readOnly = false, ParameterType parameterType = ParameterType.Invalid)
        {
            var parameter = new Parameter(this, new InternalDefinition(name, parameterId, parameterType == ParameterType.Invalid ? DefaultType(storageType) : parameterType), storageType, readOnly, value);
            m_Parameters.RemoveAll(p => parameterId != BuiltInParameter.INVALID && (p.Definition as InternalDefinition)?.BuiltInParameter == parameterId);
            m_Parameters.Add(parameter);
            return parameter;
        }

        /// <summary>Adds a project parameter (no built-in id) that holds its own value.</summary>
        public Parameter AddParameter(string name, StorageType storageType, object value, bool readOnly = false, ParameterType parameterType = ParameterType.Invalid)
        {
            return AddParameter(BuiltInParameter.INVALID, name, storageType, value, readOnly, parameterType);
        }

        internal void AddBoundParameter(Definition definition)
        {
            var external = definition as ExternalDefinition;
            if (get_Parameter(definition) != null || (external == null && LookupParameter(definition.Name) != null)) return;
            var storage = StorageOf(definition.ParameterType);
            var internalDefinition = new InternalDefinition(definition.Name, BuiltInParameter.INVALID, definition.ParameterType);
            var parameter = new Parameter(this, internalDefinition, storage, false, null);
            if (external != null) parameter.MakeShared(external.GUID);
            m_Parameters.Add(parameter);
            Document?.Changed(() => m_Parameters.Remove(parameter));
        }

        internal static StorageType StorageOf(ParameterType type)
        {
            switch (type)
            {
                case ParameterType.Text:
                case ParameterType.URL:
                case ParameterType.MultilineText: return StorageType.String;
                case ParameterType.Integer:
                case ParameterType.YesNo: return StorageType.Integer;
                case ParameterType.Material:
                case ParameterType.FamilyType: return StorageType.ElementId;
                default: return StorageType.Double;
            }
        }

        static ParameterType DefaultType(StorageType storageType)
        {
            switch (storageType)
            {
                case StorageType.Integer: return ParameterType.Integer;
                case StorageType.Double: return ParameterType.Number;
                case StorageType.ElementId: return ParameterType.Invalid;
                default: return ParameterType.Text;
            }
        }

        /// <summary>A built-in parameter that reads and writes a property of the element.</summary>
        protected Parameter Live(BuiltInParameter parameterId, string name, StorageType storageType, Func<object> get, Action<object> set = null)
        {
            if (!m_Live.TryGetValue(parameterId, out Parameter parameter))
            {
                parameter = new Parameter(this, new InternalDefinition(name, parameterId, DefaultType(storageType)), storageType, get, set);
                m_Live[parameterId] = parameter;
            }
            return parameter;
        }

        /// <summary>The built-in parameters that Revit computes from the element's state.</summary>
        protected virtual IEnumerable<Parameter> LiveParameters()
        {
            // Only these few computed parameters exist here. Revit gives elements many more
            // built-in parameters, so get_Parameter returns null for those ids unless the model
            // file or AddParameter supplied them.
            if (CanHaveTypeAssigned())
            {
                yield return Live(BuiltInParameter.ELEM_TYPE_PARAM, "Type", StorageType.ElementId, () => GetTypeId(), v => ChangeTypeId((ElementId)v));
                yield return Live(BuiltInParameter.ELEM_FAMILY_AND_TYPE_PARAM, "Family and Type", StorageType.ElementId, () => GetTypeId(), v => ChangeTypeId((ElementId)v));
                yield return Live(BuiltInParameter.ELEM_FAMILY_PARAM, "Family", StorageType.ElementId, () => GetTypeId());
                yield return Live(BuiltInParameter.SYMBOL_ID_PARAM, "Type Id", StorageType.ElementId, () => GetTypeId());
            }
            if (CreatedPhaseId != ElementId.InvalidElementId)
            {
                yield return Live(BuiltInParameter.PHASE_CREATED, "Phase Created", StorageType.ElementId, () => CreatedPhaseId, v => SetPhase(true, (ElementId)v));
                yield return Live(BuiltInParameter.PHASE_DEMOLISHED, "Phase Demolished", StorageType.ElementId, () => DemolishedPhaseId, v => SetPhase(false, (ElementId)v));
            }
        }

        void SetPhase(bool created, ElementId phaseId)
        {
            if (phaseId != ElementId.InvalidElementId && !(Document.GetElement(phaseId) is Phase))
                throw new ArgumentException("Not a phase id.", nameof(phaseId));
            if (created && phaseId == ElementId.InvalidElementId)
                throw new ArgumentException("An element needs its phase created.", nameof(phaseId));
            ElementId old = created ? CreatedPhaseId : DemolishedPhaseId;
            Document.Changed(() => { if (created) CreatedPhaseId = old; else DemolishedPhaseId = old; });
            if (created) CreatedPhaseId = phaseId; else DemolishedPhaseId = phaseId;
        }

        internal List<Parameter> AllParameters()
        {
            var list = LiveParameters().ToList();
            list.AddRange(m_Parameters.Where(p => !list.Any(l => l.Definition.Name == p.Definition.Name
                && (l.Definition as InternalDefinition).BuiltInParameter == (p.Definition as InternalDefinition).BuiltInParameter)));
            return list;
        }

        /// <summary>A copy of this element's own parameters onto another element (for Duplicate).</summary>
        internal void CopyParametersTo(Element target)
        {
            foreach (var p in m_Parameters)
                target.m_Parameters.Add(p.CopyTo(target));
        }
    }

    /// <summary>An element type (wall type, family symbol, ...).</summary>
    public class ElementType : Element
    {
        string m_FamilyName = "";

        public virtual string FamilyName => m_FamilyName;

        /// <summary>
        /// Always true here. Revit returns false for types it does not let users rename.
        /// </summary>
        public bool CanBeRenamed => true;

        /// <summary>A copy of this type under a new name; names are unique among the types of one family.</summary>
        public virtual ElementType Duplicate(string name)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("The name is empty.", nameof(name));
            if (Document.Elements.OfType<ElementType>().Any(t => t.GetType() == GetType() && t.FamilyName == FamilyName && t.Name == name))
                throw new ArgumentException("The name \"" + name + "\" is already in use.", nameof(name));
            var copy = (ElementType)Activator.CreateInstance(GetType());
            copy.Name = name;
            copy.m_FamilyName = m_FamilyName;
            copy.SetCategory(Category);
            CopyTo(copy);
            CopyParametersTo(copy);
            return Document.AddCreated(copy);
        }

        /// <summary>Copies what a subclass holds beyond the element itself.</summary>
        internal virtual void CopyTo(ElementType copy) { }

        // stand-in: the family name of a system family type (a family symbol takes its family's name)
        public void SetFamilyName(string familyName) { m_FamilyName = familyName ?? ""; }

        protected override IEnumerable<Parameter> LiveParameters()
        {
            foreach (var p in base.LiveParameters()) yield return p;
            yield return Live(BuiltInParameter.SYMBOL_NAME_PARAM, "Type Name", StorageType.String, () => Name);
            yield return Live(BuiltInParameter.ALL_MODEL_TYPE_NAME, "Type Name", StorageType.String, () => Name);
            yield return Live(BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM, "Family Name", StorageType.String, () => FamilyName);
            yield return Live(BuiltInParameter.ALL_MODEL_FAMILY_NAME, "Family Name", StorageType.String, () => FamilyName);
            yield return Live(BuiltInParameter.SYMBOL_FAMILY_AND_TYPE_NAMES_PARAM, "Family and Type", StorageType.String, () => FamilyName + ": " + Name);
        }
    }

    public class Family : Element
    {
        public Category FamilyCategory => Category;

        internal override bool HasGeometry => false;
    }

    public class FamilySymbol : ElementType
    {
        ElementId m_FamilyId = ElementId.InvalidElementId;

        public Family Family => Document?.GetElement(m_FamilyId) as Family;
        public override string FamilyName => Family?.Name ?? base.FamilyName;
        /// <summary>
        /// In effect always true here: it starts true, and Activate returns before changing it. In
        /// Revit, a symbol that has not yet been placed can be inactive and must be activated
        /// before an instance of it is created.
        /// </summary>
        public bool IsActive { get; private set; } = true;

        public void Activate()
        {
            if (IsActive) return;
            Document.Changed(() => IsActive = false);
            IsActive = true;
        }

        internal override void CopyTo(ElementType copy) { ((FamilySymbol)copy).m_FamilyId = m_FamilyId; }

        // stand-in
        public void SetFamily(Family family) { m_FamilyId = family?.Id ?? ElementId.InvalidElementId; }
    }

    public class HostObject : Element { }

    public class WallType : ElementType { }

    public class Wall : HostObject
    {
        public WallType WallType
        {
            get { return Document?.GetElement(GetTypeId()) as WallType; }
            set { ChangeTypeId(value?.Id); }
        }
    }

    public class FloorType : ElementType { }

    public class Floor : HostObject
    {
        public FloorType FloorType
        {
            get { return Document?.GetElement(GetTypeId()) as FloorType; }
            set { ChangeTypeId(value?.Id); }
        }
    }

    public class FamilyInstance : Element
    {
        ElementId m_HostId = ElementId.InvalidElementId;
        ElementId m_RoomId = ElementId.InvalidElementId;
        ElementId m_FromRoomId = ElementId.InvalidElementId;
        ElementId m_ToRoomId = ElementId.InvalidElementId;

        public FamilySymbol Symbol
        {
            get { return Document?.GetElement(GetTypeId()) as FamilySymbol; }
            set { ChangeTypeId(value?.Id); }
        }

        public Element Host => Document?.GetElement(m_HostId);
        /// <summary>
        /// In Revit, these rooms are worked out from the instance's position in the project's last
        /// phase. Here they are just whatever SetRooms stored, or null.
        /// </summary>
        public Architecture.Room Room => Document?.GetElement(m_RoomId) as Architecture.Room;
        public Architecture.Room FromRoom => Document?.GetElement(m_FromRoomId) as Architecture.Room;
        public Architecture.Room ToRoom => Document?.GetElement(m_ToRoomId) as Architecture.Room;

        protected override IEnumerable<Parameter> LiveParameters()
        {
            foreach (var p in base.LiveParameters()) yield return p;
            if (m_HostId != ElementId.InvalidElementId)
                yield return Live(BuiltInParameter.HOST_ID_PARAM, "Host Id", StorageType.ElementId, () => m_HostId);
        }

        // stand-in
        public void SetHost(Element host) { m_HostId = host?.Id ?? ElementId.InvalidElementId; }
        public void SetRooms(Architecture.Room room, Architecture.Room fromRoom = null, Architecture.Room toRoom = null)
        {
            m_RoomId = room?.Id ?? ElementId.InvalidElementId;
            m_FromRoomId = fromRoom?.Id ?? ElementId.InvalidElementId;
            m_ToRoomId = toRoom?.Id ?? ElementId.InvalidElementId;
        }
    }

    public class Opening : Element
    {
        ElementId m_HostId = ElementId.InvalidElementId;
        public Element Host => Document?.GetElement(m_HostId);
        // stand-in
        public void SetHost(Element host) { m_HostId = host?.Id ?? ElementId.InvalidElementId; }
    }

    public class Level : Element
    {
        double m_Elevation;

        public double Elevation
        {
            get { return m_Elevation; }
            set
            {
                double old = m_Elevation;
                Document?.Changed(() => m_Elevation = old);
                m_Elevation = value;
            }
        }

        protected override IEnumerable<Parameter> LiveParameters()
        {
            foreach (var p in base.LiveParameters()) yield return p;
            yield return Live(BuiltInParameter.DATUM_TEXT, "Name", StorageType.String, () => Name, v => Name = (string)v);
            yield return Live(BuiltInParameter.LEVEL_ELEV, "Elevation", StorageType.Double, () => Elevation, v => Elevation = (double)v);
        }
    }

    public class Phase : Element
    {
        protected override IEnumerable<Parameter> LiveParameters()
        {
            foreach (var p in base.LiveParameters()) yield return p;
            yield return Live(BuiltInParameter.PHASE_NAME, "Name", StorageType.String, () => Name, v => Name = (string)v);
        }
    }

    public class Material : Element
    {
        protected override IEnumerable<Parameter> LiveParameters()
        {
            foreach (var p in base.LiveParameters()) yield return p;
            yield return Live(BuiltInParameter.MATERIAL_NAME, "Name", StorageType.String, () => Name, v => Name = (string)v);
        }
    }

    public class DesignOption : Element
    {
        public bool IsPrimary { get; private set; }
        // stand-in
        public void SetPrimary(bool primary) { IsPrimary = primary; }
    }

    public class GraphicsStyle : Element
    {
        public Category GraphicsStyleCategory { get; internal set; }
        public GraphicsStyleType GraphicsStyleType { get; internal set; }
    }

    /// <summary>The project's information element (one per document).</summary>
    public class ProjectInfo : Element
    {
        public override string Name
        {
            get { return get_Parameter(BuiltInParameter.PROJECT_NAME)?.AsString() ?? ""; }
            set { Value(BuiltInParameter.PROJECT_NAME, "Project Name").Set(value); }
        }

        public string Number
        {
            get { return get_Parameter(BuiltInParameter.PROJECT_NUMBER)?.AsString() ?? ""; }
            set { Value(BuiltInParameter.PROJECT_NUMBER, "Project Number").Set(value); }
        }

        public string Address
        {
            get { return get_Parameter(BuiltInParameter.PROJECT_ADDRESS)?.AsString() ?? ""; }
            set { Value(BuiltInParameter.PROJECT_ADDRESS, "Project Address").Set(value); }
        }

        public string ClientName
        {
            get { return get_Parameter(BuiltInParameter.CLIENT_NAME)?.AsString() ?? ""; }
            set { Value(BuiltInParameter.CLIENT_NAME, "Client Name").Set(value); }
        }

        public string Status
        {
            get { return get_Parameter(BuiltInParameter.PROJECT_STATUS)?.AsString() ?? ""; }
            set { Value(BuiltInParameter.PROJECT_STATUS, "Project Status").Set(value); }
        }

        public string IssueDate
        {
            get { return get_Parameter(BuiltInParameter.PROJECT_ISSUE_DATE)?.AsString() ?? ""; }
            set { Value(BuiltInParameter.PROJECT_ISSUE_DATE, "Project Issue Date").Set(value); }
        }

        /// <summary>
        /// In Revit, these project parameters always exist. Here each getter returns an empty
        /// string until its setter first adds the parameter, and that addition records no undo
        /// entry.
        /// </summary>
        Parameter Value(BuiltInParameter id, string name)
        {
            return get_Parameter(id) ?? AddParameter(id, name, StorageType.String, null);
        }
    }

    public class Options
    {
        public bool IncludeNonVisibleObjects { get; set; }
    }

    public class GeometryObject { }

    /// <summary>An element's geometry. The stand-in models no shapes: it only tells that the element has geometry.</summary>
    public class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        internal GeometryElement(Element element) { }

        public IEnumerator<GeometryObject> GetEnumerator() => Enumerable.Empty<GeometryObject>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ElementSet : IEnumerable
    {
        readonly List<Element> m_Elements = new List<Element>();

        public int Size => m_Elements.Count;
        public bool IsEmpty => m_Elements.Count == 0;

        public bool Insert(Element element)
        {
            if (element == null || Contains(element)) return false;
            m_Elements.Add(element);
            return true;
        }

        public bool Contains(Element element) => element != null && m_Elements.Any(e => e.Id == element.Id && e.Document == element.Document);

        public int Erase(Element element) => m_Elements.RemoveAll(e => element != null && e.Id == element.Id && e.Document == element.Document);

        public void Clear() => m_Elements.Clear();

        public ElementSetIterator ForwardIterator() => new ElementSetIterator(m_Elements.ToList());
        public ElementSetIterator ReverseIterator() => new ElementSetIterator(Enumerable.Reverse(m_Elements).ToList());
        public IEnumerator GetEnumerator() => ForwardIterator();
    }

    public class ElementSetIterator : IEnumerator
    {
        readonly List<Element> m_Elements;
        int m_Index = -1;

        internal ElementSetIterator(List<Element> elements) { m_Elements = elements; }

        public object Current => m_Index >= 0 && m_Index < m_Elements.Count ? m_Elements[m_Index] : null;
        public bool MoveNext() => ++m_Index < m_Elements.Count;
        public void Reset() => m_Index = -1;
    }
}
