using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// ログ取得応答コマンドデータクラス
    /// </summary>
    [Description("ログ取得応答")]
    public class IxCmdLogGetRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 261;

        /// <summary>
        /// ログファイル名
        /// </summary>
        [CmdParamFixedString(64)]
        [Description("ログファイル名")]
        public string FileName { get; set; } = string.Empty;
    }
}
