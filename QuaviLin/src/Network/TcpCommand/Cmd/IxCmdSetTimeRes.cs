using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 日時設定応答コマンドデータクラス
    /// </summary>
    [Description("日時設定応答")]
    public class IxCmdSetTimeRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 272;
    }
}
