namespace Talnelia.Revit
{
    partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxInitiateNewRecord = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.checkBoxSmallBatchTransaction = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.checkBoxInitiateNewRecord);
            this.groupBox1.Location = new System.Drawing.Point(60, 54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(630, 142);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Import";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(603, 27);
            this.label1.TabIndex = 3;
            this.label1.Text = "Initiate a new record when importing.";
            // 
            // checkBoxInitiateNewRecord
            // 
            this.checkBoxInitiateNewRecord.Enabled = false;
            this.checkBoxInitiateNewRecord.Location = new System.Drawing.Point(16, 40);
            this.checkBoxInitiateNewRecord.Name = "checkBoxInitiateNewRecord";
            this.checkBoxInitiateNewRecord.Size = new System.Drawing.Size(311, 36);
            this.checkBoxInitiateNewRecord.TabIndex = 2;
            this.checkBoxInitiateNewRecord.Text = "Initiate new record";
            this.checkBoxInitiateNewRecord.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Location = new System.Drawing.Point(654, 417);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(103, 38);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(779, 417);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(103, 38);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.ForeColor = System.Drawing.Color.Maroon;
            this.labelStatus.Location = new System.Drawing.Point(72, 375);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(90, 20);
            this.labelStatus.TabIndex = 5;
            this.labelStatus.Text = "labelStatus";
            // 
            // checkBoxSmallBatchTransaction
            // 
            this.checkBoxSmallBatchTransaction.Location = new System.Drawing.Point(60, 243);
            this.checkBoxSmallBatchTransaction.Name = "checkBoxSmallBatchTransaction";
            this.checkBoxSmallBatchTransaction.Size = new System.Drawing.Size(425, 36);
            this.checkBoxSmallBatchTransaction.TabIndex = 6;
            this.checkBoxSmallBatchTransaction.Text = "Small batch transaction";
            this.checkBoxSmallBatchTransaction.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(56, 290);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(731, 69);
            this.label2.TabIndex = 7;
            this.label2.Text = "Commit changes in small batches of transactions.";
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(913, 478);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkBoxSmallBatchTransaction);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowIcon = false;
            this.Text = "Settings";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxInitiateNewRecord;
        private System.Windows.Forms.CheckBox checkBoxSmallBatchTransaction;
        private System.Windows.Forms.Label label2;
    }
}
