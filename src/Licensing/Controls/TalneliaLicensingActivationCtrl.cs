/*
 * Creates a licence client and shows the state of this machine's activation.
 * InitializeLicenseClient builds the client from ApiAddress and ApiVersion, fills the key box from
 * it and reports whether the server answers. It must run before either button is used, because
 * both click handlers call the client it creates. Activate sends the trimmed key along with a
 * product-id check, and Return gives back the machine's activation. Every step and outcome is
 * written to the one notice box: black text for progress or success, dark red for failures.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talnelia.Licensing.Client;

namespace Talnelia.Licensing.Controls
{
    /// <summary>
    /// Activates this machine with a licence key, or returns its activation, through a licence
    /// client for the licensing API at ApiAddress.
    /// </summary>
    internal class TalneliaLicensingActivationCtrl : UserControl
    {
        private LicenseClient client;

        public string ApiAddress { get; set; }

        public int ApiVersion { get; set; }

        /// <summary>
        /// Product ids the licence key must belong to; empty accepts any product.
        /// </summary>
        public int[] RequiredProductId { get; set; }

        public TalneliaLicensingActivationCtrl()
        {
            InitializeComponent();
            // Starts empty, so the check in cmdActivateLicense_Click accepts any product until a
            // caller sets ids.
            RequiredProductId = new int[] { };
        }

        /// <summary>
        /// Creates the client, reads the activation on disk and tests the connection to the server.
        /// </summary>
        public void InitializeLicenseClient()
        {
            client = (LicenseClient)Startup.CreateLicenseClient(null, ApiAddress, ApiVersion);
            // The status is set before the key box is filled, so the box shows client.LicenseKey
            // as it stands after this call.
            client.SetLicenseStatus();
            txtBoxLicenseKey.Text = client.LicenseKey;
            // Shown first, and painted by the DoEvents in ShowNotice before the connection test,
            // which can take a while.
            ShowNotice(ControlStatus.UserPrompt.Connecting);
            ShowNotice(client.TestConnectionToLicenseServer(false) ? ControlStatus.UserPrompt.ConnectionSucceededActivation : ControlStatus.UserPrompt.ConnectionFailed);
        }

        public void SetCloseCommand(EventHandler closeCommand)
        {
            // Close has no handler of its own in this control, so the button does nothing until a
            // command is added here.
            cmdClose.Click += closeCommand;
        }

        private void ShowNotice(ControlStatus.UserPrompt prompt)
        {
            // Only these six prompts count as success and are shown in black; any other prompt,
            // such as ConnectionFailed or ActivationInvalidProductId, is shown in dark red.
            var success = new[] { ControlStatus.UserPrompt.Activating, ControlStatus.UserPrompt.ActivationSucceeded, ControlStatus.UserPrompt.Connecting,
                ControlStatus.UserPrompt.ConnectionSucceededActivation, ControlStatus.UserPrompt.Deactivating, ControlStatus.UserPrompt.DeactivationSucceeded }.Contains(prompt);
            ShowNotice(ControlStatus.UserPromptMessage(prompt, client), success);
        }

        private void ShowNotice(string text, bool success)
        {
            txtNotice.ForeColor = success ? Color.Black : Color.DarkRed;
            txtNotice.Text = text;
            // Lets the notice repaint before the caller goes on to a blocking request.
            Application.DoEvents();
        }

        private void cmdActivateLicense_Click(object sender, EventArgs e)
        {
            ShowNotice(ControlStatus.UserPrompt.Activating);
            try
            {
                client.UpdateMachineActivation(txtBoxLicenseKey.Text.Trim(), licenseDto =>
                {
                    // For example, with RequiredProductId {3, 7} and a licence for product 5, this
                    // throws with the invalid-product message, and the catch below shows that
                    // message in red.
                    if (RequiredProductId.Any() && !RequiredProductId.Contains(licenseDto.License.ProductId))
                        throw new InvalidOperationException(ControlStatus.UserPromptMessage(ControlStatus.UserPrompt.ActivationInvalidProductId, client));
                }, out var serverResponse);
                // A null server response means success; any response text is shown as a failure.
                if (serverResponse == null) ShowNotice(ControlStatus.UserPrompt.ActivationSucceeded);
                else ShowNotice(serverResponse, false);
            }
            catch (Exception ex)
            {
                ShowNotice(ex.Message, false);
            }
        }

        private void cmdReturnActivation_Click(object sender, EventArgs e)
        {
            ShowNotice(ControlStatus.UserPrompt.Deactivating);
            try
            {
                client.ReturnMachineActivation();
                ShowNotice(ControlStatus.UserPrompt.DeactivationSucceeded);
            }
            catch (Exception ex)
            {
                // The fixed failure message comes first, then the exception's own message on the
                // next line.
                ShowNotice(ControlStatus.UserPromptMessage(ControlStatus.UserPrompt.DeactivationFailed, client) + Environment.NewLine + ex.Message, false);
            }
        }

        private void InitializeComponent()
        {
            this.banner = new TalneliaBanner();
            this.txtNotice = new TextBox();
            this.lblLicenseKey = new Label();
            this.txtBoxLicenseKey = new TextBox();
            this.cmdActivateLicense = new Button();
            this.cmdReturnActivation = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            // banner
            this.banner.Dock = DockStyle.Top;
            this.banner.Name = "banner";
            // txtNotice
            this.txtNotice.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtNotice.BorderStyle = BorderStyle.None;
            this.txtNotice.Location = new Point(35, 60);
            this.txtNotice.Multiline = true;
            this.txtNotice.Name = "txtNotice";
            this.txtNotice.ReadOnly = true;
            this.txtNotice.Size = new Size(472, 70);
            this.txtNotice.TabStop = false;
            // lblLicenseKey
            this.lblLicenseKey.AutoSize = true;
            this.lblLicenseKey.Location = new Point(32, 137);
            this.lblLicenseKey.Name = "lblLicenseKey";
            this.lblLicenseKey.Text = "License Key";
            // txtBoxLicenseKey
            this.txtBoxLicenseKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtBoxLicenseKey.Location = new Point(36, 159);
            this.txtBoxLicenseKey.Name = "txtBoxLicenseKey";
            this.txtBoxLicenseKey.Size = new Size(471, 21);
            this.txtBoxLicenseKey.TabIndex = 0;
            // cmdReturnActivation
            this.cmdReturnActivation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdReturnActivation.Location = new Point(36, 198);
            this.cmdReturnActivation.Name = "cmdReturnActivation";
            this.cmdReturnActivation.Size = new Size(130, 25);
            this.cmdReturnActivation.TabIndex = 3;
            this.cmdReturnActivation.Text = "&Return Activation";
            this.cmdReturnActivation.Click += new EventHandler(this.cmdReturnActivation_Click);
            // cmdClose
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.Location = new Point(315, 198);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(75, 25);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "&Close";
            // cmdActivateLicense
            this.cmdActivateLicense.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdActivateLicense.Location = new Point(396, 198);
            this.cmdActivateLicense.Name = "cmdActivateLicense";
            this.cmdActivateLicense.Size = new Size(111, 25);
            this.cmdActivateLicense.TabIndex = 1;
            this.cmdActivateLicense.Text = "&Activate License";
            this.cmdActivateLicense.Click += new EventHandler(this.cmdActivateLicense_Click);
            // TalneliaLicensingActivationCtrl
            this.Controls.Add(this.banner);
            this.Controls.Add(this.txtNotice);
            this.Controls.Add(this.lblLicenseKey);
            this.Controls.Add(this.txtBoxLicenseKey);
            this.Controls.Add(this.cmdReturnActivation);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdActivateLicense);
            this.Name = "TalneliaLicensingActivationCtrl";
            this.Size = new Size(536, 245);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TalneliaBanner banner;
        private TextBox txtNotice;
        private Label lblLicenseKey;
        private TextBox txtBoxLicenseKey;
        private Button cmdActivateLicense;
        private Button cmdReturnActivation;
        private Button cmdClose;
    }
}
