/*
 * Builds a string of decimal digits of the requested length from random 32-bit values.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SupportTool.Ixg.Commons.Extension
{
    public static class RandomNumberGeneratorExtensions
    {
        /// <summary>
        /// 乱数の３２ビットバイト配列を取り出す際のバイト数
        /// </summary>
        private const int RANDOM_BYTES_COUNT_32BIT = 4;

        /// <summary>
        /// 乱数の１回あたりに使用する数字の桁数
        /// </summary>
        private const int RANDOM_NUMBER_LENGTH_32BIT = 8;

        /// <summary>
        /// 数字列を生成する。
        /// </summary>
        /// <param name="randomNumberGenerator">乱数生成器。</param>
        /// <param name="length">数字列の長さ。</param>
        /// <returns>数字列。</returns>
        public static string GetNumber(this RandomNumberGenerator randomNumberGenerator, int length)
        {
            var sb = new StringBuilder();
            var bytes = new byte[RANDOM_BYTES_COUNT_32BIT];

            do
            {
                randomNumberGenerator.GetBytes(bytes);

                // A UInt32 has up to 10 digits; only the last 8 are kept, so 4123456789 gives
                // "23456789", while a short value such as 57 adds just "57" with no padding.
                string num = BitConverter.ToUInt32(bytes, 0).ToString();

                if (num.Length > RANDOM_NUMBER_LENGTH_32BIT)
                {
                    num = num.Substring(num.Length - RANDOM_NUMBER_LENGTH_32BIT);
                }

                sb.Append(num);
            }
            while (sb.Length < length);

            // Extra digits from the last chunk are cut off; length 0 still draws one value and
            // returns an empty string, and a negative length makes Substring throw.
            return sb.ToString().Substring(0, length);
        }
    }
}
