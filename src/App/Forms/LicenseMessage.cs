/*
 * Shows a license dialog whose constructor stores a description and message that the Load handler
 * later copies into labels.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Talnelia.App.Forms
{
  internal partial class LicenseMessage : Form
  {
    public LicenseMessage(string description, string message)
    {
      InitializeComponent();
      Description = description;
      Message = message;

    }

    public string Description { get; set; }
    public string Message { get; set; }

    /// <summary>
    /// Property changes made before showing still reach the labels.
    /// </summary>
    private void LicenseMessage_Load(object sender, EventArgs e)
    {
      lblProductDescription.Text = Description;
      lblExpiryMessage.Text = Message;
    }
  }
}
