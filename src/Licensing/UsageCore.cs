/*
 * Reports a usage record, built from a project id and a feature id, to the licensing API as JSON.
 * Only the constructor taking a LicenseCore and an address sets up the core and the HTTP client.
 * The constructor marked for injection sets only the DTO factory, so UsageAsync sends nothing on
 * an instance built that way.
 */
using Talnelia.Licensing.Classes;
using Talnelia.Licensing.DTO;
using Talnelia.Licensing.Factories;

using Unity;

using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Talnelia.Licensing
{
    public class UsageCore : IUsageCore
    {
        internal IDtoFactory DtoFactory;

        internal LicenseCore LicenseCore;

        internal HttpClient Client;

        public UsageCore(LicenseCore licenseCore, string address)
        {
            LicenseCore = licenseCore;
            Client = LicenseCore.GetClient(address);
        }

        [InjectionConstructor]
        public UsageCore(IDtoFactory dtoFactory)
        {
            DtoFactory = dtoFactory;
        }

        public UsageDto CreateUsageData(string projectId, string featureId)
        {
            // The two ids are joined with a semicolon, and Cryptography.Base64 with these flags
            // encodes the joined string.
            var usageData = Cryptography.Base64($"{ projectId };{ featureId }", true, false, false);
            var usageDto = new UsageDto()
            {
                UsageData = usageData
            };
            return usageDto;
        }

        public async Task UsageAsync(string projectId, string featureId)
        {
            try
            {
                if (LicenseCore != null)
                {
                    var usageDto = CreateUsageData(projectId, featureId);
                    var jsonString = LicenseCore.SerializeToJson(usageDto);
                    // Encoding.Unicode sends the body as UTF-16.
                    var requestContent = new StringContent(jsonString, Encoding.Unicode, "application/json");
                    // The relative path is resolved against the client's BaseAddress. The response
                    // is not inspected, and request failures and cancellations below are
                    // swallowed.
                    await Client.PostAsync("api/usage", requestContent).ConfigureAwait(false);
                }
            }
            catch (HttpRequestException)
            {
                return;
            }
            catch (TaskCanceledException)
            {
                return;
            }
        }
    }
}
