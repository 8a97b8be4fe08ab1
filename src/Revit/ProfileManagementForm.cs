/*
 * Dialog that shows a profile file read-only and lets the user pick a default folder, starting
 * from Profile.GetPath(). A folder can be chosen with a browser or typed in. The typed path must
 * exist before focus can leave the box. OK stays disabled until one of these succeeds. Both
 * buttons close the dialog through their DialogResult. Callers read the chosen folder with
 * GetDefaultPath.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Talnelia.Revit
{
    public class ProfileManagementForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonSetDefaultPath;

        /// <summary>
        /// Reused on each browse click and seeded with the current path text each time.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TextBox textBoxDefaultPath;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Read-only box that shows the fileName given to the constructor.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxFile;
        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run before Init, because Init writes into controls that it
        /// creates.
        /// </summary>
        public ProfileManagementForm(string fileName)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Init(fileName);
        }

        /// <summary>
        ///   Used for setting the form displayed fields.
        /// </summary>
        private void Init(string fileName)
        {
            //Set default path.
            textBoxDefaultPath.Text = Profile.GetPath();
            //Form name from resources.
            this.Text = OurNames.GetName(OurNames.ProfileManagementFormName) + " [v." + OurNames.PublicVersion + "]";
            //File name.
            textBoxFile.Text = fileName;

        }

        /// <summary>
        /// Runs when OK is clicked; the dialog then closes because of the button's DialogResult.
        /// </summary>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            string errorMessage = "";
            bool succeed = MyRegistrations.SetCustomProfilePath(errorMessage, ref errorMessage);
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonSetDefaultPath_Click(object sender, System.EventArgs e)
        {
            // Seeding SelectedPath makes the browser open at the path already in the box.
            folderBrowserDialog1.SelectedPath = textBoxDefaultPath.Text;
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only an OK in the browser copies the choice back and enables OK; cancelling
                // leaves the text and the button unchanged.
                textBoxDefaultPath.Text = folderBrowserDialog1.SelectedPath;
                buttonOk.Enabled = true;
            }
        }

        /// <summary>
        /// Cancelling keeps focus in the box while the directory is missing, so the user cannot
        /// leave it until the path exists, save for Cancel, which causes no validation.
        /// Surrounding spaces are ignored by the check.
        /// </summary>
        private void textBoxDefaultPath_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!System.IO.Directory.Exists(textBoxDefaultPath.Text.Trim()))
            {
                // The message shows the trimmed path, which is the same string that was checked.
                DialogResult result1 = MessageBox.Show("The directory " + textBoxDefaultPath.Text.Trim() + " does not exist!");

                e.Cancel = true;
            }
            else
            {
                // Nothing in this class sets buttonOk.Enabled back to false after this.
                buttonOk.Enabled = true;
            }
        }

        /// <summary>
        /// Trimmed the same way as the validation check, so callers get the path that was tested.
        /// </summary>
        public string GetDefaultPath()
        {
            return textBoxDefaultPath.Text.Trim();
        }

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-owned parts, hence the null
            // check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonSetDefaultPath = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.textBoxDefaultPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(676, 285);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 41);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cance&l";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Enabled = false;
            this.buttonOk.Location = new System.Drawing.Point(585, 285);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 41);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "&Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonSetDefaultPath
            // 
            this.buttonSetDefaultPath.Location = new System.Drawing.Point(12, 117);
            this.buttonSetDefaultPath.Name = "buttonSetDefaultPath";
            this.buttonSetDefaultPath.Size = new System.Drawing.Size(166, 76);
            this.buttonSetDefaultPath.TabIndex = 2;
            this.buttonSetDefaultPath.Text = "Set Default TalneLiaTab Path";
            this.buttonSetDefaultPath.UseVisualStyleBackColor = true;
            this.buttonSetDefaultPath.Click += new System.EventHandler(this.buttonSetDefaultPath_Click);
            // 
            // textBoxDefaultPath
            // 
            this.textBoxDefaultPath.Location = new System.Drawing.Point(184, 141);
            this.textBoxDefaultPath.Name = "textBoxDefaultPath";
            this.textBoxDefaultPath.Size = new System.Drawing.Size(567, 26);
            this.textBoxDefaultPath.TabIndex = 5;
            this.textBoxDefaultPath.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxDefaultPath_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(164, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "Work with profile in:";
            // 
            // textBoxFile
            // 
            this.textBoxFile.Location = new System.Drawing.Point(184, 57);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.ReadOnly = true;
            this.textBoxFile.Size = new System.Drawing.Size(570, 26);
            this.textBoxFile.TabIndex = 7;
            // 
            // ProfileManagementForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(763, 350);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxDefaultPath);
            this.Controls.Add(this.buttonSetDefaultPath);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProfileManagementForm";
            this.ShowIcon = false;
            this.Text = "TalneliaTab";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

}
