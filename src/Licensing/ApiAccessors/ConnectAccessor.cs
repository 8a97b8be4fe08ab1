/*
 * Two checks against the licensing server: looking up a product's name by id, and confirming that
 * the server answers. Both block on the HTTP call, treat a non-success status as an error, and
 * rethrow through GenerateServerException. TestServerConnection therefore throws when the request
 * fails instead of returning false.
 */
using System;
using System.Net.Http;
using Talnelia.Licensing.DI;
using Unity;

namespace Talnelia.Licensing.ApiAccessors
{
    internal class ConnectAccessor : Base, IConnectAccessor
    {
        //*******************************************************************************************
        #region Constructors

        [InjectionConstructor]
        public ConnectAccessor(IApiAccessorFactory apiAccessorFactory) : base(apiAccessorFactory)
        {
        }

        #endregion

        //*******************************************************************************************
        #region Public Methods

        public string GetProductName(string productId)
        {
            try
            {
                var response = GetClient().GetAsync("product/" + productId).Result;
                if (!response.IsSuccessStatusCode) throw new Exception(response.ReasonPhrase);

                var name = response.Content.ReadAsStringAsync().Result;
                // The body is deserialized as a string rather than returned raw.
                return Serializer.Deserialize<string>(name);
            }
            catch (Exception ex)
            {
                throw GenerateServerException(ex);
            }
        }

        public bool TestServerConnection()
        {
            try
            {
                const string serverText = "W7_nhah3irSELw_~x3_sWHgeNAMh3MAUHnSyA$UBr";

                // The fixed text goes out in the path and must come back unchanged. Only an exact
                // match after deserializing returns true; any other echo returns false.
                var response = GetClient().GetAsync("echo/" + serverText).Result;
                if (!response.IsSuccessStatusCode) throw new Exception(response.ReasonPhrase);

                var reply = response.Content.ReadAsStringAsync().Result;
                return Serializer.Deserialize<string>(reply) == serverText;
            }
            catch (Exception ex)
            {
                throw GenerateServerException(ex);
            }
        }

        #endregion
    }
}
