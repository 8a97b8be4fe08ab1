using Talnelia.Licensing.DI;
using Talnelia.Licensing.Helpers;
using Unity;

namespace Talnelia.Licensing.Client
{
    /// <summary>
    /// Entry point of the licensing for the add-in's commands.
    /// </summary>
    public static class Startup
    {
        /// <summary>
        /// Builds a licence client that talks to the licensing API at apiAddress; productName is its
        /// product description until an activation read from disk names the product. Nothing is
        /// asked of the server here: an unusable address makes each later request fail.
        /// </summary>
        public static ILicenseClient CreateLicenseClient(string productName, string apiAddress, int apiVersion)
        {
            var client = (LicenseClient)GlobalInstances.DiContainer.Resolve<ILicenseClient>();
            client.LicenseConnectionData = new ConnectionData { ApiAddress = apiAddress, ApiVersion = apiVersion.ToString() };
            client.ProductDescription = productName;
            return client;
        }
    }
}
