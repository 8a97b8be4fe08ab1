/*
 * Decides whether the product may run on this machine for this user by loading a signed machine
 * activation and a signed user registration from disk, checking both, and mapping the result to a
 * license status. IsLicenseStatusOK is the entry point: it reuses a valid result for twelve
 * minutes, otherwise recomputes it with SetLicenseStatus and lets PerformStatusAction try a server
 * resync, auto-registration or the registration form before recomputing. SetMachineActivationData
 * and SetUserRegistrationData keep the derived properties in step with the loaded DTOs. Loading a
 * registration may also start a background interval sync that rewrites the registration file.
 */
using Talnelia.Licensing.ApiAccessors;
using Talnelia.Licensing.Controls;
using Talnelia.Licensing.DI;
using Talnelia.Licensing.DTO;
using Talnelia.Licensing.Helpers;
using Talnelia.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Unity;

namespace Talnelia.Licensing.Client
{
    internal class LicenseClient : Base, ILicenseClient
    {
        /// <summary>
        /// Deadline until which a valid status is reused without touching disk; MinValue makes the
        /// first IsLicenseStatusOK call do a full check.
        /// </summary>
        private DateTime RecheckLicenseAt { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Unity resolves through this constructor, so connection data and the public key are not
        /// set here.
        /// </summary>
        [InjectionConstructor]
        public LicenseClient(IApiAccessorFactory apiAccessorFactory) : base(apiAccessorFactory) { }
        /// <summary>
        /// Lets the caller supply the connection data and the XML public key used for every
        /// signature check.
        /// </summary>
        internal LicenseClient(IApiAccessorFactory apiAccessorFactory, ConnectionData connectionData, string publicKey) : base(apiAccessorFactory)
        {
            LicenseConnectionData = connectionData;
            EncryptionKey = publicKey;
        }

        private static readonly int NearingExpirationWarningDays = 14;
        
        private static readonly int NearingIntervalCheckWarningDays = 7;
        /// <summary>
        /// Sent as all four registration fields when registering without a user context.
        /// </summary>
        internal static readonly string AutoRegisterValue = "作デザだ想Windows";
        private static readonly TimeSpan RecheckLicenseInterval = TimeSpan.FromMinutes(12);

        #region Public Properties
        internal string ProductId { get; set; }
        public string ProductDescription { get; internal set; }
        public DateTime ExpiryDate { get; private set; }
        /// <summary>
        /// Example: ExpiryDate 14 days ahead gives Days = 14 &lt;= 14, so true; 15 days ahead gives
        /// false. An invalid or expired license never reports nearing expiration.
        /// </summary>
        public bool IsNearingExpiration => IsLicenseValid && (ExpiryDate - DateTime.Today).Days <= NearingExpirationWarningDays;
        public string NearingExpirationWarningText => !IsNearingExpiration ? "" : $"Your license key will expire on {ExpiryDate.ToShortDateString()}.";
        public string LicenseKey { get; private set; }
        public string EncryptionKey { get; private set; }
        public string CustomData { get; private set; }
        public DateTime IntervalBase { get; private set; }
        public DateTime IntervalExpiryDate { get; private set; }
        /// <summary>
        /// Example: an IntervalBase of day D with Interval 30 gives IntervalExpiryDate D+30, so the
        /// warning starts at D+23.
        /// </summary>
        public bool IsNearingIntervalCheck => IsLicenseValid && (IntervalExpiryDate - DateTime.Today).Days <= NearingIntervalCheckWarningDays;
        public string NearingIntervalCheckWarningText => !IsNearingIntervalCheck ? "" : $"Your registration will expire on {IntervalBase.ToShortDateString()}, if authorization service is not contactable.{Environment.NewLine}Forced reauthorization will be required after {IntervalExpiryDate.ToShortDateString()}.";
        internal MachineActivationDto MachineActivationData { get; private set; }
        internal UserRegistrationDto UserRegistrationData { get; private set; }
        #endregion
        #region Private Fields
        /// <summary>
        /// Set only after a background sync succeeds, after which PerformIntervalSync does nothing
        /// for the life of this instance.
        /// </summary>
        private bool IntervalSyncHasBeenPerformed { get; set; }
        /// <summary>
        /// Keeps the warning dialogs to one showing per instance.
        /// </summary>
        private bool WarningsHaveBeenDisplayed { get; set; }
        #endregion

        /// <summary>
        /// Only a valid status is served from the cache, so an invalid result is recomputed on
        /// every call even though the recheck time is still moved forward. Outside a user context
        /// no notice dialog is shown, whatever showExpirationNotice says.
        /// </summary>
        public bool IsLicenseStatusOK(bool userContext = true, bool showExpirationNotice = true)
        {
            if (IsLicenseValid && RecheckLicenseAt > DateTime.Now) return true;
            SetLicenseStatus();
            PerformStatusAction(userContext, userContext && showExpirationNotice);
            RecheckLicenseAt = DateTime.Now.Add(RecheckLicenseInterval);
            return IsLicenseValid;
        }

        #region Internal Methods
        internal ControlStatus.LicenseStatus CurrentLicenseStatus { get; private set; }
        private bool IsLicenseValid => CurrentLicenseStatus == ControlStatus.LicenseStatus.IsRegisteredAndCurrent;

        /// <summary>
        /// Clearing both DTOs first stops stale data from a previous check from surviving a failed
        /// load, and clearing the activation also empties ProductDescription, so the activation
        /// search covers the whole data folder. The first failing check decides the status. For
        /// example, an expired license copied from another machine reports
        /// InvalidActivationOnSystem, not IsRegisteredButExpired.
        /// </summary>
        internal void SetLicenseStatus()
        {
            CurrentLicenseStatus = ControlStatus.LicenseStatus.NotSet;
            SetMachineActivationData(null);
            SetUserRegistrationData(null);
            if (!LoadMachineActivationFromDisk(true)) return;
            if (!LoadUserRegistrationFromDisk()) return;
            if (!MachineActivationIsValidForThisSystem()) { CurrentLicenseStatus = ControlStatus.LicenseStatus.InvalidActivationOnSystem; return; }
            if (!UserRegistrationIsValidForThisUser()) { CurrentLicenseStatus = ControlStatus.LicenseStatus.InvalidRegistrationOnSystem; return; }
            if (!LicenseKeysMatch()) { CurrentLicenseStatus = ControlStatus.LicenseStatus.InvalidRegistrationOnSystem; return; }
            // Strictly earlier than today, so a license expiring today still counts as current.
            if (ExpiryDate < DateTime.Today) { CurrentLicenseStatus = ControlStatus.LicenseStatus.IsRegisteredButExpired; return; }
            if (IntervalExpiryDate < DateTime.Today) { CurrentLicenseStatus = ControlStatus.LicenseStatus.IntervalCheckRequired; return; }
            CurrentLicenseStatus = ControlStatus.LicenseStatus.IsRegisteredAndCurrent;
        }

        private void PerformStatusAction(bool userContext, bool showNoticeDialogs)
        {
            // These are the statuses a fresh registration from the server might clear.
            if (new[] { ControlStatus.LicenseStatus.IntervalCheckRequired, ControlStatus.LicenseStatus.IsRegisteredButExpired, ControlStatus.LicenseStatus.InvalidRegistrationOnDisk, ControlStatus.LicenseStatus.InvalidRegistrationOnSystem }.Contains(CurrentLicenseStatus))
            {
                try
                {
                    // RequireNonEmpty throws KeyNotFoundException if a stored field is empty,
                    // which skips the resync so the form below can ask the user instead.
                    UpdateUserRegistration(RequireNonEmpty(UserRegistrationData.FirstName), RequireNonEmpty(UserRegistrationData.LastName), RequireNonEmpty(UserRegistrationData.Email), RequireNonEmpty(UserRegistrationData.Title));
                    SetLicenseStatus();
                }
                catch (KeyNotFoundException) { /* Data not found, get new registration data from user */ }
                catch (Exception) { /* Sync has failed, continue as is */ }
            }

            // Set whenever registration files may have changed, so the status is recomputed once
            // at the end.
            var resetRequired = false;
            if (!userContext)
            {
                if (!IsLicenseValid && MachineActivationData != null)
                {
                    try
                    {
                        // Auto-registration needs an activation, because UpdateUserRegistration
                        // throws without one.
                        UpdateUserRegistration(AutoRegisterValue, AutoRegisterValue, AutoRegisterValue, AutoRegisterValue);
                        resetRequired = true;
                    }
                    catch (Exception) { /* Sync has failed, continue as is */ }
                }
            }
            else
            {
                if (IsLicenseValid && showNoticeDialogs && !WarningsHaveBeenDisplayed)
                {
                    // Empty texts are dropped, so only the warnings that apply show, each in its
                    // own dialog, with the interval warning first.
                    var warnings = new[] { NearingIntervalCheckWarningText, NearingExpirationWarningText }.Where(x => !string.IsNullOrEmpty(x));
                    foreach (var warning in warnings)
                    {
                        DialogHelper.Warning(warning, $"{ProductDescription}: License Warning");
                        WarningsHaveBeenDisplayed = true;
                    }
                }
                else if (!IsLicenseValid)
                {
                    // Blocks until the form closes, because the form may have activated or
                    // registered.
                    this.ShowUserRegistrationForm(null);
                    resetRequired = true;
                }
            }
            if (resetRequired) SetLicenseStatus();
        }
        #endregion

        #region Private Methods

        private bool DataHasValidSignature(string data, string signature) => Cryptography.DataIsValid(data, signature, EncryptionKey);
        /// <summary>
        /// Compares the stored id with one computed fresh from this machine's hardware.
        /// </summary>
        private bool MachineActivationIsValidForThisSystem() => MachineActivationData?.MachineData == Cryptography.GetMachineId();
        private bool UserRegistrationIsValidForThisUser() => UserRegistrationData?.MachineUserName == Cryptography.GetUserId();
        /// <summary>
        /// In SetLicenseStatus this runs only after both loads succeeded, so neither side is
        /// missing.
        /// </summary>
        private bool LicenseKeysMatch() => MachineActivationData?.LicenseKey == UserRegistrationData?.LicenseKey;
        #endregion

        #region API Methods
        #region Methods Used From Widget
        /// <summary>
        /// Does nothing until an activation has set ProductId. The task is discarded, so failures
        /// are not seen here.
        /// </summary>
        public void SendUsageData(string feature)
        {
            if (string.IsNullOrEmpty(ProductId)) return;
            _ = ApiAccessorFactory.GetAccessor<IUsageAccessor>(LicenseConnectionData).UsageAsync(ProductId, feature);
        }
        /// <summary>
        /// With throwException false, any failure reports as false instead of propagating.
        /// </summary>
        public bool TestConnectionToLicenseServer(bool throwException = true)
        {
            try
            {
                return ApiAccessorFactory.GetAccessor<IConnectAccessor>(LicenseConnectionData).TestServerConnection();
            }
            catch (Exception)
            {
                if (throwException) throw;
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Asks the server for the product name, then reloads the activation without a signature
        /// check from that product's folder. SetMachineActivationData then replaces
        /// ProductDescription with the stored one.
        /// </summary>
        internal void UpdateProductDescription()
        {
            try
            {
                ProductDescription = ApiAccessorFactory.GetAccessor<IConnectAccessor>(LicenseConnectionData).GetProductName(ProductId);
                var _ = LoadMachineActivationFromDisk(false);
            }
            catch (Exception) { throw; }
        }
        /// <summary>
        /// The reload in finally runs even when submission or saving throws, so
        /// UserRegistrationData and the dates always reflect the file on disk. A valid file can
        /// also start the interval sync.
        /// </summary>
        internal void UpdateUserRegistration(string firstName, string lastName, string email, string title)
        {
            if(MachineActivationData == null) throw new Exception("No license found!");
            try
            {
                var registrationDto = ApiAccessorFactory.GetAccessor<IRegistrationAccessor>(LicenseConnectionData).SubmitRegistrationData(MachineActivationData, firstName, lastName, email, title);
                PersistToDisk.SaveUserRegistrationData(ProductDescription, registrationDto);
            }
            catch (Exception) { throw; }
            finally { var _ = LoadUserRegistrationFromDisk(); }
        }

        /// <summary>
        /// Fetches the license for the key, and checkLicenseData can throw to stop the flow before
        /// anything is activated. The description and public key change and the file is saved only
        /// when the server returns activation data. The finally reload checks the signature against
        /// whatever key is then current.
        /// </summary>
        internal void UpdateMachineActivation(string licenseKey, Action<LicenseDto> checkLicenseData, out string serverResponse)
        {
            serverResponse = null;
            try
            {
                var activationAccessor = ApiAccessorFactory.GetAccessor<IActivationAccessor>(LicenseConnectionData);
                var licenseDto = activationAccessor.SubmitLicenseData(licenseKey);
                checkLicenseData.Invoke(licenseDto);
                serverResponse = activationAccessor.SubmitActivationData(licenseDto, licenseKey, out var machineActivationDto);
                if (machineActivationDto != null)
                {
                    ProductDescription = licenseDto.ProductName;
                    EncryptionKey = licenseDto.PublicKey;
                    PersistToDisk.SaveMachineActivationData(ProductDescription, machineActivationDto);
                }
            }
            catch (Exception) { throw; }
            finally { var _ = LoadMachineActivationFromDisk(true); }
        }
        /// <summary>
        /// Runs at most once per instance and is skipped when IntervalBase is already today. The
        /// send is asynchronous, and its continuation does the saving.
        /// </summary>
        private void PerformIntervalSync(RegistrationDto currentRegistrationData)
        {
            if (IntervalSyncHasBeenPerformed) return;
            if (IntervalBase.Date == DateTime.Today.Date) return;

            try
            {
                _ = ApiAccessorFactory.GetAccessor<IRegistrationAccessor>(LicenseConnectionData)
                    .SubmitIntervalDataAsync(Cryptography.GetDtoFromBase64EncodedString<UserRegistrationDto>(currentRegistrationData.RegistrationData))
                    .ContinueWith(x =>
                    {
                        try
                        {
                            // Only a successful result is saved. A faulted one leaves the flag
                            // false, so a later registration load tries again.
                            if (x.IsCompleted && !x.IsFaulted)
                            {
                                PersistToDisk.SaveUserRegistrationData(ProductDescription, x.Result);
                                // The flag is set before the reload because the reload calls back
                                // into this method and would otherwise send again.
                                IntervalSyncHasBeenPerformed = true;
                                var _ = LoadUserRegistrationFromDisk();
                            }
                        }
                        catch (Exception) { } //Unfortunately nothing to do here
                    });
            }
            catch (Exception) { /* Unfortunately nothing happens with regular failures */ }
        }
        /// <summary>
        /// The server is told first, so if that call throws, no local file is deleted. Then both
        /// product folders are removed and the status is recomputed.
        /// </summary>
        internal void ReturnMachineActivation()
        {
            try
            {
                if(MachineActivationData == null) throw new Exception("No license found!");
                ApiAccessorFactory.GetAccessor<IActivationAccessor>(LicenseConnectionData).ReturnActivation(MachineActivationData);
                PersistToDisk.DeleteUserRegistrationData(ProductDescription);
                PersistToDisk.DeleteMachineActivationData(ProductDescription);
                SetLicenseStatus();
            }
            catch (Exception) { throw; }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// The callback marks a file whose description matches ProductDescription and decides
        /// acceptance, which requires a valid signature when validateEncryptionKey is true.
        /// Example: a single matching file with a bad signature sets licenseDataFound, is rejected,
        /// and yields InvalidActivationOnDisk, with its unverified DTO still left in
        /// MachineActivationData.
        /// </summary>
        private bool LoadMachineActivationFromDisk(bool validateEncryptionKey)
        {
            var licenseDataFound = false;
            var machineActivationDto = PersistToDisk.GetMachineActivationDataByCondition(
                (activationDto, machineActivationDto) =>
                {
                    if (!string.IsNullOrEmpty(ProductDescription))
                    {
                        if (ProductDescription == machineActivationDto?.ProductDescription)
                        {
                            licenseDataFound = true;
                            SetMachineActivationData(machineActivationDto);
                        }
                    }
                    return !validateEncryptionKey || DataHasValidSignature(activationDto.ActivationData, activationDto.Signature);
                }, ProductDescription);
            if (machineActivationDto == null)
            {
                CurrentLicenseStatus = licenseDataFound ? ControlStatus.LicenseStatus.InvalidActivationOnDisk : ControlStatus.LicenseStatus.NotActivated;
                return false;
            }
            SetMachineActivationData(machineActivationDto);
            return true;
        }

        private bool LoadUserRegistrationFromDisk()
        {
            // The true argument creates the per-user product folder if it is absent.
            var registrationFilePath = Path.Combine(PersistToDisk.GetUserRegistrationDataFolderPath(ProductDescription, true), PersistToDisk.LicenseDataFileName);
            if (!File.Exists(registrationFilePath))
            {
                CurrentLicenseStatus = ControlStatus.LicenseStatus.NotRegistered;
                return false;
            }
            try
            {
                var fileRegistrationDto = Serializer.Deserialize<RegistrationDto>(File.ReadAllText(registrationFilePath));
                // Set before the signature check, so a registration with a bad signature still
                // supplies the stored fields PerformStatusAction resubmits.
                SetUserRegistrationData(Cryptography.GetDtoFromBase64EncodedString<UserRegistrationDto>(fileRegistrationDto.RegistrationData));
                if (DataHasValidSignature(fileRegistrationDto.RegistrationData, fileRegistrationDto.Signature))
                {
                    PerformIntervalSync(fileRegistrationDto);
                    return true;
                }
                CurrentLicenseStatus = ControlStatus.LicenseStatus.InvalidRegistrationOnDisk;
                return false;
            }
            catch (Exception)
            {
                SetUserRegistrationData(null);
                CurrentLicenseStatus = ControlStatus.LicenseStatus.InvalidRegistrationOnSystem;
                return false;
            }
        }

        /// <summary>
        /// A null DTO clears ProductId and ProductDescription and gives an empty LicenseKey, since
        /// DecipherLicenseKey returns "" for null.
        /// </summary>
        private void SetMachineActivationData(MachineActivationDto machineActivationDto)
        {
            MachineActivationData = machineActivationDto;
            ProductId = MachineActivationData?.ProductId.ToString();
            ProductDescription = MachineActivationData?.ProductDescription;
            LicenseKey = Cryptography.DecipherLicenseKey(MachineActivationData?.LicenseKey);
        }

        /// <summary>
        /// Without a DTO, both dates fall back to DateTime.MinValue, parsed through the current
        /// culture like the stored strings, and IntervalExpiryDate equals IntervalBase. CustomData
        /// is "" while EncryptionKey is empty.
        /// </summary>
        private void SetUserRegistrationData(UserRegistrationDto userRegistrationDto)
        {
            UserRegistrationData = userRegistrationDto;
            ExpiryDate = DateTime.Parse(UserRegistrationData?.ExpiryDate ?? DateTime.MinValue.ToString()).Date;
            IntervalBase = DateTime.Parse(UserRegistrationData?.IntervalBase ?? DateTime.MinValue.ToString()).Date;
            IntervalExpiryDate = IntervalBase.AddDays(UserRegistrationData?.Interval ?? 0).Date;
            CustomData = Cryptography.DecipherCustomData(EncryptionKey, UserRegistrationData?.CustomData);
        }

        /// <summary>
        /// A distinct exception type lets PerformStatusAction tell missing fields apart from server
        /// failures.
        /// </summary>
        internal static string RequireNonEmpty(string valueFromDto)
        {
            if(string.IsNullOrEmpty(valueFromDto)) throw new KeyNotFoundException("Specified value not found in the provided DTO.");
            return valueFromDto;
        }
        #endregion
    }

    internal static class LicenseClientExtensions
    {
        /// <summary>
        /// Only the concrete client is accepted because the form is built on it. A null owner shows
        /// an unowned modal dialog, and its result is ignored.
        /// </summary>
        public static void ShowUserRegistrationForm(this ILicenseClient licenseClient, System.Windows.Forms.Form owner)
        {
            var concreteClient = licenseClient as LicenseClient;
            if (!(licenseClient is LicenseClient)) throw new InvalidCastException("The object provided is not of the expected type: " + typeof(LicenseClient).FullName);
            using var form = new Forms.UserRegistrationForm(concreteClient);
            _ = form.ShowDialog(owner);
        }
    }
}
