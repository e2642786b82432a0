using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>
    /// <para>Cmdパラメータ 可変長の文字列 属性</para>
    /// <para>送受信:<see cref="Encoding.UTF8"/>でエンコード/デコード</para>
    /// </summary>
    public class CmdParamStringAttribute : CmdParamBytesAttribute
    {
        /// <summary>
        /// エンコーディング
        /// </summary>
        protected readonly Encoding encoding = Encoding.UTF8;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="bytesSizeLength">配列長を表現するバイト長</param>
        /// <param name="encryptionMethodType"><see cref="ICmdParamEncryptor"/>を実装した暗号化クラス</param>
        public CmdParamStringAttribute(int bytesSizeLength = 4, Type encryptionMethodType = null)
            : base(bytesSizeLength, encryptionMethodType)
        {
        }

        /// <summary>
        /// <para>バイト配列化</para>
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override byte[] ToBinary(PropertyInfo propertyInfo, object value)
        {
            // The string is UTF-8 encoded before the length prefix and optional encryption are
            // added.
            return base.ToBinary(propertyInfo, encoding.GetBytes(value?.ToString() ?? string.Empty));
        }

        /// <summary>
        /// バイト列から値を作る
        /// </summary>
        /// <param name="bytesSize">処理したバイト数</param>
        /// <param name="propertyInfo">CmdAttributeの属性が付いているプロパティ情報</param>
        /// <param name="data">値を作成するためのバイト配列</param>
        /// <param name="offset">値を生成する開始場所</param>
        public override object FromBinary(out int bytesSize, PropertyInfo propertyInfo, IReadOnlyList<byte> data, int offset)
        {
            var bytes = base.FromBinary(out bytesSize, propertyInfo, data, offset) as byte[];
            // A null from the base class becomes null; an empty field becomes an empty string.
            return bytes != null ? encoding.GetString(bytes) : null;
        }

        /// <summary>
        /// ログ表示用の文字列
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override string ToString(PropertyInfo propertyInfo, object value)
        {
            // The log form is the plain string, so the inherited FromString turns it back into
            // bytes, not a string.
            return (value as string) ?? "(null)";
        }
    }

    /// <summary>
    /// <para>Cmdパラメータ 可変長の文字列(BASE64エンコード済み) 属性</para>
    /// <para>送受信:<see cref="Encoding.UTF8"/>でエンコード/デコード</para>
    /// </summary>
    public class CmdParamStringBase64Attribute : CmdParamStringAttribute
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="bytesSizeLength">配列長を表現するバイト長</param>
        /// <param name="encryptionMethodType"><see cref="ICmdParamEncryptor"/>を実装した暗号化クラス</param>
        public CmdParamStringBase64Attribute(int bytesSizeLength = 4, Type encryptionMethodType = null)
            : base(bytesSizeLength, encryptionMethodType)

        {
        }

        /// <summary>
        /// <para>バイト配列化</para>
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override byte[] ToBinary(PropertyInfo propertyInfo, object value)
        {
            // The text is UTF-8 encoded, turned into Base64, then encoded again as UTF-8 with a
            // length prefix.
            return base.ToBinary(propertyInfo, Convert.ToBase64String(encoding.GetBytes(value?.ToString() ?? string.Empty)));
        }

        /// <summary>
        /// バイト列から値を作る
        /// </summary>
        /// <param name="bytesSize">処理したバイト数</param>
        /// <param name="propertyInfo">CmdAttributeの属性が付いているプロパティ情報</param>
        /// <param name="data">値を作成するためのバイト配列</param>
        /// <param name="offset">値を生成する開始場所</param>
        public override object FromBinary(out int bytesSize, PropertyInfo propertyInfo, IReadOnlyList<byte> data, int offset)
        {
            var s = (base.FromBinary(out bytesSize, propertyInfo, data, offset) as string) ?? string.Empty;
            // A field with text that is not valid Base64 throws FormatException here.
            return encoding.GetString(Convert.FromBase64String(s));
        }
    }

    /// <summary>
    /// 可変長のバイト配列(TLV形式) Attribute
    /// </summary>
    public abstract class CmdParamCustomAttribute : CmdParamBytesAttribute
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="bytesSizeLength">配列長を表現するバイト長</param>
        /// <param name="encryptionMethodType"><see cref="ICmdParamEncryptor"/>を実装した暗号化クラス</param>
        protected CmdParamCustomAttribute(int bytesSizeLength, Type encryptionMethodType = null)
            : base(bytesSizeLength, encryptionMethodType)
        {
        }
    }
}
