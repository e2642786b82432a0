using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// メッセージ操作応答コマンドデータクラス
    /// </summary>
    [Description("メッセージ操作応答")]
    public class IxCmdMessageOperationRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 306;

        /// <summary>
        /// 操作
        /// </summary>
        [CmdParamEnum(1)]
        [Description("操作")]
        public EMessageOperation Operation { get; set; }

        /// <summary>
        /// 操作結果
        /// </summary>
        [CmdParamEnum(1)]
        [Description("操作結果")]
        public EMessageOperationResult OperationResult { get; set; }
    }
}
