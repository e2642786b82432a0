using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// ダウンロード完了通知応答コマンドデータクラス
    /// </summary>
    [Description("ダウンロード完了通知応答")]
    public class IxCmdDownloadFinishNoticeRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 268;
    }
}
