using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace FOG.Common
{
    /// <summary>
    /// SHA-1 hashes of texts and files.
    /// </summary>
    public class ShaHasher
    {
        /// <summary>
        /// SHA-1 hash of the text's UTF-8 bytes, in Base64.
        /// </summary>
        public string GetSHA1HashData(string data)
        {
            using (var sha = SHA1.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(data ?? string.Empty)));
            }
        }

        public byte[] GetFileHash(string filePath)
        {
            using (var sha = SHA1.Create())
            using (var stream = File.OpenRead(filePath))
            {
                return sha.ComputeHash(stream);
            }
        }
    }
}
