using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// FW展開確認要求コマンドデータクラス
    /// </summary>
    [Description("F/W展開確認要求")]
    public class IxCmdFirmwareUnzipConfirmReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 7;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_FIRMWARE_UNZIP_CONFIRM";

        /// <summary>
        /// 実行モード
        /// </summary>
        [CmdParamEnum(1)]
        [Description("実行モード")]
        public EFirmwareUpdateMode UpdateMode { get; set; }
    }
}
