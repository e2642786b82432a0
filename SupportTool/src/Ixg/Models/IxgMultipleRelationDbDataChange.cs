/*
 * Removes saved settings of one terminal that point at rooms or terminals which can no longer be
 * reached, and marks the terminal's transfer settings as changed when every transfer target is
 * gone. Each entry point looks up the terminal by its number in the term list, builds a map from
 * terminal ID to its mobile-call room IDs, then runs a fixed series of per-setting checks. Each
 * check returns at once when the terminal is missing or its device kind cannot hold that setting.
 * Every check reads its rows through NorveviaDbEntityLight on the shared SQLite connection and
 * deletes the rows whose target room or terminal fails the test. Changes to the terminal data are
 * either written to the setting file at once or recorded in chgDataNodeList for the caller to
 * save.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.Ixg.ConfigFiles;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using SupportTool.ConfigFiles;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// マルチリレーチェックデータ変更クラス
    /// </summary>
    public class IxgMultipleRelationDbDataChange
    {
        /// <summary>
        /// リレーチェックデータ変更
        /// </summary>
        public static void RelationDelete(SQLiteConnection sqlConn, string termNo, TerminalDataList tDataList,
            ref List<string> chgDataNodeList, List<M_TERM> termList, IReadOnlyList<T_MOBILE_CALL> mobileCallList, bool isSaveNewIxData = true)
        {
            // 内線移動設定チェック ⇒ 通常説明説明チェック
            var mobileCallDic =
                mobileCallList
                .GroupBy(x => x.TERM_ID)
                .ToDictionary(
                    k => k.Key,
                    v => v.Select(x => x.BOOK_ROOM_ID).ToList());
            // mobileCallDic maps each TERM_ID to the BOOK_ROOM_ID values of its mobile-call rows.
            // For example, rows (5,100), (5,101) and (7,100) give {5:[100,101], 7:[100]}. Grouping
            // first makes the keys unique, so ToDictionary cannot meet a duplicate key. The map is
            // built once and shared by the later checks, which keep a row whose room is one of the
            // terminal's mobile-call rooms even when that room is not in the address book. The
            // checks run one after another on the same connection and share this map.
            CallSendDelete(sqlConn, termNo, tDataList, termList, mobileCallDic);

            // 転送設定（不在時転送）
            AbsenceTransferCheck(sqlConn, termNo, tDataList, termList, ref chgDataNodeList, isSaveNewIxData);

            // 転送設定（呼び出し間隔時間転送）
            DelayTransferCheck(sqlConn, termNo, tDataList, termList, ref chgDataNodeList, isSaveNewIxData);

            // 内線移動設定ボタン設定チェック ⇒ 通常説明説明チェック
            SpeedDialBtnDelete(sqlConn, termNo, tDataList, termList, mobileCallDic, ref chgDataNodeList, isSaveNewIxData);

            // クイック選択チェック
            QuickSelectionDelete(sqlConn, termNo, tDataList, termList, mobileCallDic);

            // 応答メッセージ設定チェック
            ReceptionCallDelete(sqlConn, termNo, tDataList, termList, mobileCallDic);

            // 受命者応答通知設定チェック
            ReceptionModeNotificationDelete(sqlConn, termNo, tDataList, termList);

            // 内線移動制限チェック
            SgCallRestrictionDetDelete(sqlConn, termNo, tDataList, termList, mobileCallDic);

            // 入出力制御設定
            AutomaticOpenContactOutputDelete(sqlConn, termNo, tDataList, termList);
        }

        /// <summary>
        /// リレーチェックデータ変更　異常リレーチェック用
        /// </summary>
        public static void RelationDelete_LeftoverTerm(SQLiteConnection sqlConn, string termNo, TerminalDataList tDataList,
            ref List<string> chgDataNodeList, List<M_TERM> termList, IReadOnlyList<T_MOBILE_CALL> mobileCallList, bool isSaveNewIxData = true)
        {
            // Runs the full set of checks for the terminal's own rows first. The two extra checks
            // then look from the other side: rows that name this terminal as the open or
            // notification target but belong to other rooms.
            RelationDelete(sqlConn, termNo, tDataList, ref chgDataNodeList, termList, mobileCallList, isSaveNewIxData);

            // (入出力制御設定-オープン制御設定)課題のため削除
            AutomaticOpenDelete_BasedOnOpenTermID(sqlConn, termNo, termList);

            // (応答者応答通知設定-通知先設定-応答者設定-アプリボタン制御)
            ReceptionModeNotificationDelete_BasedOnOpenTermID(sqlConn, termNo, termList);
        }

        /// <summary>
        /// SIP設定リレーチェックデータ変更
        /// </summary>
        public static void SipRelationDelete(SQLiteConnection SqlConn, string termNo, TerminalDataList tDataList,
            List<string> delTermNoList)
        {
            // This entry point loads the term list and mobile-call rows from the database itself
            // instead of taking them from the caller, so it sees the tables as they are when it is
            // called.
            var termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(SqlConn);
            var mobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(SqlConn);
            // This map is built the same way as in RelationDelete, from TERM_ID to the list of
            // BOOK_ROOM_ID values.
            var mobileCallDic =
                mobileCallList
                .GroupBy(x => x.TERM_ID)
                .ToDictionary(k => k.Key, v => v.Select(x => x.BOOK_ROOM_ID).ToList());

            // 階段設定⇒通常説明のため削除無し

            // 通話先設定
            TouPagingDelete(SqlConn, termNo, termList, delTermNoList);

            // ガードボタン設定
            GuardBtnDelete(SqlConn, termNo, termList, delTermNoList);

            // 応答メッセージ設定
            ReceptionCallDelete(SqlConn, termNo, tDataList, termList, mobileCallDic);

            // 受命者応答通知設定(ログオン/ログオフで対象無し)
        }

        /// <summary>
        /// スケジュールリレーチェックデータ変更
        /// </summary>
        public static void ScheduleRelationDelete(SQLiteConnection sqlConn, string termNo, TerminalDataList tDataList)
        {
            // Only the call-restriction details are checked here, with the term list and
            // mobile-call map read fresh from the database.
            var termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn);
            var mobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(sqlConn);
            var mobileCallDic =
                mobileCallList
                .GroupBy(x => x.TERM_ID)
                .ToDictionary(k => k.Key, v => v.Select(x => x.BOOK_ROOM_ID).ToList());

            // 時間帯設定
            SgCallRestrictionDetDelete(sqlConn, termNo, tDataList, termList, mobileCallDic);
        }

        //------------------------------- パラメータ設定画面のタブごとにリレーチェック -------------------------------

        /// <summary>
        /// 内線移動設定のリレーチェック
        /// </summary>
        private static void CallSendDelete(SQLiteConnection sqlConn, string termNo, TerminalDataList tDataList,
            List<M_TERM> termList, Dictionary<long, List<long>> mobileCallDic)
        {
            // Each check starts with this lookup. If the terminal number has no entry in the term
            // list, the check does nothing and returns.
            var currentTerm = termList.FirstOrDefault(x => x.TERM_NO_CD == termNo);
            if (currentTerm == null || currentTerm.TERM_KBN != (short)EDeviceKbn.RoomRouterKeyPanel)
            {
                return;
            }

            // The query selects only the call-send rows owned by this terminal, so every
            // checkRecord.TERM_ID below equals currentTerm.TERM_ID.
            var callSendList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_CALL_SEND>(sqlConn, $"{nameof(T_CALL_SEND.TERM_ID)}={currentTerm.TERM_ID}").ToList();
            if (callSendList.Any())
            {
                // 内線移動ボタン設定を設定可能なリストを作成
                var canCallTermRoomList =
                    termList
                    .Where(x =>
                            tDataList.AddressBook.ContainsKey(x.TERM_NO_CD)
                            &&
                            Device.CanCalledByRoomCallSend(Device.EnumToTypeName((EDeviceKbn)x.TERM_KBN))
                          )
                    .Select(x => x.ROOM_ID)
                    .ToList();

                // A row is kept when its CALL_ROOM_ID belongs to a terminal in the address book
                // whose device kind can be called by room call send, or when it is one of this
                // terminal's mobile-call rooms. Any other row is deleted one at a time.
                foreach (var checkRecord in callSendList)
                {
                    // アドレス帳に存在しない登録されている部屋は削除する
                    if (canCallTermRoomList.Contains(checkRecord.CALL_ROOM_ID))
                    { 
                        // The room is still reachable through the address book, so the row is
                        // kept.
                        continue; 
                    }

                    // 移動先のブロボだった場合は削除しない
                    if (mobileCallDic.ContainsKey(checkRecord.TERM_ID) && mobileCallDic[checkRecord.TERM_ID].Contains(checkRecord.CALL_ROOM_ID))
                    {
                              // The room is one of the terminal's mobile-call rooms, so the row is
                              // kept even though the address book does not list it.
                              continue;
                    }
                    // The row fails both tests and is removed at once on the shared connection.
                    NorveviaDbEntityLight.Delete(checkRecord, sqlConn);
                }
            }
        }

        /// <summary>
        /// 転送設定（不在時転送）のリレーチェック
        /// </summary>
        private static void AbsenceTransferCheck(SQLiteConnection sqlConn, string termNo, TerminalDataList tDataList,
            List<M_TERM> termList, ref List<string> chgDataNodeList, bool isSaveNewIxData)
        {
            // The check returns without changes when the terminal is unknown or its device kind
            // cannot use absence transfer.
            var currentTerm = termList.FirstOrDefault(x => x.TERM_NO_CD == termNo);
            if (currentTerm == null || !Device.CanAbsentTransfer(Device.EnumToTypeName((EDeviceKbn)currentTerm.TERM_KBN)))
            {
                return;
            }

            // Only rows whose TRANSFER_KBN is Manual or Navi are read. When at least one such row
            // exists, the whole block below is skipped and the transfer setting is left as it is.
            var termAbsenceTransList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_ABSENCE_TRANSFER>(sqlConn, $"{nameof(T_ABSENCE_TRANSFER.TERM_ID)}={currentTerm.TERM_ID} AND {nameof(T_ABSENCE_TRANSFER.TRANSFER_KBN)} IN('{(int)ETransferKbn.Manual}','{(int)ETransferKbn.Navi}')").ToList();
            if (!termAbsenceTransList.Any())
            {
                // 転送先ブロボをアドレス帳と突合せしてチェック
                for (int i = 1; i <= 10; i++)
                {
                    // The ten destination slots are read by key, with the slot number passed
                    // through SSCommon.ZeroFillFormat with width 2. For example, i = 3 gives the
                    // key for slot "03".
                    var cpNum = $"TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_{SSCommon.ZeroFillFormat(i, 2)}";
                    var absenceTermNo = SSCommon.TDataListRead(tDataList, cpNum);

                    // 不明な機器・リモート画面機器
                    if (termList.Any(x => x.TERM_NO_CD == absenceTermNo && x.TERM_KBN != (short)EDeviceKbn.Unknown))
                    {
                        return;
                    }
                }

                // 再転送先ブロボをアドレス帳と突合せしてチェック
                var absenceReTermNo = SSCommon.TDataListRead(tDataList, "TS_ABSENCE_TRANSFER_RE_TRANSFER");

                // 不明な機器・リモート画面機器
                if (termList.Any(x => x.TERM_NO_CD == absenceReTermNo && x.TERM_KBN != (short)EDeviceKbn.Unknown))
                {
                    // The re-transfer destination is tested the same way as the ten slots. If it
                    // still points at a terminal of known kind, the setting is kept.
                    return;
                }

                // アドレス帳と突合せして該当ブロボがすべて設定ツールで削除された場合
                SSCommon.TDataListWrite(ref tDataList, "TS_ABSENCE_TRANSFER", "2");
                // When isSaveNewIxData is true, the new TS_ABSENCE_TRANSFER value is written to
                // the setting file at once. Otherwise "TS" is added to chgDataNodeList, without
                // duplicates, so the caller can save the node later.
                if (isSaveNewIxData)
                {
                    // ConfigFileに保存
                    SSCommon.ReadWriteSettingFile(sqlConn, termNo, tDataList, null,
                        new List<string>() { "TS" }, new List<string>() { "TS_ABSENCE_TRANSFER" }, MainDataList.SupportData.bConfigFileOutput);
                }
                else
                {
                    // TDataに保存
                    if (!chgDataNodeList.Contains("TS"))
                    {
                        chgDataNodeList.Add("TS");
                    }
                }
            }
        }

        /// <summary>
        /// 転送設定（呼び出し間隔時間転送）のリレーチェック
        /// </summary>
        private static void DelayTransferCheck(SQLiteConnection sqlConn, string termNo, TerminalDataList tDataList,
            List<M_TERM> termList, ref List<string> chgDataNodeList, bool isSaveNewIxData)
        {
            // This check mirrors AbsenceTransferCheck but uses the delay-transfer table, the DELAY
            // keys and the CanDelayTransfer device test.
            var currentTerm = termList.FirstOrDefault(x => x.TERM_NO_CD == termNo);
            if (currentTerm == null || !Device.CanDelayTransfer(Device.EnumToTypeName((EDeviceKbn)currentTerm.TERM_KBN)))
            {
                return;
            }

            // Rows of kind Manual or Navi block the rest of the check, just as in the
            // absence-transfer check.
            var termDelayTransList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_DELAY_TRANSFER>(sqlConn, $"{nameof(T_DELAY_TRANSFER.TERM_ID)}={currentTerm.TERM_ID} AND {nameof(T_DELAY_TRANSFER.TRANSFER_KBN)} IN('{(int)ETransferKbn.Manual}','{(int)ETransferKbn.Navi}')").ToList();
            if (!termDelayTransList.Any())
            {
                // 転送先ブロボをアドレス帳と突合せしてチェック
                for (int i = 1; i <= 10; i++)
                {
                    // The same ten slots, 01 to 10, are read here under the delay-transfer key
                    // prefix.
                    var cpNum = $"TS_DELAY_TRANSFER_DST_NODE_NO_VER3_{SSCommon.ZeroFillFormat(i, 2)}";
                    var delayTermNo = SSCommon.TDataListRead(tDataList, cpNum);

                    // 不明な機器・リモート画面機器
                    if (termList.Any(x => x.TERM_NO_CD == delayTermNo && x.TERM_KBN != (short)EDeviceKbn.Unknown))
                    {
                        return;
                    }
                }

                // 再転送先ブロボをアドレス帳と突合せしてチェック
                var delayReTermNo = SSCommon.TDataListRead(tDataList, "TS_DELAY_TRANSFER_RE_TRANSFER");

                // 不明な機器・リモート画面機器
                if (termList.Any(x => x.TERM_NO_CD == delayReTermNo && x.TERM_KBN != (short)EDeviceKbn.Unknown))
                {
                    return;
                }

                // アドレス帳と突合せして該当ブロボがすべて設定ツールで削除された場合
                SSCommon.TDataListWrite(ref tDataList, "TS_DELAY_TRANSFER", "2");
                // The same save-or-defer choice as the absence transfer, applied to the
                // TS_DELAY_TRANSFER key.
                if (isSaveNewIxData)
                {
                    // ConfigFileに保存
                    SSCommon.ReadWriteSettingFile(sqlConn, termNo, tDataList, null,
                        new List<string>() { "TS" }, new List<string>() { "TS_DELAY_TRANSFER" }, MainDataList.SupportData.bConfigFileOutput);
                }
                else
                {
                    //TDataに保存
                    if (!chgDataNodeList.Contains("TS"))
                    {
                        chgDataNodeList.Add("TS");
                    }
                }
            }
        }

        /// <summary>
        /// 内線移動設定ボタン設定のリレーチェック
        /// </summary>
        private static void SpeedDialBtnDelete(SQLiteConnection sqlConn, string termNo, TerminalDataList tDataList,
            List<M_TERM> termList, Dictionary<long, List<long>> mobileCallDic, ref List<string> chgDataNodeList, bool isSaveNewIxData)
        {
            // Like CallSendDelete, this check runs only for the RoomRouterKeyPanel device kind.
            var currentTerm = termList.FirstOrDefault(x => x.TERM_NO_CD == termNo);
            if (currentTerm == null || currentTerm.TERM_KBN != (short)EDeviceKbn.RoomRouterKeyPanel)
            {
                return;
            }

            // Buttons with CALL_ROOM_ID 0 or less are not read, so buttons with no room target are
            // never deleted.
            var speedDialBtnList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SPEEDDIAL_BTN>(
                sqlConn, 
                $"{nameof(T_SPEEDDIAL_BTN.TERM_ID)}={currentTerm.TERM_ID} AND {nameof(T_SPEEDDIAL_BTN.CALL_ROOM_ID)}>0")
                .ToList();

            // canCallTermRoomList follows the CallSendDelete pattern, but its device test is
            // CanCalledByRoomSpeedDialBtn.
            if (speedDialBtnList.Any())
            {
                // 内線移動ボタン設定を設定可能なリストを作成
                var canCallTermRoomList =
                    termList
                    .Where(x =>
                            tDataList.AddressBook.ContainsKey(x.TERM_NO_CD)
                            &&
                            Device.CanCalledByRoomSpeedDialBtn(Device.EnumToTypeName((EDeviceKbn)x.TERM_KBN))
                          )
                    .Select(x => x.ROOM_ID)
                    .ToList();

                // 削除したボタン番号を格納するリスト
                var delButtonNoList = new List<int>();

                // A button is deleted only when its room is outside the callable list and is not
                // one of the terminal's mobile-call rooms. The number of each deleted button is
                // recorded so its terminal data can be reset afterwards.
                foreach (var checkRecord in speedDialBtnList)
                {
                    // アドレス帳に存在しない登録されている部屋は削除する
                    if (!canCallTermRoomList.Contains(checkRecord.CALL_ROOM_ID))
                    {
                        // 移動先のブロボだった場合は削除しない
                        if (mobileCallDic.ContainsKey(checkRecord.TERM_ID) && mobileCallDic[checkRecord.TERM_ID].Contains(checkRecord.CALL_ROOM_ID))
                        {
                            continue;
                        }

                        // The row is deleted first and its number recorded next, so
                        // delButtonNoList holds exactly the buttons that were removed.
                        NorveviaDbEntityLight.Delete(checkRecord, sqlConn);
                        delButtonNoList.Add(checkRecord.SPEEDDIAL_BTN_NO);
                    }
                }

                // 内線移動ボタン設定が更新されていたら
                if (delButtonNoList.Any())
                {
                    // 該当設定ボタンを初期化
                    var configFileList = new List<string>();
                    // For example, if buttons 3 and 7 were deleted, the MODE keys of buttons 3 and
                    // 7 are set to "0". configFileList then holds the VER4_ENC and VER5_ENC keys
                    // of button 3, followed by those of button 7.
                    foreach (var buttonNo in delButtonNoList)
                    {
                        SSCommon.TDataListWrite(ref tDataList, $"DS_SPEEDDIAL_BTN_{buttonNo}_MODE", "0");

                        configFileList.Add($"DS_SPEEDDIAL_BTN_{buttonNo}_VER4_ENC");
                        configFileList.Add($"DS_SPEEDDIAL_BTN_{buttonNo}_VER5_ENC");
                    }

                    // The file write or the deferred "DS" mark happens only when at least one
                    // button was deleted. It follows the same save-or-defer rule as the transfer
                    // checks.
                    if (isSaveNewIxData)
                    {
                        var nodeList = new List<string>() { "DS" };
                        SSCommon.ReadWriteSettingFile(sqlConn, termNo, tDataList, null, nodeList, configFileList, MainDataList.SupportData.bConfigFileOutput);
                    }
                    else
                    {
                        if (!chgDataNodeList.Contains("DS"))
                        {
                            chgDataNodeList.Add("DS");
                        }
                    }
                }

            }
        }

        /// <summary>
        /// クイック選択設定のリレーチェック
        /// </summary>
        private static void QuickSelectionDelete(SQLiteConnection sqlConn, string termNo, TerminalDataList tDataList,
            List<M_TERM> termList, Dictionary<long, List<long>> mobileCallDic)
        {
            // The check returns without changes when the terminal is unknown or its device kind
            // does not allow quick selection.
            var term = termList.FirstOrDefault(x => x.TERM_NO_CD == termNo);
            if (term == null || !Device.CanQuickSelection((EDeviceKbn)term.TERM_KBN))
            {
                return;
            }
            // Only quick-selection rows of the Call kind are read. Rows of other kinds are never
            // touched by this check.
            var quickSelectionList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_QUICK_SELECTION>(
                sqlConn,
                $"{nameof(T_QUICK_SELECTION.TERM_ID)}={term.TERM_ID} AND {nameof(T_QUICK_SELECTION.QUICK_SELECTION_KBN)}={(int)ESgQuickSelectionKbn.Call}")
                .ToList();
            if (quickSelectionList.Any())
            {
                // These are the rooms of every terminal in the address book, with no filter on
                // device kind.
                var addressTermRoomIdList =
                    termList
                    .Where(x => tDataList.AddressBook.ContainsKey(x.TERM_NO_CD))
                    .Select(x => x.ROOM_ID)
                    .ToList();
                // A room qualifies when it is in the address book or is one of this terminal's
                // mobile-call rooms, and its room kind also passes CanSGCallSetting. A room that
                // passes the first test but not the room-kind test still causes deletion.
                var registerRoomList =
                    SystemDataList.RoomList
                    .Where(x =>
                        (
                            addressTermRoomIdList.Contains(x.ROOM_ID)
                            ||
                            (mobileCallDic.ContainsKey(term.TERM_ID)
                            && mobileCallDic[term.TERM_ID].Contains(x.ROOM_ID))
                        )
                        && Room.CanSGCallSetting((ERoomKbn)x.ROOM_KBN)
                    )
                    .Select(x => x.ROOM_ID)
                    .ToList();

                // Each quick-selection row whose ROOM_ID is not a qualifying room is deleted at
                // once.
                foreach (var checkRecord in quickSelectionList)
                {
                    if (!registerRoomList.Contains(checkRecord.ROOM_ID))
                    {
                        NorveviaDbEntityLight.Delete(checkRecord, sqlConn);
                    }
                }
            }
        }

        /// <summary>
        /// 入出力制御設定（自動オープン出力先設定）のリレーチェック
        /// </summary>
        private static void AutomaticOpenContactOutputDelete(SQLiteConnection sqlConn, string termNo, TerminalDataList tDataList,
            List<M_TERM> termList)
        {
            // The check returns without changes when the terminal is unknown or its device kind
            // cannot use automatic open.
            var term = termList.Where(x => x.TERM_NO_CD == termNo).FirstOrDefault();
            if (term == null || !Device.CanAutomaticOpen((EDeviceKbn)term.TERM_KBN))
            {
                return;
            }

            // The rows are read by the terminal's ROOM_ID, so they cover every terminal that
            // shares the room, not only this one.
            var userAutomaticOpenContactOutputList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_AUTOMATIC_OPEN_CONTACT_OUTPUT>(sqlConn, $"{nameof(T_AUTOMATIC_OPEN_CONTACT_OUTPUT.ROOM_ID)} = {term.ROOM_ID}").ToList();
            if (userAutomaticOpenContactOutputList.Any())
            {
                // The copy keeps tDataList.AddressBook itself from gaining the entries merged in
                // from the database below.
                var dicAddressBook = new Dictionary<string, List<string>>(tDataList.AddressBook);
                // 課題のためアドレス帳読み込みを修正。共同利用者以外のアドレス帳はDBから。
                foreach (var termData in termList.Where(x => x.ROOM_ID == term.ROOM_ID && Device.CanAutomaticOpen((EDeviceKbn)x.TERM_KBN) && x.TERM_NO_CD != termNo))
                {
                    // For each other terminal in the same room that can use automatic open, its
                    // stored address book is read from the database into the merged dictionary.
                    // The current terminal is skipped because its book is already in tDataList.
                    SSCommon.DBAddressBookDataRead(sqlConn, termData.TERM_NO_CD, ref dicAddressBook);
                }
                // For example, if this terminal's book lists X and a roommate's stored book lists
                // Y, rows opening X or Y are kept and a row opening any other terminal is deleted.
                var unlockTermIdList = termList.Where(x => dicAddressBook.Keys.Contains(x.TERM_NO_CD)).Select(x => x.TERM_ID).ToList();

                foreach (var checkRecord in userAutomaticOpenContactOutputList)
                {
                    if (!unlockTermIdList.Contains(checkRecord.OPEN_TERM_ID))
                    {
                        NorveviaDbEntityLight.Delete(checkRecord, sqlConn);
                    }
                }
            }
        }

        /// <summary>
        /// 入出力制御設定（オープン制御設定）のリレーチェック
        /// </summary>
        private static void AutomaticOpenDelete_BasedOnOpenTermID(SQLiteConnection sqlConn, string termNo, List<M_TERM> termList)
        {
            // Rows to remove are collected here and applied together at the end, not deleted one
            // by one.
            var deleteList = new List<T_AUTOMATIC_OPEN_CONTACT_OUTPUT>();

            var term = termList.Where(x => x.TERM_NO_CD == termNo).FirstOrDefault();
            // This runs only when this terminal's device kind can be the unlock target of an
            // automatic open.
            if (term == null || !Device.CanAutomaticOpenUnlockTerm((EDeviceKbn)term.TERM_KBN))
            {
                return;
            }

            // The rows read here are those, in any room, whose OPEN_TERM_ID is this terminal.
            var userAutomaticOpenContactOutputList =
                    NorveviaDbEntityLight.SelectFetchToNewInstances<T_AUTOMATIC_OPEN_CONTACT_OUTPUT>(
                        sqlConn, $"{nameof(T_AUTOMATIC_OPEN_CONTACT_OUTPUT.OPEN_TERM_ID)} = {term.TERM_ID}").ToList();
            if (userAutomaticOpenContactOutputList.Any())
            {
                foreach (var checkRecord in userAutomaticOpenContactOutputList)
                {
                    // These are the terminals that can use automatic open in the room of the row
                    // being checked.
                    var shareTermList = termList.Where(x => x.ROOM_ID == checkRecord.ROOM_ID && Device.CanAutomaticOpen((EDeviceKbn)x.TERM_KBN));
                    if (shareTermList.Any())
                    {
                        // A fresh dictionary is filled for each row, from the stored address books
                        // of that room's terminals only.
                        var dicAddressBook = new Dictionary<string, List<string>>();
                        foreach (var shareTerm in shareTermList)
                        {
                            SSCommon.DBAddressBookDataRead(sqlConn, shareTerm.TERM_NO_CD, ref dicAddressBook);
                        }
                        // The row is kept only while at least one terminal in its room still lists
                        // this terminal in its stored address book.
                        if (!dicAddressBook.ContainsKey(term.TERM_NO_CD))
                        {
                            deleteList.Add(checkRecord);
                        }
                    }
                    else
                    {
                        // A room with no terminal able to use automatic open cannot keep the row,
                        // so the row is queued for removal.
                        deleteList.Add(checkRecord);
                    }
                }

                // The collected rows are passed as the old set with an empty new set, so they are
                // all handled in one call.
                NorveviaDbEntityLight.OldNewUpdate(sqlConn, deleteList, new List<T_AUTOMATIC_OPEN_CONTACT_OUTPUT>());
            }
        }

        /// <summary>
        /// 応答メッセージ設定のリレーチェック
        /// </summary>
        /// <remarks>
        /// 次の条件を満たす応答機器と被呼機器の組み合わせにおいて、
        ///  ・応答機器／被呼機器／応答元応答機器（応答元応答機器を分ける場合）のアドレス帳に存在する
        ///  ・内線移動設定ボタンに存在する
        /// </remarks>
        private static void ReceptionCallDelete(SQLiteConnection sqlConn, string termNo, TerminalDataList tDataList,
            List<M_TERM> termList, Dictionary<long, List<long>> mobileCallDic)
        {
            // The check returns without changes when the terminal is unknown or its device kind
            // does not support reception-call settings.
            var term = termList.FirstOrDefault(x => x.TERM_NO_CD == termNo);
            if (term == null || !Device.CanReceptionCallSetting((EDeviceKbn)term.TERM_KBN))
            {
                return;
            }

            // The query reads every reception-call row owned by this terminal.
            var userTermReceptionCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_RECEPTION_CALL>(
                sqlConn,
                $"{nameof(T_RECEPTION_CALL.TERM_ID)}={term.TERM_ID}")
                .ToList();

            if (userTermReceptionCallList.Any())
            {
                // Terminals are taken from the address book only when item [1] of their entry is
                // not "1". Every matching entry must therefore hold at least two items, or the
                // indexer throws.
                var addressTermList = termList.Where(x => tDataList.AddressBook.ContainsKey(x.TERM_NO_CD) && tDataList.AddressBook[x.TERM_NO_CD][1] != "1").ToList();

                // 応答メッセージ設定を設定可能なリストを作成
                var canCallTermRoomList =
                    SystemDataList.RoomList
                    .Where(x => 
                        (addressTermList.Any(y => y.ROOM_ID == x.ROOM_ID)  //アドレス帳に登録されている
                        || (mobileCallDic.ContainsKey(term.TERM_ID) && mobileCallDic[term.TERM_ID].Contains(x.ROOM_ID))) //移動先のブロボ
                        && Room.CanReceptionCallRoom((ERoomKbn)x.ROOM_KBN)
                    )
                    .Select(x => x.ROOM_ID)
                    .ToList();

                // A room qualifies as a reception room only when a filtered address-book terminal
                // is in it and CanReceptionTerm accepts that terminal's device kind together with
                // the room's kind.
                var canRoomCallTermRoomList =
                    addressTermList
                    .Where(x => SystemDataList.RoomList.Any(y => y.ROOM_ID == x.ROOM_ID && Device.CanReceptionTerm((EDeviceKbn)x.TERM_KBN, (ERoomKbn)y.ROOM_KBN)))
                    .Select(x => x.ROOM_ID)
                    .ToList();

                // A row survives only when both tests pass: its CALL_ROOM_ID is a callable room
                // and its RECEPTION_ROOM_ID is a qualifying reception room. Failing either test
                // deletes it.
                foreach (var checkRecord in userTermReceptionCallList)
                {
                    if (!canCallTermRoomList.Contains(checkRecord.CALL_ROOM_ID)
                     || !canRoomCallTermRoomList.Contains(checkRecord.RECEPTION_ROOM_ID))
                    {
                        NorveviaDbEntityLight.Delete(checkRecord, sqlConn);
                    }
                }
            }
        }

        /// <summary>
        /// 受命者応答通知設定のリレーチェック
        /// </summary>
        private static void ReceptionModeNotificationDelete(SQLiteConnection sqlConn, string termNo, TerminalDataList tDataList, List<M_TERM> termList)
        {
            // The check returns without changes when the terminal is unknown or its device kind
            // cannot send reception-mode notifications.
            var term = termList.Where(x => x.TERM_NO_CD == termNo).FirstOrDefault();
            if (term == null || !Device.CanSendReceptionModeNotificationsTerm((EDeviceKbn)term.TERM_KBN))
            {
                return;
            }

            // The rows are read by the terminal's ROOM_ID, so they include the rows of the other
            // terminals that share the room.
            var currentTermReceptionModeNotificationList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_RECEPTION_MODE_NOTIFICATION>(sqlConn, $"{nameof(T_RECEPTION_MODE_NOTIFICATION.ROOM_ID)} = {term.ROOM_ID}").ToList();
            if (currentTermReceptionModeNotificationList.Any())
            {
                // The address book is merged the same way as in AutomaticOpenContactOutputDelete:
                // this terminal's in-memory book, plus the stored books of same-room terminals
                // that can send notifications.
                var dicAddressBook = new Dictionary<string, List<string>>(tDataList.AddressBook);
                // 課題のためアドレス帳読み込みを修正。共同利用者以外のアドレス帳はDBから。
                foreach (var termData in termList.Where(x => x.ROOM_ID == term.ROOM_ID && Device.CanSendReceptionModeNotificationsTerm((EDeviceKbn)x.TERM_KBN) && x.TERM_NO_CD != termNo))
                {
                    SSCommon.DBAddressBookDataRead(sqlConn, termData.TERM_NO_CD, ref dicAddressBook);
                }
                // A row is deleted when its NOTIFICATION_TERM_ID is not the ID of a terminal that
                // appears in the merged address book.
                var sameRoomTermIdList = termList.Where(x => dicAddressBook.Keys.Contains(x.TERM_NO_CD)).Select(x => x.TERM_ID).ToList();
                foreach (var checkRecord in currentTermReceptionModeNotificationList)
                {
                    if (!sameRoomTermIdList.Contains(checkRecord.NOTIFICATION_TERM_ID))
                    {
                        NorveviaDbEntityLight.Delete(checkRecord, sqlConn);
                    }
                }
            }
        }

        /// <summary>
        /// 受命者応答通知設定-通知先設定-応答者設定-アプリボタン制御のリレーチェック
        /// </summary>
        private static void ReceptionModeNotificationDelete_BasedOnOpenTermID(SQLiteConnection sqlConn, string termNo, List<M_TERM> termList)
        {
            // This mirrors AutomaticOpenDelete_BasedOnOpenTermID for notifications. Rows that name
            // this terminal as receiver are kept only while a sender in their room still lists it.
            var deleteList = new List<T_RECEPTION_MODE_NOTIFICATION>();

            var term = termList.Where(x => x.TERM_NO_CD == termNo).FirstOrDefault();
            // The terminal must be able to receive notifications, since the rows below name it as
            // the notification target.
            if (term == null || !Device.CanReceiveReceptionModeNotificationsTerm((EDeviceKbn)term.TERM_KBN))
            {
                return;
            }

            var currentTermReceptionModeNotificationList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_RECEPTION_MODE_NOTIFICATION>(
                sqlConn, $"{nameof(T_RECEPTION_MODE_NOTIFICATION.NOTIFICATION_TERM_ID)} = {term.TERM_ID}").ToList();
            if (currentTermReceptionModeNotificationList.Any())
            {
                foreach (var checkRecord in currentTermReceptionModeNotificationList)
                {
                    // Senders are the terminals in the row's room whose device kind can send
                    // reception-mode notifications. A room with no such terminal loses the row.
                    var shareTermList = termList.Where(x => x.ROOM_ID == checkRecord.ROOM_ID && Device.CanSendReceptionModeNotificationsTerm((EDeviceKbn)x.TERM_KBN));
                    if (shareTermList.Any())
                    {
                        var dicAddressBook = new Dictionary<string, List<string>>();
                        foreach (var shareTerm in shareTermList)
                        {
                            SSCommon.DBAddressBookDataRead(sqlConn, shareTerm.TERM_NO_CD, ref dicAddressBook);
                        }
                        if (!dicAddressBook.ContainsKey(term.TERM_NO_CD))
                        {
                            deleteList.Add(checkRecord);
                        }
                    }
                    else
                    {
                        deleteList.Add(checkRecord);
                    }
                }

                // Queued rows are passed as the old set with an empty new set, in the same way as
                // the automatic-open rows.
                NorveviaDbEntityLight.OldNewUpdate(sqlConn, deleteList, new List<T_RECEPTION_MODE_NOTIFICATION>());
            }
        }

        /// <summary>
        /// 内線移動制限設定詳細のリレーチェック
        /// </summary>
        private static void SgCallRestrictionDetDelete(SQLiteConnection sqlConn, string termNo, TerminalDataList tDataList,
            List<M_TERM> termList, Dictionary<long, List<long>> mobileCallDic)
        {
            // The check returns without changes when the terminal is unknown or its device kind
            // does not support call restriction details.
            var currentTerm = termList.FirstOrDefault(x => x.TERM_NO_CD == termNo);
            if (currentTerm == null || !Device.CanSgCallRestrictionDet((EDeviceKbn)currentTerm.TERM_KBN))
            {
                return;
            }

            var sgCallRestrictionList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SG_CALL_RESTRICTION>(sqlConn, $"{nameof(T_SG_CALL_RESTRICTION.TERM_ID)}={currentTerm.TERM_ID}").ToList();
            // The detail rows are selected by the IDs of this terminal's restriction rows. For
            // example, IDs 4 and 9 give the filter "RESTRICTION_ID IN (4,9)".
            var sgCallRestrictionDetList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SG_CALL_RESTRICTION_DET>(sqlConn, $"RESTRICTION_ID IN (" + string.Join(",", sgCallRestrictionList.Select(x => x.RESTRICTION_ID).ToArray()) + ")").ToList();
            if (sgCallRestrictionDetList.Any())
            {
                // Room qualification follows QuickSelectionDelete: an address-book room or a
                // mobile-call room of this terminal, whose room kind also passes CanSGCallSetting.
                var addressTermRoomIdList = termList.Where(x => tDataList.AddressBook.ContainsKey(x.TERM_NO_CD)).Select(x => x.ROOM_ID).ToList();
                // 内線移動制限設定を設定可能なリストを作成
                var registerRoomList =
                    SystemDataList.RoomList
                    .Where(x =>
                            (addressTermRoomIdList.Contains(x.ROOM_ID)
                            ||
                                  (mobileCallDic.ContainsKey(currentTerm.TERM_ID)
                                  && mobileCallDic[currentTerm.TERM_ID].Contains(x.ROOM_ID)))
                            && Room.CanSGCallSetting((ERoomKbn)x.ROOM_KBN)
                          )
                    .Select(x => x.ROOM_ID)
                    .ToList();

                // Each detail row whose ROOM_ID is not a qualifying room is deleted at once.
                foreach (var checkRecord in sgCallRestrictionDetList)
                {
                    if (!registerRoomList.Contains(checkRecord.ROOM_ID))
                    {
                        NorveviaDbEntityLight.Delete(checkRecord, sqlConn);
                    }
                }
            }
        }

        /// <summary>
        /// 通話先設定のリレーチェック
        /// </summary>
        public static void TouPagingDelete(SQLiteConnection SqlConn, string strTermNo, List<M_TERM> termList, List<string> delTermNoList)
        {
            // Only numbers that still have an entry in termList become terminals here. A number in
            // delTermNoList with no matching term drops out. The query runs again each time
            // delList is enumerated.
            var delList = termList.Where(x => delTermNoList.Any(y => x.TERM_NO_CD == y));
            var term = termList.FirstOrDefault(x => x.TERM_NO_CD == strTermNo);
            // Unlike the other checks, a missing terminal here is logged and raises
            // InvalidOperationException instead of returning quietly.
            if (term == null)
            {
                AppCommon.Logger.Error($"TermNo[{strTermNo}]: NOT FOUND.");
                throw new InvalidOperationException();
            }

            // Paging rows are read by the terminal's ID, and no device-kind test is applied first.
            var touPagingAddrList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_TOU_PAGING>(SqlConn, $"{nameof(T_TOU_PAGING.TERM_ID)}={term.TERM_ID}");
            if (touPagingAddrList.Any())
            {
                // Paging rows whose PAGING_TERM_ID belongs to a deleted terminal form the old set.
                // The empty new set is passed with them to OldNewUpdate.
                var updatedNetGuardList = touPagingAddrList.Where(x => delList.Any(y => x.PAGING_TERM_ID == y.TERM_ID)).ToList();
                NorveviaDbEntityLight.OldNewUpdate(SqlConn, updatedNetGuardList, new List<T_TOU_PAGING>());
            }
        }

        /// <summary>
        /// ガードボタン設定のリレーチェック
        /// </summary>
        private static void GuardBtnDelete(SQLiteConnection SqlConn, string termNo, List<M_TERM> termList, List<string> delTermNoList)
        {
            // The check returns without changes when the terminal is unknown or its device kind
            // has no guard button.
            var term = termList.FirstOrDefault(x => x.TERM_NO_CD == termNo);
            if (term == null || !Device.CanGuardBtn((EDeviceKbn)term.TERM_KBN))
            {
                return;
            }

            var delList = termList.Where(x => delTermNoList.Any(y => x.TERM_NO_CD == y));
            // Guard rows are read by room, so rows of every terminal in this terminal's room are
            // considered.
            var guardAddrList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_GUARD>(SqlConn, $"{nameof(T_GUARD.ROOM_ID)}={term.ROOM_ID}").ToList();
            if (guardAddrList.Any())
            {
                // Guard rows whose TERM_ID is one of the deleted terminals are selected, then
                // passed to OldNewUpdate with an empty new set.
                var updatedNetGuardList = guardAddrList.Where(x => delList.Any(y => x.TERM_ID == y.TERM_ID)).ToList();
                NorveviaDbEntityLight.OldNewUpdate(SqlConn, updatedNetGuardList, new List<T_GUARD>());
            }
        }

    }
}
