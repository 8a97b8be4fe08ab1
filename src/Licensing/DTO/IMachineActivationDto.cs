namespace Talnelia.Licensing.DTO
{
    /// <summary>
    /// One machine activation; MachineData ties it to the hardware on which it was created.
    /// </summary>
    public interface IMachineActivationDto : IDto
    {
        string ActivatedOn { get; set; }
        int ActivationId { get; set; }
        string LastUpdatedOn { get; set; }
        int LicenseId { get; set; }
        string LicenseKey { get; set; }
        /// <summary>
        /// Derived from System.Management.ManagementObjectSearcher().Get() data into a SHA-256 encrypted string. An appropriate system model/version is input.
        /// </summary>
        string MachineData { get; set; }
        /// <summary>
        /// Derived from System.Management.Win32_OperatingSystem().Caption. Needed in the activation process for verification. 
        /// </summary>
        string MachineOsVersion { get; set; }
        string ProductDescription { get; set; }
        int ProductId { get; set; }
    }
}
