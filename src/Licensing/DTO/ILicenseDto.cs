namespace Talnelia.Licensing.DTO
{
    /// <summary>
    /// Describes a licensed product together with its version numbers and public key.
    /// </summary>
    interface ILicenseDto : IDto
    {
        LicenseData License { get; set; }
        int MajorVersion { get; set; }
        int MinorVersion { get; set; }
        string ProductName { get; set; }
        /// <summary>
        /// May first be encrypted with a X.509 DER formatted public key using RSA-2048 encryption. It is initially encrypted when POST from the client application.
        /// </summary>
        string PublicKey { get; set; }
    }
}
