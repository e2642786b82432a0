using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 端末初期化要求コマンドデータクラス(IX端末専用)
    /// </summary>
    [Description("端末初期化要求(IX端末用)")]
    public class IxCmdTerminalIniReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 15;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_TERMINAL_INI";
    }

    /// <summary>
    /// 端末初期化要求コマンドデータクラス(NewIX以降の機種用)
    /// </summary>
    [Description("端末初期化要求(NewIX以降端末用)")]
    public class IxCmdTerminalIniReqNewix : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 15;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_TERMINAL_INI";

        /// <summary>
        /// 端末初期化区分
        /// </summary>
        [CmdParamEnum(1)]
        [Description("端末初期化区分")]
        public ETermInitType InitType { get; set; }
    }
}
