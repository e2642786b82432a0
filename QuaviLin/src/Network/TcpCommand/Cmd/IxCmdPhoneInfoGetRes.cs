using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 電話機情報取得応答コマンドデータクラス
    /// </summary>
    [Description("電話機情報取得応答")]
    public class IxCmdPhoneInfoGetRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 312;

        /// <summary>
        /// 電話機情報ファイル名
        /// </summary>
        [CmdParamFixedString(64)]
        [Description("電話機情報ファイル名")]
        public string JsonFileName { get; set; } = string.Empty;
    }
}
