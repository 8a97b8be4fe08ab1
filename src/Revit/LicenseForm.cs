/*
 * Shows the licensing registration control under a banner strip; the control gets a new license
 * core whose status starts unset.
 */
using System;
using System.Windows.Forms;

namespace Talnelia.Revit
{
    public class LicenseForm :Form
    {
        private Talnelia.App.Controls.TalneliaBanner talneliaBanner1;
        private System.ComponentModel.IContainer components = null;

        public LicenseForm()
        {
            InitializeComponent();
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
            Talnelia.Licensing.LicenseCore licenseCore1 = new Talnelia.Licensing.LicenseCore();
            this.LicenseControl = new Talnelia.App.Controls.TalneliaLicensingRegistrationCtrl();
            this.talneliaBanner1 = new Talnelia.App.Controls.TalneliaBanner();
            this.SuspendLayout();
            // 
            // LicenseControl
            // 
            this.LicenseControl.ActivationDataOnDiskIsValid = false;
            this.LicenseControl.APIAddress = "https://licensing.example/api/";
            this.LicenseControl.ApiVersion = "1.2.3.4";
            this.LicenseControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LicenseControl.ConnectedToServer = false;
            licenseCore1.ActivationDataOnDiskIsValid = false;
            licenseCore1.ActivationDto = null;
            licenseCore1.ActivationIsValidOnThisSystem = false;
            licenseCore1.APIAddress = null;
            licenseCore1.Client = null;
            licenseCore1.CurrentControlState = Talnelia.Licensing.LicenseCore.ControlState.Error;
            licenseCore1.CurrentLicenseStatus = Talnelia.Licensing.LicenseCore.LicenseStatus.NotSet;
            licenseCore1.CustomData = null;
            licenseCore1.ExpiryDate = new System.DateTime(((long)(0)));
            licenseCore1.Key = null;
            licenseCore1.ProductDescription = null;
            licenseCore1.RegistrationDataOnDiskIsValid = false;
            licenseCore1.RegistrationDto = null;
            licenseCore1.RegistrationIsValidOnThisSystem = false;
            this.LicenseControl.Core = licenseCore1;
            this.LicenseControl.Description = "PRODUCT_DESCRIPTION";
            this.LicenseControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LicenseControl.ExpiryDate = new System.DateTime(((long)(0)));
            this.LicenseControl.IntervalBase = new System.DateTime(((long)(0)));
            this.LicenseControl.IntervalIsCurrent = false;
            this.LicenseControl.Key = "YOUR_PRODUCT_KEY";
            this.LicenseControl.Location = new System.Drawing.Point(0, 0);
            this.LicenseControl.Margin = new System.Windows.Forms.Padding(4);
            this.LicenseControl.Name = "LicenseControl";
            this.LicenseControl.RegistrationDataOnDiskIsValid = false;
            this.LicenseControl.Size = new System.Drawing.Size(572, 504);
            this.LicenseControl.TabIndex = 0;
            // 
            // talneliaBanner1
            // 
            this.talneliaBanner1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.talneliaBanner1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.talneliaBanner1.Dock = System.Windows.Forms.DockStyle.Top;
            this.talneliaBanner1.Location = new System.Drawing.Point(0, 0);
            this.talneliaBanner1.Margin = new System.Windows.Forms.Padding(2);
            this.talneliaBanner1.Name = "talneliaBanner1";
            this.talneliaBanner1.Size = new System.Drawing.Size(572, 40);
            this.talneliaBanner1.TabIndex = 1;
            // 
            // LicenseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 504);
            this.Controls.Add(this.talneliaBanner1);
            this.Controls.Add(this.LicenseControl);
            this.Name = "LicenseForm";
            this.Text = "LicenseForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Public field, created and set up in InitializeComponent.
        /// </summary>
        public Talnelia.App.Controls.TalneliaLicensingRegistrationCtrl LicenseControl;
    }
}
