/*
 * String helpers that add a missing extension and remove characters the file system rejects from
 * names and paths.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Talnelia.Util
{
    class FileNameHelper2
    {
        // Methods
        public static string FileWithExtension(string fileName, string expectedExtension)
        {
            // The suffix test ignores case: with ".pdf", "Report.PDF" is returned unchanged and
            // "Report" becomes "Report.pdf".
            return fileName + (fileName.ToLower().EndsWith(expectedExtension.ToLower()) ? "" : expectedExtension);
        }

        public static string GetSafeFileName(string fileName, string replaceWith = "")
        {
            StringBuilder result = new StringBuilder();
            // Each invalid character is replaced by replaceWith; with the default empty string it
            // is simply dropped.
            foreach (char c in fileName.ToCharArray()) result.Append(Path.GetInvalidFileNameChars().Contains(c) == false ? c.ToString() : replaceWith);
            return result.ToString();
        }

        public static string GetSafePathName(string path)
        {
            char[] safeChars = path.ToCharArray().Where(x => !Path.GetInvalidPathChars().Contains(x)).ToArray();
            return string.Join("", safeChars);
        }

        public static bool IsPathNameTooLong(string path)
        {
            // True when the whole path has 260 or more characters or its last separator sits at
            // index 247 or later.
            return path.Length >= 260 || path.LastIndexOf(Path.DirectorySeparatorChar) >= 247;
        }

    }
}
