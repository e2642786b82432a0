/*
 * Encrypts and decrypts streams and strings with a caller-supplied symmetric algorithm, and builds
 * AES-CBC instances that can drive it. CreateAes checks the IV and key lengths and returns a
 * configured provider. The stream methods wrap one side of the copy in a CryptoStream, writing
 * through it to encrypt or reading through it to decrypt. The text methods hold the data in memory
 * streams and call the matching stream method. Strings are turned into UTF-8 bytes, and ciphertext
 * travels as Base64.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace BellaFen.Security
{
    public static class EncryptionUtil
    {
        /// <summary>
        /// UTF-8 with no byte-order mark, and the second argument means invalid byte sequences are
        /// replaced rather than throwing when decrypted bytes are decoded.
        /// </summary>
        private static readonly Encoding TEXT_ENCODING = new UTF8Encoding(false, false);

        /// <summary>
        /// Create <see cref="AesCryptoServiceProvider"/> by specifying <paramref name="aesIv"/>, <paramref name="aesKey"/>, and <paramref name="paddingMode"/>.
        /// </summary>
        /// <param name="aesIv">IV with 16 bytes length.</param>
        /// <param name="aesKey">Key with 16, 24, or 32 bytes length.</param>
        /// <param name="paddingMode">Padding mode.</param>
        /// <returns>Return AES crypto service instance.</returns>
        /// <exception cref="ArgumentOutOfRangeException">IV or key has an unsupported length.</exception>
        public static AesCryptoServiceProvider CreateAes(byte[] aesIv, byte[] aesKey, PaddingMode paddingMode = PaddingMode.ISO10126)
        {
            // A null IV also fails here, because null != 16 is true, so the message reports
            // "NULL".
            if (aesIv?.Length != 16)
            {
                throw new ArgumentOutOfRangeException(nameof(aesIv), $"Length Expected = {16}, Actual = {aesIv?.Length.ToString() ?? "NULL"}.");
            }

            // Each test is lifted to null for a null key, so a null key fails all three
            // comparisons and throws, as a 20-byte key does.
            if (aesKey?.Length != 16 && aesKey?.Length != 24 && aesKey?.Length != 32)
            {
                throw new ArgumentOutOfRangeException(nameof(aesKey), $"Length Expected = 16, 24, or 32; Actual = {aesKey?.Length.ToString() ?? "NULL"}.");
            }

            // BlockSize and KeySize are set before IV and Key because the SymmetricAlgorithm size
            // setters clear the current IV or key. For a 24-byte key, this gives BlockSize 128 and
            // KeySize 192.
            AesCryptoServiceProvider aes = new AesCryptoServiceProvider
            {
                Padding = paddingMode,
                Mode = CipherMode.CBC,
                BlockSize = aesIv.Length * 8,
                KeySize = aesKey.Length * 8,
                Key = aesKey,
                IV = aesIv
            };
            return aes;
        }

        public static void Encrypt(SymmetricAlgorithm symmetricAlgorithm, Stream encryptedDataStream, Stream plainDataStream, int bufferSize)
        {
            // The buffer is checked before any transform or stream is created, so a size of 512
            // throws and leaves both streams untouched.
            if (bufferSize < 1024)
            {
                throw new ArgumentOutOfRangeException(nameof(bufferSize), $"Minimum Buffer Size is {1024}");
            }

            // The encryptor uses the instance's current Key and IV, so decryption needs an
            // instance holding the same pair.
            using (ICryptoTransform cryptoTransform = symmetricAlgorithm.CreateEncryptor(symmetricAlgorithm.Key, symmetricAlgorithm.IV))
            {
                // Disposing the write-mode CryptoStream writes the final padded block. It also
                // closes encryptedDataStream, so callers must read results without needing that
                // stream open.
                using (CryptoStream cs = new CryptoStream(encryptedDataStream, cryptoTransform, CryptoStreamMode.Write))
                {
                    plainDataStream.CopyTo(cs, bufferSize);
                }
            }
        }

        /// <summary>
        /// This is the async twin of Encrypt. The token only reaches the copy, and the final block
        /// is still written when the CryptoStream is disposed.
        /// </summary>
        public static async Task EncryptAsync(SymmetricAlgorithm symmetricAlgorithm, Stream encryptedDataStream, Stream plainDataStream, int bufferSize, CancellationToken cancellationToken)
        {
            if (bufferSize < 1024)
            {
                throw new ArgumentOutOfRangeException(nameof(bufferSize), $"Minimum Buffer Size is {1024}");
            }

            using (ICryptoTransform cryptoTransform = symmetricAlgorithm.CreateEncryptor(symmetricAlgorithm.Key, symmetricAlgorithm.IV))
            {
                using (CryptoStream cs = new CryptoStream(encryptedDataStream, cryptoTransform, CryptoStreamMode.Write))
                {
                    await plainDataStream.CopyToAsync(cs, bufferSize, cancellationToken);
                }
            }
        }

        public static void Decrypt(SymmetricAlgorithm symmetricAlgorithm, Stream decryptedDataStream, Stream encryptedDataStream, int bufferSize)
        {
            if (bufferSize < 1024)
            {
                throw new ArgumentOutOfRangeException(nameof(bufferSize), $"Minimum Buffer Size is {1024}");
            }

            using (ICryptoTransform cryptoTransform = symmetricAlgorithm.CreateDecryptor(symmetricAlgorithm.Key, symmetricAlgorithm.IV))
            {
                // In read mode, the CryptoStream pulls ciphertext from encryptedDataStream.
                // Padding on the last block is checked as the stream ends, and a wrong key or IV
                // usually surfaces there as a CryptographicException.
                using (CryptoStream cs = new CryptoStream(encryptedDataStream, cryptoTransform, CryptoStreamMode.Read))
                {
                    cs.CopyTo(decryptedDataStream, bufferSize);
                }
            }
        }

        /// <summary>
        /// This is the async twin of Decrypt, and cancellation applies to the copy loop only.
        /// </summary>
        public static async Task DecryptAsync(SymmetricAlgorithm symmetricAlgorithm, Stream decryptedDataStream, Stream encryptedDataStream, int bufferSize, CancellationToken cancellationToken)
        {
            if (bufferSize < 1024)
            {
                throw new ArgumentOutOfRangeException(nameof(bufferSize), $"Minimum Buffer Size is {1024}");
            }

            using (ICryptoTransform cryptoTransform = symmetricAlgorithm.CreateDecryptor(symmetricAlgorithm.Key, symmetricAlgorithm.IV))
            {
                using (CryptoStream cs = new CryptoStream(encryptedDataStream, cryptoTransform, CryptoStreamMode.Read))
                {
                    await cs.CopyToAsync(decryptedDataStream, bufferSize, cancellationToken);
                }
            }
        }

        public static string EncryptText(SymmetricAlgorithm symmetricAlgorithm, string plainText, int bufferSize)
        {
            using (MemoryStream memPlainDataStream = new MemoryStream(TEXT_ENCODING.GetBytes(plainText)))
            {
                using (MemoryStream memEncrypteDataStream = new MemoryStream())
                {
                    // Encrypt disposes memEncrypteDataStream through its CryptoStream, but
                    // MemoryStream.ToArray still returns the bytes after disposal.
                    EncryptionUtil.Encrypt(symmetricAlgorithm, memEncrypteDataStream, memPlainDataStream, bufferSize);
                    // With block padding such as the ISO10126 default of CreateAes, 20 plaintext
                    // bytes become 32 ciphertext bytes, which is 44 Base64 characters. An exact
                    // 16-byte input also becomes 32 bytes.
                    return Convert.ToBase64String(memEncrypteDataStream.ToArray());
                }
            }
        }

        public static async Task<string> EncryptTextAsync(SymmetricAlgorithm symmetricAlgorithm, string plainText, int bufferSize, CancellationToken cancellationToken)
        {
            using (MemoryStream memPlainDataStream = new MemoryStream(TEXT_ENCODING.GetBytes(plainText)))
            {
                using (MemoryStream memEncrypteDataStream = new MemoryStream())
                {
                    await EncryptionUtil.EncryptAsync(symmetricAlgorithm, memEncrypteDataStream, memPlainDataStream, bufferSize, cancellationToken);
                    return Convert.ToBase64String(memEncrypteDataStream.ToArray());
                }
            }
        }

        public static string DecryptText(SymmetricAlgorithm symmetricAlgorithm, string encryptedText, int bufferSize)
        {
            // Input that is not valid Base64 throws FormatException here, before any decryption
            // starts.
            using (MemoryStream memEncryptedDataStream = new MemoryStream(Convert.FromBase64String(encryptedText)))
            {
                using (MemoryStream memDecryptedDataStream = new MemoryStream())
                {
                    EncryptionUtil.Decrypt(symmetricAlgorithm, memDecryptedDataStream, memEncryptedDataStream, bufferSize);
                    byte[] buffer = memDecryptedDataStream.ToArray();
                    // Any bytes that are not valid UTF-8 decode to replacement characters instead
                    // of raising an error.
                    return TEXT_ENCODING.GetString(buffer, 0, buffer.Length);
                }
            }
        }

        public static async Task<string> DecryptTextAsync(SymmetricAlgorithm symmetricAlgorithm, string encryptedText, int bufferSize, CancellationToken cancellationToken)
        {
            using (MemoryStream memEncryptedDataStream = new MemoryStream(Convert.FromBase64String(encryptedText)))
            {
                using (MemoryStream memDecryptedDataStream = new MemoryStream())
                {
                    // As in DecryptText, the decrypted bytes are read from the memory stream after
                    // DecryptAsync has closed it.
                    await EncryptionUtil.DecryptAsync(symmetricAlgorithm, memDecryptedDataStream, memEncryptedDataStream, bufferSize, cancellationToken);
                    byte[] buffer = memDecryptedDataStream.ToArray();
                    return TEXT_ENCODING.GetString(buffer, 0, buffer.Length);
                }
            }
        }
    }
}
