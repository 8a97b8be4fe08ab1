/*
 * Declares the connection settings that every licensing API accessor carries.
 */
using Talnelia.Licensing.Helpers;

namespace Talnelia.Licensing.ApiAccessors
{
    internal interface IApiAccessor
    {
        ConnectionData LicenseConnectionData { get; set; }
    }
}
