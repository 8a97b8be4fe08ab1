/*
 * Lets the user create one shared parameter in the active document for categories drawn from the
 * data set's tables. The constructor lays out the controls and fills the category list by looking
 * up each table in CommandExportImport.m_TableInfoSet. The OK handler gathers the checked
 * categories and passes name, type, categories and the Type flag to ParameterCreation.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Talnelia.Revit
{
    /// <summary>
    /// Creates a shared parameter for the categories of the tables in the data set: its name, its
    /// type, and whether it belongs to the types or the instances. Closes with OK once the
    /// parameter is created and bound.
    /// </summary>
    public class ParameterListForm : Form
    {
        private UIApplication m_RevitApp;
        private TextBox textBoxName = new TextBox();
        private ComboBox comboBoxType = new ComboBox();
        private CheckBox checkBoxForType = new CheckBox();
        private CheckedListBox listBoxCategories = new CheckedListBox();
        private Button buttonOk = new Button();
        private Button buttonCancel = new Button();

        public ParameterListForm(UIApplication revitApp, DataSet dataSet)
        {
            m_RevitApp = revitApp;
            Text = "Add Shared Parameter";
            ClientSize = new System.Drawing.Size(320, 300);
            textBoxName.SetBounds(12, 12, 296, 20);
            comboBoxType.SetBounds(12, 40, 200, 21);
            comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            // The items are ParameterType values, so the OK handler can cast SelectedItem back.
            // DropDownList with index 0 keeps one of these five selected, Text by default.
            comboBoxType.Items.AddRange(new object[] { ParameterType.Text, ParameterType.Integer, ParameterType.Number, ParameterType.Length, ParameterType.YesNo });
            comboBoxType.SelectedIndex = 0;
            checkBoxForType.SetBounds(220, 40, 90, 21);
            checkBoxForType.Text = "Type";
            listBoxCategories.SetBounds(12, 68, 296, 190);
            listBoxCategories.CheckOnClick = true;
            buttonOk.SetBounds(152, 266, 75, 23);
            buttonOk.Text = "OK";
            buttonOk.Click += buttonOk_Click;
            buttonCancel.SetBounds(233, 266, 75, 23);
            buttonCancel.Text = "Cancel";
            // OK has no DialogResult of its own, so the form stays open until its handler decides.
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { textBoxName, comboBoxType, checkBoxForType, listBoxCategories, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            // With no data set or no catalogue the list stays empty, and OK can then never
            // succeed.
            if (dataSet != null && CommandExportImport.m_TableInfoSet != null)
            {
                foreach (DataTable dataTable in dataSet.Tables)
                {
                    TableInfo tableInfo = CommandExportImport.m_TableInfoSet.GetTableInfoByName(dataTable.TableName);
                    // Contains keeps one entry when several tables share a category, and the items
                    // stay BuiltInCategory values for the cast in the OK handler.
                    if (tableInfo != null && tableInfo.Category != BuiltInCategory.INVALID && !listBoxCategories.Items.Contains(tableInfo.Category))
                    {
                        listBoxCategories.Items.Add(tableInfo.Category);
                    }
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Categories categories = m_RevitApp.ActiveUIDocument.Document.Settings.Categories;
            CategorySet categorySet = new CategorySet();
            foreach (BuiltInCategory category in listBoxCategories.CheckedItems)
            {
                categorySet.Insert(categories.get_Item(category));
            }
            // A blank name or no checked category returns silently and leaves the form open.
            if (textBoxName.Text.Trim().Length == 0 || categorySet.IsEmpty)
            {
                return;
            }
            ParameterInfo parameterInfo = new ParameterInfo(textBoxName.Text.Trim(), (ParameterType)comboBoxType.SelectedItem,
                categorySet, checkBoxForType.Checked, BuiltInParameterGroup.PG_DATA);
            // A failed creation keeps the form open for another try.
            if (new ParameterCreation(m_RevitApp).CreateUserDefinedParameter(parameterInfo))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
