/*
 * Encrypt and decrypt share CreateAes, so the passphrase plus the salt read back from the front of
 * the blob rebuilds the same key. The decrypt side depends on the fixed 16-byte salt and a
 * block-sized IV sitting before the cipher text, in the order the encrypt side writes them.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TRACES
{
    /// <summary>
    /// AES for the remembered user and password in &lt;TAN&gt;.sys. The key is derived from the
    /// passphrase with a random salt; the result is base64 of salt, IV and cipher text.
    /// </summary>
    public static class Crypto
    {
        /// <summary>
        /// Both methods use this length to write and to read the salt, so changing it makes strings
        /// made with the old length undecryptable.
        /// </summary>
        private const int SaltSize = 16;

        /// <summary>
        /// Every call draws a new salt and a new IV, so encrypting the same text twice gives
        /// different strings.
        /// </summary>
        public static string EncryptStringAES(string plainText, string sharedSecret)
        {
            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            using (Aes aes = CreateAes(sharedSecret, salt))
            using (MemoryStream ms = new MemoryStream())
            {
                aes.GenerateIV();
                ms.Write(salt, 0, salt.Length);
                ms.Write(aes.IV, 0, aes.IV.Length);
                // Disposing the CryptoStream at the end of this block flushes the final padded
                // block into ms; ToArray is read only after that, so the output is complete.
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(plainText);
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string DecryptStringAES(string cipherText, string sharedSecret)
        {
            // Input shorter than the salt plus the IV makes the BlockCopy calls below throw an
            // ArgumentException.
            byte[] data = Convert.FromBase64String(cipherText);
            byte[] salt = new byte[SaltSize];
            Buffer.BlockCopy(data, 0, salt, 0, SaltSize);
            using (Aes aes = CreateAes(sharedSecret, salt))
            {
                // BlockSize is in bits and AES uses 128, so this reads 16 IV bytes, the same
                // length GenerateIV wrote.
                byte[] iv = new byte[aes.BlockSize / 8];
                Buffer.BlockCopy(data, SaltSize, iv, 0, iv.Length);
                aes.IV = iv;
                int offset = SaltSize + iv.Length;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, offset, data.Length - offset));
            }
        }

        private static Aes CreateAes(string sharedSecret, byte[] salt)
        {
            Aes aes = Aes.Create();
            // 1000 PBKDF2 iterations with the default SHA-1. Aes.Create defaults KeySize to 256,
            // so 32 key bytes are taken.
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, salt, 1000))
                aes.Key = key.GetBytes(aes.KeySize / 8);
            return aes;
        }
    }
}
