/*
 * Talks to the licensing server over HTTP in three steps: fetching a license by key, activating it
 * for this machine, and returning an activation. Each method takes a client from GetClient, blocks
 * on the async call with .Result, and reads JSON replies into DTOs through Serializer.
 * SubmitActivationData needs the LicenseDto that SubmitLicenseData returns, because it copies
 * ProductId and LicenseId from it. Failures caught around the requests are rethrown as the
 * exception GenerateServerException builds.
 */
using System;
using System.DirectoryServices.ActiveDirectory;
using System.Net.Http;
using System.Text;

using Talnelia.Licensing.DI;
using Talnelia.Licensing.DTO;

using Unity;

namespace Talnelia.Licensing.ApiAccessors
{
    internal class ActivationAccessor : Base, IActivationAccessor
    {
        //*******************************************************************************************
        #region Constructors

        [InjectionConstructor]
        public ActivationAccessor(IApiAccessorFactory apiAccessorFactory) : base(apiAccessorFactory)
        {
        }

        #endregion

        //*******************************************************************************************
        #region Public Methods

        public LicenseDto SubmitLicenseData(string licenseKey)
        {
            try
            {
                // The key is appended to the relative path without escaping, so the GET goes to
                // license/ followed by the key.
                var response = GetClient().GetAsync("license/" + licenseKey).Result;
                // A non-success status becomes an exception carrying only the reason phrase. The
                // catch below passes it to GenerateServerException like any other request error.
                if (!response.IsSuccessStatusCode) throw new Exception(response.ReasonPhrase);

                var licenseDataStr = response.Content.ReadAsStringAsync().Result;
                return Serializer.Deserialize<LicenseDto>(licenseDataStr);
            }
            catch (Exception ex)
            {
                throw GenerateServerException(ex);
            }
        }

        public string SubmitActivationData(LicenseDto licenseData, string licenseKey, out ActivationDto activationData)
        {
            var domainName = "";
            // GetComputerDomain throws when the machine is not in a domain. The empty catch keeps
            // domainName empty, and the format below then writes Local in its place.
            try { domainName = Domain.GetComputerDomain().Name.TrimEnd(); } catch { }

            // MachineOsVersion comes out as, for example, PC01\Local Version followed by the OS
            // version text. ActivatedOn uses the "u" sortable pattern, yyyy-MM-dd HH:mm:ssZ.
            var machineActivationData = new MachineActivationDto
            {
                ProductId = licenseData.License.ProductId,
                LicenseId = licenseData.License.LicenseId,
                MachineData = Helpers.Cryptography.GetMachineId(),
                MachineOsVersion = string.Format("{0}\\{1} Version {2}", 
                    Environment.MachineName.TrimEnd(), (string.IsNullOrEmpty(domainName) ? "Local" : domainName), Environment.OSVersion.ToString().TrimEnd()),
                ActivatedOn = DateTime.Now.ToString("u"),
                LicenseKey = licenseKey
            };

            var data = Serializer.Serialize(machineActivationData);
            // Set before the request, so activationData is null whenever no reply was read.
            activationData = null;

            try
            {
                var content = new StringContent(data, Encoding.Unicode, "application/json");
                var response = GetClient().PostAsync("activate", content).Result;
                // The status code is not checked here, so the body of an error reply is also read
                // and can reach the inner catch.
                var reply = response.Content.ReadAsStringAsync().Result;

                try
                {
                    // A null return means success with activationData filled. Any string returned
                    // is the server's raw reply. If the key is empty, activationData still holds
                    // the parsed object.
                    activationData = Serializer.Deserialize<ActivationDto>(reply);
                    if(string.IsNullOrEmpty(activationData.ActivationData))
                        throw new Exception("Server replied with empty key.");
                    return null;
                }
                catch (Exception)
                { // Hij kon niet converteren dus het hele antwoord teruggeven
                    return reply ?? response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                throw GenerateServerException(ex);
            }
        }

        public void ReturnActivation(MachineActivationDto machineActivationData)
        {
            // Only the activation id, product id and machine data are sent.
            var data = Serializer.Serialize(new ReturnActivationDto
                {
                    ActivationId = machineActivationData.ActivationId, 
                    ProductId = machineActivationData.ProductId,
                    MachineData = machineActivationData.MachineData
                });

            try
            {
                var response = GetClient().PostAsync("return-activation", new StringContent(data, Encoding.Unicode, "application/json")).Result;
                if (!response.IsSuccessStatusCode)
                    throw new Exception(response.ReasonPhrase);
            }
            catch (Exception ex)
            {
                throw GenerateServerException(ex);
            }
        }
        #endregion
    }
}
