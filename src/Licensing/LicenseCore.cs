using Talnelia.Licensing.Classes;
using Talnelia.Licensing.DTO;
using Talnelia.Licensing.Factories;
using Talnelia.Licensing.Forms;
using LicenseMessage = Talnelia.App.Forms.LicenseMessage;
using Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.IO;

namespace Talnelia.Licensing
{
    /// <summary>
    /// Holds the license state for one product. It reads and writes the machine-wide activation
    /// file and the per-user registration file, and syncs the registration with the licensing API.
    /// </summary>
    public class LicenseCore : LicenseCoreBase, ILicenseCore
    {
        #region Fields, Constructor, Enums & Properties

        /// <summary>
        /// A reference to the message box dialog
        /// </summary>
        private LicenseMessage msgDialog;

        /// <summary>
        /// A reference to the License dialog
        /// </summary>
        private License licenseDialog;


        /// <summary>
        /// A reference to UsageCore object
        /// </summary>
        protected UsageCore usageCoreInstance;

        /// <summary>
        /// Returns an instance to the Messages dialog.
        /// </summary>
        private LicenseMessage MessageDialog
        {
            get
            {
                if (msgDialog == null)
                {
                    string message = string.Empty;

                    // Thresholds: 0 means expiring tomorrow, 1 to 10 shows the day count, negative
                    // means expired, and above 10 leaves the message empty. The text is built only
                    // when the dialog is first created, so later changes to DaysRemaining are not
                    // reflected.
                    if (DaysRemaining == 0)
                        message = string.Format("This license will expire tomorrow!", DaysRemaining);
                    if (DaysRemaining > 0 && DaysRemaining <= 10)
                        message = string.Format("This license will expire in {0} days", DaysRemaining);
                    if (DaysRemaining < 0)
                        message = string.Format("This License Expired on: {0}.", ExpiryDate.ToShortDateString());

                    msgDialog = new LicenseMessage(ProductDescription, message);
                }
                return msgDialog;
            }
        }
        /// <summary>
        /// Returns an instance to the License Dialog.
        /// </summary>
        private License LicenseDialog
        {
            get
            {
                // Created once and reused. Key, APIAddress and APIVersion are captured at first
                // access, so later changes to them do not reach this dialog.
                if (licenseDialog == null)
                    licenseDialog = new License(ProductDescription, Key, this, APIAddress, APIVersion);
                return licenseDialog;
            }
        }

        /// <summary>
        /// Authomatic Registration task flag 
        /// </summary>
        private bool DoAutoRegistration { get; set; }

        /// <summary>
        /// Returns an instance to the UsageCore object.
        /// </summary>
        public IUsageCore Usage
        {
            get
            {
                try
                {
                    // Construction failures return null without caching, so the next access tries
                    // again.
                    if (usageCoreInstance == null)
                        usageCoreInstance = new UsageCore(this, APIAddress);
                    return usageCoreInstance;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The Constructor
        /// </summary>
        public LicenseCore() : base() { }

        /// <summary>
        /// The DI Constructor
        /// </summary>
        /// <param name="dtoFactory">Dto Dependency</param>
        [InjectionConstructor]
        public LicenseCore(IDtoFactory dtoFactory) => this.DtoFactory = dtoFactory;

        /// <summary>
        /// The 2nd Constructor
        /// </summary>
        /// <param name="productDescription"></param>
        public LicenseCore(string productDescription) : base() => this.ProductDescription = productDescription;

        #endregion

        #region File I/O Operations

        /// <summary>
        /// Saves the activation information to disk.
        /// </summary>
        /// <returns>True on success, False otherwise</returns>
        public bool SaveActivationDataToDisk(IActivationDto dto)
        {
            try
            {
                // File.CreateText truncates an existing file, so each save replaces the previous
                // activation data entirely. This method catches every exception type, including
                // the MissingFieldException from the directory lookup.
                using (StreamWriter w = File.CreateText(Path.Combine(GetProgramDataDirectoryInfo(true).FullName, LicenseDataFileName)))
                {
                    string json = SerializeToJson((ActivationDto)dto);
                    w.Write(json);
                }
                return true;
            }
            catch (Exception ex)
            {
                UserPromptMessage(UserPrompt.IOActivationFromDiskError);
                return false;
            }
        }

        /// <summary>
        /// Retrieves the activation information from disk.
        /// </summary>
        /// <returns>IActivation object on success, Null otherwise</returns>
        public IActivationDto GetActivationFromDisk()
        {
            try
            {
                DirectoryInfo di = GetProgramDataDirectoryInfo(false);
                // Only a missing directory returns null without a prompt. A missing file inside an
                // existing directory raises FileNotFoundException, which is an IOException, so it
                // prompts and returns null.
                if (!di.Exists)
                    return null;

                using (StreamReader r = File.OpenText(Path.Combine(di.FullName, LicenseDataFileName)))
                {
                    string json = r.ReadToEnd();
                    IActivationDto dto = DeserializeFromJson<ActivationDto>(json);

                    IMachineActivationDto machineActivation = GetMachineActivationFromBase64String(dto.ActivationData);
                    dto.Activation = machineActivation;

                    // LicenseId, ProductId, ActivationId and ProductDescription are overwritten
                    // only when the signature verifies against Key. Otherwise null is returned and
                    // those properties keep their previous values.
                    if (dto != null && ActivationHasValidSignature(dto, Key))
                    {
                        LicenseId = machineActivation.LicenseId;
                        ProductId = machineActivation.ProductId;
                        ActivationId = machineActivation.ActivationId;
                        ProductDescription = machineActivation.ProductDescription;
                        return dto;
                    }
                }
            }
            catch (IOException ex)
            {
                UserPromptMessage(UserPrompt.IORegistrationFromDiskError);
            }
            return null;
        }

        /// <summary>
        /// Save the user registration data to disk.
        /// The data appears as a Json object in the file
        /// </summary>
        /// <returns>True on success, False otherwise</returns>
        public bool SaveRegistrationDataToDisk(RegistrationDto dto)
        {
            try
            {
                using (StreamWriter w = File.CreateText(Path.Combine(GetUserDataDirectoryInfo(true).FullName, LicenseDataFileName)))
                {
                    string json = SerializeToJson((RegistrationDto)dto);
                    w.Write(json);
                }
                return true;
            }
            catch (IOException ioe)
            {
                UserPromptMessage(UserPrompt.IORegistrationToDiskError);
                return false;
            }
        }

        /// <summary>
        /// Save the server data (whether activation, registration, validation, or syncing) to disk.
        /// The data appears as a Json object in the file
        /// </summary>
        /// <returns>True on success, False otherwise</returns>
        public bool SaveServerDataToDisk(string rawJson, bool IsActivation, bool IsRegistration)
        {
            // If both flags are true, the registration directory wins because it is assigned last.
            // If neither is true, nothing is written and false is returned.
            try
            {
                DirectoryInfo dir = null;
                if (IsActivation)
                    dir = GetProgramDataDirectoryInfo(true);
                if(IsRegistration)
                    dir = GetUserDataDirectoryInfo(true);

                string path = string.Empty;

                if (dir != null)
                path = Path.Combine(dir.FullName, LicenseDataFileName);
                else
                    return false;

                using (StreamWriter writer = File.CreateText(path))
                {
                    writer.Write(rawJson);
                }
                return true;
            }
            catch (IOException ioe)
            {
                UserPromptMessage(UserPrompt.IORegistrationToDiskError);
                return false;
            }
        }

        /// <summary>
        /// Save the user registration json to disk.
        /// </summary>
        /// <param name="rawJson">The raw Json from the server</param>
        /// <returns>True on success, False otherwise</returns>
        public bool SaveRegistrationJsonToDisk(string rawJson)
        {
            try
            {
                using (StreamWriter w = File.CreateText(Path.Combine(GetUserDataDirectoryInfo(true).FullName, LicenseDataFileName)))
                {
                    w.Write(rawJson);
                }
                return true;
            }
            catch (IOException e)
            {
                UserPromptMessage(UserPrompt.IORegistrationToDiskError);
                return false;
            }
        }

        /// <summary>
        /// Retrieves the registration information from disk.
        /// </summary>
        /// <returns>IRegistrationDto object on success, Null otherwise</returns>
        public IRegistrationDto GetRegistrationFromDisk()
        {
            try
            {
                DirectoryInfo di = GetUserDataDirectoryInfo(false);
                if (!di.Exists)
                    return null;

                string file = Path.Combine(di.FullName, LicenseDataFileName);
                // Unlike the activation reader, a missing registration file returns null without
                // any prompt.
                if (!File.Exists(file))
                    return null;
                using (StreamReader r = File.OpenText(file))
                {
                    string json = r.ReadToEnd();
                    IRegistrationDto dto = DeserializeFromJson<RegistrationDto>(json);

                    IUserRegistrationDto userRegistrationDto = GetUserRegistrationFromBase64String(dto.RegistrationData);
                    dto.Registration = userRegistrationDto;

                    if (dto != null && dto != null)
                        return dto;
                }
            }
            catch (Exception ioe)
            {
                UserPromptMessage(UserPrompt.IORegistrationFromDiskError);
            }
            return null;
        }

        /// <summary>
        /// Determines if an activation file exists on the system.
        /// If exists, checks the validity of the signature
        /// </summary>
        /// <param name="publicKey">The public key received from the server</param>
        /// <returns>True if the information exeists and is valid, False if the file does not exists or if the signature is invalid</returns>
        public bool ValidActivationExistsOnDisk(string publicKey)
        {
            try
            {
                DirectoryInfo di = GetProgramDataDirectoryInfo(false);
                if (!di.Exists)
                    return false;

                using (StreamReader r = File.OpenText(Path.Combine(di.FullName, LicenseDataFileName)))
                {
                    try
                    {
                        string json = r.ReadToEnd();
                        IActivationDto dto = DeserializeFromJson<ActivationDto>(json);

                        if (dto != null)
                        {
                            // The caller's publicKey is used here, not Key. A file whose JSON
                            // deserializes to null returns false without a prompt.
                            if (!ActivationHasValidSignature(dto, publicKey))
                            {
                                UserPromptMessage(UserPrompt.ActivationDataIsInvalidOnDisk);
                                return false;
                            }
                            return true;
                        }
                    }
                    catch (IOException ioe)
                    {
                        UserPromptMessage(UserPrompt.IOActivationFromDiskError);
                        return false;
                    }
                }
            }
            catch (IOException ioe)
            {
                UserPromptMessage(UserPrompt.IOActivationFromDiskError);
            }
            return false;
        }

        /// <summary>
        /// Determines if a registration file exists on the system.
        /// If exists, checks the validity of the signature
        /// </summary>
        /// <param name="publicKey">The public key received from the server</param>
        /// <returns>True if the information exeists and is valid, False if the file does not exists or if the signature is invalid</returns>
        public bool ValidRegistrationExistsOnDisk(string publicKey)
        {
            try
            {
                DirectoryInfo di = GetUserDataDirectoryInfo(false);
                if (!di.Exists)
                    return false;

                using (StreamReader r = File.OpenText(Path.Combine(di.FullName, LicenseDataFileName)))
                {
                    try
                    {
                        string json = r.ReadToEnd();
                        RegistrationDto dto = DeserializeFromJson<RegistrationDto>(json);

                        if (dto != null)
                        {
                            // A file that deserializes to null returns false without a prompt.
                            // Only a failed signature shows the invalid-data prompt.
                            if (!RegistrationHasValidSignature(dto, publicKey))
                            {
                                UserPromptMessage(UserPrompt.RegistrationDataIsInvalidOnDisk);
                                return false;
                            }
                            return true;
                        }
                    }
                    catch (IOException ioe)
                    {
                        UserPromptMessage(UserPrompt.IORegistrationFromDiskError);
                        return false;
                    }
                }
            }
            catch (IOException ioe)
            {
                UserPromptMessage(UserPrompt.IORegistrationFromDiskError);
            }
            return false;
        }

        /// <summary>
        /// Acquires/Generates a user data directory info
        /// </summary>
        /// <param name="createIfNotExist">Create if the directory doesn't exist or not</param>
        /// <returns>DirectoryInfo object if exists, otherwise null</returns>
        private DirectoryInfo GetUserDataDirectoryInfo(bool createIfNotExist)
        {
            // ProductDescription must be set before any license path is built. This check sits
            // outside the try, so the MissingFieldException reaches the caller. The disk readers
            // that catch only IOException let it propagate.
            if (string.IsNullOrEmpty(ProductDescription))
                throw new MissingFieldException("Logic Error: ProductDescription is not defined.");

            try
            {
                // ApplicationData is per user, so each Windows profile has its own registration
                // file under TALNELIA\ProductDescription.
                var di = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TALNELIA", ProductDescription));
                // Every call sets CurrentControlState to Success through this prompt, before the
                // directory is checked or created, so any later prompt in the same operation
                // overrides it.
                UserPromptMessage(UserPrompt.ExistingRegistrationInfo);
                if (createIfNotExist && !di.Exists)
                    Directory.CreateDirectory(di.FullName);

                return di;
            }
            catch (IOException ioe)
            {
                UserPromptMessage(UserPrompt.IOError);
            }
            return null;
        }

        /// <summary>
        /// Acquires/Generates a common application data directory info
        /// </summary>
        /// <param name="createIfNotExist">Create if the directory doesn't exist or not</param>
        /// <returns>DirectoryInfo object if exists, otherwise null</returns>
        private DirectoryInfo GetProgramDataDirectoryInfo(bool createIfNotExist)
        {
            if (string.IsNullOrEmpty(ProductDescription))
                throw new MissingFieldException("Logic Error: ProductDescription is not defined.");

            try
            {
                // CommonApplicationData is shared by all users of the machine, so the activation
                // file is machine-wide. The registration file uses the same file name under the
                // per-user ApplicationData root.
                var di = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TALNELIA", ProductDescription));
                if (createIfNotExist && !di.Exists)
                    Directory.CreateDirectory(di.FullName);

                return di;
            }
            catch (IOException ioe)
            {
                UserPromptMessage(UserPrompt.IOError);
            }
            return null;
        }

        #endregion

        #region Core Methods

        /// <summary>
        /// Performs verification of user registration, license validity, product validity, and activation validity.
        /// Typical usage is to call this at the start of a process.
        /// </summary>
        public bool LicenseStatusIsOkay()
        {
            // A full credential check runs only when the license is not already active. An active
            // license returns true without touching disk or the API.
            if (!LicenseIsActive())
            {
                SetLicenseStatus(true);                     //Check all credentials 
                // The task runs synchronously until its first await and is not observed here.
                // LicenseIsActive below therefore reflects only what SetLicenseStatus set, and an
                // exception thrown after the first await is not seen by this method.
                StatusFollowUpAsync();                      //Perform License Status Follow up asynchronously on a different thread.
                if(LicenseIsActive())
                return true;                                //License is active during this process
                else
                    return false;                           //License is not active during this process  - we should exit our intended process
            }
            return true;  //License status is not in question, we don't need to check
        }

        /// <summary>
        /// Sets the current license status.
        /// </summary>
        protected LicenseStatus SetLicenseStatus(bool allowRecursion = true, bool user = true)
        {
            // A new StatusChecker is made on every call. Status state is kept on this object,
            // which is passed in.
            IStatusChecker statusChecker = new StatusChecker(this);
            return statusChecker.SetLicenseStatus(allowRecursion, user);
        }

        /// <summary>
        /// Called after @see SetLicenseStatus ()
        /// Performs follow up on the current license status asynchronously.
        /// </summary>
        protected async Task StatusFollowUpAsync()
        {
            // IntervalSyncCount is incremented after every UpdateIntervalStatusAsync, so the
            // interval check runs at most once per instance unless the count is reset elsewhere.
            if (IntervalSyncCount == 0)
                await UpdateIntervalStatusAsync().ConfigureAwait(continueOnCapturedContext: false);   //Check API Authorization against DB
        }

        /// <summary>
        /// Asynchronously checks to see if we need to verify via the API if our authorization to use is correct
        /// and changes as app-usage monitoring requires.
        /// </summary>
        public async Task UpdateIntervalStatusAsync()
        {
            // The API sync runs only when IntervalBase is more than one day old. An IntervalBase
            // 25 hours old triggers it; one 23 hours old does not. An unparseable IntervalBase
            // becomes DateTime.MinValue, and one day after that is always in the past, so the sync
            // always runs.
            if (RegistrationDto != null)
                if (GetDateTimeFromString(RegistrationDto.Registration.IntervalBase).AddDays(1) < DateTime.Now)
                    await ApiCallIntervalStatusAsync().ConfigureAwait(continueOnCapturedContext: false);

            //Increment sync flag
            IntervalSyncCount++;
            return;
        }

        /// <summary>
        /// Asychronously tests if the id's we stored to our registration match what the API says.
        /// </summary>
        public async Task ApiCallIntervalStatusAsync()
        {
            try
            {

                int registrationId = RegistrationDto.Registration.RegistrationId;
                int activationId = RegistrationDto.Registration.ActivationId;
                int licenseId = RegistrationDto.Registration.LicenseId;
                int productId = RegistrationDto.Registration.ProductId;

                // The route segments are in the order registration, activation, license, product.
                string api = string.Format("api/registration/sync/{0}/{1}/{2}/{3}", registrationId, activationId, licenseId, productId);
                HttpResponseMessage response = await Client.GetAsync(api).ConfigureAwait(continueOnCapturedContext: false);
                if (response.IsSuccessStatusCode)
                {
                    string json = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                    var dto = DeserializeFromJson<RegistrationDto>(json);
                    // The server text is written to disk verbatim, not reserialized. It is written
                    // only when it parses and its signature verifies against Key, so a rejected
                    // response leaves the existing file in place.
                    if (dto != null && RegistrationHasValidSignature(dto, Key))
                        SaveRegistrationJsonToDisk(json);
                }
                else
                    DisplayExceptionMessage(response.ReasonPhrase);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Asynchronously and automatically registers the credentials to match the activation
        /// </summary>
        public async Task AutoRegisterAsync()
        {
            // Besides returning the activation, this read copies its ids and ProductDescription
            // into this object when the signature verifies.
            var activationDto = GetActivationFromDisk();
            if (activationDto != null)
            {
                //We need to create a User Registraiton so that is may be saved to disk on the server.
                var userRegistrationDto = CreateUserRegistrationDto(activationDto, "n/a", "n/a", "n/a", "n/a");
                // Placeholder "n/a" values are sent for all personal fields when registering
                // automatically.
                if (userRegistrationDto != null)
                    await RegisterAsync(userRegistrationDto).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Asynchronous Call to Server API for Registration of a User Profile
        /// </summary>
        /// <param name="userRegistrationDto">UserRegistrationDto Dependency</param>
        private async Task RegisterAsync(IUserRegistrationDto userRegistrationDto)
        {
            try
            {
                var stringJson = SerializeToJson((UserRegistrationDto)userRegistrationDto);
                // Encoding.Unicode sends the body as UTF-16 and sets the charset to utf-16 in the
                // content type, so the server must accept that encoding.
                var response = await Client.PostAsync("api/registration", new StringContent(stringJson, Encoding.Unicode, "application/json")).ConfigureAwait(continueOnCapturedContext: false);

                if (response.IsSuccessStatusCode)
                {
                    string json = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                    var dto = DeserializeFromJson<RegistrationDto>(json);
                    if (dto != null)
                    {
                        bool saved = SaveRegistrationDataToDisk(dto); //Persist the user registration data to disk
                        bool validate = ValidRegistrationExistsOnDisk(Key);    //Check that the registration data is valid as a final verification step

                        if (!saved || !validate)
                            CurrentLicenseStatus = LicenseStatus.NotRegistered;

                        ExpiryDate = GetDateTimeFromString(RegistrationDto.Registration.ExpiryDate);
                        ExpiryDate = ExpiryDate;
                        // Only the date parts are compared, so a license whose expiry date is
                        // today still counts as current.
                        if (ExpiryDate.Date >= DateTime.Now.Date)
                        {
                            CurrentLicenseStatus = LicenseStatus.IsRegisteredAndCurrent;
                        }
                        else
                        {
                            CurrentLicenseStatus = LicenseStatus.IsRegisteredButExpired;
                        }
                    }
                    else
                        CurrentLicenseStatus = LicenseStatus.NotRegistered;

                }
                else
                {
                    CurrentLicenseStatus = LicenseStatus.NotRegistered;
                }
            }
            catch (HttpRequestException hre)
            {
                CurrentLicenseStatus = LicenseStatus.NotRegistered;
            }
            catch (System.Threading.Tasks.TaskCanceledException ex)
            {
                CurrentLicenseStatus = LicenseStatus.NotRegistered;
                CurrentControlState = ControlState.TryConnectionAgain;
            }
        }

        #endregion

        #region Utility Operations

        /// <summary>
        /// Converts a datestring into a proper datetime object
        /// </summary>
        /// <param name="dateString">string</param>
        /// <returns>DateTime object</returns>
        public DateTime GetDateTimeFromString(string dateString)
        {
            // new DateTime() is DateTime.MinValue. It is returned for unparseable input, and
            // Convert.ToDateTime returns the same value for a null string. Parsing follows the
            // current culture.
            var dateTime = new DateTime();

            try
            { dateTime = Convert.ToDateTime(dateString); }
            catch (FormatException fe)
            { 
            }
            catch (Exception e)
            {
                return dateTime;
            }
            return dateTime;
        }

        /// <summary>
        /// Instantiates a new HttpClient object based on its api address
        /// </summary>
        /// <param name="address">API address</param>
        /// <returns>Instantiated HttpClient</returns>
        public HttpClient GetClient(string address)
        {
            try
            {
                // The default version "1" is written back to APIVersion, so later readers see it
                // as well.
                if (string.IsNullOrEmpty(APIVersion))
                    APIVersion = string.IsNullOrEmpty(APIVersion) ? "1" : APIVersion;

                var client = new HttpClient
                {
                    BaseAddress = new Uri(address)
                };
                client.DefaultRequestHeaders.Accept.Clear();
                client.Timeout = TimeSpan.FromSeconds(120);
                client.DefaultRequestHeaders.Add("api-version", APIVersion);
                client.DefaultRequestHeaders.Accept.Add(
               new MediaTypeWithQualityHeaderValue("application/json"));
                return client;
            }
            catch (Exception e)
            {
                // An address that is null or not an absolute URI makes the Uri constructor throw,
                // which is caught, and null is returned.
                return null;
            }
        }


        /// <summary>
        /// Scans every product folder under CommonApplicationData\TALNELIA for the license data
        /// file. ProductDescription comes from the first file whose signature verifies against Key.
        /// GetDirectories gives no ordering guarantee, so the winner is not fixed when several
        /// products are installed. A missing TALNELIA folder throws, which is caught, and false is
        /// returned.
        /// </summary>
        public bool SetProductDescription()
        {
            try
            {
                var appDirectory = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TALNELIA\\");
                List<DirectoryInfo> appFolders = appDirectory.GetDirectories().ToList();

                foreach (DirectoryInfo appFolder in appFolders)
                {
                    List<FileInfo> activationFile = appFolder.GetFiles().ToList();
                    foreach (FileInfo file in activationFile)
                    {
                        if (file.Name == LicenseDataFileName)
                        {
                            using (StreamReader r = File.OpenText(file.FullName))
                            {
                                try
                                {
                                    string json = r.ReadToEnd();
                                    // ActivationDto is overwritten by every file read, including
                                    // files that fail the signature check below.
                                    ActivationDto = DeserializeFromJson<ActivationDto>(json);
                                    IMachineActivationDto machineActivation = GetMachineActivationFromBase64String(ActivationDto.ActivationData);
                                    if (Cryptography.DataIsValid(ActivationDto.ActivationData, ActivationDto.Signature, Key))
                                    {
                                        ProductDescription = machineActivation.ProductDescription;

                                        return true;
                                    }
                                }
                                catch (IOException ioe)
                                {
                                    UserPromptMessage(UserPrompt.IOError);
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a display message based on a user prompt
        /// </summary>
        /// <param name="prompt">Enum User Prompt</param>
        /// <returns>A display string.</returns>
        public string UserPromptMessage(UserPrompt prompt)
        {
            // Every prompt except the default also sets CurrentControlState. Several I/O methods
            // in this class call this only for that state change and discard the returned text, so
            // changing a case's state changes how those failures appear in the dialogs.
            switch (prompt)
            {
                case UserPrompt.Activating:
                    CurrentControlState = ControlState.InProcess;
                    return "Attempting to activate the license on this system...";

                case UserPrompt.ActivationDataNotReceived:
                    CurrentControlState = ControlState.Error;
                    return "Error: The activation data was not received by the server";

                case UserPrompt.ActivationInvalidProductId:
                    CurrentControlState = ControlState.Error;
                    return "Error: Product Id is invalid.";

                case UserPrompt.ActivationIsMissing:
                    CurrentControlState = ControlState.Error;
                    return "Error: System Activation is Missing!" + Environment.NewLine + "This Application was not activated during installation, so your user profile cannot be registered";

                case UserPrompt.ActivationLimitReached:
                    CurrentControlState = ControlState.Error;
                    return "Activation Limit has been Reached!" + Environment.NewLine + "There are no more activations remaining on this License";

                case UserPrompt.ActivationDataIsInvalidOnDisk:
                    CurrentControlState = ControlState.Error;
                    return "Machine-Activation Data on Disk is Invalid!" + Environment.NewLine + "Please contact TALNELIA support";

                case UserPrompt.ActivationDataIsInvalidForSystem:
                    CurrentControlState = ControlState.Error;
                    return "Machine-Activation Data is Invalid for this System!" + Environment.NewLine + "Please contact TALNELIA support";

                case UserPrompt.ActivationSucceeded:
                    CurrentControlState = ControlState.Success;
                    return "License Activation Succeeded!" + Environment.NewLine + "Your application is now activated on this system.";

                case UserPrompt.CertificateIsInvalid:
                    CurrentControlState = ControlState.Error;
                    return "The X509 Certificate is Invalid!" + Environment.NewLine + "Please Contact Support'";

                case UserPrompt.Connecting:
                    CurrentControlState = ControlState.InProcess;
                    return "Attempting to connect to the licensing service...";

                case UserPrompt.ConnectionFailed:
                    CurrentControlState = ControlState.TryConnectionAgain;
                    return "Connecting to the licensing service failed!" + Environment.NewLine + "Please check your internet connection and try again by clicking 'Attempt Connection'";

                case UserPrompt.ConnectionSucceededActivation:
                    CurrentControlState = ControlState.ReadyForInput;
                    return "Connection to License Server Succeeded!" + Environment.NewLine + "Please enter the license key you received from TALNELIA:" + Environment.NewLine + "Then click the 'Activate License' Button.";

                case UserPrompt.ConnectionSucceededRegistration:
                    CurrentControlState = ControlState.ReadyForInput;
                    return "Connection to License Server Succeeded!" + Environment.NewLine + "Please enter your First Name, Last Name and Email :" + Environment.NewLine + "Then click the 'Register Profile' Button to grant your user profile access to this application:";

                case UserPrompt.ExistingRegistrationInfo:
                    CurrentControlState = ControlState.Success;
                    return "This User Profile is Registered." + Environment.NewLine + "The Application will expire on: " + ExpiryDate.ToShortDateString();

                case UserPrompt.InternalServerError:
                    CurrentControlState = ControlState.Error;
                    return "Error: The server has experienced an internal error";

                case UserPrompt.IOActivationToDiskError:
                    CurrentControlState = ControlState.Error;
                    return "Error: Activation cannot be persisted to disk!";

                case UserPrompt.IOActivationFromDiskError:
                    CurrentControlState = ControlState.Error;
                    return "Error: Machine activation could not be retrieved from disk!";

                case UserPrompt.IOError:
                    CurrentControlState = ControlState.Error;
                    return "Error: System IO directory access failure.";

                case UserPrompt.IORegistrationToDiskError:
                    CurrentControlState = ControlState.Error;
                    return "Error: User registration could not be persisted to disk!";

                case UserPrompt.IORegistrationFromDiskError:
                    CurrentControlState = ControlState.Error;
                    return "Error: User registration could not be retrieved from disk!";

                case UserPrompt.LicenseHasExpired:
                    CurrentControlState = ControlState.ExpiredLicense;
                    return "This License Expired on: " + ExpiryDate.ToShortDateString() + Environment.NewLine + "Please contact TALNELIA about extending your license";

                case UserPrompt.LicenseKeyIsInvalid:
                    CurrentControlState = ControlState.ReadyForInput;
                    return "The License Key you entered is Invalid: " + Environment.NewLine + "Please enter the correct License Key and try again";

                case UserPrompt.NeedsInternetConnection:
                    CurrentControlState = ControlState.TryConnectionAgain;
                    return "Internet Connection Needed!" + Environment.NewLine + "This application needs to connect to the Internet" + Environment.NewLine + "Please verify that your system has a valid connection";

                case UserPrompt.Registering:
                    CurrentControlState = ControlState.InProcess;
                    return "Attempting to register your user profile...";

                case UserPrompt.RegistrationDataIsInvalidOnDisk:
                    CurrentControlState = ControlState.Error;
                    return "User-Registration Data on disk is Invalid!" + Environment.NewLine + "Please contact TALNELIA support";

                case UserPrompt.RegistrationDataIsInvalidForSystem:
                    CurrentControlState = ControlState.Error;
                    return "User-Registration Data is Invalid for this System!" + Environment.NewLine + "Please contact TALNELIA support";

                case UserPrompt.RegistrationDataNotReceived:
                    CurrentControlState = ControlState.Error;
                    return "Error: The registration data was not received by the server";

                case UserPrompt.RegistrationSucceeded:
                    CurrentControlState = ControlState.Success;
                    return "User Profile Registration Succeeded!" + Environment.NewLine + "Your user profile is now registered to access " + this.ProductDescription;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Generates a message to be displayed to the user when available server messages are not known or should not be shared 
        /// (such as during exceptions, timeouts, failed HTTP operations with no content available, etc.)
        /// </summary>
        /// <param name="errorMessage">Customer error message</param>
        /// <returns>Public Client display message</returns>
        public string DisplayExceptionMessage(string errorMessage)
        {
            // Always puts the controls into the Error state, regardless of the message.
            CurrentControlState = ControlState.Error;
            return "Server Response Error" + Environment.NewLine + "Error Message: " + errorMessage + Environment.NewLine + "Please contact support:";
        }

        /// <summary>
        /// Retrieves the name associated with an enum value. 
        /// e.g. Consider a User of the Enum class, change the below example where the integer 5 
        ///         GetNameOfEnumValue<User>(5);
        /// </summary>
        /// <typeparam name="T">An Enum Type</typeparam>
        /// <param name="value">The integer value of the Enum value we seek to display.</param>
        /// <returns></returns>
        public string GetNameOfEnumValue<T>(int value)
        {
            // Enum.GetName returns null when no member of T has this value.
            return Enum.GetName(typeof(T), value);
        }

        /// <summary>
        /// Retrieves the UserRegistration object instance from the Jsonstring in Base64Format
        /// </summary>
        /// <param name="jsonBase64RegistrationString"></param>
        /// <returns></returns>
        public IUserRegistrationDto GetUserRegistrationFromBase64String(string jsonBase64RegistrationString)
        {
            try
            {
                string json = Cryptography.Base64(jsonBase64RegistrationString, false, true, false);
                return DeserializeFromJson<UserRegistrationDto>(json);
            }
            catch (Exception exception)
            {
                // Any decode or JSON failure returns null, so callers must check the result.
                return null;
            }
        }

        /// <summary>
        /// Creates a UserRegistration Object
        /// </summary>
        /// <returns>UserRegistration object instance</returns>
        public IUserRegistrationDto CreateUserRegistrationDto(IActivationDto dto1, string firstName = "n/a", string lastName = "n/a", string email = "n/a", string title = "n/a")
        {
            // Returns null when dto1 or its Activation is null. The name fields must not be null,
            // because RemoveChars calls Replace on them.
            if (dto1 != null)
            {
                var machineActivation = dto1.Activation;
                if (machineActivation != null)
                {
                    firstName = RemoveChars(firstName);
                    lastName = RemoveChars(lastName);
                    email = RemoveChars(email);
                    title = RemoveChars(title);

                    var userRegistration = new UserRegistrationDto();
                    userRegistration.ActivationId = machineActivation.ActivationId;
                    userRegistration.LicenseId = machineActivation.LicenseId;
                    userRegistration.ProductId = machineActivation.ProductId;
                    userRegistration.FirstName = firstName;
                    userRegistration.LastName = lastName;
                    userRegistration.Email = email;
                    userRegistration.Title = title;
                    // Domain and user name are trimmed at the end and lowercased. For example,
                    // "DOMAIN" and "User1" give "domain/user1".
                    userRegistration.MachineUserName = string.Format("{0}/{1}",
                                  Environment.UserDomainName.TrimEnd(),
                                  Environment.UserName.TrimEnd()).ToLower();
                    // The "s" format is local time without an offset, in the form
                    // yyyy-MM-ddTHH:mm:ss. IntervalBase starts equal to the registration time and
                    // is what the one-day sync check compares against.
                    userRegistration.RegistrationTime = DateTime.Now.ToString("s");
                    userRegistration.IntervalBase = DateTime.Now.ToString("s");
                    userRegistration.LicenseKey = machineActivation.LicenseKey;
                    return userRegistration;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Performs whatever action is required based on the users License status.
        /// </summary>
        /// <param name="messageDialog"></param>
        /// <param name="user"></param>
        public void PerformStatusAction(bool messageDialog = false, bool user = true)
        {
            // With user false, auto-registration runs and Wait() blocks the calling thread until
            // it finishes. For bools, & gives the same result as &&, so the second branch runs
            // only for user and messageDialog both true.
            if (user && !messageDialog)
                LicenseDialog.ShowDialog();
            else if (user & messageDialog)
                MessageDialog.ShowDialog();
            else
                AutoRegisterAsync().Wait();
        }

        /// <summary>
        /// Removes special chars that may be used maliciously.
        /// </summary>
        /// <param name="value">The data to clean.</param>
        private string RemoveChars(string value)
        {
            // Only &, < and > are removed. For example, "a<b>&c" becomes "abc". Every other
            // character passes through unchanged.
            value = value.Replace("&", string.Empty);
            value = value.Replace(">", string.Empty);
            value = value.Replace("<", string.Empty);
            return value;
        }

        /// <summary>
        /// Removes the registration data from disk so that the users profile does not have access.
        /// This is mainly a testing component
        /// </summary>
        /// <returns>True of the file no longer exists, False otherwise</returns>
        public bool DeleteRegistrationOnDisk()
        {
            try
            {
                DirectoryInfo di = GetUserDataDirectoryInfo(false);
                // A missing directory returns false. A missing file inside an existing directory
                // returns true, since nothing remains to delete.
                if (!di.Exists)
                    return false;

                var fi = new FileInfo(Path.Combine(di.FullName, LicenseDataFileName));
                if (fi.Exists)
                    fi.Delete();
            }
            catch (IOException ioe)
            {
                UserPromptMessage(UserPrompt.IORegistrationFromDiskError);
                return false;
            }
            return true;
        }

        #endregion
    }
}
