/*
 * Creates DTOs by resolving the requested type from the shared Unity container.
 */
using Unity;

namespace Talnelia.Licensing.Factories
{
    // Using DI For Generic Instances
    internal class DtoFactory : IDtoFactory
    {
        public T GetDto<T>() where T : DTO.IDto
        {
            return LicenseStartup.DIContainer.Resolve<T>();
        }
    }
}
