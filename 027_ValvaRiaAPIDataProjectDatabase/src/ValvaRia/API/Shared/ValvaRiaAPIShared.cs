using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ValvaRia.API.Shared
{
    /// <summary>
    /// Helpers shared by the API parts. Database passwords stored in a project record are kept
    /// encrypted with AES-256 (random IV in front of the cipher text, Base64). This is the code
    /// base's own scheme: passwords encrypted by other tools do not decrypt with it.
    /// </summary>
    public static partial class ValvaRiaAPIShared
    {
        private const string KEY_LABEL = "ValvaRia.API.Shared.DbAuthentication";

        private static byte[] Key
        {
            get
            {
                using (var sha = SHA256.Create())
                {
                    return sha.ComputeHash(Encoding.UTF8.GetBytes(KEY_LABEL));
                }
            }
        }

        /// <summary>
        /// Encrypts a database password for storage; null or empty stays as it is.
        /// </summary>
        public static string EncryptDbAuthentication(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                return plainText;
            }

            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                using (var encryptor = aes.CreateEncryptor())
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    var plainBytes = Encoding.UTF8.GetBytes(plainText);
                    var cipherBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
                    output.Write(cipherBytes, 0, cipherBytes.Length);
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>
        /// Decrypts a password written by <see cref="EncryptDbAuthentication"/>; null or empty
        /// stays as it is. A value this scheme did not write throws ValvaRiaAPIException.
        /// </summary>
        public static string DecryptDbAuthentication(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
            {
                return cipherText;
            }

            try
            {
                var data = Convert.FromBase64String(cipherText);
                using (var aes = Aes.Create())
                {
                    var iv = new byte[aes.BlockSize / 8];
                    if (data.Length <= iv.Length)
                    {
                        throw new CryptographicException("Encrypted value is too short.");
                    }
                    Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
                    aes.Key = Key;
                    aes.IV = iv;
                    using (var decryptor = aes.CreateDecryptor())
                    {
                        var plainBytes = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                        return Encoding.UTF8.GetString(plainBytes);
                    }
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
            {
                throw new ValvaRiaAPIException("The stored database password cannot be decrypted.", ex);
            }
        }
    }
}
