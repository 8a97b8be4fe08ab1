/*
 * Declares a factory that produces a DTO of any requested IDto type.
 */
using Talnelia.Licensing.DTO;

namespace Talnelia.Licensing.Factories
{
    public interface IDtoFactory
    {
        T GetDto<T>() where T : IDto;
    }
}
