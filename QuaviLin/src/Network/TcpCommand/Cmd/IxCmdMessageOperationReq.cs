using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// メッセージ操作要求コマンドデータクラス
    /// </summary>
    [Description("メッセージ操作要求")]
    public class IxCmdMessageOperationReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 50;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_MESSAGE_OPERATION";

        /// <summary>
        /// メッセージID
        /// </summary>
        [CmdParamInt(4)]
        [Description("メッセージID")]
        public int MessageId { get; set; }

        /// <summary>
        /// 操作
        /// </summary>
        [CmdParamEnum(1)]
        [Description("操作")]
        public EMessageOperation Operation { get; set; }
    }
}
