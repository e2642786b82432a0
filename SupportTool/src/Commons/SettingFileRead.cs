/*
 * Adjusts a terminal's in-memory setting tables after its setting file is read (FixData) or
 * restored (FixDataForRestore), using M_TOU, M_ROOM and M_TERM rows loaded from SQLite into
 * MasterData. Both entry points look up the terminal's base data in MainDataList.TerminalBaseList
 * and run a fixed sequence of private steps, each of which checks the device kind first and
 * returns early when it does not apply. The steps remove address-book, contact-group, ring-tone
 * and unlock entries keyed by room call numbers built from the master rows, or by terminals absent
 * from MainDataList, and add missing master-station entries to a master station's address book.
 * The restore path also mutates dictionaries passed in by the caller and ends with the
 * incoming-call-mode step, which is public and can be called on its own.
 */
using System;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using System.Collections.Generic;
using QuaviLin;
using System.Linq;
using SupportTool.ConfigFiles;
using System.Data.SQLite;
using SupportTool.Transmissions;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using static QuaviLin.Commons.SettingFile;
using SupportTool.Ixg.Models;

namespace SupportTool.Commons
{
    public static class SettingFileRead
    {
        /// <summary>
        /// TERM_KBN value that the address-book gateway step treats as a master station when
        /// collecting entries to add.
        /// </summary>
        private const int TERM_KBN_MasterStation = 18;

        /// <summary>
        /// Lookup tables shared by all fix steps; the constructors chain from a SQLite connection,
        /// to row sequences, to keyed dictionaries.
        /// </summary>
        public class MasterData
        {
            public IReadOnlyDictionary<long, M_TOU> TouDic { get; }
            public IReadOnlyDictionary<long, M_ROOM> RoomDic { get; }
            public IReadOnlyDictionary<string, M_TERM> TermDic { get; }

            /// <summary>
            /// Reads every row of the three tables and hands them to the sequence constructor.
            /// </summary>
            public MasterData(SQLiteConnection sqlConn): this(
                NorveviaDbEntityLight.SelectFetchToNewInstances<M_TOU>(sqlConn),
                NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(sqlConn),
                NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn)
                )
            {
            }

            /// <summary>
            /// ToDictionary throws ArgumentException when two rows share a TOU_ID, ROOM_ID or
            /// TERM_NO_CD, so those columns must be unique in the loaded rows.
            /// </summary>
            public MasterData(IEnumerable<M_TOU> touDic, IEnumerable<M_ROOM> roomDic, IEnumerable<M_TERM> termDic): this(
                touDic.ToDictionary(k => k.TOU_ID, v => v),
                roomDic.ToDictionary(k => k.ROOM_ID, v => v),
                termDic.ToDictionary(k => k.TERM_NO_CD, v => v)
                )
            {
            }

            /// <summary>
            /// Keeps the given dictionaries by reference; TermDic is keyed by the same terminal
            /// number string the fix steps receive as termNo.
            /// </summary>
            public MasterData(
                IReadOnlyDictionary<long, M_TOU> touDic, 
                IReadOnlyDictionary<long, M_ROOM> roomDic, 
                IReadOnlyDictionary<string, M_TERM> termDic
                )
            {
                this.TermDic = termDic;
                this.TouDic = touDic;
                this.RoomDic = roomDic;
            }
        }

        /// <summary>
        /// Runs after a setting file is read; the three steps run in this order and each may return
        /// early for device kinds it does not cover.
        /// </summary>
        public static void FixData(TerminalDataList termData, string termNo, IReadOnlyCollection<string> settingFileLines, MasterData masterData)
        {
            // Throws KeyNotFoundException when termNo has no base data, before any step runs.
            var tb = MainDataList.TerminalBaseList[termNo];
            // Lines that KeyValueSplit returns null for are dropped; each kept result is used as a
            // pair with index 0 as key and 1 as value.
            var settingKeyValues = settingFileLines.Select(QuaviLin.Commons.SettingFile.KeyValueSplit).Where(x => x != null).ToArray();
            _FixData_Mv7CallMobile(termData, termNo, tb, settingKeyValues, masterData);
            _FixData_Mv7DropData(termData, termNo, tb);
            _FixData_AddressBookGateway(termData, termNo, masterData);
        }

        /// <summary>
        /// Applies only to IxMv7 devices, and removes from the address book each room call number
        /// listed in the file's SI_ADDRESS_BOOK_VER3 lines.
        /// </summary>
        private static void _FixData_Mv7CallMobile(TerminalDataList termData, string termNo, TerminalBaseDataList termBaseData, string[][] settingFileKeyValues, MasterData masterData)
        {
            // Enum.Parse accepts a member name or number and throws if BI_DEVICE_TYPE matches
            // neither.
            var devKbn = (IxgConsts.EDeviceKbn)Enum.Parse(typeof(IxgConsts.EDeviceKbn), SSCommon.TBDataListRead(termBaseData, "BI_DEVICE_TYPE"));
            if (devKbn != IxgConsts.EDeviceKbn.IxMv7)
            {
                return;
            }

            // Goes terminal to room to M_TOU id; throws if termNo or its ROOM_ID is missing from
            // the master data.
            var t = masterData.TermDic[termNo];
            var r = masterData.RoomDic[t.ROOM_ID];
            var mobileCallRoomNos = _MobileCallNoListCreate(masterData.TouDic, masterData.RoomDic.Values, r.TOU_ID);

            // Only values under the SI_ADDRESS_BOOK_VER3 key are parsed, and an entry is kept when
            // its TermNo is one of the room call numbers.
            var calles = SettingValueLinesToDatas<SI_ADDRESS_BOOK_VER3>(
                settingFileKeyValues.Where(x => x[0] == nameof(SI_ADDRESS_BOOK_VER3)).Select(x => x[1])
            ).Where(x =>
                mobileCallRoomNos.Contains(x.TermNo)
            ).ToArray();

            if (!calles.Any())
            {
                return;
            }

            foreach (var calleData in calles)
            {
                var calle = calleData.TermNo;
                // Dictionary.Remove returns false for an absent key, so listed numbers not in the
                // address book are ignored.
                termData.AddressBook.Remove(calle);
            }
        }

        /// <summary>
        /// Restore counterpart of FixData; addressBook and the dpContactGroups dictionaries are
        /// edited in place alongside termData.
        /// </summary>
        public static void FixDataForRestore(
            TerminalDataList termData, 
            Dictionary<string, string> addressBook, 
            Dictionary<string, string>[] dpContactGroups, 
            string termNo,
            string termFirmVersion,
            MasterData masterData
            )
        {
            var tb = MainDataList.TerminalBaseList[termNo];

            // A null addressBook skips only the MV-7 group step; the others still run.
            if (addressBook != null)
            {
                _FixData_Mv7GroupCallMobileForRestore(termData, addressBook, termNo, tb, masterData);
            }

            _FixData_DpContactGroupIxForRestore(termData, termNo, tb, masterData);
            _FixData_DpContactGroupNewixForRestore(termData, dpContactGroups, termNo, tb, masterData);
            _FixData_Mv7DropData(termData, termNo, tb);
            _FixData_AddressBookGateway(termData, termNo, masterData);

            // Runs last, after every address-book and contact-group step.
            FixData_2c7IncomingCallMode(termData, termFirmVersion, tb);
        }

        private static void _FixData_Mv7GroupCallMobileForRestore(TerminalDataList termData, Dictionary<string, string> addressBook, string termNo, TerminalBaseDataList termBaseData, MasterData masterData)
        {
            var devKbn = (IxgConsts.EDeviceKbn)Enum.Parse(typeof(IxgConsts.EDeviceKbn), SSCommon.TBDataListRead(termBaseData, "BI_DEVICE_TYPE"));
            // Returns when IsRestoreFixAddressBook is true for the device kind, so the step runs
            // for the other kinds.
            if (QuaviLin.Commons.Device.IsRestoreFixAddressBook(devKbn))
            {
                return;
            }

            // MV-7用はTERM_NO_CDにTERM_NO_CD_OLDが入っているという異常状態であることが多いので、RoomPartitionにするように
            var t = masterData.TermDic[termNo];
            var r = masterData.RoomDic[t.ROOM_ID];
            var mobileCallNos = _MobileCallNoListCreate(masterData.TouDic, masterData.RoomDic.Values, r.TOU_ID);

            var calles = addressBook.Where(x =>
                mobileCallNos.Contains(x.Key)
            ).ToArray();

            // With no room call number in the address book, the call-group cleanup below is
            // skipped too.
            if (!calles.Any())
            {
                return;
            }

            foreach (var calle in calles)
            {
                var calleNo = calle.Key;
                termData.AddressBook.Remove(calleNo);
                // Also removes the number from the caller's dictionary so both stay in step.
                addressBook.Remove(calleNo);
            }

            // Iterates a snapshot because each value is reassigned inside the loop.
            foreach (var callGroupModeKvs in termData.CallGroupMode.ToArray())
            {
                // Joins the key back onto its value so the whole entry parses, then drops callees
                // that are neither in TerminalBaseList nor IP phones.
                var callGroupModeData = SettingValueToData<SI_CALL_GROUP_COM_MODE>(ValueEncodeAdd(callGroupModeKvs.Key, callGroupModeKvs.Value));
                callGroupModeData.CalleeList.RemoveAll(x => !MainDataList.TerminalBaseList.ContainsKey(x.TermNo) && !IpPhoneManager.IsIpPhone(x.TermNo));
                // Re-encodes the entry and skips its first field, which is the key, leaving only
                // the value part to store.
                termData.CallGroupMode[callGroupModeKvs.Key] = ValueEncode(ValueDecode(callGroupModeData.ToSettingValue()).Skip(1));
            }
        }

        private static void _FixData_Mv7DropData(TerminalDataList termData, string termNo, TerminalBaseDataList termBaseData)
        {
            var devKbn = (IxgConsts.EDeviceKbn)Enum.Parse(typeof(IxgConsts.EDeviceKbn), SSCommon.TBDataListRead(termBaseData, "BI_DEVICE_TYPE"));
            // Same device gate as the MV-7 group step: returns when IsRestoreFixAddressBook is
            // true.
            if (QuaviLin.Commons.Device.IsRestoreFixAddressBook(devKbn))
            {
                return;
            }

            // RingCall (RingColorDropType)
            var allTermNos = MainDataList.TerminalBaseList.Keys.Concat(MainDataList.IPTerminalList.Keys).ToArray();
            // Keys are matched against both base terminals and IP terminals; the snapshot lets
            // Remove run while looping.
            foreach (var ringCallDropKey in termData.RingToneKind.Keys.Except(allTermNos).ToArray())
            {
                termData.RingToneKind.Remove(ringCallDropKey);
            }

            // ExtUnlock (ExtUnLockDropType)
            foreach (var extUnlockDropKey in termData.UnlockSet.Keys.Except(allTermNos).ToArray())
            {
                termData.UnlockSet.Remove(extUnlockDropKey);
            }
        }

        /// <summary>
        /// Builds every room call number in two forms: M_TOU code plus room code for all rooms, and
        /// the bare room code for rooms in myTouId. E.g. code "01" with room "101" gives "01101",
        /// and "101" too if that is the caller's M_TOU; the set removes duplicates.
        /// </summary>
        private static HashSet<string> _MobileCallNoListCreate(IReadOnlyDictionary<long, M_TOU> touDic, IEnumerable<M_ROOM> roomList, long myTouId)
        {
            var callNos = new List<string>();

            // Room+
            callNos.AddRange(touDic.Values.SelectMany(tou => roomList.Where(y => y.TOU_ID == tou.TOU_ID).Select(y => tou.TOU_NO_CD + y.ROOM_NO_CD)));

            // Room
            callNos.AddRange(roomList.Where(x => x.TOU_ID == myTouId).Select(x => x.ROOM_NO_CD));

            return new HashSet<string>(callNos);
        }

        private static void _FixData_AddressBookGateway(TerminalDataList termData, string termNo, MasterData masterData)
        {
            // masterだけが対象、ヴァージョン0の時はハナから存在しない
            var devKbn = (IxgConsts.EDeviceKbn)masterData.TermDic[termNo].TERM_KBN;
            if (!QuaviLin.Commons.Device.IsMasterStation(devKbn)) { return; }
            // Only master stations whose release series is IxgPhase1 or later are handled; for older
            // series the method returns without adding anything.
            if (!(QuaviLin.Commons.Device.ReleaseSeries(devKbn) >= IxgConsts.EVersion.IxgPhase1)) { return; }

            // The query is lazy, so ContainsKey is checked per item as the loop adds; TermDic keys
            // are unique, so Add never meets a duplicate, and the terminal itself is included if
            // it qualifies.
            var masterTermNos = masterData.TermDic.Values.Where(x =>
                x.TERM_KBN == TERM_KBN_MasterStation &&
                !termData.AddressBook.ContainsKey(x.TERM_NO_CD)
            ).Select(x => x.TERM_NO_CD);

            foreach (var masterTermNo in masterTermNos)
            {
                AppCommon.Logger.Info($"TermNo[{termNo}]: AddressBook[{masterTermNo}] Add.");
                // New entries get two empty fields.
                termData.AddressBook.Add(masterTermNo, new List<string> { string.Empty, string.Empty });
            }
        }

        private static void _FixData_DpContactGroupIxForRestore(TerminalDataList termData, string termNo, TerminalBaseDataList termBaseData, MasterData masterData)
        {
            var deviceTypeNumber = SSCommon.TBDataListRead(termBaseData, "BI_DEVICE_TYPE");
            // The gate uses the device type's KeyName from MainDataList.DeviceTypes, which throws
            // if the type number is unknown.
            if (!QuaviLin.Commons.Device.IsDefaultCallDoorSubStationsIx(MainDataList.DeviceTypes[deviceTypeNumber].KeyName))
            {
                return;
            }

            // MV-7用はTERM_NO_CDにTERM_NO_CD_OLDが入っているという異常状態であることが多いので、RoomPartitionにするように
            var t = masterData.TermDic[termNo];
            var r = masterData.RoomDic[t.ROOM_ID];
            var mobileCallNos = _MobileCallNoListCreate(masterData.TouDic, masterData.RoomDic.Values, r.TOU_ID);

            // Covers contact groups 1 through 9 only; group 10 is handled by the Newix step.
            for (var i = 1; i <= 9; ++i)
            {
                Dictionary<string, List<string>> dpcgIxTbl;
                switch (i)
                {
                    case 1: dpcgIxTbl = termData.DpContactGroup1; break;
                    case 2: dpcgIxTbl = termData.DpContactGroup2; break;
                    case 3: dpcgIxTbl = termData.DpContactGroup3; break;
                    case 4: dpcgIxTbl = termData.DpContactGroup4; break;
                    case 5: dpcgIxTbl = termData.DpContactGroup5; break;
                    case 6: dpcgIxTbl = termData.DpContactGroup6; break;
                    case 7: dpcgIxTbl = termData.DpContactGroup7; break;
                    case 8: dpcgIxTbl = termData.DpContactGroup8; break;
                    case 9: dpcgIxTbl = termData.DpContactGroup9; break;
                    default: continue;
                }

                var mobileCalleeList = dpcgIxTbl.Keys.Where(x => mobileCallNos.Contains(x)).ToArray();
                foreach (var mobileCallee in mobileCalleeList)
                {
                    dpcgIxTbl.Remove(mobileCallee);
                }
            }

            // Room call numbers are also removed from the ContactCallDoor_NewIX2 table under the
            // same device gate.
            var contactCallMobileList = termData.ContactCallDoor_NewIX2.Keys.Where(x => mobileCallNos.Contains(x)).ToArray();
            foreach (var mobileCallee in contactCallMobileList)
            {
                termData.ContactCallDoor_NewIX2.Remove(mobileCallee);
            }
        }

        private static void _FixData_DpContactGroupNewixForRestore(TerminalDataList termData, Dictionary<string, string>[] dpContactGroups, string termNo, TerminalBaseDataList termBaseData, MasterData masterData)
        {
            var deviceTypeNumber = SSCommon.TBDataListRead(termBaseData, "BI_DEVICE_TYPE");
            var deviceCode = MainDataList.DeviceTypes[deviceTypeNumber].KeyName;
            // Returns when no restored groups were passed or the device is not a Newix default
            // call-door kind.
            if (dpContactGroups is null || !QuaviLin.Commons.Device.IsDefaultCallDoorSubStationsNewix(deviceCode))
            {
                return;
            }

            // MV-7用はTERM_NO_CDにTERM_NO_CD_OLDが入っているという異常状態であることが多いので、RoomPartitionにするように
            var t = masterData.TermDic[termNo];
            var r = masterData.RoomDic[t.ROOM_ID];
            var mobileCallNos = _MobileCallNoListCreate(masterData.TouDic, masterData.RoomDic.Values, r.TOU_ID);

            for (var i = 1; i <= 10; ++i)
            {
                // dpContactGroups must hold at least 10 elements; element i-1 pairs with termData
                // group i and loses the same keys.
                var dpcg = dpContactGroups[(i - 1)];
                Dictionary<string, List<string>> dpcgNewixTbl;
                switch (i)
                {
                    case 1: dpcgNewixTbl = termData.DpContactGroup1; break;
                    case 2: dpcgNewixTbl = termData.DpContactGroup2; break;
                    case 3: dpcgNewixTbl = termData.DpContactGroup3; break;
                    case 4: dpcgNewixTbl = termData.DpContactGroup4; break;
                    case 5: dpcgNewixTbl = termData.DpContactGroup5; break;
                    case 6: dpcgNewixTbl = termData.DpContactGroup6; break;
                    case 7: dpcgNewixTbl = termData.DpContactGroup7; break;
                    case 8: dpcgNewixTbl = termData.DpContactGroup8; break;
                    case 9: dpcgNewixTbl = termData.DpContactGroup9; break;
                    case 10: dpcgNewixTbl = termData.DpContactGroup10; break;
                    default: continue;
                }
                var mobileCalleeList = dpcgNewixTbl.Keys.Where(x => mobileCallNos.Contains(x)).ToArray();
                foreach (var mobileCallee in mobileCalleeList)
                {
                    dpcgNewixTbl.Remove(mobileCallee);
                    dpcg.Remove(mobileCallee);
                }
            }
        }

        /// <summary>
        /// Forces auto answer on restore for device kinds that need the fix, unless the firmware is
        /// a Phase1A version.
        /// </summary>
        public static void FixData_2c7IncomingCallMode(TerminalDataList termData, string termFirmVersion, TerminalBaseDataList termBaseData)
        {
            // An unparsable BI_DEVICE_TYPE goes through TryParseInt32 instead of throwing, and
            // IntToEnum maps the result.
            var termDeviceKbn = QuaviLin.Commons.Device.IntToEnum(SSCommon.TryParseInt32(SSCommon.TBDataListRead(termBaseData, "BI_DEVICE_TYPE")));
            if (!QuaviLin.Commons.Device.IsRestoreFixIncomingCallMode(termDeviceKbn) || NetworkCommon.IsFirmVersionPhase1ATerm(termFirmVersion))
            {
                return;
            }

            // Only overwrites an existing CA_AUTO_ANSWER entry; a missing one is not added.
            if (termData.TerminalData.ContainsKey("CA_AUTO_ANSWER"))
            {
                termData.TerminalData["CA_AUTO_ANSWER"] = "1";
            }
        }
    }
}
