using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 画像ファイルアップロード応答コマンドデータクラス
    /// </summary>
    [Description("画像ファイルアップロード応答")]
    public class IxCmdPngUpdateRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 284;
    }
}
