using System;
using System.IO;
using System.Security.Cryptography;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// This class manages basic low-security encryption and decription using Advanced Encryption Standard (AES).
    /// </summary>
    internal class FogWeakCipherManager
    {
        /// <summary>
        /// Rejects null or empty text, key and IV with ArgumentNullException, including empty text.
        /// </summary>
        public static byte[] EncryptStringToBytes(String plainText, byte[] key, byte[] iVector)
        {
            if (plainText == null || plainText.Length <= 0)
            {
                throw new ArgumentNullException("plainText");
            }
            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException("key");
            }
            if (iVector == null || iVector.Length == 0)
            {
                throw new ArgumentNullException("iVector");
            }
            // Encrypt the string to an array of bytes.
            byte[] encrypted;

            // Create an Aes object
            // with the specified key and IV.
            using (Aes aes = Aes.Create())
            {
                // The key and IV sizes must suit AES, or the setter throws CryptographicException.
                aes.Key = key;
                aes.IV = iVector;

                // Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    // The writer must be disposed before reading the memory stream so the final
                    // padded block is flushed; reading earlier gives truncated ciphertext.
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }

                        encrypted = msEncrypt.ToArray();
                    }
                }
            }

            // Return the encrypted bytes from the memory stream.
            return encrypted;
        }

        /// <summary>
        /// Key and IV must be the ones used for encryption; a mismatch or damaged data usually
        /// throws CryptographicException on padding.
        /// </summary>
        public static string DecryptStringFromBytes(byte[] cipherText, byte[] key, byte[] iVector)
        {
            if (cipherText == null || cipherText.Length == 0)
            {
                throw new ArgumentNullException("cipherText");
            }
            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException("key");
            }
            if (iVector == null || iVector.Length == 0)
            {
                throw new ArgumentNullException("iVector");
            }

            // Declare the string used to hold
            // the decrypted text.
            string plaintext;

            // Create an Aes object
            // with the specified key and IV.
            using (Aes aes = Aes.Create())
            {
                if (aes == null)
                {
                    throw new System.Exception("Can't instantiate algorithm");
                }
                aes.Key = key;
                aes.IV = iVector;

                // Create a decrytor to perform the stream transform.
                ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

                // Create the streams used for decryption.
                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        // StreamReader detects the encoding; text written by EncryptStringToBytes
                        // is read back as UTF-8.
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }

            return plaintext;
        }
    }
}
