/*
 * Computes an HMAC-SHA256 over a UTF-8 value with a UTF-8 key and returns the 32-byte tag as a
 * 44-character Base64 string; a null argument makes GetBytes throw ArgumentNullException.
 */
using System.Security.Cryptography;
using System.Text;

namespace TORLATIX.Licensing.WebModels
{
    public class HmacHashGenerator
    {
        public string Generate(string secret, string value)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(secret);
            byte[] messageBytes = Encoding.UTF8.GetBytes(value);

            using (var hmacsha256 = new HMACSHA256(keyBytes))
            {
                byte[] hash = hmacsha256.ComputeHash(messageBytes);

                return System.Convert.ToBase64String(hash);
            }
        }
    }
}
