using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Talnelia.Util
{
    internal static class Files
    {
        /// <summary>
        /// Checks if file name has the extension provided and appends it if not
        /// </summary>
        /// <param name="fileName">File name, including path</param>
        /// <param name="expectedExtension">Extension, with or without the dot and any case (it will compare in lower cases)</param>
        /// <returns>The filename with the extension provided if it didn't end with it already</returns>
        public static string FileWithExtension(string fileName, string expectedExtension)
        {
            // Compared ignoring case, but the extension is appended exactly as passed: "a.TXT"
            // with ".txt" stays unchanged, and "a" with ".txt" becomes "a.txt".
            return fileName += (!fileName.ToLower().EndsWith(expectedExtension.ToLower()))
                ? expectedExtension
                : "";
        }

        /// <summary>
        /// Returns a filesystem-safe file name
        /// </summary>
        /// <param name="fileName">The file name</param>
        /// <param name="replaceWith">An optional string to replace illegal characters with</param>
        /// <returns>The sanitized file name</returns>
        public static string GetSafeFileName(string fileName, string replaceWith = "")
        {
            // Each invalid character is replaced one-for-one by replaceWith. An empty replaceWith
            // drops it, so the result can be shorter or even empty.
            var afterInvalidChars = new StringBuilder();
            foreach (var c in fileName.ToCharArray())
                afterInvalidChars.Append(
                    (!Path.GetInvalidFileNameChars().Contains(c)) ? c.ToString() : replaceWith);
            return afterInvalidChars.ToString();
        }

        /// <summary>
        /// Returns a filesystem-safe path
        /// </summary>
        /// <param name="path">The path</param>
        /// <returns>The sanitized path</returns>
        public static string GetSafePathName(string path)
        {
            // Invalid path characters are dropped with no replacement. Directory separators are
            // valid path characters and are kept.
            var afterInvalidChars = path.ToCharArray().Where(x => !Path.GetInvalidPathChars().Contains(x)).ToArray();
            return string.Join("", afterInvalidChars);
        }

        /// <summary>
        /// Check if the path exceeds the maximum windows file system path size
        /// </summary>
        /// <param name="path">The path</param>
        /// <returns>True if the path exceeds the given value, false otherwise</returns>
        public static bool IsPathNameTooLong(string path)
        {
            // 255 chars, less subfolder less files --> max left is 247
            // see https://msdn.microsoft.com/en-us/library/aa365247.aspx
            return path.Length >= 260 || path.LastIndexOf(Path.DirectorySeparatorChar) >= 247;
        }
    }
}
