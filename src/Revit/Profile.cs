/*
 * Stores and restores export settings as XML: the scope flags, a view index and, for each chosen
 * table, its export flag, column names and sort. Save collects tables from the tree nodes into a
 * WholeProfile and writes it to the remembered file name. SaveAs sets that file name first,
 * through a dialog. OpenProfile reads a file back, resets every table and then applies the stored
 * tables. Profile shares a profile directory, taken from the registry or a default, and the
 * current file name across all calls. Save writes only to a name that SaveAs or OpenProfile has
 * already set.
 */
using Talnelia.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace Talnelia.Revit
{
    [Serializable]
    public class WholeProfile
    {
        public int ViewIndex;
        public bool IsCurrentView;
        public bool IsEntireProject;
        public bool IncludeTypeElement;
        public bool IncludeViewIndependent;
        /// <summary>
        /// Profile.Save fills this list, one entry per tree table that is selected or has edited
        /// columns. The five-argument constructor leaves it null.
        /// </summary>
        public List<TableProfile> Tables;

        /// <summary>
        /// Parameterless constructor for serialization.
        /// </summary>
        public WholeProfile()
        {
        }

        public WholeProfile(int viewIndex, bool isCurrentView, bool isEntireProject, bool includeTypeElement, bool includeViewIndependent)
        {
            this.ViewIndex = viewIndex;
            this.IsCurrentView = isCurrentView;
            this.IsEntireProject = isEntireProject;
            this.IncludeTypeElement = includeTypeElement;
            this.IncludeViewIndependent = includeViewIndependent;
        }
    }

    [Serializable]
    public class TableProfile
    {
        public string Name;
        public bool ToExport;
        /// <summary>
        /// Record columns that have been changed
        /// </summary>
        public List<string> Columns;
        public string SortColumnId;
        public string SortOrder;

        /// <summary>
        /// Parameterless constructor for serialization.
        /// </summary>
        public TableProfile()
        {
        }

        /// <summary>
        /// Columns stays null here. SaveTable assigns and fills it.
        /// </summary>
        public TableProfile(string name, bool toExport, string sortColumnId, string sortOrder)
        {
            this.Name = name;
            this.ToExport = toExport;
            this.SortColumnId = sortColumnId;
            this.SortOrder = sortOrder;
        }
    }
    /// <summary>
    /// This static class handles serialization and deserialization .
    /// </summary>
    public static class Profile
    {
        /// <summary>
        /// Used as the dialog's starting folder. m_FileName holds the full path of the profile last
        /// saved or opened.
        /// </summary>
        private static string m_FilePath;
        private static string m_FileName;

        /// <summary>
        /// The path stored in the registry takes priority. The default is used only when that
        /// lookup returns null or empty.
        /// </summary>
        static Profile()
        {
            m_FileName = "";
            m_FilePath = MyRegistrations.GetCustomProfilePath();
            if (string.IsNullOrEmpty(m_FilePath))
            {
                m_FilePath = ShanghaiApp.ProfilePathDefault();
            }
        }

        public static string GetPath()
        {
            return m_FilePath;
        }

        /// <summary>
        /// The in-memory path changes only when the registry write succeeds. On failure, the
        /// warning shows the error text returned by the call, and the old path stays.
        /// </summary>
        public static void SetPath(string filePath)
        {
            string error = "";
            if (MyRegistrations.SetCustomProfilePath(filePath, ref error))
            {
                m_FilePath = filePath;
            }
            else
            {
                DialogResult result = MessageBox.Show(Resources.WarningSetProfilePathInRegistry + error);
            }
        }

        public static string GetFile()
        {
            return m_FileName;
        }

        /// <summary>
        /// Becomes true once SaveAs or OpenProfile has stored a file name.
        /// </summary>
        public static bool HasFileName()
        {
            return m_FileName.Length > 0;
        }

        /// <summary>
        /// Remember members into the XML file.
        /// 
        /// If isEntireProject == true, don't remember viewIndex.
        /// If isEntireProject == false and isCurrent == true, don't remember viewIndex.
        ///        isEntireProject == false and isCurrent == false,  remember viewIndex.
        /// </summary>
        public static void Save(TableInfoSet tableInfoSet, TreeNodeCollection tableNodes,
            int viewIndex, bool isCurrentView, bool isEntireProject, bool includeType, bool includeViewIndependent, bool eliminateNotification)
        {
            // The view index and all four flags are stored exactly as passed.
            WholeProfile wholeProfile = new WholeProfile(viewIndex, isCurrentView, isEntireProject, includeType, includeViewIndependent);
            wholeProfile.Tables = new List<TableProfile>();

            // Tables are looked up by the node's Text, so node text must equal the table name.
            // Nodes with no matching table are skipped, and saved order follows tree order.
            foreach (TreeNode node in tableNodes)
            {
                TableInfo table = tableInfoSet.GetTableInfoByName(node.Text);
                // Do not check column count here. If a table has been selected to export, and user deselect all
                // of the optional columns, we still want to export required columns.
                if (table != null && (table.Selected || table.ColumnSelectionEdited))
                {
                    wholeProfile.Tables.Add(SaveTable(table));
                }
            }

            // The XML is built in memory and then written in one call as UTF-16. This matches the
            // encoding a StringWriter-backed XmlWriter declares in the XML header.
            XmlWriterSettings xwSettings = new XmlWriterSettings();
            xwSettings.IndentChars = "  ";
            xwSettings.Indent = true;
            using (StringWriter stringWriter = new StringWriter())
            {
                using (XmlWriter writer = XmlWriter.Create(stringWriter, xwSettings))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(WholeProfile));
                    serializer.Serialize(writer, wholeProfile);
                    File.WriteAllText(m_FileName, stringWriter.ToString(), System.Text.Encoding.Unicode);
                }
            }

            // Passing true suppresses the confirmation. SaveAs always passes false.
            if (!eliminateNotification)
            {
                MessageBox.Show(Resources.InfoExportProfile + m_FileName);
            }
        }

        /// <summary>
        /// Export current view and modified table names to XML file.
        /// </summary>
        /// <returns>false if user cancels the "Save profile As" procedure.</returns>
        public static bool SaveAs(TableInfoSet tableInfoSet, TreeNodeCollection tableNodes,
            int viewIndex, bool isCurrentView, bool isEntireProject, bool includeType, bool includeViewIndependent)
        {
            System.Windows.Forms.SaveFileDialog frmExportDialog = new System.Windows.Forms.SaveFileDialog();

            frmExportDialog.InitialDirectory = m_FilePath;
            // The filter and the title are both built from the configured profile extension name.
            frmExportDialog.Filter = OurNames.GetName("ProfileExtension") + " files (*." + OurNames.GetName("ProfileExtension") + ")|*." + OurNames.GetName("ProfileExtension") + "";
            frmExportDialog.Title = "Export " + OurNames.GetName("ProfileExtension") + " file";
            // The dialog opens with the last saved or opened file name already filled in.
            frmExportDialog.FileName = m_FileName;

            if (frmExportDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen path must be stored before Save, because Save writes to m_FileName.
                // On cancel the stored name is left unchanged.
                m_FileName = frmExportDialog.FileName;
                Save(tableInfoSet, tableNodes, viewIndex, isCurrentView, isEntireProject, includeType, includeViewIndependent, false);
                CommandMgrBase.Usage("ProfileMgr save");
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Save a TableInfo of TableInfoSet
        /// </summary>
        private static TableProfile SaveTable(TableInfo table)
        {
            // Keeps a field only if it is not required and is either visible, or hidden in a
            // selected table whose columns were not edited. Example: visible A, hidden B and
            // required R give [A, B] for a selected, unedited table, but only [A] once columns
            // were edited.
            TableProfile tableProfile = new TableProfile(table.TableName, table.Selected, table.SortColumnId, table.SortOrder);
            tableProfile.Columns = new List<string>();
            foreach (var field in table)
            {
                if (field.Hidden && (!table.Selected || table.ColumnSelectionEdited)
                    || field.Required)
                {
                    // do not save this field
                }
                else
                {
                    tableProfile.Columns.Add(field.Name);
                }
            }
            return tableProfile;
        }

        /// <summary>
        /// Counts exactly the fields that SaveTable would write, using the same condition.
        /// </summary>
        private static int SelectedColumnCount(TableInfo table)
        {
            int count = 0;
            foreach (var field in table)
            {
                if (field.Hidden && (!table.Selected || table.ColumnSelectionEdited)
                    || field.Required)
                {
                    // skip this field
                }
                else
                {
                    count++;
                }
            }
            return count;
        }

        public static bool OpenProfile(string filePath, ref TableInfoSet tableInfoSet, 
            ref int selectedViewIndex, ref bool isCurrentView, ref bool isEntireProject, ref bool includeType, ref bool includeViewIndependent)
        {
            // Set to true only after a successful load, so true means the profile was applied.
            bool noAnyColumnSelected = false;
            // FileMode.Open throws if the file does not exist.
            using (Stream stream = new FileStream(filePath, FileMode.Open))
            {
                var xmlReader = new XmlTextReader(stream);
                // With no resolver, the reader does not fetch external resources such as DTDs
                // named in the file.
                xmlReader.XmlResolver = null;
                var xmlSerializer = new XmlSerializer(typeof(WholeProfile));

                WholeProfile wholeProfile = null;
                // If the root element is not a WholeProfile, the method returns false and leaves
                // the file name and all ref values untouched.
                if (xmlSerializer.CanDeserialize(xmlReader))
                {
                    wholeProfile = (WholeProfile)xmlSerializer.Deserialize(xmlReader);
                    m_FileName = filePath;
                    ToProfile(wholeProfile, ref selectedViewIndex,
                        ref isCurrentView, ref isEntireProject, ref includeType, ref includeViewIndependent, ref tableInfoSet);
                    noAnyColumnSelected = true;
                }
            }

            return noAnyColumnSelected;
        }

        /// <summary>
        /// Restore a WholeProfile into individual members in current scope.
        /// </summary>
        private static void ToProfile(WholeProfile wholeProfile, ref int viewIndex, ref bool isCurrentView, 
            ref bool isEntireProject, ref bool includeElementType, ref bool includeViewIndependent, ref TableInfoSet tableInfoSet)
        {
            // First the scalar settings are copied out. Then every table is reset, and only after
            // that are the profile's tables applied. Tables the profile does not name end up in
            // their reset state. Doing the reset last would wipe the loaded choices.
            viewIndex = wholeProfile.ViewIndex;
            isCurrentView = wholeProfile.IsCurrentView;
            isEntireProject = wholeProfile.IsEntireProject;
            includeElementType = wholeProfile.IncludeTypeElement;
            includeViewIndependent = wholeProfile.IncludeViewIndependent;
            ReInitTableInfoSet(ref tableInfoSet);   //先规整已有的table信息（被选中、列删除），再读取profile
            ReadColumnSelection(ref tableInfoSet, wholeProfile.Tables);
        }

        /// <summary>
        /// Deselect any selected TableInfo and put its columns back.
        /// </summary>
        private static void ReInitTableInfoSet(ref TableInfoSet tableInfoSet)
        {
            List<string> keys = new List<string>(tableInfoSet.Keys);
            foreach (string id in keys)
            {
                tableInfoSet[id].ReInit();
            }
        }

        /// <summary>
        /// Read column selection information from profile and assign to corresponding TableInfo.
        /// </summary>
        private static void ReadColumnSelection(ref TableInfoSet tableInfoSet, List<TableProfile> tablesProfiles)
        {
            TableInfo tableInfo = null;
            // Tables are matched by name, and names with no TableInfo are skipped.
            foreach (TableProfile tableProfile in tablesProfiles)
            {
                tableInfo = tableInfoSet.GetTableInfoByName(tableProfile.Name);
                if (tableInfo != null)
                {
                    bool toSelect = tableInfo.SetSelected(tableProfile.ToExport); // clear m_ColumnSelectionEdited, and put columns back
                    // When the stored list is empty, the columns are left as SetSelected left
                    // them. Otherwise they are reset before the listed names are shown again.
                    if (tableProfile.Columns.Count > 0)
                    {
                        // the profile contains any column to select: deselect all (currently) selected, and select those in the profile
                        tableInfo.ReInitColumns();
                    }
                    // The sort settings are copied verbatim, including null.
                    tableInfo.SortColumnId = tableProfile.SortColumnId;
                    tableInfo.SortOrder = tableProfile.SortOrder;
                    // Listed columns are only made visible. Names not found in the table are
                    // ignored.
                    foreach (string columnName in tableProfile.Columns)
                    {
                        SetColumnSelection(ref tableInfo, columnName);
                    }
                    // Every table matched from the profile is marked as edited, even when its
                    // column list is empty.
                    tableInfo.ColumnSelectionEdited = true;
                    tableInfoSet[tableInfo.TableId] = tableInfo;
                }
            }
        }

        /// <summary>
        /// Unhides the first column whose Name equals columnName exactly. It never hides a column
        /// and does nothing when no column matches.
        /// </summary>
        private static void SetColumnSelection(ref TableInfo tableInfo, string columnName)
        {
            ColumnInfo field = tableInfo.Find(x => x.Name == columnName);
            if (field != null)
            {
                field.Hidden = false;
            }
        }
    }
}
