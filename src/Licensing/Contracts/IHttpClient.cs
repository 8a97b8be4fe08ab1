/*
 * Declares a typed HTTP client contract in which GET and DELETE return reference-type results,
 * while POST and PUT send a package object. Each verb takes either a string or a Uri.
 */
using System;
using System.Threading.Tasks;

namespace Talnelia.Licensing.Contracts
{
    interface IHttpClient
    {
        Task<T> GetAsync<T>(string uri) where T : class;
        Task<T> GetAsync<T>(Uri uri) where T : class;
        Task<T> PostAsync<T>(string uri, object package);
        Task<T> PostAsync<T>(Uri uri, object package);
        Task<T> PutAsync<T>(string uri, object package);
        Task<T> PutAsync<T>(Uri uri, object package);
        Task<T> DeleteAsync<T>(string uri) where T : class;
        Task<T> DeleteAsync<T>(Uri uri) where T : class;
    }
}
