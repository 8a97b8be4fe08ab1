/*
 * A dialog that hosts the registration control for an existing LicenseClient. It passes the client
 * to the control and gives the control a callback that closes this form.
 */
using System;
using System.Windows.Forms;
using Talnelia.Licensing.Client;

namespace Talnelia.Licensing.Forms
{
    class UserRegistrationForm : Form
    {
        // windows forms designer backfield system use only
        private System.ComponentModel.IContainer components;

        public UserRegistrationForm(LicenseClient client)
        {
            InitializeComponent();
            // Sets the client before the close command, right after the designer has built the
            // control.
            LicenseControl.SetLicenseClient(client);
            LicenseControl.SetCloseCommand(new EventHandler((s, e) => Close()));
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
            this.LicenseControl = new Talnelia.Licensing.Controls.TalneliaLicensingRegistrationCtrl();
            this.SuspendLayout();
            // LicenseControl
            this.LicenseControl.AllowDrop = true;
            this.LicenseControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.LicenseControl.Dock = DockStyle.Fill;
            this.LicenseControl.Location = new System.Drawing.Point(0, 0);
            this.LicenseControl.Margin = new Padding(4);
            this.LicenseControl.Name = "LicenseControl";
            this.LicenseControl.Size = new System.Drawing.Size(434, 492);
            this.LicenseControl.TabIndex = 0;
            // UserLicenseForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 492);
            this.Controls.Add(this.LicenseControl);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 575);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 530);
            this.Name = "UserLicenseForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Software Registration";
            this.ResumeLayout(false);
        }

        public Controls.TalneliaLicensingRegistrationCtrl LicenseControl;
    }
}
