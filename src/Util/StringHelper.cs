/*
 * String utilities: Base64 and SHA-1 conversions over ASCII bytes, a key-derived XOR cipher built
 * on both, parsing checks, random-character generation, case-aware replacement, wildcard matching
 * and SecureString conversion. Cipher relies on Sha1 to derive and roll its keystream and on
 * Base64 to make its output printable.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Security;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace Talnelia.Util
{
	static class StringHelper
	{
		public static string Base64(string text, bool toBase64 = false, bool fromBase64 = false, bool throwMalformedTextException = false)
		{
			//Catch empty strings
			try
			{
				// Exactly one of toBase64 and fromBase64 must be true; both or neither give an
				// empty string. Any conversion exception also gives an empty string unless
				// throwMalformedTextException is set.
				if (text == "" || (toBase64 ^ fromBase64) == false)
					//Using "But-operator" to check of toBase64 and fromBase64 are assigned
					return "";

				if (toBase64)
					return Convert.ToBase64String(Encoding.ASCII.GetBytes(text.ToCharArray()));
				else if (fromBase64)
					return Encoding.ASCII.GetString(Convert.FromBase64String(text));
				return text;
			}
			catch (Exception e)
			{
				if (throwMalformedTextException) throw e;
				return "";
			}
		}

		public static string Cipher(string text, string key, bool encrypt = false, bool decrypt = false)
		{
			if (text == "" || key == "" || (encrypt ^ decrypt) == false)
				//Using "But-operator" to check of encrypt and decrypt are assigned
				return text;

			// Ten spaces are appended before hashing, and the derived key is the 28-character
			// Base64 form of a SHA-1 digest.
			string baseKey = key + "".PadRight(10, ' ');

			baseKey = Sha1(baseKey, "=", "$");  // two-way sha1 encode to make key more secure
			baseKey = Sha1(baseKey, "$", "=");

			if (decrypt)
			{
				// A trailing "===" marks text that was padded and encrypted a second time. The
				// inner layer is decrypted first, and its space padding is cut and trimmed away,
				// leaving the first layer's Base64.
				if (text.EndsWith("==="))
				{
					text = text.Substring(0, text.Length - "===".Length);
					text = Cipher(text, key, false, true);
					text = text.Substring(0, text.LastIndexOf(' '));
					text = text.Trim();
				}
				text = Base64(text, fromBase64: true);
			}

			// Starting sequence at the key length forces a rehash, salted with "28", before the
			// first character. After that the key is rehashed with salt "20" every 20 characters
			// and cut to 20, and each text character is XORed with the matching key character.
			int sequence = baseKey.Length;
			string chars = "";
			foreach (char c in text)
			{
				if (sequence > baseKey.Length - 1)
				{
					baseKey = Sha1(baseKey, sequence.ToString(), sequence.ToString());
					baseKey = baseKey.Substring(0, 20);
					sequence = 0;
				}
				chars += ((char)(c ^ baseKey[sequence])).ToString();
				sequence++;
			}

			if (encrypt)
			{
				chars = Base64(chars, toBase64: true);
				// Short results are space-padded to 80 characters, encrypted again and given a
				// "===" suffix. The second pass yields 108 Base64 characters, so it does not
				// recurse again.
				if (chars.Length < 80)
				{
					chars += "".PadRight(80, ' ');
					chars = chars.Substring(0, 80);               // create a full size dummy string to keep strings longer
					chars = Cipher(chars, key, true) + "===";
				}
			}

			return chars;
		}

		public static bool IsGuid(object value)
		{
			Guid x;
			return Guid.TryParse(value.ToString(), out x);
		}

		/// <summary>
		/// value.ToString() is parsed with the current culture's number format.
		/// </summary>
		public static bool IsNumeric(object value)
		{
			decimal x;
			return decimal.TryParse(value.ToString(), out x);
		}

		public static string RandomChars(int length)
		{
			string result = "";
			// Each round adds up to 27 characters from a fresh GUID's SHA-1 Base64 with '/', '\'
			// and '=' removed, and the result is then cut to exactly length characters.
			while (result.Length < length)
				result += Sha1(Guid.NewGuid().ToString()).Replace("/", "").Replace("\\", "").Replace("=", "");
			return result.Substring(0, length);
		}

		public static string ReplaceString(string text, string oldValue, string newValue, StringComparison comparison)
		{
			StringBuilder sb = new StringBuilder();

			int previousIndex = 0;
			// Matches are consumed left to right without overlap, and the text between them is
			// copied unchanged. For example, replacing "a" with "b" in "aAa" while ignoring case
			// gives "bbb".
			int index = text.IndexOf(oldValue, comparison);
			while (index != -1)
			{
				sb.Append(text.Substring(previousIndex, index - previousIndex));
				sb.Append(newValue);
				index += oldValue.Length;

				previousIndex = index;
				index = text.IndexOf(oldValue, index, comparison);
			}
			sb.Append(text.Substring(previousIndex));

			return sb.ToString();
		}

		/// <summary>
		/// Environment.NewLine is replaced first so that a CRLF pair becomes a single replacement
		/// where NewLine is CRLF; for example, "a\r\nb" gives "a b".
		/// </summary>
		public static string ReplaceLineBreaks(string text, string replaceWith = " ")
			=> text.Replace(Environment.NewLine, replaceWith).Replace("\r", replaceWith).Replace("\n", replaceWith);


		/// <summary>
		/// The salts are plain concatenation, and the 20-byte digest is returned as 28 Base64
		/// characters.
		/// </summary>
		public static string Sha1(string text, string saltBefore = "", string saltAfter = "")
		{
			byte[] bytes = Encoding.ASCII.GetBytes(saltBefore + text + saltAfter);
			bytes = new SHA1CryptoServiceProvider().ComputeHash(bytes);
			return System.Convert.ToBase64String(bytes);
		}

		/// <summary>
		/// The pattern is regex-escaped, then only * and ? are turned back into wildcards, and the
		/// match is anchored at both ends. For example, "*.txt" matches "a.TXT" unless
		/// caseSensitive is set.
		/// </summary>
		public static bool WildcardTextMatch(string textToSearch, string matchPattern, bool caseSensitive = false)
			// ref: http://www.csharp-examples.net/string-match-regexp/
			=> System.Text.RegularExpressions.Regex.IsMatch(textToSearch,
				"^" + System.Text.RegularExpressions.Regex.Escape(matchPattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$",
				caseSensitive ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase);


		// Extension methods

		public static string ReplaceCaseInsensitive(this string value, string find, string replaceWith)
			=> ReplaceString(value, find, replaceWith, StringComparison.CurrentCultureIgnoreCase);

		// ref: http://stackoverflow.com/questions/818704/how-to-convert-securestring-to-system-string
		public static SecureString ToSecureString(this String value)
		{
			// Null or empty input yields null rather than an empty SecureString.
			if (string.IsNullOrEmpty(value)) return null;
			SecureString s = new SecureString();
			foreach (char c in value.ToCharArray())
				s.AppendChar(c);
			return s;
		}

		public static string ToUnsecureString(this SecureString secureText)
		{
			if (secureText == null) return "";
			IntPtr pointer = IntPtr.Zero;
			try
			{
				// The secret is copied into unmanaged memory and read back. The buffer is zeroed
				// and freed in the finally block even if reading fails.
				pointer = Marshal.SecureStringToGlobalAllocUnicode(secureText);
				return Marshal.PtrToStringUni(pointer);
			}
			finally
			{
				Marshal.ZeroFreeGlobalAllocUnicode(pointer);
			}
		}

	}
}
