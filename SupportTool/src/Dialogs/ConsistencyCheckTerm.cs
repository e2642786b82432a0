/*
 * Compares one terminal's settings from a setting file with the SQLite database and with the tou,
 * room and terminal lists passed in. The settings arrive as a dictionary that maps a key name to
 * its raw value lines. Check finds the terminal's M_TERM row and then calls a fixed list of
 * private check methods in order, all with the same signature. Each check parses the lines of one
 * or more keys into typed records, resolves tou, room and terminal numbers against the lists or
 * database rows, and logs every mismatch through AppCommon.Logger.Error. A check returns one label
 * naming its setting area if it logged any error, and an empty array otherwise. Check gathers
 * these labels into a single array without duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using static QuaviLin.Commons.SettingFile;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using QuaviLin.SettingData;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.ConfigFiles;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// Holds no state of its own besides one constant. Each call works only on its arguments plus
    /// the static logger, LanguageData, the tree menu nodes and the SystemRestore flag. Results
    /// therefore never carry over from one terminal's check to the next.
    /// </summary>
    public static class ConsistencyCheckTerm
    {
        /// <summary>
        /// Suffix for log entries that report a mismatch, usually where the lookups succeeded but
        /// the expected linking database row is missing. A lookup that fails outright logs "NOT
        /// FOUND" text instead.
        /// </summary>
        private const string _LOG_POSTFIX_CONSISTENCY_ERROR = "CONSISTENCY ERROR.";

        /// <summary>
        /// Shared signature of every check method, so that Check can keep them in one array and
        /// call each with identical arguments. The last parameter is the checked terminal's row,
        /// which Check looks up once so the methods don't each have to.
        /// </summary>
        private delegate string[] _CheckDelegate(string termNo, TerminalBaseDataList termBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm);

        /// <summary>
        /// termNo must occur as TERM_NO_CD in dbTermList. In most checks a key missing from
        /// ixgSettingDic counts the same as an empty list. Returns the failed areas' labels in
        /// check-list order, or an empty array when everything agrees.
        /// </summary>
        public static string[] Check(string termNo, TerminalBaseDataList termBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList)
        {
            // First throws InvalidOperationException when no terminal has this number, so the
            // caller must take termNo from the same list. If several rows share the number, the
            // first one is used.
            var dbTerm = dbTermList.First(x => x.TERM_NO_CD == termNo);
            var result = new List<string>();
            // The order of this array sets the order of labels in the result. A new check needs a
            // method matching _CheckDelegate and an entry here.
            _CheckDelegate[] checkList =
            {
                _Check_MobileCall,
                _Check_DpContactGroup,
                _Check_Group,
                _Check_TransferAbsence,
                _Check_TransferDelay,
                _Check_ReceptionCall,
                _Check_ReceptionNotification,
                _Check_GuardBtn,
                _Check_FullKey,
                _Check_UnlockCode,
                _Check_UnlockCard,
                _Check_Quick,
                _Check_LcWelcome,
                _Check_LcFloor,
                _Check_LcGoOut,
                _Check_GwUse,
                _Check_Automatic,
            };
            // The checks run one after another on the same connection and lists. None of them
            // reads another's result, so only the label order depends on this sequence.
            foreach (_CheckDelegate func in checkList)
            {
                // Except drops labels that are already collected, and it also drops repeats within
                // the new array. So if two checks both return the text "X", the result holds "X"
                // once. Every check returns zero or one label, so this matters only when two
                // checks produce the same text.
                result.AddRange(func(termNo, termBaseData, ixgSettingDic, sqlConn, dbTouList, dbRoomList, dbTermList, dbTerm).Except(result));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Checks the mobile-call targets in the address-book key and in the room-info keys. Every
        /// setting line is visited even after an error, so one run logs every mismatch. The method
        /// returns the single RESTORE_SI_CALL_MOBILE label if anything failed.
        /// </summary>
        private static string[] _Check_MobileCall(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            // Every log line in this method starts with this prefix. For termNo "12", a missing
            // tou is logged as "Consistency check: TermNo[12]: KeyName[SI_ADDRESS_BOOK_VER3]: Tou
            // NOT FOUND."
            string prefix = $"Consistency check: TermNo[{termNo}]";
            // Set by any failed lookup and never cleared, so scanning goes on after the first
            // failure and the label is still returned only once.
            bool err = false;

            //SI_ADDRESS_BOOK_VER3
            {
                string keyPrefix = $"{prefix}: KeyName[SI_ADDRESS_BOOK_VER3]";
                // A missing key becomes an empty list, so the Any test below skips the block in
                // the same way for an absent key and for a key without lines.
                if (!ixgSettingDic.TryGetValue("SI_ADDRESS_BOOK_VER3", out var lines)) { lines = new List<string>(); }
                if (lines.Any())
                {
                    // Finds the tou that holds the checked terminal's own room. Its TOU_NO_CD is
                    // passed to MobileCallRoomGet for every entry of this key.
                    long touId = dbRoomList.FirstOrDefault(x => x.ROOM_ID == dbTerm.ROOM_ID).TOU_ID;
                    var tou = dbTouList.FirstOrDefault(x => x.TOU_ID == touId);
                    var settings = SettingValueLinesToDatas<SI_ADDRESS_BOOK_VER3>(lines);
                    foreach (SI_ADDRESS_BOOK_VER3 setting in settings)
                    {
                        // When the terminal's tou is missing, the error is logged once per setting
                        // line, not once per key, so three lines produce three identical log
                        // entries.
                        if (tou == null)
                        {
                            AppCommon.Logger.Error($"{keyPrefix}: Tou NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            // Checks only entries whose number is not a known terminal number and
                            // whose device kind passes
                            // Device.IsRestoreTarget_SI_ADDRESS_BOOK_VER3_TO_T_MOBILE_CALL. Such a
                            // number is then resolved as a tou/room number within the terminal's
                            // tou. Entries that name an existing terminal pass without further
                            // checks.
                            if (!dbTermList.Any(x => x.TERM_NO_CD == setting.TermNo)
                                && Device.IsRestoreTarget_SI_ADDRESS_BOOK_VER3_TO_T_MOBILE_CALL(setting.DeviceKbn))
                            {
                                // A null result means the number resolved to no room, and it is
                                // logged as Room NOT FOUND.
                                var room = SettingFileToDb.MobileCallRoomGet(sqlConn, setting.TermNo, tou.TOU_NO_CD);
                                if (room == null)
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: Tou/RoomNo[{setting.TermNo}]: Room NOT FOUND.");
                                    err = true;
                                }
                                else
                                {
                                    // A room that resolves still fails if
                                    // CheckRoomHasMobileOrPhone reports that neither a mobile nor
                                    // a phone is present for it, judged against dbTermList.
                                    if (!SettingFileToDb.CheckRoomHasMobileOrPhone(dbTermList, room))
                                    {
                                        AppCommon.Logger.Error(
                                            $"{keyPrefix}: Tou/RoomNo[{setting.TermNo}]: Mobile and Phone NOT FOUND.");
                                        err = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //BK_ROOM_INFO_SG_VER5, BK_ROOM_INFO_SG
            {
                // keyPrefix is reassigned in the else branch, so each log line names the key that
                // is actually being checked.
                string keyPrefix = $"{prefix}: KeyName[BK_ROOM_INFO_SG_VER5]";
                if (!ixgSettingDic.TryGetValue("BK_ROOM_INFO_SG_VER5", out var lines)) { lines = new List<string>(); }
                // VER5 takes priority. The else branch runs when VER5 is absent or empty, and also
                // for an IxgAsp (mobile) terminal. The same terminal-kind test below then skips the
                // legacy key too, so IxgAsp (mobile) terminals check neither key.
                if (lines.Any() && dbTerm.TERM_KBN != (int)EDeviceKbn.IxgAsp)
                {
                    // Entries here carry their own tou and room numbers, so each is resolved from
                    // dbTouList and dbRoomList directly instead of through the terminal's tou and
                    // MobileCallRoomGet.
                    var settings = SettingValueLinesToDatas<BK_ROOM_INFO_SG_VER5>(lines);
                    foreach (BK_ROOM_INFO_SG_VER5 setting in settings)
                    {
                        // An entry with neither a mobile nor a phone in use needs no counterpart
                        // and is skipped. An entry with either one must resolve to a room that has
                        // a mobile or a phone.
                        if (setting.HasMobile == ETrue1False2.False && setting.HasPhone == EPhoneUseKbn.NotUse)
                        {
                            continue;
                        }
                        // Every entry resolves its own tou, so one entry's missing tou doesn't
                        // stop the rest. The log shows the unmatched TouNo.
                        var tou = dbTouList.FirstOrDefault(x => x.TOU_NO_CD == setting.TouNo);
                        if (tou == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: TouNo[{setting.TouNo}]: Tou NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            // The room is matched on both TOU_ID and ROOM_NO_CD, so room "101"
                            // under one tou and room "101" under another stay distinct.
                            var room = dbRoomList.FirstOrDefault(x => x.TOU_ID == tou.TOU_ID && x.ROOM_NO_CD == setting.RoomNo);
                            if (room == null)
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: RoomNo[{setting.RoomNo}]: Room NOT FOUND.");
                                err = true;
                            }
                            else
                            {
                                // This is the same final test as the address-book block, applied
                                // to a room found by its explicit tou and room numbers.
                                if (!SettingFileToDb.CheckRoomHasMobileOrPhone(dbTermList, room))
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: TouNo[{setting.TouNo}], RoomNo[{setting.RoomNo}]: Mobile and Phone NOT FOUND.");
                                    err = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    keyPrefix = $"{prefix}: KeyName[BK_ROOM_INFO_SG]";
                    // The lines variable from the VER5 lookup is reused. If the legacy key is also
                    // missing, lines becomes an empty list and nothing is checked.
                    if (!ixgSettingDic.TryGetValue("BK_ROOM_INFO_SG", out lines)) { lines = new List<string>(); }
                    if (lines.Any() && dbTerm.TERM_KBN != (int)EDeviceKbn.IxgAsp)
                    {
                        var settings = SettingValueLinesToDatas<BK_ROOM_INFO_SG>(lines);
                        foreach (BK_ROOM_INFO_SG setting in settings)
                        {
                            // Here only HasMobile decides whether an entry is skipped, unlike the
                            // VER5 block, which skips only when both mobile and phone are absent.
                            if (setting.HasMobile == ETrue1False2.False)
                            {
                                continue;
                            }
                            // The legacy log line leaves out the TouNo, so it shows only that some
                            // entry's tou failed to resolve.
                            var tou = dbTouList.FirstOrDefault(x => x.TOU_NO_CD == setting.TouNo);
                            if (tou == null)
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: Tou NOT FOUND.");
                                err = true;
                            }
                            else
                            {
                                var room = dbRoomList.FirstOrDefault(x => x.TOU_ID == tou.TOU_ID && x.ROOM_NO_CD == setting.RoomNo);
                                if (room == null)
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: RoomNo[{setting.RoomNo}]: Room NOT FOUND.");
                                    err = true;
                                }
                                else
                                {
                                    if (!SettingFileToDb.CheckRoomHasMobileOrPhone(dbTermList, room))
                                    {
                                        AppCommon.Logger.Error(
                                            $"{keyPrefix}: RoomNo[{setting.RoomNo}]: Mobile and Phone NOT FOUND.");
                                        err = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Returns an empty array rather than null, so Check can pass the result straight to
            // Except and AddRange.
            if (!err) { return new string[0]; }

            // The caller gets this one text however many entries failed. The details are only in
            // the log.
            return new[] { LanguageData.Get("RESTORE_SI_CALL_MOBILE") };
        }

        /// <summary>
        /// Checks the direct-call destination key and the two families of numbered contact-group
        /// keys against the checked terminal's T_DP_CONTACT rows. Every entry is first resolved to
        /// a room within the terminal's tou, and that room must have a mobile or a phone. On any
        /// failure it returns the display text of the CA_DP_CONTACT_GROUP01_VER3 tree menu node.
        /// </summary>
        private static string[] _Check_DpContactGroup(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            //CA_DP_CALL_DST
            {
                string keyPrefix = $"{prefix}: KeyName[CA_DP_CALL_DST]";
                if (!ixgSettingDic.TryGetValue("CA_DP_CALL_DST", out var lines)) { lines = new List<string>(); }
                if (lines.Any())
                {
                    // The tou of the terminal's own room supplies the tou number used to resolve
                    // every entry of this key.
                    long touId = dbRoomList.FirstOrDefault(x => x.ROOM_ID == dbTerm.ROOM_ID).TOU_ID;
                    var tou = dbTouList.FirstOrDefault(x => x.TOU_ID == touId);

                    // Contact rows are read once per block, filtered by this terminal. With
                    // TERM_ID 42 the filter text is "TERM_ID=42", because nameof yields the bare
                    // property name.
                    var dbDpUnits = NorveviaDbEntityLight.SelectFetchToNewInstances<T_DP_CONTACT>(sqlConn,
                        $"{nameof(dbTerm.TERM_ID)}={dbTerm.TERM_ID}");

                    var settings = SettingValueLinesToDatas<CA_DP_CALL_DST>(lines);
                    foreach (CA_DP_CALL_DST setting in settings)
                    {
                        // As in the address book, only entries whose number matches no known
                        // terminal are resolved as tou/room numbers. Entries naming a terminal
                        // pass unchecked.
                        if (!dbTermList.Any(x => x.TERM_NO_CD == setting.TermNo))
                        {
                            var room = SettingFileToDb.MobileCallRoomGet(sqlConn, setting.TermNo, tou.TOU_NO_CD);
                            if (room == null)
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: RoomNo[{setting.TermNo}]: Room NOT FOUND.");
                                err = true;
                            }
                            else
                            {
                                if (!SettingFileToDb.CheckRoomHasMobileOrPhone(dbTermList, room))
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: Tou/RoomNo[{setting.TermNo}]: Mobile and Phone NOT FOUND.");
                                    err = true;
                                }
                                else
                                {
                                    // Besides having a mobile or phone, the room needs a contact
                                    // row with GROUP_NO 10 and BOOK_ROOM_ID equal to its ROOM_ID.
                                    // This key always compares against group 10, while the
                                    // numbered keys below read the group from their key name.
                                    if (!dbDpUnits.Any(x => x.GROUP_NO == 10 && x.BOOK_ROOM_ID == room.ROOM_ID))
                                    {
                                        AppCommon.Logger.Error(
                                            $"{keyPrefix}: Tou/RoomNo[{setting.TermNo}]: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                                        err = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //CA_DP_CONTACT_GROUPnn_VER3
            {
                string keyPrefix = $"{prefix}: KeyName[CA_DP_CONTACT_GROUP01_VER3]";
                // Collects every key that matches the numbered VER3 pattern and whose first line
                // is neither null nor empty. A key with an empty list gives a null FirstOrDefault
                // and is dropped.
                var ixgDic = ixgSettingDic.Where(x =>
                        SettingKeys.RegEx_CA_DP_CONTACT_GROUPnn_VER3.Match(x.Key).Success &&
                        !string.IsNullOrEmpty(x.Value.FirstOrDefault()))
                    .ToDictionary(k => k.Key, v => v.Value);
                // The tou and the contact rows are loaded only when at least one matching key has
                // content. Without any, no database read happens for this block.
                if (ixgDic.Any())
                {
                    long touId = dbRoomList.FirstOrDefault(x => x.ROOM_ID == dbTerm.ROOM_ID).TOU_ID;
                    var tou = dbTouList.FirstOrDefault(x => x.TOU_ID == touId);

                    var dbDpUnits = NorveviaDbEntityLight.SelectFetchToNewInstances<T_DP_CONTACT>(sqlConn,
                        $"{nameof(dbTerm.TERM_ID)}={dbTerm.TERM_ID}");

                    foreach (KeyValuePair<string, List<string>> keyValue in ixgDic)
                    {
                        // The key is matched again to read its group number. It already matched in
                        // the filter above, so the capture is present.
                        var math = SettingKeys.RegEx_CA_DP_CONTACT_GROUPnn_VER3.Match(keyValue.Key);
                        // int.Parse turns the captured text into the group number, so "03" becomes
                        // 3. That number is then compared with GROUP_NO in the contact rows.
                        int groupNo = int.Parse(math.Groups[SettingKeys.MATCH_GROUP_GROUP_NO].Value);
                        // Each key's own lines are parsed, so entries are checked against the
                        // group of the key that lists them.
                        var settings = SettingValueLinesToDatas<CA_DP_CONTACT_GROUPnn_VER3>(keyValue.Value);
                        foreach (CA_DP_CONTACT_GROUPnn_VER3 setting in settings)
                        {
                            if (!dbTermList.Any(x => x.TERM_NO_CD == setting.TermNo))
                            {
                                var room = SettingFileToDb.MobileCallRoomGet(sqlConn, setting.TermNo, tou.TOU_NO_CD);
                                if (room == null)
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: RoomNo[{setting.TermNo}]: Room NOT FOUND.");
                                    err = true;
                                }
                                else
                                {
                                    if (!SettingFileToDb.CheckRoomHasMobileOrPhone(dbTermList, room))
                                    {
                                        AppCommon.Logger.Error(
                                            $"{keyPrefix}: Tou/RoomNo[{setting.TermNo}]: Mobile and Phone NOT FOUND.");
                                        err = true;
                                    }
                                    else
                                    {
                                        // The entry needs a contact row in its key's group that
                                        // points at the resolved room. A row for the same room in
                                        // a different group doesn't count.
                                        if (!dbDpUnits.Any(x => x.GROUP_NO == groupNo && x.BOOK_ROOM_ID == room.ROOM_ID))
                                        {
                                            AppCommon.Logger.Error(
                                                $"{keyPrefix}: Tou/RoomNo[{setting.TermNo}]: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                                            err = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //FU_DP_CONTACT_GROUPnn
            {
                string keyPrefix = $"{prefix}: KeyName[FU_DP_CONTACT_GROUP01]";
                // Applies the same filtering as the VER3 block, using the FU pattern. Both blocks
                // compare against this terminal's contact rows, each loaded by its own query.
                var ixgDic = ixgSettingDic.Where(x =>
                        SettingKeys.RegEx_FU_DP_CONTACT_GROUPnn.Match(x.Key).Success &&
                        !string.IsNullOrEmpty(x.Value.FirstOrDefault()))
                    .ToDictionary(k => k.Key, v => v.Value);
                if (ixgDic.Any())
                {
                    long touId = dbRoomList.FirstOrDefault(x => x.ROOM_ID == dbTerm.ROOM_ID).TOU_ID;
                    var tou = dbTouList.FirstOrDefault(x => x.TOU_ID == touId);

                    var dbDpUnits = NorveviaDbEntityLight.SelectFetchToNewInstances<T_DP_CONTACT>(sqlConn,
                        $"{nameof(dbTerm.TERM_ID)}={dbTerm.TERM_ID}");

                    foreach (KeyValuePair<string, List<string>> keyValue in ixgDic)
                    {
                        var math = SettingKeys.RegEx_FU_DP_CONTACT_GROUPnn.Match(keyValue.Key);
                        // As above, the group number comes from the named capture in the key. For
                        // example, a capture of "12" gives group 12.
                        int groupNo = int.Parse(math.Groups[SettingKeys.MATCH_GROUP_GROUP_NO].Value);
                        var settings = SettingValueLinesToDatas<FU_DP_CONTACT_GROUPnn>(keyValue.Value);
                        foreach (FU_DP_CONTACT_GROUPnn setting in settings)
                        {
                            if (!dbTermList.Any(x => x.TERM_NO_CD == setting.TermNo))
                            {
                                var room = SettingFileToDb.MobileCallRoomGet(sqlConn, setting.TermNo, tou.TOU_NO_CD);
                                if (room == null)
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: RoomNo[{setting.TermNo}]: Room NOT FOUND.");
                                    err = true;
                                }
                                else
                                {
                                    if (!SettingFileToDb.CheckRoomHasMobileOrPhone(dbTermList, room))
                                    {
                                        AppCommon.Logger.Error(
                                            $"{keyPrefix}: Tou/RoomNo[{setting.TermNo}]: Mobile and Phone NOT FOUND.");
                                        err = true;
                                    }
                                    else
                                    {
                                        // The test matches the VER3 block: the group number from
                                        // the key together with the room's ROOM_ID as
                                        // BOOK_ROOM_ID.
                                        if (!dbDpUnits.Any(x => x.GROUP_NO == groupNo && x.BOOK_ROOM_ID == room.ROOM_ID))
                                        {
                                            AppCommon.Logger.Error(
                                                $"{keyPrefix}: Tou/RoomNo[{setting.TermNo}]: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                                            err = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // All three blocks share one err flag, so a failure in any of them returns the same
            // single label.
            if (!err) { return new string[0]; }

            return new[] { ConfigFiles.MainDataList.TreeMenuNodes["CA_DP_CONTACT_GROUP01_VER3"].NodeText };
        }

        /// <summary>
        /// For every call group, resolves each callee number to a room within the checked
        /// terminal's tou and requires that room to have a mobile or a phone. On failure it returns
        /// the SI_CALL_GROUP_INFO tree node text.
        /// </summary>
        private static string[] _Check_Group(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            //SI_CALL_GROUP_COM_MODE
            {
                string keyPrefix = $"{prefix}: KeyName[SI_CALL_GROUP_COM_MODE]";
                if (!ixgSettingDic.TryGetValue("SI_CALL_GROUP_COM_MODE", out var lines)) { lines = new List<string>(); }
                if (lines.Any())
                {
                    // The terminal's own tou provides the tou number for resolving callees.
                    long touId = dbRoomList.FirstOrDefault(x => x.ROOM_ID == dbTerm.ROOM_ID).TOU_ID;
                    var tou = dbTouList.FirstOrDefault(x => x.TOU_ID == touId);
                    var settings = SettingValueLinesToDatas<SI_CALL_GROUP_COM_MODE>(lines);
                    foreach (SI_CALL_GROUP_COM_MODE setting in settings)
                    {
                        // A group setting holds several callees, and each one is resolved and
                        // checked separately. The log names both the group and the callee.
                        foreach (var callee in setting.CalleeList)
                        {
                            var room = SettingFileToDb.MobileCallRoomGet(sqlConn, callee.TermNo, tou.TOU_NO_CD);
                            // A callee that resolves to no room is not reported. Only a resolved
                            // room without a mobile or phone counts as an error.
                            if (room != null)
                            {
                                if (!SettingFileToDb.CheckRoomHasMobileOrPhone(dbTermList, room))
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: GroupNo[{setting.GroupNo}], Tou/RoomNo[{callee.TermNo}]: Mobile and Phone NOT FOUND.");
                                    err = true;
                                }
                            }
                        }
                    }
                }
            }

            if (!err) { return new string[0]; }

            return new[] { ConfigFiles.MainDataList.TreeMenuNodes["SI_CALL_GROUP_INFO"].NodeText };
        }

        /// <summary>
        /// Checks the absence-transfer destination key and the re-transfer key. Each line holds one
        /// tou/room number, resolved within the terminal's tou. The destination key is checked only
        /// for older release series, while the re-transfer key is checked for every terminal.
        /// Returns the TS_ABSENCE_TRANSFER tree node text on failure.
        /// </summary>
        private static string[] _Check_TransferAbsence(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            // TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3
            if (Device.ReleaseSeries((EDeviceKbn)dbTerm.TERM_KBN) < EVersion.IxgPhase1A)
            {

                // Reached only when the release series of this terminal's kind sorts below
                // EVersion.IxgPhase1A. Terminals of that series or later skip this key entirely.
                string keyPrefix = $"{prefix}: KeyName[TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3]";
                if (!ixgSettingDic.TryGetValue("TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3", out var lines))
                {
                    lines = new List<string>();
                }

                if (lines.Any())
                {
                    long touId = dbRoomList.FirstOrDefault(x => x.ROOM_ID == dbTerm.ROOM_ID).TOU_ID;
                    var tou = dbTouList.FirstOrDefault(x => x.TOU_ID == touId);
                    // Each line parses to a single-field record whose Value holds the tou/room
                    // number string given to MobileCallRoomGet.
                    var settings = SettingValueLinesToDatas<XX_1FIELD>(lines);
                    foreach (XX_1FIELD setting in settings)
                    {
                        // A missing terminal tou is logged once per line, as in the address-book
                        // check.
                        if (tou == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: Tou NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            var room = SettingFileToDb.MobileCallRoomGet(sqlConn, setting.Value, tou.TOU_NO_CD);
                            // A number that resolves to no room is passed over without a log
                            // entry. Only a resolved room that lacks both mobile and phone is an
                            // error.
                            if (room != null)
                            {
                                if (!SettingFileToDb.CheckRoomHasMobileOrPhone(dbTermList, room))
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: Tou/RoomNo[{setting.Value}]: Mobile and Phone NOT FOUND.");
                                    err = true;
                                }
                            }
                        }
                    }
                }
            }

            //TS_ABSENCE_TRANSFER_RE_TRANSFER
            {
                // Checked for every release series, with the same resolution rules as the
                // destination key above.
                string keyPrefix = $"{prefix}: KeyName[TS_ABSENCE_TRANSFER_RE_TRANSFER]";
                if (!ixgSettingDic.TryGetValue("TS_ABSENCE_TRANSFER_RE_TRANSFER", out var lines))
                {
                    lines = new List<string>();
                }

                if (lines.Any())
                {
                    long touId = dbRoomList.FirstOrDefault(x => x.ROOM_ID == dbTerm.ROOM_ID).TOU_ID;
                    var tou = dbTouList.FirstOrDefault(x => x.TOU_ID == touId);
                    var settings = SettingValueLinesToDatas<XX_1FIELD>(lines);
                    foreach (XX_1FIELD setting in settings)
                    {
                        if (tou == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: Tou NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            var room = SettingFileToDb.MobileCallRoomGet(sqlConn, setting.Value, tou.TOU_NO_CD);
                            // As above, an unresolved room is not an error here.
                            if (room != null)
                            {
                                if (!SettingFileToDb.CheckRoomHasMobileOrPhone(dbTermList, room))
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: Tou/RoomNo[{setting.Value}]: Mobile and Phone NOT FOUND.");
                                    err = true;
                                }
                            }
                        }
                    }
                }
            }

            if (!err) { return new string[0]; }

            return new[] { ConfigFiles.MainDataList.TreeMenuNodes["TS_ABSENCE_TRANSFER"].NodeText };
        }

        /// <summary>
        /// Mirrors the absence-transfer check for the delay-transfer keys. The destination key is
        /// limited to release series below EVersion.IxgPhase1A, and the re-transfer key is always
        /// checked. Returns the TS_DELAY_TRANSFER tree node text on failure.
        /// </summary>
        private static string[] _Check_TransferDelay(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            // TS_DELAY_TRANSFER_DST_NODE_NO_VER3
            if (Device.ReleaseSeries((EDeviceKbn)dbTerm.TERM_KBN) < EVersion.IxgPhase1A)
            {
                // Skipped for terminals whose kind belongs to EVersion.IxgPhase1A or a later
                // series.
                string keyPrefix = $"{prefix}: KeyName[TS_DELAY_TRANSFER_DST_NODE_NO_VER3]";
                if (!ixgSettingDic.TryGetValue("TS_DELAY_TRANSFER_DST_NODE_NO_VER3", out var lines))
                {
                    lines = new List<string>();
                }

                if (lines.Any())
                {
                    long touId = dbRoomList.FirstOrDefault(x => x.ROOM_ID == dbTerm.ROOM_ID).TOU_ID;
                    var tou = dbTouList.FirstOrDefault(x => x.TOU_ID == touId);
                    // Every line is a single tou/room number, resolved inside the checked
                    // terminal's tou.
                    var settings = SettingValueLinesToDatas<XX_1FIELD>(lines);
                    foreach (XX_1FIELD setting in settings)
                    {
                        if (tou == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: Tou NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            var room = SettingFileToDb.MobileCallRoomGet(sqlConn, setting.Value, tou.TOU_NO_CD);
                            // Unresolved numbers are silently passed over, as in the other
                            // transfer checks.
                            if (room != null)
                            {
                                if (!SettingFileToDb.CheckRoomHasMobileOrPhone(dbTermList, room))
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: Tou/RoomNo[{setting.Value}]: Mobile and Phone NOT FOUND.");
                                    err = true;
                                }
                            }
                        }
                    }
                }
            }

            //TS_DELAY_TRANSFER_RE_TRANSFER
            {
                // Checked for every terminal whatever its release series.
                string keyPrefix = $"{prefix}: KeyName[TS_DELAY_TRANSFER_RE_TRANSFER]";
                if (!ixgSettingDic.TryGetValue("TS_DELAY_TRANSFER_RE_TRANSFER", out var lines))
                {
                    lines = new List<string>();
                }

                if (lines.Any())
                {
                    long touId = dbRoomList.FirstOrDefault(x => x.ROOM_ID == dbTerm.ROOM_ID).TOU_ID;
                    var tou = dbTouList.FirstOrDefault(x => x.TOU_ID == touId);
                    var settings = SettingValueLinesToDatas<XX_1FIELD>(lines);
                    foreach (XX_1FIELD setting in settings)
                    {
                        if (tou == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: Tou NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            var room = SettingFileToDb.MobileCallRoomGet(sqlConn, setting.Value, tou.TOU_NO_CD);
                            if (room != null)
                            {
                                if (!SettingFileToDb.CheckRoomHasMobileOrPhone(dbTermList, room))
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: Tou/RoomNo[{setting.Value}]: Mobile and Phone NOT FOUND.");
                                    err = true;
                                }
                            }
                        }
                    }
                }
            }

            if (!err) { return new string[0]; }

            return new[] { ConfigFiles.MainDataList.TreeMenuNodes["TS_DELAY_TRANSFER"].NodeText };
        }

        /// <summary>
        /// Each entry names a calling room and a reception room by tou and room numbers. Both must
        /// resolve, and this terminal's T_RECEPTION_CALL rows must contain a row linking exactly
        /// that pair. Returns the RESTORE_TS_RECEPTION_CALL label on failure.
        /// </summary>
        private static string[] _Check_ReceptionCall(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            //TS_RECEPTION_CALL_ROOM_NO
            {
                string keyPrefix = $"{prefix}: KeyName[TS_RECEPTION_CALL_ROOM_NO]";
                if (!ixgSettingDic.TryGetValue("TS_RECEPTION_CALL_ROOM_NO", out var lines)) { lines = new List<string>(); }
                if (lines.Any())
                {
                    // Rows are fetched once, filtered by this terminal's TERM_ID, before the
                    // entries are looped over.
                    var dbReceptionCalls = NorveviaDbEntityLight.SelectFetchToNewInstances<T_RECEPTION_CALL>(sqlConn,
                        $"{nameof(dbTerm.TERM_ID)}={dbTerm.TERM_ID}");
                    var settings = SettingValueLinesToDatas<TS_RECEPTION_CALL_ROOM_NO>(lines);
                    foreach (TS_RECEPTION_CALL_ROOM_NO setting in settings)
                    {
                        // The lookups form a chain: call tou, call room, reception tou, reception
                        // room. The first one that fails is logged and the rest of that entry is
                        // skipped, so each entry logs at most one error.
                        var callTou = dbTouList.FirstOrDefault(x => x.TOU_NO_CD == setting.CallTouNo);
                        if (callTou == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: CALL_ROOM_ID TouNo[{setting.CallTouNo}]: NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            // The call room is looked up under the call tou only, keyed on TOU_ID
                            // and ROOM_NO_CD together.
                            var callRoom = dbRoomList.FirstOrDefault(x => x.TOU_ID == callTou.TOU_ID && x.ROOM_NO_CD == setting.CallRoomNo);
                            if (callRoom == null)
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: CALL_ROOM_ID RoomNo[{setting.CallRoomNo}]: Room NOT FOUND.");
                                err = true;
                            }
                            else
                            {
                                var rcptTou = dbTouList.FirstOrDefault(x => x.TOU_NO_CD == setting.RcptTouNo);
                                if (rcptTou == null)
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: RECEPTION_ROOM_ID TouNo[{setting.RcptTouNo}]: NOT FOUND.");
                                    err = true;
                                }
                                else
                                {
                                    // The reception room is resolved separately under its own tou,
                                    // which may differ from the call tou.
                                    var rcptRoom = dbRoomList.FirstOrDefault(x =>
                                        x.TOU_ID == rcptTou.TOU_ID && x.ROOM_NO_CD == setting.RcptRoomNo);
                                    if (rcptRoom == null)
                                    {
                                        AppCommon.Logger.Error(
                                            $"{keyPrefix}: RECEPTION_ROOM_ID RoomNo[{setting.RcptRoomNo}]: Room NOT FOUND.");
                                        err = true;
                                    }
                                    else
                                    {
                                        // Both ends must match in the same row. A row linking the
                                        // call room to some other reception room doesn't satisfy
                                        // the entry.
                                        if (!dbReceptionCalls.Any(x =>
                                            x.CALL_ROOM_ID == callRoom.ROOM_ID && x.RECEPTION_ROOM_ID == rcptRoom.ROOM_ID))
                                        {
                                            AppCommon.Logger.Error(
                                                $"{keyPrefix}:CALL_ROOM_ID TouNo[{setting.CallTouNo}], RoomNo[{setting.CallRoomNo}]: RECEPTION_ROOM_ID TouNo[{setting.RcptTouNo}], RoomNo[{setting.RcptRoomNo}] {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                                            err = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (!err) { return new string[0]; }

            return new[] { LanguageData.Get("RESTORE_TS_RECEPTION_CALL") };
        }

        /// <summary>
        /// Each entry names a terminal that must exist in dbTermList and must appear as
        /// NOTIFICATION_TERM_ID in a T_RECEPTION_MODE_NOTIFICATION row for the checked terminal's
        /// room. Returns the RESTORE_TS_RECEPTION_MODE_NOTIFICATION label on failure.
        /// </summary>
        private static string[] _Check_ReceptionNotification(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            //TS_RECEPTION_NOTIFICATION_NODE_NO
            {
                string keyPrefix = $"{prefix}: KeyName[TS_RECEPTION_NOTIFICATION_NODE_NO]";
                if (!ixgSettingDic.TryGetValue("TS_RECEPTION_NOTIFICATION_NODE_NO", out var lines)) { lines = new List<string>(); }
                if (lines.Any())
                {
                    // These rows are filtered by the terminal's ROOM_ID, for example "ROOM_ID=7",
                    // not by TERM_ID as the reception call rows are.
                    var dbReceptionCalls = NorveviaDbEntityLight.SelectFetchToNewInstances<T_RECEPTION_MODE_NOTIFICATION>(sqlConn,
                        $"{nameof(dbTerm.ROOM_ID)}={dbTerm.ROOM_ID}");
                    var settings = SettingValueLinesToDatas<TS_RECEPTION_NOTIFICATION_NODE_NO>(lines);
                    foreach (TS_RECEPTION_NOTIFICATION_NODE_NO setting in settings)
                    {
                        // An entry's terminal number has to resolve in dbTermList before its
                        // notification row can be checked.
                        var targetTerm = dbTermList.FirstOrDefault(x => x.TERM_NO_CD == setting.TermNo);
                        if (targetTerm == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: TermNo[{setting.TermNo}]: NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            // The match is on NOTIFICATION_TERM_ID alone. Any row of the room that
                            // names this terminal satisfies the entry.
                            if (!dbReceptionCalls.Any(x => x.NOTIFICATION_TERM_ID == targetTerm.TERM_ID))
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: TermNo[{setting.TermNo}]: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                                err = true;
                            }
                        }
                    }
                }
            }

            if (!err) { return new string[0]; }

            return new[] { LanguageData.Get("RESTORE_TS_RECEPTION_MODE_NOTIFICATION") };
        }

        /// <summary>
        /// Checks three guard-button keys: the guard terminal list for the checked terminal's room,
        /// the single guard room, and the gateway guard list, where each entry has its own room,
        /// guard terminals and an optional guard mobile. Returns the RESTORE_DS_GUARD_BTN_LIST
        /// label on failure.
        /// </summary>
        private static string[] _Check_GuardBtn(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            //DS_GUARD_BTN_LIST
            {
                string keyPrefix = $"{prefix}: KeyName[DS_GUARD_BTN_LIST]";
                if (!ixgSettingDic.TryGetValue("DS_GUARD_BTN_LIST", out var lines)) { lines = new List<string>(); }
                // This key counts as set only if some line is not an empty string. A list holding
                // just "" is skipped, unlike checks that use plain Any.
                if (lines.Any(x => x != ""))
                {
                    // Builds the terminal numbers behind the guard rows of the checked terminal's
                    // room. Each T_GUARD TERM_ID is mapped to its TERM_NO_CD through dbTermList,
                    // and rows whose terminal is not in the list map to null and are dropped.
                    var guardTermNoArray = NorveviaDbEntityLight.SelectFetchToNewInstances<T_GUARD>(sqlConn,
                            $"{nameof(dbTerm.ROOM_ID)}={dbTerm.ROOM_ID}").Select(x =>
                            dbTermList.FirstOrDefault(y => y.TERM_ID == x.TERM_ID)?.TERM_NO_CD)
                        .Where(x => x != null).ToArray();
                    var settings = SettingValueLinesToDatas<DS_GUARD_BTN_LIST>(lines);
                    foreach (DS_GUARD_BTN_LIST setting in settings)
                    {
                        // Every listed terminal number must be one of those guard terminals. With
                        // guards "201" and "202", an entry "203" is logged.
                        if (!(guardTermNoArray.Contains(setting.TermNo)))
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: TermNo[{setting.TermNo}]: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                            err = true;
                        }
                    }
                }
            }

            //DS_GUARD_BTN_ROOM_NO
            {
                string keyPrefix = $"{prefix}: KeyName[DS_GUARD_BTN_ROOM_NO]";
                if (!ixgSettingDic.TryGetValue("DS_GUARD_BTN_ROOM_NO", out var lines)) { lines = new List<string>(); }
                // Replace strips each "&&&" run before the emptiness test, so a line made only of
                // such runs, like "&&&&&&", counts as empty.
                if (lines.Any(x => x.Replace("&&&", "") != ""))
                {
                    // SettingValueToData parses just the first line into one setting, not a list
                    // of records.
                    var setting = SettingValueToData<DS_GUARD_BTN_ROOM_NO>(lines.First());
                    var dbTou = dbTouList.FirstOrDefault(x => x.TOU_NO_CD == setting.TouNo);
                    // If the tou number is unknown, dbTou is null and the lifted comparison with a
                    // null TOU_ID is false for every room. dbRoom then stays null and the test
                    // below logs the error.
                    var dbRoom = dbRoomList.FirstOrDefault(x => x.ROOM_NO_CD == setting.RoomNo && x.TOU_ID == dbTou?.TOU_ID);
                    var isExist = dbRoom != null && dbTermList.Any(x =>
                        x.TERM_KBN == (int)EDeviceKbn.IxgDm7 && x.ROOM_ID == dbRoom.ROOM_ID);
                    // The check fails when the room is missing or when no IxgDm7 (guard) terminal sits in
                    // that room.
                    if (setting.RoomNo != dbRoom?.ROOM_NO_CD || !isExist)
                    {
                        AppCommon.Logger.Error(
                            $"{keyPrefix}: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                        err = true;
                    }
                }
            }

            //DS_GATEWAY_GUARD_BTN_LIST
            {
                string keyPrefix = $"{prefix}: KeyName[DS_GATEWAY_GUARD_BTN_LIST]";
                if (!ixgSettingDic.TryGetValue("DS_GATEWAY_GUARD_BTN_LIST", out var lines)) { lines = new List<string>(); }
                if (lines.Any())
                {
                    // All guard rows are read without a filter, because each entry names its own
                    // room instead of the checked terminal's.
                    var dbGuardList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_GUARD>(sqlConn).ToList();
                    var settings = SettingValueLinesToDatas<DS_GATEWAY_GUARD_BTN_LIST>(lines);
                    foreach (DS_GATEWAY_GUARD_BTN_LIST setting in settings)
                    {
                        // Each entry resolves its tou and then its room. A failure at either step
                        // skips that entry's guard terminals and mobile part.
                        var tou = dbTouList.FirstOrDefault(x => x.TOU_NO_CD == setting.TouNo);
                        if (tou == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: TouNo[{setting.TouNo}]: NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            var room = dbRoomList.FirstOrDefault(x =>
                                x.TOU_ID == tou.TOU_ID && x.ROOM_NO_CD == setting.RoomNo);
                            if (room == null)
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: RoomNo[{setting.RoomNo}]: Room NOT FOUND.");
                                err = true;
                            }
                            else
                            {
                                // Empty node entries are skipped. Each remaining terminal number
                                // must exist in dbTermList and have a guard row pairing it with
                                // this entry's room.
                                foreach (string guardBtnNode in setting.GuardBtnNodeList.Where(x => !String.IsNullOrEmpty(x)))
                                {
                                    var targetTerm = dbTermList.FirstOrDefault(x => x.TERM_NO_CD == guardBtnNode);
                                    if (targetTerm == null)
                                    {
                                        AppCommon.Logger.Error(
                                            $"{keyPrefix}: TermNo[{guardBtnNode}]: NOT FOUND.");
                                        err = true;
                                    }
                                    else
                                    {
                                        // The room and the terminal must be in the same T_GUARD
                                        // row. A guard row for that terminal in another room
                                        // doesn't count.
                                        if (!dbGuardList.Any(x =>
                                            x.ROOM_ID == room.ROOM_ID && x.TERM_ID == targetTerm.TERM_ID))
                                        {
                                            AppCommon.Logger.Error(
                                                $"{keyPrefix}: TouNo[{setting.TouNo}], RoomNo[{setting.RoomNo}], TermNo[{guardBtnNode}]: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                                            err = true;
                                        }
                                    }
                                }
                                // The guard mobile part is optional and is checked only when both
                                // its tou and room numbers are non-empty. If either one is empty,
                                // the part is skipped.
                                if (setting.MobileTouNo.Length > 0 && setting.MobileRoomNo.Length > 0)
                                {
                                    var mobileTou = dbTouList.FirstOrDefault(
                                        x => x.TOU_NO_CD == setting.MobileTouNo);
                                    if (mobileTou == null)
                                    {
                                        AppCommon.Logger.Error(
                                            $"{keyPrefix}: (GuardMobile)TouNo[{setting.MobileTouNo}]: NOT FOUND.");
                                        err = true;
                                    }
                                    else
                                    {
                                        // The mobile room is resolved under the mobile tou, which
                                        // can differ from the entry's own tou.
                                        var mobileRoom = dbRoomList.FirstOrDefault(x =>
                                            x.TOU_ID == mobileTou.TOU_ID && x.ROOM_NO_CD == setting.MobileRoomNo);
                                        if (mobileRoom == null)
                                        {
                                            AppCommon.Logger.Error(
                                                $"{keyPrefix}: (GuardMobile)RoomNo[{setting.MobileRoomNo}]: Room NOT FOUND.");
                                            err = true;
                                        }
                                        else
                                        {
                                            // The guard mobile counts as present only when a
                                            // IxgDm7 (guard) terminal is in that room.
                                            if (!dbTermList.Any(x => x.ROOM_ID == mobileRoom.ROOM_ID &&
                                                                     x.TERM_KBN == (int)EDeviceKbn.IxgDm7))
                                            {
                                                AppCommon.Logger.Error(
                                                    $"{keyPrefix}: TouNo[{setting.MobileTouNo}], RoomNo[{setting.MobileRoomNo}]: Mobile NOT FOUND.");
                                                err = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (!err) { return new string[0]; }

            return new[] { LanguageData.Get("RESTORE_DS_GUARD_BTN_LIST") };
        }

        /// <summary>
        /// Each full-key entry must resolve to a room of a known tou. A non-empty image file name
        /// must match the transfer name of one of this terminal's thumbnails, and a T_FULLKEY_CALL
        /// row for this terminal must point at the room. Returns the RESTORE_SG_FULLKEY label on
        /// failure.
        /// </summary>
        private static string[] _Check_FullKey(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            //SG_FULLKEY_SETTING
            {
                string keyPrefix = $"{prefix}: KeyName[SG_FULLKEY_SETTING]";
                if (!ixgSettingDic.TryGetValue("SG_FULLKEY_SETTING", out var lines)) { lines = new List<string>(); }
                if (lines.Any())
                {
                    // Image files of type Thumbnail for this terminal. Matching uses the
                    // transfer file name, not the stored name.
                    var dbSettings = DbImageFiles.ImagesGet(sqlConn, dbTerm.TERM_ID, EImageFileType.Thumbnail, false).ToArray();
                    // Full-key rows are fetched once, filtered by this terminal's TERM_ID.
                    var dbComps = NorveviaDbEntityLight.SelectFetchToNewInstances<T_FULLKEY_CALL>(sqlConn,
                        $"{nameof(dbTerm.TERM_ID)}={dbTerm.TERM_ID}");
                    var settings = SettingValueLinesToDatas<SG_FULLKEY_SETTING>(lines);
                    foreach (SG_FULLKEY_SETTING setting in settings)
                    {
                        // A missing tou or room is logged, and the file and row tests are then
                        // skipped for that entry.
                        var tou = dbTouList.FirstOrDefault(x => x.TOU_NO_CD == setting.TouNo);
                        if (tou == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: TouNo[{setting.TouNo}]: NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            var room = dbRoomList.FirstOrDefault(x => x.TOU_ID == tou.TOU_ID && x.ROOM_NO_CD == setting.RoomNo);
                            if (room == null)
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: TouNo[{setting.TouNo}],RoomNo[{setting.RoomNo}]: NOT FOUND.");
                                err = true;
                            }
                            else
                            {
                                // An empty file name needs no image. Because of the else-if, a
                                // missing image is logged and the full-key row test for that entry
                                // is skipped, so each entry logs at most one of the two.
                                if (!String.IsNullOrEmpty(setting.FileName)
                                    && dbSettings.FirstOrDefault(x => x.ImageFileNameForTransfer == setting.FileName) == null)
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: FileName[{setting.FileName}] NOT FOUND. (Clear)");
                                    err = true;
                                }
                                else if (!dbComps.Any(x => x.ROOM_ID == room.ROOM_ID))
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: TouNo[{setting.TouNo}],RoomNo[{setting.RoomNo}]: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                                    err = true;
                                }
                            }
                        }
                    }
                }
            }

            if (!err) { return new string[0]; }

            return new[] { LanguageData.Get("RESTORE_SG_FULLKEY") };
        }

        /// <summary>
        /// Each ten-key unlock entry must resolve to a room of a known tou, and that room must
        /// appear in at least one T_UNLOCK_TENKEY row of this terminal. Returns the
        /// RESTORE_SG_10KEY_UNLOCK label on failure.
        /// </summary>
        private static string[] _Check_UnlockCode(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            //SG_TENKEY_UNLOCKCODE
            {
                string keyPrefix = $"{prefix}: KeyName[SG_TENKEY_UNLOCKCODE]";
                if (!ixgSettingDic.TryGetValue("SG_TENKEY_UNLOCKCODE", out var lines)) { lines = new List<string>(); }
                if (lines.Any())
                {
                    // Unlock rows are read once for this terminal before the entries are checked.
                    var dbUnlocks = NorveviaDbEntityLight.SelectFetchToNewInstances<T_UNLOCK_TENKEY>(sqlConn,
                        $"{nameof(dbTerm.TERM_ID)}={dbTerm.TERM_ID}");
                    var settings = SettingValueLinesToDatas<SG_TENKEY_UNLOCKCODE>(lines);
                    foreach (SG_TENKEY_UNLOCKCODE setting in settings)
                    {
                        var tou = dbTouList.FirstOrDefault(x => x.TOU_NO_CD == setting.TouNo);
                        if (tou == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: TouNo[{setting.TouNo}]: NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            var room = dbRoomList.FirstOrDefault(x => x.TOU_ID == tou.TOU_ID && x.ROOM_NO_CD == setting.RoomNo);
                            if (room == null)
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: TouNo[{setting.TouNo}],RoomNo[{setting.RoomNo}]: NOT FOUND.");
                                err = true;
                            }
                            else
                            {
                                // The match is on ROOM_ID alone, so any T_UNLOCK_TENKEY row of
                                // this terminal for that room satisfies the entry. The code values
                                // themselves are not compared.
                                if (!dbUnlocks.Any(x => x.ROOM_ID == room.ROOM_ID))
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: TouNo[{setting.TouNo}],RoomNo[{setting.RoomNo}]: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                                    err = true;
                                }
                            }
                        }
                    }
                }
            }
            if (!err) { return new string[0]; }

            return new[] { LanguageData.Get("RESTORE_SG_10KEY_UNLOCK") };
        }

        /// <summary>
        /// Checks the card entries of card type Unlock. Each must resolve to a room of a known tou,
        /// and a T_CARD row of this terminal must have that room as CARD_ROOM_ID. Returns the
        /// RESTORE_SG_LIST_UNLOCK_CARD label on failure.
        /// </summary>
        private static string[] _Check_UnlockCard(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            //SG_UNLOCK_CARD
            {
                string keyPrefix = $"{prefix}: KeyName[SG_UNLOCK_CARD]";
                if (!ixgSettingDic.TryGetValue("SG_UNLOCK_CARD", out var lines)) { lines = new List<string>(); }
                if (lines.Any())
                {
                    var dbUnlocks = NorveviaDbEntityLight.SelectFetchToNewInstances<T_CARD>(sqlConn,
                        $"{nameof(dbTerm.TERM_ID)}={dbTerm.TERM_ID}");
                    var settings = SettingValueLinesToDatas<SG_UNLOCK_CARD>(lines);
                    foreach (SG_UNLOCK_CARD setting in settings)
                    {
                        // Only Unlock cards are checked. Entries of any other card type are passed
                        // over without a lookup.
                        if (ECardType.Unlock.Equals(setting.CardType))
                        {
                            var tou = dbTouList.FirstOrDefault(x => x.TOU_NO_CD == setting.TouNo);
                            if (tou == null)
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: TouNo[{setting.TouNo}]: NOT FOUND.");
                                err = true;
                            }
                            else
                            {
                                var room = dbRoomList.FirstOrDefault(x => x.TOU_ID == tou.TOU_ID && x.ROOM_NO_CD == setting.RoomNo);
                                if (room == null)
                                {
                                    AppCommon.Logger.Error(
                                        $"{keyPrefix}: TouNo[{setting.TouNo}],RoomNo[{setting.RoomNo}]: NOT FOUND.");
                                    err = true;
                                }
                                else
                                {
                                    // Cards are matched on CARD_ROOM_ID, not ROOM_ID.
                                    if (!dbUnlocks.Any(x => x.CARD_ROOM_ID == room.ROOM_ID))
                                    {
                                        AppCommon.Logger.Error(
                                            $"{keyPrefix}: TouNo[{setting.TouNo}],RoomNo[{setting.RoomNo}]: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                                        err = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (!err) { return new string[0]; }

            return new[] { LanguageData.Get("RESTORE_SG_LIST_UNLOCK_CARD") };
        }

        /// <summary>
        /// Checks quick-selection entries. Call-kind entries must resolve to a room of a known tou
        /// and match a T_QUICK_SELECTION row by id and room. Every entry kind with a non-empty file
        /// name must match a thumbnail of this terminal. Returns the
        /// RESTORE_SG_LIST_QUICK_SELECTION label on failure.
        /// </summary>
        private static string[] _Check_Quick(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            //SG_QUICK_SELECTION_GROUP
            {
                string keyPrefix = $"{prefix}: KeyName[SG_QUICK_SELECTION_GROUP]";
                if (!ixgSettingDic.TryGetValue("SG_QUICK_SELECTION_GROUP", out var lines)) { lines = new List<string>(); }
                if (lines.Any())
                {
                    // Thumbnail images and quick-selection rows of this terminal are loaded once
                    // and shared by all entries.
                    var dbSettings = DbImageFiles.ImagesGet(sqlConn, dbTerm.TERM_ID, EImageFileType.Thumbnail, false).ToArray();
                    var dbComps = NorveviaDbEntityLight.SelectFetchToNewInstances<T_QUICK_SELECTION>(sqlConn,
                        $"{nameof(dbTerm.TERM_ID)}={dbTerm.TERM_ID}");
                    var settings = SettingValueLinesToDatas<SG_QUICK_SELECTION_GROUP>(lines);
                    foreach (SG_QUICK_SELECTION_GROUP setting in settings)
                    {
                        // Only Call-kind entries go through the tou, room and row checks. Other
                        // kinds go straight to the image check.
                        if (setting.QuickKbn == ESgQuickSelectionKbn.Call)
                        {
                            var tou = dbTouList.FirstOrDefault(x => x.TOU_NO_CD == setting.TouNo);
                            if (tou == null)
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: TouNo[{setting.TouNo}]: NOT FOUND.");
                                err = true;
                                // continue ends this entry, so a failed lookup also skips the
                                // file-name test below. An entry logs at most one error in this
                                // method.
                                continue;
                            }

                            var room = dbRoomList.FirstOrDefault(x => x.TOU_ID == tou.TOU_ID && x.ROOM_NO_CD == setting.RoomNo);
                            if (room == null)
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: RoomNo[{setting.RoomNo}]: NOT FOUND.");
                                err = true;
                                continue;
                            }

                            // QuickId is parsed with long.Parse inside the predicate for each row
                            // compared, and non-numeric text throws FormatException out of Check.
                            // For example, QuickId "5" with room 7 needs a row where
                            // QUICK_SELECTION_ID is 5 and ROOM_ID is 7.
                            if (!dbComps.Any(x => x.QUICK_SELECTION_ID == long.Parse(setting.QuickId) && x.ROOM_ID == room.ROOM_ID))
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: TouNo[{setting.TouNo}], RoomNo[{setting.RoomNo}]: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                                err = true;
                                continue;
                            }
                        }

                        // Any on a string tests for at least one character, so an empty file name
                        // needs no image. A non-empty name must equal the transfer name of one of
                        // this terminal's thumbnail images.
                        if (setting.FileName.Any() && dbSettings.FirstOrDefault(x => x.ImageFileNameForTransfer == setting.FileName) == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: FileName[{setting.FileName}] NOT FOUND. (Clear)");
                            err = true;
                        }
                    }
                }
            }
            if (!err) { return new string[0]; }

            return new[] { LanguageData.Get("RESTORE_SG_LIST_QUICK_SELECTION") };
        }

        /// <summary>
        /// Each entry names a terminal that must exist and must have a T_LCA_WELCOME row under an
        /// LCA_ID equal to the checked terminal's TERM_ID. Returns the RESTORE_LC_WELCOME label on
        /// failure.
        /// </summary>
        private static string[] _Check_LcWelcome(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            //LC_MEETING_LIST
            {
                string keyPrefix = $"{prefix}: KeyName[LC_MEETING_LIST]";
                if (!ixgSettingDic.TryGetValue("LC_MEETING_LIST", out var lines)) { lines = new List<string>(); }
                if (lines.Any())
                {
                    // The checked terminal's TERM_ID is used as the LCA_ID, so TERM_ID 42 gives
                    // the filter "LCA_ID=42".
                    var dbLcaWelcomes = NorveviaDbEntityLight.SelectFetchToNewInstances<T_LCA_WELCOME>(sqlConn,
                        $"LCA_ID={dbTerm.TERM_ID}");
                    var settings = SettingValueLinesToDatas<LC_MEETING_LIST>(lines);
                    foreach (LC_MEETING_LIST setting in settings)
                    {
                        var targetTerm = dbTermList.FirstOrDefault(x => x.TERM_NO_CD == setting.TermNo);
                        if (targetTerm == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: TermNo[{setting.TermNo}]: NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            // The welcome row must carry the named terminal's TERM_ID. Resolving
                            // its number alone is not enough.
                            if (!dbLcaWelcomes.Any(x => x.TERM_ID == targetTerm.TERM_ID))
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: TermNo[{setting.TermNo}]: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                                err = true;
                            }
                        }
                    }
                }
            }
            if (!err) { return new string[0]; }

            return new[] { LanguageData.Get("RESTORE_LC_WELCOME") };
        }

        /// <summary>
        /// Checks each room number in the getting-off list against the tou recorded on this
        /// terminal's M_LCA row and against its T_LCA_FLOOR rows. Returns the RESTORE_LC_FLOOR
        /// label on failure.
        /// </summary>
        private static string[] _Check_LcFloor(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            //LC_GETTING_OFF_LIST_ROOM
            {
                string keyPrefix = $"{prefix}: KeyName[LC_GETTING_OFF_LIST_ROOM]";
                if (!ixgSettingDic.TryGetValue("LC_GETTING_OFF_LIST_ROOM", out var lines)) { lines = new List<string>(); }
                if (lines.Any())
                {
                    // First throws InvalidOperationException when no M_LCA row has LCA_ID equal to
                    // this TERM_ID. This read happens only when the key has lines.
                    var dbLca = NorveviaDbEntityLight.SelectFetchToNewInstances<M_LCA>(sqlConn,
                        $"LCA_ID={dbTerm.TERM_ID}").First();
                    // Floor rows use the same LCA_ID filter, so all of them belong to this
                    // terminal's M_LCA entry.
                    var dbLcaFloors = NorveviaDbEntityLight.SelectFetchToNewInstances<T_LCA_FLOOR>(sqlConn,
                        $"LCA_ID={dbTerm.TERM_ID}");
                    var settings = SettingValueLinesToDatas<LC_GETTING_OFF_LIST_ROOM>(lines);
                    foreach (LC_GETTING_OFF_LIST_ROOM setting in settings)
                    {
                        // Rooms are looked up in the tou recorded on the M_LCA row, not in the tou
                        // of the terminal's own room.
                        var targetRoom =
                            dbRoomList.FirstOrDefault(x =>
                                x.TOU_ID == dbLca.TOU_ID && x.ROOM_NO_CD == setting.RoomNo);
                        if (targetRoom == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: RoomNo[{setting.RoomNo}]: NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            // The room passes when any floor row of this terminal has its ROOM_ID.
                            if (!dbLcaFloors.Any(x => x.ROOM_ID == targetRoom.ROOM_ID))
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: RoomNo[{setting.RoomNo}]: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                                err = true;
                            }
                        }
                    }
                }
            }
            if (!err) { return new string[0]; }

            return new[] { LanguageData.Get("RESTORE_LC_FLOOR") };
        }

        /// <summary>
        /// Each entry names a terminal that must exist, and some T_LCA_OUT row under this
        /// terminal's LCA_ID must carry that terminal's room. Returns the RESTORE_LC_OUT label on
        /// failure.
        /// </summary>
        private static string[] _Check_LcGoOut(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            //LC_GO_OUT_LIST
            {
                string keyPrefix = $"{prefix}: KeyName[LC_GO_OUT_LIST]";
                if (!ixgSettingDic.TryGetValue("LC_GO_OUT_LIST", out var lines)) { lines = new List<string>(); }
                if (lines.Any())
                {
                    // Rows are selected with LCA_ID equal to the checked terminal's TERM_ID, as in
                    // the other checks of this kind.
                    var dbLcsOuts = NorveviaDbEntityLight.SelectFetchToNewInstances<T_LCA_OUT>(sqlConn,
                        $"LCA_ID={dbTerm.TERM_ID}");
                    var settings = SettingValueLinesToDatas<LC_GO_OUT_LIST>(lines);
                    foreach (LC_GO_OUT_LIST setting in settings)
                    {
                        var targetTerm = dbTermList.FirstOrDefault(x => x.TERM_NO_CD == setting.TermNo);
                        if (targetTerm == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: TermNo[{setting.TermNo}]: NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            // The match uses the named terminal's ROOM_ID, so any T_LCA_OUT row
                            // for that room satisfies the entry, whichever terminal of the room is
                            // named.
                            if (!dbLcsOuts.Any(x => x.ROOM_ID == targetTerm.ROOM_ID))
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: TermNo[{setting.TermNo}]: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                                err = true;
                            }
                        }
                    }
                }
            }
            if (!err) { return new string[0]; }

            return new[] { LanguageData.Get("RESTORE_LC_OUT") };
        }

        /// <summary>
        /// Checks the gateway info keys. VER5 entries must resolve to a room of a known tou, and
        /// their non-zero primary and secondary gateway numbers must exist in M_GWA. Legacy entries
        /// are checked only for their gateway number. Returns the RESTORE_GW_GGA label on failure.
        /// </summary>
        private static string[] _Check_GwUse(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            //GW_GATEWAY_INFO_VER5
            {
                string keyPrefix = $"{prefix}: KeyName[GW_GATEWAY_INFO_VER5]";
                // Only the key's presence matters here. An existing key with no lines still loads
                // the M_GWA rows but finds no settings to check.
                if (ixgSettingDic.TryGetValue("GW_GATEWAY_INFO_VER5", out var lines))
                {
                    // All gateway rows are loaded without a filter. Gateway numbers are matched on
                    // GWA_NO.
                    var dbGwaList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_GWA>(sqlConn);
                    var settings = SettingValueLinesToDatas<GW_GATEWAY_INFO_VER5>(lines);
                    foreach (GW_GATEWAY_INFO_VER5 setting in settings)
                    {
                        // Each failure ends its entry with continue. The tests run in the order
                        // tou, room, primary, secondary, and only the first failure of an entry is
                        // logged.
                        var tou =
                            dbTouList.FirstOrDefault(x=>x.TOU_NO_CD == setting.TouNo);
                        if (tou == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: TouNo[{setting.TouNo}]: NOT FOUND.");
                            err = true;
                            continue;
                        }
                        var room = dbRoomList.FirstOrDefault(x => x.TOU_ID == tou.TOU_ID && x.ROOM_NO_CD == setting.RoomNo);
                        if (room == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: RoomNo[{setting.RoomNo}]: Room NOT FOUND.");
                            err = true;
                            continue;
                        }
                        // A gateway number of 0 is not checked. Any other number must exist as
                        // GWA_NO, so PrimaryGwaNo 3 with gateways 1 and 2 logs
                        // "(Primary)GwaNo[3]".
                        if (setting.PrimaryGwaNo != 0 && dbGwaList.Any(x => x.GWA_NO == setting.PrimaryGwaNo) == false)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: (Primary)GwaNo[{setting.PrimaryGwaNo}]: " + _LOG_POSTFIX_CONSISTENCY_ERROR);
                            err = true;
                            continue;
                        }
                        // Reached only when the primary number passed. A bad secondary number is
                        // then logged the same way.
                        if (setting.SecondaryGwaNo != 0 && dbGwaList.Any(x => x.GWA_NO == setting.SecondaryGwaNo) == false)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: (Secondary)GwaNo[{setting.SecondaryGwaNo}]: " + _LOG_POSTFIX_CONSISTENCY_ERROR);
                            err = true;
                            continue;
                        }
                    }
                }
            }
            //GW_GATEWAY_INFO
            {
                string keyPrefix = $"{prefix}: KeyName[GW_GATEWAY_INFO]";
                // Whether the legacy key is checked depends on the static
                // SystemRestore.ExistGwInfoKeyNameVer5 flag, not on this dictionary. If the flag
                // is false and both keys are present, both blocks run.
                if (SystemRestore.ExistGwInfoKeyNameVer5 == false
                    && ixgSettingDic.TryGetValue("GW_GATEWAY_INFO", out var lines))
                {
                    var dbGwaList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_GWA>(sqlConn);
                    // The Where keeps only entries whose non-zero gateway number is missing from
                    // M_GWA, so every entry that reaches the loop body is logged as an error.
                    foreach (GW_GATEWAY_INFO setting in SettingValueLinesToDatas<GW_GATEWAY_INFO>(lines)
                        .Where(setting => setting.GwaNo != 0 && dbGwaList.Any(x => x.GWA_NO == setting.GwaNo) == false))
                    {
                        AppCommon.Logger.Error(
                            $"{keyPrefix}: GwaNo[{setting.GwaNo}]: " + _LOG_POSTFIX_CONSISTENCY_ERROR);
                        err = true;
                    }
                }
            }

            if (!err) { return new string[0]; }

            return new[] { LanguageData.Get("RESTORE_GW_GGA") };
        }

        /// <summary>
        /// Each entry names a terminal that must exist and must be the OPEN_TERM_ID of some
        /// T_AUTOMATIC_OPEN_CONTACT_OUTPUT row for the checked terminal's room. Returns the
        /// RESTORE_FU_AUTOMATIC_OPEN_CONTACT_OUTPUT label on failure.
        /// </summary>
        private static string[] _Check_Automatic(string termNo, TerminalBaseDataList readTermBaseData,
            Dictionary<string, List<string>> ixgSettingDic, System.Data.SQLite.SQLiteConnection sqlConn,
            IReadOnlyList<M_TOU> dbTouList, IReadOnlyList<M_ROOM> dbRoomList, IReadOnlyList<M_TERM> dbTermList,
            M_TERM dbTerm)
        {
            string prefix = $"Consistency check: TermNo[{termNo}]";
            bool err = false;

            //FU_AUTOMATIC_OPEN_CONTACT_OUTPUT
            {
                string keyPrefix = $"{prefix}: KeyName[FU_AUTOMATIC_OPEN_CONTACT_OUTPUT]";
                if (!ixgSettingDic.TryGetValue("FU_AUTOMATIC_OPEN_CONTACT_OUTPUT", out var lines)) { lines = new List<string>(); }
                if (lines.Any())
                {
                    // Rows are filtered by the checked terminal's ROOM_ID, for example
                    // "ROOM_ID=7", not by its TERM_ID.
                    var dbAutoList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_AUTOMATIC_OPEN_CONTACT_OUTPUT>(sqlConn,
                        $"{nameof(dbTerm.ROOM_ID)}={dbTerm.ROOM_ID}");
                    var settings = SettingValueLinesToDatas<FU_AUTOMATIC_OPEN_CONTACT_OUTPUT>(lines);
                    foreach (FU_AUTOMATIC_OPEN_CONTACT_OUTPUT setting in settings)
                    {
                        var targetTerm = dbTermList.FirstOrDefault(x => x.TERM_NO_CD == setting.TermNo);
                        if (targetTerm == null)
                        {
                            AppCommon.Logger.Error(
                                $"{keyPrefix}: TermNo[{setting.TermNo}]: NOT FOUND.");
                            err = true;
                        }
                        else
                        {
                            // The entry passes when any row of this room opens with the named
                            // terminal, matched on OPEN_TERM_ID.
                            if (!dbAutoList.Any(x => x.OPEN_TERM_ID == targetTerm.TERM_ID))
                            {
                                AppCommon.Logger.Error(
                                    $"{keyPrefix}: TermNo[{setting.TermNo}]: {ConsistencyCheckTerm._LOG_POSTFIX_CONSISTENCY_ERROR}");
                                err = true;
                            }
                        }
                    }
                }
            }
            if (!err) { return new string[0]; }

            return new[] { LanguageData.Get("RESTORE_FU_AUTOMATIC_OPEN_CONTACT_OUTPUT") };
        }
    }
}
