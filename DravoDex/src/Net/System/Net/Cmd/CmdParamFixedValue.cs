/*
 * Defines fixed-size parameter attributes for integers, minute-resolution date-time text, enums
 * and a 2-byte command ID. Each reports Size as the number of bytes it consumes, and each pairs
 * its binary form with string forms for logs. The integer attributes go through CmdEncoder for
 * their bytes. The date-time attribute derives Size from the width of its formatted output at
 * construction, and the enum attribute orders its bytes by reversing BitConverter's output itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>
    /// <para>Cmdパラメータ 固定サイズの整数 属性</para>
    /// <para>送信時:bear orderで送られ任意のFormatで表示する</para>
    /// </summary>
    public class CmdParamIntAttribute : CmdParamFixedSizeBaseAttribute
    {
        #region プロパティ

        /// <summary>
        /// 記載書式
        /// </summary>
        public string Format { get; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="size">送信時のバイト長</param>
        /// <param name="format">表示書式 未指定の場合はtoString()で表示</param>
        public CmdParamIntAttribute(int size, string format = null)
            : base(size)
        {
            // Null leaves ToString on plain Int64 formatting; any .NET numeric format works, for
            // example "X04" turns 26 into 001A.
            Format = format;
        }

        /// <summary>
        /// <para>バイト配列化</para>
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override byte[] ToBinary(PropertyInfo propertyInfo, object value)
        {
            return CmdEncoder.ToBinaryInt(value, Size);
        }

        /// <summary>
        /// バイト列から値を作る
        /// </summary>
        /// <param name="bytesSize">処理したバイト数</param>
        /// <param name="propertyInfo">CmdAttributeの属性が付いているプロパティ情報</param>
        /// <param name="data">値を作成するためのバイト配列</param>
        /// <param name="offset">valueFromでの開始場所</param>
        /// <returns>生成した値</returns>
        public override object FromBinary(out int bytesSize, PropertyInfo propertyInfo, IReadOnlyList<byte> data, int offset)
        {
            bytesSize = Size;
            return CmdEncoder.FromBinaryInt(data, offset, Size);
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override string ToString(PropertyInfo propertyInfo, object value)
        {
            // Null logs as 0; Convert.ToInt64 accepts any integral or enum value.
            var v = Convert.ToInt64(value ?? 0);
            return Format == null ? v.ToString() : v.ToString(Format);
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値の文字列</param>
        public override object FromString(PropertyInfo propertyInfo, string value)
        {
            return int.Parse(value);
        }
    }

    /// <summary>
    /// 日時文字列書式
    /// </summary>
    public enum ECmdParamDateTimeFormat
    {
        /// <summary>
        /// 年月日時分
        /// </summary>
        yyyyMMddHHmm,
    }

    /// <summary>
    /// <para>Cmdパラメータ 文字列形式の時刻 属性</para>
    /// </summary>
    public class CmdParamDateTimeStringAttribute : CmdParamFixedSizeBaseAttribute
    {
        #region プロパティ

        /// <summary>
        /// 書式
        /// </summary>
        public ECmdParamDateTimeFormat Format { get; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="format">表示書式</param>
        public CmdParamDateTimeStringAttribute(ECmdParamDateTimeFormat format)
            : base(DateTime.Parse("2013-10-31T13:25:59").ToString(_FormatString(format)).Length) // dummy値から正しく長さを判断するように
        {
            // Size comes from formatting a fixed sample moment with the chosen format, so it
            // equals the formatted width; for yyyyMMddHHmm that is 12 characters, hence 12 bytes.
            Format = format;
        }

        /// <summary>
        /// <para>バイト配列化</para>
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override byte[] ToBinary(PropertyInfo propertyInfo, object value)
        {
            if (value == null)
            {
                // Null is sent as Size zero bytes, which FromBinary reads back as empty after
                // trimming '\0'.
                return Enumerable.Repeat((byte)0, Size).ToArray();
            }

            var s = ((DateTime)value).ToString(_FormatString(Format));
            // Every character of the output is a digit, so ASCII gives one byte per character, and
            // the result is Size bytes for four-digit years.
            return Encoding.ASCII.GetBytes(s);
        }
        /// <summary>
        /// バイト列から値を作る
        /// </summary>
        /// <param name="bytesSize">処理したバイト数</param>
        /// <param name="propertyInfo">CmdAttributeの属性が付いているプロパティ情報</param>
        /// <param name="data">値を作成するためのバイト配列</param>
        /// <param name="offset">valueFromでの開始場所</param>
        /// <returns>生成した値</returns>
        public override object FromBinary(out int bytesSize, PropertyInfo propertyInfo, IReadOnlyList<byte> data, int offset)
        {
            var fixedSizeBytes = CmdEncoder.BytesGet(data, offset, Size).ToArray();
            // Trailing zero bytes are removed, so an all-zero field becomes an empty string.
            var s = Encoding.UTF8.GetString(fixedSizeBytes).TrimEnd('\0');
            bytesSize = Size;
            if (!s.Any())
            {
                // An empty field maps to null when the property is Nullable<DateTime>.
                return Nullable.GetUnderlyingType(propertyInfo.PropertyType) == null ? (object)new InvalidDataException() : null;
            }
            // Parses exactly twelve digits as year, month, day, hour and minute, so the seconds in
            // the result are always zero.
            return DateTime.ParseExact(s, _FormatString(Format), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override string ToString(PropertyInfo propertyInfo, object value)
        {
            var v = _ValueToDateTime(value);
            // Logs with the current culture's general date and time pattern, not the wire format;
            // null logs as null.
            return v?.ToString(CultureInfo.CurrentCulture) ?? "null";
        }
        /// <summary>
        /// 変換
        /// </summary>
        static DateTime? _ValueToDateTime(object value)
        {
            // Goes through value.ToString() and DateTime.Parse, so it relies on the current
            // culture parsing the text it printed.
            return value == null ? (DateTime?)null : DateTime.Parse(value.ToString());
        }

        /// <summary>
        /// フォーマット
        /// </summary>
        /// <param name="format">書式</param>
        public static string _FormatString(ECmdParamDateTimeFormat format)
        {
            // The constructor, ToBinary, FromBinary and FromString all get their format string
            // here, so a new enum member needs a case here too.
            switch (format)
            {
                case ECmdParamDateTimeFormat.yyyyMMddHHmm: return @"yyyyMMddHHmm";
                default: throw new ArgumentOutOfRangeException(nameof(format), format, null);
            }
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値の文字列</param>
        public override object FromString(PropertyInfo propertyInfo, string value)
        {
            switch (Format)
            {
                case ECmdParamDateTimeFormat.yyyyMMddHHmm:
                    return DateTime.ParseExact(value, _FormatString(ECmdParamDateTimeFormat.yyyyMMddHHmm), CultureInfo.CurrentCulture);
                default:
                    throw new ArgumentOutOfRangeException(nameof(Format), Format, null);
            }
        }
    }

    /// <summary>
    /// <para>Cmdパラメータ 列挙型 属性</para>
    /// <para>送信時:bear orderで送られ/Actionが利用できる場合は利用する</para>
    /// </summary>
    public class CmdParamEnumAttribute : CmdParamFixedSizeBaseAttribute
    {
        /// <summary>
        /// <para>コンストラクタ</para>
        /// </summary>
        /// <param name="size">送受信のバイト長</param>
        public CmdParamEnumAttribute(int size)
            : base(size)
        {
        }

        /// <summary>
        /// <para>バイト配列化</para>
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override byte[] ToBinary(PropertyInfo propertyInfo, object value)
        {
            // Traced on a little-endian host with Size 2 and value 0x0102: GetBytes gives 02 01 00
            // 00 00 00 00 00, Reverse gives 00 00 00 00 00 00 01 02, and skipping 6 leaves 01 02,
            // the low Size bytes with the most significant first.
            var array = BitConverter.GetBytes(Convert.ToInt64(value ?? 0));
            Array.Reverse(array);
            return array.Skip(8 - Size).ToArray();
        }

        /// <summary>
        /// バイト列から値を作る
        /// </summary>
        /// <param name="bytesSize">処理したバイト数</param>
        /// <param name="propertyInfo">CmdAttributeの属性が付いているプロパティ情報</param>
        /// <param name="data">値を作成するためのバイト配列</param>
        /// <param name="offset">valueFromでの開始場所</param>
        /// <returns>生成した値</returns>
        public override object FromBinary(out int bytesSize, PropertyInfo propertyInfo, IReadOnlyList<byte> data, int offset)
        {
            // The wire value is narrowed to int before the lookup, so the enum is matched through
            // its int values.
            var v = Convert.ToInt32(CmdEncoder.FromBinaryInt(data, offset, Size));
            try
            {
                bytesSize = Size;
                var enumType = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType;
                // Cast<int> on the boxed members needs an int-based enum; other underlying types
                // throw InvalidCastException, which the catch below rethrows as
                // ArgumentOutOfRangeException.
                if (!Enum.GetValues(enumType).Cast<int>().Contains(v))
                {
                    // An undefined value becomes null for a Nullable enum property.
                    return Nullable.GetUnderlyingType(propertyInfo.PropertyType) != null ? null : (object)new ArgumentOutOfRangeException("Name", "UNKNOWN ENUM VALUE.");
                }
                // Parsing the decimal text returns a boxed value of enumType rather than a plain
                // int.
                return Enum.Parse(enumType, v.ToString());
            }
            catch (Exception e)
            {
                // Wraps any failure, such as a property type that is not an enum, and puts the raw
                // number into the parameter name.
                throw new ArgumentOutOfRangeException($@"{"Name"}[{v}]", e);
            }
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override string ToString(PropertyInfo propertyInfo, object value)
        {
            return value?.ToString() ?? "(null)";
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値の文字列</param>
        public override object FromString(PropertyInfo propertyInfo, string value)
        {
            // Accepts member names as ToString writes them; (null) maps back to null.
            return (value == @"(null)") ? null : Enum.Parse(propertyInfo.PropertyType, value);
        }
    }

    /// <summary>
    /// Cmd ID用
    /// </summary>
    public class CmdParamCmdIdAttribute : CmdParamIntAttribute
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CmdParamCmdIdAttribute()
            : base(2, "X04")
        {
        }
    }
}
