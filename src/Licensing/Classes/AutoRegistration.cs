/*
 * Talks to the licensing server on behalf of a LicenseCore: it pings the server, turns a stored
 * activation into a registration, and stores the server's reply. Each public async call returns a
 * message paired with a color for display. Black marks success and DarkRed marks failure. Along
 * the way it also updates Core's license status, expiry date or control state. The parameterless
 * RegisterAsync reads the activation from disk and has Core build a user registration from it,
 * then passes that to the overload that posts it, saves the reply to disk and judges its expiry.
 * Endpoints are relative paths, so they resolve against the BaseAddress of the injected
 * HttpClient.
 */
using Talnelia.Licensing.DTO;
using Talnelia.Licensing.Entities;
using System;
using System.Drawing;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Talnelia.Licensing.Classes
{
    internal class AutoRegistration
    {
        #region Fields
        /// <summary>
        /// Backing values for the Black and DarkRed properties, which color every message tuple
        /// returned by this class.
        /// </summary>
        private Color black = Color.Black;
        private Color darkRed = Color.DarkRed;
        /// <summary>
        /// Last registration reply deserialized by RegisterAsync(IUserRegistrationDto); null until
        /// a reply arrives or when the reply body does not deserialize.
        /// </summary>
        private RegistrationDto RegistrationDto { get; set; }
        private Color Black { get => black; }
        private Color DarkRed { get => darkRed; }
        #endregion
        #region Properties
        public string Description { get; set; }
        public string ApiVersion { get; set; }
        /// <summary>
        /// Public key handed to Core.ValidRegistrationExistsOnDisk right after a registration reply
        /// is saved.
        /// </summary>
        public string Key { get; set; }
        public string APIAddress { get; set; }
        public LicenseCore Core { get; set; }
        /// <summary>
        /// Parsed from the registration reply and copied into Core.ExpiryDate before the expiry
        /// comparison.
        /// </summary>
        public DateTime ExpiryDate { get; set; }
        public bool RegistrationDataOnDiskIsValid { get; set; }
        public bool ActivationDataOnDiskIsValid { get; set; }
        public DateTime IntervalBase { get; set; }
        public bool IntervalIsCurrent { get; set; }
        public bool ConnectedToServer { get; set; }
        /// <summary>
        /// Filled only by Init from Core.CurrentLicenseStatus; it stays null until
        /// InitializeCoreProperties runs.
        /// </summary>
        public string StatusMessage { get; set; }
        public HttpClient Client { get; set; }
        #endregion
        #region Constructor
        /// <summary>
        /// Only stores references and does no network or disk work, so StatusMessage stays empty
        /// until InitializeCoreProperties is called.
        /// </summary>
        public AutoRegistration(LicenseCore core, string apiVersion, string apiAddress, string publicKey, HttpClient client)
        {
            Core = core;
            ApiVersion = apiVersion;
            APIAddress = apiAddress;
            Key = publicKey;
            Client = client;
        }
        #endregion
        #region Methods
        public void InitializeCoreProperties()
        {
            Init();
        }
        /// <summary>
        /// Initializes core properties at the start of the autoregistration process.
        /// </summary>
        private void Init()
        {
            // Any exception thrown while building the prompt is swallowed, which leaves
            // StatusMessage at its previous value.
            try
            {
                // A status not listed here, such as NotSet, leaves StatusMessage unchanged.
                switch (Core.CurrentLicenseStatus)
                {
                    case LicenseCoreBase.LicenseStatus.IsRegisteredAndCurrent:
                        StatusMessage = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.ExistingRegistrationInfo);
                        break;
                    case LicenseCoreBase.LicenseStatus.NotActivated:
                        StatusMessage = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.ActivationIsMissing);
                        break;
                    case LicenseCoreBase.LicenseStatus.IsRegisteredButExpired:
                        StatusMessage = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.LicenseHasExpired);
                        break;
                    case LicenseCoreBase.LicenseStatus.NotRegistered:
                        // NotRegistered maps to the Connecting prompt rather than to an error
                        // prompt.
                        StatusMessage = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.Connecting);
                        break;
                    case LicenseCoreBase.LicenseStatus.InvalidActivationOnDisk:
                        StatusMessage = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.ActivationDataIsInvalidOnDisk);
                        break;
                    case LicenseCoreBase.LicenseStatus.InvalidActivationOnSystem:
                        StatusMessage = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.ActivationDataIsInvalidForSystem);
                        break;
                    case LicenseCoreBase.LicenseStatus.InvalidRegistrationOnDisk:
                        StatusMessage = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.RegistrationDataIsInvalidOnDisk);
                        break;
                    case LicenseCoreBase.LicenseStatus.InvalidRegistrationOnSystem:
                        StatusMessage = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.RegistrationDataIsInvalidForSystem);
                        break;
                    case LicenseCoreBase.LicenseStatus.GettingLicenseDataFailed:
                        StatusMessage = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.IORegistrationToDiskError);
                        break;
                    case LicenseCoreBase.LicenseStatus.IntervalCheckRequired:
                        StatusMessage = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.NeedsInternetConnection);
                        break;
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Checks connection with the licensing server automatically on start of an app calling this method
        /// </summary>
        public async Task<Tuple<string, Color>> CheckConnectionAsync()
        {
            // Both defaults are overwritten on every path, because each branch and catch returns
            // its own pair.
            var message = string.Empty;
            var color = Black;
            try
            {
                // The reply counts as a success only if the server returns the same text, Time1,
                // as the path segment.
                var endPoint = $"api/connect/Time1";

                // ConfigureAwait(false) lets the rest of the method run off the caller's context,
                // so UI callers must marshal the returned message and color themselves.
                var response = await Client.GetAsync(endPoint).ConfigureAwait(false);
                if (response.IsSuccessStatusCode)
                {
                    var responseMessage = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The body is a JSON string, so it is decoded before the comparison; for
                    // example the body "Time1", quotes included, becomes Time1 and matches.
                    var responseContent = Core.DeserializeFromJson<string>(responseMessage);
                    if (responseContent == "Time1")
                    {
                        message = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.ConnectionSucceededRegistration);
                        color = Black;
                        return new Tuple<string, Color>(message, color);
                    }
                    else
                    {
                        message = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.ConnectionFailed);
                        color = DarkRed;
                        return new Tuple<string, Color>(message, color);
                    }
                }
                // A non-success status code is reported through its ReasonPhrase rather than as a
                // fixed prompt.
                message = Core.DisplayExceptionMessage(response.ReasonPhrase);
                color = DarkRed;
                return new Tuple<string, Color>(message, color);
            }

            catch (TaskCanceledException)
            {
                // HttpClient timeouts arrive as TaskCanceledException; this catch and the two
                // below give the same ConnectionFailed and DarkRed result, so this method returns
                // a tuple instead of throwing.
                message = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.ConnectionFailed);
                color = DarkRed;
                return new Tuple<string, Color>(message, color);
            }
            catch (HttpRequestException)
            {
                message = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.ConnectionFailed);
                color = DarkRed;
                return new Tuple<string, Color>(message, color);
            }
            catch (Exception)
            {
                message = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.ConnectionFailed);
                color = DarkRed;
                return new Tuple<string, Color>(message, color);
            }
        }

        /// <summary>
        /// Automatically registers a app calling this method.
        /// This will only work if the user has activated using the official ActivationApp.
        /// </summary>
        public async Task RegisterAsync()
        {
            // Returns quietly when there is no activation on disk or no DTO can be built from it;
            // the tuple from the overload is also discarded, so the outcome shows only through
            // Core.CurrentLicenseStatus and ExpiryDate.
            var activationDto = Core.GetActivationFromDisk();
            if(activationDto == null)
                return;
            var registrationDto = Core.CreateUserRegistrationDto(activationDto);
            if (registrationDto == null)
                return;
            
            await RegisterAsync(registrationDto).ConfigureAwait(false);
        }

        /// <summary>
        /// Will register via the API.
        /// </summary>
        public async Task<Tuple<string, Color>> RegisterAsync(IUserRegistrationDto userRegistrationDto)
        {
            var message = string.Empty;
            var color = Black;
            try
            {
                // The argument must be a UserRegistrationDto because the cast throws for other
                // implementations; only HTTP and cancellation exceptions are caught below, so any
                // other exception reaches the caller.
                var json = Core.SerializeToJson((UserRegistrationDto)userRegistrationDto);
                // StringContent with Encoding.Unicode sends the JSON body as UTF-16 and labels it
                // with that charset.
                var response = await Client
                    .PostAsync($"api/registration", new StringContent(json, Encoding.Unicode, "application/json")).ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    var responseMessage = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    RegistrationDto = Core.DeserializeFromJson<RegistrationDto>(responseMessage);

                    if (RegistrationDto != null)
                    {
                        // The reply is saved first and then re-checked from disk with Key; failing
                        // either step is reported as a disk write error.
                        var saveSuccess = Core.SaveRegistrationDataToDisk(RegistrationDto);
                        var registrationOnDiskIsValid = Core.ValidRegistrationExistsOnDisk(Key);
                        if (!saveSuccess || !registrationOnDiskIsValid)
                        {
                            // Every failure path resets the status to NotSet, so a stale
                            // IsRegisteredAndCurrent does not survive a failed attempt.
                            Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.NotSet;
                            message = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.IORegistrationToDiskError);
                            color = DarkRed;
                            return new Tuple<string, Color>(message, color);
                        }
                        // The expiry arrives as a string inside the reply's Registration and is
                        // parsed by Core.
                        ExpiryDate = Core.GetDateTimeFromString(RegistrationDto.Registration.ExpiryDate);
                        Core.ExpiryDate = ExpiryDate;
                        // Only calendar dates are compared, so a registration expiring today
                        // counts as current, and one expiring the day before today counts as
                        // expired.
                        if (ExpiryDate.Date >= DateTime.Now.Date)
                        {
                            Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.IsRegisteredAndCurrent;
                            message = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.RegistrationSucceeded);
                            color = Black;
                            return new Tuple<string, Color>(message, color);
                        }
                        Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.IsRegisteredButExpired;
                        message = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.LicenseHasExpired);
                        color = DarkRed;
                        return new Tuple<string, Color>(message, color);
                    }

                    // A successful HTTP status whose body does not deserialize to a
                    // RegistrationDto ends up here.
                    Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.NotSet;
                    message = Core.UserPromptMessage(LicenseCoreBase.UserPrompt.RegistrationDataNotReceived);
                    color = DarkRed;
                    return new Tuple<string, Color>(message, color);
                }
                Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.NotSet;
                message = Core.DisplayExceptionMessage(response.ReasonPhrase);
                color = DarkRed;
                return new Tuple<string, Color>(message, color);
            }

            catch (HttpRequestException ex)
            {
                // The exception's own message is passed to Core for display.
                Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.NotSet;
                message = Core.DisplayExceptionMessage(ex.Message);
                color = DarkRed;
                return new Tuple<string, Color>(message, color);
            }
            catch (TaskCanceledException)
            {
                // A timeout also sets the control state to TryConnectionAgain, and the fixed
                // message splits its two sentences with Environment.NewLine.
                Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.NotSet;
                Core.CurrentControlState = LicenseCoreBase.ControlState.TryConnectionAgain;
                message = string.Format("Communication with the licensing server timed-out and canceled.{0}Please try again in a minute", Environment.NewLine, "Task Canceled Error");
                color = DarkRed;
                return new Tuple<string, Color>(message, color);
            }
        }

        #endregion
    }
}
