/*
 * Drives the export/import command end to end against a model from ExportTests: a workbook is
 * exported unattended from an XML profile, edited with ClosedXML, imported back, and the model,
 * the edit form's grid and the HTML report are checked. The command's forms are answered from the
 * WinForms Idle event by a list of answer functions, which reach the forms' private controls
 * through reflection. Each test instance has its own temporary folder, made in the constructor and
 * deleted in Dispose. The profile, workbook and report all live there, so one export per test
 * leaves exactly one workbook to find.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ClosedXML.Excel;
using Talnelia.Revit;
using Xunit;
using WinForms = System.Windows.Forms;

namespace Talnelia.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test and disposes it afterwards, so every test gets a
    /// fresh folder.
    /// </summary>
    public class ImportTests : IDisposable
    {
        /// <summary>
        /// A new GUID in the "N" format (32 hex digits, no hyphens) keeps the folders of different
        /// tests apart.
        /// </summary>
        readonly string m_Folder = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The add-in starts once, as the export tests start it.
        /// </summary>
        public ImportTests()
        {
            // The instance is dropped at once; only its constructor's work is wanted.
            new ExportTests();
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            // The recursive delete removes the profile, the workbook and the report together.
            Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// Import answers the save dialog with this path and ReportCells reads it; a test that
        /// checks File.Exists on it learns whether an import got as far as the report.
        /// </summary>
        string Report => Path.Combine(m_Folder, "report.html");

        /// <summary>
        /// Walks up from the runtime type, because GetField with NonPublic finds only fields
        /// declared on that exact type, not private ones of a base class. It returns default(T),
        /// null for these reference types, when no type has the field, and the cast throws when the
        /// field's type does not fit T.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            for (var type = o.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null) return (T)field.GetValue(o);
            }
            return default(T);
        }

        /// <summary>
        /// Runs the command as the host does; each form it opens is taken by the first answer that
        /// takes it (a file dialog, a message box, the edit form). A form none takes fails the test.
        /// </summary>
        static string Run(ExternalCommandData commandData, bool exporting, params Func<WinForms.Form, bool>[] answers)
        {
            // Only the first exception is kept; the ?? below drops later ones.
            Exception failure = null;
            // HashSet.Add is false for a form already seen, so each form is answered once, even if
            // it stays open over many idle events.
            var answered = new HashSet<WinForms.Form>();
            // The handler runs on the UI message loop while the command waits inside its forms,
            // which is what lets the test reach each form as it is shown.
            EventHandler idle = (sender, e) =>
            {
                // ToList copies the forms before any answer runs, since an answer closes forms and
                // changes OpenForms. Hidden forms are not yet ready, and a ProgressForm is left
                // alone so it needs no answer.
                foreach (var form in WinForms.Application.OpenForms.Cast<WinForms.Form>()
                    .Where(f => f.Visible && !(f is ProgressForm) && answered.Add(f)).ToList())
                {
                    try
                    {
                        // Answers are tried in order and Any stops at the first that returns true;
                        // each returns false for a form it does not know. A null message text adds
                        // nothing to the concatenation.
                        if (!answers.Any(answer => answer(form))) throw new Exception("Unanswered: " + form.Text + " " + Field<string>(form, "msgbox_text"));
                    }
                    catch (Exception ex)
                    {
                        // The exception cannot leave the Idle handler into the test, so it is kept
                        // and the form closed, letting the command go on and return before the
                        // failure is thrown below.
                        failure = failure ?? ex;
                        form.Close();
                    }
                }
            };
            WinForms.Application.Idle += idle;
            // The log file must be set before DoWork runs.
            CommandExportImport.m_LogFile = ShanghaiApp.LogFile;
            string message = "";
            bool saveBack = false;
            try
            {
                // The profile name is passed only on an export; saveBack is returned through ref
                // but is not used here.
                new CommandExportImport(importOnly: !exporting).DoWork(commandData, ShanghaiApp.InstalledPath(), ref message,
                    exporting, exporting ? "Export/import from profile" : "", ref saveBack);
            }
            finally
            {
                // Unhooked in finally, so a later Run never gets this handler and its answers,
                // even when the command throws.
                WinForms.Application.Idle -= idle;
            }
            // The first form failure becomes the inner exception.
            if (failure != null) throw new Exception("Driving the forms failed", failure);
            return message;
        }

        /// <summary>
        /// The file dialog's own controls: the name typed and Open or Save pressed, or Cancel for none.
        /// </summary>
        static Func<WinForms.Form, bool> FileDialog<T>(string path) where T : WinForms.FileDialog => form =>
        {
            // The dialog form's "owner" field holds the FileDialog; the as-cast gives null both
            // for other forms and for the other kind of dialog, so an open answer never takes a
            // save dialog.
            var dialog = Field<object>(form, "owner") as T;
            if (dialog == null) return false;
            // A null path answers by cancelling, which EditProject uses so that no workbook is
            // written.
            if (path == null) Field<WinForms.Button>(dialog, "cancelButton").PerformClick();
            else
            {
                // The name is typed first so that pressing the button afterwards picks it up.
                Field<WinForms.ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<WinForms.Button>(dialog, "openSaveButton").PerformClick();
            }
            return true;
        };

        /// <summary>
        /// Takes a form only when its type is MessageBoxForm and it has a button with exactly that
        /// text. Each message taken is added to texts, so a test can count the boxes that were
        /// shown.
        /// </summary>
        static Func<WinForms.Form, bool> MessageBox(string button, List<string> texts) => form =>
        {
            var answer = form.Controls.OfType<WinForms.Button>().FirstOrDefault(b => b.Text == button);
            if (form.GetType().Name != "MessageBoxForm" || answer == null) return false;
            texts.Add(Field<string>(form, "msgbox_text"));
            answer.PerformClick();
            return true;
        };

        static Func<WinForms.Form, bool> EditForm(Action<DbEditForm> steps) => form =>
        {
            // The steps run before the save button is pressed, so every grid edit has to be
            // finished inside them.
            if (!(form is DbEditForm)) return false;
            steps((DbEditForm)form);
            Field<WinForms.Button>(form, "buttonSaveSelectedTablesToRevit").PerformClick();
            return true;
        };

        /// <summary>
        /// An unattended export of the given tables; by default the walls (type and mark) and their
        /// types (family and type mark).
        /// </summary>
        string ExportWorkbook(Document doc, params TableProfile[] tables)
        {
            // The same profile name is used on each call, so a second export would overwrite it.
            var profile = Path.Combine(m_Folder, "walls.xml");
            var wholeProfile = new WholeProfile(-1, false, true, true, false)
            {
                Tables = tables.Length > 0 ? tables.ToList() : new List<TableProfile>
                {
                    new TableProfile("OST_Walls_INSTANCE", true, "", "") { Columns = new List<string> { "ColN_BP_ELEM_TYPE_PARAM" } },
                    new TableProfile("OST_Walls_SYMBOL", true, "", "") { Columns = new List<string> { "Family Name", "ColN_BP_ALL_MODEL_TYPE_MARK" } },
                },
            };
            // The command reads the profile back by its path from the journal data.
            using (var stream = File.Create(profile))
                new XmlSerializer(typeof(WholeProfile)).Serialize(stream, wholeProfile);
            var commandData = ExportTests.CommandData(doc);
            // The profile and destination come from the journal data, so the export shows no
            // dialog; Run gets no answers, so any form shown fails the test.
            commandData.JournalData[Config.ExportProfile] = profile;
            commandData.JournalData[Config.ExportDestinationFolder] = m_Folder;
            // An empty message means the export succeeded.
            Assert.Equal("", Run(commandData, true));
            // Single throws unless exactly one workbook is in the folder, which holds only while
            // each test exports once.
            return Directory.GetFiles(m_Folder, "*.xlsx").Single();
        }

        /// <summary>
        /// Edits the workbook as a user does in Excel: cells by their row and column name.
        /// </summary>
        static void EditWorkbook(string path, Action<Func<string, int, string, IXLCell>> edits)
        {
            using (var book = new XLWorkbook(path))
            {
                // A column is found by its header text in row 1. For example,
                // cell("OST_Walls_SYMBOL", 5, "Name") finds the "Name" header and returns the cell
                // in row 5 below it. First throws when no header matches.
                edits((sheet, row, column) => book.Worksheet(sheet).Cell(row,
                    book.Worksheet(sheet).Row(1).CellsUsed().First(c => c.GetString() == column).Address.ColumnNumber));
                // Saved back to the same path the import then opens.
                book.Save();
            }
        }

        /// <summary>
        /// Imports the workbook: it is opened, the edit form saves every table back and the report is
        /// saved. The report is then opened by the program for its type: under Mono, with none, that
        /// throws and the command's message tells so.
        /// </summary>
        void Import(Document doc, string workbook, Action<DbEditForm> steps = null)
        {
            // The open dialog gets the workbook, the edit form runs the steps and saves, and the
            // save dialog gets the report path.
            var message = Run(ExportTests.CommandData(doc), false, FileDialog<WinForms.OpenFileDialog>(workbook),
                EditForm(steps ?? (form => { })), FileDialog<WinForms.SaveFileDialog>(Report));
            // Passes on an empty message or one carrying the stack trace from Process.Start.
            Assert.True(message == "" || message.Contains("at System.Diagnostics.Process.Start ()"), message);
        }

        /// <summary>
        /// The report's state and value pairs.
        /// </summary>
        List<string> ReportCells() =>
            Regex.Matches(File.ReadAllText(Report), "<td[^>]*>([^<]*)</td><td>([^<]*)</td>").Cast<Match>()
                .Select(m => m.Groups[1].Value + ": " + m.Groups[2].Value).ToList();

        /// <summary>
        /// Checks the table and selects it, as a click on its node does.
        /// </summary>
        static void SelectTable(DbEditForm form, string table)
        {
            // Checked is set first, so the handler already sees the table as chosen.
            var tree = Field<WinForms.TreeView>(form, "treeViewTables");
            var node = tree.Nodes.Cast<WinForms.TreeNode>().First(n => n.Text == table);
            node.Checked = true;
            tree.SelectedNode = node;
            // The private handler is called directly with a mouse action, so it runs as it does
            // for a click, whatever the tree raises for a selection made in code.
            form.GetType().GetMethod("treeViewTables_AfterSelect", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { tree, new WinForms.TreeViewEventArgs(node, WinForms.TreeViewAction.ByMouse) });
        }

        /// <summary>
        /// Types the text into the cell, as a user does.
        /// </summary>
        static void Enter(WinForms.DataGridView grid, int row, string column, string text)
        {
            // Moving the current cell, opening its editor, setting the editor's text and ending
            // the edit commits the text the way typing does. BeginEdit(false) does not select the
            // cell's text first.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(false);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>
        /// Gives null when no wall has the mark; an unset mark does not match any name given.
        /// </summary>
        static Element Wall(Document doc, string mark) =>
            new FilteredElementCollector(doc).OfClass(typeof(Wall)).FirstOrDefault(w => w.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString() == mark);

        /// <summary>
        /// The order of the names is not fixed, so tests sort them before comparing.
        /// </summary>
        static List<string> WallTypes(Document doc) =>
            new FilteredElementCollector(doc).OfClass(typeof(WallType)).Select(t => t.Name).ToList();

        static string ImportFlag(string workbook)
        {
            // Reads D4 of the last sheet: "True" after a finished import and "False" when it was
            // refused. A later test clears D1 of the same sheet.
            using (var book = new XLWorkbook(workbook))
                return book.Worksheets.Last().Cell(4, 4).GetString();
        }

        [Fact]
        public void AnEditedWorkbookChangesTheModelAndTheReportSaysSo()
        {
            var doc = ExportTests.Model();
            var workbook = ExportWorkbook(doc);
            EditWorkbook(workbook, cell =>
            {
                // Row 3 of the wall sheet is W-01, so its mark changes; row 4 is W-02, which is
                // moved to Generic - 200mm.
                cell("OST_Walls_INSTANCE", 3, "ColN_BP_ALL_MODEL_MARK").Value = "W-01a";
                cell("OST_Walls_INSTANCE", 4, "ColN_BP_ELEM_TYPE_PARAM").Value = "Generic - 200mm";
                cell("OST_Walls_SYMBOL", 4, "Name").Value = "Exterior - 350mm";
                // Row 5 lies below the existing types, so these values make a new type with its
                // family and type mark.
                cell("OST_Walls_SYMBOL", 5, "Name").Value = "Generic - 150mm";
                cell("OST_Walls_SYMBOL", 5, "Family Name").Value = "Basic Wall";
                cell("OST_Walls_SYMBOL", 5, "ColN_BP_ALL_MODEL_TYPE_MARK").Value = "W3";
            });
            List<string> marks = null;
            Import(doc, workbook, form =>
            {
                // Selecting a table loads its sheet into the grid.
                SelectTable(form, "OST_Walls_INSTANCE");
                // Reads the marks from the grid after the sheet is loaded, before the form saves.
                marks = Field<WinForms.DataGridView>(form, "tableDataGridView").Rows.Cast<WinForms.DataGridViewRow>()
                    .Select(r => r.Cells["ColN_BP_ALL_MODEL_MARK"].Value.ToString()).ToList();
            });

            Assert.Equal(new[] { "W-01a", "W-02", "W-03" }, marks);
            Assert.NotNull(Wall(doc, "W-01a"));
            Assert.Equal("Generic - 200mm", doc.GetElement(Wall(doc, "W-02").GetTypeId()).Name);
            Assert.Equal(new[] { "Exterior - 350mm", "Generic - 150mm", "Generic - 200mm" }, WallTypes(doc).OrderBy(n => n));
            var newType = new FilteredElementCollector(doc).OfClass(typeof(WallType)).First(t => t.Name == "Generic - 150mm");
            Assert.Equal("W3", newType.get_Parameter(BuiltInParameter.ALL_MODEL_TYPE_MARK).AsString());
            var cells = ReportCells();
            Assert.Contains("Success: W-01a", cells);
            Assert.Contains("Success: Generic - 200mm", cells);
            Assert.Contains("Success: Exterior - 350mm", cells);
            // Changed rows report "Success" and the added row reports that it was inserted.
            Assert.Contains("Row inserted as new element: Generic - 150mm", cells);
            Assert.Equal("True", ImportFlag(workbook));
        }

        [Fact]
        public void AnotherProjectsWorkbookIsRefusedWhenTheOverrideIsDeclined()
        {
            // Exported from one model but imported into another, whose project id is changed
            // below.
            var workbook = ExportWorkbook(ExportTests.Model());
            EditWorkbook(workbook, cell => cell("OST_Walls_INSTANCE", 3, "ColN_BP_ALL_MODEL_MARK").Value = "W-01a");
            var doc = ExportTests.Model();
            doc.ProjectInformation.SetUniqueId("another project");
            var texts = new List<string>();

            // Only the open dialog and one "No" are answered, so a later edit form or save dialog
            // would fail the test as unanswered.
            Run(ExportTests.CommandData(doc), false, FileDialog<WinForms.OpenFileDialog>(workbook), MessageBox("No", texts));

            // One box, the question about the other project, and after it nothing in the model or
            // report changed.
            Assert.Single(texts);
            Assert.NotNull(Wall(doc, "W-01"));
            Assert.False(File.Exists(Report));
            Assert.Equal("False", ImportFlag(workbook));
        }

        [Fact]
        public void GridEditsAreSavedToTheModelWithoutAWorkbook()
        {
            var doc = ExportTests.Model();
            // EditProject cancels the save dialog, so the edits reach the model without any
            // workbook.
            var message = EditProject(doc, (form, grid) =>
            {
                SelectTable(form, "OST_Walls_INSTANCE");
                // Grid rows count from 0, so row 1 is the second wall, W-02.
                Enter(grid, 1, "ColN_BP_ALL_MODEL_MARK", "W-02a");
                SelectTable(form, "OST_Walls_SYMBOL");
                // The types grid's column is named ColN_Net_Name, not the workbook's "Name".
                Enter(grid, 1, "ColN_Net_Name", "Exterior - 310mm");
            });

            Assert.Equal("", message);
            Assert.NotNull(Wall(doc, "W-02a"));
            Assert.Equal(new[] { "Exterior - 310mm", "Generic - 200mm" }, WallTypes(doc).OrderBy(n => n));
        }

        /// <summary>
        /// Opens the edit form on the whole project with types, and runs the steps on its grid.
        /// </summary>
        static string EditProject(Document doc, Action<DbEditForm, WinForms.DataGridView> steps, params Func<WinForms.Form, bool>[] dialogs) =>
            Run(ExportTests.CommandData(doc), true, dialogs.Concat(new[] { EditForm(form =>
            {
                Field<WinForms.CheckBox>(form, "checkBoxExportProject").Checked = true;
                Field<WinForms.CheckBox>(form, "checkBoxIncludeElementType").Checked = true;
                Field<WinForms.TabControl>(form, "tabSelections").SelectedIndex = 1;
                steps(form, Field<WinForms.DataGridView>(form, "tableDataGridView"));
            }), FileDialog<WinForms.SaveFileDialog>(null) }).ToArray());

        /// <summary>
        /// PerformClick runs the button's click handler as a click does.
        /// </summary>
        static void Press(DbEditForm form, string button) => Field<WinForms.ToolStripButton>(form, button).PerformClick();

        [Fact]
        public void NewRecordsGetIdsOfTheirOwnAndSaveAsNewTypes()
        {
            var doc = ExportTests.Model();
            var ids = new List<object>();
            var message = EditProject(doc, (form, grid) =>
            {
                SelectTable(form, "OST_Walls_SYMBOL");
                Press(form, "newRecordToolStripButton");
                ids.Add(grid.CurrentRow.Cells["ColN_BP_ID_PARAM"].Value);
                Enter(grid, grid.CurrentRow.Index, "ColN_Net_Name", "Generic - 150mm");
                // Going to another table and back must not let the second new record reuse the
                // first one's id.
                SelectTable(form, "OST_Walls_INSTANCE");
                SelectTable(form, "OST_Walls_SYMBOL");
                Press(form, "newRecordToolStripButton");
                ids.Add(grid.CurrentRow.Cells["ColN_BP_ID_PARAM"].Value);
                Enter(grid, grid.CurrentRow.Index, "ColN_Net_Name", "Generic - 100mm");
            });

            Assert.Equal("", message);
            // The two new records have different ids, and both are saved as new types beside the
            // model's two.
            Assert.NotEqual(ids[0], ids[1]);
            Assert.Equal(new[] { "Exterior - 300mm", "Generic - 100mm", "Generic - 150mm", "Generic - 200mm" }, WallTypes(doc).OrderBy(n => n));
        }

        [Fact]
        public void ADeletedRowIsNotHandedOn()
        {
            List<string> marks = null;
            EditProject(ExportTests.Model(), (form, grid) =>
            {
                SelectTable(form, "OST_Walls_INSTANCE");
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                Press(form, "deleteToolStripButton");
                // The form's own DataSet is read: a deleted row stays there with state Deleted
                // until changes are accepted, and reading its fields throws, so the Where must
                // come before the Select.
                var table = Field<System.Data.DataSet>(form, "m_DataSet").Tables["OST_Walls_INSTANCE"];
                marks = table.Rows.Cast<System.Data.DataRow>().Where(r => r.RowState != System.Data.DataRowState.Deleted)
                    .Select(r => r["ColN_BP_ALL_MODEL_MARK"].ToString()).ToList();
            });

            // Only the row at grid index 1 is gone.
            Assert.Equal(new[] { "W-01", "W-03" }, marks);
        }

        [Fact]
        public void AddSharedParameterBindsItToTheChosenCategories()
        {
            var doc = ExportTests.Model();
            var message = EditProject(doc, (form, grid) =>
            {
                SelectTable(form, "OST_Walls_INSTANCE");
                Press(form, "toolStripButtonAddSharedParameter");
            }, form =>
            {
                // The first form is continued past; the second is filled in and confirmed.
                if (!(form is MessageForm1)) return false;
                Field<WinForms.Button>(form, "buttonContinue").PerformClick();
                return true;
            }, form =>
            {
                if (!(form is ParameterListForm)) return false;
                Field<WinForms.TextBox>(form, "textBoxName").Text = "Fire Rating";
                var categories = Field<WinForms.CheckedListBox>(form, "listBoxCategories");
                // IndexOf is -1 unless the list holds the category values themselves, and
                // SetItemChecked then throws.
                categories.SetItemChecked(categories.Items.IndexOf(BuiltInCategory.OST_Walls), true);
                categories.SetItemChecked(categories.Items.IndexOf(BuiltInCategory.OST_Doors), true);
                Field<WinForms.Button>(form, "buttonOk").PerformClick();
                return true;
            });

            Assert.Equal("", message);
            var elements = new FilteredElementCollector(doc).WhereElementIsNotElementType().ToList();
            // Five elements that are not types get the parameter, and the check below requires
            // each to be a wall or a door, so no other category was bound.
            Assert.Equal(5, elements.Count(e => e.LookupParameter("Fire Rating") != null));
            Assert.All(elements.Where(e => e.LookupParameter("Fire Rating") != null),
                e => Assert.Contains(e.Category.Name, new[] { "Walls", "Doors" }));
        }

        [Fact]
        public void ReadOnlyValuesUnknownNamesAndRowsTheListCannotCreateAreRefused()
        {
            var doc = ExportTests.Model();
            var workbook = ExportWorkbook(doc);
            EditWorkbook(workbook, cell =>
            {
                // Row 3 is W-01's type; its family cannot change, so that row is not imported.
                cell("OST_Walls_SYMBOL", 3, "Family Name").Value = "Stacked Wall";
                cell("OST_Walls_INSTANCE", 5, "ColN_BP_ELEM_TYPE_PARAM").Value = "No Such Type";
                // Row 6 is below the three walls, so it is read as a new wall, which is refused,
                // and the count stays at three.
                cell("OST_Walls_INSTANCE", 6, "ColN_BP_ALL_MODEL_MARK").Value = "W-04";
            });

            Import(doc, workbook);

            Assert.Equal("Basic Wall", ((WallType)doc.GetElement(Wall(doc, "W-01").GetTypeId())).FamilyName);
            Assert.Equal("Generic - 200mm", doc.GetElement(Wall(doc, "W-03").GetTypeId()).Name);
            Assert.Equal(3, new FilteredElementCollector(doc).OfClass(typeof(Wall)).Count());
            var cells = ReportCells();
            Assert.Contains("Row not imported; Resource Read-Only: Stacked Wall", cells);
            Assert.Contains("Updating failed: No Such Type", cells);
            Assert.Contains("Row failed validation: W-04", cells);
        }

        [Fact]
        public void AWorkbookWithoutItsProjectIdIsAskedAboutAsAnotherProjects()
        {
            var doc = ExportTests.Model();
            var workbook = ExportWorkbook(doc);
            using (var book = new XLWorkbook(workbook))
            {
                // D1 of the last sheet is cleared, and the workbook is then treated as another
                // project's.
                book.Worksheets.Last().Cell(1, 4).Clear();
                book.Save();
            }
            var texts = new List<string>();

            // Declining ends the command with an empty message after one question.
            Assert.Equal("", Run(ExportTests.CommandData(doc), false, FileDialog<WinForms.OpenFileDialog>(workbook), MessageBox("No", texts)));

            Assert.Single(texts);
        }

        [Fact]
        public void ASheetWithoutHeadersLoadsNoRowsAndTheOthersImport()
        {
            var doc = ExportTests.Model();
            var workbook = ExportWorkbook(doc);
            EditWorkbook(workbook, cell =>
            {
                cell("OST_Walls_SYMBOL", 4, "Name").Value = "Exterior - 350mm";
                // The "Id" header finds a cell in row 1, then the whole header row is cleared.
                cell("OST_Walls_INSTANCE", 1, "Id").WorksheetRow().Clear();
            });

            Import(doc, workbook);

            // The types sheet still imports although the wall sheet loaded no rows.
            Assert.Contains("Exterior - 350mm", WallTypes(doc));
        }

        [Fact]
        public void ANewTypeOnASheetWithoutFamilyNamesKeepsTheNameGivenIt()
        {
            var doc = ExportTests.Model();
            // The types table has no extra columns, so the sheet has no Family Name column.
            var workbook = ExportWorkbook(doc, new TableProfile("OST_Walls_SYMBOL", true, "", "") { Columns = new List<string>() });
            EditWorkbook(workbook, cell => cell("OST_Walls_SYMBOL", 5, "Name").Value = "Generic - 150mm");

            Import(doc, workbook);

            Assert.Contains("Generic - 150mm", WallTypes(doc));
        }

        /// <summary>
        /// Puts the text on the clipboard, selects the row and pastes, as a user does.
        /// </summary>
        static void Paste(DbEditForm form, WinForms.DataGridViewRow row, string text)
        {
            WinForms.Clipboard.SetText(text);
            // Only the given row is selected, so the paste goes to it.
            row.DataGridView.ClearSelection();
            row.Selected = true;
            Press(form, "pasteToolStripButton");
        }

        [Fact]
        public void PastingLineBreaksOrShortLinesOntoANewRecord()
        {
            var doc = ExportTests.Model();
            bool markEditable = false;
            var message = EditProject(doc, (form, grid) =>
            {
                SelectTable(form, "OST_Walls_SYMBOL");
                Press(form, "newRecordToolStripButton");
                var row = grid.CurrentRow;
                // A bare line break is pasted first and must leave the new record usable.
                Paste(form, row, "\r\n");
                // Checking another table leaves the types in the grid.
                Field<WinForms.TreeView>(form, "treeViewTables").Nodes.Cast<WinForms.TreeNode>().First(n => n.Text == "OST_Walls_INSTANCE").Checked = true;
                // Lines of the first fields only: the row takes the first, the second is added as a new record.
                Paste(form, row, "-1\tGeneric - 150mm\r\n\tGeneric - 100mm\tW4\tBasic Wall");
                // The last row is the record added by the paste, and its type mark must stay
                // editable.
                markEditable = !grid.Rows[grid.RowCount - 1].Cells["ColN_BP_ALL_MODEL_TYPE_MARK"].ReadOnly;
            });

            Assert.Equal("", message);
            Assert.True(markEditable);
            // Both pasted names, the first on the record and the second on the added one, become
            // new types.
            Assert.Equal(new[] { "Exterior - 300mm", "Generic - 100mm", "Generic - 150mm", "Generic - 200mm" }, WallTypes(doc).OrderBy(n => n));
        }

        /// <summary>
        /// Clicks the column's header, as a user does: the grid sorts by it and raises the click.
        /// </summary>
        static void ClickHeader(WinForms.DataGridView grid, string column) =>
            typeof(WinForms.DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] {
                new WinForms.DataGridViewCellMouseEventArgs(grid.Columns[column].Index, -1, 0, 0, new WinForms.MouseEventArgs(WinForms.MouseButtons.Left, 1, 0, 0, 0)) });

        [Fact]
        public void AHeaderClickSortsTheShownTableAndANewRecordIsFoundInTheSort()
        {
            string sorted = null, current = null;
            EditProject(ExportTests.Model(), (form, grid) =>
            {
                SelectTable(form, "OST_Walls_INSTANCE");
                // Checking another table leaves the walls in the grid.
                Field<WinForms.TreeView>(form, "treeViewTables").Nodes.Cast<WinForms.TreeNode>().First(n => n.Text == "OST_Walls_SYMBOL").Checked = true;
                // Sorts the walls by mark while another table is also checked.
                ClickHeader(grid, "ColN_BP_ALL_MODEL_MARK");
                SelectTable(form, "OST_Walls_SYMBOL");
                SelectTable(form, "OST_Walls_INSTANCE");
                // Read after going to the types and back, to show that the walls keep their sort.
                sorted = grid.SortedColumn?.Name;
                SelectTable(form, "OST_Walls_SYMBOL");
                ClickHeader(grid, "ColN_Net_Name");
                Press(form, "newRecordToolStripButton");
                // The new record's id is -1, so the current row is the new record wherever the
                // name sort placed it.
                current = grid.CurrentRow.Cells["ColN_BP_ID_PARAM"].Value.ToString();
            });

            Assert.Equal("ColN_BP_ALL_MODEL_MARK", sorted);
            Assert.Equal("-1", current);
        }
    }
}
