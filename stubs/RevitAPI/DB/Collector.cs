// Stand-in for the Revit API's element collector and filters (Revit is not rebuilt): queries over
// the in-memory document's elements, in id order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public abstract class ElementFilter : IDisposable
    {
        public abstract bool PassesFilter(Element element);
        public bool PassesFilter(Document document, ElementId id) => PassesFilter(document.GetElement(id));
        /// <summary>
        /// Does nothing here. In Revit, Dispose releases the native object that stands behind the
        /// filter.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>Passes elements of the class or of a class derived from it.</summary>
    public class ElementClassFilter : ElementFilter
    {
        readonly Type m_Type;
        readonly bool m_Inverted;

        public ElementClassFilter(Type type, bool inverted = false)
        {
            // Any class derived from Element passes this check here, Architecture.Room among them.
            // Revit throws for classes that exist in the API but not in its native object model,
            // and Room is one of those.
            if (type == null || !typeof(Element).IsAssignableFrom(type)) throw new ArgumentException("Not an element class.", nameof(type));
            m_Type = type;
            m_Inverted = inverted;
        }

        public override bool PassesFilter(Element element) => m_Type.IsInstanceOfType(element) != m_Inverted;
    }

    public class ElementCategoryFilter : ElementFilter
    {
        readonly int m_CategoryId;
        readonly bool m_Inverted;

        public ElementCategoryFilter(BuiltInCategory category, bool inverted = false) : this(new ElementId(category), inverted) { }

        public ElementCategoryFilter(ElementId categoryId, bool inverted = false)
        {
            m_CategoryId = categoryId.IntegerValue;
            m_Inverted = inverted;
        }

        public override bool PassesFilter(Element element) => (element.Category?.Id.IntegerValue == m_CategoryId) != m_Inverted;
    }

    /// <summary>Passes element types, or (inverted) all other elements.</summary>
    public class ElementIsElementTypeFilter : ElementFilter
    {
        readonly bool m_Inverted;

        public ElementIsElementTypeFilter(bool inverted = false) { m_Inverted = inverted; }

        public override bool PassesFilter(Element element) => (element is ElementType) != m_Inverted;
    }

    public class ExclusionFilter : ElementFilter
    {
        readonly HashSet<ElementId> m_Ids;

        public ExclusionFilter(ICollection<ElementId> idsToExclude) { m_Ids = new HashSet<ElementId>(idsToExclude); }

        public override bool PassesFilter(Element element) => !m_Ids.Contains(element.Id);
    }

    public class LogicalOrFilter : ElementFilter
    {
        readonly List<ElementFilter> m_Filters;

        public LogicalOrFilter(ElementFilter filter1, ElementFilter filter2) : this(new List<ElementFilter> { filter1, filter2 }) { }
        public LogicalOrFilter(IList<ElementFilter> filters) { m_Filters = filters.ToList(); }

        public override bool PassesFilter(Element element) => m_Filters.Any(f => f.PassesFilter(element));
    }

    public class LogicalAndFilter : ElementFilter
    {
        readonly List<ElementFilter> m_Filters;

        public LogicalAndFilter(ElementFilter filter1, ElementFilter filter2) : this(new List<ElementFilter> { filter1, filter2 }) { }
        public LogicalAndFilter(IList<ElementFilter> filters) { m_Filters = filters.ToList(); }

        public override bool PassesFilter(Element element) => m_Filters.All(f => f.PassesFilter(element));
    }

    /// <summary>
    /// Collects the document's elements (or those visible in a view, or those of a set of ids)
    /// that pass every filter applied. The filter methods narrow this collector and return it.
    /// </summary>
    public class FilteredElementCollector : IEnumerable<Element>, IDisposable
    {
        readonly Document m_Document;
        readonly Func<IEnumerable<Element>> m_Source;
        readonly List<Func<Element, bool>> m_Filters = new List<Func<Element, bool>>();

        public FilteredElementCollector(Document document)
        {
            m_Document = document ?? throw new ArgumentNullException(nameof(document));
            m_Source = () => m_Document.Elements;
        }

        /// <summary>The elements visible in a view: those the view owns, and the placed model
        /// elements (of a plan view's level or of no level, for a plan view).</summary>
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            m_Document = document ?? throw new ArgumentNullException(nameof(document));
            var view = document.GetElement(viewId) as View ?? throw new ArgumentException("Not a view id.", nameof(viewId));
            m_Source = () => m_Document.Elements.Where(e => VisibleIn(e, view));
        }

        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds)
        {
            m_Document = document ?? throw new ArgumentNullException(nameof(document));
            var ids = new HashSet<ElementId>(elementIds);
            m_Source = () => m_Document.Elements.Where(e => ids.Contains(e.Id));
        }

        /// <summary>
        /// Visibility here depends only on ownership, model category and the plan's level. Revit's
        /// view collector also applies the view's crop, view range and visibility settings, so it
        /// can return fewer or other elements.
        /// </summary>
        static bool VisibleIn(Element element, View view)
        {
            if (element is ElementType || element is View || element is Family) return false;
            if (element.OwnerViewId == view.Id) return true;
            if (element.ViewSpecific || element.Category == null || element.Category.CategoryType != CategoryType.Model) return false;
            Level level = (view as ViewPlan)?.GenLevel;
            return level == null || element.LevelId == ElementId.InvalidElementId || element.LevelId == level.Id;
        }

        FilteredElementCollector AddFilter(Func<Element, bool> filter)
        {
            m_Filters.Add(filter);
            return this;
        }

        public FilteredElementCollector OfClass(Type type) => WherePasses(new ElementClassFilter(type));
        public FilteredElementCollector OfCategory(BuiltInCategory category) => WherePasses(new ElementCategoryFilter(category));
        public FilteredElementCollector WhereElementIsElementType() => WherePasses(new ElementIsElementTypeFilter());
        public FilteredElementCollector WhereElementIsNotElementType() => WherePasses(new ElementIsElementTypeFilter(true));
        public FilteredElementCollector WhereElementIsViewIndependent() => AddFilter(e => !e.ViewSpecific);
        public FilteredElementCollector Excluding(ICollection<ElementId> idsToExclude) => WherePasses(new ExclusionFilter(idsToExclude));

        public FilteredElementCollector WherePasses(ElementFilter filter)
        {
            if (filter == null) throw new ArgumentNullException(nameof(filter));
            return AddFilter(filter.PassesFilter);
        }

        /// <summary>
        /// The query runs again on every call. With no filter applied, this stub returns every
        /// source element. Revit instead throws if a collector is iterated before any filter is
        /// applied.
        /// </summary>
        IEnumerable<Element> Results() => m_Source().Where(e => m_Filters.All(f => f(e))).ToList();

        public ICollection<ElementId> ToElementIds() => Results().Select(e => e.Id).ToList();
        public int GetElementCount() => Results().Count();
        public FilteredElementIterator GetElementIterator() => new FilteredElementIterator(Results().ToList());

        public IEnumerator<Element> GetEnumerator() => Results().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }

    public class FilteredElementIterator : IEnumerator<Element>
    {
        readonly List<Element> m_Elements;
        int m_Index = -1;

        internal FilteredElementIterator(List<Element> elements) { m_Elements = elements; }

        public Element Current => m_Index >= 0 && m_Index < m_Elements.Count ? m_Elements[m_Index] : null;
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++m_Index < m_Elements.Count;
        public void Reset() => m_Index = -1;
        public void Dispose() { }
    }
}
