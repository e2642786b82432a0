using SupportTool.Commons;
using SupportTool.Transmissions;
using static SupportTool.Transmissions.TransConst;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// Ｉｘ端末への要求コマンドを提供する静的クラス
    /// </summary>
    public static class IxCommand
    {
        #region インナークラス

        /// <summary>
        /// FTP 接続情報を表すクラス
        /// </summary>
        public class FtpConnectionInfo
        {
            #region プロパティ

            /// <summary>ホスト</summary>
            public string Host { get; }

            /// <summary>IP アドレス</summary>
            public string IpAddress { get; }

            /// <summary>端末機器番号</summary>
            public string TermNo { get; }

            /// <summary>ユーザー</summary>
            public string User { get; }

            /// <summary>パスワード</summary>
            public string Password { get; }

            #endregion プロパティ

            #region コンストラクター

            /// <summary>
            /// <see cref="FtpConnectionInfo"/> クラスの
            /// 新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="host">ホスト</param>
            /// <param name="ipAddress">IP アドレス</param>
            /// <param name="termNo">端末機器番号</param>
            /// <param name="user">ユーザー</param>
            /// <param name="password">パスワード</param>
            public FtpConnectionInfo(
                string host,
                string ipAddress,
                string termNo,
                string user,
                string password)
            {
                Host = host;
                IpAddress = ipAddress;
                TermNo = termNo;
                User = user;
                Password = password;
            }

            #endregion コンストラクター
        }

        #endregion インナークラス

        /// <summary>
        /// 指定した情報を元に Ｉｘ端末に FTP 接続情報取得を要求し、
        /// 取得した FTP 接続情報を取得するメソッド
        /// </summary>
        /// <param name="ipAddress">Ｉｘ端末 IP アドレス</param>
        /// <param name="termNo">端末機器番号</param>
        /// <returns>ホスト, ユーザー名, パスワード</returns>
        public static FtpConnectionInfo FtpConnectionInfoGet(
            string ipAddress, string termNo) =>
            FtpConnectionInfoGet(ipAddress, termNo, null, null);

        /// <summary>
        /// 指定した情報を元に Ｉｘ端末に FTP 接続情報取得を要求し、
        /// 取得した FTP 接続情報を取得するメソッド
        /// </summary>
        /// <param name="ipAddress">Ｉｘ端末 IP アドレス</param>
        /// <param name="termNo">端末機器番号</param>
        /// <param name="adminId">管理者 ID</param>
        /// <param name="adminPassword">管理者パスワード</param>
        /// <returns>ホスト, ユーザー名, パスワード</returns>
        public static FtpConnectionInfo FtpConnectionInfoGet(
            string ipAddress, string termNo, string adminId, string adminPassword)
        {
            // A new NetworkCommon is created on every call, so no connection state carries over
            // between requests.
            SupportTool.Transmissions.NetworkCommon networkCommon = new SupportTool.Transmissions.NetworkCommon();

            // Starts empty so a failed exchange never leaves stale fields behind; it is read only
            // when the send succeeds.
            string[] strRecieveMessage = new string[] { };

            // Null admin credentials come from the two-argument overload and are passed unchanged
            // into the request message.
            if (networkCommon.IsSendRecieveTcpMsgRetry(
                ipAddress,
                networkCommon.CreateFtpGetMsg(termNo, adminId, adminPassword),
                MessageType.FtpGet,
                "0103",
                ref strRecieveMessage,
                null))
            {
                // The reply fields are not in property order: index 3 is the host, 1 the user and
                // 2 the password (both Base64), and index 0 is the command code.
                return new FtpConnectionInfo(
                    strRecieveMessage[3],
                    ipAddress,
                    termNo,
                    SSCommon.Base64Decode(strRecieveMessage[1]),
                    SSCommon.Base64Decode(strRecieveMessage[2]));
            }

            // Null means the station could not be asked or did not answer as expected, so callers
            // must check for it before connecting.
            return null;
        }
    }
}
