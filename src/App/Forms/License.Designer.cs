using System;
using System.Drawing;
using System.Windows.Forms;
using Talnelia.App.Controls;

namespace Talnelia.App.Forms
{
  internal partial class License
  {
    private System.ComponentModel.IContainer components = null;
    public TalneliaLicensingRegistrationCtrl LicenseControl;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.LicenseControl = new TalneliaLicensingRegistrationCtrl();
      this.SuspendLayout();
      // 
      // LicenseControl
      // 
      this.LicenseControl.ActivationDataOnDiskIsValid = false;
      this.LicenseControl.APIAddress = null;
      this.LicenseControl.ApiVersion = null;
      this.LicenseControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.LicenseControl.ConnectedToServer = false;
      this.LicenseControl.Description = null;
      this.LicenseControl.Dock = DockStyle.Fill;
      this.LicenseControl.ExpiryDate = new DateTime(0L);
      this.LicenseControl.IntervalBase = new DateTime(0L);
      this.LicenseControl.IntervalIsCurrent = false;
      this.LicenseControl.Key = null;
      this.LicenseControl.Location = new Point(0, 0);
      this.LicenseControl.Margin = new Padding(4);
      this.LicenseControl.Name = "LicenseControl";
      this.LicenseControl.RegistrationDataOnDiskIsValid = false;
      this.LicenseControl.Size = new Size(364, 411);
      this.LicenseControl.TabIndex = 0;
      this.LicenseControl.TopLevelCtrl = null;
      // 
      // License
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(364, 411);
      this.Controls.Add(this.LicenseControl);
      this.MaximizeBox = false;
      this.MaximumSize = new Size(380, 450);
      this.MinimizeBox = false;
      this.MinimumSize = new Size(380, 450);
      this.Name = "License";
      this.ShowIcon = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "License";
      this.ResumeLayout(false);
    }
  }
}
