using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// メッセージ確認要求コマンドデータクラス
    /// </summary>
    [Description("メッセージ確認要求")]
    public class IxCmdMessageConfirmReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 49;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_MESSAGE_CONFIRM";

        /// <summary>
        /// メッセージID
        /// </summary>
        [CmdParamInt(4)]
        [Description("メッセージID")]
        public int MessageId { get; set; }
    }
}
