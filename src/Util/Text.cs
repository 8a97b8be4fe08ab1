using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Talnelia.Util
{
    internal static class Text
    {
        /// <summary>
        /// Converts text to or from Base64 encoding
        /// </summary>
        /// <param name="text">Text to convert</param>
        /// <param name="toBase64">True to convert to 64-bit encoded string</param>
        /// <param name="fromBase64">True to convert to a base64-encoded string back to full text</param>
        /// <param name="throwMalformedTextException">True if the function should throw an error if any error arises</param>
        /// <returns>If no conversion can be made, returns an empty string instead</returns>
        public static string Base64(string text, bool toBase64 = false, bool fromBase64 = false,
            bool throwMalformedTextException = false)
        {
            try
            {
                // Exactly one of toBase64 and fromBase64 must be set; both or neither return "". A
                // null text fails later and ends up in the catch.
                if ((text == "") || (!(toBase64 ^ fromBase64))) return ""; //nohing to do here
                //attempt base 64 encoding
                if (toBase64) return Convert.ToBase64String(Encoding.ASCII.GetBytes(text.ToCharArray()));
                // ASCII encoding turns characters above 127 into '?' both ways, so only 7-bit text
                // round-trips.
                if (fromBase64) return Encoding.ASCII.GetString(Convert.FromBase64String(text));
                return text;
            }
            catch (Exception e)
            {
                // Invalid Base64 input ends here, and by default it yields "" rather than an
                // error.
                if (throwMalformedTextException) throw e;
                return "";
            }
        }

        /// <summary>
        /// Cipher for text
        /// </summary>
        /// <param name="text">Text to cipher</param>
        /// <param name="key">Key used to cipher - for a better result should be at least 25 chars</param>
        /// <param name="encrypt">True to encrypt</param>
        /// <param name="decrypt">True to decrypt</param>
        /// <returns>The encrypted or decrypted text</returns>
        public static string Cipher(string text, string key, bool encrypt = false, bool decrypt = false)
        {
            //forward
            if ((text == "") || (key == "") || !(encrypt ^ decrypt)) return text;
            //actual process
            var keyHash = key + "".PadRight(10, ' '); //pad right to avoid short string errors
            // Two SHA-1 passes give a 28-character Base64 string: 20 digest bytes, padded with
            // '='.
            keyHash = Sha1(keyHash);
            keyHash = Sha1(keyHash);
            // Decryption runs the encryption steps backwards. A trailing '~' marks an extra inner
            // layer, which is decrypted first, and Base64 is then removed before the XOR pass
            // below.
            if (decrypt)
            {
                //if text contains EOF sign '~', remove it
                if (text.EndsWith("~"))
                {
                    //remove it from text
                    text = text.Substring(0, text.Length - "~".Length);
                    //decrypt the text
                    text = Cipher(text, key, false, true);
                    //remove any text after 0 in cipher
                    text = text.Substring(0, text.LastIndexOf((char) 0));
                    //trim text (left-right whitespaces)
                    text = text.Trim();
                }

                //translate from base64 to actual text
                text = Base64(text, false, true);
            }

            // XOR is its own inverse, so this loop both encrypts and decrypts with the same key.
            var cipherText = "";
            // Starting past the end forces a rehash before the first character. The first block
            // therefore uses Sha1 of keyHash salted with "28" on both sides.
            var keyIndex = keyHash.Length;
            foreach (var c in text)
            {
                if (keyIndex > keyHash.Length - 1) //if first cycle passed, re-hash the hash
                {
                    // Every later 20-character block uses the previous key salted with "20" on
                    // both sides.
                    keyHash = Sha1(keyHash, keyIndex.ToString(), keyIndex.ToString());
                    // Keeping 20 of the 28 Base64 characters drops the trailing '=' padding from
                    // the keystream.
                    keyHash = keyHash.Substring(0, 20);
                    keyIndex = 0;
                }

                // Key characters are Base64, so they are below 128. Input below 128 therefore
                // gives output below 128, which the ASCII Base64 step needs to round-trip.
                cipherText += ((char) (c ^ keyHash[keyIndex])).ToString();
                keyIndex++;
            }

            // Only encryption adds Base64 and the 80-character minimum. Decryption returns the raw
            // XOR result.
            if (encrypt)
            {
                //translate from actual text to base64
                cipherText = Base64(cipherText, true);

                //ensure a minimum string length of 80 (for better security) padding the message with blank spaces
                if (cipherText.Length < 80)
                {
                    //if the text is shorter than 80 then do an extra cycle of encryption and adds the encrypted text after the tilde
                    cipherText += "".PadRight(80, ' '); //pad right to avoid short string errors again
                    // For example, a 40-character result gets 40 spaces and is cut to 80.
                    cipherText = cipherText.Substring(0, 80); //cut any extra size
                    // The inner pass turns 80 characters into 108 Base64 characters, so it never
                    // recurses again. Adding '~' gives 109.
                    cipherText = Cipher(cipherText, key, true) + "~"; //cipher text plus tilde (~) for end-of-text
                }
            }

            return cipherText;
        }

        /// <summary>
        /// Detects if the given object happens to be a <see cref="Guid"/>
        /// </summary>
        /// <param name="value">The value to test</param>
        /// <returns>True if the object happens to be a valid <see cref="Guid"/></returns>
        public static bool IsGuid(object value) => Guid.TryParse(value.ToString(), out var guid);

        /// <summary>
        /// Detects if the given object happens to be a numerical data type
        /// </summary>
        /// <param name="value">The value to test</param>
        /// <returns>True if the object happens to be a valid number</returns>
        public static bool IsNumeric(object value) => decimal.TryParse(value.ToString(), out var @decimal);

        /// <summary>
        /// Generates a string with random characters of the length supplied
        /// </summary>
        /// <param name="length">The length of the string</param>
        /// <returns>A string made of random characters (at least of the supplied length)</returns>
        public static string RandomChars(int length)
        {
            // Each round adds up to 28 characters once '/', '+' and '=' are removed, so only
            // letters and digits remain. A length of 0 returns "", and a negative length throws in
            // Substring.
            var text = "";
            while (text.Length < length)
                text += Sha1(Guid.NewGuid().ToString()).Replace("/", "").Replace("+", "").Replace("=", "");
            return text.Substring(0, length);
        }

        /// <summary>
        /// An alternative to <see cref="string.Replace(string,string)"/> to target strings and replace with other one using comparer supplied
        /// </summary>
        /// <param name="text">The original text</param>
        /// <param name="oldValue">The item to replace</param>
        /// <param name="newValue">The item to replace with</param>
        /// <param name="comparison">A <see cref="StringComparison"/> method to compare cases between strings</param>
        /// <returns>The updated string</returns>
        public static string ReplaceString(string text, string oldValue, string newValue, StringComparison comparison)
        {
            var sb = new StringBuilder();
            var previousIndex = 0;
            var index = text.IndexOf(oldValue, comparison);
            while (index != -1)
            {
                sb.Append(text.Substring(previousIndex, index - previousIndex));
                sb.Append(newValue);
                // The search resumes after the replaced match, so matches never overlap. For
                // example, replacing "aa" in "aaa" gives one replacement.
                index += oldValue.Length;
                previousIndex = index;
                index = text.IndexOf(oldValue, index, comparison);
            }

            // Appends the tail after the last match, or the whole text if nothing matched.
            sb.Append(text.Substring(previousIndex));
            return sb.ToString();
        }

        /// <summary>
        /// Replaces the line breaks in the given text
        /// </summary>
        /// <param name="text">The text to affect</param>
        /// <param name="replaceWith">The text to replace with</param>
        /// <returns>The updated text</returns>
        public static string ReplaceLineBreaks(string text, string replaceWith = " ") =>
            text.Replace("\r\n", replaceWith)
                .Replace("\r", replaceWith)
                .Replace("\n", replaceWith);

        /// <summary>
        /// Generates hash from Sha1
        /// </summary>
        /// <param name="text">Text to encode</param>
        /// <param name="saltBefore">Text to add to the beginning of string</param>
        /// <param name="saltAfter">Text to add at the end of string</param>
        /// <returns>A base64 encoded string</returns>
        public static string Sha1(string text, string saltBefore = "", string saltAfter = "")
        {
            // Non-ASCII characters become '?' before hashing, so texts that differ only in those
            // characters give the same hash.
            var bytesOfString = Encoding.ASCII.GetBytes((saltBefore) + text + (saltAfter));
            var sha1 = new SHA1CryptoServiceProvider();
            bytesOfString = sha1.ComputeHash(bytesOfString);
            // The 20-byte digest always becomes a 28-character string ending in '='.
            return Convert.ToBase64String(bytesOfString);
        }

        /// <summary>
        /// An algorithm that compares text with a wildcart in a blurry way
        /// </summary>
        /// <param name="textToSearch">The text to </param>
        /// <param name="matchPattern">The pattern to compare </param>
        /// <param name="caseSensitive">Whether the match of A is a "=" of a</param>
        /// <returns>True if the match was successful, false otherwise</returns>
        public static bool WildcardTextMatch(string textToSearch, string matchPattern, bool caseSensitive = false)
        {
            // The pattern is escaped first, so only '?' and '*' act as wildcards. '?' matches one
            // character other than a newline, and '*' matches any run including line breaks, so
            // "a*c" matches "ab\r\nc".
            var wildcardToRegex = string.Format(@"^{0}$",
                Regex.Escape(matchPattern).Replace(@"\?", ".").Replace(@"\*", @"(\n|\r|.)*"));

            // Anchored at both ends, so the whole text must match. The '$' still accepts one
            // trailing newline.
            return Regex.IsMatch(textToSearch, wildcardToRegex,
                caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
        }
    }
}
