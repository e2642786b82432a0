using System.Collections.Generic;
using System.Reflection;
using System;
using JetBrains.Annotations;

namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>
    /// Command Parameter 属性
    /// </summary>
    public abstract class CmdParamBaseAttribute : Attribute
    {
        /// <summary>
        /// バイナリ列化
        /// </summary>
        /// <param name="propertyInfo"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [NotNull]
        public abstract byte[] ToBinary(PropertyInfo propertyInfo, object value);

        /// <summary>
        /// バイナリ列から値復元
        /// </summary>
        /// <param name="bytesSize"></param>
        /// <param name="propertyInfo"></param>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        [CanBeNull]
        public abstract object FromBinary(out int bytesSize, PropertyInfo propertyInfo, IReadOnlyList<byte> data, int offset);

        /// <summary>
        /// 文字列化
        /// </summary>
        /// <param name="propertyInfo"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [NotNull]
        public abstract string ToString(PropertyInfo propertyInfo, object value);

        /// <summary>
        /// 文字列から値復元
        /// </summary>
        /// <param name="propertyInfo"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [CanBeNull]
        public abstract object FromString(PropertyInfo propertyInfo, string value);

        /// <summary>サイズ部のバイト列サイズ</summary>
        public int BytesSizeLength { get; }

        /// <summary>
        /// The value is only stored here; nothing in this class reads it.
        /// </summary>
        protected CmdParamBaseAttribute(int bytesSizeLength = 0)
        {
            BytesSizeLength = bytesSizeLength;
        }

        /// <summary>
        /// 渡されたオブジェクトをバイナリ化した際に生成されるデータサイズ返す
        /// </summary>
        /// <param name="propertyInfo"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public virtual int PropertySize(PropertyInfo propertyInfo, object value)
        {
            // By default the value is encoded just to measure it, so this costs as much as a full
            // encoding.
            return ToBinary(propertyInfo, value).Length;
        }
    }

    /// <summary>
    /// Command Parameter 用 属性(固定サイズ)
    /// </summary>
    public abstract class CmdParamFixedSizeBaseAttribute : CmdParamBaseAttribute
    {
        /// <summary>サイズ</summary>
        public int Size { get; }

        public override int PropertySize(PropertyInfo propertyInfo, object value)
        {
            // A fixed-size field reports its declared Size without looking at the value.
            return Size;
        }

        protected CmdParamFixedSizeBaseAttribute(int size) : base(0)
        {
            Size = size;
        }
    }
}
