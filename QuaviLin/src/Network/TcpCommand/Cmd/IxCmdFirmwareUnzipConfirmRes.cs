using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// FW展開確認応答コマンドデータクラス
    /// </summary>
    [Description("F/W展開確認応答")]
    public class IxCmdFirmwareUnzipConfirmRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 263;

        /// <summary>
        /// 更新状態
        /// </summary>
        [CmdParamEnum(2)]
        [Description("更新状態")]
        public EUpdateStatus Status { get; set; }
    }
}
