/*
 * Builds AES transforms in CBC mode from constant IV and key strings. WboArchive uses the decoder
 * to try decrypting an archive before falling back to a plain zip.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Hid.Tortenix.Workbench.Wbo.Data
{
    public static class CryptoTransformProvider
    {
        private const String InitialVector = "IV_PLACEHOLDER16"; // Fixed InitialVector length to 16 bytes.
        private const String Key = "KEY_PLACEHOLDER_32_BYTES_LONG___"; // Fixed Key length to 32 bytes.

        public static ICryptoTransform GetDecoder()
        {
            using (AesManaged aesManaged = GetAesManaged())
            {
                return aesManaged.CreateDecryptor();
            }
        }

        public static ICryptoTransform GetEncoder()
        {
            using (AesManaged aesManaged = GetAesManaged())
            {
                return aesManaged.CreateEncryptor();
            }
        }

        /// <summary>
        /// ASCII gives one byte per character. The 16-character IV fits the 16-byte AES block, and
        /// the 32-character key selects 256-bit AES. Padding is not set, so the AesManaged default
        /// of PKCS7 applies.
        /// </summary>
        private static AesManaged GetAesManaged()
        {
            Byte[] iv = Encoding.ASCII.GetBytes(InitialVector);
            Byte[] key = Encoding.ASCII.GetBytes(Key);

            return new AesManaged()
            {
                IV = iv,
                Key = key,
                Mode = CipherMode.CBC
            };
        }
    }
}
