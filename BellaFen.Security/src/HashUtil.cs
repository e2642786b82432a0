using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BellaFen.Security
{
    public static class HashUtil
    {
        #region FNV-1a

        /// <summary>
        /// Get Fowler–Noll–Vo hash function: FNV-1a
        /// </summary>
        /// <param name="bytes">Bytes to be hashed.</param>
        /// <returns>FNV-1a value.</returns>
        public static ulong GetFnv1A(byte[] bytes)
        {
            // This is the 64-bit FNV offset basis, and 1099511628211 below is the 64-bit FNV
            // prime. In FNV-1a, XOR comes before the multiply; swapping the two steps gives FNV-1.
            // Overflow wraps, since the project runs unchecked by default. An empty array returns
            // the offset basis unchanged.
            ulong hash = 14695981039346656037;
            foreach (byte byteInfo in bytes)
            {
                hash ^= byteInfo;
                hash *= 1099511628211;
            }

            return hash;
        }

        /// <summary>
        /// Get Fowler–Noll–Vo hash function: FNV-1a
        /// </summary>
        /// <param name="source">String information to be hashed.</param>
        /// <returns>FNV-1a value.</returns>
        public static ulong GetFnv1A(string source)
        {
            // The string is hashed as UTF-8 bytes, so equal text gives equal hashes on any
            // platform. A null source throws.
            return HashUtil.GetFnv1A(Encoding.UTF8.GetBytes(source));
        }

        /// <summary>
        /// Get Fowler–Noll–Vo hash function: FNV-1a
        /// </summary>
        /// <param name="bytes">Bytes to be hashed.</param>
        /// <returns>String consist of decimal characters [0-9]; represents FNV-1a.</returns>
        public static string GetFnv1AString(byte[] bytes)
        {
            // The "0" format gives plain decimal digits with no separators, up to 20 characters
            // for a ulong.
            return HashUtil.GetFnv1A(bytes).ToString("0");
        }

        /// <summary>
        /// Get Fowler–Noll–Vo hash function: FNV-1a
        /// </summary>
        /// <param name="source">String information to be hashed.</param>
        /// <returns>String consist of decimal characters [0-9]; represents FNV-1a.</returns>
        public static string GetFnv1AString(string source)
        {
            return HashUtil.GetFnv1A(source).ToString("0");
        }

        #endregion

        #region Password Hash

        /// <summary>
        /// These are the defaults for PBKDF2. Changing either one changes every derived hash, so
        /// stored hashes would no longer match.
        /// </summary>
        public const int RFC2898_ITERATION = 1000;
        public const int HASH_SIZE = 32;

        /// <summary>
        /// Generate random salt (<see cref="RNGCryptoServiceProvider"/>)
        /// </summary>
        public static byte[] GenerateSalt(int saltSize = HashUtil.HASH_SIZE)
        {
            using (RNGCryptoServiceProvider rngCryptoServiceProvider = new RNGCryptoServiceProvider())
            {
                byte[] salt = new byte[saltSize];
                rngCryptoServiceProvider.GetBytes(salt);
                return salt;
            }
        }

        public static string GenerateSaltString(int saltSize)
        {
            // The Base64 text is longer than the byte count. For example, 32 bytes become 44
            // characters.
            return Convert.ToBase64String(HashUtil.GenerateSalt(saltSize));
        }

        /// <summary>
        /// Get hashed password.
        /// </summary>
        /// <param name="hashSize">Byte array size of hashed password.</param>
        public static byte[] GeneratePasswordHashRfc2898(IReadOnlyList<byte> password, IReadOnlyList<byte> salt, int hashSize = HashUtil.HASH_SIZE, int rfc2898Iteration = HashUtil.RFC2898_ITERATION)
        {
            // The password and salt are copied into arrays because Rfc2898DeriveBytes needs
            // byte[]. It uses HMAC-SHA1 here, and the same password, salt, iteration count and
            // size always give the same bytes.
            using (Rfc2898DeriveBytes rfc2898 = new Rfc2898DeriveBytes(password.ToArray(), salt.ToArray(), rfc2898Iteration))
            {
                return rfc2898.GetBytes(hashSize);
            }
        }

        #endregion
    }
}
