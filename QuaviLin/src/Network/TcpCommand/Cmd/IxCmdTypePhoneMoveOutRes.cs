using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 電話機退去応答コマンドデータクラス
    /// </summary>
    [Description("電話機退去応答")]
    public class IxCmdTypePhoneMoveOutRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 317;

        /// <summary>
        /// 退去結果
        /// </summary>
        [CmdParamEnum(1)]
        [Description("退去結果")]
        public ETypePhoneMoveOutStatus Status { get; set; }
    }
}
