/*
 * Error dialog with a message label, a link that shows where the log and backup files are, and two
 * buttons that close it with a result: the Retry button returns Yes, the Continue button returns
 * No.
 */
using System;
using System.Windows.Forms;

    namespace Talnelia.Revit
{
    public class MessageForm1 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabelAdditionalInfo;
        private System.Windows.Forms.Button buttonContinue;
        private System.Windows.Forms.Button buttonCancel;
        private System.ComponentModel.IContainer components = null;

        public MessageForm1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the personal Documents folder path in an information box; the box's result is not
        /// used.
        /// </summary>
        private void linkLabelAdditionalInfo_LinkClicked(object sender,System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string msg = string.Format(/* NOXLAT */"The location of log and backup file is\n\n{0}", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            var result1 = MessageBox.Show(msg, /* NOXLAT */ StringResources.IDS_CAPTION_BIMCONNECT, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageForm1));
            this.labelMessage = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabelAdditionalInfo = new System.Windows.Forms.LinkLabel();
            this.buttonContinue = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.Location = new System.Drawing.Point(60, 60);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(540, 129);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "Found an error preventing the features of {0} from running.\nThe error is: \n{1}";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(60, 189);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(318, 34);
            this.label1.TabIndex = 1;
            this.label1.Text = "Additional information is available in the log file.";
            // 
            // linkLabelAdditionalInfo
            // 
            this.linkLabelAdditionalInfo.AutoSize = true;
            this.linkLabelAdditionalInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelAdditionalInfo.Location = new System.Drawing.Point(384, 189);
            this.linkLabelAdditionalInfo.Name = "linkLabelAdditionalInfo";
            this.linkLabelAdditionalInfo.Size = new System.Drawing.Size(54, 25);
            this.linkLabelAdditionalInfo.TabIndex = 2;
            this.linkLabelAdditionalInfo.TabStop = true;
            this.linkLabelAdditionalInfo.Text = "More...";
            this.linkLabelAdditionalInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAdditionalInfo_LinkClicked);
            // 
            // buttonContinue
            // 
            this.buttonContinue.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonContinue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonContinue.Location = new System.Drawing.Point(116, 274);
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.Size = new System.Drawing.Size(102, 45);
            this.buttonContinue.TabIndex = 3;
            this.buttonContinue.Text = "Retry";
            this.buttonContinue.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(430, 274);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(102, 45);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Continue";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // MessageForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 385);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonContinue);
            this.Controls.Add(this.linkLabelAdditionalInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelMessage);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BimConnect Error";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
