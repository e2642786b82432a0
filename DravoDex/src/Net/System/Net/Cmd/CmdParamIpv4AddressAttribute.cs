using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;

namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>
    /// <para>Cmdパラメータ IPv4アドレス 属性</para>
    /// </summary>
    public class CmdParamIpv4AddressAttribute : CmdParamFixedSizeBaseAttribute
    {
        /// <summary>
        /// <para>コンストラクタ</para>
        /// </summary>
        public CmdParamIpv4AddressAttribute()
            : base(4)
        {
        }

        /// <summary>
        /// <para>バイト配列化</para>
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override byte[] ToBinary(PropertyInfo propertyInfo, object value)
        {
            // A null value is sent as IPAddress.None, whose bytes are all 0xFF.
            var iPAddress = (value as IPAddress) ?? IPAddress.None;
            // An IPv6 address yields 16 bytes, which does not match the 4-byte Size.
            return iPAddress.GetAddressBytes();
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
            // Only the first 4 bytes are used, so this always builds an IPv4 address.
            return new IPAddress(CmdEncoder.BytesGet(data, offset, Size).ToArray().Take(4).ToArray());
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override string ToString(PropertyInfo propertyInfo, object value)
        {
            return (value as IPAddress)?.ToString() ?? "(null)";
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値の文字列</param>
        public override object FromString(PropertyInfo propertyInfo, string value)
        {
            // The literal "(null)" from ToString maps back to null.
            return (value == @"(null)") ? null : IPAddress.Parse(value);
        }
    }
}
