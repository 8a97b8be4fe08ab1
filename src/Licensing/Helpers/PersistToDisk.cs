/*
 * Stores and finds license files, each named LicenseDataFileName, in per-product subfolders of a
 * fixed data folder. Activations go under the machine-wide common application data folder, and
 * registrations under the current user's roaming application data folder. Lookups scan every such
 * file below the folder and pass each decoded activation to a predicate from the caller. Every
 * folder path goes through GetDataFolderPath, which rejects product descriptions that would lead
 * outside the data folder.
 */
using Talnelia.Licensing.DI;
using Talnelia.Licensing.DTO;
using System;
using System.IO;
using System.Threading;

namespace Talnelia.Licensing.Helpers
{
    internal static class PersistToDisk
    {
        internal const string LicenseDataFileName = "data2.talnelia";

        /// <summary>
        /// An empty productDescription searches every product subfolder. The first file in GetFiles
        /// order that parses and satisfies the predicate wins. Unreadable files and predicate
        /// exceptions are skipped silently.
        /// </summary>
        public static MachineActivationDto GetMachineActivationDataByCondition(Func<ActivationDto, MachineActivationDto, bool> foundCondition, string productDescription = null)
        {
            var files = new DirectoryInfo(GetMachineActivationDataFolderPath(productDescription, false));
            if (!files.Exists) return null;

            FileInfo[] found = files.GetFiles("data2.talnelia", SearchOption.AllDirectories);
            foreach (var file in found)
            {
                try
                {
                    var activationDto = new Base(null).Serializer.Deserialize<ActivationDto>(File.ReadAllText(file.FullName));
                    var machineActivationDto = Cryptography.GetDtoFromBase64EncodedString<MachineActivationDto>(activationDto.ActivationData);
                    if (foundCondition.Invoke(activationDto, machineActivationDto)) return machineActivationDto;
                }
                catch { }
            }

            return null;
        }

        public static void SaveMachineActivationData(string productDescription, ActivationDto activationDto)
        {
            var filePath = Path.Combine(GetMachineActivationDataFolderPath(productDescription, true), LicenseDataFileName);
            var contents = new Base(null).Serializer.Serialize(activationDto);
            // An existing file is deleted, with a short pause, before the new one is written.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
                Thread.Sleep(100);
            }
            File.WriteAllText(filePath, contents);
        }

        public static void SaveUserRegistrationData(string productDescription, RegistrationDto registrationDto)
        {
            var filePath = Path.Combine(GetUserRegistrationDataFolderPath(productDescription, true), LicenseDataFileName);
            var contents = new Base(null).Serializer.Serialize(registrationDto);
            // Overwrites any existing registration file in place.
            File.WriteAllText(filePath, contents);
        }

        public static void DeleteMachineActivationData(string productDescription)
        {
            // With an empty description this is the whole data folder, removed recursively.
            var path = GetMachineActivationDataFolderPath(productDescription, false);
            if (Directory.Exists(path)) Directory.Delete(path, true);
        }

        public static void DeleteUserRegistrationData(string productDescription)
        {
            var path = GetUserRegistrationDataFolderPath(productDescription, false);
            if (Directory.Exists(path)) Directory.Delete(path, true);
        }

        #region Private Methods
        public static string GetMachineActivationDataFolderPath(string productDescription, bool createIfNotExist) => GetDataFolderPath(Environment.SpecialFolder.CommonApplicationData, productDescription, createIfNotExist);
        public static string GetUserRegistrationDataFolderPath(string productDescription, bool createIfNotExist) => GetDataFolderPath(Environment.SpecialFolder.ApplicationData, productDescription, createIfNotExist);

        private static string GetDataFolderPath(Environment.SpecialFolder specialFolder, string productDescription, bool createIfNotExist)
        {
            var path = Path.Combine(Environment.GetFolderPath(specialFolder), "BuildingCoder", "Data");
            if (!string.IsNullOrEmpty(productDescription))
            {
                // The trailing separator stops a sibling folder such as Data2 from passing the
                // prefix test.
                var basePath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                path = Path.Combine(path, productDescription);
                // Example: "Product A" stays inside the data folder, while "..\x" or an absolute
                // path, which Path.Combine takes in place of the base, fails and throws.
                if (!Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("The product description does not denote a folder inside the data folder.", nameof(productDescription));
            }
            if (!Directory.Exists(path) && createIfNotExist) _ = Directory.CreateDirectory(path);
            return path;
        }
        #endregion
    }
}
