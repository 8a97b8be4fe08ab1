/*
 * Drives license registration against a web API and turns each outcome into a user-facing message
 * paired with a display colour. InitializeCorePropertiesAsync reads the status already held in
 * LicenseCore and picks a prompt for it. Only the NotRegistered status goes on to the network,
 * calling RegisterAsync, which posts a registration built from the activation on disk. A
 * successful registration is saved, re-validated and then written back into LicenseCore's status
 * and expiry date. CheckConnectionAsync is a separate probe that reports whether the server
 * answers "OK"; it does not change LicenseCore.
 */
using System;
using System.Drawing;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Talnelia.Licensing;
using Talnelia.Licensing.DTO;

namespace Talnelia.App.Licensing.Classes
{
    /// <summary>
    /// Holds no lock and mutates the shared LicenseCore's status, expiry and control state, so
    /// overlapping registration calls on one instance can overwrite each other's results.
    /// </summary>
    internal class AutoRegistration
    {
        /// <summary>
        /// Backing fields for the two colours returned with messages: black marks success and dark
        /// red marks any failure.
        /// </summary>
        private Color black = Color.Black;
        private Color darkRed = Color.DarkRed;

        /// <summary>
        /// Stores its arguments without checking them; Core and Client are dereferenced by every
        /// async method, so both must be non-null before any call.
        /// </summary>
        public AutoRegistration(LicenseCore core, string apiVersion, string apiAddress, string publicKey, HttpClient client)
        {
            Core = core;
            ApiVersion = apiVersion;
            APIAddress = apiAddress;
            Key = publicKey;
            Client = client;
        }

        private RegistrationDto RegistrationDto { get; set; }
        private Color Black => black;
        private Color DarkRed => darkRed;
        public string Description { get; set; }
        public string ApiVersion { get; set; }
        public string Key { get; set; }
        public string APIAddress { get; set; }
        public LicenseCore Core { get; set; }
        public DateTime ExpiryDate { get; set; }
        public bool RegistrationDataOnDiskIsValid { get; set; }
        public bool ActivationDataOnDiskIsValid { get; set; }
        public DateTime IntervalBase { get; set; }
        public bool IntervalIsCurrent { get; set; }
        public bool ConnectedToServer { get; set; }
        public string StatusMessage { get; set; }
        public HttpClient Client { get; set; }

        /// <summary>
        /// Public entry point; callers should read StatusMessage after awaiting, since no result is
        /// returned.
        /// </summary>
        public async Task InitializeCorePropertiesAsync()
        {
            await InitAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Maps Core.CurrentLicenseStatus to a prompt in StatusMessage. Any exception, including
        /// one escaping RegisterAsync, is caught and not rethrown, so StatusMessage keeps whatever
        /// was last assigned.
        /// </summary>
        private async Task InitAsync()
        {
            try
            {
                switch (Core.CurrentLicenseStatus)
                {
                    case LicenseCore.LicenseStatus.InvalidActivationOnDisk:

                        StatusMessage = Core.UserPromptMessage(LicenseCore.UserPrompt.ActivationDataIsInvalidOnDisk);

                        break;
                    case LicenseCore.LicenseStatus.InvalidActivationOnSystem:

                        StatusMessage = Core.UserPromptMessage(LicenseCore.UserPrompt.ActivationDataIsInvalidForSystem);

                        break;
                    case LicenseCore.LicenseStatus.InvalidRegistrationOnDisk:

                        StatusMessage = Core.UserPromptMessage(LicenseCore.UserPrompt.RegistrationDataIsInvalidOnDisk);

                        break;
                    case LicenseCore.LicenseStatus.InvalidRegistrationOnSystem:

                        StatusMessage = Core.UserPromptMessage(LicenseCore.UserPrompt.RegistrationDataIsInvalidForSystem);

                        break;
                    case LicenseCore.LicenseStatus.GettingLicenseDataFailed:

                        StatusMessage = Core.UserPromptMessage(LicenseCore.UserPrompt.IORegistrationToDiskError);

                        break;
                    case LicenseCore.LicenseStatus.IsRegisteredButExpired:

                        StatusMessage = Core.UserPromptMessage(LicenseCore.UserPrompt.LicenseHasExpired);

                        break;
                    case LicenseCore.LicenseStatus.IsRegisteredAndCurrent:

                        StatusMessage = Core.UserPromptMessage(LicenseCore.UserPrompt.ExistingRegistrationInfo);

                        break;
                    case LicenseCore.LicenseStatus.IntervalCheckRequired:

                        StatusMessage = Core.UserPromptMessage(LicenseCore.UserPrompt.NeedsInternetConnection);

                        break;
                    case LicenseCore.LicenseStatus.NotActivated:

                        StatusMessage = Core.UserPromptMessage(LicenseCore.UserPrompt.ActivationIsMissing);

                        break;
                    case LicenseCore.LicenseStatus.NotRegistered:

                        StatusMessage = Core.UserPromptMessage(LicenseCore.UserPrompt.Connecting);

                        // StatusMessage stays at the Connecting prompt afterwards; the
                        // registration result is reflected only in Core's status and expiry.
                        await RegisterAsync().ConfigureAwait(false);

                        break;
                    // Statuses without a case, such as NotSet, leave StatusMessage unchanged.
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns a message and colour; black only when the server replies with a successful
        /// status and a body equal to "OK", dark red in every other path, and it never throws.
        /// </summary>
        public async Task<Tuple<string, Color>> CheckConnectionAsync()
        {
            string retVal = string.Empty;

            Color retCol = Black;

            try
            {
                string uri = "TestConnectionAtThisAddress";

                // A relative path is resolved against the HttpClient's BaseAddress, so the
                // injected client must have one set.
                var responseCore = await Client.GetAsync(uri).ConfigureAwait(false);

                if (responseCore.IsSuccessStatusCode)
                {
                    string data = await responseCore.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The body is parsed as a JSON string, so the server must send the quoted
                    // value; the comparison below is exact and case-sensitive.
                    string serverData = Core.DeserializeFromJson<string>(data);

                    if (serverData == "OK")
                    {
                        retVal = Core.UserPromptMessage(LicenseCore.UserPrompt.ConnectionSucceededRegistration);

                        retCol = Black;

                        return new Tuple<string, Color>(retVal, retCol);
                    }    
                    else
                    {
                        retVal = Core.UserPromptMessage(LicenseCore.UserPrompt.ConnectionFailed);

                        retCol = DarkRed;
                        return new Tuple<string, Color>(retVal, retCol);
                    }
                }
                else
                {
                    // A non-success status skips the early returns and reaches the final return
                    // with the server's reason phrase.
                    retVal = Core.DisplayExceptionMessage(responseCore.ReasonPhrase);

                    retCol = DarkRed;
                }
            }
            //  Timeout
            catch (TaskCanceledException)
            {
                retVal = Core.UserPromptMessage(LicenseCore.UserPrompt.ConnectionFailed);

                retCol = DarkRed;
            }
            //  See doc for general exceptions thrown by HttpClient
            catch (HttpRequestException)
            {
                retVal = Core.UserPromptMessage(LicenseCore.UserPrompt.ConnectionFailed);

                retCol = DarkRed;
            }
            catch (Exception)
            {
                retVal = Core.UserPromptMessage(LicenseCore.UserPrompt.ConnectionFailed);

                retCol = DarkRed;
            }

            return new Tuple<string, Color>(retVal, retCol);
        }

        /// <summary>
        /// Sends a registration only when an activation exists on disk and Core can build a DTO
        /// from it; otherwise it does nothing.
        /// </summary>
        public async Task RegisterAsync()
        {
            var activation = Core.GetActivationFromDisk();

            //  Attempt registration only when there is activation on disk
            if (activation != null)
            {
                // The four user fields are passed as empty strings, so this path registers using
                // only the activation data.
                var userRegistrationDto = Core.CreateUserRegistrationDto(activation, "", "", "", "");

                if (userRegistrationDto != null)
                {
                    await RegisterAsync(userRegistrationDto).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Posts the DTO, then saves and validates the returned registration before setting Core's
        /// status. Failures set the status to NotSet. Only HttpRequestException and
        /// TaskCanceledException are caught; other exceptions, such as from serialization or
        /// saving, reach the caller.
        /// </summary>
        public async Task<Tuple<string, Color>> RegisterAsync(IUserRegistrationDto userRegistrationDto)
        {
            string retVal = string.Empty;

            Color retCol = Black;

            try
            {
                var serializedObject = Core.SerializeToJson(userRegistrationDto);

                // The JSON is encoded with Encoding.Unicode (UTF-16), and StringContent advertises
                // that charset in the content type.
                var response = await Client.PostAsync("registration/user", new StringContent(serializedObject, Encoding.Unicode, "application/json")).ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    string data = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Kept in a property so the expiry date can be read from it below.
                    RegistrationDto = Core.DeserializeFromJson<RegistrationDto>(data);

                    if (RegistrationDto != null)
                    {
                        // Saving alone is not enough: the data is read back and checked against
                        // Key, and both must succeed before the expiry date is trusted.
                        bool regSaved = Core.SaveRegistrationDataToDisk(RegistrationDto);

                        bool isValid = Core.ValidRegistrationExistsOnDisk(Key);

                        if (regSaved && isValid)
                        {
                            // The expiry is copied to Core so the rest of the licensing code sees
                            // the same date as this instance.
                            ExpiryDate = Core.GetDateTimeFromString(RegistrationDto.Registration.ExpiryDate);

                            Core.ExpiryDate = ExpiryDate;

                            // Only calendar days are compared, so a license expiring today is
                            // still current: expiry on day D with today D gives current, and today
                            // D+1 gives expired.
                            if (ExpiryDate.Date >= DateTime.Now.Date)
                            {
                                Core.CurrentLicenseStatus = LicenseCore.LicenseStatus.IsRegisteredAndCurrent;

                                retVal = Core.UserPromptMessage(LicenseCore.UserPrompt.RegistrationSucceeded);

                                retCol = Black;
                            }
                            else
                            {
                                Core.CurrentLicenseStatus = LicenseCore.LicenseStatus.IsRegisteredButExpired;

                                retVal = Core.UserPromptMessage(LicenseCore.UserPrompt.LicenseHasExpired);

                                retCol = DarkRed;
                            }
                        }
                        else
                        {
                            // Status is reset to NotSet rather than left at its previous value, so
                            // a failed save doesn't leave a stale registered state.
                            Core.CurrentLicenseStatus = LicenseCore.LicenseStatus.NotSet;

                            retVal = Core.UserPromptMessage(LicenseCore.UserPrompt.IORegistrationToDiskError);

                            retCol = DarkRed;
                        }
                    }
                    else
                    {
                        // A successful response whose body deserializes to null counts as no data
                        // received.
                        Core.CurrentLicenseStatus = LicenseCore.LicenseStatus.NotSet;

                        retVal = Core.UserPromptMessage(LicenseCore.UserPrompt.RegistrationDataNotReceived);

                        retCol = DarkRed;
                    }
                }
                else
                {
                    Core.CurrentLicenseStatus = LicenseCore.LicenseStatus.NotSet;

                    retVal = Core.DisplayExceptionMessage(response.ReasonPhrase);

                    retCol = DarkRed;
                }
            }
            //  Connection Problem
            catch (HttpRequestException ex)
            {
                Core.CurrentLicenseStatus = LicenseCore.LicenseStatus.NotSet;

                // The exception text is passed to Core for display, unlike the fixed prompt used
                // for timeouts.
                retVal = Core.DisplayExceptionMessage(ex.Message);

                retCol = DarkRed;
            }
            //  Timeout
            catch (TaskCanceledException)
            {
                // HttpClient reports a timeout as TaskCanceledException.
                Core.CurrentLicenseStatus = LicenseCore.LicenseStatus.NotSet;

                // Only the timeout path sets a control state, signalling that a retry is expected;
                // other failures leave CurrentControlState as it was.
                Core.CurrentControlState = LicenseCore.ControlState.TryConnectionAgain;

                // The timeout message is a newline followed by fixed text, not a Core prompt.
                retVal = $"{Environment.NewLine}ConnectionFailed";

                retCol = DarkRed;
            }

            return new Tuple<string, Color>(retVal, retCol);
        }
    }
}
