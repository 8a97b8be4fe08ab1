// Stand-in for the Revit API's parameters (Revit is not rebuilt): values of the in-memory
// document's elements, their definitions, and the shared parameter file and bindings.
// Values are kept as given: no unit conversion.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Autodesk.Revit.DB
{
    public class Parameter
    {
        readonly Func<object> m_Get;
        readonly Action<object> m_Set;
        object m_Value;

        /// <summary>A parameter holding its own value (null: no value).</summary>
        internal Parameter(Element element, Definition definition, StorageType storageType, bool readOnly, object value)
        {
            Element = element;
            Definition = definition;
            StorageType = storageType;
            IsReadOnly = readOnly;
            m_Value = value == null ? null : Convert(value, storageType);
        }

        /// <summary>A built-in parameter reading (and, with a setter, writing) a property of its element.</summary>
        internal Parameter(Element element, Definition definition, StorageType storageType, Func<object> get, Action<object> set)
        {
            Element = element;
            Definition = definition;
            StorageType = storageType;
            IsReadOnly = set == null;
            m_Get = get;
            m_Set = set;
        }

        public Element Element { get; }
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public bool IsReadOnly { get; }
        public bool IsShared { get; private set; }
        public Guid GUID { get; private set; }

        object Value => m_Get != null ? m_Get() : m_Value;

        public string AsString() => StorageType == StorageType.String ? (string)Value : null;
        public int AsInteger() => StorageType == StorageType.Integer && Value != null ? (int)Value : 0;
        public double AsDouble() => StorageType == StorageType.Double && Value != null ? (double)Value : 0.0;
        public ElementId AsElementId() => StorageType == StorageType.ElementId ? (ElementId)Value ?? ElementId.InvalidElementId : null;

        /// <summary>The value as the user sees it: numbers as text, an element id as the element's name.</summary>
        public string AsValueString()
        {
            object value = Value;
            switch (StorageType)
            {
                case StorageType.Integer:
                    if (value == null) return null;
                    if (Definition.ParameterType == ParameterType.YesNo) return (int)value != 0 ? "Yes" : "No";
                    return ((int)value).ToString(CultureInfo.InvariantCulture);
                case StorageType.Double:
                    return value == null ? null : ((double)value).ToString("0.###", CultureInfo.InvariantCulture);
                case StorageType.ElementId:
                    var id = (ElementId)value;
                    if (id == null) return null;
                    Element referred = Element.Document?.GetElement(id);
                    if (referred == null) return id == ElementId.InvalidElementId ? "<None>" : id.ToString();
                    return referred is ElementType type && Definition is InternalDefinition d
                        && d.BuiltInParameter == BuiltInParameter.ELEM_FAMILY_AND_TYPE_PARAM ? type.FamilyName + ": " + type.Name
                        : referred is ElementType familyType && Definition is InternalDefinition f
                        && f.BuiltInParameter == BuiltInParameter.ELEM_FAMILY_PARAM ? familyType.FamilyName : referred.Name;
                default:
                    return (string)value;
            }
        }

        public bool Set(string value) => StorageType == StorageType.String && SetValue(value);
        public bool Set(int value) => StorageType == StorageType.Integer && SetValue(value);
        public bool Set(double value) => StorageType == StorageType.Double && SetValue(value);
        public bool Set(ElementId value) => StorageType == StorageType.ElementId && value != null && SetValue(value);

        /// <summary>Sets a number from its text as AsValueString gives it; false where the text is no number.</summary>
        public bool SetValueString(string text)
        {
            if (text == null) throw new ArgumentNullException(nameof(text));
            switch (StorageType)
            {
                case StorageType.Integer:
                    if (Definition.ParameterType == ParameterType.YesNo && (text == "Yes" || text == "No"))
                        return SetValue(text == "Yes" ? 1 : 0);
                    return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) && SetValue(i);
                case StorageType.Double:
                    return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) && SetValue(d);
                default:
                    return false;
            }
        }

        bool SetValue(object value)
        {
            if (IsReadOnly) throw new InvalidOperationException("The parameter \"" + Definition.Name + "\" is read-only.");
            if (m_Set != null)
            {
                m_Set(value);
                return true;
            }
            object old = m_Value;
            Element.Document?.Changed(() => m_Value = old);
            m_Value = value;
            return true;
        }

        /// <summary>Stand-in (model loading): sets the value without a transaction, read-only or not.</summary>
        internal void Load(string text)
        {
            object value = text == null ? null : Convert(text, StorageType);
            if (m_Set != null) m_Set(value);
            else m_Value = value;
        }

        internal void MakeShared(Guid guid)
        {
            IsShared = true;
            GUID = guid;
        }

        internal Parameter CopyTo(Element target)
        {
            var copy = new Parameter(target, Definition, StorageType, IsReadOnly, m_Value);
            if (IsShared) copy.MakeShared(GUID);
            return copy;
        }

        static object Convert(object value, StorageType storageType)
        {
            if (!(value is string text)) return value is int n && storageType == StorageType.ElementId ? new ElementId(n) : value;
            switch (storageType)
            {
                case StorageType.Integer: return int.Parse(text, CultureInfo.InvariantCulture);
                case StorageType.Double: return double.Parse(text, CultureInfo.InvariantCulture);
                case StorageType.ElementId: return new ElementId(int.Parse(text, CultureInfo.InvariantCulture));
                default: return text;
            }
        }
    }

    public class ParameterSet : IEnumerable
    {
        readonly List<Parameter> m_Parameters;

        internal ParameterSet(IEnumerable<Parameter> parameters) { m_Parameters = parameters.ToList(); }

        public int Size => m_Parameters.Count;
        public bool IsEmpty => m_Parameters.Count == 0;
        public bool Contains(Parameter parameter) => m_Parameters.Contains(parameter);
        public IEnumerator GetEnumerator() => m_Parameters.GetEnumerator();
    }

    public abstract class Definition
    {
        protected Definition(string name, ParameterType parameterType)
        {
            Name = name;
            ParameterType = parameterType;
        }

        public string Name { get; }
        public ParameterType ParameterType { get; }
        public BuiltInParameterGroup ParameterGroup { get; internal set; } = BuiltInParameterGroup.INVALID;
    }

    /// <summary>The definition of a parameter on an element.</summary>
    public class InternalDefinition : Definition
    {
        internal InternalDefinition(string name, BuiltInParameter builtInParameter, ParameterType parameterType)
            : base(name, parameterType)
        {
            BuiltInParameter = builtInParameter;
        }

        public BuiltInParameter BuiltInParameter { get; }
    }

    /// <summary>A parameter definition of the shared parameter file.</summary>
    public class ExternalDefinition : Definition
    {
        internal ExternalDefinition(string name, ParameterType parameterType, Guid guid, DefinitionGroup group, bool visible, string description)
            : base(name, parameterType)
        {
            GUID = guid;
            OwnerGroup = group;
            Visible = visible;
            Description = description ?? "";
        }

        public Guid GUID { get; }
        public DefinitionGroup OwnerGroup { get; }
        public bool Visible { get; }
        public string Description { get; }
    }

    public class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ParameterType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; set; }
        public ParameterType Type { get; set; }
        public Guid GUID { get; set; } = Guid.Empty;
        public bool Visible { get; set; } = true;
        public string Description { get; set; } = "";
    }

    /// <summary>
    /// The shared parameter file: groups of parameter definitions, read from and written back to the
    /// tab-separated text file that Application.SharedParametersFilename names.
    /// </summary>
    public class DefinitionFile
    {
        internal DefinitionFile(string filename)
        {
            Filename = filename;
            Groups = new DefinitionGroups(this);
            var groupsById = new Dictionary<string, DefinitionGroup>();
            foreach (string line in File.ReadAllLines(filename))
            {
                string[] f = line.Split('\t');
                if (f[0] == "GROUP" && f.Length >= 3)
                    groupsById[f[1]] = Groups.Add(f[2]);
                else if (f[0] == "PARAM" && f.Length >= 6 && groupsById.TryGetValue(f[5], out DefinitionGroup group))
                {
                    Enum.TryParse(f[3], true, out ParameterType type);
                    group.Definitions.Add(new ExternalDefinition(f[2], type == ParameterType.Invalid ? FromFileType(f[3]) : type,
                        Guid.Parse(f[1]), group, f.Length < 7 || f[6] != "0", f.Length > 7 ? f[7] : ""));
                }
            }
        }

        public string Filename { get; }
        public DefinitionGroups Groups { get; }

        static ParameterType FromFileType(string type) => type == "TEXT" ? ParameterType.Text : type == "YESNO" ? ParameterType.YesNo : ParameterType.Invalid;

        static string ToFileType(ParameterType type) => type == ParameterType.Text ? "TEXT" : type == ParameterType.YesNo ? "YESNO" : type.ToString().ToUpperInvariant();

        internal void Save()
        {
            var text = new StringBuilder();
            text.Append("# This is a Revit shared parameter file.\r\n# Do not edit manually.\r\n");
            text.Append("*META\tVERSION\tMINVERSION\r\nMETA\t2\t1\r\n");
            text.Append("*GROUP\tID\tNAME\r\n");
            var groups = Groups.Cast<DefinitionGroup>().ToList();
            for (int i = 0; i < groups.Count; i++)
                text.Append("GROUP\t" + (i + 1) + "\t" + groups[i].Name + "\r\n");
            text.Append("*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE\tDESCRIPTION\tUSERMODIFIABLE\r\n");
            for (int i = 0; i < groups.Count; i++)
                foreach (ExternalDefinition d in groups[i].Definitions)
                    text.Append("PARAM\t" + d.GUID + "\t" + d.Name + "\t" + ToFileType(d.ParameterType) + "\t\t" + (i + 1) + "\t" + (d.Visible ? 1 : 0) + "\t" + d.Description + "\t1\r\n");
            File.WriteAllText(Filename, text.ToString(), Encoding.Unicode);
        }
    }

    public class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        readonly DefinitionFile m_File;
        readonly List<DefinitionGroup> m_Groups = new List<DefinitionGroup>();

        internal DefinitionGroups(DefinitionFile file) { m_File = file; }

        public int Size => m_Groups.Count;
        public bool IsEmpty => m_Groups.Count == 0;
        public DefinitionGroup get_Item(string name) => m_Groups.FirstOrDefault(g => g.Name == name);

        /// <summary>Adds a group to the file and writes the file.</summary>
        public DefinitionGroup Create(string name)
        {
            if (get_Item(name) != null) throw new ArgumentException("A group named \"" + name + "\" exists.", nameof(name));
            var group = Add(name);
            m_File.Save();
            return group;
        }

        internal DefinitionGroup Add(string name)
        {
            var group = new DefinitionGroup(m_File, name);
            m_Groups.Add(group);
            return group;
        }

        public IEnumerator<DefinitionGroup> GetEnumerator() => m_Groups.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class DefinitionGroup
    {
        internal DefinitionGroup(DefinitionFile file, string name)
        {
            Name = name;
            Definitions = new Definitions(file, this);
        }

        public string Name { get; }
        public Definitions Definitions { get; }
    }

    public class Definitions : IEnumerable<Definition>
    {
        readonly DefinitionFile m_File;
        readonly DefinitionGroup m_Group;
        readonly List<Definition> m_Definitions = new List<Definition>();

        internal Definitions(DefinitionFile file, DefinitionGroup group)
        {
            m_File = file;
            m_Group = group;
        }

        public int Size => m_Definitions.Count;
        public bool IsEmpty => m_Definitions.Count == 0;
        public Definition get_Item(string name) => m_Definitions.FirstOrDefault(d => d.Name == name);
        public bool Contains(Definition definition) => m_Definitions.Contains(definition);

        /// <summary>Adds a shared parameter definition to the group and writes the file.</summary>
        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            if (options == null) throw new ArgumentNullException(nameof(options));
            if (get_Item(options.Name) != null) throw new ArgumentException("A definition named \"" + options.Name + "\" exists.", nameof(options));
            var definition = new ExternalDefinition(options.Name, options.Type, options.GUID == Guid.Empty ? Guid.NewGuid() : options.GUID,
                m_Group, options.Visible, options.Description);
            Add(definition);
            m_File.Save();
            return definition;
        }

        internal void Add(Definition definition) => m_Definitions.Add(definition);

        public IEnumerator<Definition> GetEnumerator() => m_Definitions.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class Binding { }

    public abstract class ElementBinding : Binding
    {
        protected ElementBinding(CategorySet categories) { Categories = categories ?? new CategorySet(); }

        public CategorySet Categories { get; set; }
    }

    /// <summary>Binds a parameter to the element types of its categories.</summary>
    public class TypeBinding : ElementBinding
    {
        public TypeBinding() : base(null) { }
        public TypeBinding(CategorySet categories) : base(categories) { }
    }

    /// <summary>Binds a parameter to the elements (instances) of its categories.</summary>
    public class InstanceBinding : ElementBinding
    {
        public InstanceBinding() : base(null) { }
        public InstanceBinding(CategorySet categories) : base(categories) { }
    }

    /// <summary>The document's parameter bindings; a binding adds the parameter to the elements it covers.</summary>
    public class BindingMap : IEnumerable
    {
        readonly Document m_Document;
        readonly List<KeyValuePair<Definition, Binding>> m_Bindings = new List<KeyValuePair<Definition, Binding>>();

        internal BindingMap(Document document) { m_Document = document; }

        public int Size => m_Bindings.Count;
        public bool IsEmpty => m_Bindings.Count == 0;
        public bool Contains(Definition key) => m_Bindings.Any(b => SameDefinition(b.Key, key));
        public Binding get_Item(Definition key) => m_Bindings.FirstOrDefault(b => SameDefinition(b.Key, key)).Value;

        public bool Insert(Definition key, Binding item) => Insert(key, item, BuiltInParameterGroup.PG_DATA);

        /// <summary>False where the definition is bound already or the binding names no category.</summary>
        public bool Insert(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            if (key == null || item == null) throw new ArgumentNullException(key == null ? nameof(key) : nameof(item));
            var elementBinding = item as ElementBinding;
            if (Contains(key) || elementBinding == null || elementBinding.Categories.IsEmpty) return false;
            m_Document.Changed(() => m_Bindings.RemoveAll(b => b.Key == key));
            key.ParameterGroup = parameterGroup;
            m_Bindings.Add(new KeyValuePair<Definition, Binding>(key, item));
            foreach (Element element in m_Document.Elements.ToList())
                if (Covers(item, element)) element.AddBoundParameter(key);
            return true;
        }

        /// <summary>Adds the bound parameters to an element added to the document.</summary>
        internal void Apply(Element element)
        {
            foreach (var binding in m_Bindings)
                if (Covers(binding.Value, element)) element.AddBoundParameter(binding.Key);
        }

        static bool Covers(Binding binding, Element element)
        {
            var elementBinding = (ElementBinding)binding;
            return element.Category != null && elementBinding.Categories.Contains(element.Category)
                && (binding is TypeBinding) == (element is ElementType);
        }

        static bool SameDefinition(Definition a, Definition b) =>
            a == b || (a is ExternalDefinition x && b is ExternalDefinition y && x.GUID == y.GUID);

        public IEnumerator GetEnumerator() => m_Bindings.Select(b => b.Value).GetEnumerator();
    }
}
