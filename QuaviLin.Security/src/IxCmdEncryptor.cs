using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BellaFen.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Security;

namespace QuaviLin.Security
{
    public static class IxCmdEncryptor
    {
        /// <summary>
        /// Serializes only the construction inside GetCrypto; the returned instance is used and
        /// disposed by the caller outside the lock.
        /// </summary>
        private static readonly object CryptoAlgorithmLock = new object();
        /// <summary>
        /// Parses a comma-separated list of decimal values into bytes, so "10,200" gives {10, 200};
        /// an empty entry or one above 255 makes byte.Parse throw.
        /// </summary>
        public static byte[] GetSupportToolOptionalEntropy()
        {
            return RandomObfuscator.Obfuscate(-147806199).Split(',').Select(byte.Parse).ToArray();
        }

        public static byte[] GetSupervisionToolOptionalEntropy()
        {
            return RandomObfuscator.Obfuscate(-147806187).Split(',').Select(byte.Parse).ToArray();
        }
        private static SymmetricAlgorithm GetCrypto()
        {
            lock (CryptoAlgorithmLock)
            {
                return EncryptionUtil.CreateAes(Encoding.UTF8.GetBytes(RandomObfuscator.Obfuscate(-147806175)),
                    Encoding.UTF8.GetBytes(RandomObfuscator.Obfuscate(-147806130)), PaddingMode.PKCS7);
            }
        }

        public static byte[] Encrypt(byte[] plainBytes)
        {
            // Each call gets its own algorithm object and disposes it at the end, so calls share
            // no cipher state.
            using (SymmetricAlgorithm crypto = GetCrypto())
            using (var plainStream = new MemoryStream(plainBytes))
            using (var encryptStream = new MemoryStream())
            {
                EncryptionUtil.Encrypt(crypto, encryptStream, plainStream, 1024);

                // MemoryStream.ToArray returns every written byte regardless of the stream's
                // current position.
                return encryptStream.ToArray();
            }
        }

        public static byte[] Decrypt(byte[] encryptedBytes)
        {
            using (SymmetricAlgorithm crypto = GetCrypto())
            using (var encryptedStream = new MemoryStream(encryptedBytes))
            using (var plainStream = new MemoryStream())
            {
                EncryptionUtil.Decrypt(crypto, plainStream, encryptedStream, 1024);

                return plainStream.ToArray();
            }
        }

        public static string EncryptString(string plainText)
        {
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
            byte[] encryptedBytes = Encrypt(plainBytes);

            return Convert.ToBase64String(encryptedBytes);
        }

        public static string DecryptString(string encryptedString)
        {
            // Throws FormatException on input that is not valid Base64, before any decryption
            // runs.
            byte[] encryptedBytes = Convert.FromBase64String(encryptedString);
            byte[] plainBytes = Decrypt(encryptedBytes);

            return Encoding.UTF8.GetString(plainBytes);
        }
    }
}
