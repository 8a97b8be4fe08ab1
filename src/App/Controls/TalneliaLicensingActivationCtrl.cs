/*
 * A Windows Forms user control that walks a user through activating a license key against a remote
 * HTTP licensing API. Init creates a LicenseCore, builds its HTTP client from ApiAddress and pings
 * the service. When exactly one product id is required, a successful ping also pre-fills the key
 * box from activation data read from disk. Activation makes two blocking calls: a GET for the
 * key's license data, then a POST of a machine activation record whose reply is saved to disk.
 * Each notice update drives SetControlState, which derives button, textbox and progress-bar states
 * from Core.CurrentControlState, and destroying the control's handle ends the process.
 */
using Talnelia.Licensing;
using Talnelia.Licensing.DTO;
using Talnelia.Util;

using System;
using System.ComponentModel;
using System.DirectoryServices.ActiveDirectory;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace Talnelia.App.Controls
{
    /// <summary>
    /// Init must run before AutoRegisterLicenseKey or any handler that touches Core, because Core
    /// is only created there; the Load handler calls it.
    /// </summary>
    internal class TalneliaLicensingActivationCtrl : UserControl
    {
        /// <summary>
        /// Backing field; it is only set to true in SetControlState and reset to false by Init.
        /// </summary>
        private bool _successfullyRegisteredAtLeastOne;

        [Category("Licensing")]
        [Description("API Version")]
        [Browsable(true)]
        public string ApiVersion { get; set; }

        [Category("Licensing")]
        [Description("The Base-Web Address of the Licensing-Service API")]
        [Browsable(true)]
        public string ApiAddress { get; set; }

        /// <summary>
        /// An empty array accepts any product in RegisterApplication, and exactly one id switches
        /// CheckConnection to the product-specific pingStatus endpoint. With two or more ids, the
        /// plain ping is used and only the membership check applies.
        /// </summary>
        [Browsable(true), Category("Licensing")]
        [Description("Licensing service Product Id(s) the provided license key must be registered to.")]
        public int[] RequiredProductId { get; set; }

        public bool SuccessfullyRegisteredAtLeastOne
        {
            get => _successfullyRegisteredAtLeastOne;
            private set
            {
                // PropertyChanged is raised only on an actual transition, so repeated Success
                // states notify subscribers once.
                if (value != _successfullyRegisteredAtLeastOne)
                {
                    _successfullyRegisteredAtLeastOne = value;
                    OnPropertyChanged();
                }
            }
        }

        #region UserControl

        public TalneliaLicensingActivationCtrl()
        {
            InitializeComponent();

            // An empty array rather than null lets CheckConnection read Length and
            // RegisterApplication call Any without a null check when the host never sets the
            // property.
            RequiredProductId = new int[] { };
        }

        private void TalneliaLicensingCtrl_Load(object sender, EventArgs e) => Init();

        #endregion UserControl

        #region Methods

        /// <summary>
        /// Resets the success flag and creates a fresh LicenseCore from Description, which is null
        /// on the first call and holds the product name after a successful RegisterApplication.
        /// With an empty ApiAddress no client is built and no ping runs. Any exception is
        /// swallowed, leaving the Connecting notice in place.
        /// </summary>
        public void Init()
        {
            SuccessfullyRegisteredAtLeastOne = false;
            Core = new LicenseCore(Description);

            UpdateNoticeText(LicenseCore.UserPrompt.Connecting);
            try
            {
                if (!string.IsNullOrEmpty(ApiAddress))
                {
                    Core.Client = Core.GetClient(ApiAddress);
                    // A speed of 1 ms per marquee update keeps the bar animating whenever
                    // SetControlState shows it.
                    progBarConnecting.MarqueeAnimationSpeed = 1;
                    CheckConnection();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Does nothing while the service is unreachable (TryConnectionAgain). Otherwise it puts
        /// the key in the box and runs the same path as clicking Activate; the null event args are
        /// never read.
        /// </summary>
        public void AutoRegisterLicenseKey(string licenseKey)
        {
            if (Core.CurrentControlState != LicenseCore.ControlState.TryConnectionAgain)
            {
                txtBoxLicenseKey.Text = licenseKey;
                this.cmdActivateLicense_Click(this.cmdActivateLicense, null);
            }
        }

        /// <summary>
        /// Sets the visibillity of some control items which are also present in the license dialog window, to prevent use when a license key is not activated.
        /// To be called by the main Talnelia App
        /// </summary>
        /// <param name="show"></param>
        public void ShowApplicationControls(bool show)
        {
            this.label1.Visible = show;
            this.btnClose.Visible = show;
        }

        /// <summary>
        /// I/O failures are ignored, so the caller gets no signal when the file is not written.
        /// </summary>
        public void OutputCurrentStatusToFile(string file)
        {
            try
            {
                File.WriteAllText(file, txtInternetNotice.Text);
            }
            catch
            {
                // ignored
            }
        }

        #endregion Methods

        #region Private Instances

        /// <summary>
        /// Created by Init; it holds the HTTP client, the current control state and the prompt
        /// texts used below.
        /// </summary>
        private LicenseCore Core { get; set; }
        /// <summary>
        /// Passed to LicenseCore on construction and replaced with the product name after a
        /// successful license lookup.
        /// </summary>
        private string Description { get; set; }
        /// <summary>
        /// The trimmed key captured on Activate, used both in the lookup URL and in the activation
        /// record.
        /// </summary>
        private string LicenseKey { get; set; }

        #endregion Private Instances

        #region UserControl Helper Methods

        private void UpdateNoticeText(string text)
        {
            txtInternetNotice.Text = text;
        }

        /// <summary>
        /// Black is used for the four progress or success prompts and dark red for all others; for
        /// example, ConnectionFailed shows in dark red. The colour and control state are applied
        /// before the text, and setting the text raises TextChanged, which applies the state again.
        /// </summary>
        private void UpdateNoticeText(LicenseCore.UserPrompt status)
        {
            SetTextAndControls(new[] { LicenseCore.UserPrompt.Activating,
                                       LicenseCore.UserPrompt.ActivationSucceeded,
                                       LicenseCore.UserPrompt.Connecting,
                                       LicenseCore.UserPrompt.ConnectionSucceededActivation }.Contains(status)
                ? Color.Black
                : Color.DarkRed);

            UpdateNoticeText(Core.UserPromptMessage(status));
        }

        private void txtInternetNotice_TextChanged(object sender, EventArgs e)
        {
            // Recomputes the control state on every notice change, and DoEvents repaints the form
            // while the blocking HTTP calls hold the UI thread.
            SetControlState();
            Application.DoEvents();
        }

        private void txtBoxLicenseKey_TextChanged(object sender, EventArgs e)
        {
            // Only an empty string disables the button, so whitespace-only input still enables it
            // even though the key is trimmed on click.
            cmdActivateLicense.Enabled = txtBoxLicenseKey.Text != "";
        }

        private void cmdActivateLicense_Click(object sender, EventArgs e)
        {
            // Disabling first stops a second activation from starting. SetControlState re-enables
            // the button only in the Error state.
            LicenseKey = txtBoxLicenseKey.Text.Trim();
            cmdActivateLicense.Enabled = false;
            RegisterApplication();
        }

        /// <summary>
        /// The retry path shown after a failed ping locks the key box and shows the progress bar
        /// before pinging again.
        /// </summary>
        private void cmdConnect_Click(object sender, EventArgs e)
        {
            cmdConnect.Enabled = false;
            progBarConnecting.Visible = true;
            txtBoxLicenseKey.Enabled = false;

            UpdateNoticeText(LicenseCore.UserPrompt.Connecting);
            CheckConnection();
        }

        /// <summary>
        /// Return anywhere in the control triggers Activate; PerformClick has no effect while that
        /// button is disabled. Returning true marks the key as handled, so base processing is
        /// skipped.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                cmdActivateLicense.PerformClick();

                // hack to prevent default action of button on next 'focus' of dialog
                lblLicenseKey.Focus();

                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Ends the whole process rather than just this control: exit code 0 once any
            // activation reached Success, otherwise 1.
            Environment.Exit(SuccessfullyRegisteredAtLeastOne ? 0 : 1);
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // The as-cast yields null when the top-level control is not a Form, so nothing is
                // closed in that case.
                if (TopLevelControl != null)
                {
                    (TopLevelControl as Form)?.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Online API
        //  ->  Main operation API

        private void CheckConnection()
        {
            try
            {
                // By default this uses the plain ping with a no-op callback. With
                // RequiredProductId {7}, the URL becomes "api/licensing/pingStatus/7" and
                // PingStatusCheck receives the reply.
                var requestUrl = "api/licensing/ping/";
                Action<string> callback = (string responseText) => { };

                var singleProductId = RequiredProductId.Length == 1;
                if (singleProductId)
                {
                    requestUrl = "api/licensing/pingStatus/" + RequiredProductId[0];
                    callback = PingStatusCheck;
                }

                // Blocks the UI thread until the reply arrives; the relative URL is resolved
                // against the client built from ApiAddress.
                HttpResponseMessage response = Core.Client.GetAsync(requestUrl).Result;
                if (response.IsSuccessStatusCode)
                {
                    var rspText = response.Content.ReadAsStringAsync().Result;
                    string responseText = Core.DeserializeFromJson<string>(rspText);        //  {Response} in this case is a json serialized string (and not just text), so deserialize it
                    // A null or empty deserialized string counts as a failed connection even when
                    // the HTTP status was a success.
                    if (!String.IsNullOrEmpty(responseText))
                    {
                        UpdateNoticeText(LicenseCore.UserPrompt.ConnectionSucceededActivation);
                        callback(responseText);
                    }
                    else
                    {
                        UpdateNoticeText(LicenseCore.UserPrompt.ConnectionFailed);
                    }
                }
                else
                {
                    // A non-success reply is reported as an invalid product id in the
                    // single-product case; otherwise the reason phrase is formatted by Core.
                    if (singleProductId) UpdateNoticeText(LicenseCore.UserPrompt.ActivationInvalidProductId);
                    else UpdateNoticeText(Core.DisplayExceptionMessage(response.ReasonPhrase));
                }
            }
            catch (HttpRequestException)
            {
                // Other exceptions are swallowed, leaving the Connecting notice and its control
                // state unchanged.
                UpdateNoticeText(LicenseCore.UserPrompt.ConnectionFailed);
            }
            catch (InvalidOperationException)
            {

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Looks up the key's license, records the product name, builds a machine activation
        /// record, checks the product id and posts it. Only HttpRequestException is caught, so
        /// other failures propagate to the click handler, and a null license model leaves the
        /// Activating notice in place.
        /// </summary>
        private void RegisterApplication()
        {
            try
            {
                UpdateNoticeText(LicenseCore.UserPrompt.Activating);
                // The key is placed into the URL path exactly as trimmed from the text box.
                var requestRegistrationProcess = $"api/licensing/activation/{LicenseKey}";
                HttpResponseMessage response = Core.Client.GetAsync(requestRegistrationProcess).Result;
                if (response.IsSuccessStatusCode)
                {
                    var responseText = response.Content.ReadAsStringAsync().Result;
                    LicenseDto model = Core.DeserializeFromJson<LicenseDto>(responseText);
                    if (model != null)
                    {
                        Core.ProductDescription = model.ProductName;
                        Description = Core.ProductDescription;
                        Core.MachineDataHashString = Core.GetSystemData("HashString");
                        // GetComputerDomain throws on a machine that is not joined to a domain, so
                        // the WORKGROUP fallback stays and the exception is ignored.
                        var DomainName = "WORKGROUP";
                        try
                        {
                            var computerDomain = Domain.GetComputerDomain();
                            if (computerDomain != null) 
                                DomainName = computerDomain.Name;
                        }
                        catch (Exception)
                        {
                        }
                        // The OS field combines the machine name, domain and OS version; for
                        // example, "PC01\WORKGROUP, " is followed by the OS version string.
                        var machineActivation = new MachineActivationDto
                        {
                            ProductId = model.License.ProductId,
                            LicenseId = model.License.LicenseId,
                            MachineData = Core.MachineDataHashString,
                            MachineOsVersion = $@"{Environment.MachineName.TrimEnd()}\{DomainName}, {System.Environment.OSVersion.ToString().TrimEnd()}",
                            ActivatedOn = DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"),
                            LicenseKey = LicenseKey
                        };

                        // With RequiredProductId {3, 5} and a license for product 4, the key is
                        // reported as invalid and nothing is posted.
                        if (RequiredProductId.Any())
                            if (!RequiredProductId.Contains(machineActivation.ProductId))
                            {
                                UpdateNoticeText(LicenseCore.UserPrompt.LicenseKeyIsInvalid);                                
                                return;
                            }

                        PostActivation(machineActivation);
                    }
                }
                else
                {
                    // Any non-success status on the lookup is reported as an invalid key, whatever
                    // the cause.
                    UpdateNoticeText(LicenseCore.UserPrompt.LicenseKeyIsInvalid);
                }
            }
            catch (HttpRequestException)
            {
                UpdateNoticeText(LicenseCore.UserPrompt.ConnectionFailed);
            }
        }

        /// <summary>
        /// Serializes the record and posts it as UTF-16 JSON (Encoding.Unicode). On success, the
        /// reply is saved through Core and the notice reports either success or a disk error.
        /// </summary>
        private void PostActivation(MachineActivationDto instance)
        {
            try
            {
                var postModel = Core.SerializeToJson(instance);
                HttpResponseMessage response = Core.Client.PostAsync("api/licensing/postactivation/",
                    new StringContent(postModel, Encoding.Unicode, "application/json")).Result;
                if (response.IsSuccessStatusCode)
                {
                    string responseText = response.Content.ReadAsStringAsync().Result;
                    ActivationDto model = Core.DeserializeFromJson<ActivationDto>(responseText);

                    if (model != null)
                    {
                        if (Core.SaveActivationDataToDisk(model))
                            UpdateNoticeText(LicenseCore.UserPrompt.ActivationSucceeded);
                        else
                            UpdateNoticeText(LicenseCore.UserPrompt.IOActivationToDiskError);
                    }
                    else
                    {
                        UpdateNoticeText(LicenseCore.UserPrompt.ActivationDataNotReceived);
                    }
                }
                else
                {
                    var rspText = response.Content.ReadAsStringAsync().Result;

                    // The body is matched against known server messages in order, and the first
                    // match wins. In the last branch both checks can run and the later one sets
                    // the notice; when nothing matches, the notice stays at Activating.
                    if (rspText.Contains("Maximum Activation Limits Reached"))
                    {
                        UpdateNoticeText(LicenseCore.UserPrompt.ActivationLimitReached);
                    }
                    else if (rspText.Contains("Error deserializing the object"))
                    {
                        UpdateNoticeText(LicenseCore.UserPrompt.ActivationDataNotReceived);
                    }
                    else if (response.ReasonPhrase.Contains("NotFound: The requested"))
                    {
                        UpdateNoticeText(LicenseCore.UserPrompt.InternalServerError);
                    }
                    else
                    {
                        if (rspText.Contains("LicenseKey contains an invalid"))
                        {
                            UpdateNoticeText(LicenseCore.UserPrompt.LicenseKeyIsInvalid);
                        }
                        if (rspText.Contains("Your license key has expired"))
                        {
                            UpdateNoticeText(Core.DisplayExceptionMessage(response.ReasonPhrase));
                        }
                    }
                }
            }
            catch (HttpRequestException)
            {
                UpdateNoticeText(LicenseCore.UserPrompt.ConnectionFailed);
            }
            catch (Exception)
            {
                // Rethrows everything except HttpRequestException unchanged to
                // RegisterApplication, which does not catch it either.
                throw;
            }
        }

        #region Control Settings

        private void SetTextAndControls(Color color)
        {
            txtInternetNotice.ForeColor = color;
            SetControlState();
        }

        /// <summary>
        /// Maps Core.CurrentControlState onto the UI. InProcess shows the progress bar and wait
        /// cursor, TryConnectionAgain shows Connect, and Error enables Activate. Error,
        /// ReadyForInput and Success unlock the key box.
        /// </summary>
        private void SetControlState()
        {
            progBarConnecting.Visible = Core.CurrentControlState == LicenseCore.ControlState.InProcess;
            Cursor = !progBarConnecting.Visible ? Cursors.Default : Cursors.WaitCursor;
            // Pumps messages so the cursor and progress bar paint before the next blocking call.
            Application.DoEvents();

            cmdConnect.Visible = Core.CurrentControlState == LicenseCore.ControlState.TryConnectionAgain;
            cmdActivateLicense.Enabled = Core.CurrentControlState == LicenseCore.ControlState.Error;
            txtBoxLicenseKey.Enabled = new[]
            {
                LicenseCore.ControlState.Error,
                LicenseCore.ControlState.ReadyForInput,
                LicenseCore.ControlState.Success
            }.Contains(Core.CurrentControlState);

            // This is the only place the success flag is raised, and the exit code in
            // OnHandleDestroyed depends on it.
            if (Core.CurrentControlState == LicenseCore.ControlState.Success)
                SuccessfullyRegisteredAtLeastOne = true;
        }
        #endregion

        /// <summary>
        /// Called only after a successful single-product ping; it stores the reply as the product
        /// description.
        /// </summary>
        private void PingStatusCheck(string responseText)
        {
            Core.ProductDescription = responseText;

            //  Pre Fill with already known license key
            try
            {
                var userAuth = Core.GetActivationFromDisk();
                // With no saved activation the key box is left as it is.
                if (userAuth == null)
                {
                    return;
                }
                // The stored key is passed through Util.Text.Cipher with the arguments shown and
                // upper-cased. Setting the text raises TextChanged, which enables Activate; any
                // failure leaves the box untouched.
                txtBoxLicenseKey.Text = Talnelia.Util.Text.Cipher(userAuth.Activation.LicenseKey, "SuperSecretPassword", false, true).ToUpper();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Control generated    

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying to a local means an unsubscribe between the null check and the call cannot
            // cause a null invocation.
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // Disposing the HTTP client and nulling it makes a repeated Dispose skip this
                // step.
                if (Core?.Client != null)
                {
                    Core.Client.Dispose();
                    Core.Client = null;
                }
            }
            base.Dispose(disposing);
        }


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdConnect = new System.Windows.Forms.Button();
            this.cmdActivateLicense = new System.Windows.Forms.Button();
            this.txtBoxLicenseKey = new System.Windows.Forms.TextBox();
            this.progBarConnecting = new System.Windows.Forms.ProgressBar();
            this.txtInternetNotice = new System.Windows.Forms.TextBox();
            this.lblLicenseKey = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmdConnect
            // 
            this.cmdConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdConnect.Location = new System.Drawing.Point(36, 198);
            this.cmdConnect.Name = "cmdConnect";
            this.cmdConnect.Size = new System.Drawing.Size(111, 25);
            this.cmdConnect.TabIndex = 16;
            this.cmdConnect.Text = "&Connect";
            this.cmdConnect.UseVisualStyleBackColor = true;
            this.cmdConnect.Visible = false;
            this.cmdConnect.Click += new System.EventHandler(this.cmdConnect_Click);
            // 
            // cmdActivateLicense
            // 
            this.cmdActivateLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdActivateLicense.Enabled = false;
            this.cmdActivateLicense.Location = new System.Drawing.Point(396, 198);
            this.cmdActivateLicense.Name = "cmdActivateLicense";
            this.cmdActivateLicense.Size = new System.Drawing.Size(111, 25);
            this.cmdActivateLicense.TabIndex = 3;
            this.cmdActivateLicense.Text = "&Activate License";
            this.cmdActivateLicense.UseVisualStyleBackColor = true;
            this.cmdActivateLicense.Click += new System.EventHandler(this.cmdActivateLicense_Click);
            // 
            // txtBoxLicenseKey
            // 
            this.txtBoxLicenseKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxLicenseKey.Enabled = false;
            this.txtBoxLicenseKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.txtBoxLicenseKey.Location = new System.Drawing.Point(36, 159);
            this.txtBoxLicenseKey.Name = "txtBoxLicenseKey";
            this.txtBoxLicenseKey.Size = new System.Drawing.Size(471, 21);
            this.txtBoxLicenseKey.TabIndex = 1;
            this.txtBoxLicenseKey.TextChanged += new System.EventHandler(this.txtBoxLicenseKey_TextChanged);
            // 
            // progBarConnecting
            // 
            this.progBarConnecting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progBarConnecting.Location = new System.Drawing.Point(0, 40);
            this.progBarConnecting.Name = "progBarConnecting";
            this.progBarConnecting.Size = new System.Drawing.Size(536, 5);
            this.progBarConnecting.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progBarConnecting.TabIndex = 21;
            this.progBarConnecting.Visible = false;
            // 
            // txtInternetNotice
            // 
            this.txtInternetNotice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInternetNotice.BackColor = System.Drawing.SystemColors.Control;
            this.txtInternetNotice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInternetNotice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.txtInternetNotice.Location = new System.Drawing.Point(35, 84);
            this.txtInternetNotice.Multiline = true;
            this.txtInternetNotice.Name = "txtInternetNotice";
            this.txtInternetNotice.ReadOnly = true;
            this.txtInternetNotice.Size = new System.Drawing.Size(472, 46);
            this.txtInternetNotice.TabIndex = 100;
            this.txtInternetNotice.TabStop = false;
            this.txtInternetNotice.TextChanged += new System.EventHandler(this.txtInternetNotice_TextChanged);
            // 
            // lblLicenseKey
            // 
            this.lblLicenseKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLicenseKey.AutoSize = true;
            this.lblLicenseKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblLicenseKey.Location = new System.Drawing.Point(32, 137);
            this.lblLicenseKey.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLicenseKey.Name = "lblLicenseKey";
            this.lblLicenseKey.Size = new System.Drawing.Size(73, 15);
            this.lblLicenseKey.TabIndex = 13;
            this.lblLicenseKey.Text = "License Key";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(315, 198);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 101;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label1.Location = new System.Drawing.Point(0, 40);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(32, 0, 0, 4);
            this.label1.Size = new System.Drawing.Size(536, 27);
            this.label1.TabIndex = 102;
            this.label1.Text = "Please activate or connect to a Registration Server to activate your Licence";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // TalneliaLicensingActivationCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtInternetNotice);
            this.Controls.Add(this.progBarConnecting);
            this.Controls.Add(this.txtBoxLicenseKey);
            this.Controls.Add(this.cmdActivateLicense);
            this.Controls.Add(this.cmdConnect);
            this.Controls.Add(this.lblLicenseKey);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "TalneliaLicensingActivationCtrl";
            this.Size = new System.Drawing.Size(536, 245);
            this.Load += new System.EventHandler(this.TalneliaLicensingCtrl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Stays null unless designer-added components create it, so Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Button cmdConnect;
        private Button cmdActivateLicense;
        private TextBox txtBoxLicenseKey;
        private ProgressBar progBarConnecting;
        private TextBox txtInternetNotice;
        private Label lblLicenseKey;
        private Button btnClose;
        private Label label1;
        #endregion
    }
}
