/*
 * Moves per-terminal settings between in-memory key/value lists and a SQLite database where each
 * terminal has its own table of KEYNAME/VALUE rows, found through TermNoList, which pairs a
 * terminal number with a table name. Every read goes through _TermRowsRead, which resolves the
 * table and returns its rows sorted by key. The list readers then split multi-row keys into
 * dictionaries keyed by terminal number, item number or position. Writes go through _TermRowsWrite
 * for single-row keys and the list writers for multi-row keys, and WriteSettingFile then rebuilds
 * the terminal's text file from the database rows. The remaining methods page the terminal
 * display, keep fallback message credentials in g_TcpMsgIdPw and check IPv4 text.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;

using DravoDex.Net.Application;
using QuaviLin.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Sql;

namespace SupportTool.Commons
{
    /// <summary>
    /// 端末データ: DBの Tbl&lt;端末番号&gt;(KEYNAME, VALUE) と TerminalBaseDataList / TerminalDataList の受け渡し
    /// </summary>
    public static partial class SSCommon
    {
        #region メモリ上の端末データ
        /// <summary>
        /// Replaces the caller's reference with a new empty list; the previous object is not
        /// cleared, so anything else holding it keeps its data.
        /// </summary>
        public static void SettingDataInit(ref TerminalDataList tdData)
        {
            tdData = new TerminalDataList();
        }

        /// <summary>
        /// Returns the empty string for a null list, a missing key or a stored null, so callers
        /// never need a null check on the result.
        /// </summary>
        public static string TBDataListRead(TerminalBaseDataList tbData, string strKeyName)
        {
            return tbData != null && tbData.TerminalData.TryGetValue(strKeyName, out var value) ? value ?? string.Empty : string.Empty;
        }

        /// <summary>
        /// Assigns through the indexer rather than calling Add, so a key that already exists has
        /// its value replaced; it behaves the same as TBDataListWrite below. The list must not be
        /// null, because the ref parameter is never reassigned here.
        /// </summary>
        public static void TBDataAdd(ref TerminalBaseDataList tbData, string strKeyName, string strValue)
        {
            tbData.TerminalData[strKeyName] = strValue;
        }

        public static void TBDataListWrite(ref TerminalBaseDataList tbData, string strKeyName, string strValue)
        {
            tbData.TerminalData[strKeyName] = strValue;
        }

        public static string TDataListRead(TerminalDataList tdData, string strKeyName)
        {
            return tdData != null && tdData.TerminalData.TryGetValue(strKeyName, out var value) ? value ?? string.Empty : string.Empty;
        }

        /// <summary>
        /// Same indexer assignment as TDataListWrite: a repeated key overwrites the earlier value.
        /// </summary>
        public static void TDataAdd(ref TerminalDataList tdData, string strKeyName, string strValue)
        {
            tdData.TerminalData[strKeyName] = strValue;
        }

        public static void TDataListWrite(ref TerminalDataList tdData, string strKeyName, string strValue)
        {
            tdData.TerminalData[strKeyName] = strValue;
        }

        /// <summary>キーの値をsrcの値に置き換える</summary>
        public static void TDataListReplace(ref TerminalDataList tdData, TerminalDataList src, string strKeyName)
        {
            // If src is null or lacks the key, the key ends up holding the empty string rather
            // than being removed, because TDataListRead falls back to "".
            tdData.TerminalData[strKeyName] = TDataListRead(src, strKeyName);
        }

        /// <summary>端末の通し番号(CONS_NUMBER)を端末番号順に振り直す</summary>
        public static void RefreshConsNumber()
        {
            // Numbering starts at 1 and follows the enumeration order of TerminalBaseList.Values,
            // so three terminals get "1", "2" and "3" in the order the collection yields them.
            int no = 1;
            foreach (var tb in MainDataList.TerminalBaseList.Values)
            {
                tb.TerminalData["CONS_NUMBER"] = (no++).ToString();
            }
        }
        #endregion

        #region DB読込
        /// <summary>端末番号のテーブル名(TermNoList)。無ければ空文字</summary>
        public static string DBGetTable(SQLiteConnection SqlConn, string strTermNo)
        {
            // A null or empty terminal number returns "" without querying the database.
            return string.IsNullOrEmpty(strTermNo) ? string.Empty : _ScalarRead(SqlConn, "SELECT TABLENAME FROM TermNoList WHERE TERMNO=@p", strTermNo);
        }

        /// <summary>テーブル名の端末番号(TermNoList)。無ければ空文字</summary>
        public static string DBGetNodeNo(SQLiteConnection SqlConn, string strTableName)
        {
            return string.IsNullOrEmpty(strTableName) ? string.Empty : _ScalarRead(SqlConn, "SELECT TERMNO FROM TermNoList WHERE TABLENAME=@p", strTableName);
        }

        /// <summary>
        /// Runs a single-parameter query inside the shared transaction SQLConst.g_Sqltrans.
        /// ExecuteScalar uses only the first column of the first row, so if TermNoList has
        /// duplicate matches, one of them is returned.
        /// </summary>
        private static string _ScalarRead(SQLiteConnection SqlConn, string strSql, string strParam)
        {
            using (var cmd = new SQLiteCommand(strSql, SqlConn, SQLConst.g_Sqltrans))
            {
                cmd.Parameters.AddWithValue("@p", strParam);
                return TryParseString(cmd.ExecuteScalar());
            }
        }

        /// <summary>端末テーブルの行(キー名順)。keyNamesを渡すとそのキーのみ</summary>
        private static List<DBTerminalData> _TermRowsRead(SQLiteConnection SqlConn, string strTermNo, IEnumerable<string> keyNames = null)
        {
            // An unknown terminal gives an empty list, so every reader built on this method
            // returns nothing rather than failing.
            var rows = new List<DBTerminalData>();
            string table = DBGetTable(SqlConn, strTermNo);
            if (string.IsNullOrEmpty(table)) return rows;
            // The key names are materialized once, so the placeholder text and the parameter loop
            // see the same sequence in the same order.
            var keys = keyNames?.ToArray();
            using (var cmd = new SQLiteCommand("SELECT KEYNAME, VALUE FROM " + table, SqlConn, SQLConst.g_Sqltrans))
            {
                // A null keyNames reads every row of the table; otherwise the query is narrowed to
                // the given keys.
                if (keys != null)
                {
                    // Builds one numbered placeholder per key; for the keys {"A", "B"} the text
                    // becomes " WHERE KEYNAME IN (@k0,@k1)" and the loop binds @k0="A" and
                    // @k1="B".
                    cmd.CommandText += " WHERE KEYNAME IN (" + string.Join(",", keys.Select((x, i) => "@k" + i)) + ")";
                    for (int i = 0; i < keys.Length; i++) cmd.Parameters.AddWithValue("@k" + i, keys[i]);
                }
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(new DBTerminalData { Keyname = TryParseString(reader[0]), Value = TryParseString(reader[1]) });
                    }
                }
            }
            // Sorts ordinally by key. OrderBy is stable, so rows sharing one key keep the order in
            // which the reader returned them, and the list readers depend on that order.
            return rows.OrderBy(x => x.Keyname, StringComparer.Ordinal).ToList();
        }

        /// <summary>キーの値(複数行は先頭)</summary>
        public static string DBDataRead(SQLiteConnection SqlConn, string strTermNo, string strKeyName)
        {
            // For a multi-row key this returns the first row in read order; a missing key or
            // terminal gives "".
            return _TermRowsRead(SqlConn, strTermNo, new[] { strKeyName }).FirstOrDefault()?.Value ?? string.Empty;
        }

        /// <summary>端末の全キーを基本データに読み込む</summary>
        public static bool IsDBBaseDataAllRead(SQLiteConnection SqlConn, string strTermNo, ref TerminalBaseDataList tbData, bool bClear, RelationTableDataList relation = null)
        {
            // On failure the error is logged and false is returned, and tbData may already be
            // partly filled. Without bClear, keys that are not in the database keep their old
            // values.
            try
            {
                if (bClear) tbData.AllClear();
                foreach (var row in _TermRowsRead(SqlConn, strTermNo))
                {
                    // A key with several rows ends up holding the value of its last row, because
                    // each row overwrites the previous one through the indexer.
                    tbData.TerminalData[row.Keyname] = row.Value;
                }
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>端末の全キーを設定データに読み込む(複数行のキーは各一覧へ)</summary>
        public static bool IsDBDataAllRead(SQLiteConnection SqlConn, string strTermNo, ref TerminalDataList tdData, bool bClear = false, RelationTableDataList relation = null)
        {
            try
            {
                // Only the key/value map is cleared here; the list properties below are replaced
                // regardless of bClear.
                if (bClear) tdData.TerminalData.Clear();
                foreach (var row in _TermRowsRead(SqlConn, strTermNo))
                {
                    // Multi-row keys collapse to their last row in TerminalData; the dictionaries
                    // built below carry every row of those keys.
                    tdData.TerminalData[row.Keyname] = row.Value;
                }
                // New collections are built and assigned, so lists from an earlier read of another
                // terminal never leak into this one.
                var addressBook = new Dictionary<string, List<string>>();
                var userSounds = new Dictionary<int, List<string>>();
                var cameraBook = new Dictionary<int, List<string>>();
                var unlock = new Dictionary<string, string>();
                DBAddressBookDataRead(SqlConn, strTermNo, ref addressBook);
                DBUserSoundDataRead(SqlConn, strTermNo, ref userSounds);
                DBNwCameraAddressBookDataRead(SqlConn, strTermNo, ref cameraBook);
                DBUnlockDataRead(SqlConn, strTermNo, ref unlock);
                // The out parameter always yields a new dictionary, so no prior instance is
                // needed.
                DBRingToneKindDataRead(SqlConn, strTermNo, out var ringToneKind);
                tdData.AddressBook = addressBook;
                tdData.UserSounds = userSounds;
                tdData.NwCameraAddressBook = cameraBook;
                tdData.UnlockSet = unlock;
                tdData.RingToneKind = ringToneKind;
                _ScheduleRead(SqlConn, strTermNo, "FU_REC_WEEKLY_SCHED_", null, tdData.RecordingWeeklySched, null);
                _ScheduleRead(SqlConn, strTermNo, "FU_CHIME_WEEKLY_SCHED_", "FU_CHIME_INDIVIDUAL_SCHED", tdData.ChimeWeeklySched, tdData.ChimeIndividualSched);
                _CallSendScheduleRead(SqlConn, strTermNo, tdData);
                IsScheduleDataReadTrandfer(SqlConn, strTermNo, ref tdData);
                _ContactOutputScheduleRead(SqlConn, strTermNo, tdData);
                // 呼出グループ(行番号→{グループ番号, 名称, ...})とカメラ連動(行番号→{カメラ番号, 名称, イベント, ...})
                tdData.CallGroupMain = _ListRowsRead(SqlConn, strTermNo, x => x == "SI_CALL_GROUP_INFO").Select((x, i) => new { i, x }).ToDictionary(x => x.i, x => x.x);
                // Keys are 0-based positions among the matching rows in sorted read order, so
                // three rows become 0, 1 and 2. _TermListsWrite writes them back ordered by that
                // key, which keeps the row order across a read and write.
                tdData.NwCameraInterLock = _ListRowsRead(SqlConn, strTermNo, x => x == "FU_NW_CAMERA_INTERLOCK_VER3_ENC").Select((x, i) => new { i, x }).ToDictionary(x => x.i, x => x.x);
                // カメラ映像設定(カメラ番号→{カメラ番号, 名称, プロファイル})はカメラアドレス帳と同じくカメラ番号で持つ
                tdData.NwCameraVideoSet = _ListRowsRead(SqlConn, strTermNo, x => x == "FU_NW_CAMERA_VIDEO_SET").GroupBy(x => TryParseInt32(x[0])).ToDictionary(x => x.Key, x => x.Last());
                // 監視スキャン(行ごとに 種別&&&対象、対象の無い端末は空の1行)
                tdData.ScanMonitoring = _TermRowsRead(SqlConn, strTermNo, new[] { "DS_SCAN_MONITORING" }).Select(x => x.Value).Where(x => x != string.Empty).ToList();
                // A snapshot of the key names after reading; when bClear is false it also contains
                // keys that were already in memory but are not in the database.
                tdData.AllSettingList = tdData.TerminalData.Keys.ToList();
                return true;
            }
            catch (Exception ex)
            {
                // An exception thrown after the key/value loop but before the list assignments
                // leaves TerminalData updated while the lists still hold their previous contents.
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>画面に必要な設定データを読み込む(端末の全キーを読む)</summary>
        public static bool IsDBDataMinimumRead(SQLiteConnection SqlConn, string strTermNo, ref TerminalDataList tdData, string strKeyName, bool bClear = false, RelationTableDataList relation = null)
        {
            // Delegates with the same clear flag, so the cost equals a full read of the terminal.
            return IsDBDataAllRead(SqlConn, strTermNo, ref tdData, bClear, relation);
        }

        /// <summary>複数行キーの各行を区切り文字で分けて返す</summary>
        private static IEnumerable<List<string>> _ListRowsRead(SQLiteConnection SqlConn, string strTermNo, Func<string, bool> keyMatch)
        {
            // Each call re-reads the terminal's whole table and filters it in memory by the key
            // predicate, so IsDBDataAllRead queries the table once per list it builds.
            return _TermRowsRead(SqlConn, strTermNo).Where(x => keyMatch(x.Keyname)).Select(x => SubStringData(x.Value));
        }

        /// <summary>アドレス帳(SI_ADDRESS_BOOK*)。先頭はテーブル名で、端末番号→残りの項目</summary>
        public static void DBAddressBookDataRead(SQLiteConnection SqlConn, string strTermNo, ref Dictionary<string, List<string>> dicAddressBook)
        {
            // A null dictionary is replaced with a new one; existing entries are kept and are
            // overwritten only for terminals found again.
            dicAddressBook = dicAddressBook ?? new Dictionary<string, List<string>>();
            foreach (var items in _ListRowsRead(SqlConn, strTermNo, x => x.StartsWith("SI_ADDRESS_BOOK", StringComparison.Ordinal)))
            {
                // The first item is a table name and is mapped back to a terminal number; rows
                // whose table is not in TermNoList are dropped.
                string termNo = DBGetNodeNo(SqlConn, items[0]);
                // The first item is removed from the stored list. When SI_ADDRESS_BOOK and
                // SI_ADDRESS_BOOK_VER3 both name the same table, the VER3 row sorts later
                // ordinally and its items win.
                if (!string.IsNullOrEmpty(termNo)) dicAddressBook[termNo] = items.Skip(1).ToList();
            }
        }

        /// <summary>ユーザー音(SI_USR_SOUND_SET*)。番号→項目</summary>
        public static void DBUserSoundDataRead(SQLiteConnection SqlConn, string strTermNo, ref Dictionary<int, List<string>> dicUserSound)
        {
            dicUserSound = dicUserSound ?? new Dictionary<int, List<string>>();
            foreach (var items in _ListRowsRead(SqlConn, strTermNo, x => x == "SI_USR_SOUND_SET"))
            {
                // The key is the parsed first item, but the whole list, including that first item,
                // is stored. If two rows parse to the same number, the later row wins.
                dicUserSound[TryParseInt32(items[0])] = items;
            }
        }

        /// <summary>ネットワークカメラのアドレス帳(SI_OTHER_PRODUCT_BOOK*)。番号→項目</summary>
        public static void DBNwCameraAddressBookDataRead(SQLiteConnection SqlConn, string strTermNo, ref Dictionary<int, List<string>> dicCamera)
        {
            dicCamera = dicCamera ?? new Dictionary<int, List<string>>();
            // The prefix match takes in every key that starts with SI_OTHER_PRODUCT_BOOK; for a
            // shared number, the row whose key sorts later overwrites the earlier one.
            foreach (var items in _ListRowsRead(SqlConn, strTermNo, x => x.StartsWith("SI_OTHER_PRODUCT_BOOK", StringComparison.Ordinal)))
            {
                dicCamera[TryParseInt32(items[0])] = items;
            }
        }

        /// <summary>解錠設定(FU_UNLOCK_SOUND*, FU_IP_UNLOCK_SET*)。端末番号→値</summary>
        public static void DBUnlockDataRead(SQLiteConnection SqlConn, string strTermNo, ref Dictionary<string, string> dicUnlock)
        {
            dicUnlock = dicUnlock ?? new Dictionary<string, string>();
            // Matches keys that start with FU_IP_UNLOCK_SET or that appear exactly in
            // SQLConst.ListKey_UNLOCK_SOUND.
            foreach (var items in _ListRowsRead(SqlConn, strTermNo, x => x.StartsWith("FU_IP_UNLOCK_SET", StringComparison.Ordinal) || SQLConst.ListKey_UNLOCK_SOUND.Contains(x)))
            {
                string termNo = DBGetNodeNo(SqlConn, items[0]);
                // The items after the table name are re-encoded into one string per terminal;
                // _TermListsWrite decodes this string again before writing it as rows.
                if (!string.IsNullOrEmpty(termNo)) dicUnlock[termNo] = SettingFile.ValueEncode(items.Skip(1));
            }
        }

        /// <summary>着信音種別(CA_RING_TONE_KIND)。端末番号→値</summary>
        public static void DBRingToneKindDataRead(SQLiteConnection SqlConn, string strTermNo, out Dictionary<string, string> dicRingToneKind)
        {
            // Unlike the other list readers, this one takes an out parameter, so it always starts
            // empty and ignores any earlier contents.
            dicRingToneKind = new Dictionary<string, string>();
            foreach (var items in _ListRowsRead(SqlConn, strTermNo, x => x == "CA_RING_TONE_KIND"))
            {
                string termNo = DBGetNodeNo(SqlConn, items[0]);
                // A terminal number that appears in several rows keeps the value from the last row
                // in read order.
                if (!string.IsNullOrEmpty(termNo)) dicRingToneKind[termNo] = SettingFile.ValueEncode(items.Skip(1));
            }
        }

        /// <summary>接点出力の用途(CU_CONTACT_OUTPUT_n_USAGE*)の行</summary>
        public static void DBContactOuntputUsageRead(SQLiteConnection SqlConn, string strTermNo, ref List<DBTerminalData> usageList)
        {
            // Replaces the caller's list with every row whose key starts with CU_CONTACT_OUTPUT_
            // and contains _USAGE anywhere, including every row of a multi-row key.
            usageList = _TermRowsRead(SqlConn, strTermNo).Where(x => x.Keyname.StartsWith("CU_CONTACT_OUTPUT_", StringComparison.Ordinal) && x.Keyname.Contains("_USAGE")).ToList();
        }
        #endregion

        #region DB書込・設定ファイル
        /// <summary>キーの行を置き換える(値が&amp;&amp;&amp;区切りの一覧なら一覧のまま1行)。複数行のキー(一覧)は一覧の書込みで書くので除く</summary>
        private static void _TermRowsWrite(SQLiteConnection SqlConn, string strTermNo, IEnumerable<KeyValuePair<string, string>> values)
        {
            string table = DBGetTable(SqlConn, strTermNo);
            // An unknown terminal writes nothing and raises no error.
            if (string.IsNullOrEmpty(table)) return;
            SQLCommon.Execute(SqlConn, conn =>
            {
                // Keys with more than one row are collected first and skipped below, because the
                // delete-then-insert would remove every row of such a key and leave only one.
                using (var cmd = new SQLiteCommand("SELECT KEYNAME FROM " + table + " GROUP BY KEYNAME HAVING COUNT(*) > 1", conn, SQLConst.g_Sqltrans))
                {
                    var listKeys = new HashSet<string>();
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read()) listKeys.Add(TryParseString(reader[0]));
                    }
                    // The same command object is reused for every write: the two parameters are
                    // added once, and only their values and the SQL text change for each key.
                    cmd.CommandText = string.Empty;
                    cmd.Parameters.AddWithValue("@k", string.Empty);
                    cmd.Parameters.AddWithValue("@v", string.Empty);
                    foreach (var kv in values.Where(x => !listKeys.Contains(x.Key)))
                    {
                        cmd.Parameters["@k"].Value = kv.Key;
                        cmd.Parameters["@v"].Value = kv.Value ?? string.Empty;
                        // Deleting and then inserting, instead of updating, creates a key that
                        // does not yet exist and leaves exactly one row for it; a null value is
                        // stored as "".
                        cmd.CommandText = "DELETE FROM " + table + " WHERE KEYNAME=@k";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "INSERT INTO " + table + " (KEYNAME, VALUE) VALUES (@k, @v)";
                        cmd.ExecuteNonQuery();
                    }
                }
            });
        }

        /// <summary>
        /// 設定データのうち、区分(キーの接頭辞)またはキーで指定した項目をDBに書き、fileOutputのとき設定ファイルも書く
        /// </summary>
        public static bool ReadWriteSettingFile(SQLiteConnection SqlConn, string strTermNo, TerminalDataList tdData, TerminalBaseDataList tbData, List<string> categories = null, List<string> keyNames = null, bool fileOutput = false)
        {
            try
            {
                var values = new Dictionary<string, string>();
                // The base data is gathered first and the setting data second, so a key present in
                // both takes the value from tdData.
                foreach (var data in new[] { tbData?.TerminalData, tdData?.TerminalData }.Where(x => x != null))
                {
                    foreach (var kv in data)
                    {
                        // With neither categories nor keyNames given, every key is selected.
                        bool all = (categories == null || categories.Count == 0) && (keyNames == null || keyNames.Count == 0);
                        // A category matches its prefix plus an underscore, so "SI" selects
                        // "SI_ADDRESS_BOOK" but not a key starting "SIX". keyNames must match
                        // exactly.
                        if (all || (keyNames?.Contains(kv.Key) ?? false) || (categories?.Any(x => kv.Key.StartsWith(x + "_", StringComparison.Ordinal)) ?? false))
                        {
                            values[kv.Key] = kv.Value;
                        }
                    }
                }
                // 作業用のキーはDBに書かない
                values.Remove("CONS_NUMBER");
                values.Remove("LoadDirectory");
                values.Remove("SoundDirectory");
                // Single-row keys are written first; any key that is currently multi-row in the
                // table is left to the list writer.
                _TermRowsWrite(SqlConn, strTermNo, values);
                // The lists exist only on TerminalDataList, so a call with just base data writes
                // no lists.
                if (tdData != null) _TermListsWrite(SqlConn, strTermNo, tdData, categories, keyNames);
                // Returns true without touching the file when fileOutput is false. Otherwise the
                // file is rebuilt from the database after both writes, so it reflects them.
                return !fileOutput || WriteSettingFile(SqlConn, strTermNo, false);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 設定データの一覧(アドレス帳・解錠・カメラ・ユーザー音・着信音種別・呼出グループ・カメラ連動)を複数行のキーで書く。
        /// 区分もキーも指定がなければ全て、あればその区分かキーの一覧のみ
        /// </summary>
        private static void _TermListsWrite(SQLiteConnection SqlConn, string strTermNo, TerminalDataList tdData, List<string> categories, List<string> keyNames)
        {
            // Uses the same selection rule as ReadWriteSettingFile: no categories and no keys
            // means every list is written.
            bool all = (categories == null || categories.Count == 0) && (keyNames == null || keyNames.Count == 0);
            // Here a category is compared with the first two characters of each list key, so "FU"
            // selects both the unlock book and the camera lists; a list is written if any of its
            // names is selected.
            Func<string[], bool> target = keys => all || keys.Any(x => (keyNames?.Contains(x) ?? false) || (categories?.Contains(x.Substring(0, 2)) ?? false));
            // Turns each terminal's single encoded string back into an item list, treating a null
            // value as "", to match the form the book writer receives from AddressBook.
            Func<Dictionary<string, string>, Dictionary<string, List<string>>> decode = dic => dic.ToDictionary(x => x.Key, x => SettingFile.ValueDecode(x.Value ?? string.Empty).ToList());
            // Both key names go to the selector, so asking for either one rewrites the address
            // book.
            if (target(new[] { "SI_ADDRESS_BOOK", "SI_ADDRESS_BOOK_VER3" })) _TermBookWrite(SqlConn, strTermNo, "SI_ADDRESS_BOOK_VER3", tdData.AddressBook, "SI_ADDRESS_BOOK");
            if (target(SQLConst.ListKey_UNLOCK_SOUND.Concat(new[] { "FU_IP_UNLOCK_SET" }).ToArray())) _TermBookWrite(SqlConn, strTermNo, "FU_UNLOCK_SOUND_VER2", decode(tdData.UnlockSet), "FU_UNLOCK_SOUND", "FU_IP_UNLOCK_SET");
            if (target(new[] { "CA_RING_TONE_KIND" })) _TermBookWrite(SqlConn, strTermNo, "CA_RING_TONE_KIND", decode(tdData.RingToneKind));
            // Entries are written in ascending key order, so the row order is deterministic and,
            // for position-keyed lists, matches the order in which they were read.
            if (target(new[] { "SI_USR_SOUND_SET" })) _TermListWrite(SqlConn, strTermNo, "SI_USR_SOUND_SET", tdData.UserSounds.OrderBy(x => x.Key).Select(x => SettingFile.ValueEncode(x.Value)));
            if (target(new[] { "SI_CALL_GROUP_INFO" })) _TermListWrite(SqlConn, strTermNo, "SI_CALL_GROUP_INFO", tdData.CallGroupMain.OrderBy(x => x.Key).Select(x => SettingFile.ValueEncode(x.Value)));
            if (target(new[] { "FU_NW_CAMERA_INTERLOCK_VER3_ENC" })) _TermListWrite(SqlConn, strTermNo, "FU_NW_CAMERA_INTERLOCK_VER3_ENC", tdData.NwCameraInterLock.OrderBy(x => x.Key).Select(x => SettingFile.ValueEncode(x.Value)));
            if (target(new[] { "FU_NW_CAMERA_VIDEO_SET" })) _TermListWrite(SqlConn, strTermNo, "FU_NW_CAMERA_VIDEO_SET", tdData.NwCameraVideoSet.OrderBy(x => x.Key).Select(x => SettingFile.ValueEncode(x.Value)));
            if (target(SQLConst.ListKey_OTHER_PRODUCT_BOOK)) _TermListWrite(SqlConn, strTermNo, "SI_OTHER_PRODUCT_BOOK_VER3", tdData.NwCameraAddressBook.OrderBy(x => x.Key).Select(x => SettingFile.ValueEncode(x.Value)), SQLConst.ListKey_OTHER_PRODUCT_BOOK);
            // 監視スキャンは、その保存(キー指定)のときのみ
            if (keyNames?.Contains("DS_SCAN_MONITORING") ?? false) _TermListWrite(SqlConn, strTermNo, "DS_SCAN_MONITORING", tdData.ScanMonitoring.DefaultIfEmpty(string.Empty));
            // 全館一斉放送の相手・選択(テーブル名を&&&で繋ぐ)は、その保存(ListKey_PA_ALL_PAGING_DST)のときのみ
            if (keyNames?.Contains("PA_ALL_PAGING_SELECT") ?? false)
            {
                // The terminal's device type comes from its BI_DEVICE_TYPE value. A terminal or
                // type missing from MainDataList throws here, and the caller logs the error and
                // returns false.
                string kind = MainDataList.DeviceTypes[TBDataListRead(MainDataList.TerminalBaseList[strTermNo], "BI_DEVICE_TYPE")].KeyName;
                // Each terminal number in the list is turned into its table name, and all of them
                // are joined into one value, so the key is written as a single row.
                Func<List<string>, string[]> join = l => new[] { string.Join("&&&", l.Select(x => DBGetTable(SqlConn, x))) };
                // The destination key depends on the device type: IX-MV uses CA_ALL_PAGING_DST and
                // every other type uses PA_ALL_PAGING_DST.
                _TermListWrite(SqlConn, strTermNo, kind == "IX-MV" ? "CA_ALL_PAGING_DST" : "PA_ALL_PAGING_DST", join(tdData.AllPagingDst));
                _TermListWrite(SqlConn, strTermNo, Device.CanAllPagingSelectKeyNameVer5(kind) ? "PA_ALL_PAGING_SELECT_VER5" : "PA_ALL_PAGING_SELECT", join(tdData.AllPagingSelect));
            }
        }

        /// <summary>
        /// Overload without key names; only categories, or nothing at all, select what is written.
        /// </summary>
        public static bool ReadWriteSettingFile(SQLiteConnection SqlConn, string strTermNo, TerminalDataList tdData, TerminalBaseDataList tbData, List<string> categories, bool fileOutput)
        {
            return ReadWriteSettingFile(SqlConn, strTermNo, tdData, tbData, categories, null, fileOutput);
        }

        /// <summary>新しい端末の項目(ひな形の行itemListの項目順)をDBと設定ファイルに書く</summary>
        public static bool WriteSettingFile(SQLiteConnection SqlConn, string strTermNo, TerminalDataList tdData, TerminalBaseDataList tbData, string[] itemList)
        {
            try
            {
                // Template lines that LineDecode cannot parse are skipped, and the first field of
                // each line is the key. Distinct writes a key that appears twice only once. The
                // value comes from tbData when it has the key, otherwise from tdData, and a
                // missing key gives "".
                var values = itemList.Select(SettingFile.LineDecode).Where(x => x != null).Select(x => x[0]).Distinct().Select(key => new KeyValuePair<string, string>(key,
                    tbData.TerminalData.ContainsKey(key) ? TBDataListRead(tbData, key) : TDataListRead(tdData, key)));
                _TermRowsWrite(SqlConn, strTermNo, values);
                // After the rows are stored, the file is regenerated from the full table, not only
                // from itemList.
                return WriteSettingFile(SqlConn, strTermNo, false);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 端末の設定ファイル(LoadDirectory)をDBの内容で書き直す。値のテーブル名は端末番号に戻す
        /// </summary>
        public static bool WriteSettingFile(SQLiteConnection SqlConn, string strTermNo, bool bExport)
        {
            try
            {
                // The terminal must already be loaded in MainDataList; otherwise false is returned
                // and no file is written.
                if (!MainDataList.TerminalBaseList.TryGetValue(strTermNo, out var tb)) return false;
                string path = TBDataListRead(tb, "LoadDirectory");
                if (string.IsNullOrEmpty(path)) return false;
                // One line is written per row, in sorted key order. Each value is decoded into
                // items, and any item that is a key of TableList is replaced with the mapped
                // terminal number; for example, the items ["T5", "abc"] with T5 mapped to "0005"
                // become ["0005", "abc"] before being encoded again.
                var lines = _TermRowsRead(SqlConn, strTermNo).Select(row => CreateFileFormatLine(row.Keyname,
                    SettingFile.ValueEncode(SettingFile.ValueDecode(row.Value).Select(x => MainDataList.TableList.TryGetValue(x, out var no) ? no : x))));
                // The whole file is overwritten in SettingFile.TextEncoding.
                File.WriteAllLines(path, lines, SettingFile.TextEncoding);
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// ひな形の項目のうち端末に無いものを追加する(機種のひな形更新)
        /// </summary>
        public static void UpdateTerminalData(SQLiteConnection SqlConn, string strTermNo, TerminalBaseDataList tbTemplate, TerminalDataList tdTemplate)
        {
            // Key names already in the terminal table; template entries for these keys are
            // skipped, so existing values are never overwritten.
            var exists = new HashSet<string>(_TermRowsRead(SqlConn, strTermNo).Select(x => x.Keyname));
            // The base template comes first in the concatenation, so when both templates define a
            // key, GroupBy with First keeps the base template's value.
            var values = tbTemplate.TerminalData.Concat(tdTemplate.TerminalData)
                .Where(x => !exists.Contains(x.Key) && x.Key != "CONS_NUMBER" && x.Key != "LoadDirectory")
                .GroupBy(x => x.Key).Select(x => x.First()).ToList();
            _TermRowsWrite(SqlConn, strTermNo, values);
            // Only keys that come from the base template are copied into the loaded base data, so
            // the in-memory list matches the new rows; nothing in memory is updated when the
            // terminal is not loaded.
            var tb = MainDataList.TerminalBaseList.TryGetValue(strTermNo, out var b) ? b : null;
            foreach (var kv in values.Where(x => tb != null && tbTemplate.TerminalData.ContainsKey(x.Key)))
            {
                tb.TerminalData[kv.Key] = kv.Value;
            }
        }

        /// <summary>端末の保存ファイル名(機種-端末番号-日時)</summary>
        public static string CreateSaveFileName(string strTermNo, DateTime dt)
        {
            // Falls back to "IX" when the terminal or its device type is not found in
            // MainDataList.
            string kind = MainDataList.TerminalBaseList.TryGetValue(strTermNo, out var tb) && MainDataList.DeviceTypes.TryGetValue(TBDataListRead(tb, "BI_DEVICE_TYPE"), out var dType) ? dType.KeyName : "IX";
            // The timestamp is 14 digits on a 24-hour clock, so files saved at different seconds
            // get different names.
            return kind + SettingFile.SETTING_FILENAME_DELIMITER + strTermNo + SettingFile.SETTING_FILENAME_DELIMITER + dt.ToString("yyyyMMddHHmmss") + ".txt";
        }
        #endregion
            #region 表示・通信
        /// <summary>一覧に表示する端末の範囲(表示開始位置から表示件数分)</summary>
        public static void GetTermDispRowsIndex(ref int iStart, ref int iEnd, int iCount)
        {
            // The stored offset is clamped to the range 0 to iCount.
            iStart = Math.Min(Math.Max(0, g_TerminalDispRowsOffset), iCount);
            int interval = MainDataList.SupportData.iTerminal_Disp_interval;
            // A non-positive interval means no paging, so every row is shown. For example, offset
            // 40, interval 20 and 50 rows give the range 40 to 50.
            iEnd = interval > 0 ? Math.Min(iStart + interval, iCount) : iCount;
        }

        /// <summary>
        /// 表示する端末の範囲を切り替える。bNextのときは次の範囲へ進む。切り替えたらtrue
        /// </summary>
        public static bool ChangeRowsVisible(SQLiteConnection SqlConn, bool bNext, int iMax)
        {
            int interval = MainDataList.SupportData.iTerminal_Disp_interval;
            // When not advancing, or when paging is off, the offset is left unchanged and the
            // result only tells whether it still lies inside iMax.
            if (!bNext || interval <= 0) return g_TerminalDispRowsOffset < iMax;
            // With offset 20, interval 20 and iMax 50, the offset moves to 40 and the method
            // returns true; on the next call 60 is at least 50, so it returns false and the offset
            // stays at 40.
            if (g_TerminalDispRowsOffset + interval >= iMax) return false;
            g_TerminalDispRowsOffset += interval;
            return true;
        }

        /// <summary>
        /// SIPの主アドレスが変わった端末(旧アドレス→新アドレス)を参照していれば書き換える。書き換えたらtrue
        /// </summary>
        public static bool ChangeSipPrimaryIPAddress(SQLiteConnection SqlConn, string strTermNo, ref TerminalDataList tdData, Dictionary<string, string> changedAddress, string strProductCode)
        {
            bool changed = false;
            // Only the IPv4 and IPv6 primary SIP address keys are checked; changedAddress maps
            // each old address to its new one.
            foreach (var key in new[] { "NE_IPV4_PRIMARY_SIP_ADDR", "NE_IPV6_PRIMARY_SIP_ADDR" })
            {
                string value = TDataListRead(tdData, key);
                // Empty values, addresses that are not in the map and entries mapped to themselves
                // are left alone and do not count as changes.
                if (!string.IsNullOrEmpty(value) && changedAddress.TryGetValue(value, out var newValue) && newValue != value)
                {
                    // Only the in-memory list is updated; the caller must save it to write the
                    // change to the database.
                    tdData.TerminalData[key] = newValue;
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>通信に成功したID/パスワードを端末番号毎に覚える</summary>
        public static void SetTcpMsgIdPw(TerminalBaseDataList tbData)
        {
            string termNo = TBDataListRead(tbData, "BI_NODE_NO");
            // The first pair recorded for a terminal is kept, so a later call does not replace the
            // administrator pair set by SetAdminIdPw.
            if (g_TcpMsgIdPw.ContainsKey(termNo)) return;
            tbData.GetCommunicationIdPassword(out var id, out var pw, out _, out _);
            g_TcpMsgIdPw[termNo] = new[] { id, pw };
        }

        /// <summary>
        /// 通信IDで失敗したとき、機器の管理者ID/パスワードに切り替える。再送できるときtrue
        /// </summary>
        public static bool SetAdminIdPw(TerminalBaseDataList tbData, string strTermNo, ref string[] recvMsg)
        {
            tbData.GetCommunicationIdPassword(out var id, out var pw, out var id2, out var pw2);
            // Returns false when there is no second ID or when the stored pair already uses it, so
            // the switch happens once and is not retried for the same terminal. strTermNo must use
            // the same form as the BI_NODE_NO key used by SetTcpMsgIdPw.
            if (string.IsNullOrEmpty(id2) || (g_TcpMsgIdPw.TryGetValue(strTermNo, out var used) && used[0] == id2)) return false;
            g_TcpMsgIdPw[strTermNo] = new[] { id2, pw2 };
            // The reply is cleared so that the caller resends with the new credentials instead of
            // acting on the failed answer.
            recvMsg = null;
            return true;
        }

        /// <summary>IPv4の1オクテット(0～255)か</summary>
        public static bool CheckOctetData(string strData)
        {
            // Accepts only the canonical form: "255" passes, "256" fails, and "007" and "-0" fail
            // because the trimmed text differs from the number's own string. " 12 " passes because
            // int.TryParse allows surrounding whitespace and Trim removes it. A null input fails
            // at TryParse.
            return int.TryParse(strData, out int n) && n >= 0 && n <= 255 && strData.Trim() == n.ToString();
        }

        public static bool CheckArrayOctetData(List<string> octets)
        {
            // An empty list counts as valid, because All is true when there are no elements.
            return octets.All(CheckOctetData);
        }

        public static bool IsTryParseIPv4(string strAddress)
        {
            // A null input becomes "", which splits into one part and fails. Three or five parts
            // also fail, because exactly four valid octets are required.
            var parts = (strAddress ?? string.Empty).Split('.');
            return parts.Length == 4 && parts.All(CheckOctetData);
        }

        /// <summary>IPv4アドレスをオクテットの配列にする</summary>
        public static bool IsSubStringIPv4(string strAddress, out List<string> octets)
        {
            // On success this returns the four octet strings in order, exactly as written; on
            // failure octets is null and the result is false.
            octets = IsTryParseIPv4(strAddress) ? strAddress.Split('.').ToList() : null;
            return octets != null;
        }
        #endregion
    }
}
