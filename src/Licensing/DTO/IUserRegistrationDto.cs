namespace Talnelia.Licensing.DTO
{
    /// <summary>
    /// Registration sent to and returned by the server; ExpiryDate is a string that the core
    /// parses.
    /// </summary>
    public interface IUserRegistrationDto : IDto
    {
        int ActivationId { get; set; }
        string CustomData { get; set; }
        string Email { get; set; }
        string ExpiryDate { get; set; }
        string FirstName { get; set; }
        /// <summary>
        /// Number of days before a registration check will occur, which requires an internet connection (e.g. always run on client app start up)
        /// </summary>
        int Interval { get; set; }
        /// <summary>
        /// A date stored as a string, in the format yyyy-MM-dd, used to gauge a check interval on client app start up
        /// </summary>
        string IntervalBase { get; set; }
        string LastName { get; set; }
        int LicenseId { get; set; }
        string LicenseKey { get; set; }
        string MachineUserName { get; set; }
        int ProductId { get; set; }
        int RegistrationId { get; set; }
        string RegistrationTime { get; set; }
        string Title { get; set; }
    }
}
