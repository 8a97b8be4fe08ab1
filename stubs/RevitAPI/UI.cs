// Stand-in for the Revit API's UI part (RevitAPIUI.dll): Revit is the host program and is not rebuilt.
// It keeps the ribbon that an add-in builds in memory, so that a host can list it, and holds
// the active document for commands.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalCommandAvailability
    {
        bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories);
    }

    public class UIControlledApplication
    {
        readonly List<RibbonPanel> m_Panels = new List<RibbonPanel>();

        public UIControlledApplication(ApplicationServices.ControlledApplication application)
        {
            ControlledApplication = application;
        }

        public ApplicationServices.ControlledApplication ControlledApplication { get; }

        /// <summary>Tab names in the order they were created.</summary>
        public List<string> Tabs { get; } = new List<string>();

        public void CreateRibbonTab(string tabName)
        {
            if (Tabs.Contains(tabName))
                throw new ArgumentException("A tab with this name already exists: " + tabName);
            Tabs.Add(tabName);
        }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (!Tabs.Contains(tabName))
                throw new ArgumentException("No tab with this name: " + tabName);
            // A second panel with the same name on the same tab is accepted here, unlike Revit,
            // which throws for a duplicate panel name.
            var panel = new RibbonPanel(tabName, panelName);
            m_Panels.Add(panel);
            return panel;
        }

        public List<RibbonPanel> GetRibbonPanels()
        {
            // Returns the panels of every tab created through this object, unlike Revit, whose
            // parameterless overload lists only the Add-Ins tab's panels.
            return new List<RibbonPanel>(m_Panels);
        }
    }

    public class RibbonPanel
    {
        internal RibbonPanel(string tabName, string name)
        {
            TabName = tabName;
            Name = name;
            Title = name;
        }

        public string TabName { get; }
        public string Name { get; }
        public string Title { get; set; }
        public List<RibbonItem> Items { get; } = new List<RibbonItem>();

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            // Any item data other than PushButtonData fails this cast with InvalidCastException,
            // whereas Revit builds the matching item type.
            var item = new PushButton((PushButtonData)itemData);
            Items.Add(item);
            return item;
        }
    }

    public enum ContextualHelpType { None, Url, ChmFile, ContextId }

    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath)
        {
            HelpType = helpType;
            HelpPath = helpPath;
        }

        public ContextualHelpType HelpType { get; }
        public string HelpPath { get; }
    }

    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string ToolTip { get; set; }
        public ContextualHelp ContextualHelp { get; private set; }

        public void SetContextualHelp(ContextualHelp contextualHelp)
        {
            ContextualHelp = contextualHelp;
        }
    }

    public abstract class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text, string assemblyName, string className) : base(name)
        {
            Text = text;
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string Text { get; set; }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        public string AvailabilityClassName { get; set; }
        public System.Windows.Media.ImageSource LargeImage { get; set; }
        public System.Windows.Media.ImageSource Image { get; set; }
    }

    public class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className)
            : base(name, text, assemblyName, className)
        {
        }
    }

    public abstract class RibbonItem
    {
        public string Name { get; protected set; }
        public string ItemText { get; set; }
        public string ToolTip { get; set; }
    }

    public class PushButton : RibbonItem
    {
        internal PushButton(PushButtonData data)
        {
            Name = data.Name;
            ItemText = data.Text;
            ToolTip = data.ToolTip;
            AssemblyName = data.AssemblyName;
            ClassName = data.ClassName;
            AvailabilityClassName = data.AvailabilityClassName;
        }

        public string AssemblyName { get; }
        public string ClassName { get; }
        public string AvailabilityClassName { get; }
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application)
        {
            Application = application;
        }

        public UIApplication Application { get; }
        public IDictionary<string, string> JournalData { get; } = new Dictionary<string, string>();
    }

    public class UIApplication
    {
        public UIApplication(ApplicationServices.Application application)
        {
            Application = application;
        }

        public ApplicationServices.Application Application { get; }
        /// <summary>
        /// Settable here so a host can supply the document, unlike Revit, where this property is
        /// read-only.
        /// </summary>
        public UIDocument ActiveUIDocument { get; set; }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
        public Selection.Selection Selection { get; } = new Selection.Selection();

        public View ActiveView
        {
            get { return Document.ActiveView; }
            set { Document.ActiveView = value ?? throw new ArgumentNullException(nameof(value)); }
        }

        /// <summary>
        /// After the argument check nothing happens, unlike Revit, which zooms the active view to
        /// the elements.
        /// </summary>
        public void ShowElements(ICollection<ElementId> elementIds)
        {
            if (elementIds == null || elementIds.Count == 0)
                throw new ArgumentException("No element to show.", nameof(elementIds));
        }
    }

    public enum TaskDialogResult { None = 0, Ok = 1, Cancel = 2, Yes = 6, No = 7, Close = 8 }

    /// <summary>Revit's message dialog; the stand-in writes the message to the console.</summary>
    public class TaskDialog
    {
        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            Console.WriteLine("[TaskDialog] " + title + ": " + mainInstruction);
            return TaskDialogResult.Ok;
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
        public void SetElementIds(ICollection<ElementId> elementIds)
        {
            // The ids are checked for null and then dropped, unlike Revit, which makes them the
            // current selection.
            if (elementIds == null) throw new ArgumentNullException(nameof(elementIds));
        }
    }
}
