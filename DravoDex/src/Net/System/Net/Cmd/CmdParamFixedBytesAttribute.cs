/*
 * Maps a byte array to a field of exactly Size bytes. ToBinary truncates longer input or
 * right-pads shorter input with PadData, and FromBinary reads Size bytes back as they are, padding
 * included. The string forms used for logs go through CmdEncoder's byte and string helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>
    /// Cmdパラメータ 固定バイト長のバイト配列 属性
    /// </summary>
    public class CmdParamFixedBytesAttribute : CmdParamFixedSizeBaseAttribute
    {
        #region プロパティ

        /// <summary>
        /// 余白データ
        /// </summary>
        public byte PadData { get; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="size">バイトサイズ</param>
        /// <param name="padData">余白データ</param>
        public CmdParamFixedBytesAttribute(int size, byte padData = default(byte))
            : base(size)
        {
            // Pads with zero bytes when no pad value is given.
            PadData = padData;
        }

        /// <summary>
        /// debug
        /// </summary>
        [Conditional("DEBUG")]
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
            // Null or a non-byte[] value encodes as Size bytes of PadData.
            var v = (value as byte[]) ?? new byte[0];

            // 出力配列が少ない場合埋める
            if (v.Length >= Size)
            {
                // Extra bytes are dropped from the end; Size 4 and 01 02 03 04 05 06 give 01 02 03
                // 04.
                return v.Take(Size).ToArray();
            }
            else
            {
                // Shorter input is padded on the right; Size 4, input 01 02 and PadData FF give 01
                // 02 FF FF.
                var fillBytes = new byte[Size - v.Length];
                for (var i = 0; i < fillBytes.Length; i++)
                {
                    fillBytes[i] = PadData;
                }
                return v.Concat(fillBytes).ToArray();
            }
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
            // The field always uses Size bytes, and the padding ToBinary wrote comes back inside
            // the array, so 01 02 written to a 4-byte field reads back as four bytes.
            bytesSize = Size;
            return CmdEncoder.BytesGet(data, offset, Size).ToArray();
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override string ToString(PropertyInfo propertyInfo, object value)
        {
            return CmdEncoder.BytesToString(value as byte[]);
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値の文字列</param>
        public override object FromString(PropertyInfo propertyInfo, string value)
        {
            return CmdEncoder.StringToBytes(value);
        }
    }
}
