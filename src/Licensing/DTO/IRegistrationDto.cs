namespace Talnelia.Licensing.DTO
{
    /// <summary>
    /// Signed registration returned by the server; Registration is the readable form of
    /// RegistrationData.
    /// </summary>
    public interface IRegistrationDto : IDto
    {
        /// <summary>
        /// Returned from API. Used to check authenticity of activation and registration if an RSA Cryptographic provider or an RSA container field is used.
        /// </summary>
        string Signature { get; set; }
        /// <summary>
        /// The UserRegistrationDto object as a data package. Encrypted first with RSA encryption if this version requires it. This package may be encrypted first.
        /// </summary>
        string RegistrationData { get; set; }
        IUserRegistrationDto Registration { get; set; }
    }
}
