using System.Threading.Tasks;
using Talnelia.Licensing.DTO;

namespace Talnelia.Licensing.ApiAccessors
{
    internal interface IRegistrationAccessor : IApiAccessor
    {
        /// <summary>
        /// Currently on sets Utc to RegistrationDto field
        /// regardless of the response validity. Because interval check
        /// is not mandatory
        /// </summary>
        Task<RegistrationDto> SubmitIntervalDataAsync(UserRegistrationDto userRegistrationData);

        /// <summary>
        /// Synchronous, unlike SubmitIntervalDataAsync, so callers block until the registration
        /// result comes back.
        /// </summary>
        RegistrationDto SubmitRegistrationData(MachineActivationDto machineActivationData, string firstName, string lastName, string email, string title);
    }
}
