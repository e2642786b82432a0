using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// メッセージ送信応答コマンドデータクラス
    /// </summary>
    [Description("メッセージ送信応答")]
    public class IxCmdMessageSendRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 304;

        /// <summary>
        /// 送信結果
        /// </summary>
        [CmdParamEnum(1)]
        [Description("送信結果")]
        public EMessageSendResult SendResult { get; set; }
    }
}
