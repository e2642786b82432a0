/*
 * Encrypts a string with an RSA public key given as PEM text, parsing the DER structure by hand to
 * get the modulus and exponent.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// RSA暗号化
    /// </summary>
    public static class RSAUtil
    {
        /// <summary>
        /// PEM形式(SubjectPublicKeyInfo)の公開鍵で文字列(UTF-8)をRSA(PKCS#1 v1.5)暗号化し、Base64で返す。
        /// </summary>
        public static string RsaEncryptWithPublic(string clearText, string publicKey)
        {
            // Drops the BEGIN and END lines and the line breaks so only the Base64 body is
            // decoded.
            var der = Convert.FromBase64String(string.Concat(publicKey.Split('\n').Select(x => x.Trim()).Where(x => !x.StartsWith("-----"))));
            using (var reader = new BinaryReader(new MemoryStream(der)))
            using (var rsa = new RSACryptoServiceProvider())
            {
                // SEQUENCE { SEQUENCE { アルゴリズム }, BIT STRING { 未使用ビット数, SEQUENCE { INTEGER 法, INTEGER 公開指数 } } }
                _ReadLength(reader);
                // Each _ReadLength call consumes one tag and its length. This call skips the
                // algorithm identifier, and the next calls enter the BIT STRING, skip its
                // unused-bits byte and enter the key SEQUENCE.
                reader.ReadBytes(_ReadLength(reader));
                _ReadLength(reader);
                reader.ReadByte();
                _ReadLength(reader);
                rsa.ImportParameters(new RSAParameters { Modulus = _ReadInteger(reader), Exponent = _ReadInteger(reader) });
                // PKCS#1 v1.5 padding limits the UTF-8 input to the key size minus 11 bytes, for
                // example 245 bytes with a 2048-bit key.
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(clearText), false));
            }
        }

        /// <summary>
        /// DERの型を読み飛ばし、長さを返す。
        /// </summary>
        private static int _ReadLength(BinaryReader reader)
        {
            reader.ReadByte();
            int length = reader.ReadByte();
            // A length byte above 0x80 gives the count of length bytes that follow: 0x82 0x01 0x0F
            // reads as 271.
            if (length > 0x80)
            {
                var count = length & 0x7f;
                length = 0;
                for (var i = 0; i < count; i++)
                {
                    length = (length << 8) | reader.ReadByte();
                }
            }
            return length;
        }

        /// <summary>
        /// DERのINTEGERを符号の0を除いて返す。
        /// </summary>
        private static byte[] _ReadInteger(BinaryReader reader)
        {
            var bytes = reader.ReadBytes(_ReadLength(reader));
            // Drops the leading zero DER adds to keep a value positive, so a 257-byte modulus
            // becomes 256 bytes.
            return bytes[0] == 0 ? bytes.Skip(1).ToArray() : bytes;
        }
    }
}
