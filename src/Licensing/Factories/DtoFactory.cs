using Unity;

namespace Talnelia.Licensing.Factories
{
    // Using DI For Generic Instances
    internal class DtoFactory : IDtoFactory
    {
        public T GetDto<T>() where T : DTO.IDto
        {
            var dto = LicenseStartup.DIContainer.Resolve<T>();
            return dto;
        }
    }
}
