using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 設定取得応答コマンドデータクラス
    /// </summary>
    [Description("設定取得応答")]
    public class IxCmdSettingDownloadRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 267;

        /// <summary>
        /// 設定ファイル名
        /// </summary>
        [CmdParamFixedString(64)]
        [Description("設定ファイル名")]
        public string FileName { get; set; } = string.Empty;
    }
}
