/*
 * Hashes a string with SHA-256 over its UTF-8 bytes and writes each of the 32 bytes as two hex
 * digits.
 */
using System.Security.Cryptography;
using System.Text;

namespace DordaVik.Common
{
    public static class Encrypt
    {
        /// <summary>
        /// UTF-8 字节的 SHA-256，64 位小写十六进制
        /// </summary>
        public static string SHA256EncryptStr(string input)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in sha256.ComputeHash(Encoding.UTF8.GetBytes(input)))
                {
                    // x2 pads single digits, so byte 0x0A becomes "0a" and the result is always 64
                    // characters long.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
