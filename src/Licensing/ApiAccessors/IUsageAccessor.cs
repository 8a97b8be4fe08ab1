/*
 * Accessor contract for reporting, asynchronously, that a feature of a product was used.
 */
using System.Threading.Tasks;

namespace Talnelia.Licensing.ApiAccessors
{
    internal interface IUsageAccessor : IApiAccessor
    {
        Task UsageAsync(string productId, string featureId);
    }
}
