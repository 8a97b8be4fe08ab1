namespace Talnelia.App.Licensing.DTO
{
    /// <summary>
    /// The user registration of this version's DTOs: the licensing's own, under this namespace.
    /// </summary>
    public class UserRegistrationDto : Talnelia.Licensing.DTO.UserRegistrationDto
    {
    }
}
