/*
 * Declares the license core contract that covers status and control state, expiry, validity flags,
 * the HTTP client and key, and the stored activation and registration DTOs. It also covers the
 * operations that read, save, signature-check and system-check those DTOs, build prompt text and
 * convert JSON. AutoRegistration relies on its status, prompt, disk, date and JSON members.
 */
using Talnelia.Licensing.Classes;
using Talnelia.Licensing.DTO;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Talnelia.Licensing
{
    interface ILicenseCore
    {
        /// <summary>
        /// Read-only, unlike most members here, which are settable.
        /// </summary>
        byte[] Salt { get; }
        string MachineDataHashString { get; set; }
        LicenseCoreBase.ControlState CurrentControlState { get; set; }
        LicenseCoreBase.LicenseStatus CurrentLicenseStatus { get; set; }
        DateTime ExpiryDate { get; set; }
        bool ActivationDataOnDiskIsValid { get; set; }
        bool ActivationIsValidOnThisSystem { get; set; }
        bool RegistrationDataOnDiskIsValid { get; set; }
        bool RegistrationIsValidOnThisSystem { get; set; }
        bool LicenseKeyValuesDiffer { get; set; }
        string ProductDescription { get; set; }
        int DaysRemaining { get; set; }
        string APIAddress { get; set; }
        string APIVersion { get; set; }
        HttpClient Client { get; set; }
        string Key { get; set; }
        string CustomData { get; set; }
        IActivationDto ActivationDto { get; set; }
        IRegistrationDto RegistrationDto { get; set; }
        IUserRegistrationDto UserRegistrationDto { get; set; }
        int IntervalSyncCount { get; set; }
        IUsageCore Usage { get; }

        // Procedures
        bool SaveActivationDataToDisk(IActivationDto dto);
        /// <summary>
        /// Takes the concrete RegistrationDto, while the activation counterpart takes the
        /// interface.
        /// </summary>
        bool SaveRegistrationDataToDisk(RegistrationDto dto);
        bool SaveRegistrationJsonToDisk(string rawJson);
        bool SaveServerDataToDisk(string rawJson, bool IsActivation, bool IsRegistration);
        /// <summary>
        /// Both validity checks take the public key; AutoRegistration passes its Key right after
        /// saving a registration.
        /// </summary>
        bool ValidActivationExistsOnDisk(string publicKey);
        bool ValidRegistrationExistsOnDisk(string publicKey);

        // Functions
        IActivationDto GetActivationFromDisk();
        IRegistrationDto GetRegistrationFromDisk();
        bool LicenseStatusIsOkay();
        Task UpdateIntervalStatusAsync();
        Task ApiCallIntervalStatusAsync();
        Task AutoRegisterAsync();
        /// <summary>
        /// Name, email and title default to "n/a", so a caller passing only the activation gets
        /// placeholder personal fields.
        /// </summary>
        IUserRegistrationDto CreateUserRegistrationDto(IActivationDto dto1, string firstName = "n/a", string lastName = "n/a", string email = "n/a", string title = "n/a");
        bool DeleteRegistrationOnDisk();
        string DisplayExceptionMessage(string errorMessage);
        HttpClient GetClient(string address);
        DateTime GetDateTimeFromString(string dateString);
        string GetNameOfEnumValue<T>(int value);
        void PerformStatusAction(bool messageDialog = false, bool user = true);
        bool SetProductDescription();
        /// <summary>
        /// Maps a UserPrompt value to the text shown to the user.
        /// </summary>
        string UserPromptMessage(LicenseCoreBase.UserPrompt prompt);
        void StoreCustomDataInMemory();
        IUserRegistrationDto GetUserRegistrationFromBase64String(string jsonBase64RegistrationString);
        string GetSystemData(string Key);
        bool LicenseIsActive();
        KeyValuePair<string, string>[] SplitCustomData(string customData);
        bool ActivationHasValidSignature(IActivationDto activationDto, string publicKey);
        bool RegistrationHasValidSignature(IRegistrationDto registrationDto, string publicKey);
        bool ActivationIsValidForThisSystem(IActivationDto activationDto);
        bool RegistrationIsValidForThisSystem(IRegistrationDto registrationDto);
        bool LicenseKeysDiffer(IActivationDto activationDto, IRegistrationDto registrationDto);

        /// <summary>
        /// AutoRegistration decodes the ping reply as a plain string and the registration reply as
        /// RegistrationDto through this method.
        /// </summary>
        T DeserializeFromJson<T>(string json);
        string SerializeToJson<T>(T obj);
    }
}
