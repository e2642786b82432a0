/*
 * Provides the static helpers the settings screens use to check and generate IPv4 and IPv6
 * addresses, to map sound names to stored sound numbers and back, to resolve key names by
 * reflection, and to keep small list files in the CommonData folder in step with terminal changes.
 * Every list file goes through _ReadListFile and _WriteListFile. A read splits each non-blank line
 * into fields and keys the rows by position. An update reads the whole file, changes the rows and
 * rewrites the whole file. Sound lookups pick the IX table or a per-device Ver3 table, and the
 * number "12" marks a user sound whose own number travels in a separate value. Setting files and
 * SIF ini files are read into terminal data, and the SIF keys are then passed to
 * ReadWriteSettingFile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Numerics;

using DravoDex.Net.Application;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;

namespace SupportTool.Commons
{
    /// <summary>
    /// 設定項目の補助: アドレス、サウンド、システムフォルダのファイル、端末番号の参照の更新、スケジュール
    /// </summary>
    public static partial class SSCommon
    {
        #region IPアドレス
        /// <summary>IPv6アドレスを8つの16進数文字列にする(省略形を展開)。不正ならnull</summary>
        public static string[] ChangeStringv6(this string strAddress)
        {
            // TryParse also accepts IPv4 text, so the family check is what turns IPv4 into null; a
            // null input becomes empty text, which fails to parse.
            if (!IPAddress.TryParse(strAddress ?? string.Empty, out var ip) || ip.AddressFamily != AddressFamily.InterNetworkV6) return null;
            var bytes = ip.GetAddressBytes();
            // Each group joins two big-endian bytes and is printed as uppercase hex without
            // leading zeros, e.g. bytes 0x0D,0xB8 give "DB8", and "::1" expands to seven "0"
            // groups followed by "1".
            return Enumerable.Range(0, 8).Select(i => ((bytes[i * 2] << 8) | bytes[i * 2 + 1]).ToString("X")).ToArray();
        }

        /// <summary>8つの16進数文字列を、各4桁を0で埋めたIPv6アドレスにする(比較用)</summary>
        public static string ChangeV6AllZero(this string[] aryAddress)
        {
            // Padding every group to four digits makes shorthand forms comparable, e.g.
            // {"FE80","0",…,"1"} becomes "FE80:0000:…:0001"; a null array gives empty text and a
            // null group gives "0000".
            return aryAddress == null ? string.Empty : string.Join(":", aryAddress.Select(x => (x ?? string.Empty).PadLeft(4, '0')));
        }

        /// <summary>8つの16進数文字列からIPv6アドレス(省略形)を作る</summary>
        public static string TryParseIPv6(string[] aryAddress)
        {
            // Re-parsing the joined groups lets IPAddress compress runs of zeros, e.g.
            // "FE80:0:0:0:0:0:0:1" becomes "FE80::1"; the result is uppercased so it matches the
            // other helpers, and unparsable input gives empty text.
            return aryAddress != null && IPAddress.TryParse(string.Join(":", aryAddress), out var ip) ? ip.ToString().ToUpper() : string.Empty;
        }

        /// <summary>IPv6アドレスを8つの数値にする。不正ならnull。bServerでないときはIPv4埋め込み形式を認めない</summary>
        public static int[] TryParseHexaIPv6(string strAddress, bool bServer)
        {
            if (string.IsNullOrEmpty(strAddress) || (!bServer && strAddress.Contains("."))) return null;
            // Each hex group becomes an int from 0 to 65535, and a null from ChangeStringv6
            // propagates as null.
            return ChangeStringv6(strAddress)?.Select(x => Convert.ToInt32(x, 16)).ToArray();
        }

        /// <summary>オクテットの文字列配列からIPv4アドレスを作る</summary>
        public static string PlasticIPAddress(string[] aryOctet)
        {
            // Each octet is passed through TryParseInt32 and rejoined with dots; the number and
            // range of octets are not checked here, so callers pass four checked values.
            return string.Join(".", aryOctet.Select(x => TryParseInt32(x)));
        }

        public static bool IsOverlapIPv4(string strAddress, List<string> lstAddress)
        {
            return lstAddress.Contains(strAddress);
        }

        /// <summary>IPv6アドレス(8つの16進数文字列)が一覧(同形式)にあるか</summary>
        public static bool IsOverlapIPv6(string[] aryAddress, ArrayList lstAddress)
        {
            // Both sides are padded to full form so that shorthand and expanded spellings match;
            // entries of the ArrayList that are not string[] are skipped by OfType.
            string address = ChangeV6AllZero(aryAddress);
            return lstAddress.OfType<string[]>().Any(x => ChangeV6AllZero(x) == address);
        }

        /// <summary>
        /// 開始アドレスから使用中のアドレスを除いてiCount個のIPv4アドレスを作る。開始アドレスが不正ならfalse
        /// </summary>
        public static bool CreateIPv4Address(int[] aryStart, int[] aryDefault, int iCount, List<string> lstUsed, ref List<string> lstCreate, string strCaller)
        {
            // The output list is replaced before any check, so a caller gets an empty list even
            // when false is returned.
            lstCreate = new List<string>();
            if (aryStart.Length != 4 || aryStart.Any(x => x < 0 || x > 255)) return false;
            // The octets are packed into one 32-bit value held in a long, e.g. {192,168,0,1} gives
            // 0xC0A80001; the long leaves room for the loop to step past the top address.
            long address = aryStart.Aggregate(0L, (a, x) => (a << 8) | (uint)x);
            for (; lstCreate.Count < iCount && address <= 0xFFFFFFFFL; address++)
            {
                string str = string.Join(".", new[] { 24, 16, 8, 0 }.Select(x => (address >> x) & 0xFF));
                // Addresses already in use are skipped and do not count toward iCount.
                if (!lstUsed.Contains(str)) lstCreate.Add(str);
            }
            return true;
        }

        /// <summary>
        /// 開始アドレスから使用中のアドレスを除いてiCount個のIPv6アドレスを作る。開始アドレスが不正、または下位64ビットを超えるときfalse
        /// </summary>
        public static bool CreateIPv6Address(string strStart, int iCount, ArrayList lstUsed, ref List<string> lstCreate, string strCaller)
        {
            lstCreate = new List<string>();
            if (!IPAddress.TryParse(strStart ?? string.Empty, out var ip) || ip.AddressFamily != AddressFamily.InterNetworkV6) return false;
            var bytes = ip.GetAddressBytes();
            // The upper 64 bits stay fixed as the prefix, and only the interface part is
            // incremented.
            var high = bytes.Take(8).ToArray();
            // BigInteger reads little-endian bytes, so the low eight bytes are reversed; the
            // appended zero byte keeps the value positive when the top bit is set, as with a low
            // half of 80 00 00 00 00 00 00 00.
            var low = new BigInteger(bytes.Skip(8).Reverse().Concat(new byte[] { 0 }).ToArray());
            // The used addresses are padded once into a set, so each candidate needs only one
            // lookup.
            var used = new HashSet<string>(lstUsed.OfType<string[]>().Select(ChangeV6AllZero));
            for (; lstCreate.Count < iCount; low++)
            {
                // Passing 2^64-1 would need a change to the prefix, so false is returned;
                // addresses already added stay in lstCreate.
                if (low > ulong.MaxValue) return false;
                // ToByteArray is little-endian and can be shorter than eight bytes, or nine with a
                // sign byte; padding with eight zeros and taking eight gives exactly eight, and
                // reversing restores network order.
                var lowBytes = low.ToByteArray().Concat(new byte[8]).Take(8).Reverse();
                string str = new IPAddress(high.Concat(lowBytes).ToArray()).ToString().ToUpper();
                // The candidate is converted back to padded form so the lookup does not depend on
                // the shorthand IPAddress produced.
                if (!used.Contains(ChangeV6AllZero(ChangeStringv6(str)))) lstCreate.Add(str);
            }
            return true;
        }
        #endregion

        #region サウンド・コンボボックス
        /// <summary>IXの既定音の名称一覧</summary>
        public static List<string> CreateDefaultSoundsList()
        {
            // Only the names are listed; GetComboValue later finds the number for a chosen name by
            // searching the same table.
            return ComboBoxItems.DefaultSound.Values.ToList();
        }

        /// <summary>機種の既定音(番号→名称)</summary>
        private static Dictionary<string, string> _DefaultSoundsVer3(string strDeviceTypeName)
        {
            // Any other device name, null included, uses the generic Ver3 table.
            switch (strDeviceTypeName)
            {
                case "IX-EA": case "IX-DVM": case "IX-FA": return ComboBoxItems.DefaultSoundVer3EA_FA;
                case "IX-SPMIC": return ComboBoxItems.DefaultSoundVer3SPMIC;
                default: return ComboBoxItems.DefaultSoundVer3;
            }
        }

        /// <summary>NewIXの機種の既定音の名称一覧</summary>
        public static List<string> CreateDefaultSoundsListVer3(string strDeviceTypeName)
        {
            return _DefaultSoundsVer3(strDeviceTypeName).Values.ToList();
        }

        /// <summary>既定音の名称の後にユーザー音(番号→{番号, 名称, ...})の名称を並べる</summary>
        public static List<string> CreateSoundsList(Dictionary<int, List<string>> dicUserSound, List<string> lstDefault)
        {
            // Default names come first, then user sounds ordered by their int key using field 1 as
            // the name; user sounds with an empty name are left out of the list.
            return lstDefault.Concat(dicUserSound.OrderBy(x => x.Key).Select(x => GetArrayItem(x.Value, 1)).Where(x => !string.IsNullOrEmpty(x))).ToList();
        }

        /// <summary>
        /// 名称から音番号を返す。ユーザー音は"12"で、その番号をstrCustomNoに入れる。該当なしは空文字
        /// </summary>
        public static string GetSoundIndexFromValueVer3(string strValue, Dictionary<int, List<string>> dicUserSound, Dictionary<string, string> dicDefault, ref string strCustomNo)
        {
            // When nothing matches, FirstOrDefault returns a default pair whose string key is
            // null; a default entry under "12" is treated as the user-sound slot, so the search
            // goes on to user sounds.
            string key = dicDefault.FirstOrDefault(x => x.Value == strValue).Key;
            if (key != null && key != "12") return key;
            // The user sound's field 0 is its own number and is written to strCustomNo;
            // strCustomNo is left as it was when nothing matches.
            var user = dicUserSound.Values.FirstOrDefault(x => GetArrayItem(x, 1) == strValue);
            if (user == null) return string.Empty;
            strCustomNo = GetArrayItem(user, 0);
            return "12";
        }

        /// <summary>音番号(ユーザー音はstrCustomNo)の名称。該当なしは空文字</summary>
        public static string GetComboDataDetail(Dictionary<int, List<string>> dicUserSound, string strKeyName, string strNo, string strCustomNo, string strReleaseType, string strDeviceTypeName)
        {
            // IX releases use only the DefaultSound table and no user sounds; a null number is
            // replaced by empty text because Dictionary.TryGetValue throws on a null key.
            if (strReleaseType == "IX") return ComboBoxItems.DefaultSound.TryGetValue(strNo ?? string.Empty, out var ix) ? ix : string.Empty;
            // User sound numbers are compared after TryParseInt32 on both sides, not as text.
            if (strNo == "12") return dicUserSound.Values.Where(x => TryParseInt32(GetArrayItem(x, 0)) == TryParseInt32(strCustomNo)).Select(x => GetArrayItem(x, 1)).FirstOrDefault() ?? string.Empty;
            return _DefaultSoundsVer3(strDeviceTypeName).TryGetValue(strNo ?? string.Empty, out var name) ? name : string.Empty;
        }

        /// <summary>端末データの音番号(strKeyName)とユーザー音番号(strCustomKey)からコンボボックスの表示名を作る</summary>
        public static string GetComboData(TerminalDataList tdData, string strKeyName, string strCustomKey, string strReleaseType, string strDeviceTypeName)
        {
            // 音以外のコンボボックス(グループ番号・時刻等)は値のまま
            if (strKeyName.IndexOf("SOUND", StringComparison.Ordinal) < 0 && strKeyName.IndexOf("TONE", StringComparison.Ordinal) < 0) return TDataListRead(tdData, strKeyName);
            // The key's stored sound number and the stored user sound number are both read from
            // terminal data and handed to GetComboDataDetail.
            return GetComboDataDetail(tdData.UserSounds, strKeyName, TDataListRead(tdData, strKeyName), TDataListRead(tdData, strCustomKey), strReleaseType, strDeviceTypeName);
        }

        /// <summary>
        /// コンボボックスの表示名を設定値(音番号)に戻す。該当がなければ表示名のまま返す
        /// </summary>
        public static string GetComboValue(Dictionary<int, List<string>> dicUserSound, string strKeyName, string strText, string strReleaseType, string strItemFlag, string strDeviceKeyName, ref string strMsg, ref bool bMinMax)
        {
            string custom = string.Empty;
            // On the Ver3 path a user sound comes back as "12".
            string value = strReleaseType == "IX" ? ComboBoxItems.DefaultSound.FirstOrDefault(x => x.Value == strText).Key
                : GetSoundIndexFromValueVer3(strText, dicUserSound, _DefaultSoundsVer3(strDeviceKeyName), ref custom);
            // Text that maps to no number is returned as it is, so a value such as a group number
            // "3" passes through unchanged.
            return string.IsNullOrEmpty(value) ? strText : value;
        }

        /// <summary>接点出力の用途のコンボボックス(LIST "ContactOutputUsageVer3_機種" が無ければ "ContactOutputUsageVer3")</summary>
        public static Dictionary<string, string> CreateContactOutputUseComboList(string strDeviceKeyName, int iOutputNo)
        {
            var items = ComboBoxItems.Get("ContactOutputUsageVer3_" + strDeviceKeyName);
            // An empty device-specific list counts as absent, so the generic list is returned.
            return items.Count > 0 ? items : ComboBoxItems.Get("ContactOutputUsageVer3");
        }

        /// <summary>選んだユーザー音ファイル(フルパス)を端末の音源フォルダ(SoundDirectory\端末番号)に複写する</summary>
        public static void CopySoundFile(TerminalDataList tdData, TerminalBaseDataList tbData, string strFileName)
        {
            // The target folder is the terminal's SoundDirectory setting joined with its node
            // number.
            string dst = Path.Combine(TDataListRead(tdData, "SoundDirectory"), TBDataListRead(tbData, "BI_NODE_NO"));
            // A missing source file is ignored without any message.
            if (!File.Exists(strFileName)) return;
            Directory.CreateDirectory(dst);
            // Overwrite is on, so a file with the same name in the folder is replaced.
            File.Copy(strFileName, Path.Combine(dst, Path.GetFileName(strFileName)), true);
        }

        /// <summary>音源一覧ファイル(番号&amp;&amp;&amp;ファイル名&amp;&amp;&amp;サイズ)を読む</summary>
        public static bool ReadSoundList(string strPath, ref List<SoundList> lstSound)
        {
            try
            {
                // Blank lines are skipped; fields 0 and 2 are parsed as the number and the size,
                // and field 1 is kept as the file name.
                lstSound = File.ReadAllLines(strPath, g_FileFormatEncoding).Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => SubStringData(x))
                    .Select(x => new SoundList { m_no = TryParseInt32(GetArrayItem(x, 0)), m_fname = GetArrayItem(x, 1), m_size = TryParseInt64(GetArrayItem(x, 2)) }).ToList();
                return true;
            }
            catch (Exception ex)
            {
                // On any failure lstSound keeps its earlier value, because it is assigned only
                // after the whole query has run.
                AppCommon.Logger.Error(ex);
                return false;
            }
        }
        #endregion

        #region キー・入力チェック
        /// <summary>キーのDB一覧(SQLConst.ListKey_～)。無ければキーのみ</summary>
        public static string[] GetSQLListKey(string strKeyName)
        {
            // The lookup first tries the key without its first three characters, e.g. "FU_ABC"
            // gives "ListKey_ABC", and then the full key; Math.Min keeps keys shorter than three
            // characters from throwing.
            var field = typeof(SQLConst).GetField("ListKey_" + strKeyName.Substring(Math.Min(3, strKeyName.Length))) ?? typeof(SQLConst).GetField("ListKey_" + strKeyName);
            // A static field is read with a null instance; a missing field or one that is not a
            // string[] yields a one-element array holding the key.
            return field?.GetValue(null) as string[] ?? new[] { strKeyName };
        }

        /// <summary>
        /// 入力スタイルのあるキー名(末尾の番号を除いたもの)を返し、除いた番号をstrKeyNoTagに入れる。無ければ空文字
        /// </summary>
        public static string ExtractionSameKey(string strKeyName, ref string strKeyNoTag)
        {
            // The loop removes one trailing character per pass, so the longest known prefix wins,
            // e.g. "SI_FOO_12" tries "SI_FOO_12", "SI_FOO_1", "SI_FOO_", "SI_FOO".
            for (string key = strKeyName; !string.IsNullOrEmpty(key); key = key.Substring(0, key.Length - 1))
            {
                if (MainDataList.InputStyle.ContainsKey(key))
                {
                    // The removed tail becomes the tag, e.g. a match on "SI_FOO_" gives "12"; when
                    // nothing is found the tag is left as it was.
                    strKeyNoTag = strKeyName.Substring(key.Length);
                    return key;
                }
                // Only trailing digits and underscores are removed; the first shorter key ending
                // in another character is still looked up before the loop stops, and the full key
                // is always looked up once.
                if (!char.IsDigit(key[key.Length - 1]) && key[key.Length - 1] != '_' && key != strKeyName) break;
            }
            return string.Empty;
        }

        /// <summary>ドアホン通話先グループ(1～10)。10はIX子機呼出の機種ではContactCallDoor_NewIX2</summary>
        public static Dictionary<string, List<string>> GetDpContactGroup(TerminalDataList tdData, string strGroupNo, string strDeviceKeyName)
        {
            int no = TryParseInt32(strGroupNo);
            // Group 10 is taken from ContactCallDoor_NewIX2 only for devices that
            // Device.IsDefaultCallDoorSubStationsIx accepts.
            if (no == 10 && Device.IsDefaultCallDoorSubStationsIx(strDeviceKeyName)) return tdData.ContactCallDoor_NewIX2;
            // Other numbers read the DpContactGroup{n} property by reflection; a number with no
            // such property gets a new empty dictionary that is not stored in tdData.
            return (Dictionary<string, List<string>>)typeof(TerminalDataList).GetProperty("DpContactGroup" + no)?.GetValue(tdData) ?? new Dictionary<string, List<string>>();
        }

        /// <summary>端末の呼出グループ番号(SI_CALL_GROUP_INFO)か。違えばstrMsgに入れる</summary>
        public static bool CheckInputGroupData(SQLiteConnection SqlConn, string strTermNo, string strGroupNo, string strCaption, ref string strMsg)
        {
            // Only the terminal's SI_CALL_GROUP_INFO rows are searched, matching field 0 against
            // the group number after TryParseInt32.
            bool ok = _ListRowsRead(SqlConn, strTermNo, x => x == "SI_CALL_GROUP_INFO").Any(x => TryParseInt32(GetArrayItem(x, 0)) == TryParseInt32(strGroupNo));
            // strMsg is set only on failure, with the caption put in place of the placeholder.
            if (!ok) strMsg = MessageCommon.MsgComNotRegisteredRelationItem.Replace("[ReplaceString]", strCaption);
            return ok;
        }

        /// <summary>端末のネットワークカメラアドレス帳にあるカメラ番号か</summary>
        public static bool CheckInputNwCameraData(SQLiteConnection SqlConn, string strTermNo, string strCameraNo)
        {
            var cameras = new Dictionary<int, List<string>>();
            DBNwCameraAddressBookDataRead(SqlConn, strTermNo, ref cameras);
            return SearchNwCameraAddressBookByNo(cameras, strCameraNo) >= 0;
        }

        /// <summary>カメラ一覧(行→{番号, ...})でカメラ番号の行を返す。無ければ-1</summary>
        public static int SearchNwCameraAddressBookByNo(Dictionary<int, List<string>> dicCamera, string strCameraNo)
        {
            // DefaultIfEmpty turns no match into -1; when several rows match, the first in
            // dictionary order is returned.
            return dicCamera.Where(x => TryParseInt32(GetArrayItem(x.Value, 0)) == TryParseInt32(strCameraNo)).Select(x => x.Key).DefaultIfEmpty(-1).First();
        }

        /// <summary>短縮ダイヤルボタンの動作モードに必要な相手(端末番号またはグループ番号)が無ければtrue(エラー)</summary>
        public static bool IsSpeedDialButton(string strMode, string strTermNo, string strGroupNo, string strPriority)
        {
            // An empty mode or "0" needs no target, so it never counts as an error; any other mode
            // is an error only when both the terminal and the group are empty.
            return !string.IsNullOrEmpty(strMode) && strMode != "0" && string.IsNullOrEmpty(strTermNo) && string.IsNullOrEmpty(strGroupNo);
        }

        /// <summary>
        /// 端末のID/パスワードの注意表示。1:管理者 2:一般 4:ONVIF 8:RTSP が初期値、16:ONVIF 32:RTSP が未設定
        /// </summary>
        public static int CheckVisibleWarningMsg(string strTermNo)
        {
            // An unknown terminal number returns 0, meaning no warning.
            if (!MainDataList.TerminalBaseList.TryGetValue(strTermNo, out var tb)) return 0;
            int flag = 0;
            // Row i sets bit 1<<i: 0 admin, 1 user, 2 ONVIF, 3 RTSP; each row holds the ID key,
            // the password key, the default ID and the default password.
            var pairs = new[] { new[] { "BI_ADMIN_ID", "BI_ADMIN_PASS", SSConst.DefaultAdminID, SSConst.DefaultAdminPASS }, new[] { "BI_USER_ID", "BI_USER_PASS", SSConst.DefaultUserID, SSConst.DefaultUserPASS },
                new[] { "BI_ONVIF_ID", "BI_ONVIF_PASS", SSConst.DefaultOnvifID, SSConst.DefaultOnvifPASS }, new[] { "BI_RTSP_ID", "BI_RTSP_PASS", SSConst.DefaultRtspID, SSConst.DefaultRtspPASS } };
            for (int i = 0; i < pairs.Length; i++)
            {
                // When the ID key is absent from the terminal data, that row adds no bits.
                if (!tb.TerminalData.ContainsKey(pairs[i][0])) continue;
                string id = TBDataListRead(tb, pairs[i][0]), pass = TBDataListRead(tb, pairs[i][1]);
                // A default value in either the ID or the password sets the row's bit.
                if (id == pairs[i][2] || pass == pairs[i][3]) flag |= 1 << i;
                // Only the ONVIF and RTSP rows check for an empty ID, adding 1<<4 or 1<<5; e.g. an
                // empty ONVIF ID with the default password gives 4|16 = 20.
                if (i >= 2 && string.IsNullOrEmpty(id)) flag |= 1 << (i + 2);
            }
            return flag;
        }

        /// <summary>メール送信のトリガ(FU_[トリガ]_1)の列が一つでも表示になっているか(TriggerSelectで切り替える)</summary>
        public static bool IsTriggerDisp()
        {
            // The trigger is the text from index 7 up to the last underscore, e.g. "AAAAAA_CALL_1"
            // gives column "FU_CALL_1"; each name needs its last underscore at index 7 or later.
            return SSConst.arySIFTriggerKeyName.Select(x => "FU_" + x.Substring(7, x.LastIndexOf('_') - 7) + "_1")
                .Any(x => MainDataList.HeaderStyles.TryGetValue(x, out var style) && style.Visible);
        }

        /// <summary>スケジュール転送(曜日、番号)の転送先10件の列名</summary>
        public static void MakeScheduleDstNodeList(int iWeek, int iScheduleNo, ref List<string> lstDstNode)
        {
            // The destination index is zero-filled to the width for 10 and the schedule number to
            // the width for 12; with two-digit widths, i=3 and schedule 5 end in
            // "DST_NODE_NO03_05".
            lstDstNode = Enumerable.Range(1, 10).Select(i => "TS_WEEKLY_SCHED_TRANSFER_" + _Weeks[iWeek] + "_DST_NODE_NO"
                + ZeroFillFormat(i, GetMaximumNumberOfDisplayDigits(10)) + "_" + ZeroFillFormat(iScheduleNo, GetMaximumNumberOfDisplayDigits(12))).ToList();
        }

        /// <summary>短縮ダイヤルボタンの出力時間と出力選択から、ファイルに書くオプション値を作る</summary>
        public static void WriteBoundarySpeedDialBtnData(TerminalDataList tdData, string strTimeKey, string strSelKey, ref string strValue)
        {
            string sel = TDataListRead(tdData, strSelKey);
            // A non-zero selection is written as it is; an empty or "0" selection writes the
            // output time instead.
            strValue = string.IsNullOrEmpty(sel) || sel == "0" ? TDataListRead(tdData, strTimeKey) : sel;
        }

        /// <summary>機種の再起動待ち時間(秒)</summary>
        public static int GetWaitTime(string strDeviceKeyName)
        {
            // The property name is the device key without "IX-", "-" or "_", e.g. "IX-DVM" gives
            // iGetWaitRebootTimeDVM.
            var prop = typeof(SupportSoftData).GetProperty("iGetWaitRebootTime" + (strDeviceKeyName ?? string.Empty).Replace("IX-", string.Empty).Replace("-", string.Empty).Replace("_", string.Empty));
            // Device types with no such property use the generic wait time.
            return prop != null ? (int)prop.GetValue(MainDataList.SupportData) : MainDataList.SupportData.iGetWaitRebootTime;
        }

        /// <summary>PNGファイルなら幅と高さを返す</summary>
        public static bool ChkPNGFile(string strPath, ref int iWidth, ref int iHeight)
        {
            try
            {
                // The using block disposes the image, so the file is released on every return
                // path.
                using (var img = Image.FromFile(strPath))
                {
                    // The decoded format is checked, not the file extension.
                    if (!img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Png)) return false;
                    iWidth = img.Width;
                    iHeight = img.Height;
                    return true;
                }
            }
            catch (Exception)
            {
                // Missing, unreadable or non-image files return false and leave the width and
                // height unchanged.
                return false;
            }
        }

        /// <summary>圧縮ファイル(.gz/.zip等)を解凍したときのファイル名</summary>
        public static void GetDeCompFileName(string strPath, out string strFileName)
        {
            // Only the last extension is removed, e.g. "C:\a\b.tar.gz" gives "C:\a\b.tar"; a root
            // path has no directory and is treated as empty.
            strFileName = Path.Combine(Path.GetDirectoryName(strPath) ?? string.Empty, Path.GetFileNameWithoutExtension(strPath));
        }

        /// <summary>出力先のドライブが4GB以上のファイルを置ける(FAT32でない)か</summary>
        public static bool SystemFileChecking(string strPath)
        {
            // A relative path is resolved against the current directory before its root is taken.
            var drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(strPath)));
            // A drive that is not ready is accepted; FAT and FAT32 are refused, while NTFS and
            // exFAT pass because neither name starts with "FAT".
            return !drive.IsReady || !drive.DriveFormat.StartsWith("FAT", StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region システムフォルダのファイル
        /// <summary>
        /// strSystemDir overrides g_LoadSystemDirectry, and "\CommonData" is always appended.
        /// </summary>
        private static string _CommonDataFile(string strName, string strSystemDir = null)
        {
            return Path.Combine((strSystemDir ?? g_LoadSystemDirectry) + @"\CommonData", strName);
        }

        /// <summary>1行を&amp;&amp;&amp;区切りの項目にした一覧(行番号→項目)を読む</summary>
        private static Dictionary<int, List<string>> _ReadListFile(string strPath)
        {
            // A missing file gives an empty dictionary; rows are numbered after blank lines are
            // removed, so the keys run 0,1,2… and need not match line positions in the file.
            return !File.Exists(strPath) ? new Dictionary<int, List<string>>()
                : File.ReadAllLines(strPath, g_FileFormatEncoding).Where(x => !string.IsNullOrWhiteSpace(x)).Select((x, i) => new { i, v = SubStringData(x) }).ToDictionary(x => x.i, x => x.v);
        }

        /// <summary>
        /// The folder is created and the whole file is rewritten in the order of the rows given,
        /// each row encoded by SettingFile.ValueEncode.
        /// </summary>
        private static void _WriteListFile(string strPath, IEnumerable<IEnumerable<string>> rows)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            File.WriteAllLines(strPath, rows.Select(SettingFile.ValueEncode), g_FileFormatEncoding);
        }

        /// <summary>連携実行一覧(SettingAssociationList.txt: 端末番号&amp;&amp;&amp;MAC&amp;&amp;&amp;状態)を読む</summary>
        public static bool IsReadAssociationList(ref Dictionary<int, List<string>> dicAssociation)
        {
            try
            {
                // On a read failure the error is logged, false is returned and dicAssociation is
                // not changed.
                dicAssociation = _ReadListFile(_CommonDataFile("SettingAssociationList.txt"));
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>連携実行一覧に端末を登録(置き換え)する</summary>
        public static void WriteAssociationList(string strTermNo, string strMac, string strStatus)
        {
            // Every existing row for the terminal is removed before the new row is appended, so
            // the terminal appears once and moves to the end.
            var rows = _ReadListFile(_CommonDataFile("SettingAssociationList.txt")).Values.Where(x => GetArrayItem(x, 0) != strTermNo).ToList();
            rows.Add(new List<string> { strTermNo, strMac, strStatus });
            _WriteListFile(_CommonDataFile("SettingAssociationList.txt"), rows);
        }

        /// <summary>連携実行一覧から端末を除く</summary>
        public static void DeleteAssociationList(string strTermNo)
        {
            // The file is rewritten even when no row matched, and it is created when it did not
            // exist.
            _WriteListFile(_CommonDataFile("SettingAssociationList.txt"), _ReadListFile(_CommonDataFile("SettingAssociationList.txt")).Values.Where(x => GetArrayItem(x, 0) != strTermNo));
        }

        /// <summary>MACアドレスが連携済みの一覧(大文字)にあるか</summary>
        public static bool IsAssociationData(string strMac, List<string> lstMac)
        {
            // Only the input is uppercased, so the list has to hold uppercase MAC addresses.
            return lstMac.Contains((strMac ?? string.Empty).ToUpper());
        }

        /// <summary>連携済みの端末が一つでもあるか</summary>
        public static bool IsAssociationData()
        {
            var list = new Dictionary<int, List<string>>();
            // Rows count only while their terminal number is still in TerminalBaseList; a failed
            // read gives false.
            return IsReadAssociationList(ref list) && list.Values.Any(x => MainDataList.TerminalBaseList.ContainsKey(GetArrayItem(x, 0)));
        }

        /// <summary>
        /// 登録済みカメラ(RegistedCamera.txt: 番号→項目)を読む。bEncryptedのときファイルのID/パスワード(項目3,4)は暗号化されている
        /// </summary>
        public static bool IsReadRegistedCamera(ref Dictionary<int, List<string>> dicCamera, bool bEncrypted, string strSystemDir = null)
        {
            try
            {
                dicCamera = _ReadListFile(_CommonDataFile("RegistedCamera.txt", strSystemDir));
                if (!bEncrypted) return true;
                foreach (var item in dicCamera.Values)
                {
                    // Only fields 3 and 4 are decrypted, in place and within the row's length; if
                    // decryption throws, false is returned while dicCamera already holds the rows
                    // read.
                    for (int i = 3; i <= 4 && i < item.Count; i++) item[i] = DPAPIUtil.Decrypt(item[i]);
                }
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>登録済みカメラを書く。bEncryptのときID/パスワード(項目3,4)を暗号化する</summary>
        public static void WriteRegistedCamera(Dictionary<int, List<string>> dicCamera, bool bEncrypt, string strSystemDir)
        {
            // Rows are written in key order without their keys, so a later read numbers them
            // 0,1,2… by position.
            _WriteListFile(_CommonDataFile("RegistedCamera.txt", strSystemDir), dicCamera.OrderBy(x => x.Key).Select(x => x.Value.Select((v, i) => bEncrypt && (i == 3 || i == 4) ? DPAPIUtil.Encrypt(v) : v)));
        }

        /// <summary>端末のカメラアドレス帳の項目を登録済みカメラの項目順(番号, IP, 名称, ...)にする</summary>
        public static List<string> ChgNwCameraAddressBook(List<string> lstAddressBook)
        {
            // Nulls become empty text in a new list, so the caller's list is not changed.
            return lstAddressBook.Select(x => x ?? string.Empty).ToList();
        }

        /// <summary>端末のカメラアドレス帳から番号のカメラを削除し、書き直す設定の区分を返す</summary>
        public static List<string> DeleteNwCamera(TerminalDataList tdData, int[] aryCameraNo)
        {
            var profiles = new List<string>();
            // The matching keys are copied with ToList first, because the dictionary cannot be
            // changed while it is being enumerated.
            foreach (var key in tdData.NwCameraAddressBook.Where(x => aryCameraNo.Contains(TryParseInt32(GetArrayItem(x.Value, 0)))).Select(x => x.Key).ToList())
            {
                tdData.NwCameraAddressBook.Remove(key);
                // The same row key is removed from the video and interlock settings to keep the
                // three dictionaries aligned.
                tdData.NwCameraVideoSet.Remove(key);
                tdData.NwCameraInterLock.Remove(key);
                // Except adds each category once, so the result is empty when nothing was removed
                // and is SI, FU, DS otherwise.
                profiles.AddRange(new[] { "SI", "FU", "DS" }.Except(profiles));
            }
            return profiles;
        }

        /// <summary>カメラのプロファイル一覧(CameraProfile.txt: カメラ番号&amp;&amp;&amp;プロファイル...→カメラ番号→プロファイル)</summary>
        public static Dictionary<int, List<string>> ReadProfileList()
        {
            return _ReadProfileFile("CameraProfile.txt");
        }

        /// <summary>デバイス区分キーの機種で使えるプロファイル一覧(TermProfileList_デバイス区分キー.txt: カメラ番号→プロファイル)</summary>
        public static Dictionary<int, List<string>> ReadInternalProfileList(string strDeviceType)
        {
            return _ReadProfileFile("TermProfileList_" + strDeviceType + ".txt");
        }

        private static Dictionary<int, List<string>> _ReadProfileFile(string strName)
        {
            // Rows are grouped by camera number, so several rows for one camera combine into one
            // profile list; field 0 is dropped.
            return _ReadListFile(_CommonDataFile(strName)).Values.GroupBy(x => TryParseInt32(GetArrayItem(x, 0))).ToDictionary(x => x.Key, x => x.SelectMany(r => r.Skip(1)).ToList());
        }

        /// <summary>プロファイル一覧を登録済みの番号(lstCameraNo)の行だけにし、追加分(番号→プロファイル、番号→デバイス区分キー→プロファイル)で置き換えて書く</summary>
        public static void WriteProfileList(List<int> lstCameraNo, Dictionary<int, List<string>> dicProfile, Dictionary<int, Dictionary<string, List<string>>> dicInternalProfile)
        {
            // Rows in add replace old rows with the same number, then only numbers in lstCameraNo
            // are kept and sorted; e.g. old {1:[a],2:[b]}, add {2:[c],3:[d]} and numbers [2,3]
            // give rows 2,c and 3,d.
            Action<string, Dictionary<int, List<string>>, Dictionary<int, List<string>>> write = (name, old, add) => _WriteListFile(_CommonDataFile(name),
                old.Where(x => !add.ContainsKey(x.Key)).Concat(add).Where(x => lstCameraNo.Contains(x.Key)).OrderBy(x => x.Key).Select(x => new[] { x.Key.ToString() }.Concat(x.Value)));
            write("CameraProfile.txt", ReadProfileList(), dicProfile);
            // Only device types with ItemFlag "1" have internal profile files; each one takes just
            // the entries added for that type.
            foreach (string strType in MainDataList.DeviceTypes.Where(x => x.Value.ItemFlag == "1").Select(x => x.Key))
            {
                write("TermProfileList_" + strType + ".txt", ReadInternalProfileList(strType), dicInternalProfile.Where(x => x.Value.ContainsKey(strType)).ToDictionary(x => x.Key, x => x.Value[strType]));
            }
        }

        /// <summary>IPアドレス→カメラ番号 の各カメラのプロファイル(IPアドレス→プロファイル)</summary>
        public static Dictionary<string, List<string>> ReadIPProfileList(Dictionary<string, int> dicCameraNo)
        {
            var profiles = ReadProfileList();
            // Cameras with no profile row are left out of the result.
            return dicCameraNo.Where(x => profiles.ContainsKey(x.Value)).ToDictionary(x => x.Key, x => profiles[x.Value]);
        }

        /// <summary>IPアドレス→カメラ番号 の各カメラの機種ごとの内部プロファイル(IPアドレス→デバイス区分キー→プロファイル)</summary>
        public static Dictionary<string, Dictionary<string, List<string>>> ReadIPInternalProfileList(Dictionary<string, int> dicCameraNo)
        {
            var kinds = MainDataList.DeviceTypes.Where(x => x.Value.ItemFlag == "1").ToDictionary(x => x.Key, x => ReadInternalProfileList(x.Key));
            // Each type's file is read once up front; every IP gets an entry, which is empty when
            // no type lists its camera.
            return dicCameraNo.ToDictionary(x => x.Key, x => kinds.Where(k => k.Value.ContainsKey(x.Value)).ToDictionary(k => k.Key, k => k.Value[x.Value]));
        }

        /// <summary>証明書の設定ファイル(端末番号&amp;&amp;&amp;CA証明書&amp;&amp;&amp;クライアント証明書)</summary>
        public static string GetCertificateSettingPath()
        {
            return _CommonDataFile("CertificateSetting.txt");
        }

        /// <summary>端末の証明書ファイル({CA証明書, クライアント証明書})</summary>
        public static List<string> GetCertificateFilePath(string strTermNo)
        {
            // The first row for the terminal is used; field 1 is the CA certificate and field 2
            // the client certificate.
            var row = _ReadListFile(GetCertificateSettingPath()).Values.FirstOrDefault(x => GetArrayItem(x, 0) == strTermNo);
            return new List<string> { GetArrayItem(row, 1), GetArrayItem(row, 2) };
        }

        /// <summary>一覧の証明書の列(FU_HTTPS_CA_CERTIFICATE_NAME, FU_HTTPS_SERVER_CERTIFICATE_NAME)を証明書の設定ファイルに保存する</summary>
        public static bool IsSaveCertificate(SystemConfigGrid grid, out string strMsg)
        {
            strMsg = string.Empty;
            try
            {
                // ToDictionary throws on duplicate terminal numbers in the file, which ends in the
                // write-error message.
                var rows = _ReadListFile(GetCertificateSettingPath()).Values.ToDictionary(x => GetArrayItem(x, 0), x => x);
                // Rows.Fixed skips the header rows of the grid.
                for (int i = grid.Rows.Fixed; i < grid.Rows.Count; i++)
                {
                    string termNo = TryParseString(grid.GetData(i, "BI_NODE_NO"));
                    if (string.IsNullOrEmpty(termNo)) continue;
                    // Grid rows replace or add entries, while terminals not in the grid keep their
                    // stored rows.
                    rows[termNo] = new List<string> { termNo, TryParseString(grid.GetData(i, "FU_HTTPS_CA_CERTIFICATE_NAME")), TryParseString(grid.GetData(i, "FU_HTTPS_SERVER_CERTIFICATE_NAME")) };
                }
                _WriteListFile(GetCertificateSettingPath(), rows.Values);
                // The edit flag is cleared only after the file has been written.
                g_EditFlag = false;
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                strMsg = MessageCommon.MsgErrWriteSettingFile;
                return false;
            }
        }

        /// <summary>端末の証明書の設定を削除する</summary>
        public static void DeleteCertificateSetting(List<string> lstTermNo)
        {
            if (!File.Exists(GetCertificateSettingPath())) return;
            _WriteListFile(GetCertificateSettingPath(), _ReadListFile(GetCertificateSettingPath()).Values.Where(x => !lstTermNo.Contains(GetArrayItem(x, 0))));
        }

        /// <summary>証明書の設定ファイルの端末番号を変える</summary>
        public static void ChangeCertificateSettingTermNo(string strOld, string strNew)
        {
            if (!File.Exists(GetCertificateSettingPath())) return;
            // Only field 0 of matching rows changes, and every other row is written back as it
            // was.
            _WriteListFile(GetCertificateSettingPath(), _ReadListFile(GetCertificateSettingPath()).Values.Select(x => GetArrayItem(x, 0) == strOld ? new[] { strNew }.Concat(x.Skip(1)) : x));
        }

        /// <summary>SIF通信設定ファイル(ini: [セクション] と 値の行)をセクション→値の行にする</summary>
        public static bool ReadSifIniFile(string strPath, out Dictionary<string, List<string>> dicSection)
        {
            dicSection = new Dictionary<string, List<string>>();
            try
            {
                List<string> lines = null;
                // Lines are trimmed, and blank lines and lines starting with ";" are skipped.
                foreach (string line in File.ReadAllLines(strPath).Select(x => x.Trim()).Where(x => x.Length > 0 && !x.StartsWith(";")))
                {
                    // A header starts a new list; a repeated header replaces the earlier list, and
                    // value lines before the first header are dropped.
                    if (line.StartsWith("[") && line.EndsWith("]")) dicSection[line] = lines = new List<string>();
                    else lines?.Add(line);
                }
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>SIFパラメーター設定ファイル(ini)をセクション→最初の値にする</summary>
        public static bool ReadSifConfIniFile(string strPath, out Dictionary<string, string> dicSection)
        {
            bool ret = ReadSifIniFile(strPath, out var sections);
            // On failure the sections are empty, so dicSection is empty; each section maps to its
            // first line, or to empty text when it has none.
            dicSection = sections.ToDictionary(x => x.Key, x => x.Value.FirstOrDefault() ?? string.Empty);
            return ret;
        }

        /// <summary>SIF通信設定ファイルの各セクションの値をFU_SIF_COMM_～のキーで端末データとDBに入れる</summary>
        public static void SetSifIniData(SQLiteConnection SqlConn, string strTermNo, ref TerminalDataList tdData, Dictionary<string, List<string>> dicSection)
        {
            // Sections are numbered from 01 in dictionary order, e.g. the second section becomes
            // FU_SIF_COMM_PROGRAM_KIND_02.
            int no = 1;
            var keys = new List<string>();
            foreach (var section in dicSection)
            {
                string key = "FU_SIF_COMM_PROGRAM_KIND_" + ZeroFillFormat(no++, 2);
                // The stored value is the section name without brackets followed by its lines,
                // encoded as one list of fields.
                tdData.TerminalData[key] = SettingFile.ValueEncode(new[] { section.Key.Trim('[', ']') }.Concat(section.Value));
                keys.Add(key);
            }
            // Only the keys set here are passed on, so no other setting is touched.
            ReadWriteSettingFile(SqlConn, strTermNo, tdData, null, null, keys, false);
        }

        /// <summary>SIFパラメーターの定期送信(FU_SIF_PERIOD_SEND_INTERVAL_UNIT)を端末データとDBに入れる</summary>
        public static void SetSifConfData(SQLiteConnection SqlConn, string strTermNo, ref TerminalDataList tdData, string strPeriodicalSend)
        {
            tdData.TerminalData["FU_SIF_PERIOD_SEND_INTERVAL_UNIT"] = strPeriodicalSend;
            ReadWriteSettingFile(SqlConn, strTermNo, tdData, null, null, new List<string> { "FU_SIF_PERIOD_SEND_INTERVAL_UNIT" }, false);
        }

        /// <summary>設定ファイル(KEY="VALUE"の行)の行をstrLinesに読み、端末基本データ(BI_)に入れる</summary>
        public static bool IsSettingBaseDataRead(string strPath, ref TerminalBaseDataList tbData, ref string[] strLines, bool bClear)
        {
            try
            {
                // Lines already read are reused, so a caller can read the file once and pass the
                // same lines to both readers; on a fresh read strLines is returned filled.
                if (strLines == null || strLines.Length == 0) strLines = File.ReadAllLines(strPath, SettingFile.TextEncoding);
                // Without bClear the keys from the file are merged over the existing data.
                if (bClear) tbData.AllClear();
                // Lines that KeyValueSplit cannot split give null and are skipped, and only BI_
                // keys are stored.
                foreach (var kv in strLines.Select(SettingFile.KeyValueSplit).Where(x => x != null && x[0].StartsWith("BI_", StringComparison.Ordinal)))
                {
                    tbData.TerminalData[kv[0]] = kv[1];
                }
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>設定ファイルの行を端末設定データに入れ、masterDataがあれば端末の設定を補正する</summary>
        public static bool IsSettingDataRead(string strPath, ref TerminalDataList tdData, ref string[] strLines, bool bClear, RelationTableDataList relation, SettingFileRead.MasterData masterData)
        {
            try
            {
                if (strLines == null || strLines.Length == 0) strLines = File.ReadAllLines(strPath, SettingFile.TextEncoding);
                // Only TerminalData is cleared; the other lists of tdData are kept.
                if (bClear) tdData.TerminalData.Clear();
                foreach (var kv in strLines.Select(SettingFile.KeyValueSplit).Where(x => x != null))
                {
                    tdData.TerminalData[kv[0]] = kv[1];
                }
                // AllSettingList is rebuilt from every key after the merge, not just those from
                // the file.
                tdData.AllSettingList = tdData.TerminalData.Keys.ToList();
                string termNo = TDataListRead(tdData, "BI_NODE_NO");
                // Correction runs only when master data is given and the node number is a known
                // terminal.
                if (masterData != null && MainDataList.TerminalBaseList.ContainsKey(termNo)) SettingFileRead.FixData(tdData, termNo, strLines, masterData);
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return false;
            }
        }
        #endregion
    }
}
