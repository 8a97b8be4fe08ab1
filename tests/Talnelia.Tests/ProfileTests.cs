/*
 * Exercises the Revit add-in's settings form, its profile save and open, and the profile
 * management form, driving the forms through their private fields and handlers by reflection. Each
 * test owns a uniquely named temp XML file, which Dispose deletes. A test that changes a persisted
 * setting or the profile folder reads the old value first and writes it back in finally, so the
 * stored value is restored even when an assertion fails. Profile.Save takes no file name, so the
 * file it writes follows from the previous OpenProfile call.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Talnelia.Revit;
using Xunit;

namespace Talnelia.Tests
{
    public class ProfileTests : IDisposable
    {
        /// <summary>
        /// The GUID keeps parallel tests off each other's file, and File.Delete in Dispose does not
        /// throw when a test never wrote the file.
        /// </summary>
        readonly string m_File = Path.Combine(Path.GetTempPath(), "ProfileTests" + Guid.NewGuid().ToString("N") + ".xml");

        public void Dispose()
        {
            File.Delete(m_File);
        }
        /// <summary>
        /// Reads a private instance field; a wrong name gives a NullReferenceException.
        /// </summary>
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        /// <summary>
        /// Calls a private handler with the form as sender and EventArgs.Empty, as a click would;
        /// exceptions from the handler come back wrapped in TargetInvocationException.
        /// </summary>
        static void Call(object o, string name) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { o, EventArgs.Empty });

        [Fact]
        public void SettingsSavedFromTheFormReadBack()
        {
            // SmallBatchTransaction is static and persisted, so the test flips whatever value it
            // finds rather than assuming one.
            bool before = SettingsForm.SmallBatchTransaction;
            try
            {
                using (var form = new SettingsForm())
                {
                    form.Show();
                    // Show runs the form's load before the change, as it would for a user.
                    Field<CheckBox>(form, "checkBoxSmallBatchTransaction").Checked = !before;
                    Call(form, "buttonSave_Click");
                }
                // The static property is read after the form is disposed, so the saved value has
                // to outlive the form.
                Assert.Equal(!before, SettingsForm.SmallBatchTransaction);
                using (var form = new SettingsForm())
                {
                    form.Show();
                    // A new form must show the saved value, which proves the value is read back
                    // when the form loads.
                    Assert.Equal(!before, Field<CheckBox>(form, "checkBoxSmallBatchTransaction").Checked);
                }
            }
            finally
            {
                // Puts the original value back through the same form and Save handler.
                using (var form = new SettingsForm())
                {
                    form.Show();
                    Field<CheckBox>(form, "checkBoxSmallBatchTransaction").Checked = before;
                    Call(form, "buttonSave_Click");
                }
            }
        }

        /// <summary>
        /// Opens the profile as DbEditForm's Profile menu does; true when the file is a profile.
        /// </summary>
        static bool Open(string file, ref TableInfoSet tables, ref int viewIndex, ref bool includeType)
        {
            // These three outputs are discarded; only the outputs the tests check are passed back
            // to the caller.
            bool isCurrentView = false, isEntireProject = false, includeViewIndependent = false;
            return Profile.OpenProfile(file, ref tables, ref viewIndex, ref isCurrentView, ref isEntireProject, ref includeType, ref includeViewIndependent);
        }

        /// <summary>
        /// Names of the columns marked ToDisplay, in the table's own order.
        /// </summary>
        static string[] Shown(TableInfo table) => table.Where(c => c.ToDisplay).Select(c => c.Name).ToArray();

        [Fact]
        public void ProfileSavedAndOpenedAgainRestoresTheTablesAndColumns()
        {
            // A profile opened, then changed and saved over (the Profile menu's Save).
            File.WriteAllText(m_File, "<WholeProfile><Tables /></WholeProfile>");
            // Open takes tables by ref, so the set built here may be replaced by the one the
            // profile produces.
            var tables = new TableInfoSet(new Document("Sample"));
            int viewIndex = 0;
            bool includeType = false;
            // An empty Tables element is enough for Open to accept the file as a profile, and the
            // later Save then writes to this file.
            Assert.True(Open(m_File, ref tables, ref viewIndex, ref includeType));
            TableInfo walls = tables.GetTableInfoByName("OST_Walls_INSTANCE");
            walls.SetSelected(true);
            // Un-hiding one column and setting ColumnSelectionEdited records a custom column
            // choice for walls; doors are only selected.
            walls.Find(c => c.Name == "ColN_BP_WALL_USER_HEIGHT_PARAM").Hidden = false;
            walls.ColumnSelectionEdited = true;
            tables.GetTableInfoByName("OST_Doors_SYMBOL").SetSelected(true);
            var tree = new TreeView();
            foreach (TableInfo table in tables.Values) tree.Nodes.Add(table.TableName);
            // Saved with view index 2 and five flags; the reopened profile must give back 2 and
            // includeType true.
            Profile.Save(tables, tree.Nodes, 2, false, false, true, false, true);

            var again = new TableInfoSet(new Document("Sample"));
            viewIndex = 0;
            includeType = false;
            Assert.True(Open(m_File, ref again, ref viewIndex, ref includeType));
            // The selected names are sorted before the comparison, so the order in which tables
            // are stored does not matter.
            Assert.Equal(new[] { "OST_Doors_SYMBOL", "OST_Walls_INSTANCE" }, again.Values.Where(t => t.Selected).Select(t => t.TableName).OrderBy(n => n));
            // walls still belongs to the first set, so its shown columns are compared with those
            // of the reloaded table.
            Assert.Equal(Shown(walls), Shown(again.GetTableInfoByName("OST_Walls_INSTANCE")));
            // Doors were saved without an edited column choice and come back with every column
            // shown.
            Assert.Equal(again.GetTableInfoByName("OST_Doors_SYMBOL").Select(c => c.Name), Shown(again.GetTableInfoByName("OST_Doors_SYMBOL")));
            Assert.Equal(2, viewIndex);
            Assert.True(includeType);
        }

        [Fact]
        public void ProfileNamingATableTheModelLacksRestoresTheOthers()
        {
            // OST_Gone_INSTANCE is named in the profile but is not among the tables of the Sample
            // document.
            File.WriteAllText(m_File, "<WholeProfile><Tables>"
                + "<TableProfile><Name>OST_Gone_INSTANCE</Name><ToExport>true</ToExport><Columns><string>Mark</string></Columns></TableProfile>"
                + "<TableProfile><Name>OST_Walls_INSTANCE</Name><ToExport>true</ToExport><Columns><string>ColN_BP_WALL_USER_HEIGHT_PARAM</string></Columns></TableProfile>"
                + "</Tables></WholeProfile>");
            var tables = new TableInfoSet(new Document("Sample"));
            int viewIndex = 0;
            bool includeType = false;
            Assert.True(Open(m_File, ref tables, ref viewIndex, ref includeType));
            // Open still succeeds and restores the walls entry, while the unknown table is
            // dropped.
            Assert.Equal(new[] { "OST_Walls_INSTANCE" }, tables.Values.Where(t => t.Selected).Select(t => t.TableName));
            Assert.Contains("ColN_BP_WALL_USER_HEIGHT_PARAM", Shown(tables.GetTableInfoByName("OST_Walls_INSTANCE")));
        }

        [Fact]
        public void FileThatIsNoProfileIsNotSavedOver()
        {
            // A second file beside m_File; finally deletes it because Dispose removes only m_File.
            string model = Path.ChangeExtension(m_File, ".model.xml");
            try
            {
                File.WriteAllText(m_File, "<WholeProfile><Tables /></WholeProfile>");
                File.WriteAllText(model, "<Model />");
                var tables = new TableInfoSet(new Document("Sample"));
                int viewIndex = 0;
                bool includeType = false;
                Assert.True(Open(m_File, ref tables, ref viewIndex, ref includeType));
                // The file is rejected as a profile, so Save must not take it as its target.
                Assert.False(Open(model, ref tables, ref viewIndex, ref includeType));
                Profile.Save(tables, new TreeView().Nodes, 0, false, true, false, false, true);
                // The model file keeps its exact text after the Save.
                Assert.Equal("<Model />", File.ReadAllText(model));
            }
            finally
            {
                File.Delete(model);
            }
        }

        [Fact]
        public void ProfileFolderChosenInManageIsKept()
        {
            // Both the folder Profile holds and the one MyRegistrations stores are saved so
            // finally can restore each of them.
            string before = Profile.GetPath(), stored = MyRegistrations.GetCustomProfilePath(), error = "";
            string folder = Path.GetDirectoryName(m_File);
            try
            {
                using (var form = new ProfileManagementForm(m_File))
                {
                    form.Show();
                    Assert.Equal(m_File, Field<TextBox>(form, "textBoxFile").Text);
                    // The temp folder exists, so the validation below accepts it.
                    Field<TextBox>(form, "textBoxDefaultPath").Text = folder;
                    // Setting Text does not raise Validating, so the handler is called directly
                    // with a new CancelEventArgs, and the OK button must then be enabled.
                    form.GetType().GetMethod("textBoxDefaultPath_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, new CancelEventArgs() });
                    Assert.True(Field<Button>(form, "buttonOk").Enabled);
                    Call(form, "buttonOk_Click");
                    // DbEditForm's Manage, on OK:
                    Profile.SetPath(form.GetDefaultPath());
                }
                // Both stores report the chosen folder after Profile.SetPath.
                Assert.Equal(folder, Profile.GetPath());
                Assert.Equal(folder, MyRegistrations.GetCustomProfilePath());
            }
            finally
            {
                Profile.SetPath(before);
                MyRegistrations.SetCustomProfilePath(stored, ref error);
            }
        }

        [Fact]
        public void CancelCanBeReachedWhileTheTypedFolderIsMissing()
        {
            // Counts the message boxes the timer closes; the test expects none when focus moves
            // from a box holding a missing path to Cancel.
            var boxes = 0;
            using var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => { boxes++; f.Close(); });
            timer.Start();
            using (var form = new ProfileManagementForm(m_File))
            {
                form.Show();
                var path = Field<TextBox>(form, "textBoxDefaultPath");
                // Focus goes to the path box first, so moving to Cancel leaves that box with its
                // text.
                path.Focus();
                path.Text = m_File + ".missing";
                var cancel = Field<Button>(form, "buttonCancel");
                cancel.Focus();
                // Cancel receiving focus shows that validating the missing path kept neither the
                // focus in the box nor Cancel out of reach.
                Assert.True(cancel.Focused);
            }
            Assert.Equal(0, boxes);
        }
    }
}
