using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// FW書換実行要求コマンドデータクラス
    /// </summary>
    [Description("F/W書換実行要求")]
    public class IxCmdFirmwareUpdateReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 8;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_FIRMWARE_UPDATE";
    }
}
