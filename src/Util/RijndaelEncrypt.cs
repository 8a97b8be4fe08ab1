using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Talnelia.Util {
    static class RijndaelEncrypt {
        /// <summary>
        /// Returns raw random key bytes. The string-based methods below take the key as text and
        /// turn each character into one byte with ASCII.
        /// </summary>
        public static byte[] GenerateEncryptionKey() {
            var myRijndael = new RijndaelManaged();

            myRijndael.GenerateKey();

            return myRijndael.Key;
        }

        public static byte[] GenerateEncryptionVector() {
            var myRijndael = new RijndaelManaged();

            myRijndael.GenerateIV();
            return myRijndael.IV;
        }

        public static string EncryptToString(string textValue, string keyString, string vectorString) {
            // Result is lowercase hex, two characters per cipher byte.
            return ByteArrayToString(EncryptToByteArray(textValue, keyString, vectorString));
        }

        public static byte[] EncryptToByteArray(string textValue, string keyString, string vectorString) {
            // Declare an ASCIIEncoding object so we may use the GetBytes 
            // method to transform the key and vector into Byte arrays.
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();

            // Key and vector lengths in characters become byte lengths. The key must be 16, 24 or
            // 32 characters and the vector 16, or creating the transform throws. Non-ASCII
            // characters become '?'.
            byte[] aesKey = encoding.GetBytes(keyString);
            byte[] aesVector = encoding.GetBytes(vectorString);

            // Create a new instance of the RijndaelManaged 
            // class.
            RijndaelManaged rijndael = new RijndaelManaged();

            // This is where the data gets encrypted.
            byte[] plainText = new UTF8Encoding().GetBytes(textValue);

            // Create a memory stream.
            MemoryStream memoryStream = new MemoryStream();

            // Create a CryptoStream using the memory stream and the  
            // given key and vector.  
            CryptoStream encStream = new CryptoStream(memoryStream,
                rijndael.CreateEncryptor(aesKey, aesVector),
                CryptoStreamMode.Write);

            // Write the encrypted information to the stream.  Flush the information 
            // when done to ensure everything is out of the buffer.
            encStream.Write(plainText, 0, plainText.Length);
            // Writes the final padded block, so the output is always a whole number of 16-byte
            // blocks: 5 bytes of text give 16.
            encStream.FlushFinalBlock();

            // Read the encrypted value off of the stream.
            memoryStream.Position = 0;
            byte[] encryptedValue = new byte[memoryStream.Length];
            memoryStream.Read(encryptedValue, 0, encryptedValue.Length);

            // Clost the crypto stream (and flush the data through it).  
            encStream.Close();
            memoryStream.Close();

            return encryptedValue;
        }

        /// <summary>
        /// Bad hex, a wrong key or vector, or corrupt data all return "" here instead of throwing.
        /// </summary>
        public static string Decrypt(string encryptedString, string keyString, string vectorString) {
            try {
                return Decrypt(StringToByteArray(encryptedString), keyString, vectorString);
            } catch(Exception) {
                return "";
            }
        }

        /// <summary>
        /// Throws when the key, vector or padding does not match the data.
        /// </summary>
        public static string Decrypt(byte[] encryptedValue, string keyString, string vectorString) {
            // Declare an ASCIIEncoding object so we may use the GetBytes 
            // method to transform the key and vector into Byte arrays.
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();

            byte[] aesKey = encoding.GetBytes(keyString);
            byte[] aesVector = encoding.GetBytes(vectorString);
            RijndaelManaged rijndael = new RijndaelManaged();

            MemoryStream memoryStreamDecrypt = new MemoryStream();
            CryptoStream decStream = new CryptoStream(memoryStreamDecrypt,
                rijndael.CreateDecryptor(aesKey, aesVector),
                CryptoStreamMode.Write);

            // Decripted data is in memoryStreamDecrypt
            decStream.Write(encryptedValue, 0, encryptedValue.Length);
            decStream.FlushFinalBlock();

            memoryStreamDecrypt.Position = 0;

            byte[] returnedValue = new byte[memoryStreamDecrypt.Length];
            memoryStreamDecrypt.Read(returnedValue, 0, returnedValue.Length);

            memoryStreamDecrypt.Close();

            // Return the string.
            return new UTF8Encoding().GetString(returnedValue);
        }

        /// <summary>
        /// Example usage: byte[] tmp = StringToByteArray("3ADA9821");
        /// </summary>
        static public byte[] StringToByteArray(string str) {
            if(str == null || str.Length == 0) return new byte[0];

            // Two hex characters per byte: "3ADA9821" gives 4 bytes. An odd length makes the last
            // Substring throw.
            byte[] bytes = new byte[str.Length / 2];
            for(int i = 0, j = 0; i < str.Length; i += 2, j++) {
                bytes[j] = Byte.Parse(str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
            }
            return bytes;
        }

        public static string ByteArrayToString(byte[] byteArr) {
            System.Text.StringBuilder returnString = new StringBuilder();
            // Byte 0x0F becomes "0f". StringToByteArray parses either case, so the two round-trip.
            for(int i = 0; i <= byteArr.GetUpperBound(0); ++i)
                returnString.Append(byteArr[i].ToString("x2"));
            return returnString.ToString();
        }
    }
}
