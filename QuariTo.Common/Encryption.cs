using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace QuariTo.Common
{
    /// <summary>
    /// Symmetric encryption of short strings (settings, descriptors) into Base64 text.
    /// </summary>
    public static class Encryption
    {
        private static readonly byte[] _key;
        private static readonly byte[] _iv;

        static Encryption()
        {
            using (SHA256 sha = SHA256.Create())
            {
                _key = sha.ComputeHash(Encoding.UTF8.GetBytes("QuariTo.Common.Encryption.Key"));
                byte[] iv = sha.ComputeHash(Encoding.UTF8.GetBytes("QuariTo.Common.Encryption.IV"));
                _iv = new byte[16];
                Array.Copy(iv, _iv, 16);
            }
        }

        public static string EncryptString(string plain)
        {
            byte[] data = Encoding.UTF8.GetBytes(plain ?? "");
            using (Aes aes = Aes.Create())
            using (ICryptoTransform t = aes.CreateEncryptor(_key, _iv))
                return Convert.ToBase64String(t.TransformFinalBlock(data, 0, data.Length));
        }

        /// <summary>Reverses EncryptString; throws CryptographicException or FormatException on bad input.</summary>
        public static string DecryptString(string encrypted)
        {
            byte[] data = Convert.FromBase64String(encrypted ?? "");
            using (Aes aes = Aes.Create())
            using (ICryptoTransform t = aes.CreateDecryptor(_key, _iv))
                return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
        }
    }
}
