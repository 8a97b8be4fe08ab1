/*
 * Normalises user-supplied file and path names: adds a missing extension, strips or replaces
 * characters the platform rejects, and flags paths past the classic Windows length limits.
 */
using System.IO;
using System.Text;
using System.Linq;

namespace Talnelia.Util
{
	static class FileNameHelper
	{
		/// <summary>
		/// The comparison ignores case, so ("A.PDF", ".pdf") stays "A.PDF" while ("A", ".pdf")
		/// becomes "A.pdf".
		/// </summary>
		public static string FileWithExtension(string fileName, string expectedExtension)
			=> fileName + (!fileName.ToLower().EndsWith(expectedExtension.ToLower()) ? expectedExtension : "");

		public static string GetSafeFileName(string fileName, string replaceWith = "")
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in fileName.ToCharArray())
				sb.Append(Path.GetInvalidFileNameChars().Contains(c) ? replaceWith : c.ToString());
			return sb.ToString();
		}

		public static string GetSafePathName(string path)
		{
			// Invalid file path chars
			char[] invalidPathChars = Path.GetInvalidPathChars();
			char[] pathChars = path.ToCharArray();
			char[] safeChars = pathChars.Where(x => !invalidPathChars.Contains(x)).ToArray<char>();
			return string.Join("", safeChars);
		}
		/// <summary>
		/// A path of 260 or more characters, or one whose last separator sits at index 247 or
		/// later, counts as too long.
		/// </summary>
		public static bool IsPathNameTooLong(string path) => path.Length >= 260 || path.LastIndexOf(Path.DirectorySeparatorChar) >= 247;

	}
}
