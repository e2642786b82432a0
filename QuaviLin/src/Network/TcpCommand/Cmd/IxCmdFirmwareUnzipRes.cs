using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// FW展開開始応答コマンドデータクラス
    /// </summary>
    [Description("F/W展開開始応答")]
    public class IxCmdFirmwareUnzipRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 262;
    }
}
