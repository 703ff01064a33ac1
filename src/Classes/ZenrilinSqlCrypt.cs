using System;
using System.Security.Cryptography;
using System.Text;

namespace WelbeTia.Classes
{
    /// <summary>
    /// Decrypts the values of an update file. Each value is Base64 text holding a 16-byte IV
    /// followed by the AES-256-CBC cipher text (PKCS7 padding); the key is the SHA-256 hash of the
    /// UTF-8 text "ZenrilinSqlCrypt" and the plain text is UTF-8.
    /// </summary>
    public class ZenrilinSqlCrypt
    {
        /// <summary>
        /// Plain text of the last DeCrypt call.
        /// </summary>
        public string Result { get; private set; }

        public void DeCrypt(string Value)
        {
            Result = string.Empty;

            try
            {
                byte[] Data = Convert.FromBase64String(Value);

                using (Aes Cipher = Aes.Create())
                using (SHA256 Hash = SHA256.Create())
                {
                    Cipher.Key = Hash.ComputeHash(Encoding.UTF8.GetBytes("ZenrilinSqlCrypt"));
                    byte[] IV = new byte[16];
                    Array.Copy(Data, IV, 16);
                    Cipher.IV = IV;

                    using (ICryptoTransform Decryptor = Cipher.CreateDecryptor())
                    {
                        Result = Encoding.UTF8.GetString(Decryptor.TransformFinalBlock(Data, 16, Data.Length - 16));
                    }
                }
            }
            catch (Exception)
            {
                throw new Exception("El archivo suministrado contiene valores cifrados que no son válidos.");
            }
        }
    }
}
