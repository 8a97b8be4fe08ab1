using System;
using System.Drawing;
using System.Windows.Forms;
using Talnelia.App.Controls;

namespace Talnelia.App.Forms
{
  internal partial class LicenseMessage
  {
    private System.ComponentModel.IContainer components = null;
    private WebBrowser webBrowser1;
    private TalneliaBanner talneliaBanner1;
    private Button cmdClose;
    private Label lblProductDescription;
    private Label lblExpiryMessage;
    private Label lblContactTalnelia;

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
      this.webBrowser1 = new WebBrowser();
      this.cmdClose = new Button();
      this.lblProductDescription = new Label();
      this.lblExpiryMessage = new Label();
      this.lblContactTalnelia = new Label();
      this.talneliaBanner1 = new TalneliaBanner();
      this.SuspendLayout();
      // 
      // webBrowser1
      // 
      this.webBrowser1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.webBrowser1.Location = new Point(1, 147);
      this.webBrowser1.MinimumSize = new Size(20, 20);
      this.webBrowser1.Name = "webBrowser1";
      this.webBrowser1.Size = new Size(718, 306);
      this.webBrowser1.TabIndex = 0;
      this.webBrowser1.Url = new Uri("https://www.talnelia.example/", UriKind.Absolute);
      // 
      // cmdClose
      // 
      this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.cmdClose.DialogResult = DialogResult.Cancel;
      this.cmdClose.Location = new Point(636, 471);
      this.cmdClose.Name = "cmdClose";
      this.cmdClose.Size = new Size(75, 23);
      this.cmdClose.TabIndex = 2;
      this.cmdClose.Text = "Close";
      this.cmdClose.UseVisualStyleBackColor = true;
      // 
      // lblProductDescription
      // 
      this.lblProductDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.lblProductDescription.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.lblProductDescription.Location = new Point(12, 50);
      this.lblProductDescription.Name = "lblProductDescription";
      this.lblProductDescription.Size = new Size(707, 23);
      this.lblProductDescription.TabIndex = 3;
      this.lblProductDescription.Text = "Product Description";
      // 
      // lblExpiryMessage
      // 
      this.lblExpiryMessage.AutoSize = true;
      this.lblExpiryMessage.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.lblExpiryMessage.Location = new Point(13, 82);
      this.lblExpiryMessage.Name = "lblExpiryMessage";
      this.lblExpiryMessage.Size = new Size(0, 16);
      this.lblExpiryMessage.TabIndex = 4;
      // 
      // lblContactTalnelia
      // 
      this.lblContactTalnelia.AutoSize = true;
      this.lblContactTalnelia.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.lblContactTalnelia.Location = new Point(16, 112);
      this.lblContactTalnelia.Name = "lblContactTalnelia";
      this.lblContactTalnelia.Size = new Size(363, 16);
      this.lblContactTalnelia.TabIndex = 5;
      this.lblContactTalnelia.Text = "Please contact us for a new license or extension";
      // 
      // talneliaBanner1
      // 
      this.talneliaBanner1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.talneliaBanner1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.talneliaBanner1.BackgroundImageLayout = ImageLayout.Center;
      this.talneliaBanner1.Location = new Point(1, -1);
      this.talneliaBanner1.Margin = new Padding(2);
      this.talneliaBanner1.Name = "talneliaBanner1";
      this.talneliaBanner1.Size = new Size(718, 40);
      this.talneliaBanner1.TabIndex = 1;
      // 
      // LicenseMessage
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(723, 506);
      this.Controls.Add(this.lblContactTalnelia);
      this.Controls.Add(this.lblExpiryMessage);
      this.Controls.Add(this.lblProductDescription);
      this.Controls.Add(this.cmdClose);
      this.Controls.Add(this.talneliaBanner1);
      this.Controls.Add(this.webBrowser1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LicenseMessage";
      this.ShowIcon = false;
      this.Text = "License";
      this.Load += new EventHandler(this.LicenseMessage_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
