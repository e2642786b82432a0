/*
 * Computes 64-bit FNV-1a hashes of bytes or of a string's UTF-8 bytes, as a number or as lowercase
 * hex text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace DravoDex.Net.System.Security.Hash
{
    public class HashUtil
    {
        public static UInt64 GetFNV1a(byte[] bytes)
        {
            // Starts from the 64-bit FNV offset basis, XORs in each byte and multiplies by the FNV
            // prime, wrapping modulo 2^64; empty input returns the basis.
            UInt64 result = 0xcbf29ce484222325;
            for (var index = 0; index < bytes.Length; index++)
            {
                var octet = bytes[index];
                result = result ^ octet;
                result = result * 1099511628211;
            }
            return result;
        }
        public static UInt64 GetFNV1a(string source)
        {
            return GetFNV1a(Encoding.UTF8.GetBytes(source));
        }
        public static string GettFNV1aString(byte[] bytes)
        {
            var hash = GetFNV1a(bytes);
            return hash.ToString("x");
        }
        public static string GettFNV1aString(string source)
        {
            var hash = GetFNV1a(source);
            return hash.ToString("x");
        }
    }
}
