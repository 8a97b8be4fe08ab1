/*
 * A fixed-size dialog that hosts the activation control. The constructor copies the server
 * address, API version and required product ids onto the control, then starts its license client.
 * It hands the control a callback that closes this form.
 */
using System;
using System.Windows.Forms;

namespace Talnelia.Licensing.Forms
{
    class MachineActivation : Form
    {
        // windows forms designer backfield system use only
        private System.ComponentModel.IContainer components;

        public MachineActivation(string apiAddress, int apiVersion, int[] requiredProductId)
        {
            InitializeComponent();
            talneliaLicensingActivationCtrl1.ApiAddress = apiAddress;
            talneliaLicensingActivationCtrl1.ApiVersion = apiVersion;
            // A null id list becomes an empty array, so the control always receives an array.
            talneliaLicensingActivationCtrl1.RequiredProductId = requiredProductId ?? new int[] { };
            // Runs only after the address, version and ids are assigned, so the client is built
            // from the caller's values and not the designer defaults.
            talneliaLicensingActivationCtrl1.InitializeLicenseClient();
            // Lets the embedded control close its host window.
            talneliaLicensingActivationCtrl1.SetCloseCommand(new EventHandler((s, e) => Close()));
        }

        // clean up any resources being used
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        // windows form designer generated code
        private void InitializeComponent()
        {
            this.talneliaLicensingActivationCtrl1 = new Talnelia.Licensing.Controls.TalneliaLicensingActivationCtrl();
            this.SuspendLayout();
            // talneliaLicensingActivationCtrl1
            this.talneliaLicensingActivationCtrl1.ApiAddress = "";
            this.talneliaLicensingActivationCtrl1.ApiVersion = 2;
            this.talneliaLicensingActivationCtrl1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.talneliaLicensingActivationCtrl1.BackgroundImageLayout = ImageLayout.None;
            this.talneliaLicensingActivationCtrl1.Cursor = Cursors.Default;
            this.talneliaLicensingActivationCtrl1.Dock = DockStyle.Fill;
            this.talneliaLicensingActivationCtrl1.Location = new System.Drawing.Point(0, 0);
            this.talneliaLicensingActivationCtrl1.Margin = new Padding(4);
            this.talneliaLicensingActivationCtrl1.Name = "talneliaLicensingActivationCtrl1";
            this.talneliaLicensingActivationCtrl1.RequiredProductId = new int[] {};
            this.talneliaLicensingActivationCtrl1.Size = new System.Drawing.Size(539, 262);
            this.talneliaLicensingActivationCtrl1.TabIndex = 2;
            // MachineActivation
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 262);
            this.Controls.Add(this.talneliaLicensingActivationCtrl1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(555, 300);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(555, 300);
            this.Name = "MachineActivation";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Software Activation";
            this.ResumeLayout(false);
        }

        public Controls.TalneliaLicensingActivationCtrl talneliaLicensingActivationCtrl1;
    }
}
