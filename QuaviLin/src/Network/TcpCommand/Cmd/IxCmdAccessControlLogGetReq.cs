using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// アクセス制御ログ取得要求コマンドデータクラス
    /// </summary>
    [Description("アクセス制御ログ取得要求")]
    public class IxCmdAccessControlLogGetReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 51;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_ACCESS_CONTROL_LOG_GET";
    }
}
