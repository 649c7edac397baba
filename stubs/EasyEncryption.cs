// Replacement for the EasyEncryption package (not served here): the one member the app calls,
// computed with System.Security.Cryptography.
using System;
using System.Security.Cryptography;
using System.Text;

namespace EasyEncryption
{
    public static class SHA
    {
        /// <summary>
        /// The SHA-256 hash of the UTF-8 bytes of the text, as lowercase hex.
        /// </summary>
        public static string ComputeSHA256Hash(string text)
        {
            return Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(text)));
        }
    }
}
