using Talnelia.Licensing.DTO;

namespace Talnelia.Licensing.ApiAccessors
{
    /// <summary>
    /// Every accessor also carries LicenseConnectionData through IApiAccessor, set per instance by
    /// the factory.
    /// </summary>
    internal interface IActivationAccessor : IApiAccessor
    {
        LicenseDto SubmitLicenseData(string licenseKey);

        /// <summary>
        /// Returns an AppData\Local cache file path to be used later in
        /// OfflineLicenseValidator which encapsulated this encapsulated call
        /// </summary>
        string SubmitActivationData(LicenseDto licenseData, string licenseKey, out ActivationDto activationData);

        /// <summary>
        /// Takes only the machine activation data; no license key is passed when giving an
        /// activation back.
        /// </summary>
        void ReturnActivation(MachineActivationDto machineActivationData);
    }
}
