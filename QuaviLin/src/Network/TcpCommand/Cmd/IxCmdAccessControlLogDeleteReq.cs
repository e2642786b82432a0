using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// アクセス制御ログ削除要求コマンドデータクラス
    /// </summary>
    [Description("アクセス制御ログ削除要求")]
    public class IxCmdAccessControlLogDeleteReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 58;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_ACCESS_CONTROL_LOG_DELETE";
    }
}
