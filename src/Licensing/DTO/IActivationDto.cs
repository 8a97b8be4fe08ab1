namespace Talnelia.Licensing.DTO
{
    /// <summary>
    /// Signed activation returned by the server; Activation is the readable form of ActivationData.
    /// </summary>
    public interface IActivationDto : IDto
    {
        /// <summary>
        /// Returned from API. Used to check authenticity of activation and registration if an RSA Cryptographic provider or an RSA container field is used.
        /// </summary>
        string Signature { get; set; }
        /// <summary>
        /// The MachineActivationDto object as a data package. Encrypted first with RSA encryption if this version requires it. This package may be encrypted first.
        /// </summary>
        string ActivationData { get; set; }
        IMachineActivationDto Activation { get; set; }
    }
}
