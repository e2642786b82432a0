using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// CSR作成応答コマンドデータクラス
    /// </summary>
    [Description("CSR作成応答")]
    public class IxCmdCsrCreateRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 288;

        /// <summary>
        /// CSRファイル名
        /// </summary>
        [CmdParamFixedString(64)]
        [Description("CSRファイル名")]
        public string FileName { get; set; } = string.Empty;
    }
}
