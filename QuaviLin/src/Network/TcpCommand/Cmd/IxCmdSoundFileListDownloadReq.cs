using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// サウンドファイルリスト取得要求コマンドデータクラス
    /// </summary>
    [Description("サウンドファイルリスト取得要求")]
    public class IxCmdSoundFileListDownloadReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 25;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_SOUNDFILELIST_DOWNLOAD";
    }
}
