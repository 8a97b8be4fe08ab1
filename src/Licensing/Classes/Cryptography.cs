using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Talnelia.Licensing.Classes
{
    /// <summary>
    /// Static helpers for the licensing code: Base64 text conversion, SHA-1 and SHA-256 hashing, a
    /// key-stream cipher and RSA signature checks.
    /// </summary>
    internal class Cryptography
    {
        /// <summary>
        /// Encode, or decode, a value.
        /// </summary>
        /// <param name="text">Text to encode or decode.</param>
        /// <param name="toBase64">True to encode the text (convert it to Base64).</param>
        /// <param name="fromBase64">True to decode the text.</param>
        /// <param name="throwMalformedTextException">True if an exception should be thrown when the text is not properly formatted.</param>
        /// <returns>Encoded or decoded text.</returns>
        public static string Base64(string text, bool toBase64 = false, bool fromBase64 = false, bool throwMalformedTextException = false)
        {
            try
            {
                // Exactly one of toBase64 and fromBase64 must be true. Setting both or neither
                // returns an empty string, and so does empty text. Null text fails inside the try
                // and takes the same path as malformed input.
                if (text == "" || (toBase64 ^ fromBase64) == false) { return ""; }

                if (toBase64)
                {
                    // ASCII turns any character above 127 into '?', so only 7-bit text survives
                    // the round trip.
                    return Convert.ToBase64String(Encoding.ASCII.GetBytes(text.ToCharArray()));
                }
                else if (fromBase64)
                {
                    return Encoding.ASCII.GetString(Convert.FromBase64String(text));
                }
                return text;
            }
            catch (Exception ex)
            {
                if (throwMalformedTextException)
                {
                    throw ex;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Encrypt, or decrypt, a value.
        /// </summary>
        /// <param name="text">Text to encrypt or decrypt.</param>
        /// <param name="key">Key to authorize encryption/decryption.</param>
        /// <param name="encrypt">True to encrypt.</param>
        /// <param name="decrypt">True to decrypt.</param>
        /// <returns>Encrypted or decrypted text.</returns>
        public static string Cipher(string text, string key, bool encrypt = false, bool decrypt = false)
        {
            // Text comes back unchanged when text or key is empty, or when encrypt and decrypt are
            // not exactly one true.
            if (text == "" || key == "" || (encrypt ^ decrypt) == false) { return text; }

            // The key plus ten spaces is hashed twice with swapped salts. The result is a
            // 28-character Base64 SHA-1 string, the starting key stream.
            string crypt = key + "".PadRight(10, ' ');
            crypt = Sha1(crypt, "00", "99");
            crypt = Sha1(crypt, "99", "00");
            if (decrypt)
            {
                //Break apart the result if it contains our dynamic padding characters ("~").
                if (text.EndsWith("~"))
                {
                    // Short ciphertexts were padded to 80 characters, encrypted a second time and
                    // marked with "~". This strips the mark, undoes the outer layer and cuts the
                    // padding. Base64 holds no spaces, so every trailing space is padding. An
                    // inner layer with no space makes Substring throw.
                    text = text.Substring(0, text.Length - "~".Length);
                    text = Cipher(text, key, false, true);
                    text = text.Substring(0, text.LastIndexOf(" "));
                    text = text.Trim();
                }
                //Assume that since we're decrypting that the input is already encrypted and base-64-encoded.
                text = Base64(text, false, true, false);
            }

            var result = "";
            // Starting pos at the key length forces a rehash on the first character. The first
            // block is salted with "28" and later ones with "20". Each block uses 20 key
            // characters.
            int pos = crypt.Length;
            foreach (var character in text)
            {
                if (pos > crypt.Length - 1)
                {
                    crypt = Sha1(crypt, pos.ToString(), pos.ToString());
                    crypt = crypt.Substring(0, 20);
                    pos = 0;
                }
                // XOR with the same key stream restores the input, so encrypt and decrypt share
                // this loop. Only the Base64 step differs: it runs after encryption and before
                // decryption.
                result += ((char)(character ^ crypt[pos])).ToString();
                pos++;
            }
            if (encrypt)
            {
                // ASCII input XORed with Base64 key characters stays below 128, so this Base64
                // step loses nothing.
                result = Base64(result, true, false, false);
                if (result.Length < 80)
                {
                    result += "".PadRight(80, ' ');
                    result = result.Substring(0, 80);
                    // 80 padded characters encode to 108 Base64 characters. The outer pass is
                    // therefore never padded again, and the recursion stops after one level.
                    result = Cipher(result, key, true, false) + "~";
                }
            }
            return result;
        }
        /// <summary>
        /// Check to ensure that a value can be parsed into a GUID.
        /// </summary>
        /// <param name="value">Value to test.</param>
        /// <returns>True if the value is a GUID.</returns>
        public static bool IsGuid(object value)
        {
            Guid x;
            // A null value throws here instead of returning false.
            return Guid.TryParse(value.ToString(), out x);
        }

        /// <summary>
        /// Check to ensure that a value can be parsed into an integer.
        /// </summary>
        /// <param name="value">Value to test.</param>
        /// <returns>True if the value is an integer.</returns>
        public static bool IsNumeric(object value)
        {
            decimal x;
            // Accepts any decimal text under the current culture, for example "1.5", not only
            // integers.
            return decimal.TryParse(value.ToString(), out x);
        }

        /// <summary>
        /// Create a string of random characters.
        /// </summary>
        /// <param name="length">Number of characters desired.</param>
        /// <returns>String of random characters.</returns>
        public static string RandomChars(int length)
        {
            var res = "";
            while (res.Length < length)
            {
                // Each round adds at most 27 letters or digits, because the 28-character hash
                // loses its '/', '+' and '='. A negative length makes Substring throw.
                res += Sha1(Guid.NewGuid().ToString(), "", "").Replace("/", "").Replace("+", "").Replace("=", "");
            }
            return res.Substring(0, length);
        }

        /// <summary>
        /// Replace text in a string.
        /// </summary>
        /// <param name="text">Input text.</param>
        /// <param name="oldValue">Old value to replace.</param>
        /// <param name="newValue">New value.</param>
        /// <param name="comparison">Comparison type.</param>
        /// <returns>Text with replaced value.</returns>
        public static string ReplaceString(string text, string oldValue, string newValue,
            StringComparison comparison)
        {
            StringBuilder sb = new StringBuilder();

            int previousIndex = 0;
            // The search resumes after the replaced text, so matches never overlap and newValue is
            // not rescanned. Requires a non-empty oldValue, because an empty one matches at the
            // same index on every pass.
            for (int index = text.IndexOf(oldValue, comparison); index != -1; index = text.IndexOf(oldValue, index, comparison))
            {
                sb.Append(text.Substring(previousIndex, index - previousIndex));
                sb.Append(newValue);
                index += oldValue.Length;
                previousIndex = index;
            }
            sb.Append(text.Substring(previousIndex));
            return sb.ToString();
        }

        /// <summary>
        /// Replace line breaks with a specified replacement value.
        /// </summary>
        /// <param name="text">Text to be altered.</param>
        /// <param name="replaceWith">Replacement value.</param>
        /// <returns>Modified text.</returns>
        public static string ReplaceLineBreaks(string text, string replaceWith = " ")
        {
            // "\r\n" is replaced first so a Windows line break yields one replacement, not two.
            return text.Replace("\r\n", replaceWith).Replace("\r", replaceWith).Replace("\n", replaceWith);
        }

        /// <summary>
        /// Hash a string using the SHA-1 algorithm.
        /// </summary>
        /// <param name="text">A string to be hashed.</param>
        /// <param name="saltBefore">A set of characters to pre-pend to the input in order to increase randomness of the output.</param>
        /// <param name="saltAfter">A set of characters to append to the input in order to increase randomness of the output.</param>
        /// <returns>Hashed string.</returns>
        public static string Sha1(string text, string saltBefore = "", string saltAfter = "")
        {
            // Non-ASCII characters hash as '?'. The output is always 28 Base64 characters.
            var bytes = Encoding.ASCII.GetBytes(saltBefore + text + saltAfter);
            var hash = new SHA1CryptoServiceProvider().ComputeHash(bytes);
            return Convert.ToBase64String(hash);
        }

        /// <summary>
        /// Check to see if a string matches a search pattern.
        /// </summary>
        /// <param name="textToSearch">Text to search.</param>
        /// <param name="matchPattern">Wildcard pattern.</param>
        /// <returns>True if the text matches the pattern.</returns>
        public static bool WildcardTextMatch(string textToSearch, string matchPattern, bool caseSensitive = false)
        {
            // The pattern is escaped and then only the escaped wildcards are restored: '*' matches
            // any run and '?' matches one character. The anchors require the whole text to match.
            var pattern = string.Format("^{0}$", Regex.Escape(matchPattern)
                .Replace("\\*", ".*")
                .Replace("\\?", "."));
            return Regex.IsMatch(textToSearch, pattern, (caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase));
        }

        /// <summary>
        /// Ensures that a string that contains bytes that were converted to base64 can be extracted back to its
        /// original value and compared with the expected original value of the byte array; also requires the public
        /// key in order to decrypt the string.
        /// </summary>
        /// <returns>True if the data in the string can be confirmed by the public key and the original value of the
        /// unencrypted byte array.</returns>
        public static bool VerifySignedHash(byte[] DataToVerify, byte[] SignedData, RSACryptoServiceProvider rsa)
        {
            try
            {
                // Verify the data using the signature.  Pass a new instance of
                // SHA1CryptoServiceProvider to specify the use of SHA1 for hashing.
                return rsa.VerifyData(DataToVerify, new SHA1CryptoServiceProvider(), SignedData);
            }
            catch (CryptographicException e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns a string version of a byte array, converted to base 64 string.
        /// </summary>
        public static string GetByteArrayString(Byte[] byteArray)
        {
            try
            {
                // Null input yields an empty string instead of an exception.
                return Convert.ToBase64String(byteArray);
            }
            catch (Exception e)
            {
                return "";
            }
        }

        public static byte[] GetByteArrayFromBase64String(string base64String)
        {
            try
            {
                // Returns null for null or malformed Base64.
                return Convert.FromBase64String(base64String);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public static byte[] HashByteArrayWithSalt(byte[] toBeHashed, byte[] salt)
        {
            using (SHA256 shaM = SHA256.Create())
            {
                // The salt is appended after the data, giving a 32-byte SHA-256 digest.
                return shaM.ComputeHash(Combine(toBeHashed, salt));
            }
        }

        public static byte[] Combine(byte[] first, byte[] second)
        {
            var ret = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            return ret;
        }

        public static string DecipherCustomData(string publicKey, string cipheredCustomData)
        {
            try
            {
                if (!string.IsNullOrEmpty(publicKey) && !string.IsNullOrEmpty(cipheredCustomData))
                {
                    // Substring takes a start and a length, so the public key needs at least 99
                    // characters (44 + 55). A shorter key throws, and the catch turns that into an
                    // empty string. The two slices overlap at positions 44 to 54.
                    var customKey = string.Format("{0}{1}", publicKey.Substring(22, 33), publicKey.Substring(44, 55));
                    var decipheredCustomData = Cipher(cipheredCustomData, customKey + customKey, false, true);

                    return !string.IsNullOrEmpty(decipheredCustomData) ? decipheredCustomData : "";
                }
                return string.Empty;
            }
            catch (Exception e)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The DTO string is signed as ASCII bytes and the signature is Base64. A bad XML key, a
        /// malformed signature or a failed check all give false.
        /// </summary>
        public static bool DataIsValid(string jsonDtoString, string jsonSignatureString, string publicKey)
        {
            bool isValid = false;
            try
            {
                var ByteConverter = new ASCIIEncoding();
                var MachineActByte = ByteConverter.GetBytes(jsonDtoString);

                using (var RSA = new RSACryptoServiceProvider())
                {
                    RSA.FromXmlString(publicKey);

                    byte[] activationSignature;
                    activationSignature = GetByteArrayFromBase64String(jsonSignatureString);

                    isValid = VerifySignedHash(MachineActByte, activationSignature, RSA);
                }
            }
            catch (Exception e)
            {
                return isValid;
            }

            return isValid;
        }
    }
}
