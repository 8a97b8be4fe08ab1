using Talnelia.Licensing.ApiAccessors;
using Talnelia.Licensing.Client;
using Unity;

namespace Talnelia.Licensing.DI
{
    /// <summary>
    /// The container that builds the licence client, the accessor factory and the API accessors.
    /// </summary>
    internal static class GlobalInstances
    {
        public static IUnityContainer DiContainer { get; } = new UnityContainer()
            .RegisterType<IApiAccessorFactory, ApiAccessorFactory>()
            .RegisterType<IActivationAccessor, ActivationAccessor>()
            .RegisterType<IConnectAccessor, ConnectAccessor>()
            .RegisterType<IRegistrationAccessor, RegistrationAccessor>()
            .RegisterType<IUsageAccessor, UsageAccessor>()
            .RegisterType<ILicenseClient, LicenseClient>();
    }
}
