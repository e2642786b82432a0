/*
 * Fetches restore files from a terminal by handing each transfer to FTPCommon.DownloadFileFTP, and
 * confirms each sound file to the terminal with a completion notice sent through NetworkCommon.
 */
using SupportTool.ConfigFiles;
using System.Collections.Generic;
using System.IO;

namespace SupportTool.Transmissions
{
    /// <summary>
    /// 端末からの復元用のファイル取得
    /// </summary>
    public static class FileTransferForRestore
    {
        /// <summary>端末のファイルを1つ取得する</summary>
        public static bool DownloadFile(NetworkCommon network, FTPCommon ftp, string remotePath, string localPath, string termNo, string deviceKeyName,
            string adminId, string adminPassword, ref string status, ref string detail, ref string errorCode, string ipAddress, bool isNewixOrAfter,
            ref short transferCount, IXFileTransfer.FileKind fileKind)
        {
            return ftp.DownloadFileFTP(remotePath, localPath, termNo, deviceKeyName, adminId, adminPassword, ref status, ref detail, ref errorCode,
                ipAddress, false, ref transferCount, fileKind);
        }

        /// <summary>
        /// 設定ファイルをtemplateFilePathへ、サウンドリストのファイルを systemDirectory\Sound\端末番号 へ取得する(各ファイルの後に完了通知)
        /// </summary>
        public static bool Download(NetworkCommon network, FTPCommon ftp, string deviceKeyName, string remotePathSetting, string templateFilePath,
            List<SoundList> soundList, string termNo, string ipVersion, string adminId, string adminPassword, string systemDirectory, string ipAddress,
            string firmVersion, bool isNewixOrAfter)
        {
            // The status, detail and error strings and the transfer counter are shared by every
            // download below, so each call overwrites the previous status and the counter
            // accumulates.
            string s1 = string.Empty, s2 = string.Empty, s3 = string.Empty;
            short count = 0;
            if (!ftp.DownloadFileFTP(remotePathSetting, templateFilePath, termNo, deviceKeyName, adminId, adminPassword, ref s1, ref s2, ref s3, ipAddress, false, ref count))
            {
                return false;
            }
            string soundDirectory = Path.Combine(systemDirectory, "Sound", termNo);
            foreach (var sound in soundList)
            {
                // Created inside the loop, so an empty sound list creates no Sound directory.
                Directory.CreateDirectory(soundDirectory);
                string[] recv = null;
                // Only the file-name part of the terminal path is kept locally; e.g. a terminal
                // file chime.wav is saved as Sound\termNo\chime.wav under systemDirectory.
                bool ok = ftp.DownloadFileFTP(sound.m_fname, Path.Combine(soundDirectory, Path.GetFileName(sound.m_fname)), termNo, deviceKeyName, adminId, adminPassword,
                    ref s1, ref s2, ref s3, ipAddress, false, ref count);
                // The completion notice is sent even after a failed download. The method stops at
                // the first sound whose download or notice failed and leaves the earlier files in
                // place.
                if (!network.IsSendRecieveTcpMsgRetry(ipAddress, network.CreateSettingDlFixMsg(termNo, sound.m_fname, adminId, adminPassword), TransConst.MessageType.SettingDownloadFix, "010C", ref recv) || !ok)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
