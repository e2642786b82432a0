/*
 * Shared helpers for the support tool screens. They cover file replacement that clears read-only
 * attributes, date and time entry checks, running a firmware update on a terminal, uploading
 * setting, sound or image files to a terminal, and deciding which rooms a terminal may reach. Both
 * the firmware and upload paths go through _UploadFiles: it fetches FTP connection details over
 * TCP, uploads the files, and the caller then sends one TCP command per file.
 * AutomaticRegistration loads the terminal and room tables once in its constructor and answers
 * every later query from those dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using DravoDex.Net.System.Data.Common;
using DravoDex.Net.System.IO.FileSystem;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using QuaviLin.SettingData;
using static QuaviLin.IxgConsts;
using QuaviLin.Network.TcpCommand.Cmd;
using SupportTool.ConfigFiles;
using SupportTool.Transmissions;

namespace SupportTool.Commons
{
    /// <summary>
    /// 端末 (列) の編集レベル
    /// </summary>
    public enum EnmColAutoLevel
    {
        /// <summary>自動登録・編集可能</summary>
        Auto,
        /// <summary>操作不可</summary>
        uneditable,
    }

    /// <summary>
    /// 画面共通の処理
    /// </summary>
    public static class MethodCommon
    {
        /// <summary>一覧で選択済みを表す表示文字列</summary>
        public static string ADDRESSCREATE_SELECTED = string.Empty;

        #region ファイル操作
        /// <summary>空のファイルを作成する (既にあれば何もしない)</summary>
        public static void CreateFile(string strFilePath)
        {
            // The existence check keeps an existing file from being truncated. File.Create returns
            // an open stream, which is disposed at once so the new file is not left locked.
            if (!File.Exists(strFilePath))
            {
                File.Create(strFilePath).Dispose();
            }
        }

        /// <summary>ファイルがあれば削除する</summary>
        public static void DeleteFile(string strFilePath)
        {
            if (File.Exists(strFilePath))
            {
                // Setting the attributes to Normal first lets File.Delete succeed on a read-only
                // file. A missing file is silently ignored.
                File.SetAttributes(strFilePath, FileAttributes.Normal);
                File.Delete(strFilePath);
            }
        }

        /// <summary>ファイルをコピーする (コピー先があれば例外)</summary>
        public static void CopyFile(string strSrcPath, string strDstPath)
        {
            // File.Copy without the overwrite flag throws IOException when the destination already
            // exists.
            File.Copy(strSrcPath, strDstPath);
        }

        /// <summary>ファイルを上書きコピーする</summary>
        public static void OverwriteCopyFile(string strSrcPath, string strDstPath)
        {
            // Deleting first, with read-only cleared, lets the copy replace even a read-only
            // destination. If the copy then fails, the old destination is already gone.
            DeleteFile(strDstPath);
            File.Copy(strSrcPath, strDstPath);
        }

        /// <summary>ファイルを上書き移動する</summary>
        public static void OverwriteMoveFile(string strSrcPath, string strDstPath)
        {
            // The two-argument File.Move throws if the destination exists, so it is removed
            // beforehand.
            DeleteFile(strDstPath);
            File.Move(strSrcPath, strDstPath);
        }
        #endregion

        /// <summary>
        /// 日時入力チェック 年/月/日: 2000/1/1 ～ 2099/12/31, 時:分:秒: 0:0:0 ～ 23:59:59
        /// </summary>
        public static bool IsCheckDate(string strYear, string strMonth, string strDay, string strHour, string strMinute, string strSecond)
        {
            // Any part that is not an integer, including null or empty text, rejects the whole
            // input before any range is checked.
            if (!int.TryParse(strYear, out int year) || !int.TryParse(strMonth, out int month) || !int.TryParse(strDay, out int day)
                || !int.TryParse(strHour, out int hour) || !int.TryParse(strMinute, out int minute) || !int.TryParse(strSecond, out int second))
            {
                return false;
            }
            // Because && short-circuits, DaysInMonth is only reached with a year of 2000–2099 and
            // a month of 1–12, so it never gets an invalid month. For example, 2024/2/29 passes,
            // but 2023/2/29 fails because DaysInMonth(2023, 2) is 28.
            return year >= 2000 && year <= 2099 && month >= 1 && month <= 12 && day >= 1 && day <= DateTime.DaysInMonth(year, month)
                && hour >= 0 && hour <= 23 && minute >= 0 && minute <= 59 && second >= 0 && second <= 59;
        }

        #region ファームウェア
        /// <summary>
        /// ファームウェアファイルが指定され、存在するか。無ければ警告を表示する
        /// </summary>
        public static bool IsFirmwareFileCheck(string strType, string strFilePath)
        {
            // A null, empty or nonexistent path shows the warning with strType put in place of the
            // placeholder, then returns false.
            if (string.IsNullOrEmpty(strFilePath) || !File.Exists(strFilePath))
            {
                SSCommon.MessageWarning(MessageCommon.MsgWarFWVerUpNotExist.Replace("[ReplaceString]", strType));
                return false;
            }
            return true;
        }

        /// <summary>
        /// ファイル名にファームウェア名が含まれるか
        /// </summary>
        public static bool IsFirmwareFile(string strFilePath, string strFirmwareName)
        {
            // The match is a case-insensitive substring test on the file name only. For example,
            // "abc" matches "X_ABC_v2.bin". An empty firmware name never matches.
            return !string.IsNullOrEmpty(strFirmwareName)
                && Path.GetFileName(strFilePath).IndexOf(strFirmwareName, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// ファームウェアファイルを端末へ送り、F/W書換を実行して完了まで待つ
        /// </summary>
        public static bool IsFirmwareExec(string strTermNo, string strFilePath, string strIPadd)
        {
            // The file goes from its own directory over FTP, and then the update request is sent.
            // If either step fails, the method returns before any polling.
            if (!_UploadFiles(strTermNo, strIPadd, Path.GetDirectoryName(strFilePath), new[] { Path.GetFileName(strFilePath) })
                || !new NetworkCommon().TcpCmdSendAndReceiveRetry(out IxCmdFirmwareUpdateRes _, strTermNo, strIPadd, new IxCmdFirmwareUpdateReq()))
            {
                return false;
            }
            // The method polls at most 600 times with a one-second pause, so it waits roughly ten
            // minutes plus request time. Running out of polls returns false.
            for (int i = 0; i < 600; i++)
            {
                // A communication failure or the failure progress value ends the update as failed.
                // Any other value except complete means it is still in progress.
                if (!new NetworkCommon().TcpCmdSendAndReceiveRetry(out IxCmdFirmwareUpdateConfirmRes res, strTermNo, strIPadd, new IxCmdFirmwareUpdateConfirmReq { UpdateMode = EFirmwareUpdateMode.Execute })
                    || res.ProgressPercent == IxCmdFirmwareUpdateConfirmRes.PROGRESS_PERCENT_FAILURE)
                {
                    return false;
                }
                if (res.ProgressPercent == IxCmdFirmwareUpdateConfirmRes.PROGRESS_PERCENT_COMPLETE)
                {
                    return true;
                }
                System.Threading.Thread.Sleep(1000);
            }
            return false;
        }
        #endregion

        #region 端末へのアップロード
        /// <summary>
        /// 端末へファイルを送り設定更新を要求する(0:設定ファイル 1:サウンド 2:受付画像)。成功時は空文字、失敗時は一覧に出す状態
        /// </summary>
        public static string FileUploadOneBase(SQLiteConnection SqlConn, short nUploadKind, string strNo)
        {
            // strNo must be present in the terminal list, because its entry supplies the address
            // and stored settings.
            var tb = MainDataList.TerminalBaseList[strNo];
            string ip = tb.Ipv4AddressOrIpv6AddressOrHostNameGet();
            // Kind 1 reads from the Setting folder and the other kinds from Image, each in a
            // subfolder named by the terminal number.
            string dir = Path.Combine(SSCommon.g_LoadSystemDirectry, nUploadKind == 1 ? "Setting" : "Image", strNo);
            // Sound uploads take only .wav files, and a missing folder gives an empty list. Kinds
            // 0 and 2 replace this list below.
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, nUploadKind == 1 ? "*.wav" : "*").Select(Path.GetFileName).ToArray() : new string[0];
            if (nUploadKind == 0)
            {
                // The target path is read from the terminal's settings. Backslashes become the
                // platform separator so Path functions split it correctly.
                string path = SSCommon.TBDataListRead(tb, "LoadDirectory").Replace('\\', Path.DirectorySeparatorChar);
                // The setting file is written from the database before upload. If that fails, the
                // failure status is returned without contacting the terminal.
                if (!SSCommon.WriteSettingFile(SqlConn, strNo, false))
                {
                    return SSConstLanguage.LanguageData.StGridFailure;
                }
                dir = Path.GetDirectoryName(path);
                files = new[] { Path.GetFileName(path) };
            }
            else if (nUploadKind == 2)
            {
                // Image uploads rebuild the folder from the database instead of using whatever
                // files it already holds.
                files = _ImageFilesWrite(SqlConn, tb, strNo, dir);
            }
            // Any kind other than 0 or 1 maps to BodyEquipment.
            var type = nUploadKind == 0 ? EUpdateDataType.AllInfo : nUploadKind == 1 ? EUpdateDataType.RingTone : EUpdateDataType.BodyEquipment;
            // All stops at the first file whose update request fails. With an empty file list it
            // returns true once the upload step succeeds.
            bool ok = _UploadFiles(strNo, ip, dir, files) && files.All(x => new NetworkCommon().TcpCmdSendAndReceiveRetry(out IxCmdSettingUpdateRes _, strNo, ip,
                new IxCmdSettingUpdateReq { UpdateDataType = type, FileName = x }));
            // An empty string means success. Otherwise the localized failure text is returned for
            // display in the grid.
            return ok ? string.Empty : SSConstLanguage.LanguageData.StGridFailure;
        }

        /// <summary>端末の画像(DB)を転送名で dir へ書き出す。images.tar.gz を受ける機種へはその一つにまとめる</summary>
        private static string[] _ImageFilesWrite(SQLiteConnection SqlConn, TerminalBaseDataList tb, string strNo, string dir)
        {
            // First throws if no terminal row has this number.
            var term = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(SqlConn, "TERM_NO_CD=@termNo", null, null, new SQLiteParameter("@termNo", strNo)).First();
            if (Directory.Exists(dir))
            {
                // The folder is cleared and recreated so images left from an earlier export are
                // not sent.
                Directory.Delete(dir, true);
            }
            Directory.CreateDirectory(dir);
            // ToArray forces the writes to happen here. Select alone is lazy, so without it
            // nothing would be on disk before the archive step.
            var files = DbImageFiles.ImagesGet(SqlConn, term.TERM_ID, EImageFileType.All, true).Select(x =>
            {
                File.WriteAllBytes(Path.Combine(dir, x.ImageFileNameForTransfer), x.ImageData);
                return x.ImageFileNameForTransfer;
            }).ToArray();
            // The device type comes from the terminal's BI_DEVICE_TYPE setting. Types that cannot
            // take an archive get the individual file names.
            if (!Device.ImagesArchiveAvailable(Device.DeviceTypeNameToEnum(MainDataList.DeviceTypes[SSCommon.TBDataListRead(tb, "BI_DEVICE_TYPE")].KeyName)))
            {
                return files;
            }
            // The individual files stay in the folder, but only the archive name is returned, so
            // only the archive is uploaded and announced.
            Tar.CreateFromFiles(Path.Combine(dir, "images.tar.gz"), new Tar.Param { Compression = Tar.ECompression.Gzip }, files.Select(x => Path.Combine(dir, x)));
            return new[] { "images.tar.gz" };
        }

        /// <summary>FTP接続情報取得要求(失敗時は管理者ID/パスワードで再送)で得た接続先へファイルを送る</summary>
        private static bool _UploadFiles(string strNo, string ip, string dir, string[] files)
        {
            var network = new NetworkCommon();
            var tb = MainDataList.TerminalBaseList[strNo];
            string[] recv = null;
            // The first request sends no credentials. && binds tighter than ||, so the second
            // request is sent only when the first fails and SetAdminIdPw returns true.
            bool ok = network.IsSendRecieveTcpMsgRetry(ip, network.CreateFtpGetMsg(strNo, null, null), TransConst.MessageType.FtpGet, "0103", ref recv)
                || SSCommon.SetAdminIdPw(tb, strNo, ref recv)
                    && network.IsSendRecieveTcpMsgRetry(ip, network.CreateFtpGetMsg(strNo, null, null), TransConst.MessageType.FtpGet, "0103", ref recv);
            // Fields 1 and 2 of the reply are Base64-decoded, and field 3 is passed as is to the
            // FTP upload. The upload is skipped entirely if neither request succeeded.
            return ok && new FTPCommon().UploadFilesFTP(dir, files, strNo, SSCommon.Base64Decode(recv[1]), SSCommon.Base64Decode(recv[2]), recv[3], false, IXFileTransfer.FileKind.None);
        }
        #endregion

        /// <summary>
        /// 端末から呼出・自動登録できる部屋・端末の判定
        /// 同じ棟、またはどちらかが棟をまたいで設定できる部屋 (管理室) であれば可能
        /// </summary>
        public class AutomaticRegistration
        {
            /// <summary>
            /// Terminals keyed by terminal number, used to find a terminal's room.
            /// </summary>
            private readonly IReadOnlyDictionary<string, M_TERM> _termDic;
            private readonly Dictionary<long, M_ROOM> _roomDic;
            private readonly M_ROOM _room;

            /// <param name="sqlConn">DB接続</param>
            /// <param name="termNo">判定元の端末番号</param>
            /// <param name="termDic">端末一覧 KEY:端末番号 (省略時は DB から読む)</param>
            public AutomaticRegistration(SQLiteConnection sqlConn, string termNo, IReadOnlyDictionary<string, M_TERM> termDic = null)
            {
                // A supplied dictionary is used as is. Otherwise the whole terminal table is
                // loaded, and ToDictionary throws on a duplicate number.
                _termDic = termDic ?? NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn).ToDictionary(x => x.TERM_NO_CD);
                _roomDic = NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(sqlConn).ToDictionary(x => x.ROOM_ID);
                // If the source terminal or its room is unknown, _room stays null, and _CanReach
                // then allows every room.
                if (_termDic.TryGetValue(termNo, out var term))
                {
                    _roomDic.TryGetValue(term.ROOM_ID, out _room);
                }
            }

            private bool _CanReach(long touId, int roomKbn)
            {
                // A room is reachable when there is no source room, when it is in the same
                // building, or when either room's kind allows cross-building setting.
                return _room == null || _room.TOU_ID == touId
                    || Room.CanAutoSettingOtherBuildingTermRoom((ERoomKbn)_room.ROOM_KBN)
                    || Room.CanAutoSettingOtherBuildingTermRoom((ERoomKbn)roomKbn);
            }

            /// <summary>
            /// A null room is never reachable.
            /// </summary>
            private bool _CanReach(M_ROOM room) => room != null && _CanReach(room.TOU_ID, room.ROOM_KBN);

            /// <summary>対象端末の編集レベル。部屋に属さない端末は棟を問わない</summary>
            public EnmColAutoLevel JudgeColAutoLevel(string termNo)
            {
                // An unknown terminal is uneditable. A terminal whose ROOM_ID is not in the room
                // table counts as Auto.
                if (!_termDic.TryGetValue(termNo, out var target)) return EnmColAutoLevel.uneditable;
                if (!_roomDic.TryGetValue(target.ROOM_ID, out var room)) return EnmColAutoLevel.Auto;
                return _CanReach(room) ? EnmColAutoLevel.Auto : EnmColAutoLevel.uneditable;
            }

            /// <summary>部屋の電話を呼出できるか</summary>
            public bool CanCallPhoneRoom(M_ROOM room) => room != null && Room.CanUsePhoneRoom((ERoomKbn)room.ROOM_KBN) && _CanReach(room);

            /// <summary>部屋の携帯アプリを呼出できるか</summary>
            public bool CanCallMobileRoom(long roomId) => _roomDic.TryGetValue(roomId, out var room) && _CanReach(room);

            /// <summary>部屋の電話を自動登録できるか</summary>
            public bool CanAutoRegistCallPhoneRoom(M_ROOM room) => CanCallPhoneRoom(room);

            /// <summary>棟 touId の部屋の携帯アプリ親機のいずれかを自動登録できるか</summary>
            public bool CanAutoRegistCallMobileRoom(long touId, IEnumerable<M_TERM> aspTerms)
            {
                // Null entries are skipped, and an empty sequence gives false. A terminal with an
                // unknown room is judged as if it were in building touId with room kind 0.
                return aspTerms.Any(x => x != null
                    && (_roomDic.TryGetValue(x.ROOM_ID, out var room) ? _CanReach(room) : _CanReach(touId, 0)));
            }
        }
    }
}
