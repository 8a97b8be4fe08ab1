// Stand-in for the Revit API's document (Revit is not rebuilt): an in-memory model of elements,
// loaded from a small XML model file (see Load).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        readonly Dictionary<int, Element> m_Elements = new Dictionary<int, Element>();
        int m_NextId = 1000;

        public string PathName { get; set; } = "";
        public string Title { get; set; } = "";

        public IEnumerable<Element> Elements => m_Elements.Values.OrderBy(e => e.Id.IntegerValue);

        /// <summary>Adds an element to the model; an element without an id gets the next free one.</summary>
        public T AddElement<T>(T element) where T : Element
        {
            if (element.Id == null || element.Id.IntegerValue <= 0)
                element.Id = new ElementId(m_NextId);
            m_NextId = Math.Max(m_NextId, element.Id.IntegerValue + 1);
            element.Document = this;
            m_Elements[element.Id.IntegerValue] = element;
            return element;
        }

        public Element GetElement(ElementId id)
        {
            if (id == null) return null;
            m_Elements.TryGetValue(id.IntegerValue, out Element element);
            return element;
        }

        /// <summary>
        /// Loads a model file: a root element with "title", then one "element" per model element with
        /// "id", "class", "name" and child "parameter" entries ("name", "value").
        /// </summary>
        public static Document Load(string path)
        {
            var root = XElement.Load(path);
            var doc = new Document
            {
                PathName = Path.GetFullPath(path),
                Title = (string)root.Attribute("title") ?? Path.GetFileNameWithoutExtension(path),
            };
            foreach (var e in root.Elements("element"))
            {
                var element = doc.AddElement(new Element { Id = new ElementId((int)e.Attribute("id")), Name = (string)e.Attribute("name") });
                foreach (var p in e.Elements("parameter"))
                    element.Parameters.Add(new Parameter(element, (string)p.Attribute("name"), (string)p.Attribute("value")));
            }
            return doc;
        }
    }

    public class ElementId : IEquatable<ElementId>, IComparable<ElementId>
    {
        public ElementId(int id) { IntegerValue = id; }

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
        public Document Document { get; internal set; }
        public ElementId Id { get; set; }
        public virtual string Name { get; set; } = "";
        public List<Parameter> Parameters { get; } = new List<Parameter>();

        public Parameter LookupParameter(string name)
        {
            return Parameters.FirstOrDefault(p => p.Definition.Name == name);
        }
    }

    public class Definition
    {
        public Definition(string name) { Name = name; }
        public string Name { get; }
    }

    public class Parameter
    {
        object m_Value;

        public Parameter(Element element, string name, object value)
        {
            Element = element;
            Definition = new Definition(name);
            m_Value = value;
        }

        public Element Element { get; }
        public Definition Definition { get; }
        public bool IsReadOnly { get; set; }

        public string AsString() => m_Value?.ToString();

        public bool Set(string value)
        {
            if (IsReadOnly) return false;
            m_Value = value;
            return true;
        }
    }

    public class ElementSet : List<Element>
    {
    }

    public class CategorySet
    {
    }
}
