using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// FTP接続情報取得要求コマンドデータクラス
    /// </summary>
    [Description("FTP接続情報取得要求")]
    public class IxCmdFtpGetReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 3;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_FTPGET";
    }
}
