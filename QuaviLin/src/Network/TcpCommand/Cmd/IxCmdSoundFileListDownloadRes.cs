using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// サウンドファイルリスト取得応答コマンドデータクラス
    /// </summary>
    [Description("サウンドファイルリスト取得応答")]
    public class IxCmdSoundFileListDownloadRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 281;

        /// <summary>
        /// サウンドファイルリスト名
        /// </summary>
        [CmdParamFixedString(64)]
        [Description("サウンドファイルリスト名")]
        public string FileName { get; set; } = string.Empty;
    }
}
