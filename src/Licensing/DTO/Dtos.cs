/*
 * Plain data carriers for the licensing exchange: activation and registration results, license
 * details, and usage data. The public types implement interfaces so that callers can work through
 * those abstractions, while the envelopes keep concrete nested types. Every class has only a
 * parameterless constructor and settable properties.
 */
using System;

namespace Talnelia.Licensing.DTO
{
    /// <summary>
    /// Internal carrier of the product, activation id and machine data that identify one
    /// activation.
    /// </summary>
    internal class ReturnActivationDto
    {
        public ReturnActivationDto(){ }

        public int ProductId { get; set; }
        public int ActivationId { get; set; }
        public string MachineData { get; set; }
    }

    public class UsageDto : IUsageDto
    {
        public UsageDto() { }

        public string UsageData { get; set; }
    }

    /// <summary>
    /// An activation envelope: a signature, the raw activation data string, and the parsed machine
    /// activation.
    /// </summary>
    public class ActivationDto : IActivationDto
    {
        public ActivationDto() { }

        public string Signature { get; set; }
        public string ActivationData { get; set; }
        public MachineActivationDto Activation { get; set; }
        /// <summary>
        /// The interface setter casts to MachineActivationDto. A null value passes through, but any
        /// other IMachineActivationDto implementation throws InvalidCastException.
        /// </summary>
        IMachineActivationDto IActivationDto.Activation { get => Activation; set => Activation = (MachineActivationDto)value; }
    }

    internal class LicenseDto : ILicenseDto
    {
        public LicenseDto() { }

        /// <summary>
        /// Nested license details; the remaining fields describe the product and its version.
        /// </summary>
        public LicenseData License { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public string ProductName { get; set; }
        public string PublicKey { get; set; }
    }

    internal class LicenseData
    {
        public LicenseData() { }

        public int LicenseId { get; set; }
        public int ProductId { get; set; }
        public string LicenseKey { get; set; }
        /// <summary>
        /// The nullable fields here stay null when no value is set, so readers must test HasValue
        /// before using counts, dates or the sync interval.
        /// </summary>
        public int? ActivationsAllowed { get; set; }
        public int? ActivationsRemaining { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public DateTime? CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public DateTime? LatestActivation { get; set; }
        public string CustomData { get; set; }
        public int? SyncInterval { get; set; }
    }

    public class MachineActivationDto : IMachineActivationDto
    {
        public MachineActivationDto() { }

        /// <summary>
        /// Timestamps in this type are strings; any parsing into dates happens where they are
        /// consumed.
        /// </summary>
        public string ActivatedOn { get; set; }
        public int ActivationId { get; set; }
        public string LastUpdatedOn { get; set; }
        public int LicenseId { get; set; }
        public string LicenseKey { get; set; }
        public string MachineData { get; set; }
        public string MachineOsVersion { get; set; }
        public string ProductDescription { get; set; }
        public int ProductId { get; set; }
    }

    public class RegistrationDto : IRegistrationDto
    {
        public RegistrationDto() { }

        public string Signature { get; set; }
        public string RegistrationData { get; set; }
        public UserRegistrationDto Registration { get; set; }
        /// <summary>
        /// As with ActivationDto, a non-null value must be a UserRegistrationDto or the cast throws
        /// InvalidCastException.
        /// </summary>
        IUserRegistrationDto IRegistrationDto.Registration { get => Registration; set => Registration = (UserRegistrationDto)value; }
    }

    public class UserRegistrationDto : IUserRegistrationDto
    {
        public UserRegistrationDto() { }

        public int ActivationId { get; set; }
        public string CustomData {get; set; }
        public string Email { get; set; }
        /// <summary>
        /// ExpiryDate, IntervalBase and RegistrationTime are kept as strings rather than DateTime
        /// values.
        /// </summary>
        public string ExpiryDate {get; set; }
        public string FirstName {get; set; }
        public int Interval {get; set; }
        public string IntervalBase {get; set; }
        public string LastName {get; set; }
        public int LicenseId {get; set; }
        public string LicenseKey {get; set; }
        public string MachineUserName {get; set; }
        public int ProductId {get; set; }
        public int RegistrationId {get; set; }
        public string RegistrationTime {get; set; }
        public string Title {get; set; }
    }
}
