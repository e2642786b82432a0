/*
 * Serializes an IPAddress command parameter as a fixed 16-byte field, so IPv4 and IPv6 share one
 * layout. Encoding copies the address bytes into a zeroed buffer. Decoding reads 16 bytes and
 * decides the family by whether the last 12 are zero. ToString and FromString give a text form in
 * which "(null)" stands for a missing address.
 */
using DravoDex.Net.System.Net.Cmd;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// <para>Cmdパラメータ IPアドレス(IPv4/IPv6) 属性</para>
    /// <para>常にIPv6の16バイト。IPv4は先頭4バイトに入れ、残りは0です。</para>
    /// </summary>
    public class IxCmdParamIpAddressAttribute : CmdParamFixedSizeBaseAttribute
    {
        /// <summary>
        /// Number of leading bytes that hold an IPv4 address; decoding checks every byte after
        /// them.
        /// </summary>
        private const int _IPV4_SIZE = 4;

        /// <summary>
        /// The base class receives 16 as Size, the width of every encoded value.
        /// </summary>
        public IxCmdParamIpAddressAttribute()
            : base(16)
        {
        }

        public override byte[] ToBinary(PropertyInfo propertyInfo, object value)
        {
            // The new array is all zeros, so an IPv4 address fills bytes 0-3 and leaves bytes 4-15
            // zero. A null value, or one that is not an IPAddress, is encoded as IPAddress.None,
            // whose bytes are all 255.
            var bytes = new byte[Size];
            ((value as IPAddress) ?? IPAddress.None).GetAddressBytes().CopyTo(bytes, 0);
            return bytes;
        }

        public override object FromBinary(out int bytesSize, PropertyInfo propertyInfo, IReadOnlyList<byte> data, int offset)
        {
            // Callers advance their read position by this amount, which is always 16.
            bytesSize = Size;
            // An IPv4 address written by ToBinary decodes back as IPv4. An IPv6 address whose last
            // twelve bytes are zero also comes back as IPv4.
            var bytes = CmdEncoder.BytesGet(data, offset, Size).ToArray();
            // 5バイト目以降がすべて0ならIPv4
            return new IPAddress(bytes.Skip(_IPV4_SIZE).All(x => x == 0) ? bytes.Take(_IPV4_SIZE).ToArray() : bytes);
        }

        public override string ToString(PropertyInfo propertyInfo, object value)
        {
            // A null value prints as "(null)", the marker that FromString maps back to null.
            return (value as IPAddress)?.ToString() ?? "(null)";
        }

        public override object FromString(PropertyInfo propertyInfo, string value)
        {
            // Any other text goes to IPAddress.Parse, which throws FormatException when the text
            // is not a valid address.
            return (value == @"(null)") ? null : IPAddress.Parse(value);
        }
    }
}
