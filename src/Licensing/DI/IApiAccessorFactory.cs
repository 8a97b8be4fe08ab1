/*
 * Creates an accessor of a requested IApiAccessor type, bound to the given connection data.
 */
using Talnelia.Licensing.ApiAccessors;
using Talnelia.Licensing.Helpers;

namespace Talnelia.Licensing.DI
{
    internal interface IApiAccessorFactory
    {
        T GetAccessor<T>(ConnectionData connectionData) where T : IApiAccessor;
    }
}
