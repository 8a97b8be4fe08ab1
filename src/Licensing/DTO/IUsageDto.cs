/*
 * Declares a DTO that carries usage data as one string.
 */
namespace Talnelia.Licensing.DTO
{
    interface IUsageDto : IDto
    {
        string UsageData { get; set; }
    }
}
