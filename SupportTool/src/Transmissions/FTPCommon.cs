/*
 * Moves files to and from a terminal over SFTP, using the user, password and host the terminal
 * returns to an FTP connection-info request sent through NetworkCommon. Each public transfer opens
 * a fresh session through _Connect, keeps it in m_Sftp, and closes it in its finally block. One
 * instance therefore holds at most one session, and a new connect first disposes any earlier one.
 */
using DravoDex.Net.Application;
using Renci.SshNet;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace SupportTool.Transmissions
{
    /// <summary>
    /// 端末とのファイル転送。FTP接続情報取得要求で受けたユーザー・パスワード・アドレスで、ファイル転送ポートへSFTP接続する
    /// </summary>
    public class FTPCommon
    {
        /// <summary>転送中のセッション</summary>
        private SftpClient m_Sftp;

        /// <summary>
        /// 端末のファイルをlocalPathへ取得する。id/passwordがnullの時は端末の通信用ID/パスワード。
        /// 失敗時は status に段階、detail に例外を入れる
        /// </summary>
        public bool DownloadFileFTP(string remoteFile, string localPath, string termNo, string deviceCode, string id, string password,
            ref string status, ref string detail, ref string errorCode, string ipAddress, bool retry, ref short transferCount,
            IXFileTransfer.FileKind fileKind = IXFileTransfer.FileKind.None)
        {
            // The credential reply arrives as [1] Base64 user, [2] Base64 password and [3] host. A
            // failed or unsuccessful exchange returns before any local file is touched.
            string[] recv = null;
            var network = new NetworkCommon();
            if (!network.IsSendRecieveTcpMsgRetry(ipAddress, network.CreateFtpGetMsg(termNo, id, password), TransConst.MessageType.FtpGet, "0103", ref recv))
            {
                status = "FtpGet";
                return false;
            }
            try
            {
                // The local file is created or truncated before connecting, so a failed connection
                // or transfer leaves an empty or partial file at localPath.
                using (var file = File.Create(localPath))
                {
                    _Connect(recv[3], SSCommon.Base64Decode(recv[1]), SSCommon.Base64Decode(recv[2])).DownloadFile(remoteFile.Replace("\0", ""), file);
                }
                // Only completed downloads are counted; callers that pass the same counter through
                // several calls get a running total.
                transferCount++;
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, $"TermNo[{termNo}] Download[{remoteFile}] Kind[{fileKind}]");
                status = "Transfer";
                detail = ex.Message;
                return false;
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// localDirectoryのファイルを端末(host)のユーザーのフォルダへ送る。gzipの時は圧縮して".gz"を付ける
        /// </summary>
        public bool UploadFilesFTP(string localDirectory, string[] fileNames, string termNo, string user, string password, string host, bool gzip, IXFileTransfer.FileKind fileKind)
        {
            try
            {
                var sftp = _Connect(host, user, password);
                // Null or empty names are skipped. The first file that fails stops the loop, and
                // files already sent stay on the terminal.
                foreach (var name in fileNames.Where(x => !string.IsNullOrEmpty(x)))
                {
                    var bytes = File.ReadAllBytes(Path.Combine(localDirectory, name));
                    if (gzip)
                    {
                        var ms = new MemoryStream();
                        // leaveOpen keeps the MemoryStream after the GZipStream is disposed, and
                        // that dispose must come before ToArray because it writes the final
                        // compressed block; e.g. report.csv is sent as report.csv.gz.
                        using (var gz = new GZipStream(ms, CompressionMode.Compress, true))
                        {
                            gz.Write(bytes, 0, bytes.Length);
                        }
                        bytes = ms.ToArray();
                    }
                    sftp.UploadFile(new MemoryStream(bytes), name + (gzip ? ".gz" : string.Empty), true);
                }
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, $"TermNo[{termNo}] Upload Kind[{fileKind}]");
                return false;
            }
            finally
            {
                close();
            }
        }

        /// <summary>セッションを閉じる</summary>
        public void close()
        {
            // Can be called repeatedly; after the first call m_Sftp is null and nothing further
            // happens.
            m_Sftp?.Dispose();
            m_Sftp = null;
        }

        /// <summary>接続する(前のセッションは閉じる)</summary>
        private SftpClient _Connect(string host, string user, string password)
        {
            close();
            var sftp = new SftpClient(host.Replace("\0", ""), MainDataList.SupportData.iTCPFileTransferPortNumber, user, password);
            if (MainDataList.SupportData.iGetWaitFtpConnectionTime > 0)
            {
                // A non-positive configured wait leaves the library's default connection timeout
                // in place.
                sftp.ConnectionInfo.Timeout = TimeSpan.FromMilliseconds(MainDataList.SupportData.iGetWaitFtpConnectionTime);
            }
            // Stored before Connect, so a Connect that throws still leaves the client for close()
            // in the caller's finally block to dispose.
            m_Sftp = sftp;
            sftp.Connect();
            return sftp;
        }
    }
}
