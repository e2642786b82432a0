using System;

namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>
    /// Command Parameter Type 識別用属性
    /// </summary>
    public sealed class CmdParameterTypeAttribute : Attribute
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CmdParameterTypeAttribute()
        {
        }
    }

    /// <summary>
    /// 自動設定対象 識別用属性
    /// </summary>
    public sealed class CmdParamAutoSetAttribute : Attribute
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CmdParamAutoSetAttribute()
        {
        }
    }

    /// <summary>
    /// 配列だよ の属性
    /// </summary>
    public sealed class CmdParamArrayAttribute : Attribute
    {
        /// <summary>配列数を入れる byte のサイズ</summary>
        public int ByteSize { get; }

        /// <summary>配列数</summary>
        public int ArraySize { get; }

        /// <summary>
        /// ByteSize is the width of the count prefix and should be 1, 2, 4 or 8; a negative
        /// ArraySize means any length.
        /// </summary>
        public CmdParamArrayAttribute(
            int byteSize,
            int arraySize = -1)
        {
            ByteSize = byteSize;
            ArraySize = arraySize;
        }
    }

    /// <summary>
    /// シークレットだよ の属性
    /// </summary>
    public sealed class CmdParamSecretAttribute : Attribute
    {
        public enum EOutputMethod
        {
            /// <summary>平文で出力</summary>
            Plain,
            /// <summary>文字の長さ分アスタリスクで出力</summary>
            Asterisk,
            /// <summary>入力長は無視して固定でアスタリスク出力</summary>
            FixedAsterisk,
            /// <summary>Replaces a set value with the fixed mask; an empty value stays empty</summary>
            Replace,
        }

        public EOutputMethod OutputMethod { get; }

        public char SecretChar { get; }

        /// <summary>
        /// マスクとなる文字列に変更する
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string ToSecretWords(string value)
        {
            switch (OutputMethod)
            {
                case EOutputMethod.Plain:
                    return value ?? string.Empty;
                case EOutputMethod.Asterisk:
                    // A masked string has the same length as the value, so the length is still
                    // shown.
                    return new string(SecretChar, value?.Length ?? 0);
                case EOutputMethod.FixedAsterisk:
                    // The mask is always 3 characters, so the output does not show the secret's
                    // length.
                    return new string(SecretChar, 3);
                case EOutputMethod.Replace:
                    return string.IsNullOrEmpty(value) ? string.Empty : new string(SecretChar, 3);
                default:
                    throw new ArgumentOutOfRangeException(nameof(OutputMethod));
            }
        }

        public CmdParamSecretAttribute(
            EOutputMethod outputMethod = EOutputMethod.FixedAsterisk,
            char secretChar = '*')
        {
            OutputMethod = outputMethod;
            SecretChar = secretChar;
        }
    }

    /// <summary>
    /// Command Help 対象 識別用属性
    /// </summary>
    public sealed class CmdParamHelpAttribute : Attribute
    {
        public string Help { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CmdParamHelpAttribute(string help)
        {
            Help = help;
        }
    }
}
