using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Talnelia.Revit.Automation {
    public partial class SetupAutomation : Form {
        //--- Strings known to the user.
        private const string VersionDirectiveAnchor = "Jrn.Directive \"Version\"";
        /// <summary>
        /// Schedules are found by this group name, so changing it hides tasks already created under
        /// the old name.
        /// </summary>
        private const string SchedulerGroup = "BIMConnect Export";
        //---
        public const string OurCommand = "profile";
        /// <summary>
        /// This must match both the position of the Scheduled column in the designer's column list
        /// and the fourth cell NewRow adds. The CellClick and UpdateScheduleStatus calls rely on
        /// it.
        /// </summary>
        private const int ScheduledColIndex = 3;
        private const int StatusColIndex = 4;
        // flag for just showing status.
        private bool m_AllowAutomation = false;
        private string m_ExportProfile = "";


        public SetupAutomation(bool allowAutomation) {
            // This must be set before Init, which reads it. InitializeComponent must also run
            // first because Init uses the controls.
            m_AllowAutomation = allowAutomation;
            InitializeComponent();
            Init();
        }

        private void Init() {
            // The vendor notice and link appear only when automation is not allowed.
            labelStatus.Visible = !m_AllowAutomation;
            linkTalnelia.Visible = !m_AllowAutomation;
            buttonPrepareExportAutomation.Enabled = false;

            GetExistingSchedule();
        }

        private bool EditTaskJob(JournalBrief journalBrief, bool readOnly = false) {
            string taskName = journalBrief.GetTaskName();
            var taskCmd = new Talnelia.App.TaskScheduler.TaskCommand();
            taskCmd.Executable = AutomationUtil.GetRevitPath();
            taskCmd.Parameters = journalBrief.GetArguments();
            var editor = new Talnelia.App.TaskScheduler.TaskJobEditor(taskName, GetScheduleGroup(), taskCmd, true, false);
            if(!readOnly) { // Do edit
                var dr = editor.ShowDialog();
            }
            // TaskEnabled is read whether or not the dialog was shown. In read-only mode this is
            // just the current state of the existing task, which IsJobScheduled relies on.
            return editor.TaskEnabled;
        }
        /// <summary>
        /// Append Revit version to "BIMConnect Export".
        /// </summary>
        /// <returns></returns>
        private string GetScheduleGroup() {
            // The group name has the Revit version appended with no separator, so each Revit
            // version lists and edits only its own schedules.
            return SchedulerGroup + RevitUtilities.GetRevitVersion();
        }

        /// <summary>
        /// Determine if a job is scheduled using supplied briefing importation.
        /// </summary>
        /// <param name="journalBrief"></param>
        /// <returns></returns>
        private bool IsJobScheduled(JournalBrief journalBrief) {
            return EditTaskJob(journalBrief, true);
        }

        /// <summary>
        /// Pass on to the overloaded version.
        /// </summary>
        /// <param name="revitFile"></param>
        /// <param name="exportProfile"></param>
        /// <param name="exportFolder"></param>
        /// <returns></returns>
        private bool IsJobScheduled(string revitFile, string exportProfile, string exportFolder) {
            var journalJob = new JournalBrief(revitFile, exportProfile, exportFolder);
            return IsJobScheduled(journalJob);
        }

        /// <summary>
        /// Parse schedule task info into journal data.
        /// </summary>
        /// <param name="taskArg"></param>
        /// <param name="rvt"></param>
        /// <param name="profile"></param>
        /// <param name="destination"></param>
        /// <returns></returns>
        private bool ParseTaskArgs(string taskArg, ref string rvt, ref string profile, ref string destination) {
            var fields = CommandLineToArgs(taskArg);
            // Only tasks whose second argument is OurCommand and that have at least four arguments
            // count as scheduled exports; other tasks in the group are skipped. The order is rvt,
            // command, profile, folder, as GetBatchCommand writes them after the executable. The
            // executable is not among the arguments because it is stored separately in
            // TaskCommand.Executable.
            if (fields != null && fields.Count() > 3 && fields[1] == OurCommand) {
                rvt = StripQuotation(fields[0]);
                profile = StripQuotation(fields[2]);
                destination = StripQuotation(fields[3]);
                return true;
            } else
                return false;
        }

        /// <summary>
        /// static access to external dll shell32. Returns array of string, see ParseTaskArgs() for details.
        /// Pass command line to the OS, OS returns array of string with: [0]rvt file name, [1]command, [2]profile, [3]folder.
        /// </summary>
        /// <param name="lpCmdLine"></param>
        /// <returns></returns>
        [DllImport("shell32.dll", SetLastError = true)]
        static extern IntPtr CommandLineToArgvW(
            [MarshalAs(UnmanagedType.LPWStr)] string lpCmdLine, out int pNumArgs);


        /// <summary>
        /// Call shell32 dll Windows.
        /// </summary>
        /// <param name="commandLine"></param>
        /// <returns></returns>
        public static string[] CommandLineToArgs(string commandLine) {
            int argc;
            IntPtr argv;
            // The returned array and its strings come back as one block, which is freed once in
            // finally even if reading a string throws.
            try {
                argv = CommandLineToArgvW(commandLine, out argc);
            } catch (DllNotFoundException) { // No shell32 (Mono off Windows): split at blanks outside quotes; the callers strip the quotes.
                return Regex.Matches(commandLine, "\"[^\"]*\"|\\S+").Cast<Match>().Select(m => m.Value).ToArray();
            }
            // A zero pointer means the call failed. Because of SetLastError = true, Win32Exception
            // picks up the Windows error code.
            if (argv == IntPtr.Zero)
                throw new Win32Exception();
            try {
                var args = new string[argc];
                for (var i = 0; i < args.Length; i++) {
                    // argv is an array of pointers, so entry i sits at i * IntPtr.Size. In a
                    // 64-bit process, entry 2 is at offset 16.
                    var p = Marshal.ReadIntPtr(argv, i * IntPtr.Size);
                    args[i] = Marshal.PtrToStringUni(p);
                }

                return args;
            } finally {
                Marshal.FreeHGlobal(argv);
            }
        }

        /// <summary>
        /// Remove quotation mark for string before and end.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string StripQuotation(string text) {
            int sLen = 0;
            // A string of two or more characters that starts with a quote loses its first and last
            // character, so "\"a.rvt\"" becomes a.rvt. Null, single-character and unquoted strings
            // are returned unchanged.
            if (text != null && (sLen = text.Length) > 1 && text[0] == '\"') {
                return text.Substring(1, sLen - 2);
            } else return text;

        }
        /*
        * pass on journal properties to datagridview.
        * journal  obj = row.tag
        * exportProfile = row.cell(1)
        * exportDestination = row.cell(2)
        * enable scheduled dropbutton = row.cell(3)
        */
        private void GetExistingSchedule() {
            var allTasks = Talnelia.App.TaskScheduler.TaskJobEditor.GetAllTaskNames(GetScheduleGroup(), true);
            string rvt = "";
            string exportProfile = "";
            string exportTo = "";
            Talnelia.App.TaskScheduler.TaskJobEditor editor = null;
            string taskArgs = null;
            bool isEnabled = false;

            if (allTasks != null) {
                foreach (var task in allTasks) {
                    // Check if legit job.
                    editor = new Talnelia.App.TaskScheduler.TaskJobEditor(task, GetScheduleGroup(), null, true, false);
                    taskArgs = editor.TaskCommandToExecute.Parameters;
                    isEnabled = editor.TaskEnabled;
                    if (ParseTaskArgs(taskArgs, ref rvt, ref exportProfile, ref exportTo)) {
                        var journalBrief = new JournalBrief(rvt, exportProfile, exportTo);
                        // isEnabled is passed as justScheduled. A disabled task causes NewRow to
                        // query the scheduler once more through IsJobScheduled.
                        var rowIndex = dataGridViewJournal.Rows.Add(NewRow(rvt, exportProfile, exportTo, isEnabled));
                    }
                }
            }
        }

        /// <summary>
        /// Copy supplied string to datagrid row.
        /// Hold on to new journal obj in row.Tag.
        /// Pass on tool tips to datagrid cell.
        /// </summary>
        /// <param name="rvt"></param>
        /// <param name="exportProfile"></param>
        /// <param name="exportTo"></param>
        /// <param name="justScheduled"></param>
        /// <returns></returns>
        private DataGridViewRow NewRow(string rvt, string exportProfile, string exportTo, bool justScheduled) {
            //--- Cook a new row and copy data to datagrid.
            var row = new DataGridViewRow();
            var journalBrief = new JournalBrief(rvt, exportProfile, exportTo);
            row.Tag = journalBrief;
            DataGridViewTextBoxCell cell = null;
            //--- Revit project name.
            cell = new DataGridViewTextBoxCell();
            cell.Value = Path.GetFileName(rvt);
            cell.ToolTipText = rvt;
            int ind = row.Cells.Add(cell);
            //--- Export profile name.
            cell = new DataGridViewTextBoxCell();
            cell.Value = Path.GetFileNameWithoutExtension(exportProfile);
            cell.ToolTipText = exportProfile;
            int ind1 = row.Cells.Add(cell);
            //--- Export Folder
            cell = new DataGridViewTextBoxCell();
            cell.Value = exportTo;
            cell.ToolTipText = exportTo;
            int ind2 = row.Cells.Add(cell);
            //--- Automation Scheduler Enabled
            cell = new DataGridViewTextBoxCell();
            // The || short-circuits, so the scheduler is queried only when the caller has not
            // already reported the job as scheduled.
            if (justScheduled || IsJobScheduled(journalBrief)) {
                cell.Value = "✔";
                cell.Style.BackColor = Color.Aqua; ;
            } else {
                cell.Value = "⧖";
            }
            int ind3 = row.Cells.Add(cell);

            return row;
        }

        /// <summary>
        /// Put up the link to the vendor.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkTalnelia_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Process.Start("https://www.vendor.example/bim-connect");
        }

        /// <summary>
        /// Go to Revit file before filter profile.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSelectRevitFile_Click(object sender, EventArgs e) {
            var openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Revit files(*.rvt)|*.rvt";
            openFileDialog1.Title = "Select Revit project file"; ;
            if (!String.IsNullOrWhiteSpace(textBoxRevitFile.Text)) {
                // Set the initial directory to where the Revit file is.
                openFileDialog1.InitialDirectory = Path.GetDirectoryName(textBoxRevitFile.Text);
            }

            // Call the ShowDialog method to show the dialog box.
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                // The file is checked again before it is accepted.
                if (File.Exists(openFileDialog1.FileName)) {
                    textBoxRevitFile.Text = openFileDialog1.FileName;
                    EnableAutomationPreparation();
                }
            }


        }
        private void buttonSelectFilterTemplate_Click(object sender, EventArgs e) {
            var openFileDialog1 = new OpenFileDialog();
            // The dialog starts in the profile folder unless the box already holds a path.
            openFileDialog1.InitialDirectory = Profile.GetPath();
            openFileDialog1.Filter = OurNames.GetName("ProfileExtension") + " files (*." + OurNames.GetName("ProfileExtension") + ")|*." + OurNames.GetName("ProfileExtension");
            openFileDialog1.Title = "Select Export profile";
            if (!String.IsNullOrWhiteSpace(textBoxExportProfile.Text)) {
                // Set the initial directory to where the filter text file is.
                openFileDialog1.InitialDirectory = Path.GetDirectoryName(textBoxExportProfile.Text);
            }

            // Call the ShowDialog method to show the dialog box.
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                if (File.Exists(openFileDialog1.FileName)) {
                    textBoxExportProfile.Text = openFileDialog1.FileName;
                    EnableAutomationPreparation();
                }
            }
        }

        private void EnableAutomationPreparation() {
            // The button is never enabled when automation is not allowed, and otherwise only when
            // all three boxes hold non-blank text.
            buttonPrepareExportAutomation.Enabled =
                m_AllowAutomation
                && textBoxRevitFile.Text.Trim().Length > 0
                && textBoxExportProfile.Text.Trim().Length > 0
                && textBoxExportFolder.Text.Trim().Length > 0;
        }

        private void buttonPrepareExportAutomation_Click(object sender, EventArgs e) {
            m_ExportProfile = textBoxExportProfile.Text.Trim();
            int jobIndex = -1;
            var jobAndProfile = AutomationTaskName();
            var isNewJob = IsNewJob(jobAndProfile, ref jobIndex);
            ConfigureAutomation(jobIndex, textBoxRevitFile.Text, m_ExportProfile, textBoxExportFolder.Text.Trim());
        }

        private string AutomationTaskName() {
            return Path.GetFileNameWithoutExtension(textBoxRevitFile.Text.Trim())
                + Path.GetFileNameWithoutExtension(textBoxExportProfile.Text.Trim());
        }

        private bool ConfigureAutomation(int taskIndex, string rvt, string profileName, string exportFolder) {
            // A taskIndex of -1 marks a job not yet in the grid.
            var isNewJob = taskIndex == -1;
            var journalBrief = new JournalBrief(rvt, profileName, exportFolder);

            //--- Set up windows task scheduler if needed
            if (EditTaskJob(journalBrief)) {
                if (isNewJob) {
                    var ind = dataGridViewJournal.Rows.Add(NewRow(rvt, profileName, exportFolder, true));
                    // Moving the current cell to the new row can raise RowEnter. That copies the
                    // row back into the text boxes before the command text is rebuilt.
                    dataGridViewJournal.CurrentCell = dataGridViewJournal.Rows[dataGridViewJournal.Rows.Count - 1].Cells[0];
                } else { // update job successfull is scheduled now
                    // The existing row is marked as scheduled in place rather than added again.
                    UpdateScheduleStatus(taskIndex, true);
                }
                textBoxWindowsCommand.Text = GetBatchCommand();
            } else { // opted out of scheduler.
                if(!ToDeleteJournal(isNewJob, taskIndex)) {
                    if (isNewJob) { // may have been deleted if "Clear" was pressed.
                        var ind = dataGridViewJournal.Rows.Add(NewRow(rvt, profileName, exportFolder, false));
                    }
                }
            }

            return true;
        }

        private bool ToDeleteJournal(bool isNewJob, int journalIndex) {
            // skip adding new journal then, removing it.
            if (isNewJob) {
            } else { // delete rows that exist. User did not want it.
                // Only the grid row is removed here. If this empties the grid, the text boxes are
                // cleared, which also blanks the command through TextChanged.
                dataGridViewJournal.Rows.RemoveAt(journalIndex);
                if (!(dataGridViewJournal.Rows.Count > 0)) {
                    ClearTextBoxes();
                }                
            }
            return true;
        }

        private bool IsNewJob(string rvtAndProfile, ref int indexFound) {
            JournalBrief journal = null;
            int rowIndex = 0;
            foreach (DataGridViewRow row in dataGridViewJournal.Rows) {
                if ((journal = (JournalBrief)row.Tag) != null) {
                    // A row matches on the Revit file name plus the profile name, both without
                    // extension; the export folder plays no part. For example, C:\p\Tower.rvt with
                    // D:\x\Rooms.xml gives "TowerRooms".
                    if (Path.GetFileNameWithoutExtension(journal.Rvt)
                        + Path.GetFileNameWithoutExtension(journal.ProfileName) == rvtAndProfile) { // found it.
                        // Only the first matching row is reported. When nothing matches,
                        // indexFound keeps the caller's value of -1.
                        indexFound = rowIndex;
                        return false;
                    }
                }
                // Rows with a null Tag are still counted, so the index stays aligned with the grid
                // rows.
                rowIndex++;
            }
            // Didn't find it
            return true;
        }

        /// <summary>
        /// Will renew the color back ground on Schedule cell, then clear it if not scheduled.
        /// </summary>
        /// <param name="rowIndex"></param>
        private void UpdateScheduleStatus(int rowIndex, bool scheduled) {
            // This guard covers an index past the last row, for example after the grid was
            // emptied.
            if (dataGridViewJournal.Rows.Count > rowIndex) { // In some rare events the datagridview becomes empty by user action somehow.
                var cell = dataGridViewJournal.Rows[rowIndex].Cells[ScheduledColIndex];
                UpdateScheduleStatus(ref cell, scheduled);
            }
        }

        /// <summary>
        /// Preset 2 options for scheduler status byu reference.
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="scheduled"></param>
        private void UpdateScheduleStatus(ref DataGridViewCell cell, bool scheduled) {
            if (scheduled) {
                cell.Value = "✔";
                cell.Style.BackColor = Color.Aqua; ;
            } else {
                cell.Value = "⧖";
                // The back colour is reset to the grid default so a row that was scheduled earlier
                // does not keep its aqua colour.
                cell.Style.BackColor = dataGridViewJournal.DefaultCellStyle.BackColor;
            }
        }

        /// <summary>
        /// Create a journal command line for scheduler.
        /// </summary>
        /// <returns></returns>
        private string GetBatchCommand() {
            var revitPath = AutomationUtil.GetRevitPath();
            var rvt = textBoxRevitFile.Text;
            var exportProfile = textBoxExportProfile.Text;
            var extractTo = textBoxExportFolder.Text;
            // The argument order must stay as ParseTaskArgs reads it. For example:
            // "C:\R\Revit.exe" "C:\p\Tower.rvt" profile "D:\x\Rooms.xml" "E:\out".
            return $"\"{revitPath}\" \"{rvt}\" {OurCommand} \"{exportProfile}\" \"{extractTo}\"";
        }
        /// <summary>
        /// Build the exported spreadsheet file name.
        /// </summary>
        /// <param name="revitFilePath"></param>
        /// <param name="profileFileName"></param>
        /// <param name="exportFolder"></param>
        /// <returns></returns>
        private string GetExportedExcelFileName(string revitFilePath, string profileFileName, string exportFolder) {
            // For E:\out, Tower.rvt and Rooms.xml, this gives E:\out\Tower_Rooms.xlsx.
            return exportFolder + "\\" + Path.GetFileNameWithoutExtension(revitFilePath)
                + "_" + Path.GetFileNameWithoutExtension(profileFileName) + ".xlsx";
        }
        /// <summary>
        /// Returns the second latest journal file.
        /// </summary>
        /// <returns></returns>
        private string GetLastJournal() {
            var localFolder = String.Format(@"{0}\Autodesk\Revit\Autodesk Revit {1}\Journals",
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                RevitUtilities.GetRevitVersion());
            // Directory.GetFiles throws if the Journals folder does not exist.
            var journalFiles = Directory.GetFiles(localFolder, "journal*.txt");
            string fileLatest = "";
            string fileRunnerUp = "";
            // Starting from MinValue lets any file's write time become the first latest.
            DateTime dtFileLatest = DateTime.MinValue;
            DateTime dtFileRunnerUp = DateTime.MinValue;
            foreach (var f in journalFiles) {
                var dtF = File.GetLastWriteTime(f);
                if (dtF > dtFileLatest) {
                    dtFileRunnerUp = dtFileLatest;
                    dtFileLatest = dtF;
                    // The previous latest becomes the runner-up when a newer file is found, and a
                    // file between the two replaces the runner-up.
                    // With no files or one file, the result is an empty string.
                    fileRunnerUp = fileLatest;
                    fileLatest = f;
                }
                else if (dtF > dtFileRunnerUp) {
                    dtFileRunnerUp = dtF;
                    fileRunnerUp = f;
                }
            }
            return fileRunnerUp;
        }

        private void textBoxRevitFile_Validating(object sender, CancelEventArgs e) {
            var revitPath = textBoxRevitFile.Text.Trim();
            var activeButton = this.ActiveControl as Button;
            // Validation is skipped while focus moves to the matching browse button, so the user
            // can still pick a file. Otherwise, setting Cancel keeps focus in the box until it
            // holds an existing file.
            if (activeButton == null || activeButton.Name != buttonSelectRevitFile.Name) { // Disallow pressing exit button to proceed with validation
                if (String.IsNullOrEmpty(revitPath) || !File.Exists(revitPath)) {
                    e.Cancel = true;
                    DialogResult dr = MessageBox.Show("Invalid Revit file path; please supply an existing Revit file: " + revitPath);
                }
            }
        }

        private void textBoxExportProfile_Validating(object sender, CancelEventArgs e) {
            var profilePath = textBoxExportProfile.Text.Trim();
            var activeButton = this.ActiveControl as Button;
            if (activeButton == null || activeButton.Name != buttonSelectExportProfile.Name) { // Disallow pressing exit button to proceed with validation
                if (String.IsNullOrEmpty(profilePath) || !File.Exists(profilePath)) {
                    e.Cancel = true;
                    var dr0 = MessageBox.Show("Invalid filter file path; please supply an existing filter: " + profilePath);
                }
            }
        }

        private void buttonSelectExportFolder_Click(object sender, EventArgs e) {
            var folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.ShowNewFolderButton = true;
            // The folder dialog starts in the export profile's folder when one is set.
            if (!String.IsNullOrWhiteSpace(textBoxExportProfile.Text)) {
                // Set the initial directory to where the filter text file is.
                folderBrowserDialog1.SelectedPath = Path.GetDirectoryName(textBoxExportProfile.Text);
            }

            // Call the ShowDialog method to show the dialog box.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK) {
                textBoxExportFolder.Text = folderBrowserDialog1.SelectedPath;
                EnableAutomationPreparation();
             }
        }

        private void textBoxExportFolder_Validating(object sender, CancelEventArgs e) {
            var exportFolder = textBoxExportFolder.Text.Trim();
            var activeButton = this.ActiveControl as Button;
            if (activeButton == null || activeButton.Name != buttonSelectExportFolder.Name) { // Disallow pressing exit button to proceed with validation
                // An empty or missing folder blocks leaving the box, just as the file boxes do.
                if (String.IsNullOrEmpty(exportFolder) || !Directory.Exists(exportFolder)) {
                    e.Cancel = true;
                    DialogResult dr = MessageBox.Show("Invalid export folder address; please supply an existing export folder: " + exportFolder);
                }
            }
        }

        private void textBoxExportFolder_Validated(object sender, EventArgs e) {
            EnableAutomationPreparation();
        }

        private void textBoxFilterTemplate_Validated(object sender, EventArgs e) {
            EnableAutomationPreparation();
        }

        private void textBoxRevitFile_Validated(object sender, EventArgs e) {
            EnableAutomationPreparation();
        }

        /// <summary>
        /// Copy datagridview row data to respective textbox' value
        /// </summary>
        /// <param name="rowIndex"></param>
        private void DoSelectJournalGridRow(int rowIndex) {
            // Was JournalBrief of this row got populated?
            var journal = (JournalBrief)dataGridViewJournal.Rows[rowIndex].Tag;
            if (journal != null) {
                textBoxRevitFile.Text = journal.Rvt;
                textBoxExportProfile.Text = journal.ProfileName;
                textBoxExportFolder.Text = journal.ExportTo;
                textBoxWindowsCommand.Text = GetBatchCommand();
                EnableAutomationPreparation();
            }
        }

        private void buttonAddNewAUtomation_Click(object sender, EventArgs e) {
            ClearTextBoxes();
        }

        private void ClearTextBoxes() {
            textBoxRevitFile.Text = "";
            textBoxExportProfile.Text = "";
            textBoxExportFolder.Text = "";
        }

        /// <summary>
        /// Changing the Revit file won't need the command.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxRevitFile_TextChanged(object sender, EventArgs e) {
            // A changed Revit file or profile blanks the command so no stale command is shown.
            textBoxWindowsCommand.Text = "";
        }
        /// <summary>
        /// Changing the Export profile won't need the command.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxExportProfile_TextChanged(object sender, EventArgs e) {
            textBoxWindowsCommand.Text = "";
        }

        private bool Outdated (object tag) {
            if(tag != null && tag as string != null) {
                // Only a string tag that differs from the anchor counts as outdated; null and
                // non-string tags do not.
                return (string)tag != VersionDirectiveAnchor ;
            } else {
                return false;
            }
            
        }

        //
        // Event to eval if a column up to "Scheduled" got clicked on.
        //
        private void dataGridViewJournal_CellClick(object sender, DataGridViewCellEventArgs e) {
            int rowIndex = e.RowIndex;
            int colIndex = e.ColumnIndex;
            if(rowIndex >= 0 && rowIndex < dataGridViewJournal.Rows.Count) {
                // Clicks on columns 0 to ScheduledColIndex select the row. The row header (-1) and
                // any later column are ignored.
                if (colIndex >= 0 && !(colIndex > ScheduledColIndex) ) { // Event was triggered by a column up to Scheduled
                    DoSelectJournalGridRow(rowIndex);
                    return;
                }
            }
        }

        private bool IsValidRowIndex(int rowIndex) {
            return rowIndex >= 0 && rowIndex < dataGridViewJournal.Rows.Count;
        }

        //##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==##==
        //
        //  Winform events
        //  
        private void dataGridViewJournal_RowEnter(object sender, DataGridViewCellEventArgs e) {
            int rowIndex = e.RowIndex;
            // RowEnter also fires for keyboard navigation and for programmatic changes of the
            // current row.
            if (IsValidRowIndex(rowIndex)) {
                DoSelectJournalGridRow(rowIndex);              
            }
        }

        /// <summary>
        /// Double-click on row to change setting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewJournal_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e) {
            int rowIndex = e.RowIndex;
            if (IsValidRowIndex(rowIndex)) {
                var journalBrief = (JournalBrief)dataGridViewJournal.Rows[rowIndex].Tag;
                if(journalBrief != null) {
                    // Confirming marks the row as scheduled; any other outcome removes the row
                    // from the grid.
                    if (EditTaskJob(journalBrief)) {
                        UpdateScheduleStatus(rowIndex, true);
                    } else { // Task Scheduler cancelled on editing existing; delete row
                        var dr = ToDeleteJournal(false, rowIndex);
                    }
                }
            }
        }
    } // eof class
}    // EOF Ns
