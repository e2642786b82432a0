/*
 * Writes a terminal's unlock-card schedules from SQLite into a key/value text file, reads that
 * file back into dictionaries, and seeds 64 default schedule rows in the database. WriteFile loads
 * the terminal's schedule rows and their weekly and individual time ranges, then writes them in
 * that order as "&&&"-joined values under the terminal's Setting folder.
 * IsScheduleDataReadUnlockCard parses the same file, which it finds through the shared fileName
 * and path layout. Day index 0 is Sunday through 6 Saturday in both methods, matching the order of
 * aryWeeklyScheduleKeyName_UnlockCard. CreateDefaultDataCardUnlockSched and
 * AddCardUnlockScheduleData insert default-named schedules numbered 1 to 64.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data.SQLite;
using System.Reflection;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Entities.Setting;

using SupportTool.Commons;
using MethodCommon = SupportTool.Commons.MethodCommon;

using static QuaviLin.Commons.SettingFile;

namespace SupportTool.ConfigFiles
{
    public static class SchedUnlockCardFile
    {
        /// <summary>
        /// Returns false only when the device type is absent from MainDataList.DeviceTypes. It
        /// returns true without writing when the device type does not support scheduled unlock
        /// cards, and true after a successful write; any exception is logged and rethrown instead
        /// of being turned into false.
        /// </summary>
        public static bool WriteFile(SQLiteConnection sqlConn, string termNo)
        {
            bool bRetVal = false;
            try
            {
                string deviceType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[termNo], "BI_DEVICE_TYPE");
                if (!MainDataList.DeviceTypes.ContainsKey(deviceType))
                {
                    return bRetVal;
                }
                // Enum.Parse throws if the stored type text is not an EDeviceKbn name, and that
                // exception goes through the catch below.
                IxgConsts.EDeviceKbn edeviceType = (IxgConsts.EDeviceKbn)Enum.Parse(typeof(IxgConsts.EDeviceKbn), deviceType);
                if (!QuaviLin.Commons.Device.CanSgSchedUnlockCard(edeviceType)) return true;

                string savePath = SSCommon.g_ProgramDataPath + @"\SystemData\" + MainDataList.SystemData.SystemName + @"\Setting\" + termNo;
                SSCommon.NormalCreateFolder(savePath);
                string filePath = savePath + @"\" + fileName;
                // The old file is removed before the new content is built, so an exception later
                // in the method leaves no file at this path.
                MethodCommon.DeleteFile(filePath);

                List<string> ls = new List<string>();
                string key = string.Empty;

                // First throws when no M_TERM row has this terminal number.
                var term = M_TERM.SelectFetchByTermNo(sqlConn, termNo).First();
                var cardSchedList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_UNLOCK_CARD>(sqlConn, $"{nameof(T_UNLOCK_CARD.TERM_ID)} = {term.TERM_ID}");
                // Maps each schedule's row ID to its schedule number, so the weekly and individual
                // rows, which refer to the ID, are written with the number instead; ToDictionary
                // throws on a duplicate ID.
                var cardSchedNoDic = cardSchedList.ToDictionary(x => x.UNLOCK_CARD_SCHED_ID, x => x.UNLOCK_CARD_SCHED_NO);
                
                // The IN list is the comma-joined schedule IDs, e.g. IDs 10 and 11 give
                // "UNLOCK_CARD_SCHED_ID IN (10,11)".
                var weeklyCardSchedList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_WEEKLY_SET_TIME_UNLOCK_CARD>(sqlConn, $"{nameof(T_WEEKLY_SET_TIME_UNLOCK_CARD.UNLOCK_CARD_SCHED_ID)} IN ({string.Join(",", cardSchedNoDic.Keys.ToArray())})");
                var indivCardSchedList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_INDIVIDUAL_UNLOCK_CARD>(sqlConn, $"{nameof(T_INDIVIDUAL_UNLOCK_CARD.UNLOCK_CARD_SCHED_ID)} IN ({string.Join(",", cardSchedNoDic.Keys.ToArray())})");

                // 予約スケジュール解除カード
                foreach(var x in cardSchedList.OrderBy(x => x.UNLOCK_CARD_SCHED_NO))
                {
                    // Fields are number, name, then the seven per-day flags from Sunday to
                    // Saturday, joined by "&&&".
                    key = x.UNLOCK_CARD_SCHED_NO + "&&&" + x.UNLOCK_CARD_SCHED_NM + "&&&" + x.UNLOCK_CARD_SUN_KBN + "&&&" + x.UNLOCK_CARD_MON_KBN + "&&&" + x.UNLOCK_CARD_TUE_KBN + "&&&" + x.UNLOCK_CARD_WED_KBN + "&&&" + x.UNLOCK_CARD_THR_KBN + "&&&" + x.UNLOCK_CARD_FRI_KBN + "&&&" + x.UNLOCK_CARD_SAT_KBN;
                    ls.Add(SSCommon.CreateFileFormatLine(nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_INFO), key));
                }

                // 曜日別
                var weeklyCardSchedListByKey = weeklyCardSchedList.ToDictionary(x => x, x => cardSchedNoDic[x.UNLOCK_CARD_SCHED_ID]);
                bool bIsHaveData = false; // データありフラグ
                // Each day writes its key once per matching range, sorted by schedule number and
                // then RANGE_KBN, so the file lists Sunday first and Saturday last.
                for (int dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
                {
                    key = aryWeeklyScheduleKeyName_UnlockCard[dayOfWeek];

                    bIsHaveData = false;
                    // Rows are matched by DAY_KBN against 0 to 6, so a row with any other DAY_KBN
                    // is never written.
                    foreach (var kv in weeklyCardSchedListByKey.Where(x => x.Key.DAY_KBN == dayOfWeek).OrderBy(x => x.Value).ThenBy(y => y.Key.RANGE_KBN))
                    {
                        // E.g. schedule 2, range 1 gives "2&&&1&&&" followed by the start and end
                        // times.
                        string strValue = kv.Value + "&&&" + kv.Key.RANGE_KBN + "&&&" + kv.Key.START_TIME + "&&&" + kv.Key.END_TIME;
                        ls.Add(SSCommon.CreateFileFormatLine(key, strValue));
                        bIsHaveData = true;
                    }

                    // A day with no ranges still gets a key with an empty value, so all seven day
                    // keys are always present; the reader skips these empty values.
                    if (!bIsHaveData)
                    {
                        ls.Add(SSCommon.CreateFileFormatLine(key, string.Empty));
                    }
                }

                // 個別カードスケジュール
                var indivCardSchedListByKey = indivCardSchedList.ToDictionary(x => x, x => cardSchedNoDic[x.UNLOCK_CARD_SCHED_ID]);
                bIsHaveData = false; // データありフラグ

                // Individual entries are not grouped by day. They are sorted by schedule number
                // and then RANGE_KBN across the whole terminal.
                foreach (var kv in indivCardSchedListByKey.OrderBy(x => x.Value).ThenBy(y => y.Key.RANGE_KBN))
                {
                    // Fields are schedule number, range, UNLOCK_CARD_KBN, date text, start and
                    // end; the reader groups these lines by the leading schedule number.
                    string strValue = kv.Value + "&&&" + kv.Key.RANGE_KBN + "&&&" + kv.Key.UNLOCK_CARD_KBN + "&&&" + kv.Key.DATE_TEXT + "&&&" + kv.Key.START_TIME + "&&&" + kv.Key.END_TIME;
                    ls.Add(SSCommon.CreateFileFormatLine("SG_UNLOCK_CARD_INDIVIDUAL_SCHED", strValue));
                    bIsHaveData = true;
                }

                // As with the weekly keys, one empty line marks "no individual schedules" rather
                // than omitting the key.
                if (!bIsHaveData)
                {
                    ls.Add(SSCommon.CreateFileFormatLine("SG_UNLOCK_CARD_INDIVIDUAL_SCHED", string.Empty));
                }

                // 保存
                File.WriteAllLines(filePath, ls, SSCommon.g_FileFormatEncoding);


                bRetVal = true;
            }
            catch (Exception e)
            {
                // The exception is logged with the method name and then rethrown, so callers still
                // receive it.
                SSCommon.WriteLog("Exception::SchedUnlockCardFile::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + e);
                throw;
            }
            return bRetVal;
        }

        /// <summary>
        /// WriteFile and IsScheduleDataReadUnlockCard both use this name, so the reader finds
        /// exactly what the writer produced.
        /// </summary>
        private const string fileName = "SCHED_UNLOCK_CARD.txt";
        /// <summary>
        /// Array position is the day index, so DAY_KBN 0 writes the Sunday key; the reader's switch
        /// maps these same keys back to indices 0 to 6.
        /// </summary>
        private static readonly string[] aryWeeklyScheduleKeyName_UnlockCard = new string[] {
            nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_SUN),
            nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_MON),
            nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_TUE),
            nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_WED),
            nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_THR),
            nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_FRI),
            nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_SAT),
        };

        /// <summary>
        /// The dictionaries are filled with Add, so they must come in empty or Add throws on the
        /// first repeated key. When the file is missing, the method returns false with only the 64
        /// defaults in UnlockCardSchedInfo and no day lists in UnlockCardWeeklySched. It returns
        /// true after parsing; exceptions are logged and rethrown.
        /// </summary>
        public static bool IsScheduleDataReadUnlockCard(string termNo, ref Dictionary<int, string> UnlockCardSchedInfo, ref Dictionary<int, List<string>> UnlockCardWeeklySched, ref Dictionary<int, List<string>> UnlockCardIndividualSched)
        {
            bool bRetVal = false;
            try
            {
                // The instance is reused, but ToSettingValue turns it into a string before the
                // next change, so each entry keeps its own number and name.
                SG_UNLOCK_CARD_SCHED_INFO sets = new SG_UNLOCK_CARD_SCHED_INFO();
                // Numbers 1 to 64 get default names first, so schedules missing from the file
                // still have an entry.
                for (int i = 1; i <= 64; i++)
                {
                    sets.CardSchedNo = i;
                    sets.CardSchedName = SSConstLanguage.LanguageData.Get("DEFAULT_CARD_SCHEDULE_NAME") + i;
                    UnlockCardSchedInfo.Add(i, sets.ToSettingValue());
                }

                string filePath = SSCommon.g_ProgramDataPath + @"\SystemData\" + MainDataList.SystemData.SystemName + @"\Setting\" + termNo + @"\" + fileName;
                if (!System.IO.File.Exists(filePath))
                {
                    return bRetVal;
                }

                string[] line = System.IO.File.ReadAllLines(filePath, SSCommon.g_FileFormatEncoding);
                string strKey = string.Empty;
                string strValue = string.Empty;
                int cardSchedNo = 0;
                string cardSchedNoText = string.Empty;

                // The seven day lists are created only once the file exists, so the day cases
                // below can index 0 to 6 without a missing-key error.
                for (int i = 0; i < 7; i++)
                {
                    UnlockCardWeeklySched.Add(i, new List<string>());
                }

                for (int i = 0; i < line.Length; i++)
                {
                    // The empty check runs before Substring, so a blank line never reaches
                    // Substring(0, 1); lines starting with "#" are skipped as comments.
                    if (string.IsNullOrEmpty(line[i]) || line[i].Substring(0, 1) == "#") continue;
                    SSCommon.SubStringKeyValue(line[i], ref strKey, ref strValue);
                    if (string.IsNullOrEmpty(strKey))
                    {
                        continue;
                    }

                    switch (strKey)
                    {
                        // The leading schedule number in the value is used as the key; the indexer
                        // replaces that number's default entry, or adds the number if it lies
                        // outside 1 to 64.
                        case nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_INFO):
                            if (string.IsNullOrEmpty(strValue))
                            {
                                // This continue moves to the next line of the file, which skips
                                // the empty placeholder values WriteFile writes.
                                continue;
                            }
                            SSCommon.SeparateKeyValue(strValue, ref cardSchedNo, ref cardSchedNoText);
                            UnlockCardSchedInfo[cardSchedNo] = strValue;
                            break;
                        // Each day key goes to a fixed index, Sunday 0 through Saturday 6, in the
                        // same order as aryWeeklyScheduleKeyName_UnlockCard.
                        case nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_SUN):
                            if (string.IsNullOrEmpty(strValue))
                            {
                                continue;
                            }
                            UnlockCardWeeklySched[0].Add(strValue);
                            break;
                        case nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_MON):
                            if (string.IsNullOrEmpty(strValue))
                            {
                                continue;
                            }
                            UnlockCardWeeklySched[1].Add(strValue);
                            break;
                        case nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_TUE):
                            if (string.IsNullOrEmpty(strValue))
                            {
                                continue;
                            }
                            UnlockCardWeeklySched[2].Add(strValue);
                            break;
                        case nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_WED):
                            if (string.IsNullOrEmpty(strValue))
                            {
                                continue;
                            }
                            UnlockCardWeeklySched[3].Add(strValue);
                            break;
                        case nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_THR):
                            if (string.IsNullOrEmpty(strValue))
                            {
                                continue;
                            }
                            UnlockCardWeeklySched[4].Add(strValue);
                            break;
                        case nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_FRI):
                            if (string.IsNullOrEmpty(strValue))
                            {
                                continue;
                            }
                            UnlockCardWeeklySched[5].Add(strValue);
                            break;
                        case nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_SCHED_SAT):
                            if (string.IsNullOrEmpty(strValue))
                            {
                                continue;
                            }
                            UnlockCardWeeklySched[6].Add(strValue);
                            break;
                        case nameof(QuaviLin.Commons.SettingKeys.SG.SG_UNLOCK_CARD_INDIVIDUAL_SCHED):
                            if (string.IsNullOrEmpty(strValue))
                            {
                                continue;
                            }
                            // Lines are grouped by their leading schedule number; a list is
                            // created the first time that number appears, and the file's line
                            // order is kept within it.
                            SSCommon.SeparateKeyValue(strValue, ref cardSchedNo, ref cardSchedNoText);
                            if (!UnlockCardIndividualSched.ContainsKey(cardSchedNo))
                            {
                                UnlockCardIndividualSched.Add(cardSchedNo, new List<string>());
                            }
                            UnlockCardIndividualSched[cardSchedNo].Add(strValue);
                            break;
                        default:
                            // Unrecognised keys are logged with their value and skipped, so the
                            // rest of the file is still read.
                            SSCommon.WriteLog("Error::SchedUnlockCardFile::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::strKey:strValue=[" + strKey + ":" + strValue + "] NoReadKeys");
                            break;
                    }
                }
                bRetVal = true;
            }
            catch (Exception e)
            {
                SSCommon.WriteLog("Exception::SchedUnlockCardFile::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + e);
                throw;
            }
            return bRetVal;
        }


        /// <summary>
        /// The device type is read directly from TBDataList, and Enum.Parse throws on an unknown
        /// name. First throws when no M_TERM in termList has this terminal number. Nothing is added
        /// when the device type does not support scheduled unlock cards.
        /// </summary>
        public static void CreateDefaultDataCardUnlockSched(SQLiteConnection sqlConn, string termNo, TerminalBaseDataList TBDataList, IReadOnlyList<M_TERM> termList)
        {
            string deviceType = TBDataList.TerminalData["BI_DEVICE_TYPE"];
            if (!QuaviLin.Commons.Device.CanSgSchedUnlockCard((IxgConsts.EDeviceKbn)Enum.Parse(typeof(IxgConsts.EDeviceKbn), deviceType))) return;

            var term = termList.First(x => x.TERM_NO_CD == termNo);

            AddCardUnlockScheduleData(sqlConn, term.TERM_ID);
        }

        /// <summary>
        /// Builds schedules numbered 1 to 64, each named with the localized default text plus its
        /// number; these match the defaults IsScheduleDataReadUnlockCard fills in.
        /// </summary>
        public static void AddCardUnlockScheduleData(SQLiteConnection sqlConn, long termId)
        {
            var newList = new List<T_UNLOCK_CARD>();
            for (var i = 1; i <= 64; i++)
            {
                newList.Add(new()
                {
                    TERM_ID = termId,
                    UNLOCK_CARD_SCHED_NO = i,
                    UNLOCK_CARD_SCHED_NM = SSConstLanguage.LanguageData.Get("DEFAULT_CARD_SCHEDULE_NAME") + i,
                });
            }
            // An empty old list is passed, so all 64 rows are given to OldNewUpdate as new.
            NorveviaDbEntityLight.OldNewUpdate<T_UNLOCK_CARD>(sqlConn, new List<T_UNLOCK_CARD>(), newList);
        }
    }
}
