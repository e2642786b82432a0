/*
 * Hashes a string's UTF-8 bytes with SHA-256 and returns the digest as lowercase hex.
 */
using System.Security.Cryptography;
using System.Text;

namespace QuaviLin.Commons
{
    /// <summary>SHA-256 ハッシュ</summary>
    public static class SHA256Util
    {
        /// <summary>文字列(UTF-8)のSHA-256を小文字16進(64文字)で返します。空の文字列は空のままです。</summary>
        public static string GetHash(string text)
        {
            // Null also returns an empty string, not a hash.
            if (string.IsNullOrEmpty(text)) return string.Empty;
            using (var sha256 = SHA256.Create())
            {
                var sb = new StringBuilder();
                foreach (var b in sha256.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    // "x2" gives two lowercase digits per byte, so byte 10 becomes "0a" and 32
                    // bytes become 64 characters.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
