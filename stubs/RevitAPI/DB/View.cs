// Stand-in for the Revit API's views and sheets (Revit is not rebuilt).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        ElementId m_TemplateId = ElementId.InvalidElementId;

        public View()
        {
            AddParameter(BuiltInParameter.VIEW_DISCIPLINE, "Discipline", StorageType.Integer, (int)ViewDiscipline.Architectural);
        }

        public ViewType ViewType { get; private set; } = ViewType.Undefined;
        public bool IsTemplate { get; private set; }

        public ElementId ViewTemplateId
        {
            get { return m_TemplateId; }
            set
            {
                if (value == null || (value != ElementId.InvalidElementId && !(Document.GetElement(value) is View v && v.IsTemplate)))
                    throw new ArgumentException("Not the id of a view template.", nameof(value));
                ElementId old = m_TemplateId;
                Document.Changed(() => m_TemplateId = old);
                m_TemplateId = value;
            }
        }

        protected override IEnumerable<Parameter> LiveParameters()
        {
            foreach (var p in base.LiveParameters()) yield return p;
            if (!(this is ViewSheet))
                yield return Live(BuiltInParameter.VIEW_NAME, "View Name", StorageType.String, () => Name, v => Name = (string)v);
        }

        internal override bool HasGeometry => false;

        // stand-in
        public void SetViewType(ViewType viewType) { ViewType = viewType; }
        public void SetTemplate(bool isTemplate, View template = null)
        {
            IsTemplate = isTemplate;
            m_TemplateId = template?.Id ?? ElementId.InvalidElementId;
        }
    }

    public class View3D : View
    {
        public View3D()
        {
            SetViewType(ViewType.ThreeD);
            get_Parameter(BuiltInParameter.VIEW_DISCIPLINE).Load(((int)ViewDiscipline.Coordination).ToString());
        }
    }

    public class ViewPlan : View
    {
        ElementId m_LevelId = ElementId.InvalidElementId;

        public ViewPlan() { SetViewType(ViewType.FloorPlan); }

        public Level GenLevel => Document?.GetElement(m_LevelId) as Level;

        // stand-in
        public void SetGenLevel(Level level) { m_LevelId = level?.Id ?? ElementId.InvalidElementId; }
    }

    public class ViewSheet : View
    {
        public ViewSheet()
        {
            SetViewType(ViewType.DrawingSheet);
            AddParameter(BuiltInParameter.SHEET_NUMBER, "Sheet Number", StorageType.String, null);
        }

        public string SheetNumber
        {
            get { return get_Parameter(BuiltInParameter.SHEET_NUMBER).AsString(); }
            set
            {
                if (string.IsNullOrEmpty(value) || Document.Elements.OfType<ViewSheet>().Any(s => s != this && s.SheetNumber == value))
                    throw new ArgumentException("The sheet number is empty or in use.", nameof(value));
                get_Parameter(BuiltInParameter.SHEET_NUMBER).Set(value);
            }
        }

        protected override IEnumerable<Parameter> LiveParameters()
        {
            foreach (var p in base.LiveParameters()) yield return p;
            yield return Live(BuiltInParameter.SHEET_NAME, "Sheet Name", StorageType.String, () => Name, v => Name = (string)v);
        }

        /// <summary>A new sheet with the next free number ("A101", "A102", ...); the title block is not modelled.</summary>
        public static ViewSheet Create(Document document, ElementId titleBlockTypeId)
        {
            // Only a null id is rejected, and any other id is ignored, unlike Revit, which throws
            // for an id that is neither a title block type nor InvalidElementId.
            if (titleBlockTypeId == null) throw new ArgumentNullException(nameof(titleBlockTypeId));
            var sheet = new ViewSheet { Name = "Unnamed" };
            int n = 101;
            while (document.Elements.OfType<ViewSheet>().Any(s => s.SheetNumber == "A" + n)) n++;
            sheet.AddParameter(BuiltInParameter.SHEET_NUMBER, "Sheet Number", StorageType.String, "A" + n);
            sheet.SetCategory(document.Settings.Categories.get_Item(BuiltInCategory.OST_Sheets));
            return document.AddCreated(sheet);
        }
    }
}
