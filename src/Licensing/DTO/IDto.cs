namespace Talnelia.Licensing.DTO
{
    /// <summary>
    /// Common type of the licensing DTOs, the ones the DTO factory creates.
    /// </summary>
    public interface IDto
    {
    }
}
