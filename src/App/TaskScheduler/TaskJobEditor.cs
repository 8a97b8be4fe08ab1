/*
 * Edits one Windows Task Scheduler job through the Microsoft.Win32.TaskScheduler library, as a
 * Windows Forms dialog. The constructor opens a TaskService and the group folder, finds the named
 * task and copies its first exec action and first weekly trigger into the controls. A dirty
 * tracker created on Load recolors the Save button. Save either deletes the task or rebuilds its
 * actions, trigger and settings and registers it again. TaskAction holds a label for the step in
 * progress, which error messages append after "Path=".
 */
using Talnelia.Util;
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Talnelia.App.TaskScheduler
{
    internal class TaskJobEditor : Form
    {
        /// <summary>
        /// Stays null until Load runs, and the Save handler dereferences it.
        /// </summary>
        private DirtyTracker2 _dirtyTracker;

        private TaskFolder _taskFolder;

        private TaskService _taskService;

        private IContainer components;
        private ToolStripContainer MainToolStripContainer;
        private GroupBox ScheduleGroupBox;
        private ToolStrip toolStrip1;
        private ToolStripButton SaveToolStripButton;
        private TableLayoutPanel TaskTableLayoutPanel;
        private GroupBox DaysGroupBox;
        private CheckedListBox DaysCheckedListBox;
        private Panel TaskPanel;
        private DateTimePicker StartTimeDateTimePicker;
        private Label StartTimeLabel;
        private CheckBox RunOnScheduleCheckBox;
        private CheckBox RepeatCheckBox;
        private GroupBox RepeatGroupBox;
        private NumericUpDown TotalMinutesNumericUpDown;
        private NumericUpDown RepeatEveryNumericUpDown;
        private Label TotalMinutesLabel;
        private Label RepeatEveryLabel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton OpenTaskSchedulerToolStripButton;
        private TextBox AboutTextBox;

        /// <summary>
        /// Back color for the Save button while the form is dirty; the constructor sets it to
        /// Tomato.
        /// </summary>
        public Color UserChangedValueFeedbackColor { get; set; }

        public string TaskName { get; private set; }

        public string TaskSchedulerGroup { get; private set; }

        public string TaskAction { get; private set; }

        public TaskCommand TaskCommandToExecute { get; set; }

        public bool TaskEnabled { get => RunOnScheduleCheckBox.Checked; set => RunOnScheduleCheckBox.Checked = value; }

        public DateTime TaskStartTime { get => StartTimeDateTimePicker.Value; set => StartTimeDateTimePicker.Value = value; }

        public DayOfWeek[] TaskDaysToRun
        {
            get
            {
                var days = new List<DayOfWeek>();
                // Each item text is a DaysOfTheWeek name, which parses as the DayOfWeek of the
                // same name; checked "Monday" and "Friday" give [Monday, Friday].
                foreach (var day in DaysCheckedListBox.CheckedItems.Cast<string>())
                    days.Add((DayOfWeek)Enum.Parse(typeof(DayOfWeek), day));

                return days.ToArray();
            }
            set
            {
                // Checks each item whose text matches one of the given days and unchecks all
                // others.
                for (var idx = 0; idx < DaysCheckedListBox.Items.Count; idx++)
                    DaysCheckedListBox.SetItemChecked(idx, value.Select(x => x.ToString()).Contains((string)DaysCheckedListBox.Items[idx]));
            }
        }

        public bool TaskRepeatEnabled { get => RepeatCheckBox.Checked; set => RepeatCheckBox.Checked = value; }

        public decimal TaskRepeatEvery { get => RepeatEveryNumericUpDown.Value; set => RepeatEveryNumericUpDown.Value = value; }

        public decimal TaskRepeatForTotalOf { get => TotalMinutesNumericUpDown.Value; set => TotalMinutesNumericUpDown.Value = value; }

        /// <summary>
        /// On failure the error is shown if showInitializeError is set and rethrown if throwErrors
        /// is set. Otherwise the form opens with whatever was loaded before the failure.
        /// </summary>
        public TaskJobEditor(string taskName, string taskSchedulerGroup, TaskCommand command = null, bool showInitializeError = true, bool throwErrors = false)
        {
            InitializeComponent();
            TaskName = taskName;
            TaskSchedulerGroup = taskSchedulerGroup;
            TaskCommandToExecute = command;
            UserChangedValueFeedbackColor = Color.Tomato;
            _taskFolder = default;

            try
            {
                TaskAction = "Initialize task scheduler...";
                _taskService = new TaskService();
                TaskAction = "Initialize task folder...";
                // Passing false as the last argument returns an existing folder instead of raising
                // an error.
                _taskFolder = _taskService.RootFolder.CreateFolder(TaskSchedulerGroup, null, false);

                Text += " (For=" + TaskName;
                // The resource text is used as a format string, with the group name as argument 0.
                AboutTextBox.Text = string.Format(AboutTextBox.Text, TaskSchedulerGroup);

                var scTask = GetTask(TaskName);
                TaskAction = "Initialize Tasktask..." + TaskName;
                // A command passed in wins; otherwise the task's first action is used, but only
                // when it is an ExecAction.
                if (TaskCommandToExecute == null)
                    if (scTask != null)
                    {
                        var execAction = scTask.Definition.Actions.FirstOrDefault() as ExecAction;
                        if (execAction != null) TaskCommandToExecute = new TaskCommand { Executable = execAction.Path, Parameters = execAction.Arguments, WorkingDirectory = execAction.WorkingDirectory };
                    }

                // Setting this raises CheckedChanged, which enables or disables the whole schedule
                // group box.
                RunOnScheduleCheckBox.Checked = (scTask != null);

                // Sunday is sorted by the AllDays key (127), so it follows Saturday (64): the list
                // reads Monday to Saturday, then Sunday.
                var scDaysOfWeek = EnumHelper.GetEntries<DaysOfTheWeek>().Where(x => x != DaysOfTheWeek.AllDays).OrderBy(x => x == DaysOfTheWeek.Sunday ? DaysOfTheWeek.AllDays : x);
                var scTrigger    = new WeeklyTrigger(DaysOfTheWeek.Sunday, 1);
                // An existing task's first weekly trigger is used, or a Sunday default when it has
                // none.
                if (RunOnScheduleCheckBox.Checked) scTrigger = (scTask.Definition.Triggers.Where(x => x.TriggerType == TaskTriggerType.Weekly).DefaultIfEmpty(new WeeklyTrigger(DaysOfTheWeek.Sunday, 1))).FirstOrDefault() as WeeklyTrigger;
                
                // A day is checked when its bit is set in the trigger mask; Monday|Wednesday
                // checks those two items.
                foreach (var day in scDaysOfWeek) DaysCheckedListBox.Items.Add(day.ToString(), ((scTrigger.DaysOfWeek & day) == day));

                StartTimeDateTimePicker.Value = scTrigger.StartBoundary;

                // With no repetition, the designer defaults stay in place (120 every, 480 total).
                // A stored value outside the controls' 15 to 1440 range throws, and the catch
                // below handles it.
                RepeatCheckBox.Checked = scTrigger.Repetition.Interval.TotalMinutes != 0;
                if (RepeatCheckBox.Checked)
                {
                    RepeatEveryNumericUpDown.Value = (decimal)scTrigger.Repetition.Interval.TotalMinutes;
                    TotalMinutesNumericUpDown.Value = (decimal)scTrigger.Repetition.Duration.TotalMinutes;
                }
            }
            catch (Exception ex)
            {
                if (showInitializeError)
                    MessageDialogs.Error(ex.Message + "\n\nPath=" + TaskAction, "Task Job Editor");
                if (throwErrors) throw ex;
            }
        }

        private void TaskJobEditor_Load(object sender, EventArgs e)
        {
            // Created on Load, after the constructor has filled the controls. Both events route to
            // DirtyChanged.
            _dirtyTracker = new DirtyTracker2(this);
            _dirtyTracker.OnControlDirty += DirtyChanged;
            _dirtyTracker.OnClean += DirtyChanged;
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            // An unchanged form does nothing.
            if (!_dirtyTracker.IsDirty) return;

            // An unchecked schedule means the job is removed.
            if (!RunOnScheduleCheckBox.Checked)
            {
                TaskDelete();
                MessageDialogs.Notice("The BimConnect task scheduler job was successfully deregistered.", "WindowsNotify");
            }
            else
            {
                // A rejected save is shown and the form stays dirty, to be corrected and saved again.
                try { TaskSave(); }
                catch (Exception ex) { MessageDialogs.Error(ex.Message + "\n\nPath=" + TaskAction, "Task Job Editor"); return; }
                MessageDialogs.Notice("The BimConnect task scheduler job was successfully registered.", "WindowsNotify");
            }
            // Reached only after a successful delete or save.
            _dirtyTracker.Reset();
        }

        private void OpenTaskSchedulerToolStripButton_Click(object sender, EventArgs e)
        {
            TaskAction = OpenTaskSchedulerToolStripButton.Text;
            // Opens the Task Scheduler console snap-in through the shell.
            Process.Start("taskschd.msc");
        }

        private void RunOnScheduleCheckBox_CheckedChanged(object sender, EventArgs e) => ScheduleGroupBox.Enabled = RunOnScheduleCheckBox.Checked;

        private void RepeatCheckBox_CheckedChanged(object sender, EventArgs e) => RepeatGroupBox.Enabled = RepeatCheckBox.Checked;

        public void TaskDelete()
        {
            TaskAction = "Task Delete - " + TaskName;
            _taskFolder.DeleteTask(TaskName, false);
        }

        /// <summary>
        /// The task is rebuilt from the controls. Whichever of the existing definition or a new one
        /// is used, its actions and triggers are replaced.
        /// </summary>
        public void TaskSave()
        {
            if (TaskCommandToExecute == null) throw new Exception("Invalid TaskCommandToExecute");

            var scTask = GetTask(TaskName);

            const string paTaskAction = "Task Save - ";
            TaskAction = paTaskAction;
            var scTaskDefinition = _taskFolder.TaskService.NewTask();
            // An existing definition is edited in place, so settings not written below carry over.
            if (scTask != null) scTaskDefinition = scTask.Definition;

            TaskAction = paTaskAction + $"TaskActions.Add()";
            scTaskDefinition.Actions.Clear();
            scTaskDefinition.Actions.Add(TaskCommandToExecute.Executable, TaskCommandToExecute.Parameters, TaskCommandToExecute.WorkingDirectory);

            TaskAction = paTaskAction + $"Trigger";
            var scTrigger = new WeeklyTrigger(DaysOfTheWeek.Sunday, 1);
            // The checked flags are distinct bits, so their sum equals their bitwise OR; Monday
            // (2) plus Friday (32) gives 34.
            scTrigger.DaysOfWeek = (DaysOfTheWeek)(short)DaysCheckedListBox.CheckedItems.Cast<string>().Sum(x => EnumHelper.GetValue<DaysOfTheWeek, short>(x));
            // Round-trips the value through the current culture's short date and time strings, so
            // any part the short time format omits, such as seconds in common formats, is dropped.
            scTrigger.StartBoundary = DateTime.Parse(TaskStartTime.Date.ToShortDateString() + " " + TaskStartTime.ToShortTimeString());
            // Whole minutes are used; with repeat off, both interval and duration are zero.
            scTrigger.Repetition.Interval = new TimeSpan(0, TaskRepeatEnabled ? Convert.ToInt32(TaskRepeatEvery) : 0, 0);
            scTrigger.Repetition.Duration = new TimeSpan(0, TaskRepeatEnabled ? Convert.ToInt32(TaskRepeatForTotalOf) : 0, 0);
            scTaskDefinition.Triggers.Clear();
            // With no day checked, the task is registered with no trigger at all.
            if (scTrigger.DaysOfWeek > 0) scTaskDefinition.Triggers.Add(scTrigger);

            TaskAction = paTaskAction + $"TaskSettings";
            scTaskDefinition.Settings.AllowDemandStart = true;
            scTaskDefinition.Settings.StartWhenAvailable = true;
            scTaskDefinition.Settings.MultipleInstances = TaskInstancesPolicy.Queue;
            // The Save handler calls this only while the box is checked, so the value is true on
            // that path.
            scTaskDefinition.Settings.Enabled = TaskEnabled;

            TaskAction = "Task Save - Register - " + TaskName;
            scTask = _taskFolder.RegisterTaskDefinition(TaskName, scTaskDefinition);
            scTask.Enabled = true;
        }

        /// <summary>
        /// Returns an empty array when the folder does not exist, or when an error occurs and
        /// throwExceptions is false.
        /// </summary>
        public static string[] GetAllTaskNames(string taskSchedulerGroup, bool throwExceptions = true)
        {
            try
            {
                using var taskSrv  = new TaskService();
                // AllTasks lists the folder's tasks, and the names are taken from them.
                if (taskSrv.RootFolder.SubFolders.Exists(taskSchedulerGroup)) return taskSrv.RootFolder.SubFolders[taskSchedulerGroup].AllTasks.Select(x => x.Name).ToArray();
            }
            catch (Exception ex) { if (throwExceptions) throw ex; }
            return new string[] { };
        }

        private void DeleteTask(string jobTaskName)
        {
            TaskAction = "Task Delete - " + jobTaskName;
            _taskFolder.DeleteTask(jobTaskName, false);
        }

        private Task GetTask(string jobTaskName)
        {
            TaskAction = "Task Get - " + jobTaskName;
            // The name match ignores case; returns null when no task matches.
            return _taskFolder.AllTasks.FirstOrDefault(x => x.Name.ToLower() == jobTaskName.ToLower());
        }

        /// <summary>
        /// The default color is read from a freshly made button.
        /// </summary>
        private void DirtyChanged() => SaveToolStripButton.BackColor = _dirtyTracker.IsDirty ? UserChangedValueFeedbackColor : new ToolStripButton().BackColor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            // The TaskService is created in the constructor and owned by this form.
            if (disposing) _taskService?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both check boxes start checked. Both minute fields allow 15 to 1440 and default to 120
        /// and 480.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TaskJobEditor));
            MainToolStripContainer = new ToolStripContainer();
            RunOnScheduleCheckBox = new CheckBox();
            ScheduleGroupBox = new GroupBox();
            TaskTableLayoutPanel = new TableLayoutPanel();
            DaysGroupBox = new GroupBox();
            DaysCheckedListBox = new CheckedListBox();
            TaskPanel = new Panel();
            RepeatCheckBox = new CheckBox();
            RepeatGroupBox = new GroupBox();
            TotalMinutesNumericUpDown = new NumericUpDown();
            RepeatEveryNumericUpDown = new NumericUpDown();
            TotalMinutesLabel = new Label();
            RepeatEveryLabel = new Label();
            StartTimeDateTimePicker = new DateTimePicker();
            StartTimeLabel = new Label();
            AboutTextBox = new TextBox();
            toolStrip1 = new ToolStrip();
            SaveToolStripButton = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            OpenTaskSchedulerToolStripButton = new ToolStripButton();
            MainToolStripContainer.ContentPanel.SuspendLayout();
            MainToolStripContainer.TopToolStripPanel.SuspendLayout();
            MainToolStripContainer.SuspendLayout();
            ScheduleGroupBox.SuspendLayout();
            TaskTableLayoutPanel.SuspendLayout();
            DaysGroupBox.SuspendLayout();
            TaskPanel.SuspendLayout();
            RepeatGroupBox.SuspendLayout();
            ((ISupportInitialize)TotalMinutesNumericUpDown).BeginInit();
            ((ISupportInitialize)RepeatEveryNumericUpDown).BeginInit();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // MainToolStripContainer
            // 
            MainToolStripContainer.ContentPanel.Controls.Add(RunOnScheduleCheckBox);
            MainToolStripContainer.ContentPanel.Controls.Add(ScheduleGroupBox);
            MainToolStripContainer.ContentPanel.Padding = new Padding(8);
            MainToolStripContainer.ContentPanel.Size = new Size(395, 407);
            MainToolStripContainer.Dock = DockStyle.Fill;
            MainToolStripContainer.Location = new Point(0, 0);
            MainToolStripContainer.Name = "MainToolStripContainer";
            MainToolStripContainer.Size = new Size(395, 432);
            MainToolStripContainer.TabIndex = 0;
            MainToolStripContainer.Text = "MainToolStripContainer";
            MainToolStripContainer.TopToolStripPanel.Controls.Add(toolStrip1);
            // 
            // RunOnScheduleCheckBox
            // 
            RunOnScheduleCheckBox.AutoSize = true;
            RunOnScheduleCheckBox.Checked = true;
            RunOnScheduleCheckBox.CheckState = CheckState.Checked;
            RunOnScheduleCheckBox.Location = new Point(21, 4);
            RunOnScheduleCheckBox.Name = "RunOnScheduleCheckBox";
            RunOnScheduleCheckBox.Size = new Size(118, 17);
            RunOnScheduleCheckBox.TabIndex = 5;
            RunOnScheduleCheckBox.Text = "Run on a schedule";
            RunOnScheduleCheckBox.UseVisualStyleBackColor = true;
            RunOnScheduleCheckBox.CheckedChanged += RunOnScheduleCheckBox_CheckedChanged;
            // 
            // ScheduleGroupBox
            // 
            ScheduleGroupBox.Controls.Add(TaskTableLayoutPanel);
            ScheduleGroupBox.Dock = DockStyle.Fill;
            ScheduleGroupBox.Location = new Point(8, 8);
            ScheduleGroupBox.Name = "ScheduleGroupBox";
            ScheduleGroupBox.Padding = new Padding(6);
            ScheduleGroupBox.Size = new Size(379, 391);
            ScheduleGroupBox.TabIndex = 2;
            ScheduleGroupBox.TabStop = false;
            // 
            // TaskTableLayoutPanel
            // 
            TaskTableLayoutPanel.ColumnCount = 1;
            TaskTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            TaskTableLayoutPanel.Controls.Add(DaysGroupBox, 0, 0);
            TaskTableLayoutPanel.Controls.Add(TaskPanel, 0, 1);
            TaskTableLayoutPanel.Controls.Add(AboutTextBox, 0, 2);
            TaskTableLayoutPanel.Dock = DockStyle.Fill;
            TaskTableLayoutPanel.Location = new Point(6, 19);
            TaskTableLayoutPanel.Name = "TaskTableLayoutPanel";
            TaskTableLayoutPanel.RowCount = 3;
            TaskTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 110F));
            TaskTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 147F));
            TaskTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            TaskTableLayoutPanel.Size = new Size(367, 366);
            TaskTableLayoutPanel.TabIndex = 1;
            // 
            // DaysGroupBox
            // 
            DaysGroupBox.Controls.Add(DaysCheckedListBox);
            DaysGroupBox.Dock = DockStyle.Fill;
            DaysGroupBox.Location = new Point(3, 3);
            DaysGroupBox.Name = "DaysGroupBox";
            DaysGroupBox.Size = new Size(361, 104);
            DaysGroupBox.TabIndex = 0;
            DaysGroupBox.TabStop = false;
            DaysGroupBox.Text = "Days to run";
            // 
            // DaysCheckedListBox
            // 
            DaysCheckedListBox.CheckOnClick = true;
            DaysCheckedListBox.Dock = DockStyle.Fill;
            DaysCheckedListBox.FormattingEnabled = true;
            DaysCheckedListBox.Location = new Point(3, 16);
            DaysCheckedListBox.MultiColumn = true;
            DaysCheckedListBox.Name = "DaysCheckedListBox";
            DaysCheckedListBox.Size = new Size(355, 85);
            DaysCheckedListBox.TabIndex = 0;
            // 
            // TaskPanel
            // 
            TaskPanel.Controls.Add(RepeatCheckBox);
            TaskPanel.Controls.Add(RepeatGroupBox);
            TaskPanel.Controls.Add(StartTimeDateTimePicker);
            TaskPanel.Controls.Add(StartTimeLabel);
            TaskPanel.Dock = DockStyle.Fill;
            TaskPanel.Location = new Point(3, 113);
            TaskPanel.Name = "TaskPanel";
            TaskPanel.Size = new Size(361, 141);
            TaskPanel.TabIndex = 1;
            // 
            // RepeatCheckBox
            // 
            RepeatCheckBox.AutoSize = true;
            RepeatCheckBox.Checked = true;
            RepeatCheckBox.CheckState = CheckState.Checked;
            RepeatCheckBox.Location = new Point(22, 41);
            RepeatCheckBox.Name = "RepeatCheckBox";
            RepeatCheckBox.Size = new Size(131, 17);
            RepeatCheckBox.TabIndex = 3;
            RepeatCheckBox.Text = "Repeat during the day";
            RepeatCheckBox.UseVisualStyleBackColor = true;
            RepeatCheckBox.CheckedChanged += RepeatCheckBox_CheckedChanged;
            // 
            // RepeatGroupBox
            // 
            RepeatGroupBox.Controls.Add(TotalMinutesNumericUpDown);
            RepeatGroupBox.Controls.Add(RepeatEveryNumericUpDown);
            RepeatGroupBox.Controls.Add(TotalMinutesLabel);
            RepeatGroupBox.Controls.Add(RepeatEveryLabel);
            RepeatGroupBox.Location = new Point(13, 43);
            RepeatGroupBox.Name = "RepeatGroupBox";
            RepeatGroupBox.Size = new Size(214, 85);
            RepeatGroupBox.TabIndex = 2;
            RepeatGroupBox.TabStop = false;
            // 
            // TotalMinutesNumericUpDown
            // 
            TotalMinutesNumericUpDown.Location = new Point(131, 53);
            TotalMinutesNumericUpDown.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            TotalMinutesNumericUpDown.Minimum = new decimal(new int[] { 15, 0, 0, 0 });
            TotalMinutesNumericUpDown.Name = "TotalMinutesNumericUpDown";
            TotalMinutesNumericUpDown.Size = new Size(56, 20);
            TotalMinutesNumericUpDown.TabIndex = 3;
            TotalMinutesNumericUpDown.Value = new decimal(new int[] { 480, 0, 0, 0 });
            // 
            // RepeatEveryNumericUpDown
            // 
            RepeatEveryNumericUpDown.Location = new Point(131, 25);
            RepeatEveryNumericUpDown.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            RepeatEveryNumericUpDown.Minimum = new decimal(new int[] { 15, 0, 0, 0 });
            RepeatEveryNumericUpDown.Name = "RepeatEveryNumericUpDown";
            RepeatEveryNumericUpDown.Size = new Size(56, 20);
            RepeatEveryNumericUpDown.TabIndex = 2;
            RepeatEveryNumericUpDown.Value = new decimal(new int[] { 120, 0, 0, 0 });
            // 
            // TotalMinutesLabel
            // 
            TotalMinutesLabel.AutoSize = true;
            TotalMinutesLabel.Location = new Point(6, 55);
            TotalMinutesLabel.Name = "TotalMinutesLabel";
            TotalMinutesLabel.Size = new Size(114, 13);
            TotalMinutesLabel.TabIndex = 1;
            TotalMinutesLabel.Text = "For a total of (minutes):";
            // 
            // RepeatEveryLabel
            // 
            RepeatEveryLabel.AutoSize = true;
            RepeatEveryLabel.Location = new Point(6, 27);
            RepeatEveryLabel.Name = "RepeatEveryLabel";
            RepeatEveryLabel.Size = new Size(119, 13);
            RepeatEveryLabel.TabIndex = 0;
            RepeatEveryLabel.Text = "Repeat every (minutes):";
            // 
            // StartTimeDateTimePicker
            // 
            StartTimeDateTimePicker.Format = DateTimePickerFormat.Time;
            StartTimeDateTimePicker.Location = new Point(71, 10);
            StartTimeDateTimePicker.Name = "StartTimeDateTimePicker";
            StartTimeDateTimePicker.ShowUpDown = true;
            StartTimeDateTimePicker.Size = new Size(113, 20);
            StartTimeDateTimePicker.TabIndex = 1;
            // 
            // StartTimeLabel
            // 
            StartTimeLabel.AutoSize = true;
            StartTimeLabel.Location = new Point(10, 13);
            StartTimeLabel.Name = "StartTimeLabel";
            StartTimeLabel.Size = new Size(55, 13);
            StartTimeLabel.TabIndex = 0;
            StartTimeLabel.Text = "Start time:";
            // 
            // AboutTextBox
            // 
            AboutTextBox.Dock = DockStyle.Fill;
            AboutTextBox.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            AboutTextBox.Location = new Point(3, 260);
            AboutTextBox.Multiline = true;
            AboutTextBox.Name = "AboutTextBox";
            AboutTextBox.ReadOnly = true;
            AboutTextBox.ScrollBars = ScrollBars.Vertical;
            AboutTextBox.Size = new Size(361, 103);
            AboutTextBox.TabIndex = 2;
            AboutTextBox.Text = resources.GetString("AboutTextBox.Text");
            // 
            // toolStrip1
            // 
            toolStrip1.Dock = DockStyle.None;
            toolStrip1.Items.AddRange(new ToolStripItem[] { SaveToolStripButton, toolStripSeparator1, OpenTaskSchedulerToolStripButton });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(395, 25);
            toolStrip1.Stretch = true;
            toolStrip1.TabIndex = 0;
            // 
            // SaveToolStripButton
            // 
            SaveToolStripButton.Image = (Image)resources.GetObject("SaveToolStripButton.Image");
            SaveToolStripButton.ImageTransparentColor = Color.Magenta;
            SaveToolStripButton.Name = "SaveToolStripButton";
            SaveToolStripButton.Size = new Size(51, 22);
            SaveToolStripButton.Text = "Save";
            SaveToolStripButton.Click += SaveToolStripButton_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // OpenTaskSchedulerToolStripButton
            // 
            OpenTaskSchedulerToolStripButton.Image = (Image)resources.GetObject("OpenTaskSchedulerToolStripButton.Image");
            OpenTaskSchedulerToolStripButton.ImageTransparentColor = Color.Magenta;
            OpenTaskSchedulerToolStripButton.Name = "OpenTaskSchedulerToolStripButton";
            OpenTaskSchedulerToolStripButton.Size = new Size(254, 22);
            OpenTaskSchedulerToolStripButton.Text = "Open Windows Task Scheduler";
            OpenTaskSchedulerToolStripButton.Click += OpenTaskSchedulerToolStripButton_Click;
            // 
            // TaskJobEditor
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(395, 432);
            Controls.Add(MainToolStripContainer);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "TaskJobEditor";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Task Scheduler Job";
            Load += TaskJobEditor_Load;
            MainToolStripContainer.ContentPanel.ResumeLayout(false);
            MainToolStripContainer.ContentPanel.PerformLayout();
            MainToolStripContainer.TopToolStripPanel.ResumeLayout(false);
            MainToolStripContainer.TopToolStripPanel.PerformLayout();
            MainToolStripContainer.ResumeLayout(false);
            MainToolStripContainer.PerformLayout();
            ScheduleGroupBox.ResumeLayout(false);
            TaskTableLayoutPanel.ResumeLayout(false);
            TaskTableLayoutPanel.PerformLayout();
            DaysGroupBox.ResumeLayout(false);
            TaskPanel.ResumeLayout(false);
            TaskPanel.PerformLayout();
            RepeatGroupBox.ResumeLayout(false);
            RepeatGroupBox.PerformLayout();
            ((ISupportInitialize)TotalMinutesNumericUpDown).EndInit();
            ((ISupportInitialize)RepeatEveryNumericUpDown).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
