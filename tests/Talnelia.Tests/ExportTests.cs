/*
 * Runs CommandExportImport on a model built in memory and checks how its elements are sorted into
 * tables, what the edit form shows and what the exported workbook holds. Interactive runs go
 * through ExportWithForm, which waits on Application.Idle for the edit form that DoWork shows,
 * runs the test's steps on it and then presses Cancel. ExportWithForm also turns any other dialog,
 * or any exception thrown by the steps, into a failure once DoWork returns. Table counts are read
 * afterwards from the static CommandExportImport.m_TableInfoSet, which holds whatever the last run
 * built. Unattended runs pass a serialized WholeProfile through the journal data and open the
 * resulting .xlsx with ClosedXML. The add-in's startup runs only once per process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ClosedXML.Excel;
using Talnelia.Revit;
using Xunit;
using WinForms = System.Windows.Forms;

namespace Talnelia.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Static, so it stays set for every later instance, including the one AutomationTests
        /// creates only to trigger startup.
        /// </summary>
        static bool s_Started;

        /// <summary>
        /// As the host does: the add-in starts (installed path, log), then a command runs.
        /// </summary>
        public ExportTests()
        {
            if (!s_Started)
            {
                new ShanghaiApp().OnStartup(new UIControlledApplication(new ControlledApplication("2024", "20240101")));
                s_Started = true;
            }
        }

        /// <summary>
        /// Two levels, a phase, two wall types of one family with three walls, a door type, a door in
        /// the first wall and one in no wall.
        /// </summary>
        internal static Document Model()
        {
            var doc = new Document("ExportModel");
            Category Cat(BuiltInCategory c) => doc.Settings.Categories.get_Item(c);
            // Sets the element's category before adding it and returns the element with its own
            // type, so a parameter can be added in the same expression.
            T Add<T>(T e, BuiltInCategory c) where T : Element { e.SetCategory(Cat(c)); return doc.AddElement(e); }
            var phase = Add(new Phase { Name = "New Construction" }, BuiltInCategory.OST_Phases);
            var level1 = Add(new Level { Name = "Level 1" }, BuiltInCategory.OST_Levels);
            Add(new Level { Name = "Level 2" }, BuiltInCategory.OST_Levels);
            var types = new[] { "Generic - 200mm", "Exterior - 300mm" }.Select((name, i) =>
            {
                var t = new WallType { Name = name };
                t.SetFamilyName("Basic Wall");
                // The type marks come from the index: i = 0 gives W1 and i = 1 gives W2.
                Add(t, BuiltInCategory.OST_Walls).AddParameter(BuiltInParameter.ALL_MODEL_TYPE_MARK, "Type Mark", StorageType.String, "W" + (i + 1));
                return t;
            }).ToArray();
            var walls = new[] { "W-01", "W-02", "W-03" }.Select((mark, i) =>
            {
                var w = new Wall();
                // W-01 (i = 0) and W-02 (i = 1) get "Exterior - 300mm", and W-03 (i = 2) gets
                // "Generic - 200mm". The type-column assertions depend on this order.
                w.SetType(types[i == 2 ? 0 : 1]);
                w.SetLevel(level1);
                w.SetPhases(phase);
                Add(w, BuiltInCategory.OST_Walls).AddParameter(BuiltInParameter.ALL_MODEL_MARK, "Mark", StorageType.String, mark);
                return w;
            }).ToArray();
            var family = doc.AddElement(new Family { Name = "Single-Flush" });
            var doorType = new FamilySymbol { Name = "0915 x 2134mm" };
            doorType.SetFamily(family);
            Add(doorType, BuiltInCategory.OST_Doors);
            var door = new FamilyInstance();
            door.SetType(doorType);
            door.SetHost(walls[0]);
            door.SetLevel(level1);
            door.SetPhases(phase);
            Add(door, BuiltInCategory.OST_Doors).AddParameter(BuiltInParameter.ALL_MODEL_MARK, "Mark", StorageType.String, "D-01");
            // This door has a type and a level but no host, no phase and no mark, so it takes part
            // in the level table but not in the door-wall or phase tables.
            var freeDoor = new FamilyInstance();
            freeDoor.SetType(doorType);
            freeDoor.SetLevel(level1);
            Add(freeDoor, BuiltInCategory.OST_Doors);
            return doc;
        }

        internal static ExternalCommandData CommandData(Document doc)
        {
            var app = new UIApplication(new Application(new ControlledApplication("2024", "20240101"), "tester"));
            // The command reads the model from the active UI document, so it is set before the
            // command data is built.
            app.ActiveUIDocument = new UIDocument(doc);
            return new ExternalCommandData(app);
        }

        /// <summary>
        /// Reads non-public instance fields only. A wrong name gives a null FieldInfo, which throws
        /// on GetValue.
        /// </summary>
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        static void Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);

        /// <summary>
        /// Runs the export command on the model with the edit form shown, as the program does; the
        /// steps drive the form once it is up, then close it.
        /// </summary>
        static void ExportWithForm(Document doc, Action<DbEditForm> steps)
        {
            // Exceptions thrown inside the Idle handler are stored here instead of escaping into
            // the message loop. They are rethrown after DoWork returns.
            Exception failure = null;
            EventHandler idle = null;
            // Declared as null first so that the lambda can refer to itself and unsubscribe.
            idle = (sender, e) =>
            {
                var form = WinForms.Application.OpenForms.OfType<DbEditForm>().FirstOrDefault();
                // Idle fires repeatedly while DoWork is running, so the handler simply returns
                // until the edit form exists and is visible.
                if (form == null || !form.Visible) return;
                // Unsubscribes before the steps run, because the steps may pump messages and raise
                // Idle again, which would run them a second time.
                WinForms.Application.Idle -= idle;
                try { steps(form); }
                catch (Exception ex) { failure = ex; }
                // Cancel is pressed even after the steps have failed, so that the form closes and
                // DoWork can return.
                Field<WinForms.Button>(form, "cancelButton").PerformClick();
            };
            WinForms.Application.Idle += idle;
            // A message box on the way fails the test instead of waiting for a click.
            EventHandler closer = (sender, e) =>
            {
                // ToList copies the set of open forms, since closing a form changes OpenForms
                // during the loop. The edit form and the progress form are expected and are left
                // open.
                foreach (var f in WinForms.Application.OpenForms.Cast<WinForms.Form>().Where(f => f.Visible && !(f is DbEditForm) && !(f is ProgressForm)).ToList())
                {
                    // Only the first failure is kept. A box without a msgbox_text field adds null
                    // to the message instead of throwing.
                    failure = failure ?? new Exception("Dialog: " + f.Text + " " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f));
                    f.Close();
                }
            };
            WinForms.Application.Idle += closer;
            CommandExportImport.m_LogFile = ShanghaiApp.LogFile;
            string message = "";
            bool saveBack = false;
            new CommandExportImport(importOnly: false).DoWork(CommandData(doc), ShanghaiApp.InstalledPath(), ref message,
                exporting: true, "", ref saveBack);
            // Application.Idle is a static event, so both handlers are removed before a later test
            // runs.
            WinForms.Application.Idle -= idle;
            WinForms.Application.Idle -= closer;
            if (failure != null) throw new Exception("Driving the form failed", failure);
            Assert.True(message == "", message);
        }

        static List<string> TableNodes(DbEditForm form) =>
            Field<WinForms.TreeView>(form, "treeViewTables").Nodes.Cast<WinForms.TreeNode>().Select(n => n.Text).ToList();

        /// <summary>
        /// Reads the number of elements in the table as the last DoWork left it. It throws if that
        /// run built no table with this id.
        /// </summary>
        static int Listed(string tableId) => CommandExportImport.m_TableInfoSet[tableId].ObjectList.Elements.Size;

        [Fact]
        public void ChoosingTheWholeProjectSortsItsElementsIntoTables()
        {
            List<string> tables = null;
            ExportWithForm(Model(), form =>
            {
                Field<WinForms.CheckBox>(form, "checkBoxExportProject").Checked = true;
                Field<WinForms.CheckBox>(form, "checkBoxIncludeElementType").Checked = true;
                Field<WinForms.TabControl>(form, "tabSelections").SelectedIndex = 1;
                tables = TableNodes(form);
            });
            // Sorted with the ordinal comparer, so that the expected order does not depend on the
            // tree's own order or on the culture.
            Assert.Equal(new[] { "CST_ElementLevel", "CST_ElementPhase", "OST_Doors_INSTANCE", "OST_Doors_OST_Walls", "OST_Doors_SYMBOL",
                "OST_Walls_INSTANCE", "OST_Walls_SYMBOL" }, tables.OrderBy(t => t, StringComparer.Ordinal));
            Assert.Equal(3, Listed("OST_Walls_INSTANCE"));
            Assert.Equal(2, Listed("OST_Walls_SYMBOL"));
            Assert.Equal(2, Listed("OST_Doors_INSTANCE"));
            // Only the door in a wall pairs with its host; only elements on a level pair with it.
            Assert.Equal(1, Listed("OST_Doors_OST_Walls"));
            // Five elements have a level: the three walls and the two doors. Four have a phase:
            // the three walls and the hosted door.
            Assert.Equal(5, Listed("CST_ElementLevel"));
            Assert.Equal(4, Listed("CST_ElementPhase"));
        }

        [Fact]
        public void NonModelScopeSortsOnlyWhatHasNoGeometry()
        {
            List<string> tables = null;
            ExportWithForm(Model(), form =>
            {
                Field<WinForms.CheckBox>(form, "checkBoxIncludeOtherNonModel").Checked = true;
                Field<WinForms.TabControl>(form, "tabSelections").SelectedIndex = 1;
                tables = TableNodes(form);
            });
            Assert.Contains("OST_Levels_INSTANCE", tables);
            Assert.DoesNotContain("OST_Walls_INSTANCE", tables);
            // Types are sorted too but listed only when types are asked for.
            Assert.DoesNotContain("OST_Walls_SYMBOL", tables);
            // Two levels and one phase come from Model. No walls are counted because walls have
            // geometry.
            Assert.Equal(2, Listed("OST_Levels_INSTANCE"));
            Assert.Equal(1, Listed("OST_Phases_INSTANCE"));
            Assert.Equal(2, Listed("OST_Walls_SYMBOL"));
            Assert.Equal(0, Listed("OST_Walls_INSTANCE"));
        }

        [Fact]
        public void SelectingATableShowsItsRowsWithTypesToChooseFrom()
        {
            WinForms.DataGridView grid = null;
            ExportWithForm(Model(), form =>
            {
                Field<WinForms.CheckBox>(form, "checkBoxExportProject").Checked = true;
                Field<WinForms.TabControl>(form, "tabSelections").SelectedIndex = 1;
                var tree = Field<WinForms.TreeView>(form, "treeViewTables");
                var walls = tree.Nodes.Cast<WinForms.TreeNode>().First(n => n.Text == "OST_Walls_INSTANCE");
                walls.Checked = true;
                // Checking one table is enough to enable OK.
                Assert.True(Field<WinForms.Button>(form, "okButton").Enabled);
                tree.SelectedNode = walls;
                // Calls the selection handler directly with the walls node, which fills the table
                // grid.
                Call(form, "treeViewTables_AfterSelect", tree, new WinForms.TreeViewEventArgs(walls, WinForms.TreeViewAction.ByMouse));
                grid = Field<WinForms.DataGridView>(form, "tableDataGridView");
                Assert.Equal(new[] { "W-01", "W-02", "W-03" }, grid.Rows.Cast<WinForms.DataGridViewRow>()
                    .Select(r => r.Cells["ColN_BP_ALL_MODEL_MARK"].Value.ToString()));
                var typeColumn = Assert.IsType<WinForms.DataGridViewComboBoxColumn>(grid.Columns["ColN_BP_ELEM_TYPE_PARAM"]);
                Assert.Equal(new[] { "Exterior - 300mm", "Generic - 200mm" }, ((IEnumerable<string>)typeColumn.DataSource).OrderBy(n => n));
                // Row 0 is W-01, which uses "Exterior - 300mm" in Model.
                Assert.Equal("Exterior - 300mm", grid.Rows[0].Cells["ColN_BP_ELEM_TYPE_PARAM"].Value);
                var idNode = walls.Nodes.Cast<WinForms.TreeNode>().First(n => n.Text == "Id");
                // The Id column cannot be unchecked: the node is still checked after being set to
                // false.
                idNode.Checked = false;
                Assert.True(idNode.Checked);
            });
        }

        [Fact]
        public void ATablesColumnNodesFollowItsColumns()
        {
            List<string> columns = null;
            ExportWithForm(Model(), form =>
            {
                Field<WinForms.CheckBox>(form, "checkBoxExportProject").Checked = true;
                Field<WinForms.TabControl>(form, "tabSelections").SelectedIndex = 1;
                var tree = Field<WinForms.TreeView>(form, "treeViewTables");
                var walls = tree.Nodes.Cast<WinForms.TreeNode>().First(n => n.Text == "OST_Walls_INSTANCE");
                Call(form, "treeViewTables_AfterSelect", tree, new WinForms.TreeViewEventArgs(walls, WinForms.TreeViewAction.ByMouse));
                columns = walls.Nodes.Cast<WinForms.TreeNode>().Select(n => n.Text).ToList();
            });
            // The column nodes must list the table's columns by name and in the same order.
            Assert.Equal(CommandExportImport.m_TableInfoSet["OST_Walls_INSTANCE"].Select(c => c.Name), columns);
        }

        [Fact]
        public void UnattendedExportWritesASheetPerSelectedTable()
        {
            var folder = Path.Combine(Path.GetTempPath(), "core-export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var profile = Path.Combine(folder, "walls.xml");
            // Wall types with no column chosen: only the required ones are written.
            var wholeProfile = new WholeProfile(-1, false, true, true, false)
            {
                Tables = new List<TableProfile>
                {
                    new TableProfile("OST_Walls_INSTANCE", true, "", "") { Columns = new List<string> { "ColN_BP_ELEM_TYPE_PARAM", "ColN_BP_WALL_USER_HEIGHT_PARAM" } },
                    new TableProfile("OST_Walls_SYMBOL", true, "", "") { Columns = new List<string>() },
                },
            };
            using (var stream = File.Create(profile))
                new XmlSerializer(typeof(WholeProfile)).Serialize(stream, wholeProfile);

            var commandData = CommandData(Model());
            // Supplying the profile and the destination folder through the journal data, together
            // with the journal text below, makes the run unattended with no form.
            commandData.JournalData[Config.ExportProfile] = profile;
            commandData.JournalData[Config.ExportDestinationFolder] = folder;
            CommandExportImport.m_LogFile = ShanghaiApp.LogFile;
            string message = "";
            bool saveBack = false;
            var result = new CommandExportImport(importOnly: false).DoWork(commandData, ShanghaiApp.InstalledPath(), ref message,
                exporting: true, "Export/import from profile", ref saveBack);

            Assert.True(message == "", message);
            Assert.Equal(Result.Succeeded, result);
            using (var book = new XLWorkbook(Directory.GetFiles(folder, "*.xlsx").Single()))
            try
            {
                Assert.Equal(new[] { "OST_Walls_INSTANCE", "OST_Walls_SYMBOL" },
                    book.Worksheets.Where(w => w.Visibility == XLWorksheetVisibility.Visible).Select(w => w.Name).OrderBy(n => n));
                var walls = book.Worksheet("OST_Walls_INSTANCE");
                // The wall sheet has Id, then the two profile columns, then the Mark column, which
                // is written although the profile does not list it.
                Assert.Equal(new[] { "Id", "ColN_BP_ELEM_TYPE_PARAM", "ColN_BP_WALL_USER_HEIGHT_PARAM", "ColN_BP_ALL_MODEL_MARK" }, walls.Row(1).CellsUsed().Select(c => c.GetString()));
                // The data starts at row 3: Range(3, 3) covers rows 3, 4 and 5.
                Assert.Equal(new[] { "W-01", "W-02", "W-03" }, Enumerable.Range(3, 3).Select(r => walls.Cell(r, 4).GetString()));
                // The walls have no user height parameter: that column is read-only, its blank cells locked.
                Assert.All(Enumerable.Range(3, 3), r => Assert.True(walls.Cell(r, 3).IsEmpty() && walls.Cell(r, 3).Style.Protection.Locked));
                // The type column shows the type's name, chosen from the type table's list.
                Assert.Equal(new[] { "Exterior - 300mm", "Exterior - 300mm", "Generic - 200mm" }, Enumerable.Range(3, 3).Select(r => walls.Cell(r, 2).GetString()));
                // The type table is also given a defined name in the workbook.
                Assert.True(book.DefinedNames.Contains("OST_Walls_SYMBOL"));
                var types = book.Worksheet("OST_Walls_SYMBOL");
                Assert.Equal(new[] { "Id", "Name" }, types.Row(1).CellsUsed().Select(c => c.GetString()));
                // The types are listed in the order they were added to the model: Generic first,
                // then Exterior.
                Assert.Equal(new[] { "Generic - 200mm", "Exterior - 300mm" }, Enumerable.Range(3, 2).Select(r => types.Cell(r, 2).GetString()));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AnEditableBooleanColumnOffersBothItsValues()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bool-export-" + Guid.NewGuid().ToString("N"))).FullName;
            // The table set is built straight from the model, without running the command or
            // showing the form.
            var walls = new TableInfoSet(Model()).GetTableInfoByName("OST_Walls_INSTANCE");
            var flag = new CustomColumnInfo("Flag", DataType.BOOLEAN);
            // Clearing the final read-only flag makes the column editable, which is what gives it
            // a validation list.
            flag.SetReadonlyFinal(false);
            walls.Add(flag);
            var excelType = typeof(TableInfo).Assembly.GetType("Talnelia.Revit.MyExcel");
            // MyExcel is found by name and created by reflection with a file name and the output
            // folder. Run reaches only its public instance methods.
            var excel = Activator.CreateInstance(excelType, "flags.xml", folder);
            void Run(string name, params object[] args) => excelType.GetMethod(name).Invoke(excel, args);
            Run("OpenWorkbookTemplate");
            Run("NewSheet", walls);
            Run("SetValidation", walls, 1);
            Run("SaveBook", "guid", "Flags", "Flags.rvt", "2024");
            try
            {
                using (var book = new XLWorkbook(Directory.GetFiles(folder, "*.xlsx").Single()))
                {
                    var sheet = book.Worksheet("OST_Walls_INSTANCE");
                    // Finds the Flag column by its header in row 1 rather than by a fixed
                    // position.
                    var column = sheet.Row(1).CellsUsed().First(c => c.GetString() == "Flag").Address.ColumnNumber;
                    // The values the export writes for a boolean and the import takes back.
                    Assert.Equal(new[] { "NA_True", "NA_False" }, sheet.Cell(3, column).GetDataValidation().Value.Trim('"').Split(','));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
