using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>
    /// <para>Cmdパラメータ MACアドレス 属性</para>
    /// </summary>
    public class CmdParamPhysicalAddressAttribute : CmdParamFixedSizeBaseAttribute
    {
        /// <summary>
        /// <para>コンストラクタ</para>
        /// </summary>
        public CmdParamPhysicalAddressAttribute()
            : base(6)
        {
        }

        /// <summary>
        /// <para>バイト配列化</para>
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override byte[] ToBinary(PropertyInfo propertyInfo, object value)
        {
            // A null value is sent as an all-zero address of Size bytes, so the field keeps its
            // fixed length.
            var physicalAddress = (value as PhysicalAddress) ?? new PhysicalAddress(new byte[Size]);
            // The byte count comes from the address itself and is not checked against the 6-byte
            // Size.
            return physicalAddress.GetAddressBytes();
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
            // Always reads Size bytes as the address.
            return new PhysicalAddress(CmdEncoder.BytesGet(data, offset, Size).ToArray());
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override string ToString(PropertyInfo propertyInfo, object value)
        {
            return (value as PhysicalAddress)?.ToString() ?? "(null)";
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値の文字列</param>
        public override object FromString(PropertyInfo propertyInfo, string value)
        {
            // PhysicalAddress.Parse expects the hyphenated or plain hex form.
            return (value == @"(null)") ? null : PhysicalAddress.Parse(value);
        }
    }
}
