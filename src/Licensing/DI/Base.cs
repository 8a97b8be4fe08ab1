using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Script.Serialization;
using Talnelia.Licensing.Helpers;

namespace Talnelia.Licensing.DI
{
    /// <summary>
    /// Shared part of the licence client and the API accessors: the accessor factory, the
    /// connection they talk through, the JSON serializer and the HTTP client for the API.
    /// </summary>
    internal class Base
    {
        /// <summary>
        /// The factory may be null where only the serializer is wanted.
        /// </summary>
        public Base(IApiAccessorFactory apiAccessorFactory)
        {
            ApiAccessorFactory = apiAccessorFactory;
        }

        public IApiAccessorFactory ApiAccessorFactory { get; }

        public ConnectionData LicenseConnectionData { get; set; }

        public JavaScriptSerializer Serializer => new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        /// <summary>
        /// A client whose relative routes resolve below the API address; an address that is no
        /// absolute URI throws here, inside the accessors' request handling.
        /// </summary>
        protected HttpClient GetClient()
        {
            var address = LicenseConnectionData?.ApiAddress ?? "";
            var client = new HttpClient { BaseAddress = new Uri(address.EndsWith("/") ? address : address + "/") };
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("api-version", LicenseConnectionData?.ApiVersion ?? "");
            return client;
        }

        /// <summary>
        /// Turns any failure of a request (no server, a refusal, an unreadable reply) into the one
        /// server exception type, carrying the innermost message.
        /// </summary>
        protected Exception GenerateServerException(Exception ex)
        {
            var cause = ex is AggregateException ? ex.GetBaseException() : ex;
            return new HttpRequestException("License server request failed: " + cause.Message, cause);
        }

        /// <summary>
        /// Removes characters that could be used to inject markup.
        /// </summary>
        protected string RemoveChars(string value)
        {
            return (value ?? "").Replace("&", string.Empty).Replace(">", string.Empty).Replace("<", string.Empty);
        }
    }
}
