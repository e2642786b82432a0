/*
 * Reads one setting file per terminal and rebuilds the SQLite master tables (site, buildings,
 * rooms, terminals, mobiles, IP phones, images) from the lines kept under a fixed set of master
 * keys. The constructor parses every file into a TermRestoreData right away. It then fills in the
 * building and room numbers of older terminals from the address-book entries of all files.
 * RestoreMaster runs the restore steps in a fixed order, because each step reads what the earlier
 * ones leave behind. The building step fills TouList and the room step fills RoomList with rows
 * holding database-generated IDs. The terminal step stores each inserted M_TERM on its
 * TermRestoreData, and the image step reads it. Progress is reported through OnProgress as each
 * terminal is handled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using System.Data.Common;
using System.Data.SQLite;
using static QuaviLin.Commons.SettingFile;

namespace QuaviLin.SettingData
{
    /// <summary>
    /// <para>配信ファイルからマスター取得</para>
    /// </summary>
    public class RestoreFromTerms
    {
        /// <summary>
        /// 進捗状況
        /// </summary>
        public enum EProgress
        {
            /// <summary>マスター変換</summary>
            RestoreMaster,
            /// <summary>携帯電話ファイル変換</summary>
            RestoreMobiles,
            /// <summary>画像取得</summary>
            RestoreImages,
        }

        /// <summary>
        /// <para>端末設定情報</para>
        /// </summary>
        public class TermRestoreData : TermDataCommon
        {
            /// <summary>
            /// Device number for the sub-table: LcaNo from the lift-control info for IxgwLc, the
            /// gateway number for IxgwGw, 0 for every other kind; _RestoreTerm writes it to LCA_NO
            /// or GWA_NO.
            /// </summary>
            public int No { get; set; }

            /// <summary>
            /// 設定の生データ（ダウンロードファイル）のファイルパス
            /// </summary>
            public string FilePath { get; }

            /// <summary>
            /// 配信ファイルの生データ
            /// </summary>
            public IReadOnlyList<string[]> SettingLineList { get; }

            /// <summary>
            /// システム拡張モード
            /// </summary>
            /// <remarks>newixの場合のみ</remarks>
            public bool? SystemExtendMode { get; }

            /// <summary>
            /// Null until _RestoreTerm inserts the terminal row and sets it with the generated
            /// TERM_ID; _RestoreImages passes it on, so images must be restored after terminals.
            /// </summary>
            public M_TERM Term { get; set; }

            public TermRestoreData(string termNo, EDeviceKbn deviceKbn, string termName, string termKanaName,
                string ipv4, string ipv6, string hostName, string newixTableName, bool? systemExtendMode,
                string filePath, IEnumerable<string[]> settingLines, string touNo, string roomNo, int no)
                : base(termNo, deviceKbn, termName, termKanaName, ipv4, ipv6, hostName, newixTableName)
            {
                // Only terminals of the NewIx release series keep the file's value; all others get
                // null, so HasSystemExtendOff can only be true because of NewIx terminals.
                SystemExtendMode = Device.ReleaseSeries(deviceKbn) == EVersion.NewIx
                    ? systemExtendMode
                    : (bool?)null;
                FilePath = filePath;

                // Materialises the sequence that is passed in (a lazy Where over the file lines),
                // so the key filter runs once and later passes reuse the list.
                SettingLineList = settingLines.ToList();
                // These values come from the terminal's own file; _NewIxTermTouNoRoomNoSet may
                // overwrite them for older terminals.
                TouNo = touNo;
                RoomNo = roomNo;

                No = no;
            }
        }

        /// <summary>
        /// One building/room pair already inserted by the VER5 room pass, so that the older-format
        /// pass does not insert the same room again.
        /// </summary>
        public class TouRoom
        {
            public string TouNo { get; set; }
            public string RoomNo { get; set; }
        }

        /// <summary>
        /// One entry per input file, in the order the paths were given; every restore step walks
        /// this list.
        /// </summary>
        public IReadOnlyList<TermRestoreData> TermList { get; }

        /// <summary>
        /// Both lists stay empty until _RestoreTou and _RestoreRoom reload them from the database;
        /// later steps look up generated TOU_ID and ROOM_ID values through them.
        /// </summary>
        public IReadOnlyList<M_TOU> TouList { get; private set; } = new List<M_TOU>();
        public IReadOnlyList<M_ROOM> RoomList { get; private set; } = new List<M_ROOM>();


        /// <summary>
        /// termInfo is null for the notice RestoreMaster sends when it starts, and set for each
        /// per-terminal notice.
        /// </summary>
        public delegate void OnProgressDelegate(object sender, EProgress progress, TermRestoreData termInfo);
        public event OnProgressDelegate OnProgress;

        /// <summary>
        /// Shared by every step; all deletes, inserts and reloads go through this one connection.
        /// </summary>
        private readonly SQLiteConnection _dbConn;

        /// <summary>
        /// テーブル名は SettingFileName 参照
        /// </summary>
        private readonly IReadOnlyCollection<string> _masterDataKeys =
            new[]
            {
                "BK_BUILD_INFO_SG",
                "BK_BUILD_INFO_SG_VER5",
                "BK_ROOM_INFO_SG",
                "BK_ROOM_INFO_SG_VER5",
                "SI_ADDRESS_BOOK_VER4",
                "SI_ADDRESS_BOOK_VER5",
                "SI_MOBILE_LIST",
                "SI_IPPHONE_LIST",
                "GW_GATEWAY_NO",
                "GW_GATEWAY_INFO",
                "LC_LIFTCONTROL_INFO",
                "SG_FULLKEY_IMAGE_DISPLAY",
                "SG_WELCOME_DISPLAY"
            };
        /// <summary>
        /// Root data directory; image files are read from its Setting/&lt;terminal number&gt;
        /// subfolder.
        /// </summary>
        private readonly string _dataDirPath;
        /// <summary>
        /// Written to THING_NM of the M_THING row by _RestoreThing.
        /// </summary>
        private readonly string _thingName;
        /// <summary>
        /// Prefix for a building's other-language name when no file supplies one; see _RestoreTou.
        /// </summary>
        private readonly string _touNmOtherLangDefault;

        /// <summary>
        /// Example: a data directory "D" gives "D/Setting", and terminal "0001" gives
        /// "D/Setting/0001" (the separator depends on the platform).
        /// </summary>
        private string _SettingDirPath => Path.Combine(_dataDirPath, "Setting");
        private string _SettingTermDirPath(string termNo) => Path.Combine(_SettingDirPath, termNo);

        public RestoreFromTerms(SQLiteConnection dbConn, string thingName, string dataDirPath, IEnumerable<string> termFilePaths,
            string touNmOtherLangDefault)
        {
            // The connection is not opened or closed here; the caller keeps ownership of it.
            _dbConn = dbConn;

            _dataDirPath = dataDirPath;
            _thingName = thingName;
            // Every file is parsed here, so a bad device type or a missing lift-control line
            // throws from the constructor, before anything in the database changes.
            TermList = termFilePaths.Select(_TermFileToTermSettingData).ToList();
            // Must run after TermList is complete, because one terminal's address book can supply
            // another terminal's building and room.
            _NewIxTermTouNoRoomNoSet(TermList);
            _touNmOtherLangDefault = touNmOtherLangDefault;
        }

        /// <summary>
        /// ＮｅｗＩｘ（１．０）端末の棟番号、室番号を設定
        /// </summary>
        /// <param name="termList"></param>
        private static void _NewIxTermTouNoRoomNoSet(IReadOnlyList<TermRestoreData> termList)
        {
            (string termNo, string touNo, string roomNo)[] addrBook = termList
                .SelectMany(x => x.SettingLineList.Where(y => y[0] == SettingFileName.SI_ADDRESS_BOOK_VER4 || y[0] == SettingFileName.SI_ADDRESS_BOOK_VER5))
                .Select(x => SettingFile.SettingValueToData<SI_ADDRESS_BOOK_VER4_VER5>(x[1]))
                .GroupBy(x => x.TermNo)
                .Select(x => x.First())
                .Select(x => (x.TermNo, x.TouNo, x.RoomNo))
                .ToArray()
                ;
            // 旧バージョン＋NewIx端末のみ
            foreach (TermRestoreData newixTerm in termList
                .Where(x => Device.ReleaseSeries(x.DeviceKbn) < EVersion.IxgPhase1 && Device.HasTouRoomSetting(x.DeviceKbn)))
            {
                (var termNo, var touNo, var roomNo) = addrBook.FirstOrDefault(x => x.termNo == newixTerm.TermNo);
                // addrBook holds VER4/VER5 address-book entries from all files, grouped by TermNo
                // with the first one kept, so the earliest file in the list wins. With no match,
                // FirstOrDefault gives a default tuple whose termNo is null; the terminal keeps
                // its own numbers and an error is logged.
                if (termNo is null)
                {
                    AppCommon.Logger.Error($"{nameof(TermRestoreData.TermNo)}[{newixTerm.TermNo}]: Tou,Room UNDEFINED.");
                    continue;
                }

                // Only terminals whose release series is below IxgPhase1 and which carry a
                // building/room setting reach this point; for them the address-book numbers
                // replace the values from their own file.
                newixTerm.TouNo = touNo;
                newixTerm.RoomNo = roomNo;
            }
        }

        private TermRestoreData _TermFileToTermSettingData(string termFilePath)
        {
            // Each line is a string array with the key at index 0 and the value at index 1.
            string[][] settingLineList = SettingFile.LoadFromFile(termFilePath).ToArray();

            // Missing single values become empty strings; NoTouNewixTermList relies on an empty
            // TouNo meaning "no building".
            string termNo = SettingFile.SingleValueGet(settingLineList, SettingFileName.BI_NODE_NO) ?? string.Empty;
            // The device type must name an EDeviceKbn member; an absent value becomes an empty
            // string, which makes Enum.Parse throw ArgumentException.
            var deviceKbn = (EDeviceKbn)Enum.Parse(typeof(EDeviceKbn), SettingFile.SingleValueGet(settingLineList, SettingFileName.BI_DEVICE_TYPE) ?? string.Empty);
            string termName = SettingFile.SingleValueGet(settingLineList, SettingFileName.BI_DEVICE_NAME) ?? string.Empty;
            string termKanaName = SettingFile.SingleValueGet(settingLineList, SettingFileName.BI_DEVICE_PRONUNCIATION_NAME) ?? string.Empty;
            string ipv4 = SettingFile.SingleValueGet(settingLineList, SettingFileName.NE_IPV4_SRC_ADDR) ?? string.Empty;
            string ipv6 = SettingFile.SingleValueGet(settingLineList, SettingFileName.NE_IPV6_SRC_ADDR) ?? string.Empty;
            string hostName = SettingFile.SingleValueGet(settingLineList, SettingFileName.NE_HOST_NAME) ?? string.Empty;
            string touNo = SettingFile.SingleValueGet(settingLineList, SettingFileName.BI_BUILD_NO) ?? string.Empty;
            string roomNo = SettingFile.SingleValueGet(settingLineList, SettingFileName.BI_ROOM_NO) ?? string.Empty;
            // Read directly rather than through SingleValueGet, so an absent key stays null and
            // becomes a null SystemExtendMode instead of false.
            string systemExtendMode = settingLineList.FirstOrDefault(x => x[0] == SettingFileName.BI_SYSTEM_EXTEND_MODE)?[1];
            // For IxgwLc the LC_LIFTCONTROL_INFO line must exist (First throws otherwise). For
            // IxgwGw a missing gateway number counts as "0", while a non-numeric one makes
            // int.Parse throw.
            int no = deviceKbn switch
            {
                EDeviceKbn.IxgwLc => SettingFile.SettingValueToData<LC_LIFTCONTROL_INFO>(settingLineList.First(x => x[0] == SettingFileName.LC_LIFTCONTROL_INFO)[1]).LcaNo,
                EDeviceKbn.IxgwGw => int.Parse(SettingFile.SingleValueGet(settingLineList, SettingFileName.GW_GATEWAY_NO) ?? "0"),
                _ => 0
            };
            // No table name is passed. Only lines whose key is in _masterDataKeys are kept, so
            // every later step sees only those master lines.
            return new TermRestoreData(termNo, deviceKbn, termName, termKanaName, ipv4, ipv6, hostName,
                null, systemExtendMode == null ? (bool?)null : SettingFile.ValueToBool(systemExtendMode, SettingFileName.BI_SYSTEM_EXTEND_MODE),
                termFilePath,
                settingLineList.Where(x => _masterDataKeys.Contains(x[0])),
                touNo, roomNo, no);
        }

        /// <summary>
        /// Counts only an explicit false; terminals with null (absent key, or not NewIx) never make
        /// this true.
        /// </summary>
        public bool HasSystemExtendOff => TermList.Any(x => x.SystemExtendMode == false);

        /// <summary>
        /// Terminals that need a building but still have an empty TouNo, for example older ones the
        /// address books could not resolve; _RestoreTerm would throw for them.
        /// </summary>
        public TermRestoreData[] NoTouNewixTermList => TermList
            .Where(x => Device.HasTouRoomSetting(x.DeviceKbn) && x.TouNo == string.Empty)
            .ToArray();

        /// <summary>
        /// The caller is expected to wrap this in a transaction if it must be all-or-nothing; any
        /// step can throw part way, after earlier deletes and inserts.
        /// </summary>
        public void RestoreMaster()
        {
            OnProgress?.Invoke(this, EProgress.RestoreMaster, null);
            // Order matters: buildings before rooms (rooms need TOU_ID), rooms before terminals,
            // mobiles and IP phones (they need ROOM_ID), and terminals before images (images need
            // Term).
            _RestoreThing();
            _RestoreTou();
            _RestoreRoom();
            _RestoreTerm();
            _RestoreMobile();
            _RestoreIpPhone();
            _RestoreImages();
        }

        private void _RestoreThing()
        {
            // Distinct building numbers over both building-info formats in all files; for example
            // files listing 01, 01 and 02 give 2, which sets the multi-building flag.
            var touCount = TermList.SelectMany(x => x.SettingLineList
                    .Where(y => y[0] == SettingFileName.BK_BUILD_INFO_SG || y[0] == SettingFileName.BK_BUILD_INFO_SG_VER5)
                    .Select(y => SettingFile.SettingValueToData<BK_BUILD_INFO_SG>(y[1]).TouNo))
                .Distinct()
                .Count();

            // Expects the M_THING table to have at least one row (First throws if it is empty);
            // only the first row is changed.
            var thing = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(_dbConn).First();
            thing.THING_NM = _thingName;
            thing.MULTI_TOU_KBN = touCount < 2 ? 0 : 1;
            // Update returns the number of affected rows; anything other than exactly 1 is
            // reported as a missing master.
            int rowCount = thing.Update(_dbConn);
            if (rowCount != 1)
            {
                throw new SettingFileToDb.MasterNotFoundException($"RowCnt[{rowCount}]",
                    nameof(M_THING), $"{nameof(M_THING.THING_ID)}[{thing.THING_ID}]");
            }
        }

        private void _RestoreTou()
        {
            // Keyed by the TermRestoreData instance; each value holds the building records from
            // that terminal's file, in both formats.
            var termTouList = TermList
                .ToDictionary(k => k, v => v.SettingLineList
                    .Where(x => x[0] == SettingFileName.BK_BUILD_INFO_SG || x[0] == SettingFileName.BK_BUILD_INFO_SG_VER5)
                    .Select(x => SettingFile.SettingValueToData<BK_BUILD_INFO_SG>(x[1]))
                    .ToArray());

            // All buildings are deleted and inserted again, so TOU_IDs are regenerated; one entity
            // and one prepared command are reused, with the fields overwritten on each pass.
            var tou = new M_TOU();
            NorveviaDbEntityLight.DeleteAll(tou, _dbConn);
            using DbCommand tc = tou.InsertPrepare(_dbConn);
            // Building records from every terminal are sorted and grouped by TouNo, so each
            // building number becomes exactly one row.
            foreach (var termGroup in termTouList
                         .SelectMany(x => x.Value)
                         .OrderBy(x => x.TouNo)
                         .GroupBy(x => x.TouNo))
            {
                // 棟名称他言語設定は棟名称他言語が設定されている端末情報を優先する
                var buildInfo = termGroup.FirstOrDefault(x => !string.IsNullOrEmpty(x.TouNameOtherLang))
                                ?? termGroup.First();
                // Used only in the debug log line below.
                string id = $"Restore: {nameof(BK_BUILD_INFO_SG.TouNo)}[{buildInfo.TouNo}]";

                tou.TOU_NO_CD = buildInfo.TouNo;
                tou.TOU_NM = buildInfo.TouName;
                tou.TOU_KANA_NM = buildInfo.TouKanaName;
                // Example: a default prefix "B" and TouNo "003" give "B3"; TouNo "000" trims to
                // empty and gives just "B".
                tou.TOU_NM_OTHER_LANGUAGES = string.IsNullOrEmpty(buildInfo.TouNameOtherLang)
                    ? _touNmOtherLangDefault + buildInfo.TouNo.TrimStart('0')
                    : buildInfo.TouNameOtherLang;
                tou.InsertExecute(tc);
                AppCommon.Logger.Debug($"{id}: {nameof(M_TOU)}");
            }

            // Reloaded so that TouList carries the IDs the database generated.
            TouList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TOU>(_dbConn);
        }

        private void _RestoreRoom()
        {
            // All rooms are deleted before either pass inserts them again.
            var room = new M_ROOM();
            NorveviaDbEntityLight.DeleteAll(room, _dbConn);

            // 旧バージョン以外（Ver.1用）
            var restoreRoomList = new List<TouRoom>();
            // The VER5 pass runs only if some file has a non-empty VER5 room line; otherwise
            // restoreRoomList stays empty and the older pass handles every room.
            if (TermList.Any(x => x.SettingLineList.Any(y => y[0] == SettingFileName.BK_ROOM_INFO_SG_VER5 && y[1] != string.Empty)))
            {
                // Per terminal, the parsed VER5 room records from its file.
                var termRoomList = TermList
                    .ToDictionary(k => k, v => v.SettingLineList
                        .Where(x => x[0] == SettingFileName.BK_ROOM_INFO_SG_VER5)
                        .Select(x => SettingFile.SettingValueToData<BK_ROOM_INFO_SG_VER5>(x[1]))
                        .ToArray());

                // Records reported by IxgDm7 terminals, used to choose the person's name.
                var roomGroups0 = termRoomList
                    .Where(k => k.Key.DeviceKbn == EDeviceKbn.IxgDm7)
                    .SelectMany(x => x.Value)
                    .OrderBy(x => x.TouNo)
                    .ThenBy(x => x.RoomNo)
                    .GroupBy(x => new { x.TouNo, x.RoomNo });
                // Records reported by IxgwGw terminals, used only for the phone-use flag.
                var roomGroups1 = termRoomList
                    .Where(k => k.Key.DeviceKbn == EDeviceKbn.IxgwGw)
                    .SelectMany(x => x.Value)
                    .OrderBy(x => x.TouNo)
                    .ThenBy(x => x.RoomNo)
                    .GroupBy(x => new { x.TouNo, x.RoomNo });

                // A fresh entity with its own prepared command for this pass.
                room = new M_ROOM();
                using DbCommand rc = room.InsertPrepare(_dbConn);
                // VER5 records from all terminals are grouped by (TouNo, RoomNo); each group
                // becomes one M_ROOM row.
                foreach (var roomGroup in termRoomList
                             .SelectMany(x => x.Value)
                             .OrderBy(x => x.TouNo)
                             .ThenBy(x => x.RoomNo)
                             .GroupBy(x => new { x.TouNo, x.RoomNo }))
                {
                    // Room number, name, kana and kind come from the first record of the group;
                    // the sort is stable, so ties keep terminal order.
                    var room0 = roomGroup.First();
                    string id = $"Restore: TouNo[{roomGroup.Key.TouNo}], RoomNo[{roomGroup.Key.RoomNo}]";

                    // The building must have been inserted by _RestoreTou; an unknown TouNo stops
                    // the whole restore with an exception.
                    var tou = TouList.FirstOrDefault(x => x.TOU_NO_CD == roomGroup.Key.TouNo);
                    if (tou == null)
                    {
                        throw new SettingFileToDb.MasterNotFoundException(id, nameof(M_TOU), $"{nameof(M_TOU.TOU_NO_CD)}[{roomGroup.Key.TouNo}]");
                    }
                    room.TOU_ID = tou.TOU_ID;
                    room.ROOM_NO_CD = room0.RoomNo;
                    room.ROOM_NM = room0.RoomName;
                    room.ROOM_KANA_NM = room0.RoomKanaName;
                    room.ROOM_KBN = (int)room0.RoomKbn;

                    // 氏名は IxgDm7 端末の部屋情報を優先する
                    if (roomGroups0.Any(x => x.Key.TouNo == roomGroup.Key.TouNo && x.Key.RoomNo == roomGroup.Key.RoomNo))
                    {
                        // The first IxgDm7 record with a non-empty name wins per field; for
                        // example IxgDm7 first names "" and "A" give "A", and if none has one the
                        // value is empty.
                        var termRoom0 = roomGroups0.First(x => x.Key.TouNo == roomGroup.Key.TouNo && x.Key.RoomNo == roomGroup.Key.RoomNo);
                        room.FIRST_NM = termRoom0.FirstOrDefault(x => x.FirstName.Any())?.FirstName ?? string.Empty;
                        room.LAST_NM = termRoom0.FirstOrDefault(x => x.LastName.Any())?.LastName ?? string.Empty;
                    }
                    else
                    {
                        // Without IxgDm7 data, the first non-empty name from any terminal in the
                        // group is used.
                        room.FIRST_NM = roomGroup.FirstOrDefault(x => x.FirstName.Any())?.FirstName ?? string.Empty;
                        room.LAST_NM = roomGroup.FirstOrDefault(x => x.LastName.Any())?.LastName ?? string.Empty;
                    }

                    // Other-language names always come from the whole group, whatever the terminal
                    // kind.
                    room.FIRST_NM_OTHER_LANGUAGES = roomGroup.FirstOrDefault(x => x.FirstNameOtherLang.Any())?.FirstNameOtherLang ?? string.Empty;
                    room.LAST_NM_OTHER_LANGUAGES = roomGroup.FirstOrDefault(x => x.LastNameOtherLang.Any())?.LastNameOtherLang ?? string.Empty;

                    // IxgwGw 端末の部屋情報から電話使用有無を取得
                    if (roomGroups1.Any(x => x.Key.TouNo == roomGroup.Key.TouNo && x.Key.RoomNo == roomGroup.Key.RoomNo))
                    {
                        var roomGroup1 = roomGroups1.First(x => x.Key.TouNo == roomGroup.Key.TouNo && x.Key.RoomNo == roomGroup.Key.RoomNo);
                        // When several gateways report the room, the first one's HasPhone is used.
                        room.PHONE_USE_KBN = (int)roomGroup1.First().HasPhone;
                    }
                    else
                    {
                        // Rooms that no IxgwGw terminal reports are stored as not using a phone.
                        room.PHONE_USE_KBN = (int)EPhoneUseKbn.NotUse;
                    }

                    room.InsertExecute(rc);
                    AppCommon.Logger.Debug($"{id}: {nameof(M_ROOM)}");

                    // Recorded so that the older-format pass below skips this building/room pair.
                    restoreRoomList.Add(new TouRoom { TouNo = roomGroup.Key.TouNo, RoomNo = roomGroup.Key.RoomNo });
                }
            }

            // 旧バージョン＋IxGW、GW用
            {
                // The older-format pass always runs and covers rooms that appear only in
                // BK_ROOM_INFO_SG lines.
                var termRoomList = TermList.ToDictionary(k => k, v => v.SettingLineList.Where(x => x[0] == SettingFileName.BK_ROOM_INFO_SG)
                    .Select(x => SettingFile.SettingValueToData<BK_ROOM_INFO_SG>(x[1])).ToArray());
                // Pairs already inserted by the VER5 pass are filtered out, so each building/room
                // pair is inserted at most once across both passes.
                var roomGroups0 = termRoomList.SelectMany(x => x.Value).Where(x => !restoreRoomList.Exists(y => y.TouNo == x.TouNo && y.RoomNo == x.RoomNo)).OrderBy(x => x.TouNo).ThenBy(x => x.RoomNo).GroupBy(x => new { x.TouNo, x.RoomNo });

                room = new M_ROOM();
                using DbCommand rc = room.InsertPrepare(_dbConn);
                foreach (var roomGroup in roomGroups0)
                {
                    // A record with a mobile e-mail is preferred, so the mobile settings are not
                    // lost when other terminals list the room without them.
                    var room0 = roomGroup.FirstOrDefault(x => x.MobileEmail != null) ?? roomGroup.First();
                    string id = $"Restore: TouNo[{roomGroup.Key.TouNo}], RoomNo[{roomGroup.Key.RoomNo}]";

                    var tou = TouList.FirstOrDefault(x => x.TOU_NO_CD == roomGroup.Key.TouNo);
                    if (tou == null)
                    {
                        throw new SettingFileToDb.MasterNotFoundException(id, nameof(M_TOU), $"{nameof(M_TOU.TOU_NO_CD)}[{roomGroup.Key.TouNo}]");
                    }
                    room.TOU_ID = tou.TOU_ID;
                    room.ROOM_NO_CD = room0.RoomNo;
                    room.ROOM_NM = room0.RoomName;
                    room.ROOM_KANA_NM = room0.RoomKanaName;
                    room.ROOM_KBN = (int)room0.RoomKbn;
                    room.FIRST_NM = roomGroup.FirstOrDefault(x => x.FirstName.Any())?.FirstName ?? string.Empty;
                    room.LAST_NM = roomGroup.FirstOrDefault(x => x.LastName.Any())?.LastName ?? string.Empty;
                    room.MOBILE_EMAIL_TEXT = room0.MobileEmail ?? string.Empty;
                    // A missing mobile language is stored as 0.
                    room.MOBILE_LANGUAGE_ID = room0.MobileLanguage == null ? 0 : (int)room0.MobileLanguage;
                    room.InsertExecute(rc);
                    AppCommon.Logger.Debug($"{id}: {nameof(M_ROOM)}");
                }
            }

            // Reloaded with the generated ROOM_IDs for the terminal, mobile and IP-phone steps.
            RoomList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(_dbConn);
        }

        /// <summary>
        /// Inserts one M_TERM row per file, then the matching sub-table row for IxgDm7, IxgwGw,
        /// IxgwLc and IxwMa terminals.
        /// </summary>
        private void _RestoreTerm()
        {
            var term = new M_TERM();
            var sg = new M_SG();
            var gw = new M_GWA();
            var lc = new M_LCA();
            var ma = new M_MA();
            // Numbers IxwMa terminals 1, 2, 3… in TermList order.
            int maNo = 0;
            // Terminals and all four sub-tables are cleared together; mobile and IP-phone
            // terminals are added to M_TERM afterwards, so this step does not remove them.
            NorveviaDbEntityLight.DeleteAll(term, _dbConn);
            NorveviaDbEntityLight.DeleteAll(sg, _dbConn);
            NorveviaDbEntityLight.DeleteAll(gw, _dbConn);
            NorveviaDbEntityLight.DeleteAll(lc, _dbConn);
            NorveviaDbEntityLight.DeleteAll(ma, _dbConn);

            using DbCommand tc = term.InsertPrepare(_dbConn);
            using DbCommand sc = sg.InsertPrepare(_dbConn);
            using DbCommand gc = gw.InsertPrepare(_dbConn);
            using DbCommand lc2 = lc.InsertPrepare(_dbConn);
            using DbCommand mc = ma.InsertPrepare(_dbConn);
            foreach (var termRestoreData in TermList)
            {
                string id = $"Restore: {nameof(M_TERM.TERM_NO_CD)}[{termRestoreData.TermNo}]";
                // Building lookup by number, then room lookup by that building's ID and the room
                // number; kinds without building or room settings may find neither and get ROOM_ID
                // 0.
                var tou = TouList.FirstOrDefault(x => x.TOU_NO_CD == termRestoreData.TouNo);
                var room = RoomList.FirstOrDefault(x => x.TOU_ID == tou?.TOU_ID && x.ROOM_NO_CD == termRestoreData.RoomNo);

                // A missing building or room is an error only for device kinds that need one.
                if (tou == null && Device.HasTouRoomSetting(termRestoreData.DeviceKbn))
                {
                    throw new SettingFileToDb.MasterNotFoundException(id, nameof(M_TOU), $"{nameof(M_TOU.TOU_NO_CD)}[{termRestoreData.TouNo}]");
                }
                if (room == null && Device.HasRoomSetting(termRestoreData.DeviceKbn))
                {
                    throw new SettingFileToDb.MasterNotFoundException(id, nameof(M_ROOM), $"{nameof(M_ROOM.TOU_ID)}[{tou?.TOU_ID}], {nameof(M_ROOM.ROOM_NO_CD)}[{termRestoreData.RoomNo}]");
                }

                // A new instance for each terminal, because it is kept on termRestoreData.Term and
                // must not be overwritten by the next one.
                term = new M_TERM
                {
                    TERM_NO_CD = termRestoreData.TermNo,
                    TERM_KBN = (int)termRestoreData.DeviceKbn,
                    TERM_DETAIL_KBN = (int)termRestoreData.DeviceKbn,
                    RELATION_DEVICE_TYPE_KBN = (int)Device.DeviceDetailDic[termRestoreData.DeviceKbn].RoomDeviceKbn,
                    TERM_NM = termRestoreData.TermName,
                    TERM_KANA_NM = termRestoreData.TermKanaName,
                    ROOM_ID = room?.ROOM_ID ?? 0,
                };
                term.InsertExecute(tc);
                AppCommon.Logger.Debug($"{id}: {nameof(M_TERM)}");

                termRestoreData.Term = term;
                // The generated TERM_ID is read back after the insert; each sub-table row uses it
                // as its key.
                termRestoreData.Term.TERM_ID = term.InsertedSerialNoGet(_dbConn);

                switch (termRestoreData.DeviceKbn)
                {
                    case EDeviceKbn.IxgDm7:
                        sg.TERM_ID = termRestoreData.Term.TERM_ID;
                        sg.InsertExecute(sc);
                        AppCommon.Logger.Debug($"{id}: {nameof(M_SG)}");
                        break;
                    case EDeviceKbn.IxgwGw:
                        gw.GWA_ID = termRestoreData.Term.TERM_ID;
                        gw.GWA_NO = termRestoreData.No;
                        gw.InsertExecute(gc);
                        AppCommon.Logger.Debug($"{id}: {nameof(M_GWA)}");
                        break;
                    case EDeviceKbn.IxgwLc:
                        lc.LCA_ID = termRestoreData.Term.TERM_ID;
                        // Uses the null-forgiving operator: if no building was found here, this
                        // line throws NullReferenceException.
                        lc.TOU_ID = tou!.TOU_ID;
                        lc.LCA_NO = termRestoreData.No;
                        lc.InsertExecute(lc2);
                        AppCommon.Logger.Debug($"{id}: {nameof(M_LCA)}");
                        break;
                    case EDeviceKbn.IxwMa:
                        maNo++;
                        ma.MA_ID = termRestoreData.Term.TERM_ID;
                        ma.MA_NO = maNo;
                        ma.InsertExecute(mc);
                        AppCommon.Logger.Debug($"{id}: {nameof(M_MA)}");
                        break;
                    case EDeviceKbn.IxgMk:
                        // 機能キーは追加マスター登録なし
                        break;
                }
                // Sent once per terminal, after its rows are inserted.
                OnProgress?.Invoke(this, EProgress.RestoreMaster, termRestoreData);
            }
        }

        private void _RestoreMobile()
        {
            // Only terminals whose mobile-list line is non-empty count; with none, the step does
            // nothing.
            var termSelectList = TermList.Where(x => x.SettingLineList.Any(y => y[0] == SettingFileName.SI_MOBILE_LIST && y[1] != string.Empty));
            if (!termSelectList.Any())
            {
                return;
            }
            var termMobileList = termSelectList.ToDictionary(k => k, v => v.SettingLineList.Where(x => x[0] == SettingFileName.SI_MOBILE_LIST)
                .Select(x => SettingFile.SettingValueToData<SI_MOBILE_LIST>(x[1])).ToArray());

            var term = new M_TERM();
            using DbCommand tc = term.InsertPrepare(_dbConn);
            // Mobile records are grouped by TermNo across all files and the first one is used, so
            // each mobile number gets one M_TERM row.
            foreach (var terminalGroup in termMobileList.SelectMany(x => x.Value).GroupBy(x => x.TermNo).ToList())
            {
                var termData = terminalGroup.First();
                string id = $"Restore: MobileTermNo[{termData.TermNo}]";

                var tou = TouList.FirstOrDefault(x => x.TOU_NO_CD == termData.TouNo);
                var room = RoomList.FirstOrDefault(x => x.TOU_ID == tou?.TOU_ID && x.ROOM_NO_CD == termData.RoomNo);
                // Mobiles always need both a building and a room; either one missing throws.
                if (tou == null)
                {
                    throw new SettingFileToDb.MasterNotFoundException(id, nameof(M_TOU), $"{nameof(M_TOU.TOU_NO_CD)}[{termData.TouNo}]");
                }
                if (room == null)
                {
                    throw new SettingFileToDb.MasterNotFoundException(id, nameof(M_ROOM), $"{nameof(M_ROOM.TOU_ID)}[{tou?.TOU_ID}], {nameof(M_ROOM.ROOM_NO_CD)}[{termData.RoomNo}]");
                }

                // One entity and one prepared command are reused, with every field set again on
                // each pass.
                term.TERM_NO_CD = termData.TermNo;
                term.TERM_KBN = (int)termData.DeviceKbn;
                term.TERM_DETAIL_KBN = (int)termData.DeviceKbn;
                term.RELATION_DEVICE_TYPE_KBN = (int)Device.DeviceDetailDic[termData.DeviceKbn].RoomDeviceKbn;
                term.TERM_NM = termData.TermName;
                term.TERM_KANA_NM = termData.TermKanaName;
                term.ROOM_ID = room.ROOM_ID;
                term.InsertExecute(tc);
                AppCommon.Logger.Debug($"{id}: {nameof(M_TERM)}");
            }
        }

        private void _RestoreIpPhone()
        {
            // Same selection rule as for mobiles, using the IP-phone list.
            var termSelectList = TermList.Where(x => x.SettingLineList.Any(y => y[0] == SettingFileName.SI_IPPHONE_LIST && y[1] != string.Empty));
            if (!termSelectList.Any())
            {
                return;
            }
            var termIpPhoneList = termSelectList.ToDictionary(k => k, v => v.SettingLineList.Where(x => x[0] == SettingFileName.SI_IPPHONE_LIST)
                .Select(x => SettingFile.SettingValueToData<SI_IPPHONE_LIST>(x[1])).ToArray());
            // A snapshot of M_TERM after the terminal and mobile steps; IP-phone numbers already
            // present there are skipped below.
            var terms = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(_dbConn);

            var term = new M_TERM();
            using DbCommand tc = term.InsertPrepare(_dbConn);
            foreach (var terminalGroup in termIpPhoneList.SelectMany(x => x.Value).GroupBy(x => x.TermNo).ToList())
            {
                var termData = terminalGroup.First();
                string id = $"Restore: IPTermNo[{termData.TermNo}]";

                var tou = TouList.FirstOrDefault(x => x.TOU_NO_CD == termData.TouNo);
                var room = RoomList.FirstOrDefault(x => x.TOU_ID == tou?.TOU_ID && x.ROOM_NO_CD == termData.RoomNo);
                if (tou == null)
                {
                    throw new SettingFileToDb.MasterNotFoundException(id, nameof(M_TOU), $"{nameof(M_TOU.TOU_NO_CD)}[{termData.TouNo}]");
                }
                if (room == null)
                {
                    throw new SettingFileToDb.MasterNotFoundException(id, nameof(M_ROOM), $"{nameof(M_ROOM.TOU_ID)}[{tou?.TOU_ID}], {nameof(M_ROOM.ROOM_NO_CD)}[{termData.RoomNo}]");
                }

                // Grouping by TermNo already removes duplicates within the IP-phone lists, so the
                // snapshot only needs to hold rows from the earlier steps.
                if (!terms.Any(x => x.TERM_NO_CD == termData.TermNo))
                {
                    term.TERM_NO_CD = termData.TermNo;
                    // The kind is always IpPhone here, unlike the mobile step, which takes it from
                    // the record.
                    term.TERM_KBN = (int)EDeviceKbn.IpPhone;
                    term.TERM_DETAIL_KBN = (int)EDeviceKbn.IpPhone;
                    term.RELATION_DEVICE_TYPE_KBN = (int)Device.DeviceDetailDic[EDeviceKbn.IpPhone].RoomDeviceKbn;
                    term.TERM_NM = termData.TermName;
                    term.TERM_KANA_NM = termData.TermKanaName;
                    term.ROOM_ID = room.ROOM_ID;
                    term.InsertExecute(tc);
                    AppCommon.Logger.Debug($"{id}: {nameof(M_TERM)}");
                }
            }
        }

        private void _RestoreImages()
        {
            // Thumbnails and wallpapers are cleared before any terminal's images are imported.
            NorveviaDbEntityLight.DeleteAll(new M_THUMBNAIL(), _dbConn);
            NorveviaDbEntityLight.DeleteAll(new M_WALLPAPER(), _dbConn);
            // Only terminals whose kind can upload image files or has an image archive are
            // processed.
            foreach (var termRestoreData in TermList.Where(x => Device.CanUploadImageFile(Device.EnumToTypeName(x.DeviceKbn))
                                                                || Device.ImagesArchiveAvailable(x.DeviceKbn)))
            {
                // Example: data directory "D" and terminal "0001" give
                // "D/Setting/0001/images.tar.gz".
                string imagesArchivePath = Path.Combine(_SettingTermDirPath(termRestoreData.TermNo), "images.tar.gz");
                if (File.Exists(imagesArchivePath))
                {
                    // Term was set by _RestoreTerm; the archive is deleted after import, so a
                    // later run does not import it again.
                    DbImageFiles.ImagesArchiveImport(_dbConn, termRestoreData.Term, imagesArchivePath);
                    File.Delete(imagesArchivePath);
                }
                else
                {
                    // Without an archive, every file starting with "top" in the terminal's folder
                    // is imported as wallpaper and then deleted; Directory.GetFiles throws
                    // DirectoryNotFoundException if the folder does not exist.
                    var files = Directory.GetFiles(_SettingTermDirPath(termRestoreData.TermNo), "top*").ToList();
                    DbImageFiles.WallpapersImport(_dbConn, termRestoreData.TermNo, files);
                    files.ForEach(File.Delete);
                }
                // Sent once per processed terminal, after its images are imported.
                OnProgress?.Invoke(this, EProgress.RestoreImages, termRestoreData);
            }
        }
    }
}
