using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;
using System.Net;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// FTP接続情報取得応答コマンドデータクラス
    /// </summary>
    [Description("FTP接続情報取得応答")]
    public class IxCmdFtpGetRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 259;

        /// <summary>
        /// FTPユーザー名
        /// </summary>
        [CmdParamFixedStringBase64(44)]
        [CmdParamSecret(CmdParamSecretAttribute.EOutputMethod.Replace)]
        [Description("FTPユーザー名")]
        public string FtpUserName { get; set; } = string.Empty;

        /// <summary>
        /// FTPパスワード
        /// </summary>
        [CmdParamFixedStringBase64(44)]
        [CmdParamSecret(CmdParamSecretAttribute.EOutputMethod.Replace)]
        [Description("FTPパスワード")]
        public string FtpPassword { get; set; } = string.Empty;

        /// <summary>
        /// IPアドレス
        /// </summary>
        [IxCmdParamIpAddress()]
        [Description("IPアドレス")]
        public IPAddress IpAddress { get; set; } = IPAddress.None;
    }
}
