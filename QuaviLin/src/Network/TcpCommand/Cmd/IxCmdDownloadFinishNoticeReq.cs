using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// ダウンロード完了通知要求コマンドデータクラス
    /// </summary>
    [Description("ダウンロード完了通知")]
    public class IxCmdDownloadFinishNoticeReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 12;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_SETTING_DOWNLOAD_FIX";

        /// <summary>
        /// ダウンロード完了ファイル名
        /// </summary>
        [CmdParamFixedString(64)]
        [Description("ダウンロード完了ファイル名")]
        public string ImageFileName { get; set; } = string.Empty;
    }
}
