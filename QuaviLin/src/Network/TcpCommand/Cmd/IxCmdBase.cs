/*
 * Defines the base classes for binary command messages. Every command exposes a command number and
 * a definition name. On construction, the encoder's binary length for the concrete type is cached
 * per type and written into MessageSize when the type has that property. The request base adds
 * Base64 fixed-width user and password fields marked secret. The response base adds a result code
 * and MessageSize, and returns an empty definition name. ToString hands the whole object to the
 * encoder for JSON output.
 */
using DravoDex.Net.System.Net.Cmd;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Net.NetworkInformation;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// マルチキャストコマンド指定属性
    /// </summary>
    public class IxCmdMulticastAttribute : Attribute { }

    /// <summary>
    /// コマンドデータクラス
    /// </summary>
    public abstract class IxCmdBase : ICmd
    {
        /// <summary>
        /// UTF-8文字列データバイトサイズ
        /// </summary>
        public const int UTF8_BYTES = 4;

        /// <summary>
        /// Keyed by the concrete runtime type. Being concurrent, it can be shared by constructors
        /// running on several threads.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, int>
            _messageLengthDic = new ConcurrentDictionary<Type, int>();

        /// <summary>
        /// デバッグモードフラグ
        /// </summary>
        /// <remarks>コマンドデータのトレース出力でバイナリ文字列を付与する</remarks>
        public static bool ModeDebug { get; set; } = false;

        /// <summary>
        /// コマンド番号
        /// </summary>
        [CmdParamCmdId()]
        [CmdParamAutoSet()]
        [Description("メッセージ種別")]
        public abstract int CmdNo { get; }

        /// <summary>
        /// 定義名
        /// </summary>
        [CmdParamAutoSet()]
        [Description("定義名")]
        public abstract string DefinitionName { get; }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected IxCmdBase()
        {
            // クラスのバイナリサイズを事前解析しておく
            Type type = GetType();
            // GetType returns the derived class, so the encoder sizes that class's own layout
            // rather than IxCmdBase.
            var length = IxCmdEncoder.Instance.CmdBinaryLengthGet(type);
            // The first length stored for a type wins, and later instances reuse it, so every
            // instance of one type carries the same size.
            var v = _messageLengthDic.GetOrAdd(type, _ => length);
            // MessageSize is found by name at run time because only the request and response bases
            // declare it. Types such as IxCmdNetworkSetReq derive straight from IxCmdBase and lack
            // it, so the null-conditional skips the write.
            type.GetProperty("MessageSize")
                ?.SetValue(this, v);
        }

        /// <summary>
        /// コマンドデータの表示用文字列取得
        /// </summary>
        /// <returns>コマンドデータの表示用文字列</returns>
        public override string ToString()
        {
            // The static ModeDebug flag is read on each call, so changing it affects all later
            // trace strings.
            return IxCmdEncoder.Instance.CmdToJsonString(this, ModeDebug);
        }
    }

    /// <summary>
    /// リクエストコマンドデータクラス
    /// </summary>
    public abstract class IxCmdReqBase : IxCmdBase
    {
        /// <summary>
        /// メッセージサイズ
        /// </summary>
        [CmdParamInt(4)]
        [CmdParamAutoSet()]
        [Description("メッセージサイズ")]
        public int MessageSize { get; protected set; }

        /// <summary>
        /// 接続ユーザー名
        /// </summary>
        [CmdParamFixedStringBase64(44)]
        [CmdParamSecret(CmdParamSecretAttribute.EOutputMethod.Replace)]
        [Description("接続ユーザー名")]
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// 接続パスワード
        /// </summary>
        [CmdParamFixedStringBase64(44)]
        [CmdParamSecret(CmdParamSecretAttribute.EOutputMethod.Replace)]
        [Description("接続パスワード")]
        public string Password { get; set; } = string.Empty;
    }

    /// <summary>
    /// レスポンスコマンドデータクラス
    /// </summary>
    public abstract class IxCmdResBase : IxCmdBase
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        [CmdParamEnum(2)]
        [Description("実行結果")]
        public ECmdResult Result { get; set; }

        /// <summary>
        /// メッセージサイズ
        /// </summary>
        [CmdParamInt(4)]
        [Description("メッセージサイズ")]
        public int MessageSize { get; protected set; }

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        /// <remarks>レスポンスは使用しないので未実装</remarks>
        public override string DefinitionName => string.Empty;
    }
}
