/*
 * Encrypts a UTF-8 text with AES under the default mode and padding of Aes.Create, giving Base64,
 * and decrypts it back. Both directions build a fresh Aes object through Create and push the whole
 * input through a CryptoStream in Transform. Decryption needs the same key and IV strings that
 * were used to encrypt.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ScanManage.Utils
{
    /// <summary>
    /// Encrypts a text with AES under a key and an IV given as text (the key's UTF-8 bytes, the
    /// IV's first 16 UTF-8 bytes, zero-filled), to Base64, and back.
    /// </summary>
    public class EncryptHelper
    {
        private static SymmetricAlgorithm Create(string key, string iv)
        {
            Aes aes = Aes.Create();
            // The key's UTF-8 length must be 16, 24 or 32 bytes, or the assignment throws;
            // "abcdefgh12345678" gives AES-128.
            aes.Key = Encoding.UTF8.GetBytes(key);
            byte[] ivBytes = new byte[16];
            byte[] given = Encoding.UTF8.GetBytes(iv);
            // A short IV is zero-filled and a long one truncated: "1234" becomes those four bytes
            // followed by twelve zeros.
            Array.Copy(given, ivBytes, Math.Min(given.Length, ivBytes.Length));
            aes.IV = ivBytes;
            return aes;
        }

        private static byte[] Transform(byte[] data, ICryptoTransform transform)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Disposing the CryptoStream writes the final padded block, so the buffer must be
                // read only after this block ends.
                using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }

        public static string EncryptString(string text, string key, string iv)
        {
            using (SymmetricAlgorithm aes = Create(key, iv))
            {
                return Convert.ToBase64String(Transform(Encoding.UTF8.GetBytes(text), aes.CreateEncryptor()));
            }
        }

        public static string DecryptString(string text, string key, string iv)
        {
            using (SymmetricAlgorithm aes = Create(key, iv))
            {
                return Encoding.UTF8.GetString(Transform(Convert.FromBase64String(text), aes.CreateDecryptor()));
            }
        }
    }
}
