using Talnelia.Licensing.Classes;

namespace Talnelia.Licensing
{
    /// <summary>
    /// Computes license status from the data held by Core.
    /// </summary>
    interface IStatusChecker
    {
        ILicenseCore Core { get; set; }
        /// <summary>
        /// Main logic. Determines activation and registration status/validity.
        /// </summary>
        LicenseCoreBase.LicenseStatus SetLicenseStatus(bool allowRecursion = true, bool user = true);
    }
}
