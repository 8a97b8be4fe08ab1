/*
 * A Windows Forms dialog that lets the add-in run only with a machine-bound token or during a
 * 31-day trial, both kept in the registry under m_ProductName. IsGoodToGo is the entry point. It
 * reads the stored token, decrypts it and compares it with a string built from the machine and
 * domain names. On a mismatch it shows this form modally and treats an OK result as permission to
 * run. Inside the form, registering saves a token that passes the same check, and the trial button
 * closes with OK only while the decrypted trial start date is in range.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Talnelia.Revit
{
    public class MyRegistrations : Form
    {
        /// <summary>
        /// Registry scope for every read and write here; the static constructor assigns it twice,
        /// and the value from ShanghaiApp.MyNameStr is the one that remains.
        /// </summary>
        private static string m_ProductName;

        private const string m_AppId = "BimConnectNorsaLia";

        private const string m_Var1 = "<machine-lock-key>";

        private const string m_Var2 = "<encryption-password>";

        private const string m_Salt = "<encryption-salt>";

        private const string KeyInstalledPath = "InstalledPath";

        private const string KeyCustomProfilePath = "CustomProfilePath";

        /// <summary>
        /// Static so IsGoodToGo can set it before the form exists; the Shown handler reads it to
        /// pick the import or export icon.
        /// </summary>
        private static bool m_Importing;

        private TextBox textBoxEmailAddress;
        private TextBox textBoxAppToken;
        private Label label1;
        private Label label2;
        private Button buttonRegisterWithThisMachine;
        private Button buttonEnterTrial;
        private Button buttonRequestToken;
        private TextBox daysLeft;
        private TextBox textBox1;
        private Label label4;
        private TextBox textBoxStatus;
        private Label label3;
        private TextBox textBoxKey;
        private Label label5;
        private Button buttonExit;
        private Talnelia.App.Controls.TalneliaBanner talneliaBanner1;

        private IContainer components = null;

        static MyRegistrations()
        {
            m_ProductName = "Datasmith Export";
            m_ProductName = ShanghaiApp.MyNameStr;
        }

        public MyRegistrations()
        {
            InitializeComponent();
            // With no valid trial record, daysLeft comes back 0 and the trial button is disabled,
            // but the label below is still written and shows 0.
            if (!ValidateTrialPeriod(out var daysLeft, out var firstRun))
            {
                textBoxStatus.Text = "Your one time trial period has expired. Please request a license using the tool above.";
                buttonEnterTrial.Enabled = false;
            }

            this.daysLeft.Text = $"Days left for your trial :{daysLeft}";
            string buttonText = " for 30 Day Trial";
            // firstRun is true only when the stored start date lay in the future and was just
            // reset to now, so the button says Start instead of Enter.
            if (firstRun)
            {
                buttonEnterTrial.Text = "Start" + buttonText;
            }
            else
            {
                buttonEnterTrial.Text = "Enter" + buttonText;
            }
        }

        public static string GetInstalledPath()
        {
            // An empty string stands for a missing value, so callers never receive null from this
            // wrapper.
            if (Utilities.ReadRegistry("InstalledPath", m_ProductName, out var registryKey))
            {
                return registryKey;
            }

            return "";
        }

        public static string GetCustomProfilePath()
        {
            if (Utilities.ReadRegistry("CustomProfilePath", m_ProductName, out var registryKey))
            {
                return registryKey;
            }

            return "";
        }

        public static bool SetCustomProfilePath(string customProfilePath, ref string errorMsg)
        {
            return Utilities.SaveToRegistry("CustomProfilePath", customProfilePath, m_ProductName, ref errorMsg);
        }

        private void FormRegisterTheApp_Load(object sender, EventArgs e)
        {
        }

        private void buttonRequestToken_Click(object sender, EventArgs e)
        {
            // Only trailing whitespace is removed, so an entry of spaces alone counts as empty.
            string text = textBoxEmailAddress.Text.TrimEnd();
            if (text.Length == 0)
            {
                textBoxStatus.Text = "Please enter your email address.";
            }
        }

        private void LicensingDownWarn()
        {
            DialogResult dialogResult = MessageBox.Show("The licensing server is down. We are notified of this and already working on it. If you already have a token please register this machine...");
        }

        private void buttonRegisterWithThisMachine_Click(object sender, EventArgs e)
        {
            // Trimming both ends keeps pasted whitespace from breaking the decrypt-and-compare in
            // ValidateToken.
            string registryKey = textBoxAppToken.Text.Trim();
            if (ValidateToken(registryKey))
            {
                string errorMsg = "";
                // The value name matches the one IsGoodToGo reads, so later calls pass without
                // showing this form; on success all three action buttons are disabled, leaving
                // only Exit.
                if (Utilities.SaveToRegistry("BimConnectNorsaLia", registryKey, m_ProductName, ref errorMsg))
                {
                    buttonRequestToken.Enabled = false;
                    buttonRegisterWithThisMachine.Enabled = false;
                    buttonEnterTrial.Enabled = false;
                    textBoxStatus.Text = "Great. This license is registered to this machine.";
                }
                else
                {
                    textBoxStatus.Text = errorMsg;
                }
            }
            else
            {
                textBoxStatus.Text = "Application token does not match this machine. Please request a new application token.";
            }
        }

        private static string ToKeyToLockAppForTheMachine()
        {
            // Lock string is the constant prefix followed by the machine name and then the domain
            // name, e.g. machine WS01 in domain CORP appends WS01CORP; renaming either makes
            // stored tokens fail.
            return string.Format("{0}{1}{2}", m_Var1, Environment.MachineName, Environment.UserDomainName);
        }

        private static bool ValidateToken(string registryKey)
        {
            // The token is valid only if decrypting it with the shared password and salt yields
            // exactly the lock string for this machine.
            string b = TALNELIAEncryptor.DecryptString(registryKey, m_Var2, m_Salt);
            return ToKeyToLockAppForTheMachine() == b;
        }

        private void buttonEnterTrial_Click(object sender, EventArgs e)
        {
            // The trial is re-checked at click time; only an OK result lets IsGoodToGo return
            // true.
            if (ValidateTrialPeriod(out var _, out var _))
            {
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                base.DialogResult = DialogResult.Abort;
            }

            Close();
        }

        /// <summary>
        /// Trial state is an encrypted date string stored as TrialEnteredUTC; a missing or
        /// unparseable value yields false with 0 days.
        /// </summary>
        private bool ValidateTrialPeriod(out int daysLeft, out bool firstRun)
        {
            string registryKey = "";
            if (Utilities.ReadRegistry("TrialEnteredUTC", m_ProductName, out registryKey))
            {
                string s = TALNELIAEncryptor.DecryptString(registryKey, m_Var2, m_Salt);
                if (!DateTime.TryParse(s, out var result))
                {
                    daysLeft = 0;
                    firstRun = false;
                    return false;
                }

                // The window is 31 days: a start 10 days ago leaves 21; on day 31 it leaves 0 but
                // still returns true; after that it returns false.
                if (DateTime.Now > result.AddDays(31.0))
                {
                    daysLeft = 0;
                    firstRun = false;
                    return false;
                }

                // A start date later than now is replaced by the current time, encrypted in the
                // general G format, and reported as a first run with the full 31 days.
                if (DateTime.Now < result)
                {
                    daysLeft = 31;
                    firstRun = true;
                    string errorMsg = "";
                    bool flag = Utilities.SaveToRegistry("TrialEnteredUTC", TALNELIAEncryptor.EncryptToString(DateTime.Now.ToString("G"), m_Var2, m_Salt), m_ProductName, ref errorMsg);
                }
                else
                {
                    firstRun = false;
                    // Days truncates, so 1.9 elapsed days counts as 1 and leaves 30.
                    daysLeft = 31 - DateTime.Now.Subtract(result).Days;
                }

                return true;
            }

            firstRun = false;
            daysLeft = 0;
            return false;
        }

        private bool IsConnectionAvailable()
        {
            try
            {
                // Returns true only if a fixed public web address can be opened; any exception,
                // including having no network, gives false.
                using (WebClient webClient = new WebClient())
                {
                    using (Stream stream = webClient.OpenRead("http://www.google.com"))
                    {
                        stream.Close();
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// When a token is stored but fails validation, the dialog is shown, and only an OK result
        /// reads the installed path and returns true.
        /// </summary>
        public static bool IsGoodToGo(bool importing, ref string installedPath)
        {
            m_Importing = importing;
            string registryKey = "";
            bool flag = false;
            DialogResult dialogResult = DialogResult.No;
            if (Utilities.ReadRegistry("BimConnectNorsaLia", m_ProductName, out registryKey))
            {
                if (ValidateToken(registryKey))
                {
                    Utilities.ReadRegistry("InstalledPath", m_ProductName, out installedPath);
                    flag = true;
                }
                else
                {
                    MyRegistrations myRegistrations = new MyRegistrations();
                    myRegistrations.StartPosition = FormStartPosition.CenterParent;
                    dialogResult = myRegistrations.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        Utilities.ReadRegistry("InstalledPath", m_ProductName, out installedPath);
                        flag = true;
                    }
                }
            }

            // dialogResult stays No only when no token was stored, since the dialog was never
            // shown; closing the dialog with Abort skips this message.
            if (!flag && dialogResult == DialogResult.No)
            {
                DialogResult dialogResult2 = MessageBox.Show("Please install the application again. ", Application.ProductName);
            }

            return flag;
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Abort makes IsGoodToGo return false without the reinstall message.
            base.DialogResult = DialogResult.Abort;
            Close();
        }

        private void FormRegisterTheApp_Shown(object sender, EventArgs e)
        {
            if (m_Importing)
            {
                // The icon is built from an embedded resource stream chosen by the m_Importing
                // flag.
                base.Icon = new Icon(ShanghaiApp.GetEmbeddedStream("Import.ico"));
            }
            else
            {
                base.Icon = new Icon(ShanghaiApp.GetEmbeddedStream("Export.ico"));
            }
        }

        private void FormRegisterTheApp_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and wires all controls; names, captions and the font family come from
        /// StringLookup, and the constructor must run this before it touches any control.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyRegistrations));
            textBoxEmailAddress = new TextBox();
            textBoxAppToken = new TextBox();
            label1 = new Label();
            label2 = new Label();
            buttonRegisterWithThisMachine = new Button();
            buttonEnterTrial = new Button();
            buttonRequestToken = new Button();
            daysLeft = new TextBox();
            textBox1 = new TextBox();
            label4 = new Label();
            textBoxStatus = new TextBox();
            label3 = new Label();
            textBoxKey = new TextBox();
            label5 = new Label();
            buttonExit = new Button();
            talneliaBanner1 = new Talnelia.App.Controls.TalneliaBanner();
            SuspendLayout();
            // textBoxEmailAddress
            textBoxEmailAddress.Location = new Point(61, 189);
            textBoxEmailAddress.Name = StringLookup.StringTable.GetString(44976);
            textBoxEmailAddress.Size = new Size(214, 26);
            textBoxEmailAddress.TabIndex = 0;
            // textBoxAppToken
            textBoxAppToken.Location = new Point(462, 126);
            textBoxAppToken.Name = StringLookup.StringTable.GetString(45015);
            textBoxAppToken.Size = new Size(374, 26);
            textBoxAppToken.TabIndex = 1;
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(61, 161);
            label1.Name = StringLookup.StringTable.GetString(2810);
            label1.Size = new Size(378, 20);
            label1.TabIndex = 3;
            label1.Text = StringLookup.StringTable.GetString(45046);
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(467, 97);
            label2.Name = StringLookup.StringTable.GetString(6957);
            label2.Size = new Size(181, 20);
            label2.TabIndex = 4;
            label2.Text = StringLookup.StringTable.GetString(45147);
            // buttonRegisterWithThisMachine
            buttonRegisterWithThisMachine.Location = new Point(462, 233);
            buttonRegisterWithThisMachine.Name = StringLookup.StringTable.GetString(45196);
            buttonRegisterWithThisMachine.Size = new Size(159, 55);
            buttonRegisterWithThisMachine.TabIndex = 5;
            buttonRegisterWithThisMachine.Text = StringLookup.StringTable.GetString(45255);
            buttonRegisterWithThisMachine.UseVisualStyleBackColor = true;
            buttonRegisterWithThisMachine.Click += new EventHandler(buttonRegisterWithThisMachine_Click);
            // buttonEnterTrial
            buttonEnterTrial.Location = new Point(889, 228);
            buttonEnterTrial.Name = StringLookup.StringTable.GetString(45322);
            buttonEnterTrial.Size = new Size(181, 55);
            buttonEnterTrial.TabIndex = 6;
            buttonEnterTrial.Text = StringLookup.StringTable.GetString(45355);
            buttonEnterTrial.UseVisualStyleBackColor = true;
            buttonEnterTrial.Click += new EventHandler(buttonEnterTrial_Click);
            // buttonRequestToken
            buttonRequestToken.Enabled = false;
            buttonRequestToken.Location = new Point(61, 233);
            buttonRequestToken.Name = StringLookup.StringTable.GetString(45440);
            buttonRequestToken.Size = new Size(159, 55);
            buttonRequestToken.TabIndex = 7;
            buttonRequestToken.Text = StringLookup.StringTable.GetString(45477);
            buttonRequestToken.UseVisualStyleBackColor = true;
            buttonRequestToken.Click += new EventHandler(buttonRequestToken_Click);
            // daysLeft
            daysLeft.BorderStyle = BorderStyle.None;
            daysLeft.Location = new Point(873, 123);
            daysLeft.Multiline = true;
            daysLeft.Name = StringLookup.StringTable.GetString(45536);
            daysLeft.ReadOnly = true;
            daysLeft.Size = new Size(197, 50);
            daysLeft.TabIndex = 2;
            daysLeft.Text = StringLookup.StringTable.GetString(45553);
            // textBox1
            textBox1.Location = new Point(61, 126);
            textBox1.Name = StringLookup.StringTable.GetString(45638);
            textBox1.Size = new Size(214, 26);
            textBox1.TabIndex = 8;
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(61, 97);
            label4.Name = StringLookup.StringTable.GetString(6944);
            label4.Size = new Size(124, 20);
            label4.TabIndex = 9;
            label4.Text = StringLookup.StringTable.GetString(45655);
            // textBoxStatus
            textBoxStatus.BorderStyle = BorderStyle.None;
            textBoxStatus.Font = new Font(StringLookup.StringTable.GetString(2709), 8f, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBoxStatus.Location = new Point(61, 385);
            textBoxStatus.Multiline = true;
            textBoxStatus.Name = StringLookup.StringTable.GetString(45682);
            textBoxStatus.ReadOnly = true;
            textBoxStatus.Size = new Size(1005, 71);
            textBoxStatus.TabIndex = 10;
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(467, 161);
            label3.Name = StringLookup.StringTable.GetString(6749);
            label3.Size = new Size(133, 20);
            label3.TabIndex = 12;
            label3.Text = StringLookup.StringTable.GetString(45709);
            // textBoxKey
            textBoxKey.Enabled = false;
            textBoxKey.Location = new Point(462, 189);
            textBoxKey.Name = StringLookup.StringTable.GetString(45746);
            textBoxKey.Size = new Size(374, 26);
            textBoxKey.TabIndex = 11;
            // label5
            label5.AutoSize = true;
            label5.Font = new Font(StringLookup.StringTable.GetString(2709), 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label5.ForeColor = Color.Maroon;
            label5.Location = new Point(282, 189);
            label5.Name = StringLookup.StringTable.GetString(17377);
            label5.Size = new Size(20, 25);
            label5.TabIndex = 13;
            label5.Text = StringLookup.StringTable.GetString(45767);
            // buttonExit
            buttonExit.DialogResult = DialogResult.Abort;
            buttonExit.Location = new Point(885, 493);
            buttonExit.Name = StringLookup.StringTable.GetString(45770);
            buttonExit.Size = new Size(181, 38);
            buttonExit.TabIndex = 14;
            buttonExit.Text = StringLookup.StringTable.GetString(17019);
            buttonExit.UseVisualStyleBackColor = true;
            buttonExit.Click += new EventHandler(buttonExit_Click);
            // talneliaBanner1
            talneliaBanner1.Dock = DockStyle.Top;
            talneliaBanner1.Location = new Point(0, 0);
            talneliaBanner1.Margin = new Padding(2);
            talneliaBanner1.Name = StringLookup.StringTable.GetString(1988);
            talneliaBanner1.Size = new Size(1114, 45);
            talneliaBanner1.TabIndex = 15;
            // MyRegistrations
            AutoScaleDimensions = new SizeF(9f, 20f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1114, 552);
            Controls.Add(talneliaBanner1);
            Controls.Add(buttonExit);
            Controls.Add(label5);
            Controls.Add(label3);
            Controls.Add(textBoxKey);
            Controls.Add(textBoxStatus);
            Controls.Add(label4);
            Controls.Add(textBox1);
            Controls.Add(buttonRequestToken);
            Controls.Add(buttonEnterTrial);
            Controls.Add(buttonRegisterWithThisMachine);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(daysLeft);
            Controls.Add(textBoxAppToken);
            Controls.Add(textBoxEmailAddress);
            Icon = (Icon)resources.GetObject(StringLookup.StringTable.GetString(3030));
            Name = StringLookup.StringTable.GetString(45791);
            Text = StringLookup.StringTable.GetString(45828);
            FormClosing += new FormClosingEventHandler(FormRegisterTheApp_FormClosing);
            Load += new EventHandler(FormRegisterTheApp_Load);
            Shown += new EventHandler(FormRegisterTheApp_Shown);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
