/*
 * Encodes a variable-length byte array as a length prefix of BytesSizeLength bytes followed by the
 * bytes themselves, and decodes the same layout back. An optional encryptor type is instantiated
 * through reflection on each call. It transforms the payload after the null-to-empty step when
 * writing and after slicing when reading, so the prefix always counts the transformed bytes.
 * CmdEncoder writes and reads the integer prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>
    /// <para>Cmdパラメータ 可変長のバイト配列 属性</para>
    /// <para>送信時:bear orderで先頭にバイト配列のバイト長(固定サイズ)が付き、後にバイト配列が付く形で送られる</para>
    /// </summary>
    public class CmdParamBytesAttribute : CmdParamBaseAttribute
    {
        /// <summary>
        /// bytes暗号化をするツール(暗号で台頭パラメータが変わるため値によってはオーバーロードで引き渡してから使う)
        /// </summary>
        public Type EncryptionMethodType { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="bytesSizeLength">配列長を表現するバイト長</param>
        /// <param name="encryptionMethodType"><see cref="ICmdParamEncryptor"/>を実装した暗号化クラス</param>
        public CmdParamBytesAttribute(int bytesSizeLength = 4, Type encryptionMethodType = null)
            : base(bytesSizeLength)
        {
            // Not checked here; ToBinary and FromBinary check on each call that a non-null type
            // implements ICmdParamEncryptor and throw NotSupportedException if not.
            EncryptionMethodType = encryptionMethodType;
        }

        /// <summary>
        /// <para>バイト配列化</para>
        /// </summary>
        /// <param name="propertyInfo"><see cref="CmdAttribute"/>の属性が付いているプロパティ情報</param>
        /// <param name="value">値</param>
        public override byte[] ToBinary(PropertyInfo propertyInfo, object value)
        {
            // Null or any non-byte[] value becomes an empty array, which encodes as a zero prefix
            // with no payload.
            var v = (value as byte[]) ?? new byte[0];
            if (EncryptionMethodType != null) // 暗号化するとき
            {
                if (!EncryptionMethodType.GetInterfaces().Contains(typeof(ICmdParamEncryptor)))
                {
                    throw new NotSupportedException(EncryptionMethodType.FullName + " IS NOT IMPLEMENT ICmdParamEncryptor.");
                }
                // A new instance per call means the type needs a public parameterless constructor
                // and keeps no state between calls.
                var encryptor = (ICmdParamEncryptor)Activator.CreateInstance(EncryptionMethodType);
                v = encryptor.Encrypt(v);
            }
            // The prefix holds the encrypted length; for example, 3 plain bytes that encrypt to
            // 16, with the default 4-byte prefix, produce 20 bytes in all.
            return CmdEncoder.ToBinaryInt(v.Length, BytesSizeLength).Concat(v).ToArray();
        }

        /// <summary>
        /// バイト列から値を作る
        /// </summary>
        /// <param name="bytesSize">処理したバイト数</param>
        /// <param name="propertyInfo">CmdAttributeの属性が付いているプロパティ情報</param>
        /// <param name="data">値を作成するためのバイト配列</param>
        /// <param name="offset">開始場所</param>
        /// <returns>生成した値</returns>
        public override object FromBinary(out int bytesSize, PropertyInfo propertyInfo, IReadOnlyList<byte> data, int offset)
        {
            var length = (int)CmdEncoder.FromBinaryInt(data, offset, BytesSizeLength);
            // The sum is taken as long so a huge decoded length cannot wrap around int. For
            // example, Count 10, offset 2, prefix 4 and length 5 need 11 bytes, so this throws.
            if (length < 0 || (long)offset + BytesSizeLength + length > data.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(data), "BYTES LENGTH [" + length + "] EXCEEDS THE RECEIVED DATA.");
            }
            // Reports prefix plus payload so the caller can move past this field to the next one.
            bytesSize = BytesSizeLength + length;
            var v = CmdEncoder.BytesGet(data, offset + BytesSizeLength, length).ToArray();
            if (EncryptionMethodType != null) // 暗号化のとき
            {
                if (!EncryptionMethodType.GetInterfaces().Contains(typeof(ICmdParamEncryptor)))
                {
                    throw new NotSupportedException(EncryptionMethodType.FullName + " IS NOT IMPLEMENT ICmdParamEncryptor.");
                }
                var encryptor = (ICmdParamEncryptor)Activator.CreateInstance(EncryptionMethodType);
                // Decryption happens after the slice, so the returned array can differ in length
                // from the payload counted in bytesSize.
                v = encryptor.Decrypt(v);
            }
            return v;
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
        /// <param name="value">値</param>
        public override object FromString(PropertyInfo propertyInfo, string value)
        {
            return CmdEncoder.StringToBytes(value);
        }
    }
}
