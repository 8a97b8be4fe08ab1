/*
 * Provides the checks the license client relies on: RSA signature checks over base64 data using an
 * XML public key, decoding base64 JSON into DTOs, and deciphering the license key and custom data
 * with StringHelper.Cipher. It also supplies the machine and user ids compared with the stored
 * activation and registration. The machine id is a salted SHA-256 of a hardware serial read
 * through WMI, and it falls back to a hash of the machine name when the query fails.
 */
using System;
using System.Diagnostics;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using Talnelia.Licensing.DI;
using Talnelia.Licensing.DTO;
using Talnelia.Util;

namespace Talnelia.Licensing.Helpers
{
    internal static class Cryptography
    {
        public static byte[] HashByteArrayWithSalt(byte[] toBeHashed, byte[] salt)
        {
            using SHA256 sha256 = SHA256.Create();
            // The hash input is the data bytes followed directly by the salt bytes.
            var toBeHashedWithSaltBytes = new byte[toBeHashed.Length + salt.Length];
            Buffer.BlockCopy(toBeHashed, 0, toBeHashedWithSaltBytes, 0, toBeHashed.Length);
            Buffer.BlockCopy(salt, 0, toBeHashedWithSaltBytes, toBeHashed.Length, salt.Length);
            return sha256.ComputeHash(toBeHashedWithSaltBytes);
        }
        public static string DecipherCustomData(string publicKey, string cipheredCustomData)
        {
            if (string.IsNullOrEmpty(publicKey)) return "";
            
            // Keys under 55 characters are rejected. The credential joins two substrings of the
            // key and is used doubled.
            if (publicKey.Length < 55) throw new CryptographicException("Invalid data. The provided key is less that the minimum size required.");
            var credentialFromPublicKey = $"{publicKey.Substring(22, 33)}{publicKey.Substring(44, 55)}";
            // Null ciphertext is treated as empty, and a null result comes back as "".
            return StringHelper.Cipher(cipheredCustomData ?? "", credentialFromPublicKey + credentialFromPublicKey, false, true) ?? "";
        }
        public static string DecipherLicenseKey(string cipheredLicenseKey)
        {
            if (string.IsNullOrEmpty(cipheredLicenseKey)) return "";
            // Doubled before use, as with the custom data credential.
            const string deepKey = "作だよImADoxy";
            var deepKeyTslEncodedx2 = deepKey + deepKey;
            var decodedLicenseKey = StringHelper.Cipher(cipheredLicenseKey, deepKeyTslEncodedx2, false, true);
            return decodedLicenseKey;
        }
        public static bool DataIsValid(string dtoData, string dtoSignature, string publicKey)
        {
            using var dsa = new RSACryptoServiceProvider();
            dsa.FromXmlString(publicKey);
            var signatureInBytes = Convert.FromBase64String(dtoSignature);
            // The data is turned into bytes with ASCII, so any non-ASCII character becomes '?'
            // before verification. Bad base64 throws FormatException to the caller.
            return VerifySignedHash(new ASCIIEncoding().GetBytes(dtoData), signatureInBytes, dsa);
        }

        internal static bool VerifySignedHash(byte[] DataToVerify, byte[] SignedData, RSACryptoServiceProvider rsa)
        {
            try
            {
                // Uses SHA-1. Only CryptographicException maps to false, and other exceptions
                // propagate.
                return rsa.VerifyData(DataToVerify, new SHA1CryptoServiceProvider(), SignedData);
            }
            catch (CryptographicException e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }
        }

        internal static T GetDtoFromBase64EncodedString<T>(string base64EncodedData)
        {
            string jsonFrompBase64EncodedData = StringHelper.Base64(base64EncodedData, false, true, false);
            // The serializer comes from a Base built with no accessor factory.
            var serializer = new Base(null).Serializer;
            return serializer.Deserialize<T>(jsonFrompBase64EncodedData);
        }

        internal static string GetMachineId()
        {
            try
            {
                // BIOS rows whose serial is one of the listed placeholder values are excluded.
                var searcher = new ManagementObjectSearcher
                {
                    Query =
                        new ObjectQuery("Select * FROM Win32_BIOS WHERE SerialNumber <> '555-5555555' AND SerialNumber <> '0' AND SerialNumber <> '.' AND SerialNumber <> 'System Serial Number' AND SerialNumber <> 'To be filled by O.E.M.' AND SerialNumber <> 'To Be Filled By O.E.M.'")
                };
                var managementObjectCollection = searcher.Get();
                // From the first BIOS found, follows the related enclosure and then the operating
                // system, and reads the serial of that last object.
                var win32ComputerSystemProduct = FirstFromCollection(FirstFromCollection(FirstFromCollection(managementObjectCollection).GetRelated("Win32_SystemEnclosure")).GetRelated("Win32_OperatingSystem"));
                var serialNumber = win32ComputerSystemProduct.GetPropertyValue("SerialNumber").ToString().Trim().Replace("#", "").Replace("!", "");
                // The stored MachineData must equal this base64 string exactly.
                var machineId = Convert.ToBase64String(HashByteArrayWithSalt(Encoding.UTF8.GetBytes(serialNumber), Convert.FromBase64String("oW0TsJQewFLfSH29SVy4mg==")));
                return machineId;
            }
            catch (Exception) { return StringHelper.Sha1(Environment.MachineName, "", ""); }
        }

        internal static string GetUserId() => $"{Environment.UserDomainName.TrimEnd()}\\{Environment.UserName.TrimEnd()}".ToLower();

        internal static ManagementObject FirstFromCollection(ManagementObjectCollection collection)
        {
            var objectAsArray = new ManagementObject[collection.Count];
            collection.CopyTo(objectAsArray, 0);
            // An empty collection throws IndexOutOfRangeException, which GetMachineId catches.
            return objectAsArray[0];
        }
    }
}
