/*
 * Checks restored settings against the terminal and room rows in the database and against the
 * current terminal lists, and records each settings area that does not match. Every check builds a
 * display name from _ItemMark plus a tree-menu node text or a language string. It adds that name
 * to the shared m_InconsistencyMsgList only when it is not already there, so several checks can
 * flag the same area without duplicates. CheckMobile and CheckCallRestriction only report.
 * CheckAddressBook and CheckContactCallDoor also empty the affected settings in the
 * TerminalDataList passed by reference. Each method rethrows any exception; the last two write it
 * to the log first.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using QuaviLin;
using QuaviLin.Commons;
using static QuaviLin.Commons.SettingFile;
using QuaviLin.Entities.Setting;
using QuaviLin.SettingData;
using Entities = QuaviLin.Entities;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using DravoDex.Net.System.Data.Common;
using System.Data.Common;
using System.Data.SqlTypes;


namespace SupportTool.Dialogs
{
    public partial class SystemRestore : SizableDialogDisplay
    {
        /// <summary>
        /// Collects the room numbers that appear as call-report transfer destinations and have no
        /// terminal of kind IxgAsp in that room. Results are appended to the caller's list without
        /// duplicates, so repeated calls add to the same list.
        /// </summary>
        private void CheckMobile(List<M_TERM> dbTermList, IReadOnlyList<M_ROOM> dbRoomList, TerminalDataList TDataList, ref List<string> listUnregistMobileTermNo)
        {
            try
            {
                List<string> listCallReportRing = null;
                string strTermNo = string.Empty;

                // Days 0 to 6 are tried in turn, and a day missing from TransferWeeklySched is
                // skipped.
                for (int weekDay = 0; weekDay <= 6; weekDay++)
                {
                    if (TDataList.TransferWeeklySched.ContainsKey(weekDay))
                    {
                        foreach (int transferCondition in TDataList.TransferWeeklySched[weekDay].Keys)
                        {
                            // SubStringData returns the stored setting value as a list of items,
                            // which GetArrayItem reads below by position.
                            listCallReportRing = SSCommon.SubStringData(TDataList.TransferWeeklySched[weekDay][transferCondition]);

                            // Positions 2 through 11 are read as ten destination numbers: loop 0
                            // reads item 2 and loop 9 reads item 11. Position 12 is checked
                            // separately below.
                            for (int loop = 0; loop < 10; loop++)
                            {
                                strTermNo = SSCommon.GetArrayItem(listCallReportRing, 2 + loop, false);
                                // An empty result means an unused slot and adds nothing.
                                if (!string.IsNullOrEmpty(strTermNo))
                                {
                                    // A number that matches no room is ignored here. Only rooms
                                    // that exist but lack an IxgAsp terminal are collected.
                                    M_ROOM room = dbRoomList.FirstOrDefault(x => x.ROOM_NO_CD == strTermNo);
                                    // The room is collected only when no terminal in it has
                                    // TERM_KBN IxgAsp. Any returns false for a room with no
                                    // terminals at all, so such a room is collected too.
                                    if (room != null && (!dbTermList.Any(x => x.ROOM_ID == room.ROOM_ID && x.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp)))
                                    {
                                        if (!listUnregistMobileTermNo.Contains(strTermNo))
                                        {
                                            listUnregistMobileTermNo.Add(strTermNo);
                                        }
                                    }
                                }
                            }
                            // Item 12 gets the same room and IxgAsp test as the ten slots above,
                            // with the duplicate check folded into the same condition.
                            strTermNo = SSCommon.GetArrayItem(listCallReportRing, 12, false);
                            if (!string.IsNullOrEmpty(strTermNo))
                            {
                                M_ROOM room = dbRoomList.FirstOrDefault(x => x.ROOM_NO_CD == strTermNo);
                                if (room != null && (!dbTermList.Any(x=>x.ROOM_ID == room.ROOM_ID && x.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp)) 
                                    && (! dbTermList.Any(x => x.ROOM_ID == room.ROOM_ID && x.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp))
                                    && !listUnregistMobileTermNo.Contains(strTermNo))
                                {
                                    listUnregistMobileTermNo.Add(strTermNo);
                                }
                            }
                        }
                    }
                }

                // The individual schedules get the same checks on slots 2 to 11 and slot 12, keyed
                // by string day kinds instead of weekday numbers.
                foreach (string dayKind in TDataList.TransferIndividualSched.Keys)
                {
                    foreach (int transferCondition in TDataList.TransferIndividualSched[dayKind].Keys)
                    {
                        listCallReportRing = SSCommon.SubStringData(TDataList.TransferIndividualSched[dayKind][transferCondition]);
                        for (int loop = 0; loop < 10; loop++)
                        {
                            strTermNo = SSCommon.GetArrayItem(listCallReportRing, 2 + loop, false);
                            if (!string.IsNullOrEmpty(strTermNo))
                            {
                                M_ROOM room = dbRoomList.FirstOrDefault(x => x.ROOM_NO_CD == strTermNo);
                                if (room != null && (!dbTermList.Any(x => x.ROOM_ID == room.ROOM_ID && x.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp)))
                                {
                                    if (!listUnregistMobileTermNo.Contains(strTermNo))
                                    {
                                        listUnregistMobileTermNo.Add(strTermNo);
                                    }
                                }
                            }
                        }
                        strTermNo = SSCommon.GetArrayItem(listCallReportRing, 12, false);
                        if (!string.IsNullOrEmpty(strTermNo))
                        {
                            M_ROOM room = dbRoomList.FirstOrDefault(x => x.ROOM_NO_CD == strTermNo);
                            if (room != null && (!dbTermList.Any(x => x.ROOM_ID == room.ROOM_ID && x.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp)))
                            {
                                if (!listUnregistMobileTermNo.Contains(strTermNo))
                                {
                                    listUnregistMobileTermNo.Add(strTermNo);
                                }
                            }
                        }
                    }
                }
                // The count covers the whole list, including numbers added by earlier calls. A
                // list that is non-empty on entry therefore flags the call-report transfer area
                // even when this call finds nothing new.
                if (listUnregistMobileTermNo.Count > 0)
                {
                    string dispName = _ItemMark +
                                      MainDataList.TreeMenuNodes["TS_CALL_REPORT_TRANSFER"].NodeText;
                    if (!m_InconsistencyMsgList.Contains(dispName))
                    {
                        m_InconsistencyMsgList.Add(dispName);
                    }
                }
            }
            catch (System.Exception)
            {
                // The exception is rethrown with its stack trace unchanged; unlike the
                // address-book and contact checks, nothing is logged here.
                throw;
            }
        }

        /// <summary>
        /// Compares the call-restriction weekly schedule of one terminal with its stored
        /// restriction rows. The area is reported once if any entry fails a check, and the schedule
        /// itself is left unchanged.
        /// </summary>
        private void CheckCallRestriction(IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, List<M_TERM> dbTermList, SQLiteConnection sqlConn, string termNo, Dictionary<int, Dictionary<int, string>> CallRestrictionWeeklySched)
        {
            var isInconsistency = false;
            try
            {
                // First throws when no terminal has this number, and the catch below passes that
                // exception on.
                var dbTerm = dbTermList.First(x => x.TERM_NO_CD == termNo);

                // The terminal's welcome-wallpaper images are loaded once, so each call room's
                // FileName can be matched against them.
                var imageFilesInfo = DbImageFiles.ImagesGet(sqlConn, dbTerm.TERM_ID, IxgConsts.EImageFileType.WelcomeWallpaper, false).ToArray();

                // Header rows are fetched by terminal id, and their RESTRICTION_ID values are
                // joined into the IN list below. For example, ids 4 and 9 give "RESTRICTION_ID IN
                // (4,9)".
                var dbSgCallRestrictionList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SG_CALL_RESTRICTION>(
                    sqlConn, $"{nameof(dbTerm.TERM_ID)}={dbTerm.TERM_ID}");

                var dbSgCallRestrictionDetList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SG_CALL_RESTRICTION_DET>(
                    sqlConn,
                    $"{nameof(T_SG_CALL_RESTRICTION_DET.RESTRICTION_ID)} IN ({string.Join(",", dbSgCallRestrictionList.Select(x => x.RESTRICTION_ID).ToArray())})"
                );

                for (int dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
                {
                    if (CallRestrictionWeeklySched.ContainsKey(dayOfWeek))
                    {
                        foreach (int entryNo in CallRestrictionWeeklySched[dayOfWeek].Keys)
                        {
                            // Each entry's setting string is turned into an
                            // SG_CALL_RESTRICTION_WEEKLY_SCHED that holds its call-room list.
                            SG_CALL_RESTRICTION_WEEKLY_SCHED data = SettingFile.SettingValueToData<SG_CALL_RESTRICTION_WEEKLY_SCHED>(CallRestrictionWeeklySched[dayOfWeek][entryNo]);

                            // The day number and entry number must match DAY_KBN and RANGE_KBN of
                            // a stored row. Without such a row there is nothing to check the rooms
                            // against, so the entry is marked and skipped.
                            T_SG_CALL_RESTRICTION dbSgCallRestriction = dbSgCallRestrictionList.FirstOrDefault(x => x.DAY_KBN == dayOfWeek && x.RANGE_KBN == entryNo);

                            if (dbSgCallRestriction == null)
                            {
                                isInconsistency = true;
                                continue;
                            }

                            // Rooms missing either TouNo or RoomNo are left out of the check.
                            foreach (var dbCallRoom in data.CallRoomList.Where(x => !string.IsNullOrEmpty(x.TouNo) && !string.IsNullOrEmpty(x.RoomNo)))
                            {
                                // Each failed step marks the inconsistency and moves on to the
                                // next room, so the later steps for that room are skipped. One
                                // failure is enough to flag the area.
                                M_TOU tou = dbTouList.FirstOrDefault(x => x.TOU_NO_CD == dbCallRoom.TouNo);
                                if (tou == null)
                                {
                                    isInconsistency = true;
                                    continue;
                                }
                                // The room is looked up only within that M_TOU row, so a room
                                // number is accepted only under its own TouNo.
                                M_ROOM room = dbRoomList.FirstOrDefault(x => x.TOU_ID == tou.TOU_ID && x.ROOM_NO_CD == dbCallRoom.RoomNo);
                                if (room == null)
                                {
                                    isInconsistency = true;
                                    continue;
                                }
                                // A file name is optional. When set, it must equal the
                                // ImageFileNameForTransfer of one of the loaded images.
                                if (!string.IsNullOrEmpty(dbCallRoom.FileName) &&
                                    imageFilesInfo.FirstOrDefault(x => x.ImageFileNameForTransfer == dbCallRoom.FileName) == null)
                                {
                                    isInconsistency = true;
                                    continue;
                                }

                                // A detail row must link this restriction to the resolved room;
                                // otherwise the stored data does not cover the scheduled room.
                                if (!dbSgCallRestrictionDetList.Any(x => x.RESTRICTION_ID == dbSgCallRestriction.RESTRICTION_ID && x.ROOM_ID == room.ROOM_ID))
                                {
                                    isInconsistency = true;
                                }
                            }
                        }
                    }
                }
                // The flag holds the result of all days and entries, so the message is added at
                // most once per call.
                if (isInconsistency)
                {
                    string dispName = _ItemMark + SSConstLanguage.LanguageData.Get("RESTORE_SG_LIST_CALL_RESTRICTION");
                    if (!m_InconsistencyMsgList.Contains(dispName))
                    {
                        m_InconsistencyMsgList.Add(dispName);
                    }
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Clears the address book and the settings reset with it when the book names a terminal
        /// found in neither TerminalBaseList nor IPTerminalList. It then lists every affected area.
        /// </summary>
        private void CheckAddressBook(SQLiteConnection SqlConn, ref TerminalDataList TDataList, TerminalBaseDataList TBDataList)
        {
            try
            {
                string dispName = string.Empty;

                // AddressBook整合性チェック
                foreach (string strTerminalNo in TDataList.AddressBook.Keys)
                {
                    // A cancel request stops the scan. Settings are cleared only if an unknown
                    // terminal was reached before the request.
                    if (SSCommon.g_isProcessCancel)
                    {
                        break;
                    }

                    // An empty key ends the whole scan rather than skipping to the next key.
                    if (string.IsNullOrEmpty(strTerminalNo)) break;
                    // 一度でも存在しない端末が登録されていればレストアしない
                    if (!MainDataList.TerminalBaseList.ContainsKey(strTerminalNo) &&
                        !MainDataList.IPTerminalList.ContainsKey(strTerminalNo))
                    {
                        // レストア対象データ一時退避
                        List<string> addreeBookList = TDataList.AddressBook.Keys.ToList();
                        // TERMINALが介するので退避必須
                        string MyBdID = SSCommon.TBDataListRead(TBDataList, "BI_NODE_NO");
                        // ==============
                        // ADDRESS_BOOK
                        // ==============
                        // データの初期化のみ
                        TDataList.AddressBook = new Dictionary<string, List<string>>();
                        // TERMINAL
                        TDataList.AllPagingDst = new List<string>();
                        // The all-paging destination key depends on the device type: KeyName
                        // "IX-MV" clears CA_ALL_PAGING_DST, and any other type clears
                        // PA_ALL_PAGING_DST.
                        SSCommon.TDataListWrite(ref TDataList, MainDataList.DeviceTypes[SSCommon.TBDataListRead(TBDataList, "BI_DEVICE_TYPE")].KeyName == "IX-MV" ? "CA_ALL_PAGING_DST" : "PA_ALL_PAGING_DST", string.Empty);
                        TDataList.AllPagingSelect = new List<string>();
                        // PA_ALL_PAGING_SELECT is cleared for every device type.
                        SSCommon.TDataListWrite(ref TDataList, "PA_ALL_PAGING_SELECT", string.Empty);
                        // These settings are replaced with empty collections together with the
                        // address book, before the saved key list is passed to UnregistTerminal.
                        TDataList.UnlockSet = new Dictionary<string, string>();
                        TDataList.ContactCallSound = new Dictionary<string, string>();
                        TDataList.ContactCallSound_Ver2 = new Dictionary<string, string>();
                        TDataList.CallTone = new Dictionary<string, string>();
                        TDataList.CallTone_Ver2 = new Dictionary<string, string>();
                        TDataList.RingToneKind = new Dictionary<string, string>();
                        TDataList.CallGroupU = new Dictionary<string, List<string>>();
                        TDataList.CallGroupM = new Dictionary<string, List<string>>();
                        TDataList.CallGroupMode = new Dictionary<string, string>();
                        // 全て登録解除
                        SSCommon.UnregistTerminal(SqlConn, ref TDataList, MyBdID, addreeBookList, false);

                        // Each area touched by the reset is listed, whether or not it held data
                        // before.
                        dispName = _ItemMark + SSConstLanguage.LanguageData.SiLblAddBookBtnInterphoneList;
                        if (!m_InconsistencyMsgList.Contains(dispName))
                        {
                            m_InconsistencyMsgList.Add(dispName);
                        }

                        dispName = _ItemMark + MainDataList.TreeMenuNodes["CA_AUTO_ANSWER"].NodeText;
                        if (!m_InconsistencyMsgList.Contains(dispName))
                        {
                            m_InconsistencyMsgList.Add(dispName);
                        }

                        // 全館代表指定
                        dispName = _ItemMark + MainDataList.TreeMenuNodes["PA_ALL_PAGING_DST"].NodeText;
                        if (!m_InconsistencyMsgList.Contains(dispName))
                        {
                            m_InconsistencyMsgList.Add(dispName);
                        }

                        // 解除音設定
                        dispName = _ItemMark + MainDataList.TreeMenuNodes["FU_UNLOCK_SOUND"].NodeText;
                        if (!m_InconsistencyMsgList.Contains(dispName))
                        {
                            m_InconsistencyMsgList.Add(dispName);
                        }

                        dispName = _ItemMark + MainDataList.TreeMenuNodes["SI_CALL_GROUP_INFO"].NodeText;
                        if (!m_InconsistencyMsgList.Contains(dispName))
                        {
                            m_InconsistencyMsgList.Add(dispName);
                        }
                        // 不在転送
                        dispName = _ItemMark + MainDataList.TreeMenuNodes["TS_ABSENCE_TRANSFER"].NodeText;
                        if (!m_InconsistencyMsgList.Contains(dispName))
                        {
                            m_InconsistencyMsgList.Add(dispName);
                        }
                        // 時間外転送
                        dispName = _ItemMark + MainDataList.TreeMenuNodes["TS_DELAY_TRANSFER"].NodeText;
                        if (!m_InconsistencyMsgList.Contains(dispName))
                        {
                            m_InconsistencyMsgList.Add(dispName);
                        }
                        // 着信通報転送
                        dispName = _ItemMark + MainDataList.TreeMenuNodes["TS_CALL_REPORT_TRANSFER"].NodeText;
                        if (!m_InconsistencyMsgList.Contains(dispName))
                        {
                            m_InconsistencyMsgList.Add(dispName);
                        }
                        // 【DS】スピード・ダイヤルのモニター方法
                        dispName = _ItemMark + MainDataList.TreeMenuNodes["DS_SPEEDDIAL_BTN_1_MODE"].NodeText;
                        if (!m_InconsistencyMsgList.Contains(dispName))
                        {
                            m_InconsistencyMsgList.Add(dispName);
                        }
                        // 【DS】モニター可能時間
                        dispName = _ItemMark + MainDataList.TreeMenuNodes["DS_MAX_MONITOR_TIME"].NodeText;
                        if (!m_InconsistencyMsgList.Contains(dispName))
                        {
                            m_InconsistencyMsgList.Add(dispName);
                        }
                        // One unknown terminal is enough. The scan ends here, so no further keys
                        // of the replaced book are examined.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The method name is taken by reflection for the log line, and the exception is
                // then rethrown.
                SSCommon.WriteLog("Exception::SystemRestore::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// Empties the door contact-group settings when any entry fails CheckContactGroupTermNo,
        /// and lists that area.
        /// </summary>
        private void CheckContactCallDoor(ref TerminalDataList TDataList, TerminalBaseDataList TBDataList)
        {
            try
            {
                // The device type is read straight from TerminalData, so a missing BI_DEVICE_TYPE
                // key throws and is logged below.
                string strDeviceType = TBDataList.TerminalData["BI_DEVICE_TYPE"];
                // Only device types whose ItemFlag is "0" are checked. Any other type keeps
                // ContactCallDoor_NewIX2 as it is.
                if (MainDataList.DeviceTypes[strDeviceType].ItemFlag.Equals("0"))
                {
                    foreach (string strEntryID in TDataList.ContactCallDoor_NewIX2.Keys)
                    {
                        // CheckContactGroupTermNo receives the entry key, and the first false
                        // result decides the outcome.
                        if (!CheckContactGroupTermNo(strEntryID))
                        {
                            // iX2の時は、1つでも存在しない端末がいれば復元しない
                            TDataList.ContactCallDoor_NewIX2 = new Dictionary<string, List<string>>();
                            string dispName = _ItemMark + MainDataList.TreeMenuNodes["CA_DP_CONTACT_GROUP01_VER3"].NodeText;
                            if (!m_InconsistencyMsgList.Contains(dispName))
                            {
                                m_InconsistencyMsgList.Add(dispName);
                            }
                            // Returning right after the replacement means the loop never goes back
                            // to the enumerator of the replaced dictionary.
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Same logging as the address-book check: method name by reflection, then rethrow.
                SSCommon.WriteLog("Exception::SystemRestore::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }
    }
}
