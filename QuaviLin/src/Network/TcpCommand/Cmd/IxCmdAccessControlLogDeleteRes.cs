using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// アクセス制御ログ削除応答コマンドデータクラス
    /// </summary>
    [Description("アクセス制御ログ削除応答")]
    public class IxCmdAccessControlLogDeleteRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 314;
    }
}
