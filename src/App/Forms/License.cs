/*
 * Places the licensing registration control in a fixed-size dialog and hands it the server
 * address, API version, description, public key and core object.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Talnelia.App.Forms;
using Talnelia.Licensing;
using Talnelia.App.Licensing.Classes;

namespace Talnelia.App.Forms
{
  internal partial class License : Form
  {
    public License(string description, string publicKey, LicenseCore core, 
                        string apiServer  = "https://licensing.talnelia.example/", string apiVersion = "1", bool getCustomData = false)
    {
      InitializeComponent();
      LicenseControl.APIAddress = apiServer;
      LicenseControl.ApiVersion = apiVersion;
      LicenseControl.Description = description;
      LicenseControl.Key = publicKey;
      LicenseControl.Core = core;

      // Runs after Core is assigned; a null core throws here.
      LicenseControl.Core.GetCustomData = getCustomData;
    }


  }
}
