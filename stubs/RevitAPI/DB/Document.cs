// Stand-in for the Revit API's document (Revit is not rebuilt): an in-memory model of elements
// with ids, categories, types, levels, phases, views and parameters, loaded from a small XML model
// file (see Load) or built in code through the members marked "stand-in".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Revit's Document has no public constructor and is only obtained through the application.
    /// Here a document is made with new or Load, and AddElement can fill it without a transaction.
    /// </summary>
    public class Document
    {
        readonly SortedDictionary<int, Element> m_Elements = new SortedDictionary<int, Element>();
        readonly List<Action> m_Undo = new List<Action>();
        readonly List<object> m_OpenScopes = new List<object>();
        int m_NextId = 1000;
        bool m_Loading;

        /// <summary>Stand-in: an empty document holding Revit's built-in categories.</summary>
        public Document(string title = "")
        {
            Title = title ?? "";
            ProjectGuid = GuidOf(Title);
            Settings = new Settings(this);
            Create = new Creation.Document(this);
            ParameterBindings = new BindingMap(this);
        }

        public string PathName { get; private set; } = "";
        public string Title { get; private set; }
        /// <summary>
        /// Always false here, so a family document cannot be modelled. Revit returns true for a
        /// document opened in the family editor.
        /// </summary>
        public bool IsFamilyDocument => false;
        public Settings Settings { get; }
        public Creation.Document Create { get; }
        public BindingMap ParameterBindings { get; }
        public ApplicationServices.Application Application { get; internal set; }
        public View ActiveView { get; internal set; }
        public bool IsModifiable => m_OpenScopes.Any(s => s is Transaction);

        /// <summary>Stand-in: the project's identity; element UniqueIds start with it.</summary>
        public Guid ProjectGuid { get; private set; }

        /// <summary>Stand-in: every element of the document, by id.</summary>
        public IEnumerable<Element> Elements => m_Elements.Values;

        public ProjectInfo ProjectInformation
        {
            // If the document has no ProjectInfo element, reading this property adds one on the
            // spot, outside any transaction and with no undo entry. In Revit, every project
            // already holds exactly one.
            get { return Elements.OfType<ProjectInfo>().FirstOrDefault() ?? AddProjectInfo(); }
        }

        ProjectInfo AddProjectInfo()
        {
            var info = new ProjectInfo { Name = "Project Information" };
            info.SetCategory(Settings.Categories.get_Item(BuiltInCategory.OST_ProjectInformation));
            return AddElement(info);
        }

        /// <summary>
        /// Phases come in element-id order, because the document keeps its elements sorted by id.
        /// Revit lists them in the project's phase sequence, which need not follow their ids.
        /// </summary>
        public PhaseArray Phases => new PhaseArray(Elements.OfType<Phase>());

        public Element GetElement(ElementId id)
        {
            if (id == null) return null;
            m_Elements.TryGetValue(id.IntegerValue, out Element element);
            return element;
        }

        public Element GetElement(string uniqueId) => Elements.FirstOrDefault(e => e.UniqueId == uniqueId);

        /// <summary>Deletes an element with the elements that depend on it (its instances, hosted
        /// elements, family types); returns the ids of all deleted.</summary>
        public ICollection<ElementId> Delete(ElementId elementId)
        {
            var element = GetElement(elementId) ?? throw new ArgumentException("No element with this id.", nameof(elementId));
            var deleted = new List<Element>();
            Collect(element, deleted);
            foreach (var e in deleted)
            {
                Changed(() => { m_Elements[e.Id.IntegerValue] = e; e.Document = this; });
                m_Elements.Remove(e.Id.IntegerValue);
                e.Document = null;
            }
            return deleted.Select(e => e.Id).ToList();
        }

        /// <summary>
        /// The cascade here reaches only instances of a type, family instances and openings hosted
        /// by the element, and symbols of a family. Hosted rebar, loads and the element's tags stay
        /// behind, whereas Revit deletes dependents like these with their host.
        /// </summary>
        void Collect(Element element, List<Element> deleted)
        {
            if (deleted.Contains(element)) return;
            deleted.Add(element);
            foreach (var e in Elements.Where(e => e.GetTypeId() == element.Id || (e as FamilyInstance)?.Host == element
                || (e as Opening)?.Host == element || (e as FamilySymbol)?.Family == element).ToList())
                Collect(e, deleted);
        }

        /// <summary>Stand-in: adds an element to the model (no transaction needed); an element without
        /// an id gets the next free one.</summary>
        public T AddElement<T>(T element) where T : Element
        {
            if (element.Document != null) throw new ArgumentException("The element is in a document already.");
            if (element.Id == null || element.Id.IntegerValue <= 0)
                element.Id = new ElementId(m_NextId);
            else if (m_Elements.ContainsKey(element.Id.IntegerValue))
                throw new ArgumentException("An element with id " + element.Id + " exists.");
            m_NextId = Math.Max(m_NextId, element.Id.IntegerValue + 1);
            element.Document = this;
            m_Elements[element.Id.IntegerValue] = element;
            ParameterBindings.Apply(element);
            return element;
        }

        /// <summary>Adds an element that the API creates (inside a transaction; undone on rollback).</summary>
        internal T AddCreated<T>(T element) where T : Element
        {
            if (!IsModifiable) throw OutsideTransaction();
            AddElement(element);
            Changed(() => { m_Elements.Remove(element.Id.IntegerValue); element.Document = null; });
            return element;
        }

        /// <summary>Stand-in: adds a subcategory with its projection and cut graphics styles; an id of
        /// 0 gives it the next free element id.</summary>
        public Category AddSubCategory(Category parent, string name, int id = 0)
        {
            var subCategory = new Category(this, id != 0 ? id : m_NextId++, name, parent.CategoryType, parent);
            parent.SubCategories.Add(subCategory);
            foreach (GraphicsStyleType styleType in new[] { GraphicsStyleType.Projection, GraphicsStyleType.Cut })
                AddElement(new GraphicsStyle { Name = name, GraphicsStyleCategory = subCategory, GraphicsStyleType = styleType });
            return subCategory;
        }

        internal void Changed(Action undo)
        {
            if (m_Loading) return;
            if (!IsModifiable) throw OutsideTransaction();
            m_Undo.Add(undo);
        }

        static Exception OutsideTransaction() =>
            new InvalidOperationException("Attempt to modify the model outside of transaction.");

        internal bool HasScope<T>() => m_OpenScopes.OfType<T>().Any();
        internal object InnermostScope => m_OpenScopes.LastOrDefault();

        internal int OpenScope(object scope)
        {
            m_OpenScopes.Add(scope);
            return m_Undo.Count;
        }

        /// <summary>Ends a scope; a rollback undoes its changes. Changes are forgotten once no scope is open.</summary>
        internal void CloseScope(object scope, int mark, bool rollBack)
        {
            if (rollBack)
            {
                for (int i = m_Undo.Count - 1; i >= mark; i--)
                    m_Undo[i]();
                m_Undo.RemoveRange(mark, m_Undo.Count - mark);
            }
            m_OpenScopes.Remove(scope);
            if (m_OpenScopes.Count == 0) m_Undo.Clear();
        }

        static Guid GuidOf(string text)
        {
            using (var md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>
        /// Stand-in: loads a model file. The root "model" has "title", an optional "guid" (the
        /// project's identity; else one made from the title) and "activeView" (an element id; else the first view that is no template). Its
        /// children, in any order:
        /// "category" (id: a BuiltInCategory name; material: a Material element id),
        /// "subcategory" (parent: a BuiltInCategory name; name; id: optional, e.g. -2000586),
        /// "element" (id; class: the API class name, e.g. Wall, FamilySymbol, Room; name; and as the
        /// class takes them: category, type, family (a Family element id for a FamilySymbol, the
        /// family name for other types), level, phaseCreated, phaseDemolished, host, room, fromRoom,
        /// toRoom, ownerView, designOption, uniqueId, viewType, template, viewTemplate, genLevel,
        /// primary, areaScheme, grossBuildingArea), with child "parameter" entries: builtin (a
        /// BuiltInParameter name), name, storage (String, Integer, Double, ElementId; String if
        /// left out), type (a ParameterType name), value (left out: no value), readonly.
        /// </summary>
        public static Document Load(string path)
        {
            var root = XElement.Load(path);
            var doc = new Document((string)root.Attribute("title") ?? Path.GetFileNameWithoutExtension(path))
            {
                PathName = Path.GetFullPath(path),
            };
            if (root.Attribute("guid") != null) doc.ProjectGuid = Guid.Parse((string)root.Attribute("guid"));

            var read = new List<KeyValuePair<XElement, Element>>();
            foreach (var e in root.Elements("element"))
            {
                string className = (string)e.Attribute("class") ?? "Element";
                Type type = new[] { "", "Architecture.", "Structure." }
                    .Select(ns => typeof(Element).Assembly.GetType("Autodesk.Revit.DB." + ns + className))
                    .FirstOrDefault(t => t != null && typeof(Element).IsAssignableFrom(t))
                    ?? throw new InvalidDataException("Unknown element class " + className);
                var element = (Element)Activator.CreateInstance(type);
                element.Id = new ElementId((int?)e.Attribute("id") ?? 0);
                if (e.Attribute("name") != null) element.Name = (string)e.Attribute("name");
                doc.AddElement(element);
                read.Add(new KeyValuePair<XElement, Element>(e, element));
            }
            foreach (var s in root.Elements("subcategory"))
                doc.AddSubCategory(doc.CategoryOf((string)s.Attribute("parent")), (string)s.Attribute("name"), (int?)s.Attribute("id") ?? 0);
            doc.m_Loading = true;
            foreach (var pair in read)
                doc.Read(pair.Key, pair.Value);
            foreach (var pair in read)
                foreach (var p in pair.Key.Elements("parameter"))
                    ReadParameter(p, pair.Value);

            foreach (var c in root.Elements("category"))
                if (c.Attribute("material") != null)
                    doc.CategoryOf((string)c.Attribute("id")).m_Material = (Material)doc.GetElement(new ElementId((int)c.Attribute("material")));
            doc.ActiveView = root.Attribute("activeView") != null ? (View)doc.GetElement(new ElementId((int)root.Attribute("activeView")))
                : doc.Elements.OfType<View>().FirstOrDefault(v => !v.IsTemplate);
            doc.m_Loading = false;
            return doc;
        }

        Category CategoryOf(string id)
        {
            var category = int.TryParse(id, out int n) ? Settings.Categories.Find(n)
                : Settings.Categories.get_Item((BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), id));
            return category ?? throw new InvalidDataException("Unknown category " + id);
        }

        void Read(XElement e, Element element)
        {
            T Ref<T>(string attribute) where T : Element =>
                e.Attribute(attribute) == null ? null : (T)GetElement(new ElementId((int)e.Attribute(attribute)));
            bool Flag(string attribute) => (bool?)e.Attribute(attribute) ?? false;

            if (e.Attribute("category") != null) element.SetCategory(CategoryOf((string)e.Attribute("category")));
            if (e.Attribute("type") != null) element.SetType(Ref<ElementType>("type"));
            if (e.Attribute("level") != null) element.SetLevel(Ref<Level>("level"));
            if (e.Attribute("phaseCreated") != null) element.SetPhases(Ref<Phase>("phaseCreated"), Ref<Phase>("phaseDemolished"));
            if (e.Attribute("ownerView") != null) element.SetOwnerView(Ref<View>("ownerView"));
            if (e.Attribute("designOption") != null) element.SetDesignOption(Ref<DesignOption>("designOption"));
            if (e.Attribute("uniqueId") != null) element.SetUniqueId((string)e.Attribute("uniqueId"));
            switch (element)
            {
                case FamilySymbol symbol:
                    symbol.SetFamily(Ref<Family>("family"));
                    break;
                case ElementType elementType:
                    elementType.SetFamilyName((string)e.Attribute("family"));
                    break;
                case FamilyInstance instance:
                    instance.SetHost(Ref<Element>("host"));
                    instance.SetRooms(Ref<Architecture.Room>("room"), Ref<Architecture.Room>("fromRoom"), Ref<Architecture.Room>("toRoom"));
                    break;
                case Opening opening:
                    opening.SetHost(Ref<Element>("host"));
                    break;
                case Structure.LoadBase load:
                    load.SetHost(Ref<Element>("host"));
                    break;
                case Structure.Rebar rebar:
                    rebar.SetHost(Ref<Element>("host"));
                    break;
                case Architecture.RoomTag tag:
                    tag.SetRoom(Ref<Architecture.Room>("room"));
                    break;
                case Area area:
                    area.SetAreaScheme(Ref<AreaScheme>("areaScheme"));
                    break;
                case AreaScheme scheme:
                    scheme.SetGrossBuildingArea(Flag("grossBuildingArea"));
                    break;
                case DesignOption option:
                    option.SetPrimary(Flag("primary"));
                    break;
            }
            if (element is View view)
            {
                if (e.Attribute("viewType") != null) view.SetViewType((ViewType)Enum.Parse(typeof(ViewType), (string)e.Attribute("viewType")));
                view.SetTemplate(Flag("template"), Ref<View>("viewTemplate"));
                if (view is ViewPlan plan) plan.SetGenLevel(Ref<Level>("genLevel"));
            }
        }

        static void ReadParameter(XElement p, Element element)
        {
            var builtIn = p.Attribute("builtin") == null ? BuiltInParameter.INVALID
                : (BuiltInParameter)Enum.Parse(typeof(BuiltInParameter), (string)p.Attribute("builtin"));
            string value = (string)p.Attribute("value");
            Parameter existing = builtIn != BuiltInParameter.INVALID ? element.get_Parameter(builtIn) : null;
            if (existing != null && p.Attribute("storage") == null)
            {
                existing.Load(value);
                return;
            }
            var storage = p.Attribute("storage") == null ? StorageType.String : (StorageType)Enum.Parse(typeof(StorageType), (string)p.Attribute("storage"));
            var type = p.Attribute("type") == null ? ParameterType.Invalid : (ParameterType)Enum.Parse(typeof(ParameterType), (string)p.Attribute("type"));
            element.AddParameter(builtIn, (string)p.Attribute("name") ?? builtIn.ToString(), storage, value, (bool?)p.Attribute("readonly") ?? false, type);
        }
    }

    public class Settings
    {
        internal Settings(Document document) { Categories = new Categories(document); }

        public Categories Categories { get; }
    }

    public class CategoryNameMap : IEnumerable
    {
        readonly List<Category> m_Categories = new List<Category>();

        public int Size => m_Categories.Count;
        public bool IsEmpty => m_Categories.Count == 0;
        public bool Contains(string name) => m_Categories.Any(c => c.Name == name);

        public Category this[string name] =>
            m_Categories.FirstOrDefault(c => c.Name == name) ?? throw new ArgumentException("No category named \"" + name + "\".", nameof(name));

        internal void Add(Category category) => m_Categories.Add(category);
        internal Category Find(int id) => m_Categories.Select(c => c.Id.IntegerValue == id ? c : c.SubCategories.Find(id)).FirstOrDefault(c => c != null);

        public IEnumerator GetEnumerator() => m_Categories.GetEnumerator();
    }

    /// <summary>The document's categories: every built-in category, with their subcategories.</summary>
    public class Categories : CategoryNameMap
    {
        static readonly BuiltInCategory[] Annotation = { BuiltInCategory.OST_RoomTags, BuiltInCategory.OST_Levels, BuiltInCategory.OST_Grids };
        static readonly string[] InternalNames = { "Materials", "Phases", "ProjectInformation", "DesignOptions", "DesignOptionSets", "AreaSchemes",
            "Views", "Sheets", "Cameras", "ProfileFamilies", "ElecDistributionSys", "ElectricalVoltage", "ElectricalDemandFactor", "Fluids",
            "PipeMaterials", "PipeSchedules", "PipeSegments", "HVAC_Load_Space_Types", "HVAC_Load_Schedules", "EAConstructions", "CoverType" };

        internal Categories(Document document)
        {
            foreach (BuiltInCategory id in Enum.GetValues(typeof(BuiltInCategory)))
            {
                if (id == BuiltInCategory.INVALID) continue;
                string name = id.ToString().Substring(4);
                CategoryType type = Annotation.Contains(id) ? CategoryType.Annotation
                    : InternalNames.Contains(name) ? CategoryType.Internal
                    : name.EndsWith("Loads") ? CategoryType.AnalyticalModel : CategoryType.Model;
                // A name is derived from the enum name by dropping its four-character prefix,
                // turning underscores into spaces and splitting lower-to-upper case joins:
                // OST_RoomTags becomes "Room Tags". Revit reads category names from its own
                // localized table, so they can differ by language.
                Add(new Category(document, (int)id, Regex.Replace(name.Replace('_', ' '), "(?<=[a-z])(?=[A-Z])", " "), type, null));
            }
        }

        public Category get_Item(BuiltInCategory categoryId) => Find((int)categoryId);
    }

    public class Category
    {
        readonly Document m_Document;
        internal Material m_Material;

        internal Category(Document document, int id, string name, CategoryType type, Category parent)
        {
            m_Document = document;
            Id = new ElementId(id);
            Name = name;
            CategoryType = type;
            Parent = parent;
        }

        public ElementId Id { get; }
        public string Name { get; }
        public CategoryType CategoryType { get; }
        public Category Parent { get; }
        public CategoryNameMap SubCategories { get; } = new CategoryNameMap();

        public Material Material
        {
            get { return m_Material; }
            set
            {
                Material old = m_Material;
                m_Document.Changed(() => m_Material = old);
                m_Material = value;
            }
        }
    }

    public class CategorySet : IEnumerable
    {
        readonly List<Category> m_Categories = new List<Category>();

        public int Size => m_Categories.Count;
        public bool IsEmpty => m_Categories.Count == 0;
        public bool Contains(Category category) => category != null && m_Categories.Any(c => c.Id == category.Id);

        public bool Insert(Category category)
        {
            if (category == null || Contains(category)) return false;
            m_Categories.Add(category);
            return true;
        }

        public int Erase(Category category) => m_Categories.RemoveAll(c => category != null && c.Id == category.Id);
        public void Clear() => m_Categories.Clear();
        public IEnumerator GetEnumerator() => m_Categories.GetEnumerator();
    }

    /// <summary>The project's phases in their order.</summary>
    public class PhaseArray : IEnumerable
    {
        readonly List<Phase> m_Phases;

        internal PhaseArray(IEnumerable<Phase> phases) { m_Phases = phases.ToList(); }

        public int Size => m_Phases.Count;
        public bool IsEmpty => m_Phases.Count == 0;
        public Phase get_Item(int index) => m_Phases[index];
        public IEnumerator GetEnumerator() => m_Phases.GetEnumerator();
    }
}
