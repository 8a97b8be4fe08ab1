/*
 * Encrypts and decrypts text with RijndaelManaged under its defaults (128-bit block, CBC, PKCS7
 * padding), using a key and IV passed as strings whose ASCII bytes are used directly. Results
 * travel as uppercase hex through ByteArrToString and StrToByteArray. EncryptRegistration first
 * strips "name=" prefixes from comma-separated items. DecryptString turns any failure into an
 * empty string. The ASCII key must be 16, 24 or 32 bytes and the IV 16 bytes, or creating the
 * transform throws.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Linq;
using System.IO.Compression;
using System.Globalization;

namespace Talnelia.Revit
{
    public class TALNELIAEncryptor
    {
        public TALNELIAEncryptor()
        {

        }

        /// <summary>
        /// Returns random raw bytes of the default key size. Encrypt and Decrypt take their key as
        /// a string instead.
        /// </summary>
        public static byte[] GenerateEncryptionKey()
        {
            RijndaelManaged rm = new RijndaelManaged();
            rm.GenerateKey();
            return rm.Key;
        }

        public static byte[] GenerateEncryptionVector()
        {
            RijndaelManaged rm = new RijndaelManaged();
            rm.GenerateIV();
            return rm.IV;
        }

        public static string EncryptToString(string TextValue, string keyString, string vectorString)
        {
            return ByteArrToString(Encrypt(TextValue, keyString, vectorString));
        }


        public static string EncryptRegistration(string registrationDataNamed, string keyString, string vectorString)
        {
            // Example: "a=1,b=2" is encrypted as "1,2".
            string[] splits = registrationDataNamed.Split(new char[] { ',' });
            string registrationData = StripNames(splits);
            return ByteArrToString(Encrypt(registrationData, keyString, vectorString));
        }

        private static string StripNames( string[] items)
        {
            StringBuilder sb = new StringBuilder();
            int num = 0;
            // A null array yields an empty string.
            if (items != null) num = items.Length;
            for (int i = 0; i < num; i++)
            {
                sb.Append(StripName(items[i]));
                if (i+1 < num)
                {
                    sb.Append(',');
                }

            }
            return sb.ToString();
        }

        private static string StripName( string namedItem)
        {
            // Splits at the first '=' only, so "k=v=w" gives "v=w". Items without '=' stay whole.
            int pos = namedItem.IndexOf('=');
            if (pos >= 0)
            {
                return namedItem.Substring(pos + 1);
            }
            return namedItem;
        }

        /// <summary>
        /// The text is encoded as UTF-8 while the key and IV are encoded as ASCII. FlushFinalBlock
        /// writes the padding, so the output is a multiple of 16 bytes. For example, 5 bytes of
        /// text give 16 bytes and 16 bytes give 32.
        /// </summary>
        public static byte[] Encrypt(string TextValue, string keyString, string vectorString)
        {
            ASCIIEncoding ascii = new ASCIIEncoding();
            byte[] arrKey = ascii.GetBytes(keyString);
            byte[] arrVector = ascii.GetBytes(vectorString);

            RijndaelManaged rm = new RijndaelManaged();

            UTF8Encoding utfE = new UTF8Encoding();
            byte[] capturedStringInBytes = utfE.GetBytes(TextValue);

            MemoryStream ms = new MemoryStream();
            ICryptoTransform ict = rm.CreateEncryptor(arrKey, arrVector);
            CryptoStream cs = new CryptoStream(ms, ict, CryptoStreamMode.Write);

            cs.Write(capturedStringInBytes, 0, capturedStringInBytes.Length);
            cs.FlushFinalBlock();

            // Rewinds because writing left the position at the end of the stream.
            ms.Position = 0;
            byte[] encryptedText = new byte[ms.Length];
            ms.Read(encryptedText, 0, encryptedText.Length);

            cs.Close();
            ms.Close();

            return encryptedText;
        }

        /// <summary>
        /// Any exception, such as bad hex, a wrong key or bad padding, returns "". That result
        /// cannot be told apart from an encrypted empty string.
        /// </summary>
        public static string DecryptString(string EncryptedString, string keyString, string vectorString)
        {
            string decryptedString = "";
            try
            {
                decryptedString = Decrypt(StrToByteArray(EncryptedString), keyString, vectorString);
            }
            catch (Exception)
            {
                decryptedString = "";
            }
            return decryptedString;
        }

        public static string Decrypt(byte[] EncryptedValue, string keyString, string vectorString)
        {
            ASCIIEncoding ascii = new ASCIIEncoding();
            byte[] arrKey = ascii.GetBytes(keyString);
            byte[] arrVector = ascii.GetBytes(vectorString);

            RijndaelManaged rm = new RijndaelManaged();

            MemoryStream ms = new MemoryStream();
            ICryptoTransform ict = rm.CreateDecryptor(arrKey, arrVector);
            CryptoStream cs = new CryptoStream(ms, ict, CryptoStreamMode.Write);

            cs.Write(EncryptedValue, 0, EncryptedValue.Length);
            // Padding is removed here, so ms.Length is the length of the plaintext.
            cs.FlushFinalBlock();

            ms.Position = 0;
            byte[] decryptedText = new byte[ms.Length];
            int count = ms.Read(decryptedText, 0, decryptedText.Length);
            ms.Close();

            UTF8Encoding utfD = new UTF8Encoding();
            string DecryptedValue = utfD.GetString(decryptedText);
            return DecryptedValue;
        }

        public static byte[] StrToByteArray(string str)
        {
            if (str == null || str.Length == 0)
                return new byte[0];

            // Two hex digits per byte, and lowercase is accepted. "0AFF" gives {0x0A, 0xFF}. An
            // odd length makes the last Substring throw.
            byte[] byteArr = new byte[str.Length / 2];
            for (int i = 0, j = 0; i < str.Length; i += 2, j++)
            {
                byte hex = byte.Parse(str.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                byteArr[j] = hex;
            }
            return byteArr;
        }

        public static string ByteArrToString(byte[] byteArr)
        {
            StringBuilder encText = new StringBuilder();
            for (int i = 0; i <= byteArr.GetUpperBound(0); i++)
            {
                // Two uppercase digits per byte, so {0x0A, 0xFF} gives "0AFF", matching
                // StrToByteArray.
                encText.Append(byteArr[i].ToString("X2"));
            }

            return encText.ToString();
        }

    }

}
