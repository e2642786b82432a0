using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// F/W書換実行応答コマンドデータクラス
    /// </summary>
    [Description("F/W書換実行応答")]
    public class IxCmdFirmwareUpdateRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 264;
    }
}
