/*
 * Fixed-size dialog that hosts the registration control and passes it the product description,
 * public key, API address and version, and the shared LicenseCore.
 */
using System;
using System.Windows.Forms;

namespace Talnelia.Licensing.Forms
{
    internal partial class License : Form
    {
        public License(string description, string publicKey, LicenseCore core, string apiServer = "https://license-server.example/", string apiVersion = "2")
        {
            // Must run first, because the designer code creates LicenseControl and sets these
            // properties to null. The assignments below then replace those designer defaults.
            InitializeComponent();
            LicenseControl.APIAddress = apiServer;
            LicenseControl.ApiVersion = apiVersion;
            LicenseControl.Description = description;
            LicenseControl.Key = publicKey;
            LicenseControl.Core = core;
        }
    }


    partial class License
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
            // The components container is disposed only on an explicit dispose; base.Dispose still
            // runs in every case.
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
            this.LicenseControl = new Talnelia.Licensing.Controls.TalneliaLicensingRegistrationCtrl();
            this.SuspendLayout();
             // 
             // LicenseControl
             // 
            this.LicenseControl.ActivationDataOnDiskIsValid = false;
            this.LicenseControl.APIAddress = null;
            this.LicenseControl.ApiVersion = null;
            this.LicenseControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LicenseControl.ConnectedToServer = false;
            this.LicenseControl.Description = null;
            this.LicenseControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LicenseControl.ExpiryDate = new System.DateTime(((long)(0)));
            this.LicenseControl.IntervalBase = new System.DateTime(((long)(0)));
            this.LicenseControl.IntervalIsCurrent = false;
            this.LicenseControl.Key = null;
            this.LicenseControl.Location = new System.Drawing.Point(0, 0);
            this.LicenseControl.Margin = new System.Windows.Forms.Padding(4);
            this.LicenseControl.Name = "LicenseControl";
            this.LicenseControl.RegistrationDataOnDiskIsValid = false;
            this.LicenseControl.Size = new System.Drawing.Size(364, 411);
            this.LicenseControl.TabIndex = 0;
            this.LicenseControl.TopLevelCtrl = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 411);
            this.Controls.Add(this.LicenseControl);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(380, 450);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(380, 450);
            this.Name = "License";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TALNELIA Licensing";
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Created in InitializeComponent. It stays null until that runs, so code in the
        /// constructor can use it only after that call.
        /// </summary>
        public Controls.TalneliaLicensingRegistrationCtrl LicenseControl;
    }
}
