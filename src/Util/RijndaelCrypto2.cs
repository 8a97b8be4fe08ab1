using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Globalization;

namespace Talnelia.Util
{
    internal static class RijndaelCrypto2
    {
        public static byte[] GenerateEncryptionKey()
        {
            //Generate a Key.
            var rm = new RijndaelManaged();
            rm.GenerateKey();

            return rm.Key;
        }

        public static byte[] GenerateEncryptionVector()
        {
            //Generate a Vector
            var rm = new RijndaelManaged();
            rm.GenerateIV();
            return rm.IV;
        }

        public static string EncryptToString(string textValue, string keyString, string vectorString)
        { return ByteArrayToString(EncryptToByteArray(textValue, keyString, vectorString)); }

        /// <summary>
        /// Key and IV are taken as ASCII bytes, so their lengths must be valid Rijndael sizes: a
        /// 16, 24 or 32 character key and a 16 character vector.
        /// </summary>
        public static byte[] EncryptToByteArray(string textValue, string keyString, string vectorString)
        {
            var encoding = new ASCIIEncoding();
            var key = encoding.GetBytes(keyString);
            var vector = encoding.GetBytes(vectorString);

            // Encrypt the string to an array of bytes.
            byte[] encrypted;

            // Create a new RijndaelManaged object
            // to perform string encryption.
            var rm = new RijndaelManaged();
            var toEncrypt = new UTF8Encoding().GetBytes(textValue);

            using (var ms = new MemoryStream())
            using (var cs = new CryptoStream(ms, rm.CreateEncryptor(key, vector), CryptoStreamMode.Write))
            {
                cs.Write(toEncrypt, 0, toEncrypt.Length);
                // The last padded block is written only here, so it must come before the stream is
                // read.
                cs.FlushFinalBlock();

                // Rewind before reading, because writing left the position at the end.
                ms.Position = 0;
                encrypted = new byte[ms.Length];
                // ReSharper disable once UnusedVariable
                var amountRead = ms.Read(encrypted, 0, encrypted.Length);
                cs.Close();
                ms.Close();
                return encrypted;
            }
        }

        // Returns the text unencrypted from text that was originally encrypted by EncryptToString
        //     (anything else returns an empty string).

        public static string Decrypt(string encryptedString, string keyString, string vectorString)
        {
            byte[] encrypted;
            try
            {
                encrypted = StringToByteArray(encryptedString);
                return Decrypt(encrypted, keyString, vectorString);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string Decrypt(byte[] encryptedValue, string keyString, string vectorString)
        {
            var encoding = new ASCIIEncoding();
            var key = encoding.GetBytes(keyString);
            var vector = encoding.GetBytes(vectorString);

            // Create a new RijndaelManaged object
            // to perform string encryption.
            var rm = new RijndaelManaged();

            using (var ms = new MemoryStream())
            using (var cs = new CryptoStream(ms, rm.CreateDecryptor(key, vector), CryptoStreamMode.Write))
            {
                cs.Write(encryptedValue, 0, encryptedValue.Length);
                cs.FlushFinalBlock();

                ms.Position = 0;
                var outputBytes = new byte[ms.Length];
                // ReSharper disable once UnusedVariable
                var amountRead  = ms.Read(outputBytes, 0, outputBytes.Length);
                ms.Close();
                // Decrypted bytes are read as UTF-8 to match how EncryptToByteArray encodes its
                // input.
                return new UTF8Encoding().GetString(outputBytes);
            }
        }


        /// <summary>
        /// Converts a string in hexadecimal format to a byte array.
        /// </summary>
        /// <param name="str"> A string formatted in hexadecimal. </param>
        /// <returns> Returns a byte array that correspond to the string. </returns>
        public static byte[] StringToByteArray(string str)
        {
            // We are only supporting byte strings, i.e., a length must div. by 2
            if (string.IsNullOrEmpty(str)) return new byte[] { };

            // With an odd length the last Substring call runs past the end and throws.
            var buf = new byte[str.Length / 2];

            var pos = 0;
            var txtIx = 0;
            do
            {
                // Invariant culture with hex parsing means "0a" and "0A" both give 10.
                var b = byte.Parse(str.Substring(pos, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                buf[txtIx++] = b;

                pos += 2;
            }
            while (pos < str.Length); // Necessary for byte strings;

            return buf;
        }

        public static string ByteArrayToString(byte[] byteArr)
        {
            var strOut = new StringBuilder();
            for (var i = 0; i <= byteArr.GetUpperBound(0); i++)
                strOut.Append(byteArr[i].ToString("x2"));
            return strOut.ToString();
        }
    }
}
