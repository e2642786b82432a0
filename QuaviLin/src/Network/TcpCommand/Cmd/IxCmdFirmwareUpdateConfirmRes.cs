using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// FW書換確認応答コマンドデータクラス
    /// </summary>
    [Description("F/W書換確認応答")]
    public class IxCmdFirmwareUpdateConfirmRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 265;

        /// <summary>
        /// 進捗率の正常終了値
        /// </summary>
        public const int PROGRESS_PERCENT_COMPLETE = 100;

        /// <summary>
        /// 進捗率の失敗終了値
        /// </summary>
        public const int PROGRESS_PERCENT_FAILURE = 65535;

        /// <summary>
        /// 進捗率
        /// </summary>
        [CmdParamInt(2)]
        [Description("進捗率")]
        public int ProgressPercent { get; set; }
    }
}
