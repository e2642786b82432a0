/*
 * Writes a per-terminal text file of weekly call-restriction schedules from SQLite, and reads that
 * file back from the same path. WriteFile checks the terminal's device type. It then loads the SG
 * row, the restriction rows, every detail row and the terminal's thumbnails. It emits two flag
 * lines followed by one or more lines for each weekday, keyed by the day-name array at the bottom.
 * Each restriction's detail rows are padded to six segments and encoded by
 * SettingFile.ValueEncode. IsScheduleDataReadCallRestriction parses the file into two flags and a
 * per-day dictionary. Both methods log exceptions and then rethrow them.
 */
using QuaviLin;
using QuaviLin.Commons;
using static QuaviLin.IxgConsts;
using QuaviLin.SettingData;
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Data.SQLite;
using SupportTool.Commons;
using QuaviLin.Entities.Setting;
using DravoDex.Net.System.Data.Common;
using SupportTool.Ixg.Models;

namespace SupportTool.ConfigFiles
{
    public static class SchedCallRestrictionFile
    {
        /// <summary>
        /// Returns false only when the device type is not in MainDataList.DeviceTypes. It returns
        /// true without touching the file when the device cannot use call-restriction details, and
        /// true after writing. Exceptions are logged and rethrown rather than turned into false.
        /// </summary>
        public static bool WriteFile(SQLiteConnection sqlConn, string termNo)
        {
            bool ret_value = false;
            string strDeviceKbn;
            string filePath, lineBuff, strCallRestrictionKey;
            List<string> lstFileLines;
            M_TERM entTerm;
            M_SG entSg;
            List<T_SG_CALL_RESTRICTION> lstEntCallRestriction;
            List<T_SG_CALL_RESTRICTION_DET> lstEntCallRestrictionDet;
            DbImageFiles.ImageFileInfo[] imagesThm;
            try
            {
                strDeviceKbn = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[termNo], "BI_DEVICE_TYPE");
                if (MainDataList.DeviceTypes.ContainsKey(strDeviceKbn) == false)
                {
                    return ret_value;
                }
                // Enum.Parse relies on the string naming or numbering an EDeviceKbn member; the
                // DeviceTypes check above runs first. This early return happens before DeleteFile,
                // so any earlier file stays in place.
                if (Device.CanSgCallRestrictionDet((EDeviceKbn)Enum.Parse(typeof(EDeviceKbn), strDeviceKbn)) == false)
                {
                    return true;
                }
                string settingDir = SSCommon.g_ProgramDataPath + @"\SystemData\" + MainDataList.SystemData.SystemName + @"\Setting\" + termNo;
                SSCommon.NormalCreateFolder(settingDir);

                filePath = settingDir + @"\SCHED_RESTRICTION.txt";
                MethodCommon.DeleteFile(filePath);
                lstFileLines = new List<string>();

                strCallRestrictionKey = string.Empty;
                // First() throws InvalidOperationException when no M_TERM matches termNo. A
                // missing SG row is reported separately by the KeyNotFoundException below.
                entTerm = M_TERM.SelectFetchByTermNo(sqlConn, termNo).First();
                entSg = NorveviaDbEntityLight.SelectFetchToNewInstances<M_SG>(sqlConn, $"TERM_ID = {entTerm.TERM_ID}").FirstOrDefault();
                if (entSg == null)
                {
                    throw new KeyNotFoundException($"TermNo[{entTerm.TERM_NO_CD}]: TERM_ID = {entTerm.TERM_ID} NOT FOUND.");
                }
                // The two flag lines come before the seven day blocks, but the reader switches on
                // the key, so it does not depend on line order.
                lstFileLines.Add(SSCommon.CreateFileFormatLine("SG_CALL_RESTRICTION", entSg.CALL_RESTRICTION_KBN.ToString()));
                lstFileLines.Add(SSCommon.CreateFileFormatLine("SG_CALL_RESTRICTION_IMAGE_DISPLAY", entSg.CALL_RESTRICTION_THUMBNAIL_USE_KBN.ToString()));

                lstEntCallRestriction = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SG_CALL_RESTRICTION>(sqlConn, $"TERM_ID = {entTerm.TERM_ID}");
                // No filter is passed here, so every detail row in the table is loaded once; the
                // helper then filters them per RESTRICTION_ID.
                lstEntCallRestrictionDet = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SG_CALL_RESTRICTION_DET>(sqlConn);
                // Thumbnails for this terminal are fetched once and shared by every detail lookup
                // in the loop.
                imagesThm = DbImageFiles.ImagesGet(sqlConn, entTerm.TERM_ID, EImageFileType.Thumbnail, true).ToArray();

                // nIdx 0..6 serves both as the DAY_KBN value and as the index into the key array,
                // so DAY_KBN 0 is written under the SUN key and 6 under the SAT key.
                for (int nIdx = 0; nIdx < 7; nIdx++)
                {
                    strCallRestrictionKey = aryWeeklyScheduleKeyName_CallRestriction[nIdx];
                    var anyItemWritten = false;
                    foreach (T_SG_CALL_RESTRICTION callRestriction in lstEntCallRestriction.Where(x => x.DAY_KBN == nIdx).OrderBy(y => y.RANGE_KBN))
                    {
                        // A row with RANGE_KBN 2 produces "2&&&START_TIME&&&END_TIME&&&" followed
                        // by the encoded detail value.
                        lineBuff = callRestriction.RANGE_KBN
                                + "&&&" + callRestriction.START_TIME
                                + "&&&" + callRestriction.END_TIME
                                + "&&&" + _WriteFile_CallRestrictionDetSetWeekly(sqlConn, imagesThm, callRestriction.RESTRICTION_ID, lstEntCallRestrictionDet)
                                ;
                        lstFileLines.Add(SSCommon.CreateFileFormatLine(strCallRestrictionKey, lineBuff));
                        anyItemWritten = true;
                    }
                    // A day with no rows still gets one line with an empty value, so all seven day
                    // keys appear. The reader skips empty values and leaves that day's dictionary
                    // empty.
                    if (anyItemWritten == false)
                    {
                        lstFileLines.Add(SSCommon.CreateFileFormatLine(strCallRestrictionKey, string.Empty));
                    }
                }

                File.WriteAllLines(filePath, lstFileLines, SSCommon.g_FileFormatEncoding);
                ret_value = true;

            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::SchedCallRestrictionFile::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
            return ret_value;
        }

        /// <summary>
        /// Builds one encoded value from the detail rows of one restriction, ordered by RANGE_KBN.
        /// Each row contributes its tou number, room number and thumbnail transfer file name,
        /// joined by "&amp;&amp;&amp;".
        /// </summary>
        private static string _WriteFile_CallRestrictionDetSetWeekly(SQLiteConnection sqlConn
                                                                     , DbImageFiles.ImageFileInfo[] images
                                                                     , long restrictionId, List<T_SG_CALL_RESTRICTION_DET> callRestrictionDetList)
        {
            // Segments are padded up to six, so two detail rows get four padding entries. Each
            // padding entry "&&&&&&" has the same three-field shape, with every field empty. More
            // than six rows are not cut back to six.
            int requiredValueCount = 6;

            var valueSegments = new List<string>();

            foreach (var callRestrictionDet in callRestrictionDetList.Where(x => x.RESTRICTION_ID == restrictionId).OrderBy(y => y.RANGE_KBN))
            {
                M_TOU entTou; M_ROOM entRoom;
                // entTou and entRoom are dereferenced below without a null check, so this call has
                // to set both for the room.
                Ixg.Models.DicToFileData.TouRoomGet(out entTou, out entRoom, sqlConn, callRestrictionDet.ROOM_ID);

                // When there are no images, or none has prefix "thm" with this THUMBNAIL_NO,
                // imgFileName is null. Null interpolates as empty text, so the segment ends in
                // "&&&".
                var imgFileName = images.Any() ? images.FirstOrDefault(x => x.ImagePrefix == "thm"
                                                                            && x.No == callRestrictionDet.THUMBNAIL_NO
                                                                        )?.ImageFileNameForTransfer : null;
                valueSegments.Add($"{entTou.TOU_NO_CD}&&&{entRoom.ROOM_NO_CD}&&&{imgFileName}");
            }

            while (valueSegments.Count < requiredValueCount)
            {
                valueSegments.Add("&&&&&&");
            }

            return SettingFile.ValueEncode(valueSegments);
        }

        #region 外部 ファイル読み込み処理
        /// <summary>
        /// Returns false when the file does not exist and true after parsing it. The ref dictionary
        /// must be non-null and must not already hold keys 0 to 6, because Add throws on a
        /// duplicate key. The two flags keep their incoming values if their lines are absent.
        /// </summary>
        public static bool IsScheduleDataReadCallRestriction(string termNo
                                                             , ref int callRestrictionKbn, ref int callRestrictionThmUseKbn
                                                             , ref Dictionary<int, Dictionary<int, string>> CallRestrictionWeeklySched)
        {
            bool ret_value = false;
            try
            {
                string filePath = SSCommon.g_ProgramDataPath + @"\SystemData\" + MainDataList.SystemData.SystemName + @"\Setting\" + termNo + @"\SCHED_RESTRICTION.txt";
                if (File.Exists(filePath) == false)
                {
                    return ret_value;
                }
                string[] all_lines = File.ReadAllLines(filePath, SSCommon.g_FileFormatEncoding);
                string keys = string.Empty, values = string.Empty;
                int weeklykey = 0;
                string weeklySched = string.Empty;
                for (int nIdx = 0; nIdx < 7; nIdx++)
                {
                    CallRestrictionWeeklySched.Add(nIdx, new Dictionary<int, string>());
                }
                for (int lineIdx = 0; lineIdx < all_lines.Length; lineIdx++)
                {
                    // Empty lines and lines starting with "#" are skipped before splitting into
                    // key and value.
                    if (string.IsNullOrEmpty(all_lines[lineIdx]) == true
                        || all_lines[lineIdx].Substring(0, 1) == "#")
                    {
                        continue;
                    }
                    SSCommon.SubStringKeyValue(all_lines[lineIdx], ref keys, ref values);
                    if (string.IsNullOrEmpty(keys) == false)
                    {
                        int wknum = 0;
                        switch (keys)
                        {
                            case "SG_CALL_RESTRICTION":
                                // An empty value maps to Disable. Non-numeric text makes int.Parse
                                // throw FormatException, which is logged and rethrown below.
                                callRestrictionKbn = string.IsNullOrEmpty(values) ? (int)ESgWeeklySchedCallRestriction.Disable : int.Parse(values);
                                continue;
                            case "SG_CALL_RESTRICTION_IMAGE_DISPLAY":
                                callRestrictionThmUseKbn = string.IsNullOrEmpty(values) ? (int)ESgWeeklySchedCallRestrictionThm.NotUse : int.Parse(values);
                                continue;
                            case "SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN":
                                wknum = 0;
                                break;
                            case "SG_CALL_RESTRICTION_WEEKLY_SCHED_MON":
                                wknum = 1;
                                break;
                            case "SG_CALL_RESTRICTION_WEEKLY_SCHED_TUE":
                                wknum = 2;
                                break;
                            case "SG_CALL_RESTRICTION_WEEKLY_SCHED_WED":
                                wknum = 3;
                                break;
                            case "SG_CALL_RESTRICTION_WEEKLY_SCHED_THR":
                                wknum = 4;
                                break;
                            case "SG_CALL_RESTRICTION_WEEKLY_SCHED_FRI":
                                wknum = 5;
                                break;
                            case "SG_CALL_RESTRICTION_WEEKLY_SCHED_SAT":
                                wknum = 6;
                                break;
                            default:
                                // Unknown keys are logged and ignored rather than failing the
                                // whole read.
                                SSCommon.WriteLog("Error::SchedCallRestrictionFile::" + MethodBase.GetCurrentMethod().Name + "::strKey:strValue=[" + keys + ":" + values + "] NoReadKeys");
                                continue;
                        }
                        if (string.IsNullOrEmpty(values) == false)
                        {
                            SSCommon.SeparateKeyValue(values, ref weeklykey, ref weeklySched);
                            // Dictionary.Add throws ArgumentException if two lines for the same
                            // day yield the same key.
                            CallRestrictionWeeklySched[wknum].Add(weeklykey, weeklySched);
                        }
                    }
                }
                ret_value = true;
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::SchedCallRestrictionFile::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
            return ret_value;
        }
        #endregion

        /// <summary>
        /// The order is Sunday first. It must match the DAY_KBN indexes used by WriteFile and the
        /// reader's switch, which maps SUN to 0 through SAT to 6.
        /// </summary>
        private static readonly string[] aryWeeklyScheduleKeyName_CallRestriction = new string[]
        {
            "SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN",
            "SG_CALL_RESTRICTION_WEEKLY_SCHED_MON",
            "SG_CALL_RESTRICTION_WEEKLY_SCHED_TUE",
            "SG_CALL_RESTRICTION_WEEKLY_SCHED_WED",
            "SG_CALL_RESTRICTION_WEEKLY_SCHED_THR",
            "SG_CALL_RESTRICTION_WEEKLY_SCHED_FRI",
            "SG_CALL_RESTRICTION_WEEKLY_SCHED_SAT",
        };
    }
}
