using System;
using System.Linq;
using System.Text;

using System.IO;
using System.Security.Cryptography;


namespace Talnelia.Util
{
    /// <summary>
    /// Symmetric helpers around RijndaelManaged with its default settings; key and IV come in as
    /// strings whose ASCII bytes must be a valid key length (16, 24 or 32 bytes) and a 16-byte IV.
    /// </summary>
    class RijndaelCrypto
    {
        /// Generate an encryption key.
        public static byte[] GenerateEncryptionKey()
        {
            // Returns raw random bytes, which the string-based Encrypt and Decrypt methods do not
            // take directly.
            RijndaelManaged rd = new RijndaelManaged();
            rd.GenerateKey();
            return rd.Key;
        }

        public static byte[] GenerateEncryptionVector()
        {
            RijndaelManaged rd = new RijndaelManaged();
            rd.GenerateIV();
            return rd.IV;
        }

        public static string EncryptToString(string textValue, string keyString, string vectorString)
        {
            return ByteArrayToString(EncryptToByteArray(textValue, keyString, vectorString));
        }

        public static byte[] EncryptToByteArray(string textValue, string keyString, string vectorString)
        {
            var encoding = new ASCIIEncoding();
            // ASCII maps every character to one byte, so a 16-character key gives a 128-bit key
            // and a 32-character key gives 256 bits.
            byte[] key = encoding.GetBytes(keyString);
            byte[] vector = encoding.GetBytes(vectorString);

            RijndaelManaged rj = new RijndaelManaged();

            // Plain text is read as UTF-8, so Decrypt must decode with UTF-8 too for non-ASCII
            // text to round-trip.
            byte[] inputBytes = new UTF8Encoding().GetBytes(textValue);
            MemoryStream ms = new MemoryStream();

            using (CryptoStream cs = new CryptoStream(ms,
                rj.CreateEncryptor(key, vector), CryptoStreamMode.Write))
            {

                cs.Write(inputBytes, 0, inputBytes.Length);
                // Pads and writes the last block; the stream length is only final after this, so
                // it must come before reading ms.
                cs.FlushFinalBlock();
                // Rewinds so the read below starts at the first cipher byte rather than at the
                // end.
                ms.Position = 0;
                var encrypted = new byte[ms.Length];
                ms.Read(encrypted, 0, encrypted.Length);
                cs.Close();
                ms.Close();
                return encrypted;
            }
        }

        /// Decrypt the given string of hex digits.
        /// Returns an empty string if the key or the initialization vector is wrong,
        /// or if the string is not properly formatted.
        /// The encrypted text
        /// Encryption key to use (should be the same as used to encrypt the value)
        /// Key to use for the initialization vector.
        /// The decrypted string
        public static string Decrypt(string encryptedString, string keyString, string vectorString)
        {
            // Any failure, including bad hex, a wrong key or IV, or a padding error, ends up as an
            // empty string, so a caller cannot tell a failure from an empty plain text.
            try
            {
                return Decrypt(StringToByteArray(encryptedString), keyString, vectorString);
            }
            catch (Exception)
            {
                //error in decryption, return empty string
                return "";
            }
        }

        public static string Decrypt(byte[] encryptedValue, string keyString, string vectorString)
        {
            var encoding = new ASCIIEncoding();
            byte[] key = encoding.GetBytes(keyString);
            byte[] vector = encoding.GetBytes(vectorString);
            RijndaelManaged rj = new RijndaelManaged();

            MemoryStream ms = new MemoryStream();
           
            using (CryptoStream cs = new CryptoStream(ms, rj.CreateDecryptor(key, vector), CryptoStreamMode.Write))
            {
                cs.Write(encryptedValue, 0, encryptedValue.Length);
                // A wrong key or IV usually fails here with a padding error, which the string
                // overload catches.
                cs.FlushFinalBlock();
                ms.Position = 0;
                var decryptedBytes = new Byte[ms.Length];
                ms.Read(decryptedBytes, 0, decryptedBytes.Length);
                ms.Close();
                return new UTF8Encoding().GetString(decryptedBytes);
            }
        }

        #region Helper Functions
        /// Convert a string of hex digits (ex: E4 CA B2) to a byte array.
        /// A string containing hex digits.
        /// Returns an array of bytes.
        public static byte[] StringToByteArray(string str)
        {
            // Null or empty input gives an empty array rather than an error.
            if (str == null || str.Length == 0) return new byte[0];
            // Expects an even count of hex digits with no separators; with an odd length the last
            // Substring call throws.
            var len = str.Length / 2;
            var arBytes = new byte[len];
            int start = 0, i = 0;
            while (start < str.Length)
            {
                var curByte = byte.Parse(str.Substring(start, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
                arBytes[i++] = curByte;
                start += 2;
            }
            return arBytes;
        }

        /// Create a string of hex digits from a given array of bytes.  Each byte will be represented by
        /// two hex digits in the returned string.
        /// The array of bytes to convert to a hex string
        /// Returns a string of hex digits
        public static string ByteArrayToString(byte[] byteArr)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i <= byteArr.GetUpperBound(0); i++)
            {
                // X2 writes two upper-case digits per byte, e.g. 10 becomes "0A", which
                // StringToByteArray reads back.
                sb.Append(byteArr[i].ToString("X2"));
            }
            return sb.ToString();
        }
        #endregion
    }
}
