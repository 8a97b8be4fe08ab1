/*
 * Sends a user's registration to the licensing server and later looks it up again.
 * SubmitRegistrationData builds a UserRegistrationDto from a machine activation plus the user's
 * details and POSTs it to register. SubmitIntervalDataAsync fetches by the four ids in the URL
 * path. Both read the reply into a RegistrationDto and rethrow failures through
 * GenerateServerException.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Talnelia.Licensing.DI;
using Talnelia.Licensing.DTO;
using Unity;

namespace Talnelia.Licensing.ApiAccessors
{
    internal class RegistrationAccessor : Base, IRegistrationAccessor
    {
        //*******************************************************************************************
        #region Constructors

        [InjectionConstructor]
        public RegistrationAccessor(IApiAccessorFactory apiAccessorFactory) : base(apiAccessorFactory)
        {
        }

        #endregion

        //*******************************************************************************************
        #region Public Methods

        public async Task<RegistrationDto> SubmitIntervalDataAsync(UserRegistrationDto userRegistrationData)
        {
            // Example: registration 5, activation 12, license 7 and product P1 give
            // users/5/12/7/P1. The values are inserted as they are, so a slash inside one of them
            // adds a path segment.
            var url = string.Format("users/{0}/{1}/{2}/{3}",
                userRegistrationData.RegistrationId,
                userRegistrationData.ActivationId,
                userRegistrationData.LicenseId, 
                userRegistrationData.ProductId);
            
            try
            {
                // ConfigureAwait(false) lets the rest of the method continue without returning to
                // the caller's synchronization context.
                var response = await GetClient().GetAsync(url).ConfigureAwait(false);
                if (!response.IsSuccessStatusCode) throw new Exception(response.ReasonPhrase);

                // The response content is already buffered by GetAsync, so blocking on .Result
                // here only reads it.
                var reply = response.Content.ReadAsStringAsync().Result;
                return Serializer.Deserialize<RegistrationDto>(reply);
            }
            catch (Exception ex)
            {
                throw GenerateServerException(ex);
            }
        }


        public RegistrationDto SubmitRegistrationData(MachineActivationDto machineActivationData, 
            string firstName, string lastName, string email, string title)
        {
            // The user-typed fields pass through RemoveChars. The ids and license key are copied
            // from the activation unchanged.
            var usrData = new UserRegistrationDto
            {
                ActivationId = machineActivationData.ActivationId,
                LicenseId = machineActivationData.LicenseId,
                ProductId = machineActivationData.ProductId,
                FirstName = RemoveChars(firstName),
                LastName = RemoveChars(lastName),
                Email = RemoveChars(email),
                Title = RemoveChars(title),
                MachineUserName = Helpers.Cryptography.GetUserId(),
                RegistrationTime = DateTime.Now.ToString("u"),
                IntervalBase = DateTime.Now.ToString("u"),
                LicenseKey = machineActivationData.LicenseKey
            };

            var data = Serializer.Serialize(usrData);

            try
            {
                // Encoding.Unicode sends the JSON as UTF-16, with that charset in the content
                // type.
                var content = new StringContent(data, System.Text.Encoding.Unicode, "application/json");
                var response = GetClient().PostAsync("register", content).Result;
                if (!response.IsSuccessStatusCode) throw new Exception(response.ReasonPhrase);

                var reply = response.Content.ReadAsStringAsync().Result;
                return Serializer.Deserialize<RegistrationDto>(reply);
            }
            catch (Exception ex)
            {
                throw GenerateServerException(ex);
            }
        }

        #endregion
    }
}
