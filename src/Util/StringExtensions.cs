/*
 * Static text helpers for Base64 conversion, a reversible XOR cipher keyed by SHA-1 hashes, GUID
 * and number checks, random strings, case-aware replacement, line-break flattening and wildcard
 * matching. Cipher builds on Sha1 and Base64, and the same call reverses itself when the decrypt
 * flag is given. InvalidDataException turns empty or wrongly typed values into an exception that
 * names the value.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Talnelia.Util
{
    internal static class TextUtils
    {
        public static string Base64(string text, bool toBase64 = false, bool fromBase64 = false, bool throwMalformedTextException = false)
        {
            try
            {
                // Exactly one direction flag must be set. When both or neither are set, or the
                // text is empty, the result is "".
                if (text == "" || (toBase64 ^ fromBase64) == false) return "";
                if (toBase64) return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text.ToCharArray()));
                if (fromBase64) return System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(text));

                return text;
            }
            catch (Exception ex)
            {
                // Malformed Base64 input lands here; it returns "" unless the caller asked for the
                // exception.
                if (throwMalformedTextException) throw ex;
                else return "";
            }
        }

        /// <summary>
        /// Each character is XORed with a keystream of SHA-1 Base64 text derived from the key, so
        /// applying the same steps twice restores the input. When text or key is empty, or the
        /// flags are not exactly one, the text comes back unchanged.
        /// </summary>
        public static string Cipher(string text, string key, bool encrypt = false, bool decrypt = false)
        {
            if (text == "" || key == "" || (encrypt ^ decrypt) == false) return text;
            // The key is padded with 10 spaces and hashed twice, with two fixed strings as prefix
            // and suffix, the second time in swapped order.
            var salt = key + "".PadRight(10, ' ');
            salt = Sha1(salt, "Tq5bRejNYfCNxCnVJcol", "aGH3XzU5whYnDjk0KODg");
            salt = Sha1(salt, "aGH3XzU5whYnDjk0KODg", "Tq5bRejNYfCNxCnVJcol");
            if (decrypt)
            {
                // A trailing "\n eK" marks short output that was padded and ciphered a second
                // time. The outer layer is undone first, and cutting at the last space plus Trim
                // removes the padding spaces; Base64 output contains no spaces.
                if (text.EndsWith("\n eK"))
                {
                    text = text.Substring(0, text.Length - "\n eK".Length);
                    text = Cipher(text, key, decrypt: true);
                    text = text.Substring(0, text.LastIndexOf(' '));
                    text = text.Trim();
                }
                // A value that is not valid Base64 decodes to "", so garbled input decrypts to "".
                text = Base64(text, fromBase64: true);
            }
            var rtrn = "";
            // j starts at the salt length, 28 for a SHA-1 Base64 string, so the first character
            // already triggers a fresh 20-character block of keystream.
            var j = salt.Length;
            foreach (var c in text)
            {
                if (j > salt.Length - 1)
                {
                    // Every 20 characters, the keystream is rehashed using the current position as
                    // prefix and suffix.
                    salt = Sha1(salt, j.ToString(), j.ToString());
                    salt = salt.Substring(0, 20);
                    j = 0;
                }
                rtrn += ((char)(c ^ salt[j])).ToString();
                j++;
            }
            if (encrypt)
            {
                rtrn = Base64(rtrn, toBase64: true);
                // Base64 output shorter than 80 characters is padded with spaces to exactly 80,
                // ciphered again and tagged with the marker that the decrypt branch looks for.
                if (rtrn.Length < 80)
                {

                    rtrn += "".PadRight(80, ' ');
                    rtrn = rtrn.Substring(0, 80);
                    rtrn = Cipher(rtrn, key, true) + "\n eK";
                }
            }
            return rtrn;
        }


        public static bool IsGuid(object value)
        {
            // value must be non-null, because ToString is called on it.
            return System.Guid.TryParse(value.ToString(), out System.Guid x);
        }

        public static bool IsNumeric(object value)
        {
            // Parses with the current culture, so the decimal separator depends on the thread's
            // culture.
            return System.Decimal.TryParse(value.ToString(), out decimal x);
        }

        /// <summary>
        /// Concatenates the Base64 SHA-1 hashes of new GUIDs, with '+' and '/' removed, until
        /// length is reached, then trims the result. The padding '=' of each hash stays in, and a
        /// length of 0 gives "".
        /// </summary>
        public static string RandomChars(int length)
        {
            var randomChars = "";
            while (randomChars.Length < length) randomChars += Sha1(System.Guid.NewGuid().ToString()).Replace("-", "").Replace("+", "").Replace("/","");
            return randomChars.Substring(0, length);
        }

        /// <summary>
        /// Replaces every match found under comparison, copying the text between matches. For
        /// example ("aXbxc", "x", "-", OrdinalIgnoreCase) gives "a-b-c". The search resumes after
        /// each match, so the inserted text is never searched again.
        /// </summary>
        public static string ReplaceString(string text, string oldValue, string newValue, System.StringComparison comparison)
        {
            StringBuilder sb = new System.Text.StringBuilder();
            int previousIndex = 0;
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
        /// CRLF is replaced first, so a Windows line break becomes one replacement instead of two.
        /// </summary>
        public static string ReplaceLineBreaks(string text, string replaceWith = " ")
            => text.Replace("\r\n", replaceWith).Replace("\r", replaceWith).Replace("\n", replaceWith);

        /// <summary>
        /// Hashes saltBefore+text+saltAfter as ASCII, which turns non-ASCII characters into '?',
        /// and returns the 28-character Base64 digest.
        /// </summary>
        public static string Sha1(string text, string saltBefore = "", string saltAfter = "")
        {
            var t = System.Text.Encoding.ASCII.GetBytes(saltBefore + text + saltAfter);
            t = new System.Security.Cryptography.SHA1CryptoServiceProvider().ComputeHash(t);
            return System.Convert.ToBase64String(t);
        }

        /// <summary>
        /// The pattern is escaped, then * becomes .* and ? becomes a single character, and the
        /// result is anchored at both ends. For example "*.rvt" matches "Model.RVT" when the match
        /// ignores case.
        /// </summary>
        public static bool WildcardTextMatch(string textToSearch, string matchPattern, bool caseSensitive = false)
        => System.Text.RegularExpressions.Regex.IsMatch(textToSearch,
                string.Format("^{0}$", Regex.Escape(matchPattern).Replace(@"\*", ".*").Replace(@"\?", ".")),
                caseSensitive ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase);
    }

    internal class InvalidDataException : System.Exception
    {
        public InvalidDataException(string message)
            : base("Invalid Data Found\r\nFound empty or invalid" + System.Environment.NewLine + message)
        { }

        /// <summary>
        /// Null becomes "". The value throws when empty, when it is not a float while
        /// numberExpected is set, or when it is not true or false while booleanExpected is set;
        /// otherwise its string form is returned.
        /// </summary>
        public static string CheckData(object valueToCheck, string valueDescription, bool numberExpected = false, bool booleanExpected = false)
        {
            var toReturn = (valueToCheck == null ? "" : valueToCheck).ToString();
            if (toReturn == "" || (numberExpected && !float.TryParse(toReturn, out _)) || (booleanExpected && !bool.TryParse(toReturn, out _)))
                throw new InvalidDataException(valueDescription);
            return toReturn;
        }
    }
}
