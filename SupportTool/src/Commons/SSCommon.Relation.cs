/*
 * Keeps a terminal's stored settings consistent when other terminals are added, renumbered or
 * deleted. It edits the address book, unlock, call group, door call, transfer and speed dial
 * entries held in a TerminalDataList and writes them back as multi-line keys in the terminal's own
 * table. _TermListWrite rewrites a key whole by deleting its rows and inserting one row per value,
 * and _TermBookWrite puts the referenced terminal's table name before each entry. The schedule
 * part reads and writes weekly and individual schedule keys and regenerates the per-terminal
 * schedule files, using _WithConn to reuse a transaction's or open connection. Base values such as
 * IP, MAC and ID are also written here.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;

using DravoDex.Net.Application;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;

namespace SupportTool.Commons
{
    /// <summary>
    /// 端末番号の参照(アドレス帳・グループ・転送・短縮ボタン)の更新、複数行のキー、スケジュール
    /// </summary>
    public static partial class SSCommon
    {
        #region DB
        /// <summary>処理中のトランザクションの接続、開いている接続、なければ新しく開いた接続で処理する</summary>
        private static T _WithConn<T>(Func<SQLiteConnection, T> func)
        {
            // The transaction's connection comes first, then the shared connection if it is Open.
            // Otherwise a new connection is opened, and this method closes it. Inside a
            // transaction the work therefore joins it.
            SQLiteConnection conn = SQLConst.g_Sqltrans?.Connection ?? (SQLConst.g_SqlConn?.State == System.Data.ConnectionState.Open ? SQLConst.g_SqlConn : null);
            if (conn != null) return func(conn);
            conn = SQLCommon.OpenDataBese(true);
            try
            {
                return func(conn);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref conn);
            }
        }

        /// <summary>複数行のキーの行をvaluesで置き換える(deleteKeysの行も消す)</summary>
        private static void _TermListWrite(SQLiteConnection SqlConn, string strTermNo, string strKeyName, IEnumerable<string> values, params string[] deleteKeys)
        {
            // A terminal without a table gets nothing written and no error.
            string table = DBGetTable(SqlConn, strTermNo);
            if (string.IsNullOrEmpty(table)) return;
            SQLCommon.Execute(SqlConn, conn =>
            {
                // One command serves both steps. It first deletes every key in deleteKeys and then
                // strKeyName, and is then switched to INSERT. @v is added up front only for the
                // INSERT. Passing "SI_ADDRESS_BOOK" with "SI_ADDRESS_BOOK_VER3" drops the old
                // key's rows as well.
                using (var cmd = new SQLiteCommand("DELETE FROM " + table + " WHERE KEYNAME=@k", conn, SQLConst.g_Sqltrans))
                {
                    cmd.Parameters.AddWithValue("@k", strKeyName);
                    cmd.Parameters.AddWithValue("@v", string.Empty);
                    foreach (string key in deleteKeys.Concat(new[] { strKeyName }))
                    {
                        cmd.Parameters["@k"].Value = key;
                        cmd.ExecuteNonQuery();
                    }
                    cmd.CommandText = "INSERT INTO " + table + " (KEYNAME, VALUE) VALUES (@k, @v)";
                    // Each value becomes one row, in sequence order. An empty sequence leaves the
                    // key with no rows, which is how UnregistTerminal clears keys.
                    foreach (string value in values)
                    {
                        cmd.Parameters["@v"].Value = value;
                        cmd.ExecuteNonQuery();
                    }
                }
            });
        }

        /// <summary>端末番号→項目 の一覧を、先頭を端末のテーブル名にした複数行のキーで書く</summary>
        private static void _TermBookWrite(SQLiteConnection SqlConn, string strTermNo, string strKeyName, IEnumerable<KeyValuePair<string, List<string>>> book, params string[] deleteKeys)
        {
            // Each entry becomes one encoded row: the referenced terminal's table name followed by
            // its items. An entry with two empty items gives [table, "", ""].
            _TermListWrite(SqlConn, strTermNo, strKeyName, book.Select(x => SettingFile.ValueEncode(new[] { DBGetTable(SqlConn, x.Key) }.Concat(x.Value))), deleteKeys);
        }

        /// <summary>一覧のキーoldをnewに移す(削除のときは消す)。変えたらtrue</summary>
        private static bool _MoveKey<T>(IDictionary<string, T> dic, string strOld, string strNew, bool bModify)
        {
            // A null dictionary, a null old key or an absent key returns false and changes
            // nothing.
            if (dic == null || strOld == null || !dic.TryGetValue(strOld, out var value)) return false;
            dic.Remove(strOld);
            // For a delete strNew is ignored, so callers pass null.
            if (bModify) dic[strNew] = value;
            return true;
        }

        /// <summary>キーが合う値の項目のうち端末番号oldをnew(削除のときは空)に置き換える。変えたらtrue</summary>
        private static bool _ReplaceTermNoValues(TerminalDataList tdData, Func<string, bool> keyMatch, string strOld, string strNew, bool bModify)
        {
            bool changed = false;
            // The keys are copied with ToList because the loop assigns into the same dictionary.
            foreach (var key in tdData.TerminalData.Keys.Where(keyMatch).ToList())
            {
                var items = SettingFile.ValueDecode(tdData.TerminalData[key] ?? string.Empty).ToList();
                if (!items.Contains(strOld)) continue;
                // On delete the slot is blanked rather than removed, so positions stay:
                // "A","0005","B" with 0005 deleted becomes "A","","B".
                tdData.TerminalData[key] = SettingFile.ValueEncode(items.Select(x => x == strOld ? (bModify ? strNew : string.Empty) : x));
                changed = true;
            }
            return changed;
        }
        #endregion

        #region アドレス帳・解錠・グループ
        /// <summary>新しい端末(termBaseListのうち未登録のもの)をアドレス帳に加えてDBに書く</summary>
        public static void AddressBookAdd(SQLiteConnection SqlConn, ref TerminalDataList tdData, TerminalBaseDataList tbData, Dictionary<string, M_TERM> termDic, string[] termBaseList)
        {
            // The terminal's own number is left out, so it never lists itself.
            string self = TBDataListRead(tbData, "BI_NODE_NO");
            var book = tdData.AddressBook;
            // The filter is fully evaluated before any entry is added.
            foreach (string termNo in termBaseList.Where(x => x != self && termDic.ContainsKey(x) && !book.ContainsKey(x)).ToList())
            {
                book[termNo] = new List<string> { string.Empty, string.Empty };
            }
            // The whole book is rewritten every time, and the old SI_ADDRESS_BOOK rows are removed
            // along with it.
            _TermBookWrite(SqlConn, self, "SI_ADDRESS_BOOK_VER3", tdData.AddressBook, "SI_ADDRESS_BOOK");
        }

        /// <summary>番号の変わった端末をアドレス帳に加え、無くなった端末を除いてDBに書く</summary>
        public static void AddressBookUpdate(SQLiteConnection SqlConn, ref TerminalDataList tdData, TerminalBaseDataList tbData, List<string> lstTermNo, Dictionary<string, M_TERM> termDic)
        {
            string self = TBDataListRead(tbData, "BI_NODE_NO");
            foreach (string termNo in lstTermNo.Where(x => x != self))
            {
                // Each rechecked number is removed if it left termDic, added with two empty items
                // if it is new, and otherwise kept unchanged.
                if (!termDic.ContainsKey(termNo)) tdData.AddressBook.Remove(termNo);
                else if (!tdData.AddressBook.ContainsKey(termNo)) tdData.AddressBook[termNo] = new List<string> { string.Empty, string.Empty };
            }
            _TermBookWrite(SqlConn, self, "SI_ADDRESS_BOOK_VER3", tdData.AddressBook, "SI_ADDRESS_BOOK");
        }

        private static void _UnlockSetWrite(SQLiteConnection SqlConn, string strTermNo, TerminalDataList tdData)
        {
            // UnlockSet values are stored encoded. They are decoded to item lists so the table
            // name can be put in front of them.
            _TermBookWrite(SqlConn, strTermNo, "FU_IP_UNLOCK_SET", tdData.UnlockSet.ToDictionary(x => x.Key, x => SettingFile.ValueDecode(x.Value ?? string.Empty).ToList()));
        }

        /// <summary>解錠設定に未登録の端末(室のある端末)を加えてDBに書く</summary>
        public static void UnlockSetAdd(SQLiteConnection SqlConn, ref TerminalDataList tdData, TerminalBaseDataList tbData, Dictionary<string, M_TERM> termDic, Dictionary<string, SystemDataList.TermTouRoom> termNameDic)
        {
            string self = TBDataListRead(tbData, "BI_NODE_NO");
            var unlock = tdData.UnlockSet;
            foreach (string termNo in termNameDic.Keys.Where(x => x != self && termDic.ContainsKey(x) && !unlock.ContainsKey(x)).ToList())
            {
                unlock[termNo] = "1";   // 鍵なし(画面は鍵の欄を編集不可にする)
            }
            _UnlockSetWrite(SqlConn, self, tdData);
        }

        /// <summary>番号の変わった端末を解錠設定に加え、無くなった端末を除いてDBに書く</summary>
        public static void UnlockSetUpdate(SQLiteConnection SqlConn, ref TerminalDataList tdData, TerminalBaseDataList tbData, List<string> lstTermNo, Dictionary<string, SystemDataList.TermTouRoom> termNameDic)
        {
            string self = TBDataListRead(tbData, "BI_NODE_NO");
            foreach (string termNo in lstTermNo.Where(x => x != self))
            {
                if (!termNameDic.ContainsKey(termNo)) tdData.UnlockSet.Remove(termNo);
                else if (!tdData.UnlockSet.ContainsKey(termNo)) tdData.UnlockSet[termNo] = string.Empty;
            }
            _UnlockSetWrite(SqlConn, self, tdData);
        }

        /// <summary>IXの内部呼出・警報待受のサブ区分を接点入力6の動作(CA_CONTACT_INPUT6_MODE)にする</summary>
        public static void ContactInput6Add(ref TerminalDataList tdData, int iSubKbn)
        {
            // A sub kind of 0 leaves the mode as it is.
            if (iSubKbn != 0) tdData.TerminalData["CA_CONTACT_INPUT6_MODE"] = iSubKbn.ToString();
        }

        /// <summary>グループ通話(CallGroupMode/U/M)の端末番号を変える(削除のときは除く)。変えたらtrue</summary>
        public static bool UpdateGroupComMode(ref TerminalDataList tdData, string strOld, string strNew, bool bModify)
        {
            // |= evaluates every call, so all three dictionaries move the key even after the first
            // change.
            bool changed = _MoveKey(tdData.CallGroupMode, strOld, strNew, bModify);
            changed |= _MoveKey(tdData.CallGroupU, strOld, strNew, bModify);
            changed |= _MoveKey(tdData.CallGroupM, strOld, strNew, bModify);
            // 呼出グループの項目は{グループ番号, 名称, 端末番号...}
            foreach (var items in tdData.CallGroupMain.Values.Where(x => x.Skip(2).Contains(strOld)))
            {
                int i = items.IndexOf(strOld, 2);
                if (bModify) items[i] = strNew;
                else items.RemoveAt(i);
                changed = true;
            }
            return changed;
        }

        /// <summary>呼出グループ(SI_CALL_GROUP_INFO: グループ番号&amp;&amp;&amp;名称&amp;&amp;&amp;端末番号...)から無くなった端末を除き、変えたら区分SIをparamに加える</summary>
        public static void GroupRemake(SQLiteConnection SqlConn, ref TerminalDataList tdData, TerminalBaseDataList tbData, ref List<string> param, Dictionary<string, SystemDataList.TermTouRoom> touRooms)
        {
            string self = TBDataListRead(tbData, "BI_NODE_NO");
            var rows = _ListRowsRead(SqlConn, self, x => x == "SI_CALL_GROUP_INFO").ToList();
            // The number and name are kept, along with empty members and members still in
            // touRooms. {1, Lobby, 0002, 0009} with 0009 gone becomes {1, Lobby, 0002}.
            var remade = rows.Select(x => x.Take(2).Concat(x.Skip(2).Where(t => string.IsNullOrEmpty(t) || touRooms.ContainsKey(t))).ToList()).ToList();
            // CallGroupMain is re-indexed from 0 in row order even when nothing was removed.
            tdData.CallGroupMain = remade.Select((x, i) => new { i, x }).ToDictionary(x => x.i, x => x.x);
            // Filtering can only drop items, so equal item totals mean no change and nothing is
            // written.
            if (remade.Sum(x => x.Count) == rows.Sum(x => x.Count)) return;
            _TermListWrite(SqlConn, self, "SI_CALL_GROUP_INFO", remade.Select(x => SettingFile.ValueEncode(x)));
            // "SI" is added at most once.
            if (!param.Contains("SI")) param.Add("SI");
        }

        /// <summary>ドアホン通話先グループ(CA_DP_CONTACT_GROUPnn_VER3)と解錠操作グループ(DS_UNLOCK_OPERATION_GROUPn)の値を通話先一覧から作る</summary>
        public static void UpdateUnlockOprationGroupData(SQLiteConnection SqlConn, ref TerminalDataList tdData, string strDeviceKeyName)
        {
            // Groups 1 to 10 use the key lists at index 0 to 9.
            for (int i = 1; i <= 10; i++)
            {
                var group = GetDpContactGroup(tdData, i.ToString(), strDeviceKeyName);
                // Each group becomes one value: rows of [terminal, items...] joined by
                // VALUE_NEWLINE.
                tdData.TerminalData[SQLConst.ListKey_DP_CONTACT_GROUP01_VER3[i - 1]] = string.Join(SettingFile.VALUE_NEWLINE, group.Select(x => SettingFile.ValueEncode(new[] { x.Key }.Concat(x.Value))));
                // TerminalDataList must have properties UnlockOperationGroup1 to
                // UnlockOperationGroup10 of this dictionary type, or the cast or lookup throws.
                var unlock = (Dictionary<string, string>)typeof(TerminalDataList).GetProperty("UnlockOperationGroup" + i).GetValue(tdData);
                // Unlock entries follow the group. Terminals that left the group are dropped, new
                // ones take the group's first item, and existing values are kept.
                foreach (string termNo in unlock.Keys.Except(group.Keys).ToList()) unlock.Remove(termNo);
                foreach (string termNo in group.Keys.Where(x => !unlock.ContainsKey(x))) unlock[termNo] = GetArrayItem(group[termNo], 0);
                tdData.TerminalData[SQLConst.ListKey_UNLOCK_OPERATION_GROUP1[i - 1]] = string.Join(SettingFile.VALUE_NEWLINE, unlock.Select(x => SettingFile.ValueEncode(x.Key, x.Value)));
            }
        }

        /// <summary>ドアホンの通話先(グループ1。IX子機呼出の機種はContactCallDoor_NewIX2)を無くなった端末を除いて作り直し、空なら同じ室の親機を入れる</summary>
        public static void CallDoorRemake(SQLiteConnection SqlConn, ref TerminalDataList tdData, TerminalBaseDataList tbData, Dictionary<string, M_TERM> terms, Dictionary<string, SystemDataList.TermTouRoom> touRooms, Dictionary<long, int> masterRooms)
        {
            string self = TBDataListRead(tbData, "BI_NODE_NO");
            // An unknown device type gives an empty key name.
            string keyName = MainDataList.DeviceTypes.TryGetValue(TBDataListRead(tbData, "BI_DEVICE_TYPE"), out var type) ? type.KeyName : string.Empty;
            // Group 10 is used when the device's defaults go to IX sub stations; otherwise group
            // 1.
            var group = GetDpContactGroup(tdData, Device.IsDefaultCallDoorSubStationsIx(keyName) ? "10" : "1", keyName);
            foreach (string termNo in group.Keys.Where(x => !terms.ContainsKey(x)).ToList()) group.Remove(termNo);
            // Defaults are only filled when the pruned group is empty and the terminal itself has
            // a room entry.
            if (group.Count > 0 || !touRooms.TryGetValue(self, out var selfRoom)) return;
            // The defaults are other terminals with the same ROOM_ID whose type is a default
            // callee, ordered by number, at most 20, each with items {"1", ""}.
            foreach (var term in touRooms.Values.Where(x => x.TERM_NO_CD != self && x.Term.ROOM_ID == selfRoom.Term.ROOM_ID
                && Device.IsDefaultCalleeByDoorSubStations(Device.EnumToTypeName((QuaviLin.IxgConsts.EDeviceKbn?)x.Term.TERM_KBN))).OrderBy(x => x.TERM_NO_CD).Take(20))
            {
                group[term.TERM_NO_CD] = new List<string> { "1", string.Empty };
            }
        }

        /// <summary>ドアホン通話先グループstrGroupNoから無くなった端末を除く</summary>
        public static void CallDoorGroupRemake(SQLiteConnection SqlConn, ref TerminalDataList tdData, TerminalBaseDataList tbData, string strGroupNo, Dictionary<string, M_TERM> terms, Dictionary<string, SystemDataList.TermTouRoom> touRooms, Dictionary<long, int> masterRooms)
        {
            // This prunes the same way as CallDoorRemake but never adds defaults.
            var group = GetDpContactGroup(tdData, strGroupNo, MainDataList.DeviceTypes.TryGetValue(TBDataListRead(tbData, "BI_DEVICE_TYPE"), out var type) ? type.KeyName : string.Empty);
            foreach (string termNo in group.Keys.Where(x => !terms.ContainsKey(x)).ToList()) group.Remove(termNo);
        }

        /// <summary>IX子機呼出の通話先(ContactCallDoor_NewIX2)から無くなった端末を除く</summary>
        public static void CallDoorRemake_RS(SQLiteConnection SqlConn, ref TerminalDataList tdData, TerminalBaseDataList tbData, Dictionary<string, M_TERM> terms)
        {
            foreach (string termNo in tdData.ContactCallDoor_NewIX2.Keys.Where(x => !terms.ContainsKey(x)).ToList()) tdData.ContactCallDoor_NewIX2.Remove(termNo);
        }

        /// <summary>端末の全ての登録(アドレス帳・解錠・通話先・グループ)を解除してDBに書く</summary>
        public static void UnregistTerminal(SQLiteConnection SqlConn, ref TerminalDataList tdData, string strTermNo, List<string> lstAddressBookKey, bool bFileOutput)
        {
            // The memory is cleared first. The unlock group call then writes empty group and
            // unlock values into TerminalData, and the lists are then emptied in the DB.
            tdData.AddressBook.Clear();
            tdData.UnlockSet.Clear();
            tdData.ContactCallDoor_NewIX2.Clear();
            tdData.CallGroupMain.Clear();
            for (int i = 1; i <= 10; i++) GetDpContactGroup(tdData, i.ToString(), string.Empty).Clear();
            UpdateUnlockOprationGroupData(SqlConn, ref tdData, string.Empty);
            // A null key list is treated as empty.
            foreach (string key in lstAddressBookKey ?? new List<string>()) _TermListWrite(SqlConn, strTermNo, key, new string[0]);
            _TermListWrite(SqlConn, strTermNo, "FU_IP_UNLOCK_SET", new string[0]);
            _TermListWrite(SqlConn, strTermNo, "SI_CALL_GROUP_INFO", new string[0]);
            ReadWriteSettingFile(SqlConn, strTermNo, tdData, null, null, SQLConst.ListKey_DP_CONTACT_GROUP01_VER3.Concat(SQLConst.ListKey_UNLOCK_OPERATION_GROUP1).ToList(), bFileOutput);
        }

        /// <summary>
        /// 削除した端末(lstDelete)への参照を端末strTermNoの設定から除いてDBと設定ファイルに書く
        /// </summary>
        public static void NodeInformationClear(SQLiteConnection SqlConn, string strTermNo, List<string> lstDelete, bool bWrite, bool bFileOutput, List<M_TERM> termList, List<T_MOBILE_CALL> mobileCallList, bool bRelationDelete)
        {
            // strTermNo's settings are read fresh from the DB, not taken from memory.
            var tdData = new TerminalDataList();
            IsDBDataAllRead(SqlConn, strTermNo, ref tdData);
            bool changed = false;
            foreach (string termNo in lstDelete)
            {
                // The single | runs all three removals; with || the later dictionaries would be
                // skipped after the first hit.
                changed |= _MoveKey(tdData.AddressBook, termNo, null, false) | _MoveKey(tdData.UnlockSet, termNo, null, false) | _MoveKey(tdData.RingToneKind, termNo, null, false);
                changed |= UpdateGroupComMode(ref tdData, termNo, null, false);
                for (int i = 1; i <= 10; i++) changed |= _MoveKey(GetDpContactGroup(tdData, i.ToString(), string.Empty), termNo, null, false);
                changed |= _MoveKey(tdData.ContactCallDoor_NewIX2, termNo, null, false);
                // Both the absence (true) and the delay (false) transfer values are checked.
                changed |= UpdateTransferTermNoDataNewIX(SqlConn, strTermNo, ref tdData, termNo, null, false, true) | UpdateTransferTermNoDataNewIX(SqlConn, strTermNo, ref tdData, termNo, null, false, false);
                changed |= UpdateSpeeddialBtnTermNoDataNewIX(ref tdData, termNo, null, false, false);
                // Schedule transfers are written straight away for each deleted terminal, whatever
                // bWrite says.
                if (UpdateScheduleTransferTermNoDataNewIX(SqlConn, strTermNo, ref tdData, termNo, null, false)) WriteScheduleDataTransfer(SqlConn, strTermNo, tdData);
            }
            // Nothing more is written if nothing changed or bWrite is false.
            if (!changed || !bWrite) return;
            _TermBookWrite(SqlConn, strTermNo, "SI_ADDRESS_BOOK_VER3", tdData.AddressBook, "SI_ADDRESS_BOOK");
            _UnlockSetWrite(SqlConn, strTermNo, tdData);
            // Missing base data gives an empty device key name for the group rebuild.
            var tbData = MainDataList.TerminalBaseList.TryGetValue(strTermNo, out var tb) ? tb : null;
            UpdateUnlockOprationGroupData(SqlConn, ref tdData, tbData != null && MainDataList.DeviceTypes.TryGetValue(TBDataListRead(tbData, "BI_DEVICE_TYPE"), out var type) ? type.KeyName : string.Empty);
            ReadWriteSettingFile(SqlConn, strTermNo, tdData, null, new List<string> { "CA", "TS", "DS" }, SQLConst.ListKey_DP_CONTACT_GROUP01_VER3.Concat(SQLConst.ListKey_UNLOCK_OPERATION_GROUP1).ToList(), bFileOutput);
        }

        /// <summary>端末を削除する(DBのテーブルと番号、設定ファイル、端末フォルダ、一覧)</summary>
        public static void DeleteNodeNo(SQLiteConnection SqlConn, string strTermNo, bool bMessage)
        {
            // The in-memory base entry is removed, and its setting file at LoadDirectory is
            // deleted if it exists.
            if (MainDataList.TerminalBaseList.TryGetValue(strTermNo, out var tb))
            {
                string file = TBDataListRead(tb, "LoadDirectory");
                if (File.Exists(file)) File.Delete(file);
                MainDataList.TerminalBaseList.Remove(strTermNo);
            }
            string table = DBGetTable(SqlConn, strTermNo);
            // The table drop and the TermNoList row deletion only happen when a table is known.
            // The in-memory lists are cleared either way.
            if (!string.IsNullOrEmpty(table))
            {
                SQLCommon.TermTableDrop(SqlConn, table);
                using (var cmd = new SQLiteCommand("DELETE FROM TermNoList WHERE TERMNO=@p", SqlConn, SQLConst.g_Sqltrans))
                {
                    cmd.Parameters.AddWithValue("@p", strTermNo);
                    cmd.ExecuteNonQuery();
                }
            }
            MainDataList.TermNoList.Remove(strTermNo);
            if (table != null) MainDataList.TableList.Remove(table);
            DeleteNodeFolder(strTermNo);
        }

        /// <summary>端末のクラウドの居室認証コードの反映済みの記録(BI_AWS_ROOM_AUTH_CODE～)を消す</summary>
        public static void ClearRefectedAwsRoomAuthCodeWithCondition(string strTermNo, SQLiteConnection SqlConn)
        {
            if (!MainDataList.TerminalBaseList.TryGetValue(strTermNo, out var tb)) return;
            // The prefix match is ordinal. With no matching keys nothing is written.
            var keys = tb.TerminalData.Keys.Where(x => x.StartsWith("BI_AWS_ROOM_AUTH_CODE", StringComparison.Ordinal)).ToList();
            if (keys.Count == 0) return;
            foreach (string key in keys) tb.TerminalData[key] = string.Empty;
            ReadWriteSettingFile(SqlConn, strTermNo, null, tb, null, keys, false);
        }
        #endregion

        #region 転送・短縮ボタン
        /// <summary>不在転送(bAbsence)または遅延転送の転送先の端末番号を変える(削除のときは空)。変えたらtrue</summary>
        public static bool UpdateTransferTermNoDataNewIX(SQLiteConnection SqlConn, string strTermNo, ref TerminalDataList tdData, string strOld, string strNew, bool bModify, bool bAbsence)
        {
            // bAbsence true matches every key starting with TS_ABSENCE_TRANSFER; false matches
            // TS_DELAY_TRANSFER keys.
            string prefix = bAbsence ? "TS_ABSENCE_TRANSFER" : "TS_DELAY_TRANSFER";
            return _ReplaceTermNoValues(tdData, x => x.StartsWith(prefix, StringComparison.Ordinal), strOld, strNew, bModify);
        }

        /// <summary>スケジュール転送の転送先の端末番号を変える(削除のときは空)。変えたらtrue</summary>
        public static bool UpdateScheduleTransferTermNoDataNewIX(SQLiteConnection SqlConn, string strTermNo, ref TerminalDataList tdData, string strOld, string strNew, bool bModify)
        {
            // The schedules are reloaded from the DB first, so in-memory transfer schedule edits
            // are replaced.
            IsScheduleDataReadTrandfer(SqlConn, strTermNo, ref tdData);
            bool changed = false;
            foreach (var sched in tdData.TransferWeeklySched.Values.Concat(tdData.TransferIndividualSched.Values))
            {
                foreach (int no in sched.Keys.ToList())
                {
                    var items = SubStringData(sched[no]);
                    if (!items.Contains(strOld)) continue;
                    // Same blank-slot rule as _ReplaceTermNoValues: on delete the item becomes
                    // empty and keeps its place.
                    sched[no] = SettingFile.ValueEncode(items.Select(x => x == strOld ? (bModify ? strNew : string.Empty) : x));
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>短縮ボタン(DS_SPEEDDIAL_BTN_n_TNO/MON_TNO/DEVICE_LIST)の端末番号を変える(削除のときは空)。変えたらtrue</summary>
        public static bool UpdateSpeeddialBtnTermNoDataNewIX(ref TerminalDataList tdData, string strOld, string strNew, bool bModify, bool bMonitor)
        {
            // The match covers keys ending in _TNO, which includes _MON_TNO, as well as keys
            // ending in _DEVICE_LIST.
            bool changed = _ReplaceTermNoValues(tdData, x => x.StartsWith("DS_SPEEDDIAL_BTN_", StringComparison.Ordinal)
                && (x.EndsWith("_TNO", StringComparison.Ordinal) || x.EndsWith("_DEVICE_LIST", StringComparison.Ordinal)), strOld, strNew, bModify);
            foreach (var list in tdData.SpeedDialDeviceList.Values.Where(x => x.Contains(strOld)))
            {
                // Unlike the values above, every occurrence is removed and the new number is
                // appended at the end.
                list.RemoveAll(x => x == strOld);
                if (bModify) list.Add(strNew);
                changed = true;
            }
            return changed;
        }

        /// <summary>短縮ボタンの居室呼出(DS_SPEEDDIAL_BTN_n_ROOM_CALL_TOU)が削除した棟なら、そのボタンの居室呼出を消す。変えたらtrue</summary>
        public static bool UpdateSpeeddialBtnTouDataNewIX(SQLiteConnection SqlConn, string strTermNo, ref TerminalDataList tdData, IReadOnlyList<M_TOU> deleteTouList)
        {
            var touNos = new HashSet<string>(deleteTouList.Select(x => x.TOU_NO_CD));
            return _ClearSpeeddialRoomCall(tdData, "_ROOM_CALL_TOU", touNos);
        }

        /// <summary>短縮ボタンの居室呼出の居室(DS_SPEEDDIAL_BTN_n_ROOM_CALL_NO)が削除した室なら、そのボタンの居室呼出を消す。変えたらtrue</summary>
        public static bool UpdateSpeeddialBtnRoomDataNewIX(SQLiteConnection SqlConn, long lTermId, ref TerminalDataList tdData, HashSet<long> deleteRoomIdList)
        {
            // The deleted room ids are turned into room numbers through RoomList, to compare with
            // the buttons' values.
            var roomNos = new HashSet<string>(SystemDataList.RoomList.Where(x => deleteRoomIdList.Contains(x.ROOM_ID)).Select(x => x.ROOM_NO_CD));
            return _ClearSpeeddialRoomCall(tdData, "_ROOM_CALL_NO", roomNos);
        }

        private static bool _ClearSpeeddialRoomCall(TerminalDataList tdData, string strSuffix, HashSet<string> deleted)
        {
            bool changed = false;
            // Buttons 1 to 50 are checked. If button 3's value is deleted, every key starting with
            // DS_SPEEDDIAL_BTN_3_ROOM_CALL is blanked. The underscore after the number keeps
            // button 1 from matching button 10.
            foreach (int n in Enumerable.Range(1, 50).Where(n => deleted.Contains(TDataListRead(tdData, $"DS_SPEEDDIAL_BTN_{n}" + strSuffix))))
            {
                foreach (string key in tdData.TerminalData.Keys.Where(x => x.StartsWith($"DS_SPEEDDIAL_BTN_{n}_ROOM_CALL", StringComparison.Ordinal)).ToList()) tdData.TerminalData[key] = string.Empty;
                changed = true;
            }
            return changed;
        }
        #endregion

        #region 設定ファイル(IP・MAC・ID)
        /// <summary>端末の基本データの値を変えてDBと設定ファイルに書く</summary>
        private static void _WriteBaseValues(SQLiteConnection SqlConn, string strTermNo, params string[] keyValues)
        {
            // Without base data nothing is written. The values come in key, value pairs, and an
            // unpaired trailing key is ignored.
            if (!MainDataList.TerminalBaseList.TryGetValue(strTermNo, out var tb)) return;
            var keys = new List<string>();
            for (int i = 0; i + 1 < keyValues.Length; i += 2)
            {
                tb.TerminalData[keyValues[i]] = keyValues[i + 1];
                keys.Add(keyValues[i]);
            }
            // Only the changed keys are passed to be written.
            ReadWriteSettingFile(SqlConn, strTermNo, null, tb, null, keys, true);
        }

        /// <summary>連携した端末のMACアドレス(BI_ASSOCIATION_KEY)を書く</summary>
        public static void WriteSettingFileMac(SQLiteConnection SqlConn, string strTermNo, string strMac)
        {
            _WriteBaseValues(SqlConn, strTermNo, "BI_ASSOCIATION_KEY", strMac);
        }

        /// <summary>端末のIPアドレスを項目strItemId(NE_IPV4_SRC_ADDR/NE_IPV6_SRC_ADDR)に、サブネットマスク(IPv4のみ)とデフォルトゲートウェイをその版の項目に書く</summary>
        public static void WriteSettingFileIP(SQLiteConnection SqlConn, string strTermNo, string strAddress, string strSubnet, string strGateway, string strItemId)
        {
            // Any item id other than NE_IPV4_SRC_ADDR is handled as IPv6, with the IPv6 gateway
            // key and no subnet.
            bool ipv4 = strItemId == "NE_IPV4_SRC_ADDR";
            _WriteBaseValues(SqlConn, strTermNo, new[] { strItemId, strAddress, ipv4 ? "NE_IPV4_DEFAULT_GATEWAY" : "NE_IPV6_DEFAULT_GATEWAY", strGateway }
                .Concat(ipv4 ? new[] { "NE_SUBNET_MASK", strSubnet } : new string[0]).ToArray());
        }

        /// <summary>通信ID/パスワード(BI_COMMUNICATION_MEMO_A/B)を初期値にする</summary>
        public static void WriteSettingFileCommunicationIdPwdToDefault(SQLiteConnection SqlConn, string strTermNo)
        {
            _WriteBaseValues(SqlConn, strTermNo, "BI_COMMUNICATION_MEMO_A", SSConst.DefaultAdminID, "BI_COMMUNICATION_MEMO_B", SSConst.DefaultAdminPASS);
        }
        #endregion

        #region スケジュール
        /// <summary>曜日のキー(曜日→"番号&amp;&amp;&amp;値"の行)と個別のキー("日付&amp;&amp;&amp;番号&amp;&amp;&amp;値"の行)を読む</summary>
        private static void _ScheduleRead(SQLiteConnection SqlConn, string strTermNo, string strWeeklyPrefix, string strIndividualKey, Dictionary<int, Dictionary<int, string>> weekly, Dictionary<string, Dictionary<int, string>> individual)
        {
            // Seven weekly keys come first, built from the prefix and _Weeks, then the individual
            // key. _Weeks must give at least seven suffixes.
            var keys = _Weeks.Select(x => strWeeklyPrefix + x).Concat(strIndividualKey == null ? new string[0] : new[] { strIndividualKey }).ToArray();
            var rows = SQLCommon.MultiKeyNameRead(SqlConn, strTermNo, keys);
            for (int day = 0; day < 7; day++)
            {
                // Each day gets a new dictionary, so earlier entries for that day are dropped.
                weekly[day] = new Dictionary<int, string>();
                // Empty rows are skipped. Each row splits into a number and a value, and for a
                // repeated number the later row wins.
                foreach (string row in rows[keys[day]].Where(x => x.Length > 0))
                {
                    int no = 0;
                    string value = string.Empty;
                    SeparateKeyValue(row, ref no, ref value);
                    weekly[day][no] = value;
                }
            }
            // A null individual dictionary means the schedule has no individual key.
            if (individual == null) return;
            individual.Clear();
            foreach (string row in rows[strIndividualKey].Where(x => x.Length > 0))
            {
                int no = 0;
                string date = string.Empty, value = string.Empty;
                SeparateDateKeyValue(row, ref date, ref no, ref value);
                // Individual rows are grouped by date, then by number.
                if (!individual.ContainsKey(date)) individual[date] = new Dictionary<int, string>();
                individual[date][no] = value;
            }
        }

        private static void _ScheduleWrite(SQLiteConnection SqlConn, string strTermNo, string strWeeklyPrefix, string strIndividualKey, Dictionary<int, Dictionary<int, string>> weekly, Dictionary<string, Dictionary<int, string>> individual)
        {
            for (int day = 0; day < 7; day++)
            {
                // Rows are sorted by number as "number KeyValueSplit value". A missing day writes
                // an empty key.
                _TermListWrite(SqlConn, strTermNo, strWeeklyPrefix + _Weeks[day], weekly.TryGetValue(day, out var sched) ? sched.OrderBy(x => x.Key).Select(x => x.Key + SSConst.KeyValueSplit + x.Value) : new string[0]);
            }
            if (strIndividualKey != null)
            {
                // Rows are sorted by date text and then by number, as "date, number, value" joined
                // by KeyValueSplit.
                _TermListWrite(SqlConn, strTermNo, strIndividualKey, individual.OrderBy(x => x.Key).SelectMany(d => d.Value.OrderBy(x => x.Key).Select(x => d.Key + SSConst.KeyValueSplit + x.Key + SSConst.KeyValueSplit + x.Value)));
            }
        }

        /// <summary>スケジュールをDBに書き、設定ファイルと、その strPrefix で始まるスケジュール項目の行をスケジュールファイル(Setting\端末番号\strFileName)に書き直す。失敗はfalse</summary>
        private static bool _ScheduleWriteFile(string strTermNo, string strFileName, string strPrefix, Action<SQLiteConnection> write)
        {
            try
            {
                // Everything runs on one connection. A failed setting file write returns false,
                // and an exception is logged and returns false.
                return _WithConn(conn =>
                {
                    write(conn);
                    if (!WriteSettingFile(conn, strTermNo, false)) return false;
                    string dir = g_LoadSystemDirectry + "\\Setting\\" + strTermNo;
                    NormalCreateFolder(dir);
                    // The file is rewritten each time with the setting file's lines that start
                    // with strPrefix and whose first decoded field contains "_SCHED". For
                    // "CA_CALL_" that picks lines such as CA_CALL_WEEKLY_SCHED_ rows.
                    File.WriteAllLines(dir + "\\" + strFileName, File.ReadAllLines(TBDataListRead(MainDataList.TerminalBaseList[strTermNo], "LoadDirectory"), SettingFile.TextEncoding)
                        .Where(x => x.StartsWith(strPrefix) && SettingFile.LineDecode(x)?[0].Contains("_SCHED") == true), SettingFile.TextEncoding);
                    return true;
                });
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        public static void IsScheduleDataReadCallSend(string strTermNo, ref TerminalDataList tdData)
        {
            // The ref parameter is copied to a local because a lambda cannot capture a ref
            // parameter.
            var td = tdData;
            _WithConn(conn => { _CallSendScheduleRead(conn, strTermNo, td); return true; });
        }

        private static void _CallSendScheduleRead(SQLiteConnection SqlConn, string strTermNo, TerminalDataList td)
        {
            _ScheduleRead(SqlConn, strTermNo, "CA_CALL_WEEKLY_SCHED_", "CA_CALL_INDIVIDUAL_SCHED", td.CallWeeklySched, td.CallIndividualSched);
        }

        public static bool WriteScheduleDataCallSend(string strTermNo, TerminalDataList tdData)
        {
            return _ScheduleWriteFile(strTermNo, "SCHED_GROUP.txt", "CA_CALL_", conn => _ScheduleWrite(conn, strTermNo, "CA_CALL_WEEKLY_SCHED_", "CA_CALL_INDIVIDUAL_SCHED", tdData.CallWeeklySched, tdData.CallIndividualSched));
        }

        /// <summary>接点出力1～20のスケジュールを読む</summary>
        public static void IsScheduleDataReadContactOutput(string strTermNo, ref TerminalDataList tdData)
        {
            var td = tdData;
            _WithConn(conn => { _ContactOutputScheduleRead(conn, strTermNo, td); return true; });
        }

        private static void _ContactOutputScheduleRead(SQLiteConnection SqlConn, string strTermNo, TerminalDataList td)
        {
            // Only outputs already present in ContactOutputWeeklySched are read.
            // ContactOutputIndividualSched must hold the same numbers, or the indexer throws.
            foreach (int n in td.ContactOutputWeeklySched.Keys.ToList())
            {
                _ScheduleRead(SqlConn, strTermNo, $"CU_CONTACT_OUTPUT_{n}_WEEKLY_SCHED_", $"CU_CONTACT_OUTPUT_{n}_INDIVIDUAL_SCHED", td.ContactOutputWeeklySched[n], td.ContactOutputIndividualSched[n]);
            }
        }

        public static bool WriteScheduleDataContactOutput(string strTermNo, TerminalDataList tdData)
        {
            return _ScheduleWriteFile(strTermNo, "SCHED_OUTPUT.txt", "CU_CONTACT_OUTPUT_", conn =>
            {
                foreach (int n in tdData.ContactOutputWeeklySched.Keys)
                {
                    _ScheduleWrite(conn, strTermNo, $"CU_CONTACT_OUTPUT_{n}_WEEKLY_SCHED_", $"CU_CONTACT_OUTPUT_{n}_INDIVIDUAL_SCHED", tdData.ContactOutputWeeklySched[n],
                        tdData.ContactOutputIndividualSched.TryGetValue(n, out var individual) ? individual : new Dictionary<string, Dictionary<int, string>>());
                }
            });
        }

        public static bool WriteScheduleDataRecording(string strTermNo, TerminalDataList tdData)
        {
            // Recording has only weekly schedules.
            return _ScheduleWriteFile(strTermNo, "SCHED_REC.txt", "FU_REC_", conn => _ScheduleWrite(conn, strTermNo, "FU_REC_WEEKLY_SCHED_", null, tdData.RecordingWeeklySched, null));
        }

        public static bool WriteScheduleDataChime(string strTermNo, TerminalDataList tdData)
        {
            return _ScheduleWriteFile(strTermNo, "SCHED_CHIME.txt", "FU_CHIME_", conn => _ScheduleWrite(conn, strTermNo, "FU_CHIME_WEEKLY_SCHED_", "FU_CHIME_INDIVIDUAL_SCHED", tdData.ChimeWeeklySched, tdData.ChimeIndividualSched));
        }

        public static void IsScheduleDataReadTrandfer(SQLiteConnection SqlConn, string strTermNo, ref TerminalDataList tdData)
        {
            _ScheduleRead(SqlConn, strTermNo, "TS_WEEKLY_SCHED_TRANSFER_", "TS_INDIVIDUAL_SCHED_TRANSFER", tdData.TransferWeeklySched, tdData.TransferIndividualSched);
        }

        /// <summary>スケジュール転送をDBに書き、設定ファイルとスケジュール転送ファイルを書き直す</summary>
        public static bool WriteScheduleDataTransfer(SQLiteConnection SqlConn, string strTermNo, TerminalDataList tdData)
        {
            _ScheduleWrite(SqlConn, strTermNo, "TS_WEEKLY_SCHED_TRANSFER_", "TS_INDIVIDUAL_SCHED_TRANSFER", tdData.TransferWeeklySched, tdData.TransferIndividualSched);
            // && means the transfer file is only written after the setting file succeeds.
            return WriteSettingFile(SqlConn, strTermNo, false) && SchedTransferFile.WriteFile(SqlConn, strTermNo, tdData);
        }

        public static bool WriteScheduleDataTransfer(string strTermNo, TerminalDataList tdData)
        {
            return _WithConn(conn => WriteScheduleDataTransfer(conn, strTermNo, tdData));
        }

        /// <summary>端末のスケジュール転送を全て消す</summary>
        public static void DeleteMobileScheduleDataTransfer(SQLiteConnection SqlConn, string strTermNo)
        {
            var tdData = new TerminalDataList();
            // The schedules of a fresh TerminalDataList are written in place of the stored ones.
            WriteScheduleDataTransfer(SqlConn, strTermNo, tdData);
        }
        #endregion
    }
}
