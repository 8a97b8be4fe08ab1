using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Talnelia.Revit.Automation;
using Talnelia.Revit;
using Talnelia.App.Controls;
using System.Linq;
using Talnelia.Revit.Properties;
namespace Talnelia.Revit {
    /// <summary>
    /// Holds two kinds of state: a snapshot of the last applied view selection, which decides
    /// whether moving to the table tab runs the export again, and per-table editing flags, which
    /// AfterSelect resets when another table is shown.
    /// </summary>
    public class DbEditForm : System.Windows.Forms.Form {
        const int CurrentView = -10;
        const int EntireProject = -20;
        /// <summary>
        /// Sort order text kept in TableInfo.SortOrder and appended to DataView.Sort, as in "Mark
        /// DESC". ToSortOrder switches on these same constants, so stored text that is not exactly
        /// one of them reads back as no sort.
        /// </summary>
        const string SqlSortAsc = "ASC";
        const string SqlSortDesc = "DESC";
        Autodesk.Revit.DB.Document m_RevitDoc;
        UIApplication m_RevitApp;
        System.Data.DataSet m_DataSet;
        TableInfoSet m_tableInfoSet;
        BindingSource m_BindingSource;
        /// <summary>
        /// Reset to 0 when a table is shown, lowered by InitializeAutoNegativeNewId to the smallest
        /// Id in the grid, and pre-decremented for each new or pasted row. With Ids 12, 40 and -3
        /// shown it becomes -3, and the next new row gets -4.
        /// </summary>
        int m_autoNegativeNewId; // New record number of negative
        /// <summary>
        /// Sorted Ids last pushed to the Revit selection by HighlightSelected; kept so a repeat
        /// resize with the same rows selected does not select and show them again.
        /// </summary>
        List<ComparableElementId> m_SelectedIdList;
        /// <summary>
        /// TableInfo the tree and grid code is working on. AfterSelect, BeforeExpand, AfterCheck
        /// and the header-click handler repoint it, and DisplayTableInGridView, AddColumnNodes and
        /// CheckAllSubNodes read it, so it must name the right table before those run.
        /// </summary>
        TableInfo m_CurrentTableInfo;
        /// <summary>
        /// Chosen at construction. True hides the export controls, loads tables from the command's
        /// workbook object and turns off foreign-key combo columns and row creation.
        /// </summary>
        bool m_Importing;
        UIDocument m_UiDocument = null;
        /// <summary>
        /// Grid row that receives the styling of a freshly added record. RowsAdded sets it to the
        /// first row of each addition, and that includes rows added when a table is bound, so
        /// UpdateNewRowStatus checks that it wraps the added DataRow before using it.
        /// </summary>
        DataGridViewRow m_NewDataGridViewRow = null;
        /// <summary>
        /// One style object shared by every read-only column and cell; changing its colours
        /// restyles all of them at once.
        /// </summary>
        DataGridViewCellStyle m_readOnlyStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle m_NormalStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle m_toBeDeleteStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle m_headerCellStyle = new DataGridViewCellStyle();
        /// <summary>
        /// Data source of the view combo box. Entries whose RevitView is null are drawn as headings
        /// and do not count as a chosen view.
        /// </summary>
        List<NameAndView> m_ViewList = new List<NameAndView>();
        /// <summary>
        /// Table ids, not names, of the table nodes that were checked when the form was confirmed.
        /// SaveSelected rebuilds it from scratch and GetSelectedTables hands it to the caller.
        /// </summary>
        List<string> m_SelectedTables = new List<string>();
        /// <summary>
        /// Names of the tables listed in the export tree, in the order Initialize found them; a
        /// table node's Tag is its index in this list.
        /// </summary>
        List<string> m_TableList = new List<string>();
        static string ColNameFamilyName;
        /// <summary>
        /// Resource ids used directly as grid column names, because grid columns are named by
        /// ColumnId. DataTable columns instead go by the display name that
        /// OurResources.GetColumnName returns for the same id.
        /// </summary>
        const string IdColumnResId = "ColN_BP_ID_PARAM";
        const string IdColumnResFamilyName = "ColN_BP_ALL_MODEL_FAMILY_NAME";
        const string IdColumnResTypeName = "ColN_BP_ALL_MODEL_TYPE_NAME";
        const string IdColumnResTypeName2 = "ColN_Net_Name";

        CommandExportImport m_TheCommand = null;
        /// <summary>
        /// Reset to false when another table is shown; the first dirty cell after that checks the
        /// table's tree node so the edited table is included.
        /// </summary>
        bool m_DirtyStateChanged = false;
        bool m_CloseButtonClicked = false;
        bool m_SaveBackToRevitClicked = false;

        /// <summary>
        /// True while the tree is rebuilt, so AfterSelect ignores the selection changes that
        /// rebuilding causes.
        /// </summary>
        bool m_ControlInitializing = false;
        int m_LeavingRowIndex = 0;
        /// <summary>
        /// Set by New Record and cleared once the new row passes the family and type name checks or
        /// is left. While it is set, NewRecordValidate checks the row even if the grid does not
        /// report it dirty.
        /// </summary>
        bool m_JustAdded = false;
        /// <summary>
        /// Guard set around MyCellValidate, whose CommitEdit can raise CellValidating again;
        /// without it the validation would call itself.
        /// </summary>
        bool m_CellValidating = false;
        /// <summary>
        /// Set by DataError when the user chose to discard the edit, so ValidateGridViewCell treats
        /// the failed commit as settled instead of blocking the copy or close.
        /// </summary>
        bool m_CancelEditing = false;
        /// <summary>
        /// Set when the user asks to stop seeing data errors; AfterSelect clears it, so the choice
        /// lasts for the current table only.
        /// </summary>
        bool m_IgnoreDataError = false;
        /// <summary>
        /// Turned on by the license text; only then does an automated profile call run the export
        /// itself.
        /// </summary>
        bool m_AllowAutomation = false;
        int ImportButtonLeftMarginInit = 0;
        int ExportButtonLeftMarginInit = 0;
        int ExitButtonLeftMarginInit = 0;
        /// <summary>
        /// Whether New Record fills defaults from the object list; read from the settings at load
        /// and again after the settings dialog returns OK.
        /// </summary>
        bool m_InitNewRecord;

        Array m_Disciplines = null;
        /// <summary>
        /// Snapshot of the view options last used to export. SameViewSelection compares the live
        /// controls with these five values, and the export runs again only when one of them
        /// changed.
        /// </summary>
        int m_ViewIndex = -1;
        bool m_IsCurrentView = false;
        bool m_IsEntireProject = false;
        bool m_IncludeElementType = false;
        bool m_IncludeOtherNonModel = false;
        /// <summary>
        /// It is the Tag of the table node shown in the grid, -1 for none. Resetting it to -1 makes
        /// the next selection reload the grid even for the same node.
        /// </summary>
        int m_SelectedTableIndex = -1; // The selected node index.
        /// <summary>
        /// Node whose check is about to change, recorded by BeforeCheck.
        /// </summary>
        TreeNode m_CurrentNode = null;
        /// <summary>
        /// True while ValidateColumnSelection checks column nodes, so AfterCheck does not treat
        /// those checks as the user editing the column selection.
        /// </summary>
        bool m_InternalUpdate = false;

        /// <summary>
        /// Designer set-up shared by the public constructor through this(); data fields stay unset
        /// here.
        /// </summary>
        private DbEditForm() {
            InitializeComponent();
            this.cancelButton.GotFocus += new System.EventHandler(cancelButton_GotFocus);
            ColNameFamilyName = OurResources.GetColumnName("ColN_BP_ALL_MODEL_FAMILY_NAME");
            m_CurrentTableInfo = null;
        }

        /// <summary>
        /// Order matters here: the TableInfoSet must be stored before CreatePrimaryKeyConstraints
        /// walks it, InitOtherControls needs m_DataSet to list import tables and fills the view
        /// combo for export, and the license text must be parsed before NonInteractiveCall applies
        /// a profile. theCommand is dereferenced at the end, so it cannot be null.
        /// </summary>
        public DbEditForm(DataSet dataSet, TableInfoSet tableInfoSet, UIApplication revitApp,
            Autodesk.Revit.DB.Document doc, bool importing, CommandExportImport theCommand,string customLicenseData)
            : this() {
            this.m_DataSet = dataSet;
            this.m_tableInfoSet = tableInfoSet;
            this.m_RevitApp = revitApp;
            this.m_TheCommand = theCommand;
            this.m_Importing = importing;
            this.m_RevitDoc = doc;
            // Without an application m_UiDocument stays null, and HighlightElements then does
            // nothing.
            if (this.m_RevitApp != null) {
                m_UiDocument = this.m_RevitApp.ActiveUIDocument;
            }
            m_BindingSource = new BindingSource();
            m_BindingSource.DataSource = m_DataSet;
            // Now hook it up!
            tableDataGridView.DataSource = m_BindingSource;
            // Columns come only from DisplayTableInGridView, built from the TableInfo, so the grid
            // does not make one column per DataTable field.
            tableDataGridView.AutoGenerateColumns = false;
            // Virtual mode makes the grid raise NewRowNeeded, where the Id cell of a new row is
            // locked.
            tableDataGridView.VirtualMode = true;
            tableDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

            // Key columns let each DataTable reject a second row with the same key; this runs
            // once, on the dataset passed in.
            CreatePrimaryKeyConstraints(dataSet);

            m_readOnlyStyle.ForeColor = SystemColors.GrayText;
            m_NormalStyle.ForeColor = SystemColors.WindowText;
            m_headerCellStyle.BackColor = System.Drawing.Color.Pink;
            ParseCustomLicenseData(customLicenseData);
            InitOtherControls(importing);
            InitOthers();
            // The automation path runs last, after the view combo has been filled, because a
            // profile picks a view by its combo index.
            NonInteractiveCall(theCommand.ExportProfile);
        }

        /// <summary>
        /// Table ids that stay in the tree with no elements when the export includes model
        /// elements, so new records can be created in them.
        /// </summary>
        static string[] m_TableCreatableWhenEmpty = { "Net" };

        private void cancelButton_GotFocus(object sender, EventArgs e) {
        }

        /// <summary>
        /// Set by FormClosing whenever a close is allowed, whichever button caused it.
        /// </summary>
        public bool CloseButtonClicked {
            get { return m_CloseButtonClicked; }
        }

        /// <summary>
        /// Set by the Import button after the pending edit commits.
        /// </summary>
        public bool SaveBackToRevitClicked {
            get { return m_SaveBackToRevitClicked; }
        }

        /// <summary>
        /// Sets captions and resets the view snapshot to "nothing chosen".
        /// </summary>
        void InitOthers() {
            toolStripDropDownButtonProfile.Text = OurNames.GetName("NA_Profile");
            labelProfileCaption.Text = OurNames.GetName("NA_Profile") + ":";
            labelTable.Text = ""; // Current table name.
            InitViewSelection();
        }

        /// <summary>
        /// Plain substring test on the license text; null, or text without the phrase, leaves
        /// automation off.
        /// </summary>
        void ParseCustomLicenseData(string customLicenseData) {
            if ((customLicenseData != null)
                && customLicenseData.Contains("Export/import from profile")) {
                m_AllowAutomation = true;
            }
        }

        /// <summary>
        /// Automation entry point. With a path to an existing profile it applies the profile as an
        /// automated call and records the checked tables at once, so the caller can continue
        /// without the user; an empty or missing path leaves the form as it is.
        /// </summary>
        private void NonInteractiveCall(string profilePath) {
            if (!string.IsNullOrEmpty(profilePath)) {
                if (File.Exists(profilePath)) {
                    UseProfile(profilePath, true);
                    SaveSelected();
                }
            }
        }

        void SetColumnHeaderCheckBox() {
            CheckBox chk = new CheckBox();
            Rectangle rect = tableDataGridView.GetCellDisplayRectangle(0, -1, true);
            chk.Size = new Size(18, 18);
            chk.Location = rect.Location;
            chk.CheckedChanged += new System.EventHandler(this.checkBoxOfColumn_CheckedChanged);
            tableDataGridView.Controls.Add(chk);
            DataGridViewColumn dataGridViewColumn = tableDataGridView.Columns[0];

        }

        private void checkBoxOfColumn_CheckedChanged(object sender,EventArgs e) {

        }

        /// <summary>
        /// The pending edit must commit first; if it cannot, nothing is recorded here.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e) {
            if (ValidateGridViewCellWithGeneralWarning()) {
                SaveSelected();
                CommandMgrBase.Usage("Export_UI_OK");
                Close();
            }
        }

        /// <summary>
        /// Top-level nodes are the table nodes; column nodes are not looked at. A node whose name
        /// has no TableInfo adds an empty id, because GetTableId returns empty text for it.
        /// </summary>
        void SaveSelected() {
            m_SelectedTables.Clear();
            int ct = treeViewTables.Nodes.Count;
            for (int i = 0; i < ct; i++) {
                if (treeViewTables.Nodes[i].Checked) {
                    m_SelectedTables.Add(GetTableId(treeViewTables.Nodes[i].Text));
                }
            }
        }

        /// <summary>
        /// Scans the top-level table nodes and returns true at the first checked one.
        /// </summary>
        private bool AnythingChecked() {
            if (treeViewTables.Nodes != null) {
                int nodeCt = treeViewTables.Nodes.Count;
                for (int i = 0; i < nodeCt; i++) {
                    if (treeViewTables.Nodes[i].Checked) return true;
                }
            }
            return false;
        }

        private string GetTableId(string tableName) {
            TableInfo tableInfo = null;
            tableInfo = GetTableInfoByName(tableName);
            if (tableInfo != null) {
                return tableInfo.TableId;
            }
            return "";
        }

        public List<string> GetSelectedTables() {
            return m_SelectedTables;
        }

        public DataSet GetDataSet() {
            return m_DataSet;
        }

        /// <summary>
        /// A SettingsForm is created without being shown, just to read the stored InitNewRecord
        /// value.
        /// </summary>
        private void DbEditForm_Load(object sender, EventArgs e) {
            tabSelections.Dock = DockStyle.Fill;
            SettingsForm settingsForm = new SettingsForm();
            m_InitNewRecord = settingsForm.InitNewRecord;
            this.ImportButtonLeftMarginInit = buttonSaveSelectedTablesToRevit.Left;
            this.ExportButtonLeftMarginInit = okButton.Left;
            this.ExitButtonLeftMarginInit = cancelButton.Left;
        }

        /// <summary>
        /// Close raises FormClosing, which cancels the close if the pending edit cannot commit.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e) {
            Close();
            this.DialogResult = DialogResult.Cancel;
        }

        string SelectedTableName() {
            if (treeViewTables.SelectedNode != null) {
                return treeViewTables.SelectedNode.Text;
            }
            return "";
        }

        /// <summary>
        /// Grid data errors are settled by asking the user; import mode stays silent. When the
        /// current cell is not dirty the error came from elsewhere, and Cancel on the OK/Cancel box
        /// hides later ones. When it is dirty, Yes keeps the cell in edit mode, No discards the
        /// edit, and Cancel discards it and hides later errors for this table. The discard is
        /// passed on to ValidateGridViewCell through m_CancelEditing.
        /// </summary>
        private void tableDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            System.Exception ex = e.Exception;
            // Cleared first, so only a discard chosen in this event counts.
            m_CancelEditing = false;
            string tableName = SelectedTableName();
            // The ignore flag hides only errors outside an edit; errors from a dirty cell are
            // still shown.
            if (m_Importing || ((this.m_IgnoreDataError) && !tableDataGridView.IsCurrentCellDirty)) {
                return;
            }
            if (!tableDataGridView.IsCurrentCellDirty) { // Somewhere else. Excel editing maybe.
                if (MessageBox.Show(
                    ex.Message
                    + "\r\n------------<<Application Message>>-----------"
                    + "\r\nDo you wish to see next message for the current table?"
                    + "\r\nCell position: " + SafeCell(e.RowIndex, e.ColumnIndex)
                    + "\r\nTable: " + tableName, Resources.Title, MessageBoxButtons.OKCancel) == DialogResult.Cancel) {
                    this.m_IgnoreDataError = true;
                }
            }
            else {
                DialogResult dr = MessageBox.Show(
                    ex.Message + "\r\n------------<<Application Message>>-----------" +
                    "\r\nDo you wish to edit more?" +
                    "\r\nN: ignore the edit just made." +
                    "\r\nC: don't see more DataError for current table " + tableName,
                    Resources.Title, MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes) {
                    // Cancelling the event keeps the cell in edit mode so the user can correct the
                    // value.
                    e.Cancel = true;
                }
                else if (dr == DialogResult.No) {
                    bool result=tableDataGridView.CancelEdit();
                    // The edit is thrown away, so the failed commit that raised this event is no
                    // longer a reason to block.
                    m_CancelEditing = true;
                }
                else {
                    bool result = tableDataGridView.CancelEdit();
                    m_CancelEditing = true;
                    this.m_IgnoreDataError = true;
                }
            }
        }

        /// <summary>
        /// CommitEdit raises DataError before it returns, so m_CancelEditing then holds the user's
        /// choice. The result is true when nothing was pending, when the commit succeeded, or when
        /// the edit was discarded, and false when the user kept an invalid value in edit.
        /// </summary>
        private bool ValidateGridViewCell() {
            bool status = true;
            m_CancelEditing = false;
            // Validate the last cell in the DataGridView if it was
            // the last edited
            if (tableDataGridView.IsCurrentCellDirty) {
                status = tableDataGridView.CommitEdit(
                    DataGridViewDataErrorContexts.LeaveControl);
            }
            if (m_CancelEditing) {
                return true;
            }
            else {
                return status;
            }
        }

        /// <summary>
        /// Adds a message to ValidateGridViewCell; the copy, Export, Import and closing paths call
        /// it so an invalid edit does not slip into the data.
        /// </summary>
        private bool ValidateGridViewCellWithGeneralWarning() {
            bool status = ValidateGridViewCell();
            if (!status) {
                DialogResult dr = MessageBox.Show("Fail to validate the last edit.\r\n" +
                                    "Not allowed to ignore the last edit.");
            }
            return status;
        }

        /// <summary>
        /// Bounds-checked description of a cell for the error message. It returns the cell's own
        /// text, which names its type and position, or "[not available]" when the row or column
        /// index is negative or out of range.
        /// </summary>
        string SafeCell(int rowIndex, int columnIndex) {
            if (tableDataGridView != null) {
                if (rowIndex >= 0 && tableDataGridView.Rows.Count > rowIndex) {
                    DataGridViewRow row = tableDataGridView.Rows[rowIndex];
                    if (row != null) {
                        if (columnIndex >= 0 && row.Cells.Count> columnIndex) {
                            return row.Cells[columnIndex].ToString();
                        }
                    }
                }
            }
            return "[not available]";
        }

        private void tableDataGridView_UserAddedRow(object sender, DataGridViewRowEventArgs e) {
        }

        /// <summary>
        /// Locks the Id cell of the row the grid is about to create. The name indexer throws when
        /// the table has no Id column, and that case is skipped.
        /// </summary>
        private void tableDataGridView_NewRowNeeded(object sender, DataGridViewRowEventArgs e) {
            DataGridViewCell idCell;
            try {
                idCell = e.Row.Cells["ColN_BP_ID_PARAM"];
            }
            catch (Exception) {
                return;
            }
            idCell.ReadOnly = true;
            idCell.Style = m_readOnlyStyle;
        }

        /// <summary>
        /// Remembers the first of the added rows and tags it as new. The event is also raised when
        /// binding loads a table, which is why UpdateNewRowStatus checks this row again.
        /// </summary>
        private void tableDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            m_NewDataGridViewRow = this.tableDataGridView.Rows[e.RowIndex];
            m_NewDataGridViewRow.Tag = RowTag.ANewRow;
        }

        /// <summary>
        /// Commits the pending edit so the copied text includes it. GetClipboardContent returns
        /// null when nothing is selected, and the clipboard is then left cleared.
        /// </summary>
        private void copyToolStripButton_Click(object sender, EventArgs e) {
            if (ValidateGridViewCellWithGeneralWarning()) {
                Clipboard.Clear();
                DataObject dObj = tableDataGridView.GetClipboardContent();
                if (dObj != null) {
                    Clipboard.SetDataObject(dObj);
                }
            }
        }

        /// <summary>
        /// Copies the selection, then removes each selected full row through the BindingSource from
        /// the bound table; the grid's placeholder new row is skipped.
        /// </summary>
        private void cutToolStripButton_Click(object sender, EventArgs e) {
            Clipboard.Clear();
            Clipboard.SetDataObject(tableDataGridView.GetClipboardContent());
            foreach (DataGridViewRow r in tableDataGridView.SelectedRows) {
                if (!r.IsNewRow) {
                    m_BindingSource.Remove(r.DataBoundItem);
                }
            }
        }


        /// <summary>
        /// Pastes tab-separated clipboard lines. With full rows selected, line i overwrites
        /// selected row i for the first min(rows, lines) lines, and the remaining lines become new
        /// rows. With only cells selected, just the first line is written into those cells.
        /// Example: 2 rows selected and 5 lines pasted gives 2 overwritten rows and 3 new rows,
        /// each with its own negative Id.
        /// </summary>
        private void pasteToolStripButton_Click(object sender, EventArgs e) {
            if (this.tableDataGridView.SelectedRows.Count == 0
                && this.tableDataGridView.SelectedCells.Count == 0) {
                return;
            }
            string clipboardText = Clipboard.GetText();
            string[] lines;
            string[] firstLineFields;
            string[] lineBreak = { "\r\n" };
            string[] tab = { "\t" };
            // Empty lines are removed, so a trailing newline from a copy does not make an extra
            // row. Text of line breaks only leaves no lines, and then nothing is pasted.
            lines = clipboardText.Split(lineBreak, StringSplitOptions.RemoveEmptyEntries);
            int lineCount = lines.Length;
            if (lineCount == 0) return;
            firstLineFields = lines[0].Split(tab, StringSplitOptions.None);
            // A first field of exactly "Id" marks text copied with the Id column; the first field
            // of every line is then dropped and the rest is matched from the first cell on.
            bool itHasHeader = firstLineFields[0].Equals("Id");
            int selectedRowCount = this.tableDataGridView.SelectedRows.Count;
            bool selectedByCell = false;
            // Selection by cells pastes a single line into those cells, so further clipboard lines
            // are ignored and no rows are added.
            if ((selectedRowCount == 0) && this.tableDataGridView.SelectedCells.Count > 0) {
                selectedRowCount = 1;
                selectedByCell = true;
                lineCount = 1;
            }
            int ct = (selectedRowCount < lineCount) ? selectedRowCount : lineCount;
            int i = 0;
            for (; i < ct; i++) {
                DataGridViewRow selectedRow = null;
                if (!selectedByCell) {
                    selectedRow = this.tableDataGridView.SelectedRows[i];
                }
                string[] fields = lines[i].Split(tab, StringSplitOptions.None);
                if (itHasHeader) {
                    string[] fieldsAfterId = new string[fields.Length - 1];
                    Array.Copy(fields, 1, fieldsAfterId, 0, fieldsAfterId.Length);
                    fields = fieldsAfterId;
                }
                if (selectedRow != null && selectedRow.IsNewRow) { // Currently I don't know when this situation comes.
                    bool cancel = tableDataGridView.CancelEdit();
                    DataTable dataTable = m_DataSet.Tables[m_BindingSource.DataMember.ToString()];
                    DataRow newRow = dataTable.NewRow();
                    for (int j = 0; j < newRow.ItemArray.Length; j++) {
                        // An empty or missing field is stored as DBNull rather than an empty string,
                        // so typed columns do not reject it.
                        if (j < fields.Length && fields[j] != "") {
                            newRow[j] = fields[j];
                        }
                        else {
                            newRow[j] = DBNull.Value;
                        }
                        // If this is a negative, adjust my variable.
                        if (dataTable.Columns[j].ColumnName == OurResources.GetColumnName("ColN_BP_ID_PARAM")) {
                            newRow[j] = (--m_autoNegativeNewId);
                        }
                    }
                    dataTable.Rows.Add(newRow);
                    // Styles the grid row bound to the new DataRow: locked Id and, when exporting,
                    // combo cells for editable foreign keys.
                    UpdateNewRowStatus(CurrentTableInfo(), newRow);
                }
                else {
                    IList cells = null;
                    if (selectedRow == null) {
                        cells = tableDataGridView.SelectedCells;
                    }
                    else {
                        cells = selectedRow.Cells;
                    }
                    DataGridViewCell cell = null;
                    // Fields are matched to cells by position. A line with fewer fields than the
                    // row has cells leaves the remaining cells as they are.
                    for (int j = 0; j < cells.Count && j < fields.Length; j++) {
                        cell = (DataGridViewCell)cells[j];
                        // Grid columns are named by ColumnId. A pasted Id equal to the cell's text
                        // leaves the cell alone; a different one gives the row a new negative Id,
                        // so pasting a row onto another does not copy its element Id.
                        if (cell.OwningColumn.Name == "ColN_BP_ID_PARAM") {
                            if (cell.Value.ToString() != fields[j]) {
                                cell.Value = (--m_autoNegativeNewId);
                            }
                        }
                        else {
                            if (fields[j] != "") {
                                cell.Value = fields[j];
                            }
                            else {
                                cell.Value = DBNull.Value;
                            }
                        }
                    }
                }
            }
            // Lines beyond the selected rows are appended as new rows, built the same way as
            // above.
            if (lineCount > selectedRowCount) {
                for (int i2 = ct; i2 < lineCount; i2++) {
                    string[] fields = lines[i2].Split(tab, StringSplitOptions.None);
                    DataTable dataTable = m_DataSet.Tables[m_BindingSource.DataMember.ToString()];
                    DataRow newRow = dataTable.NewRow();
                    if (itHasHeader) {
                        string[] fieldsAfterId = new string[fields.Length - 1];
                        Array.Copy(fields, 1, fieldsAfterId, 0, fieldsAfterId.Length);
                        fields = fieldsAfterId;
                    }
                    for (int j = 0; j < newRow.ItemArray.Length; j++) {
                        if (j < fields.Length && fields[j] != "") {
                            newRow[j] = fields[j];
                        }
                        else {
                            newRow[j] = DBNull.Value;
                        }
                        // If this is a negative, adjust my variable.
                        if (dataTable.Columns[j].ColumnName == OurResources.GetColumnName("ColN_BP_ID_PARAM")) {
                            newRow[j] = (--m_autoNegativeNewId);
                        }
                    }
                    dataTable.Rows.Add(newRow);
                    UpdateNewRowStatus(CurrentTableInfo(), newRow);
                }
            }
            tableDataGridView.Update();
        }

        /// <summary>
        /// Adds one record. The previous new row must first pass name validation and the grid's own
        /// uncommitted new row is cancelled. The DataRow gets the next negative Id and, when the
        /// setting is on, defaults from the object list based on the last row; then it is added,
        /// styled, given focus, and its table is checked for transfer.
        /// </summary>
        private void newRecordToolStripButton_Click(object sender, EventArgs e) {
            if (!NewRecordValidate()) return;
            DataTable dataTable = m_DataSet.Tables[m_BindingSource.DataMember];
            if (tableDataGridView.CurrentRow != null && tableDataGridView.CurrentRow.IsNewRow) {
                bool cancel = tableDataGridView.CancelEdit();
            }
            DataRow newRow = dataTable.NewRow();
            string idColumnName = OurResources.GetColumnName("ColN_BP_ID_PARAM");
            if (dataTable.Columns.Contains(idColumnName)) {
                newRow[idColumnName] = (--m_autoNegativeNewId);
            }

            TableInfo tableInfo = GetTableInfoByName(dataTable.TableName);
            int unnamedFilterNumber = tableInfo.ObjectList.NumberSuffix;
            DataRow previousRow = null;
            if (dataTable.Rows.Count > 0) {
                // The last row in DataTable order, which may differ from the grid's sorted order.
                previousRow = dataTable.Rows[dataTable.Rows.Count - 1];
            }
            if (this.m_InitNewRecord) {
                tableInfo.ObjectList.PopulateDefaultForNewElement(tableInfo,
                                            previousRow, ref newRow, ref unnamedFilterNumber);
            }
            // Adding raises RowsAdded, which sets m_NewDataGridViewRow, so UpdateNewRowStatus must
            // come after this line.
            dataTable.Rows.Add(newRow);
            UpdateNewRowStatus(tableInfo, newRow);
            tableDataGridView.Update();
            // The new row is the grid row bound to it, wherever a sort places it. The focus goes to
            // the cell the object list picks, but only if that column is visible.
            int rowIndex = m_NewDataGridViewRow.Index;
            bool tf = tableDataGridView.Focus();
            if (rowIndex >= 0) {
                var cellToStart = tableInfo.ObjectList.GetCellToStart(tableDataGridView.Rows[rowIndex]);
                if (cellToStart.Visible) {
                    tableDataGridView.CurrentCell = cellToStart;
                }
            }
            if (tableDataGridView.CurrentCell != null) {
                tableDataGridView.CurrentCell.Selected = true;
            }
            // Marks the cell dirty so the grid treats the row as edited, which
            // CurrentCellDirtyStateChanged and the commit paths rely on.
            tableDataGridView.NotifyCurrentCellDirty(true);
            // Checking the node raises AfterCheck, which marks the table selected and updates
            // Export and Import.
            SetCurrentTableCheck();
            this.m_JustAdded = true;
        }

        void SetCurrentTableCheck() {
            if (treeViewTables.SelectedNode != null
                    && (!treeViewTables.SelectedNode.Checked)) {
                treeViewTables.SelectedNode.Checked = true;
            }
        }

        /// <summary>
        /// Table bound to the grid, looked up through DataMember; null when DataMember names no
        /// table, as before any table has been shown.
        /// </summary>
        TableInfo CurrentTableInfo() {
            DataTable dataTable = m_DataSet.Tables[m_BindingSource.DataMember.ToString()];
            if (dataTable != null) {
                return GetTableInfoByName(dataTable.TableName);
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// Removes the selected full rows through the BindingSource; the grid's placeholder new row
        /// cannot be removed and is skipped.
        /// </summary>
        private void deleteToolStripButton_Click(object sender, EventArgs e) {
            foreach (DataGridViewRow r in tableDataGridView.SelectedRows) {
                if (!r.IsNewRow) m_BindingSource.Remove(r.DataBoundItem);
            }
        }

        /// <summary>
        /// Edit buttons follow the selection. Paste, cut and delete need something selected, no
        /// selected row tagged AnOldRowExist, and export mode; copy needs selected rows, or
        /// selected cells in export mode.
        /// </summary>
        private void tableDataGridView_SelectionChanged(object sender, EventArgs e) {
            bool oldRowDetected = this.tableDataGridView.SelectedRows.Count > 0
                                || this.tableDataGridView.SelectedCells.Count > 0;
            foreach (DataGridViewRow r in tableDataGridView.SelectedRows) {
                RowTag rTag = r.Tag as RowTag;
                if (rTag != null) {
                    if (rTag.Equals(RowTag.AnOldRowExist)) {
                        oldRowDetected = false;
                        break;
                    }
                }
            }
            copyToolStripButton.Enabled = this.tableDataGridView.SelectedRows.Count > 0
                                || (this.tableDataGridView.SelectedCells.Count > 0 && !m_Importing);
            if (oldRowDetected && !m_Importing) {
                // Paste is enabled only if the clipboard holds text at the moment the selection
                // changes.
                this.pasteToolStripButton.Enabled = Clipboard.ContainsText();
                cutToolStripButton.Enabled = true;
                deleteToolStripButton.Enabled = true;
            }
            else {
                pasteToolStripButton.Enabled = false;
                cutToolStripButton.Enabled = false;
                deleteToolStripButton.Enabled = false;
            }
        }

        private void DbEditForm_FormClosed(object sender, FormClosedEventArgs e) {
            // EndEdit pushes any edit still open into the data before the form goes away.
            bool status = tableDataGridView.EndEdit();
            if (this.m_TheCommand != null && this.m_TheCommand.m_MyExcel != null) {
            }
        }

        void MyLog(string logMessage) {
            CommandExportImport.m_LogFile.WriteLine(logMessage);
        }

        void MyLog(string format, params object[] arg) {
            CommandExportImport.m_LogFile.WriteLine(format, arg);
        }

        // Need to create this current after model was opened.
        void CreatePrimaryKeyConstraints(System.Data.DataSet dataSet) {
            if (dataSet == null) {
                return;
            }
            // Tables missing from the dataset are skipped. Key columns are looked up by name; if
            // assigning the key throws, for example because existing rows repeat a key, the error
            // is logged and that table stays without a key.
            foreach (TableInfo tableInfo in m_tableInfoSet.Values) {
                System.Data.DataTable dataTable = dataSet.Tables[tableInfo.TableName];
                if (dataTable == null) {
                    continue;
                }
                PrimaryKeys primaryKeys = tableInfo.PrimaryKeys;
                DataColumn[] pkColumns = new DataColumn[primaryKeys.Count];
                for (int i = 0; i < primaryKeys.Count; i++) {
                    pkColumns[i] = dataTable.Columns[tableInfo.PrimaryKeys.ColumnName(i)];
                }
                try {
                    dataTable.PrimaryKey = pkColumns;
                }
                catch (System.Exception ex) {
                    ShanghaiApp.LogInfo("Table:{0} Error:{1}", tableInfo.TableName, ex.Message);
                }
            }
        }

        /// <summary>
        /// Rebuilds the list of tables offered in the tree after an export. A table is left out
        /// when the dataset lacks it; when it has no elements, unless it is creatable when empty
        /// and the export has model elements; or when it holds element types that were not
        /// included. m_ControlInitializing stays set while the tree is rebuilt.
        /// </summary>
        void Initialize(bool hasModelElement) {
            m_ControlInitializing = true;
            m_TableList.Clear();
            System.Data.DataTable dataTable = null;
            foreach (TableInfo tableInfo in m_tableInfoSet.Values) {
                dataTable = m_DataSet.Tables[tableInfo.TableName];
                if (dataTable == null) {
                    continue;
                }
                if (tableInfo.ObjectList.Elements.Size <= 0) { // Empty table.
                    if (!hasModelElement || !CreatableWhenEmpty(tableInfo.TableId)) {
                        continue;
                    }
                }
                if (MeetElementType(tableInfo.ObjectList)) {
                    m_TableList.Add(tableInfo.TableName);
                }
            }
            InitializeTreeViewForTables();
            m_ControlInitializing = false;
        }

        /// <summary>
        /// Tables backed by a SymbolList pass only when Include Type was checked in the last
        /// applied selection.
        /// </summary>
        private bool MeetElementType(APIObjectList objectList) {
            if (objectList is SymbolList && !m_IncludeElementType) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Exact, case-sensitive match of the table id against m_TableCreatableWhenEmpty: "Net"
        /// passes, "net" does not.
        /// </summary>
        private bool CreatableWhenEmpty(string tableId) {
            return (Array.IndexOf(m_TableCreatableWhenEmpty, tableId) >= 0);
        }

        bool HasCol(string colName, DataTable dataTable) {
            foreach (DataColumn col1 in dataTable.Columns) {
                if (col1.ColumnName == colName) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Loads the selected table and shows it. m_CurrentTableInfo is set before
        /// DisplayTableInGridView because that method reads its sort order and
        /// ExtendColWidthForFamilyAndType tests its type.
        /// </summary>
        private void UpdateDataGridView() {
            string tableName = SelectedTableName();
            TableInfo currentTableInfo = GetTableInfoByName(tableName);
            int ret1 = LoadData(currentTableInfo, false);
            m_CurrentTableInfo = currentTableInfo;
            DisplayTableInGridView(currentTableInfo);
        }

        /// <summary>
        /// Fills the DataTable for one TableInfo and returns a count; a null TableInfo gives 0.
        /// Import mode reloads the sheet from the command's workbook object. Export mode works out
        /// read-only columns once, loads each foreign-key target table first, then exports this
        /// table's elements. forReference marks loads made for another table's lookups, and those
        /// are registered in ValidationTables.
        /// </summary>
        private int LoadData(TableInfo tableInfo, bool forReference) {
            int count = 0;
            if (tableInfo != null) {
                if (m_Importing) {
                    count = m_TheCommand.m_MyExcel.LoadSheet(tableInfo.TableName, ref tableInfo);
                }
                else {
                    SetReadonlyInReality(tableInfo);
                }
                for (int i = 0; i < tableInfo.Count; i++) {
                    ColumnInfo columnInfo = tableInfo[i];
                    // Referenced tables are loaded before the grid columns are built, so their
                    // rows can fill the foreign-key combo lists.
                    if (!this.m_Importing && columnInfo.m_ForeignTableName != null) {
                        int ret2 = PopulateTableById(columnInfo.m_ForeignTableId, false, true);
                    }
                }
                if (!m_Importing) {
                    count = PopulateDataTable(tableInfo, !forReference, forReference);
                }
            }
            return count;
        }

        /// <summary>
        /// Builds grid columns from the TableInfo, binds the table and restores its stored sort.
        /// Editable foreign-key columns become combo boxes listing names from the referenced table,
        /// editable boolean columns become combo boxes with two fixed items, and the rest are text
        /// boxes. Grid column i matches tableInfo[i], which SetReadonlyColumns and the header-click
        /// handler depend on; import mode builds no foreign-key combos.
        /// </summary>
        private void DisplayTableInGridView(TableInfo tableInfo) {
            // Once the table is bound, the counter moves below the smallest Id in it, and each new
            // row pre-decrements it, so new rows never repeat an Id.
            m_autoNegativeNewId = 0; // Any negative except -1 is an unsaved element.
            bool foreignComboAdded=false;
            if (tableInfo != null) {
                labelTable.Text = "Current Table: " + tableInfo.TableName;
                tableDataGridView.Columns.Clear();
                // tableInfo.ForeignKeyDic key: ColumnId
                Dictionary<string, ForeignKey> foreignKeyDict = null;
                if (!m_Importing) {
                    foreignKeyDict = new Dictionary<string, ForeignKey>();
                    foreach (ForeignKey foreignKey in tableInfo.ForeignKeys) {
                        // Dictionary.Add throws if two foreign keys share a ColumnId.
                        foreignKeyDict.Add(foreignKey.ColumnId,foreignKey);
                    }
                }
                DataGridViewColumn column1=null;
                for (int i = 0; i < tableInfo.Count; i++) {
                    foreignComboAdded = false;
                    ColumnInfo columnInfo = tableInfo[i];
                    column1 = null;
                    // foreignKeyDict is null in import mode, so the m_Importing test must come
                    // first here.
                    if (!this.m_Importing && columnInfo.m_ForeignTableName != null) {
                        if (!columnInfo.ReadonlyFinal) {
                            DataGridViewComboBoxColumn column2 = new DataGridViewComboBoxColumn();
                            column2.DataSource = GetNameListFromTable(
                                foreignKeyDict[columnInfo.ColumnId].RefTableId,
                                foreignKeyDict[columnInfo.ColumnId].RefTableName,
                                foreignKeyDict[columnInfo.ColumnId].RefColumnName,
                                columnInfo.CombineFamilyNameInDisplay);
                            ExtendColWidthForFamilyAndType(ref column2, columnInfo.ColumnId);
                            column1 = column2;
                            foreignComboAdded = true;
                        }
                    }
                    if (!foreignComboAdded) {
                        if (!columnInfo.ReadonlyFinal && columnInfo.IsBoolean) {
                            DataGridViewComboBoxColumn columnCombo = new DataGridViewComboBoxColumn();
                            // The items are the literal texts "NA_True" and "NA_False"; a cell
                            // value that is not among the items makes the grid raise DataError.
                            int iTrue = columnCombo.Items.Add("NA_True");
                            int iFalse = columnCombo.Items.Add("NA_False");
                            column1 = columnCombo;
                        }
                        else {
                            DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
                            column1 = column2;
                        }
                    }
                    column1.Name = columnInfo.ColumnId; // ColN_BP_ID_PARAM; Even if the external key has the same name, current table fine.
                    column1.SortMode = DataGridViewColumnSortMode.Automatic;
                    // Binds the column to the DataTable field with the same display name.
                    column1.DataPropertyName = columnInfo.Name;
                    column1.HeaderText = columnInfo.Name;
                    column1.Visible = (!columnInfo.Hidden);
                    int ret2 = tableDataGridView.Columns.Add(column1);
                }
                // Both steps reach grid columns by position, so they run after every column has
                // been added.
                SetAllowCreate(tableInfo);
                SetReadonlyColumns(tableInfo);
                // DataMember must name the table before the data source is set again below.
                m_BindingSource.DataMember = tableInfo.TableName;
                // The grid binds its columns to the table's fields when its data source is set, so
                // it is set again for the columns just made (Mono binds them at no other time).
                tableDataGridView.DataSource = null;
                tableDataGridView.DataSource = m_BindingSource;
                // Runs after binding so the loaded rows are in the grid; m_autoNegativeNewId was
                // reset to 0 above.
                InitializeAutoNegativeNewId();
                if (!m_Importing) {
                    // Restores the sort saved by the header click. An empty or unknown SortOrder
                    // gives SortOrder.None, so the glyph is cleared and no sort runs; "DESC" sorts
                    // descending.
                    if (!string.IsNullOrEmpty(tableInfo.SortColumnId)) {
                        ListSortDirection direction = ListSortDirection.Ascending;
                        tableDataGridView.Columns[tableInfo.SortColumnId].HeaderCell.SortGlyphDirection
                            = ToSortOrder(m_CurrentTableInfo.SortOrder,ref direction);
                        if (tableDataGridView.Columns[tableInfo.SortColumnId].HeaderCell.SortGlyphDirection
                            != System.Windows.Forms.SortOrder.None) {
                            tableDataGridView.Sort(tableDataGridView.Columns[tableInfo.SortColumnId],
                                direction);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Doubles the width of the family-and-type combo on instance tables, where family and type
        /// names appear together. The column id is matched by substring against the enum member's
        /// name.
        /// </summary>
        private void ExtendColWidthForFamilyAndType(ref DataGridViewComboBoxColumn comboBoxColumn, 
                                                    string columnId) {
            if (columnId.Contains(BuiltInParameter.ELEM_FAMILY_AND_TYPE_PARAM.ToString())) {
                if (m_CurrentTableInfo is InstanceTableInfo) {
                    comboBoxColumn.Width = comboBoxColumn.Width * 2;
                }
            }
        }

        /// <summary>
        /// Loads a table by id for another table's use. Import mode reloads its sheet and writes
        /// the possibly replaced TableInfo back into the set; export mode goes through LoadData.
        /// Any exception, including an id missing from the set, is shown in a message box and
        /// counts as 0 rows.
        /// </summary>
        private int PopulateTableById(string tableId, bool separateProgressBar,
            bool forReferenceTreeDepth) {
            try {
                if (m_Importing) {
                    TableInfo tableInfo2 = m_tableInfoSet[tableId];
                    int retL = this.m_TheCommand.m_MyExcel.LoadSheet(m_tableInfoSet[tableId].TableName, ref tableInfo2);
                    m_tableInfoSet[tableId] = tableInfo2;
                    return retL;
                }
                else {
                    return LoadData(m_tableInfoSet[tableId], forReferenceTreeDepth);
                }
            }
            catch (System.Exception ex) {
                MessageBox.Show(ex.Message, "Error",MessageBoxButtons.OK);
                return 0;
            }
        }

        /// <summary>
        /// Exports the object list's elements into the DataTable unless the TableInfo reports it is
        /// already populated, and sets the default view's sort, for example "Mark DESC" for a sort
        /// column named Mark with order DESC. Reference loads are registered in ValidationTables.
        /// The result is the element count even when nothing was exported this time.
        /// </summary>
        private int PopulateDataTable(TableInfo tableInfo, bool separateProgressBar, bool forReference) {
            if (!tableInfo.DataTablePopulated) {
                DataTable dataTable = m_DataSet.Tables[tableInfo.TableName];
                tableInfo.ObjectList.Export(dataTable, separateProgressBar, false);
                if (!string.IsNullOrEmpty(tableInfo.SortColumnId)) {
                    ColumnInfo columnInfo = tableInfo[tableInfo.SortColumnId];
                    if (columnInfo != null) {
                        dataTable.DefaultView.Sort = columnInfo.Name + " " + tableInfo.SortOrder;
                    }
                }
            }
            if (forReference) {
                ValidationTables.AddIfNotYet(tableInfo, false);
            }
            return tableInfo.ObjectList.Elements.Size;
        }

        private TableInfo GetTableInfoByName(string tableName) {
            return m_tableInfoSet.GetTableInfoByName(tableName);
        }

        /// <summary>
        /// Lowers the counter to the smallest Id shown, skipping the placeholder new row. Example:
        /// Ids 10, -2 and -5 leave it at -5, so the next record gets -6; with only positive Ids it
        /// stays 0 and the next gets -1.
        /// </summary>
        private void InitializeAutoNegativeNewId() {
            if (this.tableDataGridView.Columns.Contains("ColN_BP_ID_PARAM")) {
                if (tableDataGridView.Rows.Count != 0) {
                    int negative = 0;
                    foreach (DataGridViewRow row in tableDataGridView.Rows) {
                        negative = ToInt32(row.Cells["ColN_BP_ID_PARAM"].Value);
                        if (!row.IsNewRow && m_autoNegativeNewId > negative) m_autoNegativeNewId = negative;
                    }
                }
            }
        }

        private int ToInt32(object objectValueInt) {
            return System.Convert.ToInt32(objectValueInt);
        }

        /// <summary>
        /// Runs when another table is shown: clears the system clipboard and disables the five edit
        /// buttons until SelectionChanged or SetAllowCreate enables them again.
        /// </summary>
        private void InitializeToolstripStatus() {
            Clipboard.Clear();
            cutToolStripButton.Enabled = false;
            copyToolStripButton.Enabled = false;
            pasteToolStripButton.Enabled = false;
            newRecordToolStripButton.Enabled = false;
            deleteToolStripButton.Enabled = false;
        }

        /// <summary>
        /// Import mode hides the export-only controls, adds a node for every DataTable tagged with
        /// its position, checks them all and removes the view tab, so the table tab becomes index 0
        /// and GoToTableProfile never runs an export. Export mode keeps Export disabled until
        /// tables are checked and fills the view list.
        /// </summary>
        void InitOtherControls(bool isImport) {
            comboBoxViews.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxViews.DrawItem += ComboBoxViews_DrawItem;
            if (isImport) {
                this.Text = "Import Excel";
                notes1.Text = Resources.NoteImport;
                toolTip1.SetToolTip(buttonSaveSelectedTablesToRevit, Resources.NoteImport);
                okButton.Visible = false;
                toolStrip.Visible = false;
                toolStripDropDownButtonAutomation.Visible = false;
                toolStripDropDownButtonProfile.Visible = false;
                if (this.m_DataSet != null) {
                    int indexInAll = 0;
                    this.treeViewTables.TreeViewNodeSorter = new TableSorter();
                    foreach (DataTable tableL in this.m_DataSet.Tables) {
                        TreeNode tableNode = new TreeNode(tableL.TableName);
                        tableNode.Tag = indexInAll++;
                        int ndx = this.treeViewTables.Nodes.Add(tableNode);
                    }
                    // Setting Checked raises selectAllNone_CheckedChanged, which checks every
                    // table node and updates the buttons.
                    selectAllNone.Checked = true;
                }
                tabSelections.TabPages.Remove(tabSelections.TabPages[0]);
            }
            else { // Export.
                this.Text = "Export Revit";
                notes1.Text = Resources.NoteExport;
                toolTip1.SetToolTip(okButton, Resources.NoteExport);
                okButton.Enabled = false;
                PopulateViewComboBox();
                saveToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the display name and whether the item is a heading, meaning a NameAndView with
        /// no RevitView; any other item is drawn as empty text.
        /// </summary>
        private string GetViewAttribute(object viewItem, out bool isSeparator) {
            NameAndView nvItem = viewItem as NameAndView;
            if (nvItem != null) {
                isSeparator = (nvItem.RevitView == null);
                return nvItem.Name;
            }
            isSeparator = false;
            return "";
        }

        /// <summary>
        /// Owner drawing lets headings appear bold italic in dark green. Index is -1 when an empty
        /// combo box is drawn.
        /// </summary>
        private void ComboBoxViews_DrawItem(object sender, DrawItemEventArgs e) {
            if (e.Index < 0) {
                return;
            }
            Font newFont = comboBoxViews.Font;
            Brush brush = Brushes.Black;
            bool isSeparator;
            string viewName = GetViewAttribute(comboBoxViews.Items[e.Index], out isSeparator);
            if (isSeparator) {
                newFont = new System.Drawing.Font(newFont, FontStyle.Bold | FontStyle.Italic);
                brush = Brushes.DarkGreen;
            }
            e.Graphics.DrawString(viewName, newFont, brush, e.Bounds);
        }

        /// <summary>
        /// Works out which columns are read-only in practice from the table's first element, once
        /// per TableInfo; an empty object list passes null.
        /// </summary>
        private void SetReadonlyInReality(TableInfo tableInfo) {
            if (tableInfo.ColumnReadonlyInRealityEvaluated) {
                return;
            }
            Autodesk.Revit.DB.Element firstElement = null;
            if (tableInfo.ObjectList != null) {
                IEnumerator eleEnum=tableInfo.ObjectList.Elements.GetEnumerator();
                if (eleEnum.MoveNext()) {
                    firstElement = (Autodesk.Revit.DB.Element)eleEnum.Current;
                }
            }
            tableInfo.ValidateColumnReadonlyInReality(firstElement, true);
        }

        /// <summary>
        /// Grid column i must be tableInfo[i]; read-only columns also get the shared gray style.
        /// </summary>
        private void SetReadonlyColumns(TableInfo tableInfo) {
            for (int i = 0; i < tableInfo.Count; i++) {
                ColumnInfo colInfo = tableInfo[i];
                if (colInfo.ReadonlyFinal) {
                    tableDataGridView.Columns[i].DefaultCellStyle = m_readOnlyStyle;
                    tableDataGridView.Columns[i].ReadOnly = true;
                }
                else {
                    tableDataGridView.Columns[i].ReadOnly = false;
                }
            }
        }

        /// <summary>
        /// AllowUserToAddRows is false either way, so rows are created only through New Record,
        /// which is enabled when the object list supports creation and the form is exporting. The
        /// grid Tag records the capability, and custom tables get CustomTable instead.
        /// </summary>
        private void SetAllowCreate(TableInfo tableInfo) {
            if (tableInfo.ObjectList.SupportCreate && (!this.m_Importing)) {
                tableDataGridView.AllowUserToAddRows = false; // true not allowed. This is workaround programmatically.
                newRecordToolStripButton.Enabled = true;
            }
            else {
                tableDataGridView.AllowUserToAddRows = false;
                newRecordToolStripButton.Enabled = false;
            }
            tableDataGridView.Tag = (tableInfo.ObjectList.SupportCreate)? TableTag.AllowCreate : TableTag.NotAllowCreate;
            if (m_tableInfoSet.CustomTableIds.Contains(tableInfo.TableId)) {
                tableDataGridView.Tag = TableTag.CustomTable; // No editing, because the referred element maybe already missing.
            }
        }

        private void SetDataGridViewTags(TableInfo tableInfo) {
            if (tableInfo.ObjectList.SupportCreate && (!this.m_Importing)) {
                tableDataGridView.AllowUserToAddRows = false; // true not allowed. This is workaround programmatically.
                newRecordToolStripButton.Enabled = true;
            }
            else {
                tableDataGridView.AllowUserToAddRows = false;
                newRecordToolStripButton.Enabled = false;
            }
            tableDataGridView.Tag = (tableInfo.ObjectList.SupportCreate) ? TableTag.AllowCreate : TableTag.NotAllowCreate;
            if (m_tableInfoSet.CustomTableIds.Contains(tableInfo.TableId)) {
                tableDataGridView.Tag = TableTag.CustomTable; // No editing, because the referred element maybe already missing.
            }
            DataTable dataTable = m_DataSet.Tables[tableInfo.TableName];
            for (int i = 0; i < dataTable.Rows.Count; i++) {
                DataRow row1 = dataTable.Rows[i];
                object revitObject = tableInfo.ObjectList.FindCorrespondingObject(row1);
                Autodesk.Revit.DB.Element ele1 = revitObject as Autodesk.Revit.DB.Element;
                DataGridViewRow rowView = tableDataGridView.Rows[i];
                if (revitObject != null) {
                    rowView.Tag = RowTag.AnOldRowExist;
                    for (int j = 0; j < tableInfo.Count; j++) {
                        ColumnInfo columnInfo = tableInfo[j];
                        DataGridViewCell dataGridViewCell = rowView.Cells[j];
                        Autodesk.Revit.DB.Parameter paraWanderingByColumnName = null;
                        if (ele1 != null) {
                            if ((int)columnInfo.BuiltInParameter == -1) {
                                paraWanderingByColumnName = ElementList.GetParameterByDefinitionName(ele1,
                                    columnInfo.Name);
                            }
                            else {
                                paraWanderingByColumnName = ele1.get_Parameter(columnInfo.BuiltInParameter);
                            }
                        }
                        if ((columnInfo.IsPropertyBased && columnInfo.PropertyIsReadonly)
                            || (!columnInfo.IsPropertyBased && (paraWanderingByColumnName == null || paraWanderingByColumnName.IsReadOnly))) {
                            rowView.Cells[j].Tag = CellTag.ReadOnly;
                        }
                        else {
                            rowView.Cells[j].Tag = CellTag.NotReadOnly;
                        }
                    }
                }
                else {
                    rowView.Tag = RowTag.ANewRow;
                    if (tableInfo.ObjectList.SupportCreate) {
                        for (int j = 0; j < tableInfo.Count; j++) {
                            ColumnInfo colInfo = tableInfo[j];
                            DataGridViewCell cell1 = tableDataGridView.Rows[i].Cells[j];
                            if (tableInfo.PrimaryKeys.Contains(colInfo.ColumnId)) {
                                cell1.Tag = CellTag.ReadOnly;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After the Id cell is locked, columns from index 1 are set up. A read-only column stays
        /// locked only when it is final and not editable at creation; other read-only columns
        /// become editable for this new row, and those with a foreign table get a combo cell of
        /// names when exporting. Ordinary columns are editable.
        /// </summary>
        private void UpdateNewRowStatus(TableInfo tableInfo, DataRow addedRow) {
            // Called after dataTable.Rows.Add. Where RowsAdded was not raised for that row (Mono), the
            // grid row bound to it is taken.
            if ((m_NewDataGridViewRow?.DataBoundItem as DataRowView)?.Row != addedRow) {
                // Searches the bound rows for the one whose DataRowView wraps addedRow, and tags
                // it as new.
                m_NewDataGridViewRow = tableDataGridView.Rows.Cast<DataGridViewRow>().First(r => (r.DataBoundItem as DataRowView)?.Row == addedRow);
                m_NewDataGridViewRow.Tag = RowTag.ANewRow;
            }
            DataGridViewCell cellId = null;
            if (tableDataGridView.Columns.Contains("ColN_BP_ID_PARAM")) {
                cellId = m_NewDataGridViewRow.Cells["ColN_BP_ID_PARAM"];
                cellId.Tag = CellTag.ReadOnly;
                cellId.ReadOnly = true;
                cellId.Style = m_readOnlyStyle;
            }
            // tableInfo.ForeignKeyDic key: ColumnId
            Dictionary<string, ForeignKey> foreignKeyDict = null;
            foreignKeyDict = new Dictionary<string, ForeignKey>();
            foreach (ForeignKey foreignKey in tableInfo.ForeignKeys) {
                foreignKeyDict.Add(foreignKey.ColumnId, foreignKey);
            }
            for (int j = 1; j < tableInfo.Count; j++) { // j=0: the first column has not visible.
                ColumnInfo colInfo = tableInfo[j];
                if (colInfo.IsReadonly) {
                    if (colInfo.ReadonlyFinal && !colInfo.EditableAtNew) {
                        this.m_NewDataGridViewRow.Cells[j].Style = m_readOnlyStyle;
                        this.m_NewDataGridViewRow.Cells[j].ReadOnly = true;
                    }
                    else {
                        this.m_NewDataGridViewRow.Cells[j].Style = this.m_NormalStyle;
                        this.m_NewDataGridViewRow.Cells[j].ReadOnly = false;
                        if (colInfo.m_ForeignTableId != null) {
                            if (!this.m_Importing && colInfo.m_ForeignTableName != null) {
                                DataGridViewComboBoxCell combo = new DataGridViewComboBoxCell();
                                combo.DataSource = GetNameListFromTable(
                                    foreignKeyDict[colInfo.ColumnId].RefTableId,
                                    foreignKeyDict[colInfo.ColumnId].RefTableName,
                                    foreignKeyDict[colInfo.ColumnId].RefColumnName,
                                    colInfo.CombineFamilyNameInDisplay);
                                // Replacing the cell changes its type for this row only; the
                                // column itself keeps its type.
                                m_NewDataGridViewRow.Cells[j] = combo;
                            }
                        }
                    }
                }
                else {
                    this.m_NewDataGridViewRow.Cells[j].Style = this.m_NormalStyle;
                    this.m_NewDataGridViewRow.Cells[j].ReadOnly = false;
                }
            }
        }

        static string ColumnRes(string key) {
            return OurResources.GetColumnName(key);
        }

        /// <summary>
        /// Builds the list offered by a foreign-key combo. Each row of the referenced DataTable
        /// gives its name column's text, or, when combineFamilyName is set and the table has the
        /// type name column, the pair formatted by IdNamePair.FormatName. An empty referenced table
        /// falls back to ValidationTables' list for it.
        /// </summary>
        private List<string> GetNameListFromTable(string tableId, string tableName, string nameColumnName,
                                                  bool combineFamilyName) {
            DataTable referencedTable = m_DataSet.Tables[tableName];
            List<string> nameList = new List<string>();
            string typeNameColumn = ColumnRes("ColN_Net_Name"); // Data table columns go by their names.
            bool hasTypeName=referencedTable.Columns.Contains(typeNameColumn); // default exists
            foreach (DataRow row in referencedTable.Rows) {
                if (hasTypeName && combineFamilyName) {
                    nameList.Add(IdNamePair.FormatName(row[nameColumnName].ToString(),
                        row[typeNameColumn].ToString()));
                }
                else {
                    nameList.Add(row[nameColumnName].ToString());
                }
            }
            if (nameList.Count == 0) { // The table is empty. Take resident table as Level, Grid and Workset.
                nameList = new List<string>(ValidationTables.GetNameListOfTable(
                                    GetTableInfoByName(tableName),
                                    combineFamilyName));
            }
            if (tableId == "OBJECTS_OF_CLASS_ElementType") { // It is not legal to remove a sub-element type from a table
                nameList.Add(" ");
            }
            return nameList;
        }

        /// <summary>
        /// Import needs a checked table; Export also needs the command's workbook object to exist.
        /// </summary>
        private void EnableButtonsIfAnythingChecked(bool anythingChecked) {
            buttonSaveSelectedTablesToRevit.Enabled = anythingChecked; 
            okButton.Enabled = anythingChecked && (m_TheCommand.m_MyExcel != null);
        }

        /// <summary>
        /// The caption names what the next click will do.
        /// </summary>
        private void selectAllNone_CheckedChanged(object sender, EventArgs e) {
            bool checkAll = false;
            if (selectAllNone.Checked) {
                checkAll = true;
                selectAllNone.Text = "None";
            }
            else {
                selectAllNone.Text = "Select All";
            }
            this.SetCheckAllTables(checkAll);
        }

        /// <summary>
        /// Each assignment raises AfterCheck for that node; the buttons are then set from a full
        /// rescan.
        /// </summary>
        private void SetCheckAllTables(bool setChecked) {
            int ct = treeViewTables.Nodes.Count;
            for (int i = 0; i < ct; i++) {
                treeViewTables.Nodes[i].Checked = setChecked;
            }
            this.EnableButtonsIfAnythingChecked(AnythingChecked());
        }

        /// <summary>
        /// Lists m_TableList as table nodes whose Tag is the list index, which IsTableNode and
        /// SetColumnVisible rely on even after the sorter reorders the display. Export nodes get
        /// one placeholder child so they show an expand arrow; BeforeExpand replaces it with column
        /// nodes. m_SelectedTableIndex is reset so the next selection reloads the grid.
        /// </summary>
        private void InitializeTreeViewForTables() {
            TreeNode nodeTable = null;
            TreeNode nodeColumn = null;
            int tableIndex = 0;
            m_SelectedTableIndex = -1;
            this.treeViewTables.Nodes.Clear();
            this.treeViewTables.TreeViewNodeSorter = new TableSorter();
            foreach (string tableName in m_TableList) {
                nodeTable = new TreeNode(tableName);
                nodeTable.Tag = tableIndex;
                if (!this.m_Importing) {
                    nodeColumn = new TreeNode(Resources.Loading);
                    nodeTable.Nodes.Add(nodeColumn);
                }
                int ret1 = this.treeViewTables.Nodes.Add(nodeTable);
                tableIndex++;
            }
        }

        /// <summary>
        /// Picking a real view clears the other scope choices and enables Go; picking a heading
        /// re-evaluates Go instead.
        /// </summary>
        private void comboBoxViews_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (this.comboBoxViews.CanSelect && comboBoxViews.SelectedIndex != -1) {
                NameAndView selectedView = comboBoxViews.SelectedItem as NameAndView;
                if (selectedView != null && selectedView.RevitView != null) {
                    checkBoxExportCurrentView.Checked = false;
                    checkBoxExportProject.Checked = false;
                    checkBoxNoneAbove.Checked = false;
                    this.buttonGoExport.Enabled = true;
                }
                else {
                    ValidateOkToGo();
                }
            }
        }

        /// <summary>
        /// Narrows the given collector to non-type, view-independent elements that have a category
        /// and geometry under default Options, and returns their ids. The filters are applied to
        /// the collector passed in.
        /// </summary>
        private List<ElementId> GetAllModelElements(Autodesk.Revit.DB.FilteredElementCollector collector) {
            Options opt = new Autodesk.Revit.DB.Options();
            var geometryElements = collector.WhereElementIsNotElementType().WhereElementIsViewIndependent()
                                    .Where(e => e.Category != null && e.get_Geometry(opt) != null)
                                    .Select(ele => ele.Id);
            return geometryElements.ToList();
        }

        private List<ElementId> GetAllModelElements1(Autodesk.Revit.DB.FilteredElementCollector collector) {
            Options opt = new Autodesk.Revit.DB.Options();
            var geometryElements = collector.WhereElementIsNotElementType()
                                    .Where(e => e.Category != null && e.get_Geometry(opt) != null)
                                    .Select(ele => ele.Id);
            return geometryElements.ToList();
        }

        private int DebugArea(Autodesk.Revit.DB.FilteredElementCollector modelElements) {
            int areaCt = 0;
            var iter=modelElements.GetElementIterator();
            while (iter.MoveNext()) {
                Autodesk.Revit.DB.Element ele = iter.Current;
                if (ele is Autodesk.Revit.DB.Area) {
                    areaCt++;
                }
            }
            return areaCt;
        }

        private int DebugArea(ICollection<ElementId> modelElements) {
            int areaCt = 0;
            Options opt2 = new Autodesk.Revit.DB.Options();
            opt2.IncludeNonVisibleObjects = true;
            Options opt = new Autodesk.Revit.DB.Options();
            opt.IncludeNonVisibleObjects = false;
            GeometryElement gemEle = null;
            foreach (ElementId eleId in modelElements) {
                Autodesk.Revit.DB.Element ele1 = this.m_RevitDoc.GetElement(eleId);
                if (ele1 is Autodesk.Revit.DB.Area) {
                    areaCt++;
                    gemEle = ele1.get_Geometry(opt2);
                    gemEle = ele1.get_Geometry(opt);
                }
            }
            return areaCt;
        }


        private Autodesk.Revit.DB.FilteredElementCollector AddNonModel(Autodesk.Revit.DB.FilteredElementCollector modelElementCollector) {
            Autodesk.Revit.DB.FilteredElementCollector collector = new Autodesk.Revit.DB.FilteredElementCollector(m_RevitDoc);
            Autodesk.Revit.DB.FilteredElementCollector filteredElements = collector.WherePasses(new Autodesk.Revit.DB.LogicalOrFilter(
                new Autodesk.Revit.DB.ElementIsElementTypeFilter(false),
                new Autodesk.Revit.DB.ElementIsElementTypeFilter(true)
                ));
            if (modelElementCollector == null) {
                modelElementCollector = new Autodesk.Revit.DB.FilteredElementCollector(m_RevitDoc);
                ICollection<ElementId> geometryElements =GetAllModelElements(modelElementCollector);
                Autodesk.Revit.DB.FilteredElementCollector finalCollector=collector.Excluding(geometryElements);
            }
            return collector;
        }

        /// <summary>
        /// Adds element types to an export. Given a collector, its geometric model elements (see
        /// GetAllModelElements) are combined with the ids of the document's element types into a
        /// new id-based collector; given null, the result holds just the element types. Example: a
        /// view's collector yields that view's geometric elements plus the document's types.
        /// </summary>
        private void AddElementType(ref Autodesk.Revit.DB.FilteredElementCollector modelElementCollector) {
            Autodesk.Revit.DB.FilteredElementCollector collector = new Autodesk.Revit.DB.FilteredElementCollector(m_RevitDoc);
            Autodesk.Revit.DB.FilteredElementCollector filteredElements = collector.WhereElementIsElementType();
            if (modelElementCollector != null) {
                List<ElementId> geometryElements = GetAllModelElements(modelElementCollector);
                geometryElements.AddRange(collector.ToElementIds());
                modelElementCollector = new Autodesk.Revit.DB.FilteredElementCollector(m_RevitDoc, geometryElements);
            }
            else {
                modelElementCollector = filteredElements;
            }
        }

        private void AddAllNonTypeNonModel(ref Autodesk.Revit.DB.FilteredElementCollector modelElementCollector) {
            Autodesk.Revit.DB.FilteredElementCollector collector = new Autodesk.Revit.DB.FilteredElementCollector(m_RevitDoc);
            Autodesk.Revit.DB.FilteredElementCollector filteredElements = collector.WhereElementIsNotElementType();
            if (modelElementCollector == null) {
                modelElementCollector = new Autodesk.Revit.DB.FilteredElementCollector(m_RevitDoc);
                ICollection<ElementId> geometryElements = GetAllModelElements(modelElementCollector);
                Autodesk.Revit.DB.FilteredElementCollector finalCollector = collector.Excluding(geometryElements);
            }
            modelElementCollector = filteredElements;
        }

        private List<ElementId> GetAllModelElementsOld(Autodesk.Revit.DB.FilteredElementCollector collector) {
            Options opt = new Autodesk.Revit.DB.Options();
            var geometryElements = collector.WhereElementIsNotElementType().WhereElementIsViewIndependent()
                                    .Where(e=>e.Category != null && e.get_Geometry(opt) != null)
                                    .Select(ele => ele.Id);
            return geometryElements.ToList();
        }

        /// <summary>
        /// Runs one export. InvalidElementId means the whole document and another id means that
        /// view; nonModel starts from no collector. After types or non-model elements are merged
        /// in, the command builds a new DataSet, which replaces m_DataSet, the object lists' shared
        /// dataset and the binding source's data, and the tree is rebuilt. Empty creatable tables
        /// are offered only when the export started from model elements.
        /// </summary>
        private void ExportView(ElementId viewId, bool nonModel,
            bool includeOtherNonModel) {
            Autodesk.Revit.DB.FilteredElementCollector collector = null;
            bool allTypes = (viewId == ElementId.InvalidElementId);
            if (nonModel) {
                collector = null;
                MergeModelAndNonModelData(ref collector,includeOtherNonModel);
            }
            else {
                if (allTypes) {
                    collector = new Autodesk.Revit.DB.FilteredElementCollector(m_RevitDoc);
                    MergeModelAndNonModelData(ref collector, includeOtherNonModel);
                }
                else {
                    collector = new Autodesk.Revit.DB.FilteredElementCollector(m_RevitDoc, viewId);
                    MergeModelAndNonModelData(ref collector, includeOtherNonModel);
                }
            }
            // Import and Export stay disabled until tables are checked in the rebuilt tree.
            buttonSaveSelectedTablesToRevit.Enabled = false;
            okButton.Enabled = false;
            DataSet dataSet = m_TheCommand.GenerateExportDataSet(collector, null);
            ValidationTables.Init(m_TheCommand.m_MyExcel, dataSet, this.m_RevitDoc);
            // m_DataSet is replaced before Initialize, which looks tables up in it by name.
            m_DataSet = dataSet;
            APIObjectList.SetDataSet(m_DataSet);
            Initialize(!nonModel);
            m_BindingSource.DataSource = dataSet;
        }

        /// <summary>
        /// With the other-non-model option the collector comes from AddNonModel; otherwise element
        /// types are added to it.
        /// </summary>
        private void MergeModelAndNonModelData(ref Autodesk.Revit.DB.FilteredElementCollector elementCollector, bool includeOtherNonModel) {
            if (includeOtherNonModel) {
                elementCollector = AddNonModel(elementCollector);
            }
            else {
                AddElementType(ref elementCollector);
            }
        }

        /// <summary>
        /// Selecting the table tab raises SelectedIndexChanged, whose handler runs the export when
        /// the view choice changed; returns true when the tab was switched.
        /// </summary>
        private bool SwitchToTableTreeViewTab() {
            if (tabSelections.SelectedTab.Name != "tabTableProfile") {
                tabSelections.SelectTab("tabTableProfile");
                return true;
            }
            return false;
        }

        private void buttonExportCurrentView_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Only 3D views are offered; SelectedIndex is reset because binding selects the first
        /// item.
        /// </summary>
        void PopulateViewComboBox() {
            int nCt = this.AppendViewList<View3D>(ref m_ViewList, false);
            if (m_ViewList.Count > 0) {
                comboBoxViews.DataSource = m_ViewList;
                comboBoxViews.DisplayMember = "Name";
                comboBoxViews.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Collects views of class V, skipping templates; plan views must also pass
        /// DistinguishCeilingPlan. Returns how many were appended.
        /// </summary>
        private int AppendViewList<V>(ref List<NameAndView> viewList, bool isCeiling = false) where V : Autodesk.Revit.DB.View{
            Autodesk.Revit.DB.FilteredElementCollector collector = new Autodesk.Revit.DB.FilteredElementCollector(m_RevitDoc)
                    .OfClass(typeof(V));
            Autodesk.Revit.DB.View view = null;
            int ct=0;
            foreach (Autodesk.Revit.DB.Element ele in collector) {
                if (ele == null) continue;
                view = ele as Autodesk.Revit.DB.View;
                if (!view.IsTemplate) {
                    if (DistinguishCeilingPlan(view, isCeiling)){
                        viewList.Add(new NameAndView(view.Name,view));
                        ct++;
                    }
                }
            }
            return ct;
        }

        /// <summary>
        /// Views that are not plans pass. A plan passes only as a ceiling plan when isCeiling is
        /// true, or as a floor plan when it is false; other plan types fail. Example: a floor plan
        /// with isCeiling false passes, while an area plan never does.
        /// </summary>
        bool DistinguishCeilingPlan(Autodesk.Revit.DB.View view,bool isCeiling) {
            ViewPlan planView = view as ViewPlan;
            if (planView != null) {
                if (planView.ViewType == ViewType.CeilingPlan && isCeiling) return true;
                if (planView.ViewType == ViewType.FloorPlan && !isCeiling) return true;
                return false;
            }
            return true;
        }

        private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
        }

        private void comboBoxDisciplines_Click(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Both modes set the same embedded icon.
        /// </summary>
        private void DbEditForm_Shown(object sender, EventArgs e) {
            if (m_Importing) {
                this.Icon = new Icon(ShanghaiApp.GetEmbeddedStream(@"BIMConnect.Talnelia.ico"));
            }
            else {
                this.Icon = new Icon(ShanghaiApp.GetEmbeddedStream(@"BIMConnect.Talnelia.ico"));
            }
        }

        void InitDisciplineSelection() {
            Autodesk.Revit.DB.Parameter disciplineParameter = m_RevitDoc.ActiveView.get_Parameter(BuiltInParameter.VIEW_DISCIPLINE);
            int disciplineInt = 0;
            if (disciplineParameter != null) {
                disciplineInt = disciplineParameter.AsInteger();
            }
            int bit = 1;
            for (int i = 0; i < 5; i++) {
                if ((disciplineInt & (bit << i)) > 0) {

                }
                else {
                    if (disciplineInt >= 4095 && (int)m_Disciplines.GetValue(i) == 4095) {
                    }
                }
            }
        }

        void InitViewSelection() {
            m_ViewIndex = -1;
            m_IsCurrentView = false;
            m_IsEntireProject = false;
            m_IncludeElementType = false;
            m_IncludeOtherNonModel = false;
        }

        /// <summary>
        /// Copies the two scope check boxes into the refs and returns the combo index, -1 when no
        /// view is chosen.
        /// </summary>
        int GetViewSelection(ref bool currentView, ref bool entireProject) {
            currentView = this.checkBoxExportCurrentView.Checked;
            entireProject = this.checkBoxExportProject.Checked;
            return this.comboBoxViews.SelectedIndex;
        }

        /// <summary>
        /// False when the live view index, scope boxes or include boxes differ from the snapshot
        /// taken by SaveViewSelection.
        /// </summary>
        bool SameViewSelection() {
            bool currentView = false, entireProject = false;
            var viewIndex = GetViewSelection(ref currentView, ref entireProject);
            if (m_ViewIndex != viewIndex || m_IsCurrentView != currentView
                || m_IsEntireProject != entireProject
                || m_IncludeElementType != checkBoxIncludeElementType.Checked
                || m_IncludeOtherNonModel != checkBoxIncludeOtherNonModel.Checked) {
                return false;
            }
            return true;
        }

        private void SaveViewSelection() {
            m_ViewIndex = GetViewSelection(ref m_IsCurrentView, ref m_IsEntireProject);
            m_IncludeElementType = this.checkBoxIncludeElementType.Checked;
            m_IncludeOtherNonModel = this.checkBoxIncludeOtherNonModel.Checked;
        }

        /// <summary>
        /// Go only switches to the table tab, and the tab change runs the export; clicking it while
        /// already on that tab does nothing.
        /// </summary>
        private void buttonGoExport_Click(object sender, EventArgs e) {
            if (SwitchToTableTreeViewTab()) {

            }
        }

        /// <summary>
        /// Picks the export scope in priority order: the active view when the current-view box is
        /// checked and a view is active, then the whole project, then the view chosen in the combo.
        /// If none applies, the export runs as non-model. It then loads the categories table as a
        /// reference so its names are available for validation.
        /// </summary>
        private void CategorizeElements() {
            bool includeOtherNonModel=checkBoxIncludeOtherNonModel.Checked;
            // radioButtonToMicrosoftExcel, radioButtonToDatabase
            bool toExcel = radioButtonToMicrosoftExcel.Checked;
            bool goOn = true;
            m_SelectedTableIndex = -1;
            // Grid columns are cleared and the shown table index reset because the dataset is
            // about to be replaced.
            tableDataGridView.Columns.Clear();
            Autodesk.Revit.DB.View view = null;
            if (checkBoxExportCurrentView.Checked) {
                if ((view=m_RevitDoc.ActiveView)!=null) {
                    goOn = false;
                    ExportView(view.Id, goOn, includeOtherNonModel);
                }
            }
            else if (checkBoxExportProject.Checked) {
                goOn = false;
                ExportView(ElementId.InvalidElementId, goOn, includeOtherNonModel);
            }
            else if (comboBoxViews.Enabled) {
                if ((view=GetSelectedView())!=null) {
                    goOn = false;
                    ExportView(view.Id, goOn, includeOtherNonModel);
                }
            }
            if (goOn) {
                ExportView(ElementId.InvalidElementId, true, includeOtherNonModel);
            }
            int ct = 0;
            int ret = LoadData(m_tableInfoSet["CST_Categories"],true);
            List<IdNamePair> nameList = ValidationTables.GetIdNameList(m_tableInfoSet["CST_Categories"], ref ct, false);

        }

        Autodesk.Revit.DB.View GetSelectedView() {
            NameAndView nvSel = comboBoxViews.SelectedItem as NameAndView;
            return (nvSel == null) ? null : nvSel.RevitView;
        }

        /// <summary>
        /// The scope choices exclude one another: checking this clears the others, whose handlers
        /// then re-evaluate Go.
        /// </summary>
        private void checkBoxExportProject_CheckedChanged(object sender, EventArgs e) {
            if (checkBoxExportProject.Checked) {
                checkBoxExportCurrentView.Checked = false;
                comboBoxViews.SelectedIndex = -1;
                checkBoxNoneAbove.Checked = false;
            }
            ValidateOkToGo();
        }

        private void checkBoxExportCurrentView_CheckedChanged(object sender, EventArgs e) {
            if (checkBoxExportCurrentView.Checked) {
                checkBoxExportProject.Checked = false;
                checkBoxNoneAbove.Checked = false;
                comboBoxViews.SelectedIndex = -1;
            }
            ValidateOkToGo();
        }

        /// <summary>
        /// Go is enabled by a real view in the combo or by any of the current-view, project,
        /// include-type or include-other-non-model boxes; None Above on its own does not enable it.
        /// </summary>
        void ValidateOkToGo() {
            bool viewIsSelected = false;
            if (comboBoxViews.SelectedIndex != -1) {
                NameAndView selectedView = comboBoxViews.SelectedItem as NameAndView;
                if (selectedView != null && selectedView.RevitView != null) {
                    viewIsSelected = true;
                }
            }
            this.buttonGoExport.Enabled =
                viewIsSelected ||
                checkBoxExportCurrentView.Checked || checkBoxExportProject.Checked
                || checkBoxIncludeElementType.Checked || checkBoxIncludeOtherNonModel.Checked;
        }

        private void buttonSaveToRevit_Click(object sender, EventArgs e) {
            //Used only when this program saves the table of current Revit model.
            this.m_TheCommand.Import(m_DataSet, null, true);
        }

        /// <summary>
        /// With small batch transactions on, the user confirms first. The pending edit must then
        /// commit; after that the checked tables are recorded, the flag is set and the form closes
        /// with OK.
        /// </summary>
        private void buttonSaveSelectedTablesToRevit_Click(object sender, EventArgs e) {
            if (!SettingsForm.SmallBatchTransaction ||
                MessageBox.Show(OurMessages.GetString("MessNot_Committed"),"Batch Operation", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                if (ValidateGridViewCellWithGeneralWarning()) {
                    SaveSelected();
                    m_SaveBackToRevitClicked = true;
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        /// <summary>
        /// On minimize, the elements of the rows selected in the grid are selected and shown in
        /// Revit.
        /// </summary>
        private void DbEditForm_Resize(object sender, EventArgs e) {
            if (WindowState == FormWindowState.Minimized) {
                HighlightSelected();
            }
            else {
            }
        }

        private void tableDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            // The first dirty cell after a table switch checks its node, which raises AfterCheck;
            // later edits skip this until AfterSelect resets the flag.
            if (this.tableDataGridView.IsCurrentCellDirty && !this.m_DirtyStateChanged) {
                // Row might have been added before calling UpdateRowEditedStatus at "CellValidating" event, when data was changed at the new added row.
                treeViewTables.SelectedNode.Checked = true;
            }
            m_DirtyStateChanged = true;
        }

        private void tableDataGridView_CellClick(object sender, DataGridViewCellEventArgs e) {
        }

        /// <summary>
        /// Ids of the selected full rows converted with Convert.ToInt32, negative Ids of unsaved
        /// rows included; null when the grid has no Id column.
        /// </summary>
        List<ComparableElementId> GetSelectedIds() {
            if (tableDataGridView.SelectedRows != null
                && tableDataGridView.Columns.Contains("ColN_BP_ID_PARAM")) {
                int count = tableDataGridView.SelectedRows.Count;
                List<ComparableElementId> elementIdList = new List<ComparableElementId>(count);
                int id = -1;
                for (int i = 0; i < count; i++) {
                    id = ToInt32(tableDataGridView.SelectedRows[i].Cells["ColN_BP_ID_PARAM"].Value);
                    elementIdList.Add(new ComparableElementId(id));
                }
                return elementIdList;
            }
            return null;
        }

        /// <summary>
        /// Sorted so that the comparison ignores selection order. Revit is updated only when the
        /// set differs from the last one; a null list is remembered but nothing is sent.
        /// </summary>
        public void HighlightSelected() {
            List<ComparableElementId> selIdList = GetSelectedIds();
            if (selIdList != null) {
                selIdList.Sort();
            }
            if (!SameElementIdList(selIdList, this.m_SelectedIdList)) {
                if (selIdList != null) {
                    HighlightElements(selIdList);
                }
                this.m_SelectedIdList = selIdList;
            }
        }

        /// <summary>
        /// Two nulls are equal; otherwise the counts and each ElementId must match position by
        /// position.
        /// </summary>
        bool SameElementIdList(List<ComparableElementId> list1,List<ComparableElementId> list2) {
            if (list1 == null && list2 == null) return true;
            else if (list1 == null || list2 == null) return false;
            else if (list1.Count != list2.Count) return false;
            else {
                for (int i = 0; i < list1.Count; i++) {
                    if (list1[i].ElementId != list2[i].ElementId)
                        return false;
                }
                return true;
            }
        }

        List<Autodesk.Revit.DB.ElementId> ConvertToElementIdList(ICollection<ComparableElementId> elementIdList2) {
            List<Autodesk.Revit.DB.ElementId> elementIdList = new List<Autodesk.Revit.DB.ElementId>(elementIdList2.Count);
            foreach (ComparableElementId element2 in elementIdList2) {
                elementIdList.Add(element2.ElementId);
            }
            return elementIdList;
        }

        /// <summary>
        /// Replaces the Revit selection with these ids and, when there are any, asks Revit to show
        /// them; without a UI document nothing happens.
        /// </summary>
        void HighlightElements(ICollection<ComparableElementId> elementIdList2) {
            List<Autodesk.Revit.DB.ElementId> elementIdList = ConvertToElementIdList(elementIdList2);
            if (m_UiDocument != null && m_UiDocument.Selection != null) {
                if (elementIdList != null) {
                    m_UiDocument.Selection.SetElementIds(elementIdList);
                    if (elementIdList.Count > 0) {
                        m_UiDocument.ShowElements(elementIdList);
                    }
                }
                else {
                    m_UiDocument.Selection.SetElementIds(new List<Autodesk.Revit.DB.ElementId>());
                }
            }
        }

        private void tableDataGridView_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
        }

        private void DbEditForm_ResizeEnd(object sender, EventArgs e) {
            HighlightSelected();
        }

        /// <summary>
        /// A close from any button or the title bar passes here. An edit that cannot commit cancels
        /// the close; otherwise the close is recorded.
        /// </summary>
        private void DbEditForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (ValidateGridViewCellWithGeneralWarning()) {
                m_CloseButtonClicked = true;
            }
            else {
                e.Cancel = true;
            }
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Runs before another record is added, when the last row was just added or the current row
        /// is dirty. The object list checks its family and type names; failure blocks the new
        /// record, and if the check asks for cancellation the current edit is cancelled too.
        /// </summary>
        bool NewRecordValidate() {
            if (this.m_JustAdded || tableDataGridView.IsCurrentRowDirty) {
                DataTable dataTable = m_DataSet.Tables[m_BindingSource.DataMember];
                TableInfo tableInfo = CurrentTableInfo();
                bool cancel = false;
                if (tableInfo.ObjectList.ValidatingFamilyNameTypeName(
                    tableDataGridView.CurrentRow, m_DataSet.Tables[m_BindingSource.DataMember],ref cancel)) {
                    this.m_JustAdded = false;
                    return true;
                }
                else {
                    if (cancel) {
                        tableDataGridView.CancelEdit(); //Remove current row that contains negative Id
                    }
                    return false;
                }
            }
            else
                return true;
        }

        private void tableDataGridView_RowValidating(object sender, DataGridViewCellCancelEventArgs e) {
            int rowIndex = e.RowIndex;
            if (rowIndex == this.m_LeavingRowIndex) {
                if (this.m_JustAdded || tableDataGridView.IsCurrentRowDirty) {
                }
            }
        }

        bool CurrentCellReallyDirty() { // Family Name NA_ changed to NA_a, it is possible to be detected cell dirty.
            // Compares the stored value's text with the edited text, and a cell with a null value
            // never counts. Example: stored "Wall 1" and edited "Wall 1" is not dirty even if the
            // grid flagged it.
            if (tableDataGridView.CurrentCell != null && tableDataGridView.CurrentCell.Value != null) {
                return (tableDataGridView.CurrentCell.Value.ToString() != tableDataGridView.CurrentCell.EditedFormattedValue.ToString());
            }
            return false;
        }

        private bool MyCellValidate(string idStr, string familyName, string typeName) {
            bool cancel = false;
            return cancel;
        }

        /// <summary>
        /// Validates a family or type name edit in a symbol table and returns the value for
        /// e.Cancel; other tables return false. A passing row is committed through the grid and
        /// BindingSource, and m_JustAdded is cleared. A rejected row with an empty family name is
        /// let through, its edit cancelled unless the row was just added; with a family name the
        /// edit is cancelled and the cell held. A failure without rejection holds the cell for
        /// correction.
        /// </summary>
        private bool MyCellValidate() {
            bool cancel = false;
            DataTable dataTable = m_DataSet.Tables[m_BindingSource.DataMember];
            TableInfo tableInfo = CurrentTableInfo();
            bool rejected = false;
            if ((tableInfo is SymbolTableInfo)) {
                if (!tableInfo.ObjectList.ValidatingFamilyNameTypeName(
                    tableDataGridView.CurrentRow, dataTable, ref rejected)) {
                    if (rejected) {
                        string familyName = "";
                        if (CurrentRowFamilyName(ref familyName)) {
                            if (familyName == string.Empty) { // My last row initialized by AddRow has no data.
                                if (m_JustAdded) {
                                }
                                else {
                                    bool result = tableDataGridView.CancelEdit();
                                }
                                cancel = false;
                            }
                            else {
                                tableDataGridView.CancelEdit();
                                cancel = true;
                            }
                        }
                        else {
                            cancel = false;
                        }
                    }
                    else {
                        cancel = true;
                    }
                }
                else {
                    // important validation part
                    m_JustAdded = false; //reset the flag
                    bool committed = tableDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    bool result = tableDataGridView.EndEdit();
                    m_BindingSource.EndEdit();
                    cancel = false;
                }
            }
            return cancel;
        }

        /// <summary>
        /// Reads the family name cell of the current row; false when the row has no such column.
        /// </summary>
        private bool CurrentRowFamilyName(ref string familyName) {
            DataGridViewCell familyNameCell = MyExtension.SafeCellByColumn(tableDataGridView.CurrentRow, IdColumnResFamilyName);
            if (familyNameCell != null) {
                familyName = familyNameCell.Value.ToString();
                return true;
            }
            return false;
        }

        private void tableDataGridView_RowLeave(object sender, DataGridViewCellEventArgs e) {
            m_LeavingRowIndex = e.RowIndex;
        }

        private void tableDataGridView_RowEnter(object sender, DataGridViewCellEventArgs e) {
            int n1 = e.RowIndex;
        }

        /// <summary>
        /// When a just-added row is left with its family name still empty, the last DataTable row,
        /// which New Record appended, is deleted, provided the grid has two or more rows; any error
        /// is swallowed. The flag is cleared either way.
        /// </summary>
        private void tableDataGridView_RowValidated(object sender, DataGridViewCellEventArgs e) {
            if (m_JustAdded) {
                string familyName = "";
                if (CurrentRowFamilyName(ref familyName)) {
                    if (familyName == string.Empty) {
                        if (tableDataGridView.Rows.Count >= 2) {
                            try {
                                DataTable dataTable = m_DataSet.Tables[m_BindingSource.DataMember];
                                if (dataTable.Rows.Count >= 1) {
                                    dataTable.Rows[dataTable.Rows.Count - 1].Delete();
                                }
                            }
                            catch (System.Exception ex) {
                                string message = ex.Message;
                            }
                        }
                    }
                }
                m_JustAdded = false;
            }
        }

        private void tableDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            // Mono's CommitEdit raises CellValidating again, so the check does not run while it runs.
            if (tableDataGridView.IsCurrentCellInEditMode && !m_CellValidating) {
                // Validation runs only when the text really changed, in a family or type name
                // column, of a table that has both kinds of columns.
                if (CurrentCellReallyDirty() && ColNeedsValidation(e.ColumnIndex) && IsTypicalTypeTable()) {
                    m_CellValidating = true;
                    try {
                        bool cancel = MyCellValidate();
                        e.Cancel = cancel;
                    }
                    finally {
                        m_CellValidating = false;
                    }
                }
            }
        }

        /// <summary>
        /// Compares the grid column's name, which is its ColumnId, with the three resource ids.
        /// </summary>
        bool ColNeedsValidation(int colIndex) {
            string colResId = ColResId(colIndex);
            return (colResId == IdColumnResFamilyName ||colResId == IdColumnResTypeName
                || colResId == IdColumnResTypeName2);
        }

        /// <summary>
        /// Null when colIndex is past the last column.
        /// </summary>
        string ColResId(int colIndex) {
            if (tableDataGridView.Columns!=null && tableDataGridView.Columns.Count>colIndex) {
                return tableDataGridView.Columns[colIndex].Name;
            }
            return null;
        }

        /// <summary>
        /// True when the grid has the family name column and at least one of the two type name
        /// columns; the loop stops as soon as both are found.
        /// </summary>
        bool IsTypicalTypeTable() {
            int ii = 0;
            string columnName=null;
            bool typeNameFound = false;
            bool familyNameFound = false;
            for (ii = 0; ii < tableDataGridView.Columns.Count && (!(typeNameFound & familyNameFound)); ii++) {
                columnName = tableDataGridView.Columns[ii].Name;
                if (columnName == "ColN_BP_ALL_MODEL_FAMILY_NAME") {
                    familyNameFound = true;
                }
                else if (columnName == "ColN_BP_ALL_MODEL_TYPE_NAME" 
                    || columnName=="ColN_Net_Name") {
                    typeNameFound = true;
                }
            }
            return (typeNameFound & familyNameFound);
        }

        private void ParametersToolStripMenuItem_Click(object sender, EventArgs e) {
        }

        private void toolStripButtonSettings_Click(object sender, EventArgs e) {
            using SettingsForm settingsForm = new SettingsForm();
            if (settingsForm.ShowDialog() == DialogResult.OK) {
                // The new value takes effect at the next New Record.
                m_InitNewRecord = settingsForm.InitNewRecord;
            }
        }

        /// <summary>
        /// After the user confirms and the parameter dialog returns OK, the shown table is reloaded
        /// so new parameter columns appear.
        /// </summary>
        private void toolStripButtonAddSharedParameter_Click(object sender, EventArgs e) {
            using MessageForm1 msgForm = new MessageForm1();
            if (msgForm.ShowDialog() == DialogResult.Yes) {
                using (ParameterListForm frm = new ParameterListForm(this.m_RevitApp, m_DataSet)) {
                    if (frm.ShowDialog() == DialogResult.OK) {
                        UpdateDataGridView();
                    }
                }
            }
        }

        private void tabSelections_SelectedIndexChanged(object sender, EventArgs e) {
            GoToTableProfile(false);
        }

        /// <summary>
        /// Exports only when the table tab (index 1) is selected, Go is enabled and the view choice
        /// differs from the snapshot; the snapshot is taken before the export.
        /// </summary>
        private void GoToTableProfile(bool fromProfile) {
            int selTab = tabSelections.SelectedIndex;
            if (selTab != 1) return;
            if (buttonGoExport.Enabled) {
                if (!SameViewSelection()) {
                    SaveViewSelection();
                    CategorizeElements();
                }
            }
        }

        private void checkBoxComboBoxDisciplines_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void checkBoxIncludeViewIndependent_CheckedChanged(object sender, EventArgs e) {
            ValidateOkToGo();
        }

        private void checkBoxIncludeElementType_CheckedChanged(object sender, EventArgs e) {
            ValidateOkToGo();
        }

        bool IsTableNode(object tag) {
            return tag is int;
        }

        /// <summary>
        /// Builds column nodes the first time a table node opens: two or more children means they
        /// are already built, one is the placeholder. When the table is checked and its column
        /// selection is untouched, the columns are checked as well.
        /// </summary>
        private void treeViewTables_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
            TreeNode parentNode = e.Node;
            string tableName = parentNode.Text;
            int tableIndex = (IsTableNode(parentNode)) ? ((int)parentNode.Tag) : (-1);
            if (parentNode.Nodes.Count >= 2) return;// To avoid unneccesary initialization.
            parentNode.Nodes.Clear();
            m_CurrentTableInfo = GetTableInfoByName(tableName);
            if (m_CurrentTableInfo != null) {
                bool columnSelectionIntact = ColumnSelectionIntact(m_CurrentTableInfo);
                AddColumnNodes(parentNode, columnSelectionIntact);
                if (parentNode.Checked && columnSelectionIntact) {
                    CheckAllSubNodes(parentNode);
                }
            }
        }

        /// <summary>
        /// Replaces the placeholder with one node per column, each tagged with its required flag
        /// for BeforeCheck. Required columns start checked; once the column selection has been
        /// edited, visible columns start checked too. A checked column that was hidden is unhidden.
        /// The checks are set before the node joins the tree, so no check events run for them.
        /// </summary>
        private void AddColumnNodes(TreeNode tableNode, bool columnSelectionIntact) {
            if (tableNode.Nodes.Count <= 1 && m_CurrentTableInfo != null) {
                tableNode.Nodes.Clear();
                for (int i = 0; i < m_CurrentTableInfo.Count; i++) {
                    ColumnInfo columnInfo = m_CurrentTableInfo[i];
                    TreeNode nodeColumn = new TreeNode(columnInfo.Name);
                    nodeColumn.Tag = new ColumnNodeTag(columnInfo.Required);
                    if (columnInfo.Required || (!columnSelectionIntact && !columnInfo.Hidden)) {
                        nodeColumn.Checked = true;
                        if (columnInfo.Hidden) {
                            columnInfo.Hidden = false;
                        }
                    }
                    int ret1 = tableNode.Nodes.Add(nodeColumn);
                }
            }
        }

        /// <summary>
        /// True when no non-required column is checked. Example: only the required Id node checked
        /// gives true; one more checked column gives false.
        /// </summary>
        private bool ColumnSelectionIntact(TreeNode tableNode) {
            if (tableNode != null && tableNode.Nodes != null) {
                foreach (TreeNode nodeColumn in tableNode.Nodes) {
                    if (!IsRequiredColumn(nodeColumn) && nodeColumn.Checked) {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool ColumnSelectionIntact(TableInfo tableInfo) {
            return (!tableInfo.ColumnSelectionEdited);
        }

        //Required columns appear at the beginning of list in most cases. So, this algorithm is not much urgent.
        bool IsRequiredColumn(string tableName,string columnName) {
            TableInfo tableInfo = GetTableInfoByName(tableName);
            ColumnInfo columnInfo = tableInfo.Find(x => x.Name == columnName);
            if (columnInfo != null) {
                return columnInfo.Required;
            }
            return false;
        }

        bool IsColumnNode(TreeNode node) {
            return (node != null && node.Tag is ColumnNodeTag);
        }

        /// <summary>
        /// Table nodes carry a non-negative int Tag; column nodes carry a ColumnNodeTag.
        /// </summary>
        bool IsTableNode(TreeNode node) {
            if (node != null && node.Tag is int) {
                int tableIndex = ((int)node.Tag);
                return tableIndex >= 0;
            }
            return false;
        }

        private void treeViewTables_AfterSelect(object sender, TreeViewEventArgs e) {
            if (!m_ControlInitializing && IsTableNode(e.Node) && e.Action != TreeViewAction.Unknown) { // To avoid error initializing
                int selectedTableIndex = ((int)e.Node.Tag);
                // Only a user selection of a different table reloads. Per-table flags and edit
                // buttons are reset first, and export mode prepares the column nodes.
                if (selectedTableIndex != this.m_SelectedTableIndex) {
                    m_SelectedTableIndex = selectedTableIndex;
                    //initializing
                    m_IgnoreDataError = false;
                    m_DirtyStateChanged = false;
                    InitializeToolstripStatus();
                    if (!this.m_Importing) {
                        this.ValidateColumnSelection(e.Node);
                    }
                    UpdateDataGridView();
                }
            }
        }

        /// <summary>
        /// Prepares a table's column nodes with m_InternalUpdate set, so AfterCheck does not mark
        /// the selection edited. When the selection is untouched and the node is collapsed, the
        /// columns are checked and unhidden.
        /// </summary>
        private void ValidateColumnSelection(TreeNode tableNode) {
            m_InternalUpdate = true;
            m_CurrentTableInfo = GetTableInfoByName(tableNode.Text);
            bool columnSelectionIntact = ColumnSelectionIntact(m_CurrentTableInfo);
            AddColumnNodes(tableNode, columnSelectionIntact);
            if (columnSelectionIntact && !tableNode.IsExpanded) { // This is not in the event. So, re-activating current table doesn't trigger event.
                if (m_CurrentTableInfo == null || m_CurrentTableInfo.TableName != tableNode.Text) {
                    m_CurrentTableInfo = GetTableInfoByName(tableNode.Text);
                }
                CheckAllSubNodes(tableNode);
            }
            m_InternalUpdate = false;
        }

        private void toolStripButtonProfile_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Asks before overwriting the current profile file, then saves the table set, the tree's
        /// checks and the view options.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e) {
            if (MessageBox.Show("Profile " + Profile.GetFile() + " will be overwritten. Continue?",
                "Exporting and Updating Profile",
                MessageBoxButtons.OKCancel) == DialogResult.OK) {
                int viewIndex=0;
                bool isCurrentView=false;
                bool isEntireProject=false;
                bool includeType = false;
                bool includeOtherViewIndependent = false;
                GetViewSelection(ref viewIndex, ref isCurrentView, ref isEntireProject, ref includeType,
                    ref includeOtherViewIndependent);
                Profile.Save(m_tableInfoSet, treeViewTables.Nodes, viewIndex,
                    isCurrentView, isEntireProject, includeType, includeOtherViewIndependent,true);
            }
        }

        /// <summary>
        /// Applies the chosen profile interactively; Save becomes available once the profile has a
        /// file name, which is then shown.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e) {
            using OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = Profile.GetPath();
            openFileDialog.Filter = OurNames.GetName("NA_Profile") + " | *." + OurNames.GetName("ProfileExtension");
            openFileDialog.Title = "Open an " + OurNames.GetName("NA_Profile") + " file";
            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                if (System.IO.File.Exists(openFileDialog.FileName)) {
                    UseProfile(openFileDialog.FileName,false);
                    this.saveToolStripMenuItem.Enabled = Profile.HasFileName();
                    this.labelProfileCaption.Visible = true;
                    this.labelProfile.Visible = true;
                    this.labelProfile.Text = System.IO.Path.GetFileName(Profile.GetFile());
                }
            }
        }

        /// <summary>
        /// Reads a profile into the TableInfoSet and view options, applies them to the controls,
        /// then exports. A view index within the combo's items selects that view; otherwise the
        /// current-view box, or else the project box when the profile asks for the project or its
        /// index is past the list. Example: index 5 with 3 views and no current view checks the
        /// project box. Tables the profile marks selected then get their nodes checked.
        /// </summary>
        private void UseProfile(string filePath,bool automationCall) {
            int viewOption = -1;
            bool isCurrentView = false;
            bool isEntireProject = false;
            bool isSelectView = false;
            bool buttonNoneAbove = false;
            bool tf = Profile.OpenProfile(filePath, ref m_tableInfoSet,
                ref viewOption, ref isCurrentView, ref isEntireProject, ref isSelectView,ref buttonNoneAbove);
            if (!automationCall) {
                CommandMgrBase.Usage("Export_Menu_Import_Export_Profile");
            }
            if (viewOption >= 0 && viewOption < comboBoxViews.Items.Count) {
                comboBoxViews.SelectedIndex = viewOption;
            }
            else if (isCurrentView) {
                checkBoxExportCurrentView.Checked = true;
            }
            else {
                checkBoxExportCurrentView.Checked = false;
                checkBoxExportProject.Checked = (isEntireProject || viewOption >= comboBoxViews.Items.Count);
            }
            checkBoxIncludeElementType.Checked = isSelectView;
            checkBoxIncludeOtherNonModel.Checked= buttonNoneAbove;
            ValidateOkToGo();
            // An automated call exports only with automation allowed. An interactive call exports
            // only if the view choice changed, and otherwise just rebuilds the tree from the
            // current list and clears the grid.
            if (automationCall && m_AllowAutomation) {
                SaveViewSelection();
                CategorizeElements();
            }
            else {
                if (!automationCall) {
                    if (SameViewSelection()) {
                        InitializeTreeViewForTables();
                        tableDataGridView.Columns.Clear();
                    }
                    else {
                        SaveViewSelection();
                        CategorizeElements();
                    }
                }
            }
            TableInfo tableInfo = null;
            foreach(TreeNode tableNode in treeViewTables.Nodes) {
                tableInfo = GetTableInfoByName(tableNode.Text);
                if (tableInfo != null && tableInfo.Selected) {
                    // Checking raises AfterCheck, which marks the table selected and updates the
                    // buttons.
                    tableNode.Checked = true;
                }
            }
        }

        private void saveasToolStripMenuItem_Click(object sender, EventArgs e) {
            int viewIndex = 0;
            bool isCurrentView = false;
            bool isEntireProject = false;
            bool includeType = false;
            bool includeOtherViewIndependent = false;
            GetViewSelection(ref viewIndex, ref isCurrentView, ref isEntireProject, 
                ref includeType,ref includeOtherViewIndependent);
            // When Profile.SaveAs reports success, Save is enabled and the label shows the new
            // file name.
            if (Profile.SaveAs(m_tableInfoSet, treeViewTables.Nodes, viewIndex,
                isCurrentView, isEntireProject, includeType,includeOtherViewIndependent)) {
                this.saveToolStripMenuItem.Enabled = Profile.HasFileName();
                this.labelProfileCaption.Visible = true;
                this.labelProfile.Visible = true;
                this.labelProfile.Text = System.IO.Path.GetFileName(Profile.GetFile());
            }
        }

        private void GetViewSelection(ref int viewIndex, ref bool isCurrentView, ref bool isEntireProject, 
                ref bool includeType,ref bool includeViewIndependent) {
            viewIndex = GetViewSelection(ref isCurrentView, ref isEntireProject);
            includeType = checkBoxIncludeElementType.Checked;
            includeViewIndependent = checkBoxIncludeOtherNonModel.Checked;
        }

        private void manageToolStripMenuItem_Click(object sender, EventArgs e) {
            using ProfileManagementForm pForm = new ProfileManagementForm(Profile.GetFile());
            if (pForm.ShowDialog() == DialogResult.OK) {
                Profile.SetPath(pForm.GetDefaultPath());
            }
        }

        /// <summary>
        /// Column nodes changed outside ValidateColumnSelection update the column's visibility.
        /// Table nodes repoint m_CurrentTableInfo, fill in the columns when an expanded, untouched
        /// table is checked, record the selection and update the buttons, scanning the tree only
        /// when SetSelected returns false.
        /// </summary>
        private void treeViewTables_AfterCheck(object sender, TreeViewEventArgs e) {
            if (IsColumnNode(e.Node)) {
                if (!m_InternalUpdate) { // To avoid correction loop.
                    if (e.Node.Text != "Empty") { // There is no Column named Empty.
                        SelectColumn(e.Node);
                    }
                }
            }
            else if (IsTableNode(e.Node)) {
                m_CurrentTableInfo = GetTableInfoByName(e.Node.Text);
                if (e.Node.Checked && e.Node.IsExpanded && ColumnSelectionIntact(e.Node)) {
                    CheckAllSubNodes(e.Node);
                }
                bool anythingChecked = false;
                if (m_CurrentTableInfo.SetSelected(e.Node.Checked)) {
                    anythingChecked = true;
                }
                else {
                    anythingChecked = AnythingChecked();
                }
                this.EnableButtonsIfAnythingChecked(anythingChecked);
            }
        }

        /// <summary>
        /// Checks each column node except "Empty" and unhides every column of m_CurrentTableInfo,
        /// which callers point at this node's table first. Each check raises AfterCheck, which goes
        /// on to SelectColumn unless m_InternalUpdate is set.
        /// </summary>
        void CheckAllSubNodes(TreeNode tableNode) {
            if (tableNode != null && tableNode.Nodes != null) {
                foreach (TreeNode columnNode in tableNode.Nodes) {
                    if (columnNode.Text != "Empty") { // There is no Column named Empty.
                        columnNode.Checked = true;
                    }
                }
                if (m_CurrentTableInfo != null) {
                    foreach (ColumnInfo colInfo in m_CurrentTableInfo) {
                        colInfo.Hidden = false;
                    }
                }
            }
        }

        /// <summary>
        /// Syncs a column node's check to its ColumnInfo: unchecked hides the column, checked shows
        /// it and marks the table's column selection as edited. The grid column changes only if
        /// that table is on display.
        /// </summary>
        void SelectColumn(TreeNode nodeColumn) {
            TreeNode parentNode=null;
            if (nodeColumn != null) {
                parentNode = nodeColumn.Parent;
                if (parentNode != null) {
                    TableInfo tableInfo = GetTableInfoByName(parentNode.Text);
                    if (tableInfo != null) {
                        ColumnInfo colInfo = tableInfo.Find(x => x.Name == nodeColumn.Text);
                        if (colInfo != null) {
                            colInfo.Hidden = !(nodeColumn.Checked);
                            SetColumnVisible((int)parentNode.Tag,colInfo.ColumnId,!colInfo.Hidden);
                            if (nodeColumn.Checked) {
                                tableInfo.ColumnSelectionEdited = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The table index is the node Tag; grid columns are matched by ColumnId.
        /// </summary>
        private void SetColumnVisible(int tableIndex,string columnId,bool visible) {
            if (m_SelectedTableIndex == tableIndex) {
                foreach (DataGridViewColumn dataGridViewColumn in tableDataGridView.Columns) {
                    if (dataGridViewColumn.Name == columnId) {
                        dataGridViewColumn.Visible = visible;
                        break;
                    }
                }
            }
        }

        private void treeViewTables_DoubleClick(object sender, EventArgs e) {
        }

        /// <summary>
        /// Opens the automation set-up with the permission flag.
        /// </summary>
        private void exportingToolStripMenuItem_Click(object sender, EventArgs e) {
            using SetupAutomation frm = new SetupAutomation(m_AllowAutomation);
            frm.StartPosition = FormStartPosition.CenterParent;
            DialogResult dr=frm.ShowDialog();
        }

        private void tableDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            int columnIndex = e.ColumnIndex;
            if (columnIndex >= 0) {
                // The sort state is read from the grid at the time of the click and stored so the
                // table reopens with it. The tree's handlers point m_CurrentTableInfo at the table
                // they touch, so it is set to the table in the grid first.
                m_CurrentTableInfo = CurrentTableInfo();
                // columnIndex serves as a TableInfo index because grid column i was built from
                // tableInfo[i]. Example: sorting a column named Mark ascending stores "ASC", sets
                // the view sort to "Mark ASC" and records the column's id.
                ColumnInfo columnInfo = m_CurrentTableInfo[columnIndex];
                SortOrder sortOrder = tableDataGridView.SortOrder;
                m_CurrentTableInfo.SortOrder = ToSqlSortOrder(sortOrder);
                m_DataSet.Tables[m_CurrentTableInfo.TableName].DefaultView.Sort = columnInfo.Name + " " + m_CurrentTableInfo.SortOrder;
                m_CurrentTableInfo.SortColumnId = columnInfo.ColumnId;
            }
        }

        /// <summary>
        /// SortOrder.None maps to empty text, which ToSortOrder reads back as no sort.
        /// </summary>
        string ToSqlSortOrder(SortOrder sortOrder) {
            // None,Ascending,Descending
            switch(sortOrder) {
                case SortOrder.Ascending:
                    return SqlSortAsc;
                case SortOrder.Descending:
                    return SqlSortDesc;
            }
            return "";
        }

        /// <summary>
        /// Unknown text returns None and leaves sortDirection as the caller set it.
        /// </summary>
        System.Windows.Forms.SortOrder ToSortOrder(string sortOrderInSql,
                                                   ref ListSortDirection sortDirection) {
            switch(sortOrderInSql) {
                case SqlSortAsc:
                    sortDirection = ListSortDirection.Ascending;
                    return SortOrder.Ascending;
                case SqlSortDesc:
                    sortDirection = ListSortDirection.Descending;
                    return System.Windows.Forms.SortOrder.Descending;
            }
            return System.Windows.Forms.SortOrder.None;
        }

        private void checkBoxNoneAbove_CheckedChanged(object sender, EventArgs e) {
            if (checkBoxNoneAbove.Checked) {
                checkBoxExportCurrentView.Checked = false;
                comboBoxViews.SelectedIndex = -1;
                checkBoxExportProject.Checked = false;
            }
            ValidateOkToGo();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout; it also wires the grid, tree and button events the handlers above
        /// depend on. cancelButton is the form's CancelButton, so Esc closes through FormClosing.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DbEditForm));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cancelButton = new System.Windows.Forms.Button();
            this.buttonSaveSelectedTablesToRevit = new System.Windows.Forms.Button();
            this.notes1 = new System.Windows.Forms.Label();
            this.talneliaBanner1 = new Talnelia.App.Controls.TalneliaBanner();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tabSelections = new System.Windows.Forms.TabControl();
            this.tabSelectViews = new System.Windows.Forms.TabPage();
            this.checkBoxNoneAbove = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelProfile = new System.Windows.Forms.Label();
            this.labelProfileCaption = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonToDatabase = new System.Windows.Forms.RadioButton();
            this.radioButtonToMicrosoftExcel = new System.Windows.Forms.RadioButton();
            this.checkBoxIncludeOtherNonModel = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeElementType = new System.Windows.Forms.CheckBox();
            this.checkBoxExportProject = new System.Windows.Forms.CheckBox();
            this.checkBoxExportCurrentView = new System.Windows.Forms.CheckBox();
            this.buttonGoExport = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxViews = new System.Windows.Forms.ComboBox();
            this.tabTableProfile = new System.Windows.Forms.TabPage();
            this.selectAllNone = new System.Windows.Forms.CheckBox();
            this.treeViewTables = new TalneliaTreeView();
            this.tableDataGridView = new System.Windows.Forms.DataGridView();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.cutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.newRecordToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.menuToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAddSharedParameter = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButtonProfile = new System.Windows.Forms.ToolStripDropDownButton();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonAutomation = new System.Windows.Forms.ToolStripDropDownButton();
            this.exportingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelTable = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tabSelections.SuspendLayout();
            this.tabSelectViews.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabTableProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableDataGridView)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.menuToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelButton.Image = global::Talnelia.Revit.Properties.Resources.Cancel;
            this.cancelButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cancelButton.Location = new System.Drawing.Point(1109, 809);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(134, 67);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "CLOSE";
            this.cancelButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cancelButton, "CLOSE");
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // buttonSaveSelectedTablesToRevit
            // 
            this.buttonSaveSelectedTablesToRevit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonSaveSelectedTablesToRevit.Enabled = false;
            this.buttonSaveSelectedTablesToRevit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonSaveSelectedTablesToRevit.Image = global::Talnelia.Revit.Properties.Resources.ImportButton;
            this.buttonSaveSelectedTablesToRevit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonSaveSelectedTablesToRevit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSaveSelectedTablesToRevit.Location = new System.Drawing.Point(593, 809);
            this.buttonSaveSelectedTablesToRevit.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.buttonSaveSelectedTablesToRevit.Name = "buttonSaveSelectedTablesToRevit";
            this.buttonSaveSelectedTablesToRevit.Size = new System.Drawing.Size(128, 67);
            this.buttonSaveSelectedTablesToRevit.TabIndex = 14;
            this.buttonSaveSelectedTablesToRevit.Text = "IMPORT";
            this.buttonSaveSelectedTablesToRevit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.buttonSaveSelectedTablesToRevit, "Put Back to Revit");
            this.buttonSaveSelectedTablesToRevit.UseVisualStyleBackColor = true;
            this.buttonSaveSelectedTablesToRevit.Click += new System.EventHandler(this.buttonSaveSelectedTablesToRevit_Click);
            // 
            // notes1
            // 
            this.notes1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.notes1.AutoSize = true;
            this.notes1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.notes1.Location = new System.Drawing.Point(12, 848);
            this.notes1.Name = "notes1";
            this.notes1.Size = new System.Drawing.Size(33, 13);
            this.notes1.TabIndex = 12;
            this.notes1.Text = "Notes";
            this.notes1.Visible = false;
            // 
            // talneliaBanner1
            // 
            this.talneliaBanner1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.talneliaBanner1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.talneliaBanner1.Dock = System.Windows.Forms.DockStyle.Top;
            this.talneliaBanner1.Location = new System.Drawing.Point(0, 0);
            this.talneliaBanner1.Margin = new System.Windows.Forms.Padding(2);
            this.talneliaBanner1.Name = "talneliaBanner1";
            this.talneliaBanner1.Size = new System.Drawing.Size(1585, 39);
            this.talneliaBanner1.TabIndex = 16;
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.Location = new System.Drawing.Point(7, 76);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.tabSelections);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tableDataGridView);
            this.splitContainer.Size = new System.Drawing.Size(1578, 725);
            this.splitContainer.SplitterDistance = 312;
            this.splitContainer.SplitterWidth = 5;
            this.splitContainer.TabIndex = 8;
            // 
            // tabSelections
            // 
            this.tabSelections.Controls.Add(this.tabSelectViews);
            this.tabSelections.Controls.Add(this.tabTableProfile);
            this.tabSelections.Location = new System.Drawing.Point(6, 4);
            this.tabSelections.Name = "tabSelections";
            this.tabSelections.SelectedIndex = 0;
            this.tabSelections.Size = new System.Drawing.Size(305, 718);
            this.tabSelections.TabIndex = 13;
            this.tabSelections.SelectedIndexChanged += new System.EventHandler(this.tabSelections_SelectedIndexChanged);
            // 
            // tabSelectViews
            // 
            this.tabSelectViews.Controls.Add(this.checkBoxNoneAbove);
            this.tabSelectViews.Controls.Add(this.label5);
            this.tabSelectViews.Controls.Add(this.label6);
            this.tabSelectViews.Controls.Add(this.labelProfile);
            this.tabSelectViews.Controls.Add(this.labelProfileCaption);
            this.tabSelectViews.Controls.Add(this.groupBox1);
            this.tabSelectViews.Controls.Add(this.checkBoxIncludeOtherNonModel);
            this.tabSelectViews.Controls.Add(this.checkBoxIncludeElementType);
            this.tabSelectViews.Controls.Add(this.checkBoxExportProject);
            this.tabSelectViews.Controls.Add(this.checkBoxExportCurrentView);
            this.tabSelectViews.Controls.Add(this.buttonGoExport);
            this.tabSelectViews.Controls.Add(this.label4);
            this.tabSelectViews.Controls.Add(this.label3);
            this.tabSelectViews.Controls.Add(this.label2);
            this.tabSelectViews.Controls.Add(this.label1);
            this.tabSelectViews.Controls.Add(this.comboBoxViews);
            this.tabSelectViews.Location = new System.Drawing.Point(4, 22);
            this.tabSelectViews.Name = "tabSelectViews";
            this.tabSelectViews.Padding = new System.Windows.Forms.Padding(3);
            this.tabSelectViews.Size = new System.Drawing.Size(297, 692);
            this.tabSelectViews.TabIndex = 0;
            this.tabSelectViews.Text = "Select Views";
            this.tabSelectViews.UseVisualStyleBackColor = true;
            // 
            // checkBoxNoneAbove
            // 
            this.checkBoxNoneAbove.AutoSize = true;
            this.checkBoxNoneAbove.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxNoneAbove.Location = new System.Drawing.Point(9, 234);
            this.checkBoxNoneAbove.Name = "checkBoxNoneAbove";
            this.checkBoxNoneAbove.Size = new System.Drawing.Size(85, 17);
            this.checkBoxNoneAbove.TabIndex = 26;
            this.checkBoxNoneAbove.Text = "None Above";
            this.checkBoxNoneAbove.UseVisualStyleBackColor = true;
            this.checkBoxNoneAbove.CheckedChanged += new System.EventHandler(this.checkBoxNoneAbove_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(22, 208);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(18, 13);
            this.label5.TabIndex = 25;
            this.label5.Text = "OR";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(6, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(114, 15);
            this.label6.TabIndex = 24;
            this.label6.Text = "Find Element Type";
            // 
            // labelProfile
            // 
            this.labelProfile.AutoSize = true;
            this.labelProfile.Location = new System.Drawing.Point(10, 561);
            this.labelProfile.Name = "labelProfile";
            this.labelProfile.Size = new System.Drawing.Size(68, 13);
            this.labelProfile.TabIndex = 21;
            this.labelProfile.Text = "labelProfile";
            this.labelProfile.Visible = false;
            // 
            // labelProfileCaption
            // 
            this.labelProfileCaption.AutoSize = true;
            this.labelProfileCaption.Location = new System.Drawing.Point(10, 540);
            this.labelProfileCaption.Name = "labelProfileCaption";
            this.labelProfileCaption.Size = new System.Drawing.Size(113, 13);
            this.labelProfileCaption.TabIndex = 8;
            this.labelProfileCaption.Text = "Table/Column profile: ";
            this.labelProfileCaption.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonToDatabase);
            this.groupBox1.Controls.Add(this.radioButtonToMicrosoftExcel);
            this.groupBox1.Location = new System.Drawing.Point(6, 404);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(270, 122);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Export Destination";
            this.groupBox1.Visible = false;
            // 
            // radioButtonToDatabase
            // 
            this.radioButtonToDatabase.AutoSize = true;
            this.radioButtonToDatabase.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonToDatabase.Location = new System.Drawing.Point(8, 82);
            this.radioButtonToDatabase.Name = "radioButtonToDatabase";
            this.radioButtonToDatabase.Size = new System.Drawing.Size(87, 17);
            this.radioButtonToDatabase.TabIndex = 12;
            this.radioButtonToDatabase.Text = "SQL database";
            this.radioButtonToDatabase.UseVisualStyleBackColor = true;
            // 
            // radioButtonToMicrosoftExcel
            // 
            this.radioButtonToMicrosoftExcel.AutoSize = true;
            this.radioButtonToMicrosoftExcel.Checked = true;
            this.radioButtonToMicrosoftExcel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonToMicrosoftExcel.Location = new System.Drawing.Point(8, 40);
            this.radioButtonToMicrosoftExcel.Name = "radioButtonToMicrosoftExcel";
            this.radioButtonToMicrosoftExcel.Size = new System.Drawing.Size(113, 17);
            this.radioButtonToMicrosoftExcel.TabIndex = 11;
            this.radioButtonToMicrosoftExcel.TabStop = true;
            this.radioButtonToMicrosoftExcel.Text = "Microsot® Excel";
            this.radioButtonToMicrosoftExcel.UseVisualStyleBackColor = true;
            // 
            // checkBoxIncludeOtherNonModel
            // 
            this.checkBoxIncludeOtherNonModel.AutoSize = true;
            this.checkBoxIncludeOtherNonModel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxIncludeOtherNonModel.Location = new System.Drawing.Point(6, 368);
            this.checkBoxIncludeOtherNonModel.Name = "checkBoxIncludeOtherNonModel";
            this.checkBoxIncludeOtherNonModel.Size = new System.Drawing.Size(149, 17);
            this.checkBoxIncludeOtherNonModel.TabIndex = 19;
            this.checkBoxIncludeOtherNonModel.Text = "Include Other NonModel";
            this.checkBoxIncludeOtherNonModel.UseVisualStyleBackColor = true;
            this.checkBoxIncludeOtherNonModel.CheckedChanged += new System.EventHandler(this.checkBoxIncludeViewIndependent_CheckedChanged);
            // 
            // checkBoxIncludeElementType
            // 
            this.checkBoxIncludeElementType.AutoSize = true;
            this.checkBoxIncludeElementType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxIncludeElementType.Location = new System.Drawing.Point(6, 324);
            this.checkBoxIncludeElementType.Name = "checkBoxIncludeElementType";
            this.checkBoxIncludeElementType.Size = new System.Drawing.Size(92, 17);
            this.checkBoxIncludeElementType.TabIndex = 8;
            this.checkBoxIncludeElementType.Text = "Include Type";
            this.checkBoxIncludeElementType.UseVisualStyleBackColor = true;
            this.checkBoxIncludeElementType.CheckedChanged += new System.EventHandler(this.checkBoxIncludeElementType_CheckedChanged);
            // 
            // checkBoxExportProject
            // 
            this.checkBoxExportProject.AutoSize = true;
            this.checkBoxExportProject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxExportProject.Location = new System.Drawing.Point(6, 180);
            this.checkBoxExportProject.Name = "checkBoxExportProject";
            this.checkBoxExportProject.Size = new System.Drawing.Size(88, 17);
            this.checkBoxExportProject.TabIndex = 18;
            this.checkBoxExportProject.Text = "All in Project";
            this.checkBoxExportProject.UseVisualStyleBackColor = true;
            this.checkBoxExportProject.CheckedChanged += new System.EventHandler(this.checkBoxExportProject_CheckedChanged);
            // 
            // checkBoxExportCurrentView
            // 
            this.checkBoxExportCurrentView.AutoSize = true;
            this.checkBoxExportCurrentView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxExportCurrentView.Location = new System.Drawing.Point(6, 132);
            this.checkBoxExportCurrentView.Name = "checkBoxExportCurrentView";
            this.checkBoxExportCurrentView.Size = new System.Drawing.Size(85, 17);
            this.checkBoxExportCurrentView.TabIndex = 8;
            this.checkBoxExportCurrentView.Text = "Every Type";
            this.checkBoxExportCurrentView.UseVisualStyleBackColor = true;
            this.checkBoxExportCurrentView.CheckedChanged += new System.EventHandler(this.checkBoxExportCurrentView_CheckedChanged);
            // 
            // buttonGoExport
            // 
            this.buttonGoExport.Enabled = false;
            this.buttonGoExport.Image = global::Talnelia.Revit.Properties.Resources.NextButton;
            this.buttonGoExport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonGoExport.Location = new System.Drawing.Point(110, 606);
            this.buttonGoExport.Name = "buttonGoExport";
            this.buttonGoExport.Size = new System.Drawing.Size(78, 52);
            this.buttonGoExport.TabIndex = 8;
            this.buttonGoExport.UseVisualStyleBackColor = true;
            this.buttonGoExport.Click += new System.EventHandler(this.buttonGoExport_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(6, 283);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(145, 15);
            this.label4.TabIndex = 16;
            this.label4.Text = "Other Options to Export";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(9, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(135, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "3D View for Each Category";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(22, 158);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "OR";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(22, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "OR";
            // 
            // comboBoxViews
            // 
            this.comboBoxViews.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxViews.FormattingEnabled = true;
            this.comboBoxViews.Location = new System.Drawing.Point(6, 75);
            this.comboBoxViews.Name = "comboBoxViews";
            this.comboBoxViews.Size = new System.Drawing.Size(285, 21);
            this.comboBoxViews.TabIndex = 0;
            this.comboBoxViews.SelectedIndexChanged += new System.EventHandler(this.comboBoxViews_SelectedIndexChanged);
            // 
            // tabTableProfile
            // 
            this.tabTableProfile.Controls.Add(this.selectAllNone);
            this.tabTableProfile.Controls.Add(this.treeViewTables);
            this.tabTableProfile.Location = new System.Drawing.Point(4, 22);
            this.tabTableProfile.Name = "tabTableProfile";
            this.tabTableProfile.Padding = new System.Windows.Forms.Padding(3);
            this.tabTableProfile.Size = new System.Drawing.Size(297, 778);
            this.tabTableProfile.TabIndex = 2;
            this.tabTableProfile.Text = "Data to Transfer";
            this.tabTableProfile.UseVisualStyleBackColor = true;
            // 
            // selectAllNone
            // 
            this.selectAllNone.AutoSize = true;
            this.selectAllNone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.selectAllNone.Location = new System.Drawing.Point(8, 7);
            this.selectAllNone.Name = "selectAllNone";
            this.selectAllNone.Size = new System.Drawing.Size(70, 17);
            this.selectAllNone.TabIndex = 19;
            this.selectAllNone.Text = "Select All";
            this.selectAllNone.UseVisualStyleBackColor = true;
            this.selectAllNone.CheckedChanged += new System.EventHandler(this.selectAllNone_CheckedChanged);
            // 
            // treeViewTables
            // 
            this.treeViewTables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewTables.CheckBoxes = true;
            this.treeViewTables.Location = new System.Drawing.Point(6, 37);
            this.treeViewTables.Name = "treeViewTables";
            this.treeViewTables.Size = new System.Drawing.Size(285, 735);
            this.treeViewTables.TabIndex = 18;
            this.treeViewTables.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewTables_BeforeCheck);
            this.treeViewTables.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewTables_AfterCheck);
            this.treeViewTables.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewTables_BeforeExpand);
            this.treeViewTables.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewTables_AfterSelect);
            this.treeViewTables.DoubleClick += new System.EventHandler(this.treeViewTables_DoubleClick);
            // 
            // tableDataGridView
            // 
            this.tableDataGridView.AllowUserToAddRows = false;
            this.tableDataGridView.AllowUserToDeleteRows = false;
            this.tableDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.tableDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableDataGridView.Location = new System.Drawing.Point(7, 5);
            this.tableDataGridView.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.tableDataGridView.Name = "tableDataGridView";
            this.tableDataGridView.Size = new System.Drawing.Size(1228, 713);
            this.tableDataGridView.TabIndex = 2;
            this.tableDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableDataGridView_CellClick);
            this.tableDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.tableDataGridView_CellValidating);
            this.tableDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.tableDataGridView_ColumnHeaderMouseClick);
            this.tableDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.tableDataGridView_CurrentCellDirtyStateChanged);
            this.tableDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.tableDataGridView_DataError);
            this.tableDataGridView.NewRowNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.tableDataGridView_NewRowNeeded);
            this.tableDataGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableDataGridView_RowEnter);
            this.tableDataGridView.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.tableDataGridView_RowHeaderMouseClick);
            this.tableDataGridView.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableDataGridView_RowLeave);
            this.tableDataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.tableDataGridView_RowsAdded);
            this.tableDataGridView.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableDataGridView_RowValidated);
            this.tableDataGridView.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.tableDataGridView_RowValidating);
            this.tableDataGridView.SelectionChanged += new System.EventHandler(this.tableDataGridView_SelectionChanged);
            this.tableDataGridView.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.tableDataGridView_UserAddedRow);
            // 
            // toolStrip
            // 
            this.toolStrip.AutoSize = false;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripButton,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.newRecordToolStripButton,
            this.deleteToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(522, 40);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolStrip.Size = new System.Drawing.Size(565, 32);
            this.toolStrip.TabIndex = 7;
            this.toolStrip.Text = "toolStrip";
            this.toolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
            // 
            // cutToolStripButton
            // 
            this.cutToolStripButton.AutoSize = false;
            this.cutToolStripButton.Enabled = false;
            this.cutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("cutToolStripButton.Image")));
            this.cutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cutToolStripButton.Name = "cutToolStripButton";
            this.cutToolStripButton.Size = new System.Drawing.Size(67, 29);
            this.cutToolStripButton.Text = "&Cut";
            this.cutToolStripButton.Click += new System.EventHandler(this.cutToolStripButton_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.AutoSize = false;
            this.copyToolStripButton.Enabled = false;
            this.copyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripButton.Image")));
            this.copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Size = new System.Drawing.Size(82, 29);
            this.copyToolStripButton.Text = "&Copy";
            this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
            // 
            // pasteToolStripButton
            // 
            this.pasteToolStripButton.AutoSize = false;
            this.pasteToolStripButton.Enabled = false;
            this.pasteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("pasteToolStripButton.Image")));
            this.pasteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Size = new System.Drawing.Size(82, 29);
            this.pasteToolStripButton.Text = "&Paste";
            this.pasteToolStripButton.Click += new System.EventHandler(this.pasteToolStripButton_Click);
            // 
            // newRecordToolStripButton
            // 
            this.newRecordToolStripButton.AutoSize = false;
            this.newRecordToolStripButton.Enabled = false;
            this.newRecordToolStripButton.Image = global::Talnelia.Revit.Properties.Resources.Add_NewRecord;
            this.newRecordToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newRecordToolStripButton.Name = "newRecordToolStripButton";
            this.newRecordToolStripButton.Size = new System.Drawing.Size(142, 29);
            this.newRecordToolStripButton.Text = "New Record";
            this.newRecordToolStripButton.ToolTipText = "Same as pressing Tab key after making last edit at the last row.";
            this.newRecordToolStripButton.Click += new System.EventHandler(this.newRecordToolStripButton_Click);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.AutoSize = false;
            this.deleteToolStripButton.Enabled = false;
            this.deleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripButton.Image")));
            this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new System.Drawing.Size(90, 29);
            this.deleteToolStripButton.Text = "&Delete";
            this.deleteToolStripButton.Click += new System.EventHandler(this.deleteToolStripButton_Click);
            // 
            // menuToolStrip
            // 
            this.menuToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSettings,
            this.toolStripDropDownButtonProfile,
            this.toolStripDropDownButtonAutomation,
            this.toolStripButtonAddSharedParameter});
            this.menuToolStrip.Location = new System.Drawing.Point(0, 39);
            this.menuToolStrip.Name = "menuToolStrip";
            this.menuToolStrip.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.menuToolStrip.Size = new System.Drawing.Size(1585, 31);
            this.menuToolStrip.TabIndex = 17;
            this.menuToolStrip.Text = "menuToolStrip";
            // 
            // toolStripButtonSettings
            // 
            this.toolStripButtonSettings.Image = global::Talnelia.Revit.Properties.Resources.Settings;
            this.toolStripButtonSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSettings.Name = "toolStripButtonSettings";
            this.toolStripButtonSettings.Size = new System.Drawing.Size(77, 28);
            this.toolStripButtonSettings.Text = "Settings";
            this.toolStripButtonSettings.Click += new System.EventHandler(this.toolStripButtonSettings_Click);
            // 
            // toolStripButtonAddSharedParameter
            // 
            this.toolStripButtonAddSharedParameter.Name = "toolStripButtonAddSharedParameter";
            this.toolStripButtonAddSharedParameter.Size = new System.Drawing.Size(141, 28);
            this.toolStripButtonAddSharedParameter.Text = "Add shared parameter";
            this.toolStripButtonAddSharedParameter.Click += new System.EventHandler(this.toolStripButtonAddSharedParameter_Click);
            // 
            // toolStripDropDownButtonProfile
            // 
            this.toolStripDropDownButtonProfile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveasToolStripMenuItem,
            this.manageToolStripMenuItem});
            this.toolStripDropDownButtonProfile.Image = global::Talnelia.Revit.Properties.Resources.Profile;
            this.toolStripDropDownButtonProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonProfile.Name = "toolStripDropDownButtonProfile";
            this.toolStripDropDownButtonProfile.Size = new System.Drawing.Size(114, 28);
            this.toolStripDropDownButtonProfile.Text = "toolStripDropDownButton1";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.openToolStripMenuItem.Text = "Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveasToolStripMenuItem
            // 
            this.saveasToolStripMenuItem.Name = "saveasToolStripMenuItem";
            this.saveasToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.saveasToolStripMenuItem.Text = "Save As...";
            this.saveasToolStripMenuItem.Click += new System.EventHandler(this.saveasToolStripMenuItem_Click);
            // 
            // manageToolStripMenuItem
            // 
            this.manageToolStripMenuItem.Name = "manageToolStripMenuItem";
            this.manageToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.manageToolStripMenuItem.Text = "Manage...";
            this.manageToolStripMenuItem.Click += new System.EventHandler(this.manageToolStripMenuItem_Click);
            // 
            // toolStripDropDownButtonAutomation
            // 
            this.toolStripDropDownButtonAutomation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportingToolStripMenuItem});
            this.toolStripDropDownButtonAutomation.Image = global::Talnelia.Revit.Properties.Resources.Automation;
            this.toolStripDropDownButtonAutomation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonAutomation.Name = "toolStripDropDownButtonAutomation";
            this.toolStripDropDownButtonAutomation.Size = new System.Drawing.Size(141, 28);
            this.toolStripDropDownButtonAutomation.Text = "Automation for Team ";
            // 
            // exportingToolStripMenuItem
            // 
            this.exportingToolStripMenuItem.Name = "exportingToolStripMenuItem";
            this.exportingToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.exportingToolStripMenuItem.Text = "Exporting";
            this.exportingToolStripMenuItem.Click += new System.EventHandler(this.exportingToolStripMenuItem_Click);
            // 
            // labelTable
            // 
            this.labelTable.AutoSize = true;
            this.labelTable.Location = new System.Drawing.Point(1119, 47);
            this.labelTable.Name = "labelTable";
            this.labelTable.Size = new System.Drawing.Size(56, 13);
            this.labelTable.TabIndex = 19;
            this.labelTable.Text = "labelTable";
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.okButton.Image = global::Talnelia.Revit.Properties.Resources.ExportButton;
            this.okButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.okButton.Location = new System.Drawing.Point(845, 809);
            this.okButton.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(134, 67);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "EXPORT";
            this.okButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // DbEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(1585, 885);
            this.Controls.Add(this.labelTable);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuToolStrip);
            this.Controls.Add(this.talneliaBanner1);
            this.Controls.Add(this.buttonSaveSelectedTablesToRevit);
            this.Controls.Add(this.notes1);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.Name = "DbEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Revit";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DbEditForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DbEditForm_FormClosed);
            this.Load += new System.EventHandler(this.DbEditForm_Load);
            this.Shown += new System.EventHandler(this.DbEditForm_Shown);
            this.ResizeEnd += new System.EventHandler(this.DbEditForm_ResizeEnd);
            this.Resize += new System.EventHandler(this.DbEditForm_Resize);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.tabSelections.ResumeLayout(false);
            this.tabSelectViews.ResumeLayout(false);
            this.tabSelectViews.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabTableProfile.ResumeLayout(false);
            this.tabTableProfile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableDataGridView)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.menuToolStrip.ResumeLayout(false);
            this.menuToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.DataGridView tableDataGridView;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton cutToolStripButton;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripButton pasteToolStripButton;
        private System.Windows.Forms.ToolStripButton newRecordToolStripButton;
        private System.Windows.Forms.ToolStripButton deleteToolStripButton;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label notes1;
        private System.Windows.Forms.TabControl tabSelections;
        private System.Windows.Forms.TabPage tabSelectViews;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxViews;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonGoExport;
        private System.Windows.Forms.CheckBox checkBoxExportProject;
        private System.Windows.Forms.CheckBox checkBoxExportCurrentView;
        private System.Windows.Forms.Button buttonSaveSelectedTablesToRevit;
        private System.Windows.Forms.CheckBox checkBoxIncludeElementType;
        private System.Windows.Forms.CheckBox checkBoxIncludeOtherNonModel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonToDatabase;
        private System.Windows.Forms.RadioButton radioButtonToMicrosoftExcel;
        private Talnelia.App.Controls.TalneliaBanner talneliaBanner1;
        private System.Windows.Forms.ToolStrip menuToolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonSettings;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddSharedParameter;
        private System.Windows.Forms.TabPage tabTableProfile;
        private TalneliaTreeView treeViewTables;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonProfile;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageToolStripMenuItem;
        private System.Windows.Forms.CheckBox selectAllNone;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonAutomation;
        private System.Windows.Forms.ToolStripMenuItem exportingToolStripMenuItem;
        private System.Windows.Forms.Label labelProfile;
        private System.Windows.Forms.Label labelProfileCaption;
        private System.Windows.Forms.Label labelTable;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBoxNoneAbove;
        private System.Windows.Forms.Label label5;
        private System.ComponentModel.IContainer components = null;

        private void treeViewTables_BeforeCheck(object sender, TreeViewCancelEventArgs e) {
            m_CurrentNode = e.Node; //Changed by the program before node checked
            // Required column nodes refuse every check change, so they keep the check they were
            // created with.
            if (IsRequiredColumn(m_CurrentNode)) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Table nodes carry an int Tag and return false here.
        /// </summary>
        bool IsRequiredColumn(TreeNode columnNode) {
            if (columnNode != null) {
                ColumnNodeTag columnNodeTag = columnNode.Tag as ColumnNodeTag;
                if (columnNodeTag != null) {
                    return columnNodeTag.IsRequired;
                }
            }
            return false;
        }
    }
}
