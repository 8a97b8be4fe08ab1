using System;

namespace Talnelia.Revit.Automation
{
    partial class SetupAutomation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelStatus = new System.Windows.Forms.Label();
            this.linkTalnelia = new System.Windows.Forms.LinkLabel();
            this.buttonSelectRevitFile = new System.Windows.Forms.Button();
            this.buttonSelectExportProfile = new System.Windows.Forms.Button();
            this.buttonPrepareExportAutomation = new System.Windows.Forms.Button();
            this.textBoxRevitFile = new System.Windows.Forms.TextBox();
            this.textBoxExportProfile = new System.Windows.Forms.TextBox();
            this.buttonSelectExportFolder = new System.Windows.Forms.Button();
            this.textBoxExportFolder = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxWindowsCommand = new System.Windows.Forms.TextBox();
            this.dataGridViewJournal = new System.Windows.Forms.DataGridView();
            this.Rvt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProfileCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DestinationFolder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Scheduled = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.buttonAddNewAUtomation = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewJournal)).BeginInit();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.ForeColor = System.Drawing.Color.Maroon;
            this.labelStatus.Location = new System.Drawing.Point(35, 435);
            this.labelStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(327, 32);
            this.labelStatus.TabIndex = 1;
            this.labelStatus.Text = "Contact Vendor for version compatibility";
            // 
            // linkTalnelia
            // 
            this.linkTalnelia.AutoSize = true;
            this.linkTalnelia.Location = new System.Drawing.Point(365, 448);
            this.linkTalnelia.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.linkTalnelia.Name = "linkTalnelia";
            this.linkTalnelia.Size = new System.Drawing.Size(87, 13);
            this.linkTalnelia.TabIndex = 5;
            this.linkTalnelia.TabStop = true;
            this.linkTalnelia.Text = "www.vendor.example/bim";
            this.linkTalnelia.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTalnelia_LinkClicked);
            // 
            // buttonSelectRevitFile
            // 
            this.buttonSelectRevitFile.Location = new System.Drawing.Point(30, 257);
            this.buttonSelectRevitFile.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSelectRevitFile.Name = "buttonSelectRevitFile";
            this.buttonSelectRevitFile.Size = new System.Drawing.Size(107, 40);
            this.buttonSelectRevitFile.TabIndex = 6;
            this.buttonSelectRevitFile.Text = "Select Revit project";
            this.toolTip1.SetToolTip(this.buttonSelectRevitFile, "Select revit project to generate export report");
            this.buttonSelectRevitFile.UseVisualStyleBackColor = true;
            this.buttonSelectRevitFile.Click += new System.EventHandler(this.buttonSelectRevitFile_Click);
            // 
            // buttonSelectExportProfile
            // 
            this.buttonSelectExportProfile.Location = new System.Drawing.Point(30, 300);
            this.buttonSelectExportProfile.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSelectExportProfile.Name = "buttonSelectExportProfile";
            this.buttonSelectExportProfile.Size = new System.Drawing.Size(107, 40);
            this.buttonSelectExportProfile.TabIndex = 7;
            this.buttonSelectExportProfile.Text = "Select export profile";
            this.toolTip1.SetToolTip(this.buttonSelectExportProfile, "Phases, Categories");
            this.buttonSelectExportProfile.UseVisualStyleBackColor = true;
            this.buttonSelectExportProfile.Click += new System.EventHandler(this.buttonSelectFilterTemplate_Click);
            // 
            // buttonPrepareExportAutomation
            // 
            this.buttonPrepareExportAutomation.Location = new System.Drawing.Point(30, 387);
            this.buttonPrepareExportAutomation.Margin = new System.Windows.Forms.Padding(2);
            this.buttonPrepareExportAutomation.Name = "buttonPrepareExportAutomation";
            this.buttonPrepareExportAutomation.Size = new System.Drawing.Size(107, 40);
            this.buttonPrepareExportAutomation.TabIndex = 8;
            this.buttonPrepareExportAutomation.Text = "Schedule as auto-export";
            this.toolTip1.SetToolTip(this.buttonPrepareExportAutomation, "Schedule Export Parameters");
            this.buttonPrepareExportAutomation.UseVisualStyleBackColor = true;
            this.buttonPrepareExportAutomation.Click += new System.EventHandler(this.buttonPrepareExportAutomation_Click);
            // 
            // textBoxRevitFile
            // 
            this.textBoxRevitFile.Location = new System.Drawing.Point(154, 268);
            this.textBoxRevitFile.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxRevitFile.Name = "textBoxRevitFile";
            this.textBoxRevitFile.Size = new System.Drawing.Size(389, 20);
            this.textBoxRevitFile.TabIndex = 9;
            this.textBoxRevitFile.TextChanged += new System.EventHandler(this.textBoxRevitFile_TextChanged);
            this.textBoxRevitFile.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxRevitFile_Validating);
            this.textBoxRevitFile.Validated += new System.EventHandler(this.textBoxRevitFile_Validated);
            // 
            // textBoxExportProfile
            // 
            this.textBoxExportProfile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxExportProfile.Location = new System.Drawing.Point(154, 311);
            this.textBoxExportProfile.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxExportProfile.Name = "textBoxExportProfile";
            this.textBoxExportProfile.Size = new System.Drawing.Size(389, 20);
            this.textBoxExportProfile.TabIndex = 10;
            this.textBoxExportProfile.TextChanged += new System.EventHandler(this.textBoxExportProfile_TextChanged);
            this.textBoxExportProfile.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxExportProfile_Validating);
            this.textBoxExportProfile.Validated += new System.EventHandler(this.textBoxFilterTemplate_Validated);
            // 
            // buttonSelectExportFolder
            // 
            this.buttonSelectExportFolder.Location = new System.Drawing.Point(30, 344);
            this.buttonSelectExportFolder.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSelectExportFolder.Name = "buttonSelectExportFolder";
            this.buttonSelectExportFolder.Size = new System.Drawing.Size(107, 40);
            this.buttonSelectExportFolder.TabIndex = 12;
            this.buttonSelectExportFolder.Text = "Select export folder";
            this.toolTip1.SetToolTip(this.buttonSelectExportFolder, "Exports spreadsheet by Revit file name\r\nappended by Profile name");
            this.buttonSelectExportFolder.UseVisualStyleBackColor = true;
            this.buttonSelectExportFolder.Click += new System.EventHandler(this.buttonSelectExportFolder_Click);
            // 
            // textBoxExportFolder
            // 
            this.textBoxExportFolder.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxExportFolder.Location = new System.Drawing.Point(154, 355);
            this.textBoxExportFolder.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxExportFolder.Name = "textBoxExportFolder";
            this.textBoxExportFolder.Size = new System.Drawing.Size(389, 20);
            this.textBoxExportFolder.TabIndex = 13;
            this.textBoxExportFolder.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxExportFolder_Validating);
            this.textBoxExportFolder.Validated += new System.EventHandler(this.textBoxExportFolder_Validated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Export history(clickable)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(151, 382);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Revit windows script";
            // 
            // textBoxWindowsCommand
            // 
            this.textBoxWindowsCommand.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxWindowsCommand.Location = new System.Drawing.Point(154, 398);
            this.textBoxWindowsCommand.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxWindowsCommand.Name = "textBoxWindowsCommand";
            this.textBoxWindowsCommand.ReadOnly = true;
            this.textBoxWindowsCommand.Size = new System.Drawing.Size(389, 20);
            this.textBoxWindowsCommand.TabIndex = 17;
            // 
            // dataGridViewJournal
            // 
            this.dataGridViewJournal.AllowUserToAddRows = false;
            this.dataGridViewJournal.AllowUserToDeleteRows = false;
            this.dataGridViewJournal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewJournal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Rvt,
            this.ProfileCol,
            this.DestinationFolder,
            this.Scheduled});
            this.dataGridViewJournal.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewJournal.Location = new System.Drawing.Point(30, 24);
            this.dataGridViewJournal.Margin = new System.Windows.Forms.Padding(2);
            this.dataGridViewJournal.MultiSelect = false;
            this.dataGridViewJournal.Name = "dataGridViewJournal";
            this.dataGridViewJournal.ReadOnly = true;
            this.dataGridViewJournal.RowHeadersVisible = false;
            this.dataGridViewJournal.RowTemplate.Height = 28;
            this.dataGridViewJournal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewJournal.Size = new System.Drawing.Size(533, 183);
            this.dataGridViewJournal.TabIndex = 18;
            this.dataGridViewJournal.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewJournal_CellClick);
            this.dataGridViewJournal.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewJournal_CellContentDoubleClick);
            this.dataGridViewJournal.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewJournal_RowEnter);
            // 
            // Rvt
            // 
            this.Rvt.HeaderText = "Rvt";
            this.Rvt.Name = "Rvt";
            this.Rvt.ReadOnly = true;
            this.Rvt.Width = 200;
            // 
            // ProfileCol
            // 
            this.ProfileCol.HeaderText = "Profile";
            this.ProfileCol.Name = "ProfileCol";
            this.ProfileCol.ReadOnly = true;
            this.ProfileCol.Width = 200;
            // 
            // DestinationFolder
            // 
            this.DestinationFolder.HeaderText = "Export folder";
            this.DestinationFolder.Name = "DestinationFolder";
            this.DestinationFolder.ReadOnly = true;
            this.DestinationFolder.Width = 260;
            // 
            // Scheduled
            // 
            this.Scheduled.HeaderText = "Scheduled";
            this.Scheduled.Name = "Scheduled";
            this.Scheduled.ReadOnly = true;
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.HeaderText = "Remove";
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.ReadOnly = true;
            // 
            // buttonAddNewAUtomation
            // 
            this.buttonAddNewAUtomation.Location = new System.Drawing.Point(30, 213);
            this.buttonAddNewAUtomation.Margin = new System.Windows.Forms.Padding(2);
            this.buttonAddNewAUtomation.Name = "buttonAddNewAUtomation";
            this.buttonAddNewAUtomation.Size = new System.Drawing.Size(107, 40);
            this.buttonAddNewAUtomation.TabIndex = 19;
            this.buttonAddNewAUtomation.Text = "Create new automation";
            this.toolTip1.SetToolTip(this.buttonAddNewAUtomation, "Clear screen for other project or export profile");
            this.buttonAddNewAUtomation.UseVisualStyleBackColor = true;
            this.buttonAddNewAUtomation.Click += new System.EventHandler(this.buttonAddNewAUtomation_Click);
            // 
            // SetupAutomation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 471);
            this.Controls.Add(this.buttonAddNewAUtomation);
            this.Controls.Add(this.dataGridViewJournal);
            this.Controls.Add(this.textBoxWindowsCommand);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxExportFolder);
            this.Controls.Add(this.buttonSelectExportFolder);
            this.Controls.Add(this.textBoxExportProfile);
            this.Controls.Add(this.textBoxRevitFile);
            this.Controls.Add(this.buttonPrepareExportAutomation);
            this.Controls.Add(this.buttonSelectExportProfile);
            this.Controls.Add(this.buttonSelectRevitFile);
            this.Controls.Add(this.linkTalnelia);
            this.Controls.Add(this.labelStatus);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupAutomation";
            this.ShowIcon = false;
            this.Text = "Automate BimConnect Export";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewJournal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }       
        #endregion
        //
        //      V A R I A B L E S
        //
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.LinkLabel linkTalnelia;
        private System.Windows.Forms.Button buttonSelectRevitFile;
        private System.Windows.Forms.Button buttonSelectExportProfile;
        private System.Windows.Forms.Button buttonPrepareExportAutomation;
        private System.Windows.Forms.TextBox textBoxRevitFile;
        private System.Windows.Forms.TextBox textBoxExportProfile;
        private System.Windows.Forms.Button buttonSelectExportFolder;
        private System.Windows.Forms.TextBox textBoxExportFolder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxWindowsCommand;
        private System.Windows.Forms.DataGridView dataGridViewJournal;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
        private System.Windows.Forms.Button buttonAddNewAUtomation;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rvt;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProfileCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn DestinationFolder;
        private System.Windows.Forms.DataGridViewTextBoxColumn Scheduled;
    }
}
