/*
 * Declares an async usage report keyed by a project id and a feature id.
 */
using System.Threading.Tasks;

namespace Talnelia.Licensing
{
    public interface IUsageCore
    {
        Task UsageAsync(string projectId, string featureId);
    }
}
