/*
 * Holds the license state that the licensing screens and checks share, and provides the checks
 * that decide whether stored activation and registration data can be trusted. Signature checks
 * verify RSA signatures over the stored JSON strings. Machine binding compares a salted SHA-256
 * hash of the system drive's disk serial with the hash recorded in the activation. User binding
 * compares the current "domain/user" name with the one in the registration. Callers fill the
 * public properties first: StoreCustomDataInMemory reads RegistrationDto and Key, and
 * ActivationIsValidForThisSystem writes MachineDataHashString before it reads it back.
 */
using Talnelia.Licensing.Classes;
using Talnelia.Licensing.DTO;
using Talnelia.Licensing.Factories;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;

namespace Talnelia.Licensing.Classes
{
    public class LicenseCoreBase
    {
        public enum ControlState
        {
            Error,
            ExpiredLicense,
            InProcess,
            ReadyForInput,
            Success,
            TryConnectionAgain
        }

        /// <summary>
        /// LicenseIsActive treats only IsRegisteredAndCurrent and NearingExpiration as an active
        /// license; every other member counts as inactive.
        /// </summary>
        public enum LicenseStatus
        {
            NotSet,
            GettingLicenseDataFailed,
            IntervalCheckRequired,
            InvalidActivationOnDisk,
            InvalidActivationOnSystem,
            InvalidRegistrationOnDisk,
            InvalidRegistrationOnSystem,
            IsRegisteredAndCurrent,
            IsRegisteredButExpired,
            NearingExpiration,
            NotActivated,
            NotRegistered
        }

        public enum UserPrompt
        {
            Activating,
            ActivationDataIsInvalidOnDisk,
            ActivationDataIsInvalidForSystem,
            ActivationDataNotReceived,
            ActivationInvalidProductId,
            ActivationIsMissing,
            ActivationLimitReached,
            ActivationSucceeded,
            CertificateIsInvalid,
            Connecting,
            ConnectionFailed,
            ConnectionSucceededActivation,
            ConnectionSucceededRegistration,
            ExistingRegistrationInfo,
            InternalServerError,
            IOActivationFromDiskError,
            IOActivationToDiskError,
            IOError,
            IORegistrationFromDiskError,
            IORegistrationToDiskError,
            LicenseHasExpired,
            LicenseKeyIsInvalid,
            NeedsInternetConnection,
            Registering,
            RegistrationDataIsInvalidOnDisk,
            RegistrationDataIsInvalidForSystem,
            RegistrationDataNotReceived,
            RegistrationSucceeded
        }

        internal IDtoFactory DtoFactory;
        internal const string LicenseKeyCipherKey = @"<LICENSE_KEY_CIPHER_KEY>";
        private const string InitializationFactor = "<INITIALIZATION_FACTOR>";
        protected const string LicenseDataFileName = @"data2.talnelia";
        private const string salt = @"U0FMVF9QTEFDRUhPTERFUg==";
        private string machineDataFromDisk = string.Empty;
        /// <summary>
        /// Decodes the Base64 constant again on each read, so every caller gets its own array and
        /// changes to it never reach the stored salt.
        /// </summary>
        public byte[] Salt
        {
            get { return Convert.FromBase64String(salt); }
        }
        /// <summary>
        /// Reading never returns the text that was written. The getter returns the Base64 of
        /// SHA-256 over the UTF-8 bytes of the stored machine data followed by the Salt bytes, so
        /// the value can be compared with the hash saved in an activation.
        /// </summary>
        public string MachineDataHashString
        {
            get
            {
                return Cryptography.GetByteArrayString(Cryptography.HashByteArrayWithSalt(Encoding.UTF8.GetBytes(machineDataFromDisk), Salt));
            }
            set
            {
                if (value.Contains("\\"))
                {
                    machineDataFromDisk = value.Replace("\\", "");
                    machineDataFromDisk = value.Replace(".", "");
                }
                machineDataFromDisk = value;
            }
        }
        public ControlState CurrentControlState { get; set; }
        public LicenseStatus CurrentLicenseStatus { get; set; }
        public DateTime ExpiryDate { get; set; }
        public bool ActivationDataOnDiskIsValid { get; set; }
        public bool ActivationIsValidOnThisSystem { get; set; }
        public bool RegistrationDataOnDiskIsValid { get; set; }
        public bool RegistrationIsValidOnThisSystem { get; set; }
        public bool LicenseKeyValuesDiffer { get; set; }
        public string ProductDescription { get; set; }
        public int DaysRemaining { get; set; }
        public string APIAddress { get; set; }
        public string APIVersion { get; set; }
        public HttpClient Client { get; set; }
        public string Key { get; set; }
        public string CustomData { get; set; }
        public bool GetCustomData { get; set; }
        public IActivationDto ActivationDto { get; set; }
        public IRegistrationDto RegistrationDto { get; set; }
        public IUserRegistrationDto UserRegistrationDto { get; set; }
        public int IntervalSyncCount { get; set; }
        protected int ProductId { get; set; }
        protected int LicenseId { get; set; }
        protected int ActivationId { get; set; }
        public T DeserializeFromJson<T>(string json)
        {
            return CreateSerializer().Deserialize<T>(json);
        }
        public string SerializeToJson<T>(T obj)
        {
            return CreateSerializer().Serialize(obj);
        }
        /// <summary>
        /// MaxJsonLength is raised to Int32.MaxValue so that large activation or registration JSON
        /// does not fail the serializer's default length limit.
        /// </summary>
        protected JavaScriptSerializer CreateSerializer()
        {
            return new JavaScriptSerializer()
            {
                MaxJsonLength = Int32.MaxValue
            };
        }
        /// <summary>
        /// Verifies the ActivationData string, as ASCII bytes, against the Base64 signature using
        /// the RSA public key given as XML and SHA-1. A bad key, bad Base64, a null DTO or a failed
        /// check all yield false.
        /// </summary>
        public bool ActivationHasValidSignature(IActivationDto activationDto, string publicKey)
        {
            try
            {
                var filteredSignature = activationDto.Signature;
                return Cryptography.DataIsValid(activationDto.ActivationData, filteredSignature, publicKey);
            }
            catch (Exception e)
            {
                return false;
            }
        }
        public bool RegistrationHasValidSignature(IRegistrationDto registrationDto, string publicKey)
        {
            try
            {
                var filteredSignature = registrationDto.Signature;
                return Cryptography.DataIsValid(registrationDto.RegistrationData, filteredSignature, publicKey);
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Reading the drive serial and assigning it to MachineDataHashString must happen before
        /// the comparison, because the getter hashes whatever was last assigned. This also leaves
        /// the current machine's value in shared state. Any exception, such as a null Activation,
        /// returns false.
        /// </summary>
        public bool ActivationIsValidForThisSystem(IActivationDto activationDto)
        {
            var systemIsValid = false;
            try
            {
                var str = GetSystemData("Win32_DiskDrive");
                MachineDataHashString = str;

                if (activationDto.Activation.MachineData == MachineDataHashString)
                    systemIsValid = true;
                else
                    systemIsValid = false;
                return systemIsValid;
            }
            catch (System.Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// The name comparison is exact and ordinal after lowercasing the local side. For example,
        /// domain "DOMAIN" and user "User" become "domain/user", which matches only a stored
        /// MachineUserName already in lowercase.
        /// </summary>
        public bool RegistrationIsValidForThisSystem(IRegistrationDto registrationDto)
        {
            var valid = false;
            try
            {
                var tmp = registrationDto.Registration;
                if ($"{Environment.UserDomainName.TrimEnd()}/{Environment.UserName.TrimEnd()}".ToLower() == tmp.MachineUserName)
                    valid = true;
                else
                    valid = false;
                return valid;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        /// <summary>
        /// Has no try/catch, so a null DTO or a null Activation or Registration throws to the
        /// caller. Otherwise the keys are compared ordinally and case-sensitively.
        /// </summary>
        public bool LicenseKeysDiffer(IActivationDto activationDto, IRegistrationDto registrationDto)
        {
            var activationLicenseKey = activationDto.Activation.LicenseKey;
            var registrationLicenseKey = registrationDto.Registration.LicenseKey;
            if (activationLicenseKey != registrationLicenseKey)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Expects at least one item. An empty collection throws when index 0 is read, and
        /// GetSystemData's catch turns that into an empty string.
        /// </summary>
        protected ManagementObject GetManagementObjectArrayFirst(ManagementObjectCollection rootPartitions)
        {
            var ManagementObjectArray = new ManagementObject[rootPartitions.Count];
            rootPartitions.CopyTo(ManagementObjectArray, 0);
            return ManagementObjectArray[0];
        }
        /// <summary>
        /// Needs Key and RegistrationDto to be set first. CustomData is reset to "" only when a
        /// registration exists, so with no RegistrationDto the previous value stays. A key too
        /// short for DecipherCustomData's substrings also ends as "".
        /// </summary>
        public void StoreCustomDataInMemory()
        {
            if (RegistrationDto != null)
            {
                CustomData = "";
                if (!String.IsNullOrEmpty(Key) && !String.IsNullOrEmpty(RegistrationDto.Registration.CustomData))
                {
                    var decipheredCustomData = Cryptography.DecipherCustomData(Key, RegistrationDto.Registration.CustomData);
                    CustomData = decipheredCustomData;
                }
            }
        }
        /// <summary>
        /// The Base64 text is decoded with ASCII, so non-ASCII characters in the JSON do not
        /// survive. Any exception during decoding or deserialization returns null.
        /// </summary>
        public MachineActivationDto GetMachineActivationFromBase64String(string jsonBase64ActivationString)
        {
                try
                {
                    var JSON = Cryptography.Base64(jsonBase64ActivationString, false, true, false);
                    return DeserializeFromJson<MachineActivationDto>(JSON);
                }
                catch (Exception e)
                {
                return null;
                }
            }
        /// <summary>
        /// Follows the WMI chain from the logical disk named by the SystemDrive variable to its
        /// first partition, then to that partition's first physical drive, and returns that drive's
        /// trimmed SerialNumber. Any failure along the chain returns an empty string.
        /// </summary>
        public string GetSystemData(string Key)
        {
            try
            {
                // Backslashes are doubled and single quotes escaped because the value is placed
                // inside a quoted WQL literal. A typical "C:" passes through unchanged, while a
                // missing variable becomes "" and matches no disk.
                var drive = (Environment.GetEnvironmentVariable("SystemDrive") ?? "")
                    .Replace("\\", "\\\\").Replace("'", "\\'");
                var dsk = new ManagementObjectSearcher(@"root\CIMV2",
                    $"SELECT * FROM Win32_LogicalDisk WHERE DeviceID='{drive}'");
                var logicalDiskinfo = dsk.Get();
                var rootPartitions = GetManagementObjectArrayFirst(logicalDiskinfo)
                    .GetRelated("Win32_DiskPartition");
                var partition = GetManagementObjectArrayFirst(rootPartitions);
                var BiosInfo = partition.GetRelated("Win32_DiskDrive");
                var SBiosInfo = GetManagementObjectArrayFirst(BiosInfo);
                return SBiosInfo.GetPropertyValue("SerialNumber").ToString().Trim();
            }
            catch (Exception e)
            {
                return string.Empty;
            }
        }
        public bool LicenseIsActive()
        {
            var isActive = new List<LicenseStatus>
                {
                    LicenseStatus.IsRegisteredAndCurrent,
                    LicenseStatus.NearingExpiration
                }.Contains(CurrentLicenseStatus);
            return isActive;
        }
        /// <summary>
        /// Line breaks become backticks, so a backtick in the data also separates entries. Each
        /// entry is trimmed, blank entries are dropped, and each is split at the first '=' only.
        /// For example, "a = 1\r\nb\n`c=x=y" gives (a,1), (b,null), (c,x=y).
        /// </summary>
        public KeyValuePair<string, string>[] SplitCustomData(string customData)
        {
            return (from x in Cryptography.ReplaceLineBreaks(customData ?? "", "`")
                        .Split(new[] { '`' }, StringSplitOptions.RemoveEmptyEntries)
                    select x.Trim()
                    into x
                    where x != ""
                    select x.Split(new[] { '=' }, 2)
                    into pair
                    select new KeyValuePair<string, string>(pair[0].Trim(), 
                    (pair.Length == 2 ? pair[1].Trim() : null))).ToArray();
        }
    }
}
