using System;
using System.Linq;
using System.Text;

namespace QuaviLin.Commons
{
    /// <summary>
    /// バイト配列を操作するユーティリティクラスです
    /// </summary>
    public static class ByteUtil
    {
        #region|=== Enum

        /// <summary>
        /// エンディアン定義です
        /// </summary>
        public enum Endian
        {
            Little = 0,
            Big = 1
        }

        #endregion

        #region|=== Public

        /// <summary>
        /// Bytes型のint型指定に合せて、intに変換します
        /// </summary>
        /// <param name="value">Byte配列</param>
        /// <param name="startIndex">Byte配列 変換開始位置</param>
        /// <param name="endian">エンディアン（デフォルトBig)</param>
        /// <returns>変換したint値</returns>
        public static int BytesToInt(byte[] value, int startIndex = 0, Endian endian = Endian.Big)
        {
            // This reads 4 bytes from startIndex. For example, {0x00,0x00,0x01,0x02} read as Big
            // gives 258. It throws if fewer than 4 bytes remain.
            return BitConverter.ToInt32(CorrectEndian(ExtractFromArray(value, startIndex, 4), endian), 0);
        }

        /// <summary>
        /// Bytes型のshort型指定に合せて、shortに変換します
        /// </summary>
        /// <param name="value">Byte配列</param>
        /// <param name="startIndex">Byte配列 変換開始位置</param>
        /// <param name="endian">エンディアン（デフォルトBig)</param>
        /// <returns>変換したshort値</returns>
        public static short BytesToShort(byte[] value, int startIndex, Endian endian = Endian.Big)
        {
            // This reads 2 bytes. For example, {0xFF,0xFE} read as Big gives -2 as a short.
            return BitConverter.ToInt16(CorrectEndian(ExtractFromArray(value, startIndex, 2), endian), 0);
        }

        /// <summary>
        /// Bytes型のushort型指定に合せて、ushortに変換します
        /// </summary>
        /// <param name="value">Byte配列</param>
        /// <param name="startIndex">Byte配列 変換開始位置</param>
        /// <param name="endian">エンディアン（デフォルトBig)</param>
        /// <returns>変換したushort値</returns>
        public static ushort BytesToUShort(byte[] value, int startIndex, Endian endian = Endian.Big)
        {
            // This reads the same 2 bytes as BytesToShort, but as unsigned: {0xFF,0xFE} read as
            // Big gives 65534.
            return BitConverter.ToUInt16(CorrectEndian(ExtractFromArray(value, startIndex, 2), endian), 0);
        }

        /// <summary>
        /// Bytes型の文字列を、UTF8型に変換します
        /// </summary>
        /// <param name="value">Byte配列</param>
        /// <param name="startIndex">Byte配列 変換開始位置</param>
        /// <param name="length">変換する長さ</param>
        /// <returns>変換したstring値</returns>
        public static string BytesToUTF8(byte[] value, int startIndex, int length)
        {
            // The byte count must cover whole UTF-8 sequences. A multi-byte character cut at the
            // end decodes as a replacement character.
            return new UTF8Encoding().GetString(value, startIndex, length);
        }

        /// <summary>
        /// int型値をBytes型に変換します
        /// </summary>
        /// <param name="value">変換元値</param>
        /// <param name="endian">エンディアン（デフォルトBig)</param>
        /// <returns>変換したByte配列値</returns>
        public static byte[] GetBytes(int value, Endian endian = Endian.Big)
        {
            return CorrectEndian(BitConverter.GetBytes(value), endian);
        }

        #endregion

        #region|=== Private

        /// <summary>
        /// 配列の要素を取得します
        /// </summary>
        /// <param name="src">元配列</param>
        /// <param name="startIndex">取得開始位置</param>
        /// <param name="count">要素を取得する回数</param>
        /// <returns>取得した要素 配列</returns>
        private static byte[] ExtractFromArray(byte[] src, int startIndex, int count)
        {
            // The bytes are copied into a new array, so reversing it in CorrectEndian never
            // changes the caller's buffer.
            byte[] buff = new byte[count];
            Array.Copy(src, startIndex, buff, 0, count);

            return buff;
        }

        /// <summary>
        /// システムのエンディアンと指定エンディアンの比較結果に応じて、byte配列順序を反転します
        /// </summary>
        /// <param name="bytes">byte配列</param>
        /// <param name="endian">エンディアン（デフォルトBig)</param>
        /// <returns>順序調整済みの byte配列</returns>
        private static byte[] CorrectEndian(byte[] bytes, Endian endian = Endian.Big)
        {
            // In C#, == binds tighter than ^. The bytes are reversed only when the machine order
            // differs from the requested order, for example Big on a little-endian machine.
            if (BitConverter.IsLittleEndian ^ endian == Endian.Little)
            {
                // Reversing here goes both ways. It turns wire order into machine order when
                // reading, and machine order into wire order in GetBytes.
                return bytes.Reverse().ToArray();
            }

            return bytes;
        }

        #endregion
    }
}
