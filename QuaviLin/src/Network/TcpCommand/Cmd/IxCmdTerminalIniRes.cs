using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 端末初期化応答コマンドデータクラス
    /// </summary>
    [Description("端末初期化応答")]
    public class IxCmdTerminalIniRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 271;
    }
}
