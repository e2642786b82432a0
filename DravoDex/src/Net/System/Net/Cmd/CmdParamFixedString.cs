/*
 * Maps a string to a fixed-size UTF-8 field. ToBinary drops trailing characters until the encoded
 * text fits Size and pads the rest with PadChar; FromBinary strips trailing pad bytes before
 * decoding. The Base64 subclass keeps the same padding and stripping but stores the Base64 text of
 * the UTF-8 bytes, shortening the source string until that text fits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>
    /// Cmdパラメータ 固定長文字列 属性
    /// </summary>
    public class CmdParamFixedStringAttribute : CmdParamFixedSizeBaseAttribute
    {
        #region プロパティ

        /// <summary>
        /// パディングキャラクタ
        /// </summary>
        public char PadChar { get; }

        #endregion

        /// <summary>
        /// エンコーディング
        /// </summary>
        protected readonly Encoding encoding = Encoding.UTF8;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="size">バイトサイズ</param>
        /// <param name="padChar">余白データ</param>
        public CmdParamFixedStringAttribute(int size, char padChar = default(char))
            : base(size)
        {
            // The default is '\0', which pads with zero bytes.
            PadChar = padChar;
        }

        /// <summary>
        /// debug
        /// </summary>
        [global::System.Diagnostics.Conditional("DEBUG")]
        void _DebugSizeCheck()
        {
            if (Size <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(Size), "MUST BE LARGER THAN 0 (" + nameof(Size) + " > 0)");
            }
        }

        /// <summary>
        /// <para>バイト配列化</para>
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override byte[] ToBinary(PropertyInfo propertyInfo, object value)
        {
            // Null is treated as an empty string, giving a field made only of padding.
            var v = _ToBinary_Cut(value as string ?? string.Empty);
            if (v.Length == Size)
            {
                return v;
            }
            else
            {
                // Fills the remainder with Size - v.Length pad characters, one byte each for an
                // ASCII pad; for example, Size 6 and "ab" add four pad bytes.
                var fillBytes = Encoding.ASCII.GetBytes("".PadRight(Size - v.Length, PadChar));//余りをパディング
                return v.Concat(fillBytes).ToArray();
            }
        }

        /// <summary>
        /// Cut
        /// </summary>
        /// <param name="value">文字列</param>
        protected virtual byte[] _ToBinary_Cut(string value)
        {
            // Shortens by whole characters rather than by bytes, so a 3-byte character is dropped
            // whole; with Size 5, "aあbc" (6 bytes) becomes "aあb" (5 bytes).
            for (var actualLength = value.Length; actualLength > 0; actualLength--)//文字数を減らしながら→
            {
                var bytes = encoding.GetBytes(value.Substring(0, actualLength));//バイト配列に変換する
                if (bytes.Length <= Size)//バイト長に収まるように
                {
                    return bytes;
                }
            }
            // Reached for an empty string, or when even the first character does not fit in Size
            // bytes.
            return new byte[0];
        }

        /// <summary>
        /// バイト列から値を作る
        /// </summary>
        /// <param name="bytesSize">処理したバイト数</param>
        /// <param name="propertyInfo">CmdAttributeの属性が付いているプロパティ情報</param>
        /// <param name="data">値を作成するためのバイト配列</param>
        /// <param name="offset">valueFromでの開始場所</param>
        public override object FromBinary(out int bytesSize, PropertyInfo propertyInfo, IReadOnlyList<byte> data, int offset)
        {
            bytesSize = Size;
            var fixedSizeBytes = CmdEncoder.BytesGet(data, offset, Size).ToArray();

            // Scans back from the end of the Size-byte slice; with pad '\0', the bytes 61 62 00 00
            // 00 00 give 2 and decode to "ab".
            var actualLength = _FromBinary_ActualLength(fixedSizeBytes, 0);//余白を除いた文字数

            return encoding.GetString(fixedSizeBytes, 0, actualLength);
        }

        /// <summary>
        /// FromBinaryの文字数
        /// </summary>
        protected int _FromBinary_ActualLength(byte[] data, int offset)
        {
            // Compares each byte with the pad character's numeric value; Math.Min keeps the scan
            // inside both the array and Size.
            for (var actualLength = Math.Min(data.Length - offset, Size); actualLength > 0; actualLength--)//文字数を減らしながら→
            {
                if (data[offset + actualLength - 1] != PadChar)//ToBinaryで壱番後ろにpadしている
                {
                    return actualLength;
                }
            }
            // A field made only of padding gives 0 and decodes to an empty string, not null.
            return 0;
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override string ToString(PropertyInfo propertyInfo, object value)
        {
            // Null is logged as the literal (null), which FromString maps back to null.
            return (value as string) ?? "(null)";
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値の文字列</param>
        public override object FromString(PropertyInfo propertyInfo, string value)
        {
            return (value == @"(null)") ? null : value;
        }
    }
    /// <summary>
    /// Cmdパラメータ 固定長文字列(BASE64エンコード済み) 属性
    /// </summary>
    public class CmdParamFixedStringBase64Attribute : CmdParamFixedStringAttribute
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="size">バイトサイズ</param>
        /// <param name="padChar">余白データ</param>
        public CmdParamFixedStringBase64Attribute(int size, char padChar = default(char))
            : base(size, padChar)
        {
        }

        /// <summary>
        /// Cut
        /// </summary>
        /// <param name="value">文字列</param>
        protected override byte[] _ToBinary_Cut(string value)
        {
            // Base64 text grows by four characters for every three source bytes. With Size 8,
            // "abcdef" encodes to 8 characters and fits, while "abcdefg" needs 12 and is
            // shortened.
            for (var actualLength = value.Length; actualLength > 0; actualLength--)
            {
                var bytes = encoding.GetBytes(Convert.ToBase64String(encoding.GetBytes(value.Substring(0, actualLength))));
                if (bytes.Length <= Size)
                {
                    return bytes;
                }
            }
            return new byte[0];
        }

        /// <summary>
        /// バイト列から値を作る
        /// </summary>
        /// <param name="bytesSize">処理したバイト数</param>
        /// <param name="propertyInfo">CmdAttributeの属性が付いているプロパティ情報</param>
        /// <param name="data">値を作成するためのバイト配列</param>
        /// <param name="offset">valueFromでの開始場所</param>
        public override object FromBinary(out int bytesSize, PropertyInfo propertyInfo, IReadOnlyList<byte> data, int offset)
        {
            bytesSize = Size;
            var fixedSizeBytes = CmdEncoder.BytesGet(data, offset, Size).ToArray();

            var actualLength = _FromBinary_ActualLength(fixedSizeBytes, 0);//余白を除いた文字数

            // Undoes the layers in reverse: strip the padding, read the Base64 text, decode it to
            // bytes, then read those as UTF-8. A pad character of '=' would also strip Base64's
            // own trailing padding before FromBase64String sees it.
            return encoding.GetString(Convert.FromBase64String(encoding.GetString(fixedSizeBytes, 0, actualLength)));
        }
    }
}
