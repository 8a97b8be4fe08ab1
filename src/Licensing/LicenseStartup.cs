using System;

using Unity;

namespace Talnelia.Licensing
{
    internal class LicenseStartup
    {
        /// <summary>
        /// Lazy builds the container once, on first access. The factory also sets DIContainer, so
        /// the property is filled from then on.
        /// </summary>
        private static Lazy<IUnityContainer> container =
            new Lazy<IUnityContainer>(() =>
            {
                DIContainer = new UnityContainer();
                RegisterTypes(DIContainer);
                return DIContainer;
            });

        public static IUnityContainer DIContainer { get; set; }

        /// <summary>
        ///     Gets the configured Unity container.
        /// </summary>
        public static IUnityContainer GetConfiguredContainer()
        {
            // Reading Value runs RegisterTypes at most once; every later call returns the same
            // container.
            DIContainer = container.Value;
            return container.Value;
        }

        /// <summary>
        ///     Registers the type mappings with the Unity container.
        /// </summary>
        /// <param name="container">The unity container to configure.</param>
        /// <remarks>
        ///     There is no need to register concrete types such as controllers or
        ///     API controllers (unless you want to change the defaults), as Unity
        ///     allows resolving a concrete type even if it was not previously
        ///     registered.
        /// </remarks>
        private static void RegisterTypes(IUnityContainer container)
        {
            // These mappings use Unity's default lifetime, so each resolve creates a new instance.
            container.RegisterType<ILicenseCore, LicenseCore>();
            container.RegisterType<IUsageCore, UsageCore>();
            container.RegisterType<IStatusChecker, StatusChecker>();
            // other factories
            container.RegisterType<Factories.IDtoFactory, Factories.DtoFactory>();
            // other models
            container.RegisterType<DTO.IActivationDto, DTO.ActivationDto>();
            container.RegisterType<DTO.ILicenseDto, DTO.LicenseDto>();
            container.RegisterType<DTO.IMachineActivationDto, DTO.MachineActivationDto>();
            container.RegisterType<DTO.IRegistrationDto, DTO.RegistrationDto>();
            container.RegisterType<DTO.IUserRegistrationDto, DTO.UserRegistrationDto>();
        }
    }
}
