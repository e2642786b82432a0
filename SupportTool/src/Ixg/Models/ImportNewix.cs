/*
 * Converts a NewIX system data directory into an IXG system under the system data folder.
 * PreLoadAsync must run first: it works out the source and destination paths, loads the NewIX
 * settings and terminal list, rejects data that cannot be converted, and reports Exist when the
 * destination is already there. Only after it succeeds does ImportAsync run. ImportAsync copies
 * the NewIX database to a temporary file, adds the IXG schema and master rows, copies the whole
 * data directory, and then renames the temporary database into place. It raises OnProgress at each
 * stage and deletes what it created if any step fails.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using DravoDex.Net.System.IO.FileSystem;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using QuaviLin.SettingData;
using QuaviLin.SipServer.Entities;
using QuaviLin.SupportTool;
using NewixDataConverter;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Properties;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static DravoDex.Net.Application.AppCommon;


namespace SupportTool.Ixg.Models
{
    public class ImportNewix
    {
        /// <summary>
        /// Outcome of PreLoadAsync and ImportAsync. Each value other than Success comes from one
        /// specific check in preload or from the destination already existing.
        /// </summary>
        public enum EResult
        {
            Success,
            IllegalOperation,
            Exist,

            UnSupportSystem,
            ContainsUnSupportDevice,
            ContainsUseSipServer,
            ContainsUnSupportTermNoDevice,
            UsePbxGenetec,
            ExceedingLimitNumOfTerm
        }
        /// <summary>
        /// Immutable description of one room to create, and of the terminal numbers assigned to it.
        /// The terminal numbers must all be present in the preloaded terminal list, or the lookup
        /// during import throws.
        /// </summary>
        public class RoomAssignTerm
        {
            public string TouNo { get; }
            public string RoomNo { get; }
            public ERoomKbn RoomKbn { get; }
            public string RoomName { get; }
            public string RoomNameKana { get; }
            public string FirstName { get; }
            public string LastName { get; }
            public IReadOnlyList<string> MasterTermNos { get; }
            public IReadOnlyList<string> DoorPhoneTermNos { get; }

            public RoomAssignTerm(string touNo, string roomNo,
                                  ERoomKbn roomKbn, string roomName, string roomNameKana, string firstName, string lastName,
                                  IReadOnlyList<string> masterTermNos, IReadOnlyList<string> doorPhoneTermNos) =>
                (TouNo, RoomNo, RoomKbn, RoomName, RoomNameKana, FirstName, LastName, MasterTermNos, DoorPhoneTermNos) = (touNo, roomNo, roomKbn, roomName, roomNameKana, firstName, lastName, masterTermNos, doorPhoneTermNos);
        }

        /// <summary>
        /// NewIX data versions accepted when the settings carry a real DataVersion, meaning any
        /// value other than -1.
        /// </summary>
        private static readonly IReadOnlyCollection<int> _targetNewixDataVersions = new[] { 510064, 510084 };
        private static readonly IReadOnlyCollection<string> _supportedNewixToolVersions = new[] { "6.1.00" };
        /// <summary>
        /// Device kinds that cannot be used in an expanded system. This is the same filter that
        /// decides between single and multi building in _CreateIxgMaster_Thing.
        /// </summary>
        public static IReadOnlyCollection<EDeviceKbn> NotDoorPhoneDeviceKbns { get; } = ((EDeviceKbn[])Enum.GetValues(typeof(EDeviceKbn))).Where(x => !Device.CanExpandedSystem(Device.EnumToTypeName(x))).ToArray();

        private string _importDirPath = null;
        private string _importDbFilePath = null;
        private string _importIpPhoneFilePath = null;
        private string _ixgThingDirPath = null;
        private string _ixgThingDbFilePath = null;
        private string _ixgThingTempDbFilePath = null;
        /// <summary>
        /// Set only when PreLoadAsync reaches its end. ImportAsync throws InvalidOperationException
        /// while it is false.
        /// </summary>
        private bool _preLoaded = false;
        private SystemSettingData _systemSettingData = null;
        private CreateSystemSetting _createSystemSetting = null;
        private TermBasicInfo[] _termBasicInfos = null;
        /// <summary>
        /// Returns a fresh copy, so callers cannot change the loaded list. Before preload has
        /// assigned the field it is null, and ToArray throws.
        /// </summary>
        public IReadOnlyCollection<TermBasicInfo> TermBasicInfos => _termBasicInfos.ToArray();

        public enum EProgress
        {
            /// <summary>
            /// Raised in this order during ImportAsync. CreatingIxgMaster is raised again once per
            /// room, with an "n/total" message.
            /// </summary>
            CreatingIxgMaster, CopingToSystemDataDir, UpdatingIxgDb, Done
        }

        public delegate void ProgressDelegate(object sender, EProgress progress, string optMessage = null);
        public event ProgressDelegate OnProgress;

        public async Task<EResult> PreLoadAsync(string systemDataDirPath, string newixDataDirPath, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // Hands control back to the caller first, so the synchronous file and database work
            // runs as a continuation.
            await Task.Yield();

            var newixThingName = new DirectoryInfo(newixDataDirPath).Name;
            _importDirPath = newixDataDirPath;
            _importDbFilePath = Path.Combine(_importDirPath, SQLCommon.FileName(newixThingName));
            // The IP phone terminal list is read from CommonData inside the import directory.
            _importIpPhoneFilePath = $"{_importDirPath}\\CommonData\\IPTerminalList.txt";
            _ThingDataPath(out _ixgThingDirPath, out _ixgThingDbFilePath, systemDataDirPath, newixThingName);
            // The IXG database is built under this temporary name and renamed to the final name
            // only as the last import step. A present final file therefore marks a finished
            // import.
            _ixgThingTempDbFilePath = _ixgThingDbFilePath + ".$$$";

            // Validation runs before the existence check, so an unsupported source is reported
            // even when the destination already exists.
            var result = _PreLoadNewixMasterData(out _systemSettingData, out _createSystemSetting, out _termBasicInfos, cancellationToken);
            if (result != EResult.Success) return result;

            if (Directory.Exists(_ixgThingDirPath) || File.Exists(_ixgThingDbFilePath)) return EResult.Exist;

            _preLoaded = true;
            return EResult.Success;
        }

        private EResult _PreLoadNewixMasterData(out SystemSettingData systemSettingData, out CreateSystemSetting createSystemSetting, out TermBasicInfo[] termBasicInfos,
                                               CancellationToken cancellationToken)
        {
            // The out values are set to empty objects first. Early returns and exceptions still
            // leave the fields non-null.
            systemSettingData = new SystemSettingData();
            createSystemSetting = new CreateSystemSetting();
            termBasicInfos = new TermBasicInfo[0];

            var createSystemSettingPath = CreateSystemSetting.DefaultFilePath(_importDirPath);
            // The create-system settings file is optional. When it is absent, the default instance
            // is kept.
            if (File.Exists(createSystemSettingPath)) createSystemSetting.LoadFromFile(createSystemSettingPath);

            using (var sqlConn = SQLCommon.OpenReadOnly(_importDbFilePath))
            {
                try
                {
                    // If the database has a readable version row, it is already in the IXG format
                    // and is rejected. Any failure to read that row is swallowed, and NewIX
                    // processing continues.
                    var dbVersion = NorveviaDbEntityLight.SelectFetchToNewInstances<M_VERSION>(sqlConn).First();
                    AppCommon.Logger.Error($"IXG Data.[{dbVersion.VERSION_CD}]");
                    return EResult.UnSupportSystem;
                }
                catch { }

                var systemSettingPath = SystemSettingData.DefaultFilePath(_importDirPath);
                // A missing or unreadable system settings file aborts preload with
                // FileNotFoundException, not with an EResult.
                if (!systemSettingData.LoadFromFile(systemSettingPath)) throw new FileNotFoundException(systemSettingPath);
                if (systemSettingData.DataVersion != -1) // 現行NewIX
                {
                    if (!_targetNewixDataVersions.Contains(systemSettingData.DataVersion))
                    {
                        AppCommon.Logger.Error($"UnSupportted IX/NewIX version.[DataVersion:{systemSettingData.DataVersion}]");
                        return EResult.UnSupportSystem;
                    }
                }
                else
                {
                    if (!_supportedNewixToolVersions.Any(systemSettingData.KeepDataVersion.StartsWith))
                    {
                        AppCommon.Logger.Error($"UnSupportted IX/NewIX version.[{systemSettingData.KeepDataVersion}]");
                        return EResult.UnSupportSystem;
                    }
                }

                // Terminals come from the database, and then IP phone terminals from the text file
                // are appended. Both sources feed the loadability checks below.
                termBasicInfos = NewixDataConverter.NewixDataConverter.TermBasicInfoGet(sqlConn, cancellationToken);
                termBasicInfos = NewixDataConverter.NewixDataConverter.IpPhoneTermBasicInfoAdd(_importIpPhoneFilePath, termBasicInfos, cancellationToken);

                return _PreLoadNewixMasterData_CheckLoadable(sqlConn, termBasicInfos, cancellationToken);
            }
        }

        private EResult _PreLoadNewixMasterData_CheckLoadable(SQLiteConnection sqlConn, IReadOnlyCollection<TermBasicInfo> termBasicInfos, CancellationToken cancellationToken)
        {
            // The checks run in this order and the first failing one decides the result. For
            // example, 10000 terminals return ExceedingLimitNumOfTerm even if some of them are
            // also unsupported devices.
            if (termBasicInfos.Count > 9999) { AppCommon.Logger.Error("Exceeding limit number of terminals."); return EResult.ExceedingLimitNumOfTerm; }

            if (termBasicInfos.Any(x => !Device.IsSupportedDeviceKbn(x.DeviceKbn))) { AppCommon.Logger.Error("Contains un-support device(s)."); return EResult.ContainsUnSupportDevice; }

            if (termBasicInfos.Any(x => x.TermNo.Length > 24)) { AppCommon.Logger.Error("Contains un-support TermNo device(s)."); return EResult.ContainsUnSupportTermNoDevice; }

            string[] GENETEC_CHECK_KEY_ITEMS = { "NE_PBX_CONNECT_TYPE" };

            // Only terminals whose kind has NewIX-format data own a per-terminal setting table to
            // inspect.
            foreach (var x in termBasicInfos.Where(x => Device.IsHaveNewixFormatData((int)x.DeviceKbn)))
            {
                cancellationToken.ThrowIfCancellationRequested();
                var newixTermTable = NewixTermTable.SelectFetchByKeyName(sqlConn, x.TermTableName, GENETEC_CHECK_KEY_ITEMS).FirstOrDefault(x2 => x2.KEYNAME == "NE_PBX_CONNECT_TYPE");
                if (newixTermTable is null) continue;
                // A terminal whose NE_PBX_CONNECT_TYPE value is the string "2" blocks the import.
                // Terminals without that key are skipped.
                if (newixTermTable.VALUE == (2).ToString()) { AppCommon.Logger.Error($"Contains {newixTermTable.KEYNAME}={(2).ToString()}"); return EResult.UsePbxGenetec; }
            }

            return EResult.Success;
        }

        public async Task<EResult> ImportAsync(string applicationDirPath, IReadOnlyCollection<RoomAssignTerm> roomAssignTerms, IReadOnlyDictionary<string, TermBasicInfo> ixwMaList, CancellationToken cancellationToken)
        {
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
                await Task.Yield();

                // PreLoadAsync must have succeeded on this instance. The existence check is
                // repeated because the destination may have appeared since preload.
                if (!_preLoaded) throw new InvalidOperationException();
                if (Directory.Exists(_ixgThingDirPath) || File.Exists(_ixgThingDbFilePath)) return EResult.Exist;

                try
                {
                    OnProgress?.Invoke(this, EProgress.CreatingIxgMaster, null);
                    // Schema and patch SQL come from Config\DbVersions under the application
                    // directory.
                    var dbVersionsDirPath = Path.Combine(applicationDirPath + "\\Config", "DbVersions");
                    _CreateIxgTempDbAndNewixDataFix(roomAssignTerms, ixwMaList, dbVersionsDirPath, cancellationToken);

                    OnProgress?.Invoke(this, EProgress.CopingToSystemDataDir, null);
                    await _CopyToSystemDirAsync(cancellationToken);

                    OnProgress?.Invoke(this, EProgress.UpdatingIxgDb, null);
                    // Renaming the temporary database is the final step, so the database appears
                    // under its real name only after the directory copy succeeded.
                    File.Move(_ixgThingTempDbFilePath, _ixgThingDbFilePath);
                    OnProgress?.Invoke(this, EProgress.Done, null);
                    return EResult.Success;
                }
                catch
                {
                    // Any failure in the three stages, including cancellation, removes the
                    // temporary database, the final database and the copied directory before
                    // rethrowing.
                    _Rollback();
                    throw;
                }
            }
            catch(Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Each path is deleted independently, and a failure on one is logged, so the other paths
        /// are still attempted.
        /// </summary>
        private void _Rollback()
        {
            foreach (var x in new[] { _ixgThingTempDbFilePath, _ixgThingDbFilePath, _ixgThingDirPath })
            {
                try { if (File.Exists(x)) File.Delete(x); else if (Directory.Exists(x)) Directory.Delete(_ixgThingDirPath, true); } catch (Exception ex) { Logger.Error(ex, x); }
            }
        }

        private static void _ThingDataPath(out string thingDataDirPath, out string thingDbFilePath, string systemDataDirPath, string thingName)
        {
            thingDataDirPath = Path.Combine(systemDataDirPath, thingName);
            // The database file sits beside the thing directory in the system data folder, not
            // inside it.
            thingDbFilePath = Path.Combine(systemDataDirPath, SQLCommon.FileName(thingName));
        }

        private void _CreateIxgTempDbAndNewixDataFix(IReadOnlyCollection<RoomAssignTerm> roomAssignTerms, IReadOnlyDictionary<string, TermBasicInfo> ixwMaList, string dbVersionsDirPath, CancellationToken cancellationToken)
        {
            // The temporary copy is overwritten if it is left over from an earlier attempt, so
            // every import starts from the original NewIX database.
            File.Copy(_importDbFilePath, _ixgThingTempDbFilePath, true);
            using (var sqlConn = SQLCommon.Open(_ixgThingTempDbFilePath, true))
            {
                // Schema changes run before the transaction. Only the data steps below are
                // committed together, and they are not written if any of them throws.
                _CreateIxgMaster_Schema(sqlConn, dbVersionsDirPath);
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    _CreateIxgMaster_Data(sqlConn, roomAssignTerms, ixwMaList, cancellationToken);
                    NewixDataConverter.NewixDataConverter.ToSystemExtendOn(sqlConn, _termBasicInfos);
                    // IP address settings are adjusted only in the tables of terminals that have
                    // NewIX-format data.
                    NewixDb.IpAddressSettingFix(sqlConn, _termBasicInfos.Where(x => Device.IsHaveNewixFormatData((int)x.DeviceKbn)).Select(x => x.TermTableName), cancellationToken);

                    trans.Commit();
                });
            }
        }

        private void _CreateIxgMaster_Schema(SQLiteConnection sqlConn, string dbVersionsDirPath)
        {
            // Versions are sorted by key, so Last() is the highest version. Its last revision
            // supplies the base schema.
            var versions = DbVersionsUtil.DbVersions(dbVersionsDirPath).OrderBy(x => x.Key).ToArray();
            var first = versions.Last().Key;
            var firstRev = versions.Last().Value.Last();
            var schema = NorveviaDbPatch.CreateFromDirectory(Path.Combine(dbVersionsDirPath, DbVersionsUtil.VersionDirNameGet(first, firstRev)), ";");
            // Schema statements that mention TermNoList are left out when the tables are created.
            sqlConn.ExecuteNonQueryMulti(schema.SchemaSqlList.Where(x => !x.Contains("TermNoList")));

            // The update SQL of every revision of every version is then applied in ascending
            // version order.
            foreach (var y in versions)
            {
                foreach (var z in y.Value)
                {
                    var patch = NorveviaDbPatch.CreateFromDirectory(Path.Combine(dbVersionsDirPath, DbVersionsUtil.VersionDirNameGet(y.Key, z)), ";");
                    sqlConn.ExecuteNonQueryMulti(patch.UpdateSqlList);
                }
            }
        }

        private void _CreateIxgMaster_Data(SQLiteConnection sqlConn, IReadOnlyCollection<RoomAssignTerm> roomAssignTerms, IReadOnlyDictionary<string, TermBasicInfo> ixwMaList, CancellationToken cancellationToken)
        {
            _CreateIxgMaster_Thing(sqlConn);
            _CreateIxgMaster_RoomAndTerm(sqlConn, roomAssignTerms, ixwMaList, cancellationToken);
        }

        private M_THING _CreateIxgMaster_Thing(SQLiteConnection sqlConn)
        {
            var noSystemExtendableDevices = ((EDeviceKbn[])Enum.GetValues(typeof(EDeviceKbn))).Where(x => !Device.CanExpandedSystem(Device.EnumToTypeName(x))).ToArray();
            // If any loaded terminal is a kind that cannot join an expanded system, the thing is
            // marked single building. Otherwise it is marked multi building.
            var useNoSystemExtendableDevice = _termBasicInfos.Any(x => noSystemExtendableDevices.Contains(x.DeviceKbn));

            // The copied database is expected to hold a thing row. Only the first row is updated,
            // with the settings loaded during preload.
            var m_thing = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(sqlConn).First();
            m_thing.THING_NM = _systemSettingData.SystemName;
            m_thing.SYSTEM_ID = _createSystemSetting.Id;
            // The system password is stored encrypted with DPAPI, not as plain text.
            m_thing.SYSTEM_PASSWORD_CIPHER_TEXT = DPAPIUtil.Encrypt(_createSystemSetting.Password);
            m_thing.MULTI_TOU_KBN = useNoSystemExtendableDevice ? ((int)EMultiTouKbn.SINGLE_TOU) : ((int)EMultiTouKbn.MULTI_TOU);
            m_thing.CONT_CORP_NM = SSCommon.UnmarshallNewlineCode(_systemSettingData.ConstCampany);
            m_thing.MNG_CORP_NM = _systemSettingData.CreateCompany;
            m_thing.MNG_PIC_NM = _systemSettingData.CallCompany;
            m_thing.Update(sqlConn);
            return m_thing;
        }

        private void _CreateIxgMaster_RoomAndTerm(SQLiteConnection sqlConn, IReadOnlyCollection<RoomAssignTerm> roomAssignTerms, IReadOnlyDictionary<string, TermBasicInfo> ixwMaList, CancellationToken cancellationToken)
        {
            // One building row is created per distinct TouNo. ToDictionary enumerates the lazy
            // iterator fully while its insert command is still open, giving a map from TouNo to
            // the new TOU_ID.
            var m_touMap = _CreateIxgMaster_Tous(sqlConn, roomAssignTerms.GroupBy(x => x.TouNo).Select(x => x.Key)).ToDictionary(k => k.TOU_NO_CD, v => v.TOU_ID);

            using (var m_room_cmd = new M_ROOM().InsertPrepare(sqlConn, true))
            using (var m_term_cmd = new M_TERM().InsertPrepare(sqlConn, true))
            using (var m_ma_cmd = new M_MA().InsertPrepare(sqlConn, true))
            {
                var n = 0;
                foreach (var x in roomAssignTerms)
                {
                    // Builds the lookup from terminal number to terminal info. ToDictionary throws
                    // if two loaded terminals share a TermNo.
                    var termNo2TermBasicInfei = _termBasicInfos.ToDictionary(k => k.TermNo, v => v);
                    ++n;
                    cancellationToken.ThrowIfCancellationRequested();
                    OnProgress?.Invoke(this, EProgress.CreatingIxgMaster, $"{n}{ "/" }{roomAssignTerms.Count}");
                    var m_room = new M_ROOM() { TOU_ID = m_touMap[x.TouNo], ROOM_NO_CD = x.RoomNo, ROOM_NM = x.RoomName, ROOM_KANA_NM = x.RoomNameKana, ROOM_KBN = (int)x.RoomKbn,  FIRST_NM = x.FirstName, LAST_NM = x.LastName, };
                    m_room.InsertExecute(m_room_cmd);
                    // The new ROOM_ID is read back right after the insert, so the terminal rows
                    // below can reference the room.
                    m_room.ROOM_ID = m_room.InsertedSerialNoGet(sqlConn);

                    // Master stations and door phones are inserted the same way. TERM_KBN and
                    // TERM_DETAIL_KBN both take the device kind, and a number missing from the
                    // loaded list throws KeyNotFoundException.
                    foreach (var y in x.MasterTermNos.Concat(x.DoorPhoneTermNos))
                    {
                        var termBasicInfo = termNo2TermBasicInfei[y];
                        new M_TERM() { TERM_NO_CD = termBasicInfo.TermNo, TERM_KBN = (int)termBasicInfo.DeviceKbn, TERM_DETAIL_KBN = (int)termBasicInfo.DeviceKbn, RELATION_DEVICE_TYPE_KBN = (int)Device.DeviceDetailDic[termBasicInfo.DeviceKbn].RoomDeviceKbn, TERM_NM = termBasicInfo.TermName, TERM_KANA_NM = termBasicInfo.TermNameKana, ROOM_ID = m_room.ROOM_ID }.InsertExecute(m_term_cmd);
                    }
                }

                var n2 = 0;
                foreach (var x in ixwMaList)
                {
                    ++n2;
                    // Entries of ixwMaList become terminals that belong to no room, with ROOM_ID 0
                    // and zeroed detail and relation kinds.
                    var m_term = new M_TERM() { TERM_NO_CD = x.Value.TermNo, TERM_KBN = (int)x.Value.DeviceKbn, TERM_DETAIL_KBN = 0, RELATION_DEVICE_TYPE_KBN = 0, TERM_NM = x.Value.TermName, TERM_KANA_NM = x.Value.TermNameKana, ROOM_ID = 0 };
                    m_term.InsertExecute(m_term_cmd);

                    // Each master station row reuses the serial of the terminal just inserted as
                    // MA_ID. MA_NO counts from 1 in the dictionary's enumeration order.
                    new M_MA() { MA_ID = m_term.InsertedSerialNoGet(sqlConn), MA_NO = n2 }.InsertExecute(m_ma_cmd);
                }
            }
        }

        /// <summary>
        /// Lazy iterator: each building is inserted and gets its TOU_ID only when the caller
        /// enumerates that far.
        /// </summary>
        private IEnumerable<M_TOU> _CreateIxgMaster_Tous(SQLiteConnection sqlConn, IEnumerable<string> touNoCds)
        {
            using (var cmd = new M_TOU().InsertPrepare(sqlConn, true))
            {
                foreach (var x in touNoCds)
                {
                    // The building number must be numeric, or int.Parse throws. Leading zeros are
                    // dropped for the default names, so "0012" gives the default building text
                    // followed by "12".
                    var @short = int.Parse(x).ToString();
                    var y = new M_TOU() { TOU_NO_CD = x, TOU_NM = SSConstLanguage.LanguageData.Get("BK_DEFAULT_BUILDING_TEXT") + @short, TOU_KANA_NM = SSConstLanguage.LanguageData.Get("BK_DEFAULT_BUILDING_KANA_TEXT") + @short, TOU_NM_OTHER_LANGUAGES = SSConstLanguage.LanguageData.Get("BK_DEFAULT_BUILDING_OTHER_LANGUAGES_TEXT") + @short };
                    y.InsertExecute(cmd);
                    y.TOU_ID = y.InsertedSerialNoGet(sqlConn);

                    yield return y;
                }
            }
        }

        private async Task _CopyToSystemDirAsync(CancellationToken cancellationToken)
        {
            // The whole import directory, including its database, is copied into the new thing
            // directory.
            Directory.CreateDirectory(_ixgThingDirPath);
            await new DirectoryCopy().CopyAllAsync(_importDirPath, _ixgThingDirPath, cancellationToken);

            // When the copied setting file list can be loaded, each terminal setting file named in
            // MainDataList is deleted from the copy's Setting folder.
            if (SSCommon.IsLoadTerminalFileList(_ixgThingDirPath + "\\CommonData\\SettingFileList.txt"))
                foreach(var x in MainDataList.TerminalFileList)
                    MethodCommon.DeleteFile(_ixgThingDirPath + "\\Setting\\" + x);
        }
    }
}
