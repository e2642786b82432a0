using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// SIM状態取得応答コマンドデータクラス
    /// </summary>
    [Description("SIM状態取得応答")]
    public class IxCmdTypeSimStatusRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 315;

        /// <summary>
        /// SIMカード状態
        /// </summary>
        [CmdParamEnum(1)]
        [Description("SIMカード状態")]
        public ETypeSimCardStatus Status { get; set; }
    }
}
