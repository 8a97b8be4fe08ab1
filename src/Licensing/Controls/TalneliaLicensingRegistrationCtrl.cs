/*
 * Lets the user of an activated machine register, in one of two modes. If SetLicenseClient runs
 * before Load, the fields and the status come from that client, and Register sends the fields
 * through it and then re-reads the status. Otherwise, if Core is set by Load time, Load builds an
 * AutoRegistration from Core, ApiVersion, APIAddress, Key and Description and checks the
 * connection asynchronously. In that mode Register builds a registration DTO from the activation
 * on disk and the fields, then sends it. With neither a client nor Core, Register only disables
 * and re-enables its button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talnelia.Licensing.Classes;
using Talnelia.Licensing.Client;

namespace Talnelia.Licensing.Controls
{
    /// <summary>
    /// Registers the user of an activated machine with the licensing service. It works either
    /// through a licence client (SetLicenseClient) or, without one, through Core and the
    /// AutoRegistration steps at APIAddress.
    /// </summary>
    public class TalneliaLicensingRegistrationCtrl : UserControl
    {
        private LicenseClient client;
        private AutoRegistration autoRegistration;

        /// <summary>
        /// Passed to AutoRegistration at Load; SetLicenseClient overwrites it with the client's
        /// product description.
        /// </summary>
        public string Description { get; set; }
        public string ApiVersion { get; set; }
        public string Key { get; set; }
        public string APIAddress { get; set; }
        public LicenseCore Core { get; set; }
        /// <summary>
        /// Filled from AutoRegistration after each registration attempt in AutoRegistration mode.
        /// </summary>
        public DateTime ExpiryDate { get; set; }
        public bool RegistrationDataOnDiskIsValid { get; set; }
        public bool ActivationDataOnDiskIsValid { get; set; }
        public DateTime IntervalBase { get; set; }
        public bool IntervalIsCurrent { get; set; }
        /// <summary>
        /// Set at Load from the colour of the connection result.
        /// </summary>
        public bool ConnectedToServer { get; set; }
        /// <summary>
        /// The form the Close button closes when no close command is set.
        /// </summary>
        public Control TopLevelCtrl { get; set; }

        public TalneliaLicensingRegistrationCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the registration the client holds and its licence status.
        /// </summary>
        internal void SetLicenseClient(LicenseClient licenseClient)
        {
            client = licenseClient;
            Description = client.ProductDescription;
            // The null-conditional reads leave the boxes empty when the client holds no
            // registration.
            txtFirstName.Text = client.UserRegistrationData?.FirstName;
            txtLastName.Text = client.UserRegistrationData?.LastName;
            txtEmail.Text = client.UserRegistrationData?.Email;
            txtTitle.Text = client.UserRegistrationData?.Title;
            ShowStatus();
        }

        public void SetCloseCommand(EventHandler closeCommand)
        {
            // The default handler is removed, so the given command replaces it instead of also
            // closing TopLevelCtrl.
            cmdClose.Click -= cmdClose_Click;
            cmdClose.Click += closeCommand;
        }

        private void ShowStatus()
        {
            // Each licence status maps to one prompt; any status not listed, falls back to
            // ActivationIsMissing.
            var prompt = client.CurrentLicenseStatus switch
            {
                ControlStatus.LicenseStatus.IsRegisteredAndCurrent => ControlStatus.UserPrompt.ExistingRegistrationInfo,
                ControlStatus.LicenseStatus.IsRegisteredButExpired => ControlStatus.UserPrompt.LicenseHasExpired,
                ControlStatus.LicenseStatus.IntervalCheckRequired => ControlStatus.UserPrompt.IntervalSyncRequired,
                ControlStatus.LicenseStatus.InvalidActivationOnDisk => ControlStatus.UserPrompt.ActivationDataIsInvalidOnDisk,
                ControlStatus.LicenseStatus.InvalidActivationOnSystem => ControlStatus.UserPrompt.ActivationDataIsInvalidForSystem,
                ControlStatus.LicenseStatus.InvalidRegistrationOnDisk => ControlStatus.UserPrompt.RegistrationDataIsInvalidOnDisk,
                ControlStatus.LicenseStatus.InvalidRegistrationOnSystem => ControlStatus.UserPrompt.RegistrationDataIsInvalidForSystem,
                ControlStatus.LicenseStatus.NotRegistered => ControlStatus.UserPrompt.RegistrationDataNotReceived,
                _ => ControlStatus.UserPrompt.ActivationIsMissing
            };
            // Only a current registration is shown in black; for example, an expired licence gives
            // LicenseHasExpired, shown in dark red.
            ShowNotice(ControlStatus.UserPromptMessage(prompt, client), prompt == ControlStatus.UserPrompt.ExistingRegistrationInfo);
        }

        private void ShowNotice(string text, bool success)
        {
            txtNotice.ForeColor = success ? Color.Black : Color.DarkRed;
            txtNotice.Text = text;
        }

        private async void TalneliaLicensingRegistrationCtrl_Load(object sender, EventArgs e)
        {
            // With a client the control already shows its status, and without Core there is
            // nothing to build AutoRegistration from.
            if (client != null || Core == null) return;
            autoRegistration = new AutoRegistration(Core, ApiVersion, APIAddress, Key, Core.GetClient(APIAddress)) { Description = Description };
            autoRegistration.InitializeCoreProperties();
            ShowNotice(autoRegistration.StatusMessage, true);
            var connection = await autoRegistration.CheckConnectionAsync();
            // AutoRegistration signals success by returning Color.Black; any other colour, such as
            // DarkRed, counts as not connected.
            ConnectedToServer = connection.Item2 == Color.Black;
            ShowNotice(connection.Item1, ConnectedToServer);
        }

        private async void cmdRegister_Click(object sender, EventArgs e)
        {
            // Kept disabled across the await, so a second click cannot start a parallel
            // registration; the finally block re-enables it, even after the early return below.
            cmdRegister.Enabled = false;
            try
            {
                if (client != null)
                {
                    ShowNotice(ControlStatus.UserPromptMessage(ControlStatus.UserPrompt.Registering, client), true);
                    client.UpdateUserRegistration(txtFirstName.Text, txtLastName.Text, txtEmail.Text, txtTitle.Text);
                    // The status is re-read after the update, so ShowStatus shows the registration
                    // just sent.
                    client.SetLicenseStatus();
                    ShowStatus();
                }
                else if (autoRegistration != null)
                {
                    var activation = Core.GetActivationFromDisk();
                    if (activation == null)
                    {
                        // Without an activation there is nothing to build the DTO from, so nothing
                        // is sent.
                        ShowNotice(Core.UserPromptMessage(LicenseCoreBase.UserPrompt.ActivationIsMissing), false);
                        return;
                    }
                    var result = await autoRegistration.RegisterAsync(Core.CreateUserRegistrationDto(activation, txtFirstName.Text, txtLastName.Text, txtEmail.Text, txtTitle.Text));
                    ExpiryDate = autoRegistration.ExpiryDate;
                    ShowNotice(result.Item1, result.Item2 == Color.Black);
                }
            }
            catch (Exception ex)
            {
                // Catches failures from either mode, including exceptions from the awaited calls,
                // and shows them in red.
                ShowNotice(ex.Message, false);
            }
            finally
            {
                cmdRegister.Enabled = true;
            }
        }

        /// <summary>
        /// Closes TopLevelCtrl if it is set, otherwise the form that holds this control; if the
        /// target is not a Form, nothing happens.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            ((TopLevelCtrl ?? TopLevelControl) as Form)?.Close();
        }

        /// <summary>
        /// The four fields are placed 48 pixels apart, each box 18 pixels below its label. For
        /// example, i = 2 puts the Email label at y 251 and its box at y 269. They take tab indexes
        /// 0 to 3, ahead of Register at 4 and Close at 5.
        /// </summary>
        private void InitializeComponent()
        {
            this.banner = new TalneliaBanner();
            this.txtNotice = new TextBox();
            this.txtFirstName = new TextBox();
            this.txtLastName = new TextBox();
            this.txtEmail = new TextBox();
            this.txtTitle = new TextBox();
            this.cmdRegister = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            // banner
            this.banner.Dock = DockStyle.Top;
            this.banner.Name = "banner";
            // txtNotice
            this.txtNotice.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtNotice.BorderStyle = BorderStyle.None;
            this.txtNotice.Location = new Point(20, 55);
            this.txtNotice.Multiline = true;
            this.txtNotice.Name = "txtNotice";
            this.txtNotice.ReadOnly = true;
            this.txtNotice.Size = new Size(320, 90);
            this.txtNotice.TabStop = false;
            this.Controls.Add(this.banner);
            this.Controls.Add(this.txtNotice);
            // name, email and title fields, each under its label
            var fields = new[] { (this.txtFirstName, "First Name"), (this.txtLastName, "Last Name"), (this.txtEmail, "Email"), (this.txtTitle, "Title") };
            for (var i = 0; i < fields.Length; i++)
            {
                var (field, caption) = fields[i];
                this.Controls.Add(new Label { AutoSize = true, Location = new Point(20, 155 + i * 48), Text = caption });
                field.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                field.Location = new Point(20, 173 + i * 48);
                field.Name = "txt" + caption.Replace(" ", "");
                field.Size = new Size(320, 20);
                field.TabIndex = i;
                this.Controls.Add(field);
            }
            // cmdRegister
            this.cmdRegister.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdRegister.Location = new Point(144, 360);
            this.cmdRegister.Name = "cmdRegister";
            this.cmdRegister.Size = new Size(111, 25);
            this.cmdRegister.TabIndex = 4;
            this.cmdRegister.Text = "&Register Profile";
            this.cmdRegister.Click += new EventHandler(this.cmdRegister_Click);
            // cmdClose
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.Location = new Point(265, 360);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(75, 25);
            this.cmdClose.TabIndex = 5;
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // TalneliaLicensingRegistrationCtrl
            this.Controls.Add(this.cmdRegister);
            this.Controls.Add(this.cmdClose);
            this.Name = "TalneliaLicensingRegistrationCtrl";
            this.Size = new Size(364, 400);
            this.Load += new EventHandler(this.TalneliaLicensingRegistrationCtrl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TalneliaBanner banner;
        private TextBox txtNotice;
        /// <summary>
        /// Their Name values are built from the captions in InitializeComponent; for example,
        /// "First Name" becomes "txtFirstName".
        /// </summary>
        private TextBox txtFirstName;
        private TextBox txtLastName;
        private TextBox txtEmail;
        private TextBox txtTitle;
        private Button cmdRegister;
        private Button cmdClose;
    }
}
