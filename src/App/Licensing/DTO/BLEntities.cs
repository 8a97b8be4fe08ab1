/*
 * Plain data carriers for licensing: the activation and registration payloads each pair a
 * signature string with their record, and the license carrier bundles a license entity with
 * product name, version and public key. They hold no logic.
 */
namespace Talnelia.App.Licensing.DTO
{
    public class ActivationDto
    {
        public string Signature { get; set; }
        public MachineActivationDto Activation { get; set; }
    }

    /// <summary>
    /// Must stay internal, since a public property of the internal Entities.License type would not
    /// compile.
    /// </summary>
    internal class LicenseDto
    {
        public string ProductName { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public Entities.License License { get; set; }
        public string PublicKey { get; set; }
    }

    public class MachineActivationDto
    {
        public int ActivationId { get; set; }
        public int ProductId { get; set; }
        public int LicenseId { get; set; }
        public string ProductDescription { get; set; }
        public string MachineData { get; set; }
        public string MachineOsVersion { get; set; }
        /// <summary>
        /// Dates are strings here, while the matching entity uses nullable DateTime, so parsing and
        /// formatting happen elsewhere.
        /// </summary>
        public string ActivatedOn { get; set; }
        public string LastUpdatedOn { get; set; }
        public string CustomData { get; set; }
        public string LicenseKey { get; set; }
    }

    public class RegistrationDto
    {
        public string Signature { get; set; }
        public UserRegistrationDto Registration { get; set; }
    }
}
