/*
 * Drives the automation setup form, the task editor and the command-line export and import from
 * start to finish. Private fields, properties and handlers are reached by reflection, and modal
 * forms are handled by WinForms timers that fire inside the modal loops showing them. Each test
 * instance owns a new temporary folder, deleted in Dispose, that holds the model, the profile and
 * any exported workbook. The scheduling tests register a task through SetupAutomation and
 * TaskJobEditor and read it back through a new form, a new editor or the task store itself. Each
 * of them deletes its task in a finally block so the task does not outlast the test. The last two
 * tests call CommandExportImport.DoAutomationFromCommandLine directly: one exports a workbook, and
 * one exports and then imports it back through the file dialog and the edit form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ClosedXML.Excel;
using Talnelia.Revit;
using Talnelia.Revit.Automation;
using Xunit;

namespace Talnelia.Tests
{
    public class AutomationTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so every instance gets its own folder
        /// name. Dispose removes the folder recursively together with everything the test wrote
        /// into it.
        /// </summary>
        readonly string m_Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "AutomationTests" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// Looks for a non-public instance field first. If there is no such field, or the field
        /// holds null, it falls back to a property of that name, which may be public.
        /// </summary>
        static object Member(object o, string name) =>
            (object)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(o)
            ?? o.GetType().GetProperty(name).GetValue(o);

        /// <summary>
        /// GetMethod by name alone throws when the name is overloaded, so this only reaches methods
        /// that have a single overload.
        /// </summary>
        static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, args);

        /// <summary>
        /// Runs act on the first shown form of that class name, once a modal loop is running.
        /// </summary>
        static void WhenShown(string formClass, Action<Form> act)
        {
            // This is the WinForms timer, so its ticks run on the UI thread and arrive only while
            // a message loop is pumping. In practice that is the modal loop of the dialog that the
            // caller opens next. It polls every 100 ms until a visible form of that class appears.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == formClass);
                if (form == null) return;
                // The timer is disposed before act runs because act may open its own modal dialog,
                // whose nested message loop would otherwise keep ticking and run act again on the
                // same form.
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Fills SetupAutomation's boxes and presses "Schedule as auto-export"; in the task editor
        /// "Run on a schedule" and the days given are checked, the start time and an hourly repeat
        /// set, and Save pressed.
        /// </summary>
        SetupAutomation Schedule(string model, params DayOfWeek[] days)
        {
            // The model and profile files are created empty so that the paths typed into the boxes
            // below name files that exist.
            File.WriteAllText(Path.Combine(m_Folder, model), "");
            File.WriteAllText(Path.Combine(m_Folder, "Rooms.xml"), "");
            var setup = new SetupAutomation(true);
            setup.Show();
            ((TextBox)Member(setup, "textBoxRevitFile")).Text = Path.Combine(m_Folder, model);
            ((TextBox)Member(setup, "textBoxExportProfile")).Text = Path.Combine(m_Folder, "Rooms.xml");
            ((TextBox)Member(setup, "textBoxExportFolder")).Text = m_Folder;
            // The editor watcher is set up before the click at the end of this method. That click
            // opens the editor modally and does not return until the editor closes, so the watcher
            // fills and saves the editor from inside that modal loop.
            WhenShown("TaskJobEditor", editor =>
            {
                editor.GetType().GetProperty("TaskEnabled").SetValue(editor, true);
                // With no days passed, params gives an empty array, which is how
                // TaskWithoutDaysIsRegisteredWithoutTrigger schedules a task with no run days.
                editor.GetType().GetProperty("TaskDaysToRun").SetValue(editor, days);
                // 6.5 hours after midnight is 06:30 today. The first test reads this exact value
                // back from a fresh editor.
                editor.GetType().GetProperty("TaskStartTime").SetValue(editor, DateTime.Today.AddHours(6.5));
                editor.GetType().GetProperty("TaskRepeatEnabled").SetValue(editor, true);
                editor.GetType().GetProperty("TaskRepeatEvery").SetValue(editor, 60m);
                // Saving shows a message box modally, so its closer is armed before the save
                // handler is called. Otherwise the save would block waiting for a click.
                WhenShown("MessageBoxForm", box => box.Close());
                Call(editor, "SaveToolStripButton_Click", editor, EventArgs.Empty);
                editor.Close();
            });
            Call(setup, "buttonPrepareExportAutomation_Click", setup, EventArgs.Empty);
            return setup;
        }

        /// <summary>
        /// Opens TaskJobEditor for the job's task name in the same group that SetupAutomation uses,
        /// so the editor refers to the task Schedule registered. Activator passes the five
        /// arguments to the constructor that matches them.
        /// </summary>
        static Form Editor(SetupAutomation setup, JournalBrief job) =>
            (Form)Activator.CreateInstance(typeof(SetupAutomation).Assembly.GetType("Talnelia.App.TaskScheduler.TaskJobEditor"),
                job.GetTaskName(), Call(setup, "GetScheduleGroup"), null, false, true);

        [Fact]
        public void ScheduledExportIsListedWithTheArgumentsShanghaiAppAcceptsAndCanBeTakenOff()
        {
            var job = new JournalBrief(Path.Combine(m_Folder, "Tower A.rvt"), Path.Combine(m_Folder, "Rooms.xml"), m_Folder);
            // The form that scheduled the task is disposed at once. The new form and editor can
            // therefore see the task only through what was registered.
            using (Schedule("Tower A.rvt", DayOfWeek.Monday, DayOfWeek.Friday)) { }
            using var setup = new SetupAutomation(true);
            using var editor = Editor(setup, job);
            try
            {
                var grid = (DataGridView)Member(setup, "dataGridViewJournal");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((JournalBrief)r.Tag).GetTaskName() == job.GetTaskName());
                // The row shows the model's file name, the profile's name without ".xml"
                // ("Rooms.xml" gives "Rooms"), the export folder and a check mark.
                Assert.Equal(new object[] { "Tower A.rvt", "Rooms", m_Folder, "✔" }, row.Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.Equal(new[] { DayOfWeek.Monday, DayOfWeek.Friday }, (DayOfWeek[])Member(editor, "TaskDaysToRun"));
                Assert.Equal(DateTime.Today.AddHours(6.5), (DateTime)Member(editor, "TaskStartTime"));
                Assert.Equal(60m, (decimal)Member(editor, "TaskRepeatEvery"));

                var command = (Talnelia.App.TaskScheduler.TaskCommand)Member(editor, "TaskCommandToExecute");
                // The command line the task starts Revit with, as ShanghaiApp.OnStartup reads it.
                string[] argv = new[] { command.Executable }.Concat(SetupAutomation.CommandLineToArgs(command.Parameters).Select(a => a.Trim('"'))).ToArray();
                // The second and third parameters are filled by the method; Invoke copies out and
                // ref values back into this array, which is why args[1] and args[2] are read
                // afterwards.
                var args = new object[] { argv, "", "" };
                Assert.True((bool)Call(new ShanghaiApp(), "ValidAutomationCommandLine", args));
                Assert.Equal(new[] { job.Rvt, job.ProfileName, job.ExportTo }, new[] { argv[1], args[1], args[2] });

                // Opened again from the grid, taken off the schedule and saved: the task and its row go.
                setup.Show();
                WhenShown("TaskJobEditor", edit =>
                {
                    edit.GetType().GetProperty("TaskEnabled").SetValue(edit, false);
                    WhenShown("MessageBoxForm", box => box.Close());
                    Call(edit, "SaveToolStripButton_Click", edit, EventArgs.Empty);
                    edit.Close();
                });
                // The double-click opens the editor modally for the row at column 0. The watcher
                // set just above disables the task and saves it, and once the handler returns the
                // row is gone from the grid.
                Call(setup, "dataGridViewJournal_CellContentDoubleClick", grid, new DataGridViewCellEventArgs(0, row.Index));
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => ((JournalBrief)r.Tag).GetTaskName() == job.GetTaskName());
                // A fresh form confirms that the removal reached the registered tasks and not only
                // the grid.
                using var after = new SetupAutomation(true);
                Assert.DoesNotContain(((DataGridView)Member(after, "dataGridViewJournal")).Rows.Cast<DataGridViewRow>(), r => ((JournalBrief)r.Tag).GetTaskName() == job.GetTaskName());
            }
            finally
            {
                // Runs even when an assertion fails, because registered tasks are kept between
                // runs.
                Call(editor, "TaskDelete");
            }
        }

        [Fact]
        public void TaskWithoutDaysIsRegisteredWithoutTrigger()
        {
            var job = new JournalBrief(Path.Combine(m_Folder, "Tower B.rvt"), Path.Combine(m_Folder, "Rooms.xml"), m_Folder);
            using (Schedule("Tower B.rvt")) { }
            using var setup = new SetupAutomation(true);
            using var editor = Editor(setup, job);
            try
            {
                Assert.Contains(((DataGridView)Member(setup, "dataGridViewJournal")).Rows.Cast<DataGridViewRow>(), r => ((JournalBrief)r.Tag).GetTaskName() == job.GetTaskName());
                // The SubFolders indexer throws if the schedule group's folder does not exist, and
                // Single throws unless exactly one task has this name.
                var task = new Microsoft.Win32.TaskScheduler.TaskService().RootFolder.SubFolders[(string)Call(setup, "GetScheduleGroup")].AllTasks.Single(t => t.Name == job.GetTaskName());
                Assert.Empty(task.Definition.Triggers);
            }
            finally
            {
                Call(editor, "TaskDelete");
            }
        }

        [Fact]
        public void RepeatForLessThanItsIntervalIsShownAsAnErrorAndSavesOnceCorrected()
        {
            // Tower C is never scheduled through Schedule; the editor is opened and saved
            // directly.
            var job = new JournalBrief(Path.Combine(m_Folder, "Tower C.rvt"), Path.Combine(m_Folder, "Rooms.xml"), m_Folder);
            using var setup = new SetupAutomation(true);
            using var editor = Editor(setup, job);
            var titles = new List<string>();
            void Set(string name, object value) => editor.GetType().GetProperty(name).SetValue(editor, value);
            bool Save()
            {
                // Each save arms a closer that records the message box's title. The closer is
                // armed before the save because the message box is modal.
                WhenShown("MessageBoxForm", box => { titles.Add(box.Text); box.Close(); });
                Call(editor, "SaveToolStripButton_Click", editor, EventArgs.Empty);
                // Returns whether the task is now registered, read directly from the task store
                // rather than from the editor.
                return new Microsoft.Win32.TaskScheduler.TaskService().RootFolder.SubFolders[(string)Call(setup, "GetScheduleGroup")].AllTasks.Any(t => t.Name == job.GetTaskName());
            }
            try
            {
                Set("TaskCommandToExecute", new Talnelia.App.TaskScheduler.TaskCommand { Executable = "Revit.exe" });
                editor.Show();
                Set("TaskEnabled", true);
                Set("TaskDaysToRun", new[] { DayOfWeek.Monday });
                Set("TaskRepeatEnabled", true);
                Set("TaskRepeatEvery", 60m);
                // Repeating for a total of 30 against an interval of 60 is rejected at
                // registration, the same as by Windows' Task Scheduler, so nothing is saved and an
                // error box appears. A total of 120 is at least the interval and saves. The titles
                // show the error first and the success notice second.
                Set("TaskRepeatForTotalOf", 30m);
                Assert.False(Save());
                Set("TaskRepeatForTotalOf", 120m);
                Assert.True(Save());
                Assert.Equal(new[] { "Task Job Editor", "WindowsNotify" }, titles);
            }
            finally
            {
                Call(editor, "TaskDelete");
            }
        }

        [Fact]
        public void CommandLineExportWritesTheProfilesTablesIntoTheFolder()
        {
            string model = Path.Combine(m_Folder, "Tower.model.xml");
            // Wall 600 points to its type (500) and its level (311) by id and carries the Mark
            // W-01, which must come out in the sheet.
            File.WriteAllText(model, "<model title=\"Tower\">"
                + "<element id=\"311\" class=\"Level\" name=\"Level 1\" category=\"OST_Levels\" />"
                + "<element id=\"500\" class=\"WallType\" name=\"Generic - 200mm\" family=\"Basic Wall\" category=\"OST_Walls\" />"
                + "<element id=\"600\" class=\"Wall\" category=\"OST_Walls\" type=\"500\" level=\"311\"><parameter builtin=\"ALL_MODEL_MARK\" name=\"Mark\" value=\"W-01\" /></element>"
                + "</model>");
            string profile = Path.Combine(m_Folder, "Walls.xml");
            using (var stream = File.Create(profile))
                new XmlSerializer(typeof(WholeProfile)).Serialize(stream, new WholeProfile(-1, false, true, false, false)
                {
                    Tables = new List<TableProfile> { new TableProfile("OST_Walls_INSTANCE", true, "", "") { Columns = new List<string> { "ColN_BP_ALL_MODEL_MARK" } } },
                });
            // As Revit does: the add-in starts, then the model opens; the licence's custom data allows automation.
            var revit = new Autodesk.Revit.ApplicationServices.ControlledApplication("2020", "20200426_1515(x64)");
            new ShanghaiApp().OnStartup(new UIControlledApplication(revit));
            Document doc = new Autodesk.Revit.ApplicationServices.Application(revit, "tester").OpenDocumentFile(model);
            string message = "";

            CommandExportImport.DoAutomationFromCommandLine(doc, ShanghaiApp.InstalledPath(), profile, m_Folder, ref message, true, "Export/import from profile");

            // Passing message as the second argument makes it the failure text whenever it is not
            // empty.
            Assert.True(message == "", message);
            // Single also checks that exactly one workbook was written into the folder.
            using var book = new XLWorkbook(Directory.GetFiles(m_Folder, "*.xlsx").Single());
            // Only visible sheets are compared, so the workbook may hold hidden sheets as well.
            Assert.Equal(new[] { "OST_Walls_INSTANCE" }, book.Worksheets.Where(w => w.Visibility == XLWorksheetVisibility.Visible).Select(w => w.Name));
            Assert.Contains("W-01", book.Worksheet("OST_Walls_INSTANCE").CellsUsed().Select(c => c.GetString()));
        }

        [Fact]
        public void CommandLineImportOpensTheEditFormWithoutAUIApplication()
        {
            // The constructor is called only for its side effect: it starts the add-in once for
            // the process.
            new ExportTests();
            Document doc = ExportTests.Model();
            string profile = Path.Combine(m_Folder, "Walls.xml");
            using (var stream = File.Create(profile))
                new XmlSerializer(typeof(WholeProfile)).Serialize(stream, new WholeProfile(-1, false, true, false, false)
                {
                    Tables = new List<TableProfile> { new TableProfile("OST_Walls_INSTANCE", true, "", "") { Columns = new List<string> { "ColN_BP_ALL_MODEL_MARK" } } },
                });
            string message = "";
            // The first call exports, so that the import below has a workbook to choose.
            CommandExportImport.DoAutomationFromCommandLine(doc, ShanghaiApp.InstalledPath(), profile, m_Folder, ref message, true, "Export/import from profile");
            string workbook = Directory.GetFiles(m_Folder, "*.xlsx").Single();
            // The workbook is chosen in the file dialog; the edit form, once up, is left with Cancel.
            WhenShown("DialogForm", dialog =>
            {
                // The dialog form's owner field holds the FileDialog. The two fields read next are
                // private fields of the framework's FileDialog, so this only works on a WinForms
                // implementation that has them.
                object owner = Member(dialog, "owner");
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner)).Text = workbook;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner)).PerformClick();
            });
            bool edited = false;
            WhenShown("DbEditForm", form =>
            {
                edited = true;
                ((Button)Member(form, "cancelButton")).PerformClick();
            });

            // With exporting false the call imports: it shows the file dialog and then the edit
            // form, both answered by the watchers above.
            CommandExportImport.DoAutomationFromCommandLine(doc, ShanghaiApp.InstalledPath(), profile, m_Folder, ref message, false, "");

            Assert.True(message == "", message);
            // Proves the edit form was actually shown, since the call also returns with an empty
            // message if it never opens.
            Assert.True(edited);
        }
    }
}
