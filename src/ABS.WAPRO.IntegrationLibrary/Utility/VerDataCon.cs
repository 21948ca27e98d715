/*
 * Encrypts a string to bytes and back with AES, using the key and IV the caller passes in. Text is
 * UTF-8, and the Aes.Create defaults (CBC mode, PKCS7 padding) apply, so both directions need the
 * same key and IV.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ALTETOR_VerDataCon
{
    /// <summary>
    /// Szyfrowanie danych zapisywanych w rejestrze (AES, klucz KeyDB, wektor KeyDBSec)
    /// </summary>
    public class VerDataCon
    {
        public static byte[] SetCryptData(string data, byte[] key, byte[] keySec)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(key, keySec))
            {
                byte[] plain = Encoding.UTF8.GetBytes(data);
                return encryptor.TransformFinalBlock(plain, 0, plain.Length);
            }
        }

        public static string GetUnCryptData(byte[] data, byte[] key, byte[] keySec)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(key, keySec))
            {
                // A wrong key or IV, or altered data, normally fails the padding check and throws
                // CryptographicException.
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
