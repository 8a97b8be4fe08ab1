using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Talnelia.Revit;
using Xunit;

namespace Talnelia.Tests
{
    public class ProfileTests
    {
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        static void Call(object o, string name) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { o, EventArgs.Empty });

        [Fact]
        public void SettingsSavedFromTheFormReadBack()
        {
            bool before = SettingsForm.SmallBatchTransaction;
            string lastExport = SettingsForm.GetLastExportPath();
            try
            {
                using (var form = new SettingsForm())
                {
                    form.Show();
                    Field<CheckBox>(form, "checkBoxSmallBatchTransaction").Checked = !before;
                    Call(form, "buttonSave_Click");
                }
                Assert.Equal(!before, SettingsForm.SmallBatchTransaction);
                using (var form = new SettingsForm())
                {
                    form.Show();
                    Assert.Equal(!before, Field<CheckBox>(form, "checkBoxSmallBatchTransaction").Checked);
                }
                Assert.True(SettingsForm.SetLastExportPath(Path.GetTempPath()));
                Assert.Equal(Path.GetTempPath(), SettingsForm.GetLastExportPath());
            }
            finally
            {
                using (var form = new SettingsForm())
                {
                    form.Show();
                    Field<CheckBox>(form, "checkBoxSmallBatchTransaction").Checked = before;
                    Call(form, "buttonSave_Click");
                }
                SettingsForm.SetLastExportPath(lastExport);
            }
        }
    }
}
