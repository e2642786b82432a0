/*
 * Turns one terminal's in-memory settings (TerminalDataList and TerminalBaseDataList) into two
 * parallel outputs for a given setting key: file lines appended to fileDataList and NewixTermTable
 * rows appended to dbInsertSqlList. The caller invokes one static handler per key. Handlers that
 * take a sameKeyFlag (a ref bool or a bool[] slot) do their work on the first call for that key
 * and return false on later calls. When a handler has nothing to write, it usually adds an empty
 * entry so the key still appears. MakeWriteDataParam caches terminal, building, room and M_THING
 * rows from one SQLite connection and is shared across handlers. Several handlers also add
 * mobile-call lines that point at the gateway found through the caller room's GWA_ID.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text.RegularExpressions;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// 辞書からファイルへ書き込むためのデータ生成。
    /// </summary>
    public class DicToFileData
    {
        /// <summary>
        /// 辞書からファイルへ書き込むためのデータ生成パラメーター
        /// </summary>
        public class MakeWriteDataParam
        {
            /// <summary>
            /// コンストラクター
            /// </summary>
            /// <param name="sqlConn">SQLite DB データベース接続</param>
            public MakeWriteDataParam(SQLiteConnection sqlConn)
            {
                // The connection is kept for the object's lifetime. Each lazy property below reads
                // through it, so it must stay open at least until each property has been read
                // once.
                SqlConn = sqlConn;
            }



            /// <summary>
            /// SQLite DB データベース接続
            /// </summary>
            public SQLiteConnection SqlConn { get; }



            /// <summary>
            /// KEY: 装置番号, VALUE: 装置と棟・部屋の情報。 (<see cref="SystemDataList.TouRoomInfoGet"/>)
            /// </summary>
            public ConcurrentDictionary<string, SystemDataList.TermTouRoom> TermTouRoomDic
            {
                get
                {
                    // Null means the map is not loaded yet. The query runs once per
                    // MakeWriteDataParam, and every later read returns the same dictionary, so
                    // rows changed in the database after the first read are not seen.
                    if (_termTouRoomDic == null)
                    {
                        // The map is keyed by each row's Term.TERM_NO_CD. ToDictionary throws
                        // ArgumentException on a duplicate terminal number, so the whole first
                        // access fails rather than keeping one of the two rows.
                        _termTouRoomDic = new ConcurrentDictionary<string, SystemDataList.TermTouRoom>(SystemDataList.TouRoomInfoGet(SqlConn).ToDictionary(k => k.Term.TERM_NO_CD, v => v));
                    }
                    return _termTouRoomDic;
                }
            }
            /// <summary><see cref="TermTouRoomDic"/></summary>
            private ConcurrentDictionary<string, SystemDataList.TermTouRoom> _termTouRoomDic = null;



            /// <summary>
            /// M_THING テーブル
            /// </summary>
            public M_THING Thing
            {
                get
                {
                    if (_thing == null)
                    {
                        // Only the first M_THING row is used, and First() throws
                        // InvalidOperationException when the table is empty. MobileCallTermNoGet
                        // reads its MULTI_TOU_KBN to decide the format of mobile-call terminal
                        // numbers.
                        _thing = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(SqlConn).First();
                    }
                    return _thing;
                }
            }
            /// <summary><see cref="Thing"/></summary>
            private M_THING _thing = null;



            /// <summary>
            /// M_TOU テーブル
            /// </summary>
            public List<M_TOU> TouList
            {
                get
                {
                    if (_touList == null)
                    {
                        // The whole building table is fetched without a filter and cached.
                        // Handlers search it by TOU_ID with FirstOrDefault, and
                        // MobileCallTermNoGet uses its Count for one of its two conditions.
                        _touList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TOU>(SqlConn);
                    }
                    return _touList;
                }
            }
            /// <summary><see cref="TouList"/></summary>
            private List<M_TOU> _touList = null;



            /// <summary>
            /// M_ROOM テーブル
            /// </summary>
            public List<M_ROOM> RoomList
            {
                get
                {
                    if (_roomList == null)
                    {
                        // The whole room table is cached. _AddressBookMobileCallInfoGet and
                        // SI_CALL_GROUP_COM_MODE look up callee rooms in it by ROOM_ID instead of
                        // querying once per row.
                        _roomList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(SqlConn);
                    }
                    return _roomList;
                }
            }
            /// <summary><see cref="RoomList"/></summary>
            private List<M_ROOM> _roomList = null;
        }



        /// <summary>
        /// BI_LANGUAGE_VER2_Gw 登録時
        /// </summary>
        public static bool BI_LANGUAGE_VER2_Gw(SQLiteConnection sqlConn, string termNo, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, MakeWriteDataParam makeParam)
        {
            // The indexer throws KeyNotFoundException when termNo is not in the cached map, and
            // that happens before any gateway query runs.
            var myTouRoom = makeParam.TermTouRoomDic[termNo];
            // The terminal's own TERM_ID is used as the GWA_ID filter, so the gateway row is
            // expected to share its id with the terminal row. The id is formatted straight into
            // the filter text.
            var gw = NorveviaDbEntityLight.SelectFetchToNewInstances<M_GWA>(sqlConn, $"{nameof(M_GWA.GWA_ID)}={myTouRoom.Term.TERM_ID}")
                .FirstOrDefault();
            if (gw == null)
            {
                throw new KeyNotFoundException($"TermNo[{termNo}]: {nameof(M_GWA)} NOT FOUND.");
            }
            // The language value goes unchanged to both outputs. This handler has no repeat guard
            // and returns true on every call that does not throw.
            fileDataList.Add(SettingFile.KeyValueCombine(keyName, gw.IVR_INITIAL_LANGUAGE_KBN.ToString()));
            dbInsertSqlList.Add(new NewixTermTable(keyName, gw.IVR_INITIAL_LANGUAGE_KBN.ToString()));
            return true;
        }



        /// <summary>
        /// CA_DP_CALL_DST 登録時
        /// </summary>
        public static bool CA_DP_CALL_DST(SQLiteConnection sqlConn, string termNo, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList termData, TerminalBaseDataList termBaseData, ref bool sameKeyFlag, MakeWriteDataParam makeParam)
        {
            // Repeat guard. A second call for this key in the same pass adds nothing and returns
            // false. The flag is set only at the end, after both outputs have received their
            // entries.
            if (sameKeyFlag)
            {
                return false;
            }
            var outputFlag = false;

            // Each entry maps a callee terminal number to a list. Only the first element of that
            // list is used, as the last file field and as the middle DB field.
            foreach (var ccInfo in termData.ContactCallDoor_NewIX2)
            {
                string ccTermNo = ccInfo.Key;
                List<string> outList = new List<string> { ccTermNo };
                List<string> dbInsertList = new List<string>();

                // A registered device contributes its own IPv4 and IPv6 source addresses, and its
                // DB value comes from DBGetTable. An IP terminal takes the primary SIP addresses
                // from termBaseData, which is the calling terminal's data, and stores its raw
                // number.
                if (MainDataList.TerminalBaseList.TryGetValue(ccTermNo, out var ccBaseData))
                {
                    outList.Add(SSCommon.TBDataListRead(ccBaseData, "NE_IPV4_SRC_ADDR"));
                    outList.Add(SSCommon.TBDataListRead(ccBaseData, "NE_IPV6_SRC_ADDR"));
                    dbInsertList.Add(SSCommon.DBGetTable(sqlConn, ccTermNo));
                }
                else if (MainDataList.IPTerminalList.ContainsKey(ccTermNo))         // IP Terminal
                {
                    outList.Add(SSCommon.TBDataListRead(termBaseData, "NE_IPV4_PRIMARY_SIP_ADDR"));
                    outList.Add(SSCommon.TBDataListRead(termBaseData, "NE_IPV6_PRIMARY_SIP_ADDR"));
                    dbInsertList.Add(ccTermNo);
                }
                else
                {
                    // A callee that is in neither list is logged and skipped, so it produces no
                    // file line and no DB row. It also does not count as output for the empty
                    // fallback.
                    AppCommon.Logger.Error($"TermNo[{termNo}]: KEYNAME[{keyName}]: CallTermNo[{ccTermNo}] NOT REGISTERED.");
                    continue;
                }

                outList.Add(ccInfo.Value[0]);
                fileDataList.Add(SettingFile.KeyValueCombine(keyName, outList));
                dbInsertList.Add(ccInfo.Value[0]);
                // The trailing empty string gives the DB value three fields: the converted or raw
                // callee number, Value[0], and an empty field.
                dbInsertList.Add(string.Empty);
                dbInsertSqlList.Add(new NewixTermTable(keyName, SettingFile.ValueEncode(dbInsertList)));
                outputFlag = true;
            }

            // Group number 10 is passed as a fixed value, so the mobile-call line comes from the
            // caller's T_DP_CONTACT row with GROUP_NO 10. That helper only writes a file line and
            // never adds a DB row.
            if (_DpMobileCallInfoAdd_Ix(fileDataList, sqlConn, termNo, keyName, 10, makeParam))
            {
                outputFlag = true;
            }



            // If no callee line and no mobile-call line were written, one empty entry goes to each
            // side. The key is then present in both outputs.
            if (!outputFlag)
            {
                fileDataList.Add(SettingFile.KeyValueCombine(keyName, string.Empty));
                dbInsertSqlList.Add(new NewixTermTable(keyName, string.Empty));
            }

            sameKeyFlag = true;
            return true;
        }



        /// <summary>
        /// CA_DP_CONTACT_GROUPnn_VER3 登録時
        /// </summary>
        public static bool CA_DP_CONTACT_GROUPnn_VER3(SQLiteConnection sqlConn, string termNo, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList termData, TerminalBaseDataList termBaseData, bool[] sameKeyFlags, MakeWriteDataParam makeParam)
        {
            int groupNo;                                    // グループ No.
            Dictionary<string, List<string>> dpContactGroup;// CA_DP_CONTACT_GROUP の辞書
            // Maps the key's two-digit suffix to a group number and its dictionary. For example,
            // CA_DP_CONTACT_GROUP03_VER3 gives groupNo 3 and termData.DpContactGroup3.
            switch (keyName)
            {
                case "CA_DP_CONTACT_GROUP01_VER3": { groupNo = 1; dpContactGroup = termData.DpContactGroup1; break; }
                case "CA_DP_CONTACT_GROUP02_VER3": { groupNo = 2; dpContactGroup = termData.DpContactGroup2; break; }
                case "CA_DP_CONTACT_GROUP03_VER3": { groupNo = 3; dpContactGroup = termData.DpContactGroup3; break; }
                case "CA_DP_CONTACT_GROUP04_VER3": { groupNo = 4; dpContactGroup = termData.DpContactGroup4; break; }
                case "CA_DP_CONTACT_GROUP05_VER3": { groupNo = 5; dpContactGroup = termData.DpContactGroup5; break; }
                case "CA_DP_CONTACT_GROUP06_VER3": { groupNo = 6; dpContactGroup = termData.DpContactGroup6; break; }
                case "CA_DP_CONTACT_GROUP07_VER3": { groupNo = 7; dpContactGroup = termData.DpContactGroup7; break; }
                case "CA_DP_CONTACT_GROUP08_VER3": { groupNo = 8; dpContactGroup = termData.DpContactGroup8; break; }
                case "CA_DP_CONTACT_GROUP09_VER3": { groupNo = 9; dpContactGroup = termData.DpContactGroup9; break; }
                case "CA_DP_CONTACT_GROUP10_VER3": { groupNo = 10; dpContactGroup = termData.DpContactGroup10; break; }

                default:
                    // Any key outside the ten VER3 names is rejected before any output is written.
                    throw new ArgumentOutOfRangeException(nameof(keyName), keyName);
            }

            // sameKeyFlags is indexed by the group number, so the array needs a length of at least
            // 11. Each group has its own repeat guard, and slot 0 is not used here.
            if (sameKeyFlags[groupNo])
            {
                return false;
            }

            // Enum.Parse accepts either an EDeviceKbn name or its number as text, and throws on
            // anything else. The parsed value is the caller's kind, which is used to downgrade
            // each callee's type.
            EDeviceKbn myTermKind = (EDeviceKbn)Enum.Parse(typeof(EDeviceKbn), SSCommon.TBDataListRead(termBaseData, "BI_DEVICE_TYPE"));

            var outputFlag = false;
            foreach (var dpKeyValue in dpContactGroup)
            {
                string dpTermNo = dpKeyValue.Key;
                List<string> fileOutputList = new List<string> { dpTermNo };

                if (MainDataList.TerminalBaseList.TryGetValue(dpTermNo, out TerminalBaseDataList dpBaseData))
                {
                    // When the callee has a host name, that name fills both address columns.
                    // Otherwise its IPv4 and IPv6 source addresses are written.
                    var dpHostName = SSCommon.TBDataListRead(dpBaseData, "NE_HOST_NAME");
                    if (!string.IsNullOrEmpty(dpHostName))
                    {
                        fileOutputList.Add(dpHostName);
                        fileOutputList.Add(dpHostName);
                    }
                    else
                    {
                        fileOutputList.Add(SSCommon.TBDataListRead(dpBaseData, "NE_IPV4_SRC_ADDR"));
                        fileOutputList.Add(SSCommon.TBDataListRead(dpBaseData, "NE_IPV6_SRC_ADDR"));
                    }

                    // The callee's BI_DEVICE_TYPE is mapped through DeviceTypes[...].SettingData,
                    // and that mapped text is what gets parsed as EDeviceKbn. An unknown device
                    // type fails at the DeviceTypes indexer.
                    var deviceType = SSCommon.TBDataListRead(dpBaseData, "BI_DEVICE_TYPE");
                    // ファイル出力用の、装置種別を更新
                    var settingData = MainDataList.DeviceTypes[deviceType].SettingData;
                    // 装置タイプを対象装置の仕様上の装置タイプに合うよう下げる
                    EDeviceKbn dpDeviceType = (EDeviceKbn)Enum.Parse(typeof(EDeviceKbn), settingData);
                    // DeviceDowngrade returns null when it has no mapping for this caller and
                    // callee pair. That aborts the whole handler with KeyNotFoundException, and
                    // the entries already appended stay in both lists.
                    EDeviceKbn? downgradedDevice = QuaviLin.Commons.Device.DeviceDowngrade(myTermKind, dpDeviceType);
                    if (downgradedDevice == null)
                    {
                        throw new KeyNotFoundException($"{nameof(QuaviLin.Commons.Device.DeviceDowngrade)}({myTermKind}, {dpDeviceType})[null]");
                    }
                    // The column holds the numeric value of the downgraded enum, not its name.
                    fileOutputList.Add(((int)downgradedDevice.Value).ToString());
                }
                else if (MainDataList.IPTerminalList.ContainsKey(dpTermNo))   // IP Terminal
                {
                    fileOutputList.Add(SSCommon.TBDataListRead(termBaseData, "NE_IPV4_PRIMARY_SIP_ADDR"));
                    fileOutputList.Add(SSCommon.TBDataListRead(termBaseData, "NE_IPV6_PRIMARY_SIP_ADDR"));
                    // An IP terminal gets the fixed literal "13" in the column where registered
                    // devices get the downgraded device number. Its addresses again come from the
                    // caller's SIP settings.
                    fileOutputList.Add("13");
                }
                else
                {
                    // Unlike CA_DP_CALL_DST, a callee that is not registered is skipped here
                    // without a log entry.
                    continue;
                }

                fileOutputList.Add(dpKeyValue.Value[0]);
                fileDataList.Add(SettingFile.KeyValueCombine(keyName, fileOutputList));

                // The DB value is the converted callee number, Value[0] and an empty field, passed
                // through ValueEncode. It is built only for callees that also got a file line.
                var dpContactInfoTransfer = SSCommon.DBGetTable(sqlConn, dpTermNo);
                var dbInsertValue = SettingFile.ValueEncode(new string[]
                {
                    dpContactInfoTransfer,
                    dpKeyValue.Value[0],
                    string.Empty // I/Fでは常に空文字
                });
                dbInsertSqlList.Add(new NewixTermTable(keyName, dbInsertValue));
                outputFlag = true;
            }

            // This uses the Newix variant of the mobile-call line, which writes
            // host-name-or-address columns and a downgraded SJ_IP device number. The Ix variant
            // writes plain addresses.
            if (_DpMobileCallInfoAdd_Newix(fileDataList, sqlConn, termNo, keyName, groupNo, makeParam))
            {
                outputFlag = true;
            }



            if (!outputFlag)
            {
                fileDataList.Add(SettingFile.KeyValueCombine(keyName, string.Empty));
                dbInsertSqlList.Add(new NewixTermTable(keyName, string.Empty));
            }

            sameKeyFlags[groupNo] = true;
            return true;

        }



        /// <summary>
        /// DS_SPEEDDIAL_BTN_nn_VER5 登録時
        /// </summary>
        public static bool DS_SPEEDDIAL_BTN_nn_VER5(SQLiteConnection sqlConn, string termNo, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList TDataList, bool fileOutput)
        {
            // fileOutValue holds the plain value that goes to the file. setValue holds the
            // cipher-text value that goes to the DB. Only one of them is used per call.
            string fileOutValue = string.Empty;
            // This variable is reused as scratch. It holds the TNO number first, then MON_TNO,
            // then the ref result of WriteBoundarySpeedDialBtnData.
            string deviceTypeNo = string.Empty;
            string setValue = string.Empty;
            // レコードNo整理
            bool isCipherText = EncryptionTargetKeyCommon.IsCipherTextKey(keyName);
            // Cipher-text keys are matched against the _ENC pattern and plain keys against the
            // other pattern. Both patterns expose the button number through the
            // MATCH_SPEEDDIAL_BTN_NO group.
            Match keyMatch
                = isCipherText
                ? SettingKeys.RegEx_DS_SPEEDDIAL_BTN_nn_VER5_ENC.Match(keyName)
                : SettingKeys.RegEx_DS_SPEEDDIAL_BTN_nn_VER5.Match(keyName);
            // int.Parse throws FormatException if the key matched neither pattern. The number
            // builds each item name; for example, 3 gives DS_SPEEDDIAL_BTN_3_NAME,
            // DS_SPEEDDIAL_BTN_3_MODE, and so on.
            int recordCount = int.Parse(keyMatch.Groups[SettingKeys.MATCH_SPEEDDIAL_BTN_NO].Value);

            // The cipher-text path builds a DB-only value of 24 fields joined by "&&&", in the
            // same order as the plain path. The differences are that the two terminal-number
            // fields are converted and OPT_KEY is encrypted.
            if (isCipherText)
            {
                setValue = SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_NAME");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_MODE");
                deviceTypeNo = SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_TNO");
                // A registered TNO is stored through DBGetTable. Any other value is stored exactly
                // as read.
                if (MainDataList.TerminalBaseList.ContainsKey(deviceTypeNo))
                {
                    setValue = setValue + "&&&" + SSCommon.DBGetTable(sqlConn, deviceTypeNo);
                }
                else
                {
                    setValue = setValue + "&&&" + deviceTypeNo;
                }
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_TNO_PRI");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_GRP_GNO");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_GRP_PRI");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_GPA_GNO");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_GPA_PRI");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_APA_PRI");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_MPA_GNO");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_MPA_NO");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_MPA_CUSTOM");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_MPA_PRI");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_MPA_COUNT");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_AMPA_NO");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_AMPA_CUSTOM");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_AMPA_PRI");
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_AMPA_COUNT");
                // MON_TNO replaces TNO in the scratch variable and gets the same registered-or-raw
                // treatment.
                deviceTypeNo = SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_MON_TNO");
                if (MainDataList.TerminalBaseList.ContainsKey(deviceTypeNo))
                {
                    setValue = setValue + "&&&" + SSCommon.DBGetTable(sqlConn, deviceTypeNo);
                }
                else
                {
                    setValue = setValue + "&&&" + deviceTypeNo;
                }
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_CAMERA");
                // deviceTypeNo is passed by ref and appended right after this call. That is why
                // the MON_TNO it held must already have been appended before the call.
                SSCommon.WriteBoundarySpeedDialBtnData(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_OPT_TIME", $"DS_SPEEDDIAL_BTN_{recordCount}_OPT_SEL", ref deviceTypeNo);
                setValue = setValue + "&&&" + deviceTypeNo;
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_OPT_SECURE");
                // OPT_KEY is the only field encrypted with DPAPIUtil.Encrypt. The plain path
                // writes it unchanged.
                setValue = setValue + "&&&" + DPAPIUtil.Encrypt(SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_OPT_KEY"));
                setValue = setValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_LOCK");
                dbInsertSqlList.Add(new NewixTermTable(keyName, setValue));
                // For cipher-text keys, the file side gets the key with an empty value.
                fileDataList.Add(SettingFile.KeyValueCombine(keyName, string.Empty));   // ファイル出力対象外
            }
            else
            {
                // The plain path uses the same 24-field order. Terminal numbers are not converted
                // here, and the value still goes through NewixDataConverter before it is written.
                fileOutValue = SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_NAME");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_MODE");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_TNO");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_TNO_PRI");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_GRP_GNO");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_GRP_PRI");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_GPA_GNO");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_GPA_PRI");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_APA_PRI");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_MPA_GNO");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_MPA_NO");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_MPA_CUSTOM");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_MPA_PRI");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_MPA_COUNT");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_AMPA_NO");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_AMPA_CUSTOM");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_AMPA_PRI");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_AMPA_COUNT");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_MON_TNO");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_CAMERA");
                SSCommon.WriteBoundarySpeedDialBtnData(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_OPT_TIME", $"DS_SPEEDDIAL_BTN_{recordCount}_OPT_SEL", ref deviceTypeNo);
                fileOutValue = fileOutValue + "&&&" + deviceTypeNo;
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_OPT_SECURE");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_OPT_KEY");
                fileOutValue = fileOutValue + "&&&" + SSCommon.TDataListRead(TDataList, $"DS_SPEEDDIAL_BTN_{recordCount}_LOCK");

                // The converter receives the value by ref, along with the button number and the
                // fileOutput flag, so the line written below is whatever it leaves in
                // fileOutValue.
                NewixDataConverter.DS_SPEEDDIAL_BTN_nn_VER5(sqlConn, ref fileOutValue, termNo, recordCount, fileOutput);

                // For plain keys the DB gets an empty row, which mirrors the cipher branch, where
                // the file gets the empty line.
                dbInsertSqlList.Add(new NewixTermTable(keyName, string.Empty));
                fileDataList.Add(SSCommon.CreateFileFormatLine(keyName, fileOutValue));
            }
            return true;
        }



        /// <summary>
        /// DS_UNLOCK_OPERATION_GROUP 登録時
        /// </summary>
        public static bool DS_UNLOCK_OPERATION_GROUP(SQLiteConnection sqlConn, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, Dictionary<string, string> UnlockOperationGroup, ref bool sameKeyFlag)
        {
            // Repeat guard. Only the first call for this key writes entries and sets the flag.
            if (sameKeyFlag)
            {
                return false;
            }

            bool isCipherText = EncryptionTargetKeyCommon.IsCipherTextKey(keyName);
            var dbOutputFlag = false;
            var fileOutputFlag = false;

            // The keys are copied into an array once, so the loop can index a fixed sequence and
            // read each value back by key.
            string[] keyArray = UnlockOperationGroup.Keys.ToArray();        // キーの順番が変化しないように
            for (int i = 0; i < UnlockOperationGroup.Count; i++)
            {
                if (isCipherText)
                {
                    // ファイル出力するかによって値の形式が変わります。 そのため、ファイル出力する場合のデータを変換し DB にセットします
                    var keyValue = MainDataList.TerminalBaseList.ContainsKey(keyArray[i])
                        ? SSCommon.DBGetTable(sqlConn, keyArray[i])
                        : keyArray[i];
                    // The stored value is split into parts, and part 1 is encrypted before the
                    // list is encoded again. The value therefore needs at least two parts, or
                    // splitValue[1] throws.
                    var splitValue = SSCommon.SubStringData(UnlockOperationGroup[keyArray[i]]);
                    splitValue[1] = DPAPIUtil.Encrypt(splitValue[1]);
                    // The DB value is the converted or raw terminal number, then "&&&", then the
                    // encoded parts with the encrypted second part.
                    keyValue = keyValue + "&&&" + SettingFile.ValueEncode(splitValue);
                    SSCommon.IsNullOrEmptyChk(ref keyValue);

                    dbInsertSqlList.Add(new NewixTermTable(keyName, keyValue));
                    dbOutputFlag = true;
                }
                else
                {
                    // A plain key writes the raw terminal number and the raw stored value, without
                    // conversion or encryption.
                    var keyValue = keyArray[i] + "&&&" + UnlockOperationGroup[keyArray[i]];
                    SSCommon.IsNullOrEmptyChk(ref keyValue);

                    fileDataList.Add(SettingFile.KeyValueCombine(keyName, keyValue));
                    fileOutputFlag = true;
                }
            }

            // Each side that received nothing gets one empty entry. After a first call, both
            // outputs therefore contain this key whichever branch ran.
            if (!dbOutputFlag)
            {
                dbInsertSqlList.Add(new NewixTermTable(keyName, string.Empty));
            }
            if (!fileOutputFlag)
            {
                fileDataList.Add(SettingFile.KeyValueCombine(keyName, string.Empty));
            }

            sameKeyFlag = true;
            return true;
        }



        /// <summary>
        /// FU_NW_CAMERA_INTERLOCK 登録時
        /// </summary>
        public static void FU_NW_CAMERA_INTERLOCK(SQLiteConnection sqlConn, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList termData, TerminalBaseDataList termBaseData)
        {
            // For IX release terminals only the first three fields are written, and the same data
            // goes to both outputs whatever the key.
            bool isIxTerm = SSCommon.ChkReleaseType(termBaseData) == "IX";
            // Only this exact key counts as the encrypted variant. For it, the password at index 5
            // is encrypted and the destination at index 6 is converted through DBGetTable.
            bool isVer3 = keyName == "FU_NW_CAMERA_INTERLOCK_VER3_ENC";

            bool existFuNwCameraInterLockInFile = false;
            bool existFuNwCameraInterLockInDb = false;

            // The record numbers are copied into an array once. Each record's list is then read
            // back by its number.
            int[] recordNoList = termData.NwCameraInterLock.Keys.ToArray();
            for (int i = 0; i < recordNoList.Length; i++)
            {
                List<string> dataList = termData.NwCameraInterLock[recordNoList[i]];
                List<string> writeDataList = new List<string>();

                writeDataList.Add(SSCommon.GetArrayItem(dataList, 0, false));
                writeDataList.Add(SSCommon.GetArrayItem(dataList, 1, false));
                writeDataList.Add(SSCommon.GetArrayItem(dataList, 2, false));

                if (isIxTerm)
                {
                    fileDataList.Add(SettingFile.KeyValueCombine(keyName, writeDataList));
                    dbInsertSqlList.Add(new NewixTermTable(keyName, SettingFile.ValueEncode(writeDataList)));
                    existFuNwCameraInterLockInFile = true;
                    existFuNwCameraInterLockInDb = true;
                }
                else
                {
                    // Non-IX terminals write eleven fields, indexes 0 to 10 of the stored list.
                    // Indexes 5 and 6 are transformed only for the VER3 key.
                    writeDataList.Add(SSCommon.GetArrayItem(dataList, 3, false));
                    writeDataList.Add(SSCommon.GetArrayItem(dataList, 4, false));
                    string passWord = SSCommon.GetArrayItem(dataList, 5, false);
                    string destinationName = SSCommon.GetArrayItem(dataList, 6, false);
                    if (isVer3)
                    {
                        passWord = DPAPIUtil.Encrypt(passWord);
                        destinationName = SSCommon.DBGetTable(sqlConn, destinationName);
                    }
                    writeDataList.Add(passWord);
                    writeDataList.Add(destinationName);
                    writeDataList.Add(SSCommon.GetArrayItem(dataList, 7, false));
                    writeDataList.Add(SSCommon.GetArrayItem(dataList, 8, false));
                    writeDataList.Add(SSCommon.GetArrayItem(dataList, 9, false));
                    writeDataList.Add(SSCommon.GetArrayItem(dataList, 10, false));
                    // VER3 rows go only to the DB and other keys only to the file. The side that
                    // gets nothing is filled by the empty fallbacks below.
                    if (isVer3)
                    {
                        dbInsertSqlList.Add(new NewixTermTable(keyName, SettingFile.ValueEncode(writeDataList)));
                        existFuNwCameraInterLockInDb = true;
                    }
                    else
                    {
                        fileDataList.Add(SettingFile.KeyValueCombine(keyName, writeDataList));
                        existFuNwCameraInterLockInFile = true;
                    }
                }
            }
            // The file and DB sides are tracked separately, so a non-IX terminal still ends up
            // with an empty entry on whichever side its key did not write.
            if (!existFuNwCameraInterLockInFile)
            {
                fileDataList.Add(SettingFile.KeyValueCombine(keyName, string.Empty));
            }

            if (!existFuNwCameraInterLockInDb)
            {
                dbInsertSqlList.Add(new NewixTermTable(keyName, string.Empty));
            }
        }



        /// <summary>
        /// FU_DP_CONTACT_GROUPnn 登録時
        /// </summary>
        public static bool FU_DP_CONTACT_GROUPnn(SQLiteConnection sqlConn, string termNo, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList termData, TerminalBaseDataList termBaseData, ref bool sameKeyFlag, bool fileOutput, MakeWriteDataParam makeParam)
        {
            // Repeat guard. It is checked before the key is validated, so an unknown key on a
            // repeated call returns false instead of throwing.
            if (sameKeyFlag)
            {
                return false;
            }

            int groupNo;                                    // グループ No.
            Dictionary<string, List<string>> dpContactGroup;// FU_DP_CONTACT_GROUP の辞書
            // Only groups 1 to 9 are mapped here. FU_DP_CONTACT_GROUP10 falls to the default case
            // and throws.
            switch (keyName)
            {
                case "FU_DP_CONTACT_GROUP01": { groupNo = 1; dpContactGroup = termData.DpContactGroup1; break; }
                case "FU_DP_CONTACT_GROUP02": { groupNo = 2; dpContactGroup = termData.DpContactGroup2; break; }
                case "FU_DP_CONTACT_GROUP03": { groupNo = 3; dpContactGroup = termData.DpContactGroup3; break; }
                case "FU_DP_CONTACT_GROUP04": { groupNo = 4; dpContactGroup = termData.DpContactGroup4; break; }
                case "FU_DP_CONTACT_GROUP05": { groupNo = 5; dpContactGroup = termData.DpContactGroup5; break; }
                case "FU_DP_CONTACT_GROUP06": { groupNo = 6; dpContactGroup = termData.DpContactGroup6; break; }
                case "FU_DP_CONTACT_GROUP07": { groupNo = 7; dpContactGroup = termData.DpContactGroup7; break; }
                case "FU_DP_CONTACT_GROUP08": { groupNo = 8; dpContactGroup = termData.DpContactGroup8; break; }
                case "FU_DP_CONTACT_GROUP09": { groupNo = 9; dpContactGroup = termData.DpContactGroup9; break; }

                default:
                    throw new ArgumentOutOfRangeException(nameof(keyName), keyName);
            }

            var outputFlag = false;
            foreach (var dpKeyValue in dpContactGroup)
            {
                string dpTermNo = dpKeyValue.Key;
                List<string> fileOutputList = new List<string> { dpTermNo };

                if (MainDataList.TerminalBaseList.TryGetValue(dpTermNo, out var dpBaseData))
                {
                    // Unlike the VER3 handler, host names are not considered and no device-type
                    // column is written.
                    fileOutputList.Add(SSCommon.TBDataListRead(dpBaseData, "NE_IPV4_SRC_ADDR"));
                    fileOutputList.Add(SSCommon.TBDataListRead(dpBaseData, "NE_IPV6_SRC_ADDR"));
                }
                else if (MainDataList.IPTerminalList.ContainsKey(dpTermNo))         // IP Terminal
                {
                    fileOutputList.Add(SSCommon.TBDataListRead(termBaseData, "NE_IPV4_PRIMARY_SIP_ADDR"));
                    fileOutputList.Add(SSCommon.TBDataListRead(termBaseData, "NE_IPV6_PRIMARY_SIP_ADDR"));
                }
                else
                {
                    // A callee that is neither registered nor an IP terminal is skipped silently.
                    continue;
                }

                fileOutputList.Add(dpKeyValue.Value[0]);
                fileDataList.Add(SettingFile.KeyValueCombine(keyName, fileOutputList));

                var dpContactInfoTransfer = SSCommon.DBGetTable(sqlConn, dpTermNo);
                var dbInsertValue = SettingFile.ValueEncode(new string[]
                {
                    dpContactInfoTransfer,
                    dpKeyValue.Value[0],
                    string.Empty // I/Fでは常に空文字
                });
                dbInsertSqlList.Add(new NewixTermTable(keyName, dbInsertValue));
                outputFlag = true;
            }

            // The mobile-call line is added only when a file is being written, and it never adds a
            // DB row.
            if (fileOutput)
            {
                if (_DpMobileCallInfoAdd_Ix(fileDataList, sqlConn, termNo, keyName, groupNo, makeParam))
                {
                    outputFlag = true;
                }
            }

            // Without any callee or mobile-call line, one empty entry keeps the key on both sides.
            if (!outputFlag)
            {
                fileDataList.Add(SettingFile.KeyValueCombine(keyName, string.Empty));
                dbInsertSqlList.Add(new NewixTermTable(keyName, string.Empty));
            }

            sameKeyFlag = true;
            return true;
        }



        /// <summary>
        /// FU_IP_UNLOCK_SET 登録時
        /// </summary>
        public static bool FU_IP_UNLOCK_SET(SQLiteConnection sqlConn, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList termData, TerminalBaseDataList termBaseData, ref bool sameKeyFlag)
        {
            if (sameKeyFlag)
            {
                return false;
            }

            var deviceType = SSCommon.TBDataListRead(termBaseData, "BI_DEVICE_TYPE");
            // The caller's kind is parsed here and decides two things: the IM_IP exit below, and
            // which targets pass AddressBookOutputDeviceCheck.
            EDeviceKbn myDeviceKind = (EDeviceKbn)Enum.Parse(typeof(EDeviceKbn), deviceType);

            /* IM-IP テーブルに無いため登録不可 */
            if (myDeviceKind == EDeviceKbn.IM_IP)
            {
                // IM_IP callers return false without setting sameKeyFlag or adding any entry. The
                // key then has neither a file line nor a DB row, and a later call for the same key
                // runs this check again.
                return false;
            }

            bool isCipherText = EncryptionTargetKeyCommon.IsCipherTextKey(keyName);
            var dbOutputFlag = false;
            var fileOutputFlag = false;

            foreach (var termNo in termData.UnlockSet.Keys)
            {
                // 他装置が応答できる機能のみ登録
                var targetDeviceType = MainDataList.TerminalBaseList[termNo].TerminalData["BI_DEVICE_TYPE"];
                // Each unlock-set terminal number is looked up directly in TerminalBaseList. Its
                // device kind, together with the caller's, decides through
                // AddressBookOutputDeviceCheck whether the entry is emitted.
                EDeviceKbn targetDeviceKind = (EDeviceKbn)Enum.Parse(typeof(EDeviceKbn), targetDeviceType);
                if (AddressBookOutputDeviceCheck(myDeviceKind, targetDeviceKind))
                {
                    var splitValue = SSCommon.SubStringData(termData.UnlockSet[termNo]);
                    // The value starts with the separator so it can be appended after the terminal
                    // number. For example, parts "A" and "B" give "&&&A&&&B" before any
                    // encryption.
                    var value = "&&&" + SSCommon.GetArrayItem(splitValue, 0, false);
                    var password = SSCommon.GetArrayItem(splitValue, 1, false);
                    value = value + "&&&" + (isCipherText ? DPAPIUtil.Encrypt(password) : password);
                    // Only the two VER4 keys carry a third field, taken from index 2. It is
                    // encrypted under the same rule as the password.
                    if (keyName == "FU_IP_UNLOCK_SET_VER4" || keyName == "FU_IP_UNLOCK_SET_VER4_ENC")
                    {
                        var rfidStr = SSCommon.GetArrayItem(splitValue, 2, false);
                        value = value + "&&&" + (isCipherText ? DPAPIUtil.Encrypt(rfidStr) : rfidStr);
                    }

                    if (isCipherText)
                    {
                        // For cipher-text keys, a registered terminal number is converted through
                        // DBGetTable before the separator-led value is appended.
                        var keyValue = MainDataList.TerminalBaseList.ContainsKey(termNo)
                            ? SSCommon.DBGetTable(sqlConn, termNo)
                            : termNo;
                        keyValue = keyValue + value;
                        SSCommon.IsNullOrEmptyChk(ref keyValue);

                        dbInsertSqlList.Add(new NewixTermTable(keyName, keyValue));
                        dbOutputFlag = true;
                    }
                    else
                    {
                        // For plain keys, the raw terminal number and value form the file line,
                        // and the DB side gets only the empty fallback.
                        string keyValue = termNo + value;
                        SSCommon.IsNullOrEmptyChk(ref keyValue);

                        fileDataList.Add(SSCommon.CreateFileFormatLine(keyName, keyValue));
                        fileOutputFlag = true;
                    }
                }
            }

            // As in the other handlers, each side that got nothing receives one empty entry before
            // the flag is set.
            if (!dbOutputFlag)
            {
                dbInsertSqlList.Add(new NewixTermTable(keyName, string.Empty));
            }
            if (!fileOutputFlag)
            {
                fileDataList.Add(SettingFile.KeyValueCombine(keyName, string.Empty));
            }

            sameKeyFlag = true;
            return true;
        }




        /// <summary>
        /// FU_LOCATION_MESSAGE 登録時
        /// </summary>
        public static bool FU_LOCATION_MESSAGE(List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList termData, ref bool sameKeyFlag)
        {
            // Repeat guard. Only the first call writes the four location-message entries.
            if (sameKeyFlag)
            {
                return false;
            }

            bool isCipherText = EncryptionTargetKeyCommon.IsCipherTextKey(keyName);
            // キーNoのベースを1とする
            string addZeroForKeyNo = SSCommon.ZeroFillFormat(1, 1);
            // Exactly four entries are produced. Each adds one DB row and one file line, and one
            // side of each pair is empty.
            for (int i = 1; i <= 4; i++)
            {
                // キーNoの整理
                string strDigitKeyNo = SSCommon.ZeroFillFormat(i, 1);
                string keyValue = SSCommon.TDataListRead(termData, "FU_LOCATION_MESSAGE_KEY_AUTH_1".Replace(addZeroForKeyNo, strDigitKeyNo));
                // for I/F ファイル出力フォーマットに合わせる
                if (isCipherText)
                {
                    // Only the AUTH value is encrypted, and this happens before the separators are
                    // added, so the NO and CUSTOM fields stay plain.
                    keyValue = DPAPIUtil.Encrypt(keyValue);
                }
                keyValue = keyValue + "&&&" + SSCommon.TDataListRead(termData, "FU_LOCATION_MESSAGE_KEY_NO_1".Replace(addZeroForKeyNo, strDigitKeyNo));
                keyValue = keyValue + "&&&" + SSCommon.TDataListRead(termData, "FU_LOCATION_MESSAGE_KEY_CUSTOM_1".Replace(addZeroForKeyNo, strDigitKeyNo));
                SSCommon.IsNullOrEmptyChk(ref keyValue);

                // Cipher-text keys put the value in the DB and an empty file line. Plain keys do
                // the reverse.
                if (isCipherText)
                {
                    dbInsertSqlList.Add(new NewixTermTable(keyName, keyValue));
                    fileDataList.Add(SettingFile.KeyValueCombine(keyName, string.Empty));
                }
                else
                {
                    dbInsertSqlList.Add(new NewixTermTable(keyName, string.Empty));
                    fileDataList.Add(SettingFile.KeyValueCombine(keyName, keyValue));
                }
            }

            sameKeyFlag = true;
            return true;
        }



        /// <summary>
        /// PA_ALL_PAGING_SELECT 登録時
        /// </summary>
        public static bool PA_ALL_PAGING_SELECT(SQLiteConnection sqlConn, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList TDataList, string deviceTypeName, bool fileOutput)
        {
            // The capped file variant runs only when a file is being written and the device type
            // supports the VER5 key name. Otherwise the same path as PA_ALL_PAGING_SELECT_VER5
            // runs.
            if (fileOutput && QuaviLin.Commons.Device.CanAllPagingSelectKeyNameVer5(deviceTypeName))
            {
                _AllPagingSelectDicToDbWithFile__Mk(dbInsertSqlList, fileDataList, keyName, TDataList);
            }
            else
            {
                _AllPagingSelectDicToDb(sqlConn, dbInsertSqlList, fileDataList, keyName, TDataList);
            }
            return true;
        }



        /// <summary>
        /// PA_ALL_PAGING_SELECT_VER5 登録時
        /// </summary>
        public static bool PA_ALL_PAGING_SELECT_VER5(SQLiteConnection sqlConn, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList TDataList)
        {
            _AllPagingSelectDicToDb(sqlConn, dbInsertSqlList, fileDataList, keyName, TDataList);
            return true;
        }

        private static void _AllPagingSelectDicToDb(SQLiteConnection sqlConn, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList TDataList)
        {
            // An empty selection list writes one empty entry, and the file line only in extend
            // mode.
            if (TDataList.AllPagingSelect.Any())
            {
                // Builds two parallel strings: the file value keeps raw terminal numbers, and the
                // DB value converts registered ones. For example, ["T1","T2"] gives the file value
                // "T1&&&T2", and the DB value joins each number's converted or raw form the same
                // way.
                string value = TDataList.AllPagingSelect[0];
                string dbInsertValue
                    = MainDataList.TerminalBaseList.ContainsKey(TDataList.AllPagingSelect[0])
                    ? SSCommon.DBGetTable(sqlConn, TDataList.AllPagingSelect[0])
                    : TDataList.AllPagingSelect[0];
                for (int i = 1; i < TDataList.AllPagingSelect.Count; i++)
                {
                    value = value + "&&&" + TDataList.AllPagingSelect[i];
                    dbInsertValue += MainDataList.TerminalBaseList.ContainsKey(TDataList.AllPagingSelect[i])
                        ? "&&&" + SSCommon.DBGetTable(sqlConn, TDataList.AllPagingSelect[i])
                        : "&&&" + TDataList.AllPagingSelect[i];
                }

                // for I/F
                // ファイル出力するかによって値の形式が変わります。 そのため、ファイル出力する場合のデータを変換し DB にセットします
                if (SSCommon.IsExistExtendMode())
                {
                    // The file line exists only in extend mode, and the joined value is wrapped in
                    // a one-element array for ValueEncode. The DB row is added whether or not
                    // extend mode is on.
                    fileDataList.Add(SSCommon.CreateFileFormatLine(keyName, SettingFile.ValueEncode(new string[] { value })));
                }
                dbInsertSqlList.Add(new NewixTermTable(keyName, dbInsertValue));
            }
            else
            {
                if (SSCommon.IsExistExtendMode())
                {
                    fileDataList.Add(SSCommon.CreateFileFormatLine(keyName, string.Empty));
                }
                dbInsertSqlList.Add(new NewixTermTable(keyName, string.Empty));
            }
        }

        /// <summary>
        /// PA_ALL_PAGING_SELECT、ファイルを書きながらDB登録する用
        /// 子機に配信先GW、または室内機で最大数を超える選択した親機がある場合、以下の優先順位でファイルを出力する内容へ変更する
        /// 1.配信先GWに設定されている親機
        /// 2.昇順(親機名)で、最大数の件数を超えないように選択された親機
        /// </summary>
        private static void _AllPagingSelectDicToDbWithFile__Mk(List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList TDataList)
        {
            if (TDataList.AllPagingSelect.Any())
            {
                var fileOutputList = new List<string>();
                // This is the maximum number of selected terminals written to the file.
                var paTermMax = 500;
                // When distribution destinations exist, selections that are also in AllPagingDst
                // are kept first. The remaining slots are filled with the other selections in
                // ascending order; for example, 498 shared entries leave room for only 2 others.
                if (TDataList.AllPagingDst.Any())
                {
                    var sameList = TDataList.AllPagingSelect.Where(x => TDataList.AllPagingDst.Any(y => y == x)).ToList();
                    var unsameList = new List<string>();
                    // With 500 or more shared entries, unsameList stays empty and every shared
                    // entry is kept, so the file list is then not cut to 500.
                    if (sameList.Count < paTermMax)
                    {
                        unsameList = TDataList.AllPagingSelect
                            .Where(x => !TDataList.AllPagingDst.Any(y => y == x)).OrderBy(x => x)
                            .Take(paTermMax - sameList.Count).ToList();
                    }

                    fileOutputList.AddRange(sameList);
                    fileOutputList.AddRange(unsameList);

                    // The combined list is sorted again, so the priority used for choosing entries
                    // does not carry over into the output order.
                    fileOutputList.Sort();
                }
                else
                {
                    // Without destinations, the first 500 selections in ascending order are
                    // written.
                    fileOutputList = TDataList.AllPagingSelect
                        .OrderBy(x => x).Take(paTermMax).ToList();
                }

                // ファイル出力するかによって値の形式が変わります。 そのため、ファイル出力する場合のデータを変換し DB にセットします
                if (SSCommon.IsExistExtendMode())
                {
                    fileDataList.Add(SSCommon.CreateFileFormatLine(keyName, SettingFile.ValueEncode(fileOutputList)));
                }
                // ファイル出力できない情報なので、常に空をセットする
                dbInsertSqlList.Add(new NewixTermTable(keyName, string.Empty));
            }
            else
            {
                if (SSCommon.IsExistExtendMode())
                {
                    fileDataList.Add(SSCommon.CreateFileFormatLine(keyName, string.Empty));
                }
                dbInsertSqlList.Add(new NewixTermTable(keyName, string.Empty));
            }
        }

        /// <summary>
        /// 指定された機器種別に登録される機器種別から、アドレス帳出力可否を判定する。 True:出力可、False:出力不可
        /// KEY
        ///     自機種別
        /// VALUE
        ///     対象機器種別
        /// </summary>
        public static bool AddressBookOutputDeviceCheck(EDeviceKbn myDeviceKbn, EDeviceKbn targetDeviceKbn)
        {
            // Returns false only when the caller is SJ_CE, SLL_CCE or IM_IP and the target is MAP
            // or IM_IP. For example, (SJ_CE, MAP) gives false and (SJ_CE, SJ_IP) gives true.
            return !((myDeviceKbn == EDeviceKbn.SJ_CE || myDeviceKbn == EDeviceKbn.SLL_CCE || myDeviceKbn == EDeviceKbn.IM_IP)
                && (targetDeviceKbn == EDeviceKbn.MAP || targetDeviceKbn == EDeviceKbn.IM_IP));
        }

        /// <summary>
        /// アドレス帳 (VER4 向け) 出力可否を判定する。 True:出力可、False:出力不可
        /// KEY
        ///     対象機器種別
        /// </summary>
        private static bool AddressBookVer4OutputDeviceCheck(EDeviceKbn targetDeviceKbn)
        {
            // Returns false only for MAP and SIP_ADP targets. SI_ADDRESS_BOOK uses it to decide
            // whether a VER5 entry is also copied as a VER4 line.
            return !(targetDeviceKbn == EDeviceKbn.MAP || targetDeviceKbn == EDeviceKbn.SIP_ADP);
        }

        /// <summary>
        /// SI_ADDRESS_BOOK 登録時
        /// </summary>
        public static bool SI_ADDRESS_BOOK(SQLiteConnection sqlConn, string termNo, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList termData, TerminalBaseDataList termBaseData, ref bool sameKeyFlag, bool fileOutput, MakeWriteDataParam makeParam)
        {
            // Repeat guard. Only the first call for this key builds the address book.
            if (sameKeyFlag)
            {
                return false;
            }

            var deviceType = SSCommon.TBDataListRead(termBaseData, "BI_DEVICE_TYPE");
            EDeviceKbn myDeviceKind = (EDeviceKbn)Enum.Parse(typeof(EDeviceKbn), deviceType);

            /* IM-IP テーブルに無いため登録不可 */
            if (myDeviceKind == EDeviceKbn.IM_IP)
            {
                // IM_IP callers return false without setting the flag or writing any entry, as in
                // FU_IP_UNLOCK_SET.
                return false;
            }

            // アドレス帳 (VER4/VER5) 対応
            if (QuaviLin.Commons.Device.HasAddressBookVer5(QuaviLin.Commons.Device.EnumToTypeName(myDeviceKind)) && keyName == "SI_ADDRESS_BOOK_VER4")
            {
                // For devices that support VER5, a VER4 key is treated as VER5 for the rest of
                // this call. A separate VER4 line is written per entry further down.
                keyName = "SI_ADDRESS_BOOK_VER5";
            }

            var outputFlag = false;

            foreach (var termNoA in termData.AddressBook.Keys)
            {
                // DBGetTable runs for every address-book key, including entries that the file
                // checks later skip.
                string termNo1 = SSCommon.DBGetTable(sqlConn, termNoA);
                var outputFileData = new List<string> { termNoA };
                var dbInsertData = new List<string> { termNo1 };

                // Without file output, only the DB row is built. Entries are then not filtered by
                // device type and not checked for registration.
                if (fileOutput)
                {
                    // 端末情報
                    if (MainDataList.TerminalBaseList.TryGetValue(termNoA, out TerminalBaseDataList terminalData))
                    {
                        // OUTPUT YES-NO CHECK
                        var deviceTypeCom = terminalData.TerminalData["BI_DEVICE_TYPE"];
                        EDeviceKbn myDeviceKindCom = (EDeviceKbn)Enum.Parse(typeof(EDeviceKbn), deviceTypeCom);
                        // Targets rejected by AddressBookOutputDeviceCheck are skipped entirely,
                        // so they get no DB row either.
                        if (!AddressBookOutputDeviceCheck(myDeviceKind, myDeviceKindCom))
                        {
                            continue;
                        }

                        // set output file data
                        outputFileData.Add(SSCommon.TBDataListRead(terminalData, "BI_DEVICE_NAME"));
                        outputFileData.Add(SSCommon.TBDataListRead(terminalData, "BI_DEVICE_PRONUNCIATION_NAME"));
                        outputFileData.Add(SSCommon.TBDataListRead(terminalData, "BI_LOCATION"));

                        // The original key writes a flag from ItemFlag: "1" becomes "2", and any
                        // other value becomes "1". Later keys write the downgraded device number,
                        // and a missing mapping throws.
                        if (keyName == "SI_ADDRESS_BOOK")
                        {
                            outputFileData.Add(MainDataList.DeviceTypes[deviceTypeCom].ItemFlag == "1" ? "2" : "1");
                        }
                        else
                        {
                            // 装置タイプを対象装置の仕様上の装置タイプに合うよう下げる
                            EDeviceKbn? downgradedDevice = QuaviLin.Commons.Device.DeviceDowngrade(myDeviceKind, myDeviceKindCom);
                            if (downgradedDevice == null)
                            {
                                throw new KeyNotFoundException($"{nameof(QuaviLin.Commons.Device.DeviceDowngrade)}({myDeviceKind}, {myDeviceKindCom})[null]");
                            }
                            outputFileData.Add(((int)downgradedDevice.Value).ToString());
                        }

                        // Host name が設定されている場合はその値をセットする
                        var hostNameCom = SSCommon.TBDataListRead(terminalData, "NE_HOST_NAME");
                        // Host names replace both addresses only for keys in
                        // LIST_KEY_RELATION__OTHER_PRODUCT_BOOK.
                        if (SQLConst.LIST_KEY_RELATION__OTHER_PRODUCT_BOOK.Contains(keyName) && !string.IsNullOrEmpty(hostNameCom))
                        {
                            outputFileData.Add(hostNameCom);
                            outputFileData.Add(hostNameCom);
                        }
                        else
                        {
                            outputFileData.Add(SSCommon.TBDataListRead(terminalData, "NE_IPV4_SRC_ADDR"));
                            outputFileData.Add(SSCommon.TBDataListRead(terminalData, "NE_IPV6_SRC_ADDR"));
                        }
                    }
                    else if (MainDataList.IPTerminalList.TryGetValue(termNoA, out TerminalBaseDataList tBaseData))     // IP Terminal
                    {
                        // An IP terminal takes its name, reading and location from its own entry,
                        // the literal "13" as its device column, and the caller's primary SIP
                        // addresses.
                        outputFileData.Add(SSCommon.TBDataListRead(tBaseData, "SI_IP_TERMINAL_NAME"));
                        outputFileData.Add(SSCommon.TBDataListRead(tBaseData, "SI_IP_TERMINAL_KANA"));
                        outputFileData.Add(SSCommon.TBDataListRead(tBaseData, "SI_IP_TERMINAL_LOC"));
                        outputFileData.Add("13");
                        outputFileData.Add(SSCommon.TBDataListRead(termBaseData, "NE_IPV4_PRIMARY_SIP_ADDR"));
                        outputFileData.Add(SSCommon.TBDataListRead(termBaseData, "NE_IPV6_PRIMARY_SIP_ADDR"));
                    }
                    else
                    {
                        // Entries found in neither list are logged and skipped before any DB row
                        // is built.
                        AppCommon.Logger.Error("TermNo[" + termNoA + "] Nothing Continue");
                        continue;
                    }
                }

                // 他商品対応の為の処理
                if (SQLConst.LIST_KEY_RELATION__OTHER_PRODUCT_BOOK.Contains(keyName))
                {
                    // Keys in LIST_KEY_RELATION__OTHER_PRODUCT_BOOK append the first stored
                    // element to both outputs and an extra empty DB field. Other keys add only a
                    // single empty DB field.
                    if (fileOutput)
                    {
                        outputFileData.Add(termData.AddressBook[termNoA][0]);
                    }
                    dbInsertData.Add(termData.AddressBook[termNoA][0]);
                    dbInsertData.Add(string.Empty);
                }
                else
                {
                    dbInsertData.Add("");
                }

                // アドレス帳 (VER4/VER5) 対応
                if (fileOutput)
                {
                    if (keyName == "SI_ADDRESS_BOOK_VER4" || keyName == "SI_ADDRESS_BOOK_VER5")
                    {
                        // VER4 and VER5 lines end with the entry's building and room codes. An
                        // entry without a cached TermTouRoom aborts the handler.
                        if (!makeParam.TermTouRoomDic.TryGetValue(termNoA, out var myTouRoom))
                        {
                            throw new KeyNotFoundException($"M_TERM.TERM_NO_CD[{termNoA}]");
                        }
                        outputFileData.Add(myTouRoom.TOU_NO_CD);
                        outputFileData.Add(myTouRoom.ROOM_NO_CD);
                    }
                }

                if (fileOutput)
                {
                    // Index 4 of outputFileData is the device column, after the terminal number,
                    // name, reading and location. It is parsed as EDeviceKbn to decide whether the
                    // VER4 copy is written, and the copy uses identical fields.
                    fileDataList.Add(SettingFile.KeyValueCombine(keyName, outputFileData));
                    // VER5 対応機器であれば VER4 向けも出力する
                    if (QuaviLin.Commons.Device.HasAddressBookVer5(QuaviLin.Commons.Device.EnumToTypeName(myDeviceKind)) && AddressBookVer4OutputDeviceCheck((EDeviceKbn)Enum.Parse(typeof(EDeviceKbn), outputFileData[4])))
                    {
                        fileDataList.Add(SettingFile.KeyValueCombine("SI_ADDRESS_BOOK_VER4", outputFileData));
                    }
                }
                // The DB row joins its fields with "&&&" directly. For example, a converted number
                // X, a value V and an empty field give "X&&&V&&&".
                dbInsertSqlList.Add(new NewixTermTable(keyName, string.Join("&&&", dbInsertData)));
                outputFlag = true;
            }

            // IXG の情報を付加して出力する場合処理
            if (fileOutput)
            {
                // Mobile-call entries through the gateway are added only for release series before
                // IxgPhase1A.
                if (QuaviLin.Commons.Device.ReleaseSeries(myDeviceKind) < EVersion.IxgPhase1A)
                {
                    // The iterator is materialized once here, which is also where any exception
                    // inside it surfaces. Its lines go only to the file, and any line counts as
                    // output.
                    string[] mobileCallDatas = _AddressBookMobileCallInfoGet(sqlConn, termNo, keyName, termData, termBaseData, makeParam).ToArray();
                    if (mobileCallDatas.Any())
                    {
                        fileDataList.AddRange(mobileCallDatas);
                        outputFlag = true;
                    }
                }
            }


            // With no entry and no mobile-call line, the DB gets an empty row, and the file gets
            // an empty line only when a file is being written.
            if (!outputFlag)
            {
                if (fileOutput)
                {
                    fileDataList.Add(SettingFile.KeyValueCombine(keyName, string.Empty));
                }
                dbInsertSqlList.Add(new NewixTermTable(keyName, string.Empty));
            }


            sameKeyFlag = true;
            return true;
        }

        /// <summary>
        /// This iterator yields one address-book file line per T_MOBILE_CALL row of the caller,
        /// each pointing at the gateway of the caller's room. Nothing runs until it is enumerated.
        /// A missing gateway stops it with a log message and no lines.
        /// </summary>
        private static IEnumerable<string> _AddressBookMobileCallInfoGet(
            SQLiteConnection sqlConn,
            string termNo,
            string keyName,
            TerminalDataList termData,
            TerminalBaseDataList termBaseData,
            MakeWriteDataParam makeParam)
        {
            string logPrefix = $"TermNo[{termNo}], KeyName[{keyName}]";

            // Because this is an iterator, a KeyNotFoundException from this indexer is thrown
            // during enumeration, not when the method is called.
            SystemDataList.TermTouRoom myTermTouRoom = makeParam.TermTouRoomDic[termNo];
            var myRoom = myTermTouRoom.Room;

            // A GWA_ID of 0 is treated as "no gateway". It is logged and nothing is yielded.
            if (myRoom.GWA_ID == 0)
            {
                AppCommon.Logger.Error($"{logPrefix}: NO GATEWAY. (SKIP)");
                yield break;
            }

            // The gateway terminal is the cached entry whose TERM_ID equals the room's GWA_ID, the
            // same id sharing that BI_LANGUAGE_VER2_Gw relies on.
            SystemDataList.TermTouRoom gwTerm
                = makeParam.TermTouRoomDic.Values
                .Where(x => x.Term.TERM_ID == myRoom.GWA_ID).FirstOrDefault();
            if (gwTerm == null)
            {
                AppCommon.Logger.Error($"{logPrefix}: {nameof(M_TERM)}(GW)[{myRoom.GWA_ID}] NOT FOUND. (SKIP)");
                yield break;
            }
            // The gateway must also have base data, which supplies its host name or addresses.
            if (!MainDataList.TerminalBaseList.TryGetValue(gwTerm.TERM_NO_CD, out var gwBaseDataList))
            {
                AppCommon.Logger.Error($"{logPrefix}: TerminalBaseList[{gwTerm.TERM_NO_CD}] NOT FOUND. (SKIP)");
                yield break;
            }

            // Only the booked room ids are kept. Each one becomes at most one yielded line.
            var callRoomIdList
                = NorveviaDbEntityLight
                .SelectFetchToNewInstances<T_MOBILE_CALL>(sqlConn, $"{nameof(T_MOBILE_CALL.TERM_ID)}={myTermTouRoom.Term.TERM_ID}")
                .Select(x => x.BOOK_ROOM_ID)
                .ToArray();

            foreach (var mobileCallRoomId in callRoomIdList)
            {
                // A room or building missing from the cached lists is logged and skipped, and the
                // remaining rows continue.
                var calleeRoom = makeParam.RoomList.FirstOrDefault(x => x.ROOM_ID == mobileCallRoomId);
                if (calleeRoom == null)
                {
                    AppCommon.Logger.Error($"{logPrefix}, {nameof(M_ROOM)}: RoomId[{mobileCallRoomId}] NOT FOUND. (SKIP)");
                    continue;
                }
                var calleeTou = makeParam.TouList.FirstOrDefault(x => x.TOU_ID == calleeRoom.TOU_ID);
                if (calleeTou == null)
                {
                    AppCommon.Logger.Error($"{logPrefix}, {nameof(M_TOU)}: TouId[{calleeRoom.TOU_ID}] NOT FOUND. (SKIP)");
                    continue;
                }

                var dataList = new List<string>();
                // The first field is the callee's mobile-call terminal number, built from the
                // caller's TERM_KBN and the callee's building and room codes.
                dataList.Add(MobileCallTermNoGet(makeParam.Thing, makeParam.TouList, (EDeviceKbn)myTermTouRoom.Term.TERM_KBN, calleeTou.TOU_NO_CD, calleeRoom.ROOM_NO_CD));
                dataList.Add(calleeRoom.ROOM_NM);

                dataList.Add(calleeRoom.ROOM_KANA_NM);
                dataList.Add(string.Empty); // Location

                // The original key writes "2", and later keys write the numeric value of
                // EDeviceKbn.SJ_IP.
                dataList.Add(keyName == "SI_ADDRESS_BOOK" ? "2" : ((int)(EDeviceKbn.SJ_IP)).ToString());
                var gwHostName = SSCommon.TBDataListRead(gwBaseDataList, "NE_HOST_NAME");
                if (SQLConst.LIST_KEY_RELATION__OTHER_PRODUCT_BOOK.Contains(keyName) && !string.IsNullOrEmpty(gwHostName))
                {
                    dataList.Add(gwHostName);
                    dataList.Add(gwHostName);
                }
                else
                {
                    dataList.Add(SSCommon.TBDataListRead(gwBaseDataList, "NE_IPV4_SRC_ADDR"));
                    dataList.Add(SSCommon.TBDataListRead(gwBaseDataList, "NE_IPV6_SRC_ADDR"));
                }

                // The last field comes from the caller's AddressBook entry for the gateway
                // terminal. That entry must exist and hold at least one element.
                dataList.Add(termData.AddressBook[gwTerm.TERM_NO_CD][0]);

                yield return SettingFile.KeyValueCombine(keyName, dataList);
            }
        }



        /// <summary>
        /// SI_OTHER_PRODUCT_BOOK 登録時
        /// </summary>
        public static void SI_OTHER_PRODUCT_BOOK(List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList termData)
        {
            // The zero-fill width comes from the maximum number of entries: 50 for the original
            // key and 500 for later ones. A destination such as "7" is padded to the digit count
            // that GetMaximumNumberOfDisplayDigits returns for that maximum.
            int zeroFillLength
                = keyName == "SI_OTHER_PRODUCT_BOOK"
                ? SSCommon.GetMaximumNumberOfDisplayDigits(50)
                : SSCommon.GetMaximumNumberOfDisplayDigits(500);

            // Only this exact key is treated as cipher text. Field 4 is then encrypted, and the
            // rows go to the DB instead of the file.
            bool isCipherText = keyName == "SI_OTHER_PRODUCT_BOOK_VER3_ENC";
            bool fileOutputFlag = false;
            bool dbOutputFlag = false;

            int[] recordNoList = termData.NwCameraAddressBook.Keys.ToArray();
            for (int i = 0; i < recordNoList.Length; i++)
            {
                List<string> dataList = termData.NwCameraAddressBook[recordNoList[i]];
                List<string> writeDataList = new List<string>();

                string strDestinationNo = SSCommon.GetArrayItem(dataList, 0, false);
                // The destination number is parsed with TryParseInt32 before padding, so the
                // padding is applied to its numeric value.
                writeDataList.Add(SSCommon.ZeroFillFormat(SSCommon.TryParseInt32(strDestinationNo), zeroFillLength));
                writeDataList.Add(SSCommon.GetArrayItem(dataList, 1, false));
                writeDataList.Add(SSCommon.GetArrayItem(dataList, 2, false));
                writeDataList.Add(SSCommon.GetArrayItem(dataList, 3, false));
                writeDataList.Add(isCipherText
                    ? DPAPIUtil.Encrypt(SSCommon.GetArrayItem(dataList, 4, false))
                    : SSCommon.GetArrayItem(dataList, 4, false));
                writeDataList.Add(SSCommon.GetArrayItem(dataList, 5, false));
                writeDataList.Add(SSCommon.GetArrayItem(dataList, 6, false));
                // Keys other than the original add fields 7 and 8, giving nine fields instead of
                // seven.
                if (keyName != "SI_OTHER_PRODUCT_BOOK")
                {
                    writeDataList.Add(SSCommon.GetArrayItem(dataList, 7, false));
                    writeDataList.Add(SSCommon.GetArrayItem(dataList, 8, false));
                }

                if (isCipherText)
                {
                    dbInsertSqlList.Add(new NewixTermTable(keyName, SettingFile.ValueEncode(writeDataList)));
                    dbOutputFlag = true;
                }
                else
                {
                    fileDataList.Add(SettingFile.KeyValueCombine(keyName, writeDataList));
                    fileOutputFlag = true;
                }
            }

            // Each side that received no row gets one empty entry. This function has no repeat
            // guard and returns nothing.
            if (!fileOutputFlag)
            {
                fileDataList.Add(SettingFile.KeyValueCombine(keyName, string.Empty));
            }

            if (!dbOutputFlag)
            {
                dbInsertSqlList.Add(new NewixTermTable(keyName, string.Empty));
            }
        }



        /// <summary>
        /// SI_CALL_GROUP_COM_MODE  登録時
        /// </summary>
        public static bool SI_CALL_GROUP_COM_MODE(SQLiteConnection sqlConn, string termNo, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList termData, ref bool sameKeyFlag, bool fileOutput, MakeWriteDataParam makeParam)
        {
            // Repeat guard. Only the first call for this key writes entries.
            if (sameKeyFlag)
            {
                return false;
            }

            // ファイル出力用テーブルの CSV を構築
            List<string> fileOutputValues = new List<string>();
            if (termData.CallGroupMode.Any())
            {
                string[] CGmKeys = termData.CallGroupMode.Keys.ToArray();
                for (int i = 0; i < termData.CallGroupMode.Keys.Count; i++)
                {
                    // The file value is the group key plus the raw stored value. The DB value is
                    // the group key plus each split member, with registered terminals converted;
                    // for example, key "01" with members T1 (registered) and T2 gives "01&&&" plus
                    // T1's converted form, then "&&&T2".
                    string keyValue = CGmKeys[i] + "&&&" + termData.CallGroupMode[CGmKeys[i]];
                    string dbInsertValue = CGmKeys[i];
                    List<string> splitData = SSCommon.SubStringData(termData.CallGroupMode[CGmKeys[i]]);
                    if (splitData.Count > 0)
                    {
                        for (int j = 0; j < splitData.Count; j++)
                        {
                            if (MainDataList.TerminalBaseList.ContainsKey(splitData[j]))
                            {
                                dbInsertValue = dbInsertValue + "&&&" + SSCommon.DBGetTable(sqlConn, splitData[j]);
                            }
                            else
                            {
                                dbInsertValue = dbInsertValue + "&&&" + splitData[j];
                            }
                        }
                    }
                    else
                    {
                        // An empty split still leaves a trailing separator, such as "01&&&".
                        dbInsertValue += "&&&";
                    }
                    SSCommon.IsNullOrEmptyChk(ref keyValue);
                    fileOutputValues.Add(keyValue);

                    // I/FであればDB登録値の整形はファイル出力前にしかできないのでLoopの中に記述
                    dbInsertSqlList.Add(new NewixTermTable(keyName, dbInsertValue));
                }
            }
            else
            {
                // With no groups, the DB gets one empty row. The file side is covered by the
                // fallback below.
                dbInsertSqlList.Add(new NewixTermTable(keyName, string.Empty));
            }

            // With file output, the raw-value lines built above are replaced entirely by lines
            // regenerated from the parsed group data plus the gateway callees.
            if (fileOutput)
            {
                var dataList = QuaviLin.Commons.SettingFile.SettingValueLinesToDatas<QuaviLin.Commons.SettingFile.SI_CALL_GROUP_COM_MODE>(
                    termData.CallGroupMode.Select(x => QuaviLin.Commons.SettingFile.ValueEncodeAdd(x.Key, new string[] { x.Value }))).ToList();

                // 親機の情報を附加する
                {
                    var room = makeParam.TermTouRoomDic[termNo].Room;
                    // With no gateway for the caller's room, the stored groups are still written,
                    // but no callees are added.
                    if (room.GWA_ID == 0)
                    {
                        AppCommon.Logger.Error($"TermNo[{termNo}], KeyName[{keyName}]: NO GATEWAY. (SKIP)");
                    }
                    else
                    {
                        var term = makeParam.TermTouRoomDic[termNo].Term;

                        // Each T_GROUP_DET row of the caller adds one callee to its group, and
                        // creates that group when CallGroupMode lacks it. A missing room or
                        // building row aborts the handler.
                        foreach (var groupDet in NorveviaDbEntityLight.SelectFetchToNewInstances<T_GROUP_DET>(sqlConn, $"{nameof(T_GROUP_DET.TERM_ID)}={term.TERM_ID}"))
                        {
                            var cgmData = dataList.FirstOrDefault(x => x.GroupNo == groupDet.GROUP_NO);
                            if (cgmData == null)
                            {
                                cgmData = new SettingFile.SI_CALL_GROUP_COM_MODE { GroupNo = groupDet.GROUP_NO };
                                dataList.Add(cgmData);
                            }

                            var calleeRoom = makeParam.RoomList.FirstOrDefault(x => x.ROOM_ID == groupDet.MEMBER_ROOM_ID);
                            if (calleeRoom == null)
                            {
                                throw new KeyNotFoundException($"TermNo[{term.TERM_NO_CD}]: RoomId[{room.GUARD_MOBILE_ROOM_ID}] NOT FOUND.");
                            }

                            var calleeTou = makeParam.TouList.FirstOrDefault(x => x.TOU_ID == calleeRoom.TOU_ID);
                            if (calleeTou == null)
                            {
                                throw new KeyNotFoundException($"TermNo[{term.TERM_NO_CD}]: TouId[{calleeRoom.TOU_ID}] NOT FOUND.");
                            }

                            // The callee's terminal number uses the caller's TERM_KBN, and the
                            // audio and video methods are cast from the stored KBN numbers.
                            cgmData.CalleeList.Add(new SettingFile.SI_CALL_GROUP_COM_MODE.Callee
                            {
                                TermNo = MobileCallTermNoGet(makeParam.Thing, makeParam.TouList, (EDeviceKbn)term.TERM_KBN, calleeTou.TOU_NO_CD, calleeRoom.ROOM_NO_CD),
                                AudioCommunicationMethod = (ECommunicationMethod)groupDet.COMMU_METHOD_SOUND_KBN,
                                VideoCommunicationMethod = (ECommunicationMethod)groupDet.COMMU_METHOD_VIDEO_KBN,
                            });
                        }
                    }
                }

                // ファイル出力用テーブルを再構築
                fileOutputValues = QuaviLin.Commons.SettingFile.DatasToSettingValueLines(dataList).ToList();
            }

            // At least one file line is always written; an empty value keeps the key in the file.
            if (!fileOutputValues.Any())
            {
                fileOutputValues.Add(string.Empty);
            }
            fileDataList.AddRange(fileOutputValues.Select(x => SettingFile.KeyValueCombine(keyName, x)));

            sameKeyFlag = true;
            return true;
        }



        /// <summary>
        /// TS_ABSENCE_TRANSFER_RE_TRANSFER 登録時
        /// </summary>
        public static bool TS_ABSENCE_TRANSFER_RE_TRANSFER(SQLiteConnection sqlConn, string termNo, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList termData, bool fileOutput, MakeWriteDataParam makeParam)
        {
            if (fileOutput)
            {
                // First() throws if no cached entry has this terminal number. The search matches
                // TERM_NO_CD on the values rather than using the dictionary key.
                SystemDataList.TermTouRoom myTermTouRoom = makeParam.TermTouRoomDic.Values.First(x => x.TERM_NO_CD == termNo);

                // Looks up an absence-transfer row of kind 再転送_非通報 for this terminal. A null
                // roomId means there is no such row, and then the ordinary terminal-number path
                // runs.
                var roomId = NorveviaDbEntityLight.SelectFetchToNewInstances<T_ABSENCE_TRANSFER>(sqlConn
                    , $"({nameof(T_ABSENCE_TRANSFER.TERM_ID)} = {myTermTouRoom.Term.TERM_ID})"
                    + $" and ({nameof(T_ABSENCE_TRANSFER.TRANSFER_KBN)} = {(int)E_TRANSFER_KBN_CHG.再転送_非通報})"
                    ).FirstOrDefault()?.ROOM_ID;
                _ReTransferDicToDbWithFile(sqlConn, dbInsertSqlList, fileDataList, keyName, termData, makeParam, myTermTouRoom, roomId);
                return true;
            }

            // ファイルを出力しない場合
            _ReTransferDicToDb(sqlConn, dbInsertSqlList, fileDataList, keyName, termData, makeParam);
            return true;
        }



        /// <summary>
        /// TS_DELAY_TRANSFER_RE_TRANSFER 登録時
        /// </summary>
        public static bool TS_DELAY_TRANSFER_RE_TRANSFER(SQLiteConnection sqlConn, string termNo, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList termData, bool fileOutput, MakeWriteDataParam makeParam)
        {
            if (fileOutput)
            {
                SystemDataList.TermTouRoom myTermTouRoom = makeParam.TermTouRoomDic.Values.First(x => x.TERM_NO_CD == termNo);

                // Same lookup as the absence handler, but against T_DELAY_TRANSFER.
                var roomId = NorveviaDbEntityLight.SelectFetchToNewInstances<T_DELAY_TRANSFER>(sqlConn
                    , $"({nameof(T_DELAY_TRANSFER.TERM_ID)} = {myTermTouRoom.Term.TERM_ID})"
                        + $" and ({nameof(T_DELAY_TRANSFER.TRANSFER_KBN)} = {(int)E_TRANSFER_KBN_CHG.再転送_非通報})"
                    ).FirstOrDefault()?.ROOM_ID;
                _ReTransferDicToDbWithFile(sqlConn, dbInsertSqlList, fileDataList, keyName, termData, makeParam, myTermTouRoom, roomId);
                return true;
            }

            // ファイルを出力しない場合
            _ReTransferDicToDb(sqlConn, dbInsertSqlList, fileDataList, keyName, termData, makeParam);
            return true;
        }

        /// <summary>
        /// With a transfer room and a gateway, this writes a mobile-call file line. Releases before
        /// IxgPhase1A then stop with an empty converted DB value. Otherwise it falls through and
        /// writes the stored terminal number if it is known, or empty values.
        /// </summary>
        private static void _ReTransferDicToDbWithFile(SQLiteConnection sqlConn, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList termData, MakeWriteDataParam makeParam, SystemDataList.TermTouRoom termTouRoom, long? transferRoomId)
        {
            if (transferRoomId.HasValue)
            {
                // A null Room and a GWA_ID of 0 both skip the gateway line, because the lifted
                // comparison is false for null.
                if (termTouRoom.Room?.GWA_ID > 0)
                {
                    // TouRoomGet throws when the transfer room or its building is missing.
                    TouRoomGet(out var myTou, out var myRoom, sqlConn, transferRoomId.Value);
                    fileDataList.Add(
                        SSCommon.CreateFileFormatLine(keyName, MobileCallTermNoGet(makeParam.Thing, makeParam.TouList, (EDeviceKbn)termTouRoom.Term.TERM_KBN, myTou.TOU_NO_CD, myRoom.ROOM_NO_CD)));
                    // TERM_KBN is turned into text and parsed back as EDeviceKbn, which Enum.Parse
                    // accepts for numeric text.
                    var deviceKind = (EDeviceKbn)Enum.Parse(typeof(EDeviceKbn), termTouRoom.Term.TERM_KBN.ToString());
                    // Before IxgPhase1A the database gets the empty converted value and the method
                    // returns here. IxgPhase1A and later continue, so the file can get a second line
                    // for this key.
                    if (QuaviLin.Commons.Device.ReleaseSeries(deviceKind) < EVersion.IxgPhase1A)
                    {
                        dbInsertSqlList.Add(new NewixTermTable(keyName, SSCommon.DBGetTable(sqlConn, string.Empty)));
                        return;
                    }
                }
            }

            var tNoCheckKbn = true;
            var tNoCheckTDataList = SSCommon.TDataListRead(termData, keyName);
            // The stored value is compared with each cached TERM_NO_CD. The first match writes the
            // converted DB value and the raw file value, then stops.
            for (int i = 0; i < makeParam.TermTouRoomDic.Count; i++)
            {
                if (tNoCheckTDataList == makeParam.TermTouRoomDic.Values.ToList()[i].TERM_NO_CD)
                {
                    dbInsertSqlList.Add(new NewixTermTable(keyName,
                        SSCommon.DBGetTable(sqlConn, tNoCheckTDataList)));
                    fileDataList.Add(SSCommon.CreateFileFormatLine(keyName, tNoCheckTDataList));
                    tNoCheckKbn = false;
                    break;
                }
            }

            // If no cached terminal matched, the DB gets DBGetTable of an empty string and the
            // file gets an empty line.
            if (tNoCheckKbn)
            {
                dbInsertSqlList.Add(new NewixTermTable(keyName,
                    SSCommon.DBGetTable(sqlConn, string.Empty)));
                fileDataList.Add(SSCommon.CreateFileFormatLine(keyName, string.Empty));
            }
        }

        private static void _ReTransferDicToDb(SQLiteConnection sqlConn, List<NewixTermTable> dbInsertSqlList, List<string> fileDataList, string keyName, TerminalDataList termData, MakeWriteDataParam makeParam)
        {
            // An empty setting and a number unknown to the cache both lead to the same empty pair
            // of entries.
            var tNoCheckTDataList = SSCommon.TDataListRead(termData, keyName);
            if (tNoCheckTDataList == string.Empty)
            {
                dbInsertSqlList.Add(new NewixTermTable(keyName,
                    SSCommon.DBGetTable(sqlConn, string.Empty)));
                fileDataList.Add(SSCommon.CreateFileFormatLine(keyName, string.Empty));
                return;
            }

            // Here the check uses the dictionary key, which is the Term's TERM_NO_CD.
            if (!makeParam.TermTouRoomDic.ContainsKey(tNoCheckTDataList))
            {
                dbInsertSqlList.Add(new NewixTermTable(keyName,
                    SSCommon.DBGetTable(sqlConn, string.Empty)));
                fileDataList.Add(SSCommon.CreateFileFormatLine(keyName, string.Empty));
                return;
            }

            // A known number is written converted to the DB and raw to the file.
            dbInsertSqlList.Add(new NewixTermTable(keyName,
                SSCommon.DBGetTable(sqlConn, tNoCheckTDataList)));
            fileDataList.Add(SSCommon.CreateFileFormatLine(keyName, tNoCheckTDataList));
        }

        public static void TouRoomGet(out M_TOU tou, out M_ROOM room
                , SQLiteConnection sqlConn
                , long roomId
            )
        {
            // The room is loaded by its id, and then its building by the room's TOU_ID, both with
            // parameterized queries. Either missing row throws KeyNotFoundException, so both out
            // values are non-null on return.
            room = NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(sqlConn, $"{nameof(M_ROOM.ROOM_ID)}=@{nameof(M_ROOM.ROOM_ID)}"
                , null, null, new SQLiteParameter($"@{nameof(M_ROOM.ROOM_ID)}", roomId)
                ).FirstOrDefault();
            if (room == null)
            {
                throw new KeyNotFoundException($"{nameof(M_ROOM)}: {nameof(M_ROOM.ROOM_ID)}[{roomId}]");
            }

            tou = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TOU>(sqlConn, $"{nameof(M_TOU.TOU_ID)}=@{nameof(M_TOU.TOU_ID)}"
                , null, null, new SQLiteParameter($"@{nameof(M_TOU.TOU_ID)}", room.TOU_ID)
                ).FirstOrDefault();
            if (tou == null)
            {
                throw new KeyNotFoundException($"{nameof(M_TOU)}: {nameof(M_TOU.TOU_ID)}[{room.TOU_ID}]");
            }
        }



        /// <summary>
        /// アドレス帳向けの機器種別へのダウングレードを行う。
        /// </summary>
        private static string _DeviceTypeNoDowngrade(string myDeviceTypeNo, string deviceTypeNo)
        {
            // myDeviceTypeNo is parsed as EDeviceKbn. _DpMobileCallInfoAdd_Newix passes the
            // caller's SettingData here.
            EDeviceKbn myTermKind = (EDeviceKbn)Enum.Parse(typeof(EDeviceKbn), myDeviceTypeNo);
            // Ix series devices do not use the downgrade table. They write "2" when ItemFlag
            // is "1" and write "1" otherwise.
            if (QuaviLin.Commons.Device.ReleaseSeries(myTermKind) == EVersion.Ix)
            {
                // 送話器の有無で判断する
                if (MainDataList.DeviceTypes[deviceTypeNo].ItemFlag == "1")
                {
                    return "2";
                }
                return "1";
            }

            // For other series, deviceTypeNo must parse as EDeviceKbn, and a pair with no
            // downgrade mapping throws. The result is the downgraded enum's numeric value as text.
            EDeviceKbn deviceKind = (EDeviceKbn)Enum.Parse(typeof(EDeviceKbn), deviceTypeNo);
            EDeviceKbn? downgradedDevice = QuaviLin.Commons.Device.DeviceDowngrade(myTermKind, deviceKind);
            if (downgradedDevice == null)
            {
                throw new KeyNotFoundException($"{nameof(QuaviLin.Commons.Device.DeviceDowngrade)}({myTermKind}, {deviceKind})[null]");
            }
            return ((int)downgradedDevice.Value).ToString();
        }

        /// <summary>
        /// 直通発信可否を確認する
        /// </summary>
        private static bool _MobileCallAvailableCheck(SQLiteConnection sqlConn, long myTermId, long myRoomId, long calleeRoomId)
        {
            // Returns false when there is no T_MOBILE_CALL row for this terminal and callee room,
            // or when the caller's room has no gateway. It throws when the caller's room or its
            // M_GWA row is missing. The parameter named after ROOM_ID carries calleeRoomId and is
            // compared with BOOK_ROOM_ID.
            if (!NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(sqlConn,
                    $"({nameof(T_MOBILE_CALL.TERM_ID)}=@{nameof(T_MOBILE_CALL.TERM_ID)})" + $" AND ({nameof(T_MOBILE_CALL.BOOK_ROOM_ID)}=@{nameof(T_MOBILE_CALL.ROOM_ID)})"
                    , null, null, new[]
                    {
                        new SQLiteParameter($"@{nameof(T_MOBILE_CALL.TERM_ID)}", myTermId),
                        new SQLiteParameter($"@{nameof(T_MOBILE_CALL.ROOM_ID)}", calleeRoomId),
                    }).Any())
            {
                return false;
            }

            var myRoom = NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(
                sqlConn, $"({nameof(M_ROOM.ROOM_ID)}=@{nameof(M_ROOM.ROOM_ID)})"
                , null, null, new[]
                {
                    new SQLiteParameter($"@{nameof(M_ROOM.ROOM_ID)}", myRoomId),
                }).FirstOrDefault();
            if (myRoom == null)
            {
                throw new KeyNotFoundException($"{nameof(M_ROOM)}.{nameof(M_ROOM.ROOM_ID)}[{myRoomId}] NOT FOUND.");
            }
            if (myRoom.GWA_ID == 0)
            {
                return false;
            }
            if (!NorveviaDbEntityLight.SelectFetchToNewInstances<M_GWA>(
                sqlConn, $"({nameof(M_GWA.GWA_ID)}=@{nameof(M_GWA.GWA_ID)})"
                , null, null, new[]
                {
                    new SQLiteParameter($"@{nameof(M_GWA.GWA_ID)}", myRoom.GWA_ID),
                }).Any())
            {
                throw new KeyNotFoundException($"{nameof(M_GWA)}.{nameof(M_GWA.GWA_ID)}[{myRoom.GWA_ID}] NOT FOUND.");
            }

            return true;
        }



        public static string MobileCallTermNoGet(M_THING thing, List<M_TOU> touList, EDeviceKbn deviceKbn, string touNo, string roomNo)
        {
            // The device kind picks the test: either the cached building count equals 1, or
            // MULTI_TOU_KBN is 0. When the chosen test holds, only the room code is returned.
            // Otherwise the building code is prefixed; for example, "01" and "101" give "01101".
            if (QuaviLin.Commons.Device.IsMobileCallTermNoConditionTouCount(deviceKbn)
                ? touList.Count == 1
                : thing.MULTI_TOU_KBN == 0)
            {
                return roomNo;
            }
            return touNo + roomNo;
        }



        private static bool _DpMobileCallInfoGet(out M_TOU callTou, out M_ROOM callRoom, out M_TERM gwTerm
            , SQLiteConnection sqlConn
            , string callerTermNo
            , int groupNo
            )
        {
            // The outs are cleared first so that each false return leaves them null.
            callTou = null;
            callRoom = null;
            gwTerm = null;

            // Looks up the caller by terminal number. A missing caller is only logged at debug
            // level and returns false.
            var me = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, $"{nameof(M_TERM.TERM_NO_CD)}=@{nameof(M_TERM.TERM_NO_CD)}"
                , null, null, new SQLiteParameter($"@{nameof(M_TERM.TERM_NO_CD)}", callerTermNo)
                ).FirstOrDefault();
            if (me == null)
            {
                AppCommon.Logger.Debug($"TermNo[{callerTermNo}]: {nameof(M_TERM)} NOT FOUND.");
                return false;
            }

            // Only the first T_DP_CONTACT row for this caller and group is used. With no row,
            // there is no mobile-call entry for the group.
            var dpCt = NorveviaDbEntityLight.SelectFetchToNewInstances<T_DP_CONTACT>(sqlConn, $"{nameof(T_DP_CONTACT.TERM_ID)}={me.TERM_ID} AND {nameof(T_DP_CONTACT.GROUP_NO)}={groupNo}").FirstOrDefault();
            if (dpCt == null)
            {
                return false;
            }
            // The booked room and its building are loaded with First(), which throws if either row
            // is missing.
            var room = NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(sqlConn, $"{nameof(M_ROOM.ROOM_ID)}={dpCt.BOOK_ROOM_ID}").First();
            var tou = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TOU>(sqlConn, $"{nameof(M_TOU.TOU_ID)}=@{nameof(M_TOU.TOU_ID)}"
                , null, null, new SQLiteParameter($"@{nameof(M_TOU.TOU_ID)}", room.TOU_ID)
                ).First();

            // This is the caller's own room, and it is read only for its GWA_ID, which points to
            // the M_GWA row.
            var gw = NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(sqlConn, $"{nameof(M_ROOM.ROOM_ID)}={me.ROOM_ID}").First();
            var gwa = NorveviaDbEntityLight.SelectFetchToNewInstances<M_GWA>(sqlConn, $"{nameof(M_GWA.GWA_ID)}={gw.GWA_ID}").FirstOrDefault();
            if (gwa == null)
            {
                AppCommon.Logger.Error($"TermNo[{callerTermNo}], Group[{groupNo}]: Gateway({nameof(M_GWA)}.{nameof(M_GWA.GWA_ID)}[{gw.GWA_ID}]) NOT REGISTERED.");
                return false;
            }
            callRoom = room;
            callTou = tou;
            // The gateway terminal is the M_TERM whose TERM_ID equals GWA_ID, and First() throws
            // if it is missing.
            gwTerm = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, $"{nameof(M_TERM.TERM_ID)}={gwa.GWA_ID}").First();

            return true;
        }



        private static bool _DpMobileCallInfoAdd_Ix(List<string> fileDataList, SQLiteConnection sqlConn, string callerTermNo, string keyName, int groupNo, MakeWriteDataParam makeParam)
        {
            if (!_DpMobileCallInfoGet(out var callTou, out var callRoom, out var gwTerm, sqlConn, callerTermNo, groupNo))
            {
                return false;
            }
            // The gateway terminal must be in TerminalBaseList, or this indexer throws.
            var gwTBase = MainDataList.TerminalBaseList[gwTerm.TERM_NO_CD];

            var writeFileDataList = new List<string>();

            // The line holds the callee's mobile-call number, the gateway's IPv4 and IPv6 source
            // addresses, and the fixed last column "1".
            writeFileDataList.Add(MobileCallTermNoGet(makeParam.Thing, makeParam.TouList, (EDeviceKbn)makeParam.TermTouRoomDic[callerTermNo].Term.TERM_KBN, callTou.TOU_NO_CD, callRoom.ROOM_NO_CD));
            writeFileDataList.Add(SSCommon.TBDataListRead(gwTBase, "NE_IPV4_SRC_ADDR"));
            writeFileDataList.Add(SSCommon.TBDataListRead(gwTBase, "NE_IPV6_SRC_ADDR"));
            writeFileDataList.Add("1");

            fileDataList.Add(SettingFile.KeyValueCombine(keyName, writeFileDataList));
            return true;
        }

        private static bool _DpMobileCallInfoAdd_Newix(List<string> fileDataList, SQLiteConnection sqlConn, string callerTermNo, string keyName, int groupNo, MakeWriteDataParam makeParam)
        {
            if (!_DpMobileCallInfoGet(out var callTou, out var callRoom, out var gwTerm, sqlConn, callerTermNo, groupNo))
            {
                return false;
            }

            // 対象装置の情報から機種情報更新
            var deviceType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[callerTermNo], "BI_DEVICE_TYPE");
            // The caller's device type is mapped to its SettingData. _DeviceTypeNoDowngrade parses
            // that value as the caller's kind.
            var settingData = MainDataList.DeviceTypes[deviceType].SettingData;
            var gwTBase = MainDataList.TerminalBaseList[gwTerm.TERM_NO_CD];

            var writeFileDataList = new List<string>();

            writeFileDataList.Add(MobileCallTermNoGet(makeParam.Thing, makeParam.TouList, (EDeviceKbn)makeParam.TermTouRoomDic[callerTermNo].Term.TERM_KBN, callTou.TOU_NO_CD, callRoom.ROOM_NO_CD));
            // The gateway helpers supply the host name or address for each IP column.
            writeFileDataList.Add(gwTBase.Ipv4AddressOrHostNameGet());
            writeFileDataList.Add(gwTBase.Ipv6AddressOrHostNameGet());
            // SJ_IP is downgraded for the caller's kind. Ix-series callers instead get "1" or "2"
            // from the ItemFlag of the DeviceTypes entry keyed by SJ_IP's number as text.
            writeFileDataList.Add(_DeviceTypeNoDowngrade(settingData, ((int)EDeviceKbn.SJ_IP).ToString()));
            writeFileDataList.Add("1");

            fileDataList.Add(SettingFile.KeyValueCombine(keyName, writeFileDataList));
            return true;
        }
    }
}
