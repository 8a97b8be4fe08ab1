/*
 * Keeps per-user add-in settings in the Windows registry under HKCU\SOFTWARE, then a company key,
 * then a product key named with spaces removed, and provides a dialog for two boolean flags. Every
 * read or write opens the product key through ProductKeys, reads or writes values, then closes it.
 * A static instance built when the type initializes sets the shared product-name string for the
 * static members. The dialog reloads the flags when shown and writes both on Save, and the static
 * helpers store the last report and export paths.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Microsoft.Win32;

namespace Talnelia.Revit
{
    /// <summary>
    /// Value names used under the product registry key.
    /// </summary>
    public static class StringConsts
    {
        public static string KeyNameInitNewRecord = "InitiateNewRecord";
        public static string KeyNameSmallBatchTransaction = "SmallBatchTransaction";
        public static string KeyNameLastReportPath = "LastReportPath";
        public static string KeyNameLastExportPath = "LastExportPath";
    }

    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Static, so it is shared by every form instance and by the static SmallBatchTransaction
        /// property.
        /// </summary>
        private static bool m_SmallBatchTransaction = false;
        private bool m_InitNewRecord = true; // Initialize with true will force evaluate setting final value
        private static string m_ProductNameStr;

        /// <summary>
        /// Creating this instance runs the constructor, so m_ProductNameStr is set before any
        /// static member needs it.
        /// </summary>
        static SettingsForm StaticObject = new SettingsForm();
        public SettingsForm()
        {
            InitializeComponent();

            // Spaces are stripped because this string becomes the product registry key name, for
            // example "Revit Tools" becomes "RevitTools".
            m_ProductNameStr = this.ProductName.Replace(" ", String.Empty);

            bool rv = GetSettings(ref m_InitNewRecord, ref m_SmallBatchTransaction);

            this.Shown += new EventHandler(SettingsForm_Shown);
        }
        #region Public properties

        public static string OurCompanyName
        {
            // Returns "" while StaticObject is still null, which is the case during its own
            // initializer.
            get { return StaticObject != null ? StaticObject.CompanyName : ""; }
        }
        public static string OurProductName
        {
            get { return StaticObject != null ? StaticObject.ProductName : ""; }
        }
        public static string OurProductNameStr
        {
            get { return m_ProductNameStr;}
        }
        public bool InitNewRecord
        {
            get { return m_InitNewRecord; }
        }
        /// <summary>
        /// Reads the registry on every access rather than using the cached field, so a value saved
        /// by the dialog is seen without a form instance. A missing value or an unavailable key
        /// gives false.
        /// </summary>
        public static bool SmallBatchTransaction
        {
            get
            {
                RegistryKey keyCurrentUserSettings = ProductKeys();
                if (keyCurrentUserSettings != null)
                {
                    m_SmallBatchTransaction = GetSafeRegistryBoolean(keyCurrentUserSettings, StringConsts.KeyNameSmallBatchTransaction, false);

                    keyCurrentUserSettings.Close();
                }
                else
                {
                    m_SmallBatchTransaction = false;
                }
                return m_SmallBatchTransaction;
            }
        }

        #endregion

        /// <summary>
        /// Reads the registry again when shown, so the checkboxes show the current stored values
        /// rather than those read at construction. If the key cannot be opened, the checkboxes keep
        /// their designer state.
        /// </summary>
        private void SettingsForm_Shown(object sender, EventArgs e)
        {
            bool initNewRecord = false, smallBatchTransaction = false;
            labelStatus.Text = "";

            if (GetSettings(ref initNewRecord, ref smallBatchTransaction))
            {
                m_InitNewRecord = initNewRecord;
                m_SmallBatchTransaction = smallBatchTransaction;
                checkBoxInitiateNewRecord.Checked = m_InitNewRecord;
                checkBoxSmallBatchTransaction.Checked = m_SmallBatchTransaction;
            }
            else
            {
                labelStatus.Text = "Error reading registry [SettingsForm_Shown]."; ;
            }
        }

        /// <summary>
        /// The button's DialogResult is OK, so a modally shown dialog closes after this handler
        /// runs.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            m_InitNewRecord = checkBoxInitiateNewRecord.Checked;
            m_SmallBatchTransaction = checkBoxSmallBatchTransaction.Checked;
            if (!SaveSettings(m_InitNewRecord, m_SmallBatchTransaction))
            {
                labelStatus.Text = "Error writing registry [OnApplySettings]."; ;
            }
        }

        /// <summary>
        /// No body is needed because the DialogResult Cancel set on the button closes a modal
        /// dialog without saving anything.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e) { }

        private bool SaveSettings(bool initNewRecord, bool smallBatchTransaction)
        {
            RegistryKey keyCurrentUserSettings = ProductKeys();
            if (keyCurrentUserSettings != null)
            {
                // A bool passed to SetValue is stored as its string form, "True" or "False", which
                // GetSafeRegistryBoolean later parses.
                keyCurrentUserSettings.SetValue(StringConsts.KeyNameInitNewRecord, initNewRecord);
                keyCurrentUserSettings.SetValue(StringConsts.KeyNameSmallBatchTransaction, smallBatchTransaction);

                keyCurrentUserSettings.Close();
                return true;
            }
            return false;
        }
        /// <summary>
        /// CreateSubKey creates any missing level, so reads also create the keys. The intermediate
        /// keys are disposed by using, but the returned product key must be closed by the caller,
        /// as each caller here does.
        /// </summary>
        private static RegistryKey ProductKeys()
        {
            using RegistryKey keyCurrentUser = Registry.CurrentUser.CreateSubKey("SOFTWARE");
            if (keyCurrentUser != null) // StaticObject.Company is "" so skip to the product below that in Registry
            {
                using RegistryKey keyCurrentUserApp = keyCurrentUser.CreateSubKey(OurCompanyName);
                if (keyCurrentUserApp != null)
                {
                    return keyCurrentUserApp.CreateSubKey(m_ProductNameStr);
                }
            }
            return null;
        }
        public static string GetLastReportPath()
        {
            return GetCurrentUserString(StringConsts.KeyNameLastReportPath);
        }

        public static bool SetLastReportPath(string lastPath)
        {
            return SaveCurrentUserString(StringConsts.KeyNameLastReportPath, lastPath);
        }

        public static string GetLastExportPath()
        {
            return GetCurrentUserString(StringConsts.KeyNameLastExportPath);
        }

        public static bool SetLastExportPath(string lastPath)
        {
            return SaveCurrentUserString(StringConsts.KeyNameLastExportPath, lastPath);
        }

        private static bool SaveCurrentUserString(string keyName, string valueString)
        {
            RegistryKey keyCurrentUserSettings = ProductKeys();
            if (keyCurrentUserSettings != null)
            {
                keyCurrentUserSettings.SetValue(keyName, valueString, RegistryValueKind.String);
                keyCurrentUserSettings.Close();
                return true;
            }
            return false;
        }


        /// <summary>
        /// Returns "" both when the key cannot be opened and when the value is missing, so callers
        /// cannot tell these cases apart.
        /// </summary>
        private static string GetCurrentUserString(string keyName)
        {
            RegistryKey keyCurrentUserSettings = ProductKeys();
            string pathRetrieved = "";
            if (keyCurrentUserSettings != null)
            {
                pathRetrieved = GetSafeRegistryString(keyCurrentUserSettings, keyName);
                keyCurrentUserSettings.Close();
            }
            else
            {
                pathRetrieved = "";
            }
            return pathRetrieved;
        }

        /// <summary>
        /// Defaults are true for InitNewRecord and false for SmallBatchTransaction when a value is
        /// absent. It returns false only when the product key cannot be opened, and in that case
        /// the ref arguments are left unchanged.
        /// </summary>
        public bool GetSettings(ref bool initNewRecord, ref bool smallBatchTransaction)
        {
            RegistryKey keyCurrentUserSettings = ProductKeys();
            if (keyCurrentUserSettings != null)
            {
                initNewRecord = GetSafeRegistryBoolean(keyCurrentUserSettings, StringConsts.KeyNameInitNewRecord, true);
                smallBatchTransaction = GetSafeRegistryBoolean(keyCurrentUserSettings, StringConsts.KeyNameSmallBatchTransaction, false);

                keyCurrentUserSettings.Close();
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// A present value is handed to Utilities.ParseBooleanObject, and defaultValue is used only
        /// when the value name does not exist.
        /// </summary>
        private static bool GetSafeRegistryBoolean(RegistryKey keySettings, string keyName, bool defaultValue)
        {
            object keyValue = keySettings.GetValue(keyName);
            bool retValue;
            if (keyValue != null)
            {
                retValue = Utilities.ParseBooleanObject(keyValue);
            }
            else
            {
                retValue = defaultValue;
            }
            return retValue;
        }
        /// <summary>
        /// Any non-null stored value is converted with ToString, so a value of another registry
        /// type still yields a string.
        /// </summary>
        private static string GetSafeRegistryString(RegistryKey keySettings, string keyName)
        {
            object keyValue = keySettings.GetValue(keyName);
            string retValue;
            if (keyValue != null)
            {
                retValue = keyValue.ToString();
            }
            else
            {
                retValue = "";
            }
            return retValue;
        }

    }
}
