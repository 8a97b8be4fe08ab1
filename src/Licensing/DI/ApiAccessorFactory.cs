/*
 * Resolves API accessors from the global Unity container and gives each one the caller's
 * ConnectionData before handing it back.
 */
using Talnelia.Licensing.ApiAccessors;
using Talnelia.Licensing.Helpers;

using Unity;

namespace Talnelia.Licensing.DI
{
    internal class ApiAccessorFactory : IApiAccessorFactory
    {
        //*******************************************************************************************
        #region Public Methods

        public T GetAccessor<T>(ConnectionData connectionData) where T : IApiAccessor
        {
            // Whether this is a new instance depends on how T is registered. A shared instance
            // would have its connection data overwritten by each call.
            var accessor = GlobalInstances.DiContainer.Resolve<T>();
            accessor.LicenseConnectionData = connectionData;
            return accessor;
        }

        #endregion
    }
}
