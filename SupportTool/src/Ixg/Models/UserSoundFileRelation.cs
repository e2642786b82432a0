/*
 * Deletes a terminal's flagged custom sound files, or renumbers one custom sound, and then finds
 * every setting that pointed at the affected sounds and either resets it or points it at the new
 * number. UserSoundFileDelete removes the flagged files and their UserSounds entries, loads the
 * device type's template settings, and hands the deleted names or numbers to the reset routines.
 * UserSoundChange removes one entry and passes the new number through the same routines. For the
 * "IX" release type, InitializeUserSoundDataIx matches settings by sound name. For other release
 * types, InitializeUserSoundDataNewIx matches in-memory settings by number, and
 * InitializeUserSoundDataIxg updates database rows through InitializeUserSoundDataIxgTable. Every
 * routine adds the screens to redraw to one shared HashSet, which the public methods return as an
 * out parameter.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SQLite;

using QuaviLin.Entities.Setting;

using SupportTool.Sql;
using System.Linq;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using DravoDex.Net.System.Data.Common;
using System.Data.Common;
using System.Reflection;
using QuaviLin.Commons;
using static QuaviLin.Commons.SettingFile;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// Class UserSoundFileRelation
    /// 独自音源ファイル連携モデルクラス
    /// </summary>
    public static class UserSoundFileRelation
    {
        /// <summary>
        /// 独自音源ファイル削除
        /// </summary>
        /// <param name="SqlConn">SQLite</param>
        /// <param name="TDataList">端末設定</param>
        /// <param name="strNum">端末番号</param>
        /// <param name="initializeDataSettingMenuNames">再描画対象リスト</param>
        public static void UserSoundFileDelete(SQLiteConnection SqlConn, ref TerminalDataList TDataList, string strNum, bool isCommit, out HashSet<SSConst.MainPanel> initializeDataSettingMenuNames)
        {
            // The out parameter is assigned before the try block, so it is set on every normal
            // return. It stays empty when no entry in UserSounds carries the delete flag, because
            // only the reset routines add to it.
            initializeDataSettingMenuNames = new HashSet<SSConst.MainPanel>();

            try
            {
                // START and END bracket only the deletion loop. END is logged before the settings
                // reset runs, so a log that shows END does not prove that the reset finished.
                SSCommon.WriteLog("Debug::SSCommon::" + MethodBase.GetCurrentMethod().Name + "::START strNum=[" + strNum + "]");

                // Sound files live in a subfolder named after the terminal number. For example, a
                // SoundDirectory of "D:\Sounds" and a strNum of "0101" give "D:\Sounds\0101", and
                // each file name from field 2 is appended to that.
                var soundDir = SSCommon.TDataListRead(TDataList, "SoundDirectory") + "\\" + strNum;
                // The array is sized to the current count, so CopyTo fills it exactly with every
                // key present before any removal.
                int[] chkValues = new int[TDataList.UserSounds.Count];
                // The keys are copied to an array first because entries are removed from
                // UserSounds inside the loop, and removing while enumerating the dictionary itself
                // would throw.
                TDataList.UserSounds.Keys.CopyTo(chkValues, 0);

                // Only one of the two lists below is filled, depending on the release type, and
                // only that list is passed on to the matching reset routine.
                var listDelUserSoundName = new List<string>();
                var listDelUserSoundNo = new List<int>();
                // Set on the first deleted entry. It gates both the template load and every
                // settings reset, so nothing is reset when no entry was flagged.
                var isDelUserSound = false;
                // The release type is read once from the terminal's base entry, so strNum must be
                // a key of TerminalBaseList. It decides both how deleted sounds are identified and
                // which reset routines run.
                var releaseType = SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[strNum]);

                foreach (var chkValue in chkValues)
                {
                    // Each key from the snapshot is removed only in its own iteration, so this
                    // lookup always finds its entry.
                    var userSoundValue = TDataList.UserSounds[chkValue];
                    // Only entries whose fourth field is "1" are deleted; every other entry,
                    // such as the one-field placeholder, is left untouched.
                    if (userSoundValue.Count <= 3 || !userSoundValue[3].Equals("1")) continue;

                    // An "IX" terminal refers to a custom sound by its name (field 1), while other
                    // release types refer to it by its number (field 0), so the matching list
                    // differs per type.
                    if ("IX" == releaseType)
                    {
                        // For example, an entry ["5","Door","door.wav","1"] adds "Door" here for
                        // an "IX" terminal, adds 5 to the number list for other types, and deletes
                        // the file door.wav from the terminal's folder.
                        listDelUserSoundName.Add(userSoundValue[1]);
                    }
                    else
                    {
                        // A number that does not parse is still added as whatever TryParseInt32
                        // returns, so settings holding the same unparsed value will also match.
                        listDelUserSoundNo.Add(SSCommon.TryParseInt32(userSoundValue[0]));
                    }
                    // The flag is set before the file is touched, so it is already true if
                    // DeleteFile throws. The exception still leaves the method before any reset
                    // runs.
                    isDelUserSound = true;

                    // The file is removed before the dictionary entry, so the field 2 file name
                    // must still be readable at this point.
                    var fileName = soundDir + "\\" + userSoundValue[2];
                    // If DeleteFile throws, this entry stays in UserSounds and the outer catch
                    // rethrows. Entries handled in earlier iterations stay deleted, and later
                    // entries are left as they were.
                    MethodCommon.DeleteFile(fileName);
                    SSCommon.WriteLog("Debug::SSCommon::" + MethodBase.GetCurrentMethod().Name + "::delFile=[" + fileName + "]");
                    // Removing by the snapshot key is what keeps the later count check meaningful:
                    // the dictionary is empty only when every entry carried the delete flag.
                    TDataList.UserSounds.Remove(chkValue);
                }
                // An emptied dictionary gets a placeholder under key 0 holding one empty string,
                // so the table never ends up with no rows.
                if (TDataList.UserSounds.Count == 0)
                {
                    TDataList.UserSounds.Add(0, new List<string>());
                    TDataList.UserSounds[0].Add("");
                }

                // The END line carries the same strNum as START, so both can be matched in the log
                // for one call.
                SSCommon.WriteLog("Debug::SSCommon::" + MethodBase.GetCurrentMethod().Name + "::END   strNum=[" + strNum + "]");

                // Settings are reset only when at least one sound was removed, so the template
                // file is read only when it is needed.
                if (isDelUserSound)
                {
                    // The device type is looked up by the terminal's BI_DEVICE_TYPE value. Its
                    // KeyName selects the template here, and for non-"IX" types it also decides
                    // which database tables are checked.
                    var deviceType = MainDataList.TerminalBaseList[strNum].TerminalData["BI_DEVICE_TYPE"];
                    // TargetKeyName is passed on unchanged to InitializeUserSoundDataIxg, where
                    // the same key decides whether the speed dial and shock sensor rows apply.
                    var TargetKeyName = MainDataList.DeviceTypes[deviceType].KeyName;
                    // The template for this device type supplies the default values copied back
                    // over settings that pointed at a deleted sound.
                    var settingFile = SSCommon.GetTemplateSettingFile(TargetKeyName);
                    // A fresh TerminalDataList receives the template values. TDataList itself is
                    // not reloaded; only the keys that match are copied over from this list.
                    var InitializeTDataList = new TerminalDataList();
                    // alarmParams exists only to satisfy DataRead's ref parameter, and its result
                    // is not used in this method.
                    string[] alarmParams = null;
                    // After this call, InitializeTDataList serves only as the source of default
                    // values for TDataListReplace in the reset routines.
                    TemplateSetting.DataRead(settingFile, ref InitializeTDataList, ref alarmParams);

                    // This is the same release type test as in the loop, so the list that was
                    // filled is always the one passed on.
                    if ("IX" == releaseType)
                    {
                        // The "IX" path resets in-memory settings only. It runs no database work,
                        // so SqlConn and isCommit are not used on this path.
                        InitializeUserSoundDataIx(ref TDataList, InitializeTDataList, listDelUserSoundName, ref initializeDataSettingMenuNames);
                    }
                    else
                    {
                        // Ixg/IXも対応
                        InitializeUserSoundDataNewIx(ref TDataList, strNum, InitializeTDataList, listDelUserSoundNo, ref initializeDataSettingMenuNames);
                        // For non-"IX" types the in-memory settings are reset first and the
                        // database rows second, and both use the same number list.
                        InitializeUserSoundDataIxg(SqlConn, strNum, TargetKeyName, listDelUserSoundNo, isCommit, ref initializeDataSettingMenuNames);
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including its stack trace, is logged under this
                // method's name before it is rethrown.
                SSCommon.WriteLog("Exception::SSCommon::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                // The exception is logged and then rethrown unchanged, so files already deleted
                // and entries already removed stay that way.
                throw;
            }
        }

        /// <summary>
        /// 独自音源ファイル名称変更
        /// </summary>
        /// <param name="SqlConn">SQLite</param>
        /// <param name="TDataList">端末設定</param>
        /// <param name="termNo">端末番号</param>
        /// <param name="changeDataSettingMenuNames">再描画対象リスト</param>
        /// <param name="beforeCustomNo">変更前カスタムNo</param>
        /// <param name="afterCustomNo">変更後カスタムNo</param>
        public static void UserSoundChange(SQLiteConnection SqlConn, TerminalDataList TDataList, string termNo, bool isCommit, out HashSet<SSConst.MainPanel> changeDataSettingMenuNames, string beforeCustomNo, string afterCustomNo)
        {
            // The set is created before any work starts, so callers get an empty set rather than
            // null even when nothing matched.
            changeDataSettingMenuNames = new HashSet<SSConst.MainPanel>();

            // termNo is logged under the label strNum, the same as in UserSoundFileDelete. No END
            // line is written by this method.
            SSCommon.WriteLog("Debug::SSCommon::" + MethodBase.GetCurrentMethod().Name + "::START strNum=[" + termNo + "]");

            // The same two match lists as in the delete path are built, but each holds at most the
            // one sound being renumbered.
            var listDelUserSoundName = new List<string>();
            var listDelUserSoundNo = new List<int>();
            // termNo must be a key of TerminalBaseList, because this lookup and the device type
            // lookup below both index it directly.
            var releaseType = SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[termNo]);
            // First throws if no user sound has beforeCustomNo in field 0, so the caller must pass
            // a number that exists.
            var beforeUserSound = TDataList.UserSounds.First(x => x.Value[0] == beforeCustomNo);
            if ("IX" == releaseType)
            {
                listDelUserSoundName.Add(beforeUserSound.Value[1]);
            }
            else
            {
                // Only the old number forms the match list. Every number-based setting that holds
                // it, with mode "12", gets afterCustomNo written in its place.
                listDelUserSoundNo.Add(SSCommon.TryParseInt32(beforeUserSound.Value[0]));
            }
            // Only the dictionary entry is removed here; no file is deleted on a renumber.
            TDataList.UserSounds.Remove(beforeUserSound.Key);

            // The device type and template are resolved the same way as in UserSoundFileDelete.
            var deviceType = MainDataList.TerminalBaseList[termNo].TerminalData["BI_DEVICE_TYPE"];
            var TargetKeyName = MainDataList.DeviceTypes[deviceType].KeyName;
            // The template is loaded even for a renumber. When afterCustomNo is empty, the
            // routines below fall back to resetting matched settings to these defaults instead of
            // rewriting their number.
            var settingFile = SSCommon.GetTemplateSettingFile(TargetKeyName);
            var InitializeTDataList = new TerminalDataList();
            string[] alarmParams = null;
            // The template is read for every release type here, although the "IX" type goes on to
            // use neither it nor the collected name.
            TemplateSetting.DataRead(settingFile, ref InitializeTDataList, ref alarmParams);

            // For an "IX" release type nothing is re-pointed, because name-based settings are
            // handled only by the delete path.
            if ("IX" != releaseType)
            {
                // Ix
                InitializeUserSoundDataNewIx(ref TDataList, termNo, InitializeTDataList, listDelUserSoundNo, ref changeDataSettingMenuNames, afterCustomNo);

                // Ixg/IXも対応
                InitializeUserSoundDataIxg(SqlConn, termNo, TargetKeyName, listDelUserSoundNo, isCommit,ref changeDataSettingMenuNames, afterCustomNo);
            }
        }

        /// <summary>
        /// Ix用
        /// </summary>
        /// <param name="TDataList"></param>
        /// <param name="InitializeTDataList"></param>
        /// <param name="listDelUserSoundName"></param>
        /// <param name="initializeDataSettingMenuNames"></param>
        private static void InitializeUserSoundDataIx(ref TerminalDataList TDataList, TerminalDataList InitializeTDataList, List<string> listDelUserSoundName, ref HashSet<SSConst.MainPanel> initializeDataSettingMenuNames)
        {
            // Each setting below is reset only when its mode value is "12" and its stored name is
            // one being deleted.
            try
            {
                // method and delName are reused for each setting checked below. Each check reads
                // both values fresh, so nothing carries over from the previous check.
                var method = string.Empty;
                var delName = string.Empty;

                // 呼出音：コール音
                delName = SSCommon.TDataListRead(TDataList, "CA_RING_CONF_TONE");
                // The _VER2 key holds the mode, which is compared with "12". The base key holds
                // the stored sound name, which is compared with the deleted names.
                method = SSCommon.TDataListRead(TDataList, "CA_RING_CONF_TONE_VER2");
                // A match restores all four related keys from the template, so the old-style and
                // numbered forms stay consistent.
                if ("12" == method && listDelUserSoundName.Contains(delName))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RING_CONF_TONE");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RING_CONF_TONE_VER2");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RING_CONF_TONE_VER3_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RING_CONF_TONE_VER3_CUSTOM");
                    // The screen set is a HashSet, so several matches that name the same screen
                    // add it only once.
                    initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListCallSend);
                }

                // 呼出音：F開鍵通話時
                delName = SSCommon.TDataListRead(TDataList, "FU_CALL_TONE_KIND");
                method = SSCommon.TDataListRead(TDataList, "FU_CALL_TONE_KIND_VER2");
                if ("12" == method && listDelUserSoundName.Contains(delName))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_CALL_TONE_KIND");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_CALL_TONE_KIND_VER2");
                    // Only the numbered keys for contact input 1 are reset together with the F-key
                    // tone. Inputs 2 and up are not touched on this name-based path.
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CONTACT_INPUT1_CALL_TONE_KIND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CONTACT_INPUT1_CALL_TONE_KIND_CUSTOM");
                    initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListCallSend);
                }

                // 呼出音：話中
                delName = SSCommon.TDataListRead(TDataList, "CA_CALL_BUSY_TONE");
                // The busy tone follows the same four-key reset as the ring tone: base, _VER2,
                // _VER3_NO and _VER3_CUSTOM.
                method = SSCommon.TDataListRead(TDataList, "CA_CALL_BUSY_TONE_VER2");
                if ("12" == method && listDelUserSoundName.Contains(delName))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_BUSY_TONE");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_BUSY_TONE_VER2");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_BUSY_TONE_VER3_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_BUSY_TONE_VER3_CUSTOM");
                    initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListCallSend);
                }

                // 呼出音：オートダイアル異常
                delName = SSCommon.TDataListRead(TDataList, "CA_CALL_ERR_TONE");
                // The auto-dial error tone also resets its _VER3 pair, which keeps the numbered
                // form consistent with the restored name.
                method = SSCommon.TDataListRead(TDataList, "CA_CALL_ERR_TONE_VER2");
                if ("12" == method && listDelUserSoundName.Contains(delName))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_ERR_TONE");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_ERR_TONE_VER2");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_ERR_TONE_VER3_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_ERR_TONE_VER3_CUSTOM");
                    initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListCallSend);
                }

                // 着信音
                foreach (var chkNo in TDataList.CallTone.Keys.ToList())
                {
                    // CallTone and CallTone_Ver2 are read by the same key, so every key of
                    // CallTone must also exist in CallTone_Ver2. The Keys.ToList snapshot allows
                    // values to be reassigned inside the loop.
                    delName = TDataList.CallTone[chkNo];
                    method = TDataList.CallTone_Ver2[chkNo];
                    if ("12" == method && listDelUserSoundName.Contains(delName))
                    {
                        // A matching incoming tone falls back to built-in sound "1" with mode "1";
                        // contact call sounds below use "2".
                        TDataList.CallTone[chkNo] = SSCommon.g_SoundNameJPN["1"];
                        TDataList.CallTone_Ver2[chkNo] = "1";
                        initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListCallToneRegist);
                    }
                }
                foreach (var chkNo in TDataList.ContactCallSound.Keys.ToList())
                {
                    // ContactCallSound and ContactCallSound_Ver2 must share keys in the same way
                    // as the incoming tone dictionaries.
                    delName = TDataList.ContactCallSound[chkNo];
                    method = TDataList.ContactCallSound_Ver2[chkNo];
                    if ("12" == method && listDelUserSoundName.Contains(delName))
                    {
                        // A matching contact call sound is set to the name of built-in sound "2"
                        // and to mode "2", not to a template value.
                        TDataList.ContactCallSound[chkNo] = SSCommon.g_SoundNameJPN["2"];
                        TDataList.ContactCallSound_Ver2[chkNo] = "2";
                        initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListCallToneRegist);
                    }
                }

                // 接点出力：解錠音
                delName = SSCommon.TDataListRead(TDataList, "FU_UNLOCK_SOUND");
                // Only contact output 1's unlock sound is checked on this path. The reset restores
                // its numbered _NO and _CUSTOM pair along with the two name-based keys.
                method = SSCommon.TDataListRead(TDataList, "FU_UNLOCK_SOUND_VER2");
                if ("12" == method && listDelUserSoundName.Contains(delName))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_UNLOCK_SOUND");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_UNLOCK_SOUND_VER2");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_CUSTOM");
                    initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListContactOutput);
                }

                // LAN設置カメラ：カメラ録画通知音
                delName = SSCommon.TDataListRead(TDataList, "FU_NW_CAMERA_REPORT_TONE");
                // The camera recording notice has no _VER3 pair, so only its base key and its
                // _VER2 key come back from the template.
                method = SSCommon.TDataListRead(TDataList, "FU_NW_CAMERA_REPORT_TONE_VER2");
                if ("12" == method && listDelUserSoundName.Contains(delName))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_NW_CAMERA_REPORT_TONE");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_NW_CAMERA_REPORT_TONE_VER2");
                    initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListNwCameraEvent);
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::SSCommon::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// Ix用
        /// </summary>
        /// <param name="TDataList"></param>
        /// <param name="strTermNo"></param>
        /// <param name="InitializeTDataList"></param>
        /// <param name="listDelUserSoundNo"></param>
        /// <param name="initializeDataSettingMenuNames"></param>
        private static void InitializeUserSoundDataNewIx(ref TerminalDataList TDataList, string strTermNo,  TerminalDataList InitializeTDataList, List<int> listDelUserSoundNo, ref HashSet<SSConst.MainPanel> initializeDataSettingMenuNames, string changeCustomNo = "")
        {
            // Every check below has the same shape: the mode must be "12" and the custom number
            // must be in the list. With an empty changeCustomNo the setting returns to its
            // template default; otherwise only the custom number is rewritten and the mode stays
            // "12".
            try
            {
                // These locals are reused by every check below, and each check overwrites them
                // before comparing.
                var method = string.Empty;
                var delNo = 0;
                var nameNo = string.Empty;
                var nameCustom = string.Empty;

                // 呼出音PCL
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "CA_RING_CONF_TONE_VER3_CUSTOM"));
                method = SSCommon.TDataListRead(TDataList,"CA_RING_CONF_TONE_VER3_NO");
                if ("12" == method && listDelUserSoundNo.Contains(delNo))
                {
                    if (string.IsNullOrEmpty(changeCustomNo))
                    {
                        // On a delete, both the mode and the number are replaced from the
                        // template. The mode therefore stops being "12", and a later pass would
                        // not match this setting again.
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RING_CONF_TONE_VER3_NO");
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RING_CONF_TONE_VER3_CUSTOM");
                    }
                    else
                    {
                        // On a renumber, only the custom number changes. For example, a _CUSTOM of
                        // "5" with a list of {5} and a changeCustomNo of "8" becomes "8", and the
                        // mode stays "12".
                        SSCommon.TDataListWrite(ref TDataList, "CA_RING_CONF_TONE_VER3_CUSTOM", changeCustomNo);
                    }
                    initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListCallSend);
                }

                // 呼出音スイッチ入力応答時No
                for (var chkNo = 1; chkNo <= SSConst.CALL_SEND_CONTACT_INPUT_MAX; chkNo++)
                {
                    // Replace swaps every "1" in the key, so the key names must contain the digit
                    // 1 only at the index position; a two-digit limit would also rewrite any other
                    // 1.
                    nameNo = "CA_CONTACT_INPUT1_CALL_TONE_KIND_NO".Replace("1", SSCommon.TryParseString(chkNo));
                    // For example, chkNo 3 gives CA_CONTACT_INPUT3_CALL_TONE_KIND_NO and
                    // CA_CONTACT_INPUT3_CALL_TONE_KIND_CUSTOM.
                    nameCustom = "CA_CONTACT_INPUT1_CALL_TONE_KIND_CUSTOM".Replace("1", SSCommon.TryParseString(chkNo));

                    // The loop stops at the first missing index, on the rule that numbered keys
                    // exist in an unbroken run from 1.
                    if (!TDataList.TerminalData.ContainsKey(nameNo))
                    {
                        break;
                    }

                    method = SSCommon.TDataListRead(TDataList, nameNo);
                    // Only the _NO key's presence is checked; the _CUSTOM key is read on the
                    // assumption that it exists whenever its _NO partner does.
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, nameCustom));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameNo);
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameCustom);
                        }
                        else
                        {
                            SSCommon.TDataListWrite(ref TDataList, nameCustom, changeCustomNo);
                        }
                        // Contact input sounds redraw the same call send screen as the other ring
                        // tones.
                        initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListCallSend);
                    }
                }

                // 呼出音話中
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "CA_CALL_BUSY_TONE_VER3_CUSTOM"));
                method = SSCommon.TDataListRead(TDataList,"CA_CALL_BUSY_TONE_VER3_NO");
                if ("12" == method && listDelUserSoundNo.Contains(delNo))
                {
                    if (string.IsNullOrEmpty(changeCustomNo))
                    {
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_BUSY_TONE_VER3_NO");
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_BUSY_TONE_VER3_CUSTOM");
                    }
                    else
                    {
                        SSCommon.TDataListWrite(ref TDataList, "CA_CALL_BUSY_TONE_VER3_CUSTOM", changeCustomNo);
                    }
                    initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListCallSend);
                }

                // 呼出音呼出異常
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "CA_CALL_ERR_TONE_VER3_CUSTOM"));
                // The call error tone uses its _VER3_NO and _VER3_CUSTOM pair here, unlike the
                // name-based keys checked in InitializeUserSoundDataIx.
                method = SSCommon.TDataListRead(TDataList,"CA_CALL_ERR_TONE_VER3_NO");
                if ("12" == method && listDelUserSoundNo.Contains(delNo))
                {
                    if (string.IsNullOrEmpty(changeCustomNo))
                    {
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_ERR_TONE_VER3_NO");
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_ERR_TONE_VER3_CUSTOM");
                    }
                    else
                    {
                        SSCommon.TDataListWrite(ref TDataList, "CA_CALL_ERR_TONE_VER3_CUSTOM", changeCustomNo);
                    }
                    initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListCallSend);
                }

                // 着信音呼出音
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "CA_RINGING_TONE_VER3_CUSTOM"));
                // The incoming ringing tone redraws the call tone registration screen rather than
                // the call send screen.
                method = SSCommon.TDataListRead(TDataList, "CA_RINGING_TONE_VER3_NO");
                if ("12" == method && listDelUserSoundNo.Contains(delNo))
                {
                    if (string.IsNullOrEmpty(changeCustomNo))
                    {
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RINGING_TONE_VER3_NO");
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RINGING_TONE_VER3_CUSTOM");
                    }
                    else
                    {
                        SSCommon.TDataListWrite(ref TDataList, "CA_RINGING_TONE_VER3_CUSTOM", changeCustomNo);
                    }
                    initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListCallToneRegist);
                }

                // 着信音変更系
                foreach (var chkTermNo in TDataList.RingToneKind.Keys.ToList())
                {
                    // A RingToneKind value holds six mode/number pairs joined by "&&&": pairs 0 to
                    // 2 fall back to mode "1", pairs 3 to 5 to mode "2".
                    var tmpValue = SSCommon.SubStringData(TDataList.RingToneKind[chkTermNo]);
                    var isChange = false;
                    method = SSCommon.GetArrayItem(tmpValue, 0, false);
                    // For example, split items ["12","5","1","",...] with a list of {5} become
                    // ["1","",...] on a delete, or keep "12" and become ["12","8",...] when
                    // renumbered to "8".
                    delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(tmpValue, 1, false));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            // Assigning by index assumes SubStringData gave at least 12 items once
                            // a match is found; GetArrayItem guards the reads but not these
                            // writes.
                            tmpValue[0] = "1"; tmpValue[1] = "";
                        }
                        else
                        {
                            tmpValue[1] = changeCustomNo;
                        }
                        // isChange gates the rebuild, so entries with no match keep their original
                        // string untouched.
                        isChange = true;
                    }

                    // The second pair sits at items 2 and 3. Like the first, it falls back to mode
                    // "1" with an empty number.
                    method = SSCommon.GetArrayItem(tmpValue, 2, false);
                    delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(tmpValue, 3, false));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            tmpValue[2] = "1"; tmpValue[3] = "";
                        }
                        else
                        {
                            tmpValue[3] = changeCustomNo;
                        }
                        isChange = true;
                    }

                    method = SSCommon.GetArrayItem(tmpValue, 4, false);
                    delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(tmpValue, 5, false));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            tmpValue[4] = "1"; tmpValue[5] = "";
                        }
                        else
                        {
                            tmpValue[5] = changeCustomNo;
                        }
                        isChange = true;
                    }

                    // From item 6 onward the fallback mode is "2" instead of "1".
                    method = SSCommon.GetArrayItem(tmpValue, 6, false);
                    delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(tmpValue, 7, false));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            tmpValue[6] = "2"; tmpValue[7] = "";
                        }
                        else
                        {
                            tmpValue[7] = changeCustomNo;
                        }
                        isChange = true;
                    }

                    method = SSCommon.GetArrayItem(tmpValue, 8, false);
                    delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(tmpValue, 9, false));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            tmpValue[8] = "2"; tmpValue[9] = "";
                        }
                        else
                        {
                            tmpValue[9] = changeCustomNo;
                        }
                        isChange = true;
                    }

                    method = SSCommon.GetArrayItem(tmpValue, 10, false);
                    delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(tmpValue, 11, false));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            tmpValue[10] = "2"; tmpValue[11] = "";
                        }
                        else
                        {
                            tmpValue[11] = changeCustomNo;
                        }
                        isChange = true;
                    }

                    if (isChange)
                    {
                        var tmpData = tmpValue[0];
                        // The value is rebuilt from exactly 12 items, for example
                        // "1&&&&&&12&&&5..." with 11 separators, so any extra trailing items are
                        // dropped.
                        for (int chkData = 1; chkData <= 11; chkData++)
                        {
                            tmpData = tmpData + "&&&" + tmpValue[chkData];
                        }

                        // Writing back through the snapshot key replaces the stored string only
                        // for entries that had at least one match.
                        TDataList.RingToneKind[chkTermNo] = tmpData;
                        initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListCallToneRegist);
                    }
                }

                // 接点出力
                for (var chkNo = 1; chkNo <= 2; chkNo++)
                {
                    // Unlock, option start and option end sounds are checked for contact outputs 1
                    // and 2; only the unlock key's presence ends the loop early.
                    var chkNoStr = SSCommon.TryParseString(chkNo);
                    nameNo = "CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_NO".Replace("1", chkNoStr);
                    nameCustom = "CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_CUSTOM".Replace("1", chkNoStr);

                    if (!TDataList.TerminalData.ContainsKey(nameNo))
                    {
                        break;
                    }

                    method = SSCommon.TDataListRead(TDataList, nameNo);
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, nameCustom));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameNo);
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameCustom);
                        }
                        else
                        {
                            SSCommon.TDataListWrite(ref TDataList, nameCustom, changeCustomNo);
                        }
                        initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListContactOutput);
                    }

                    // The option start and end keys are read without their own presence check.
                    // They rely on the unlock key for the same output having passed the check
                    // above.
                    nameNo = "CU_CONTACT_OUTPUT_1_OPTION_SOUND_START_NO".Replace("1", chkNoStr);
                    nameCustom = "CU_CONTACT_OUTPUT_1_OPTION_SOUND_START_CUSTOM".Replace("1", chkNoStr);

                    method = SSCommon.TDataListRead(TDataList, nameNo);
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, nameCustom));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameNo);
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameCustom);
                        }
                        else
                        {
                            SSCommon.TDataListWrite(ref TDataList, nameCustom, changeCustomNo);
                        }
                        initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListContactOutput);
                    }

                    // For chkNo 2 this gives CU_CONTACT_OUTPUT_2_OPTION_SOUND_END_NO and the
                    // matching _CUSTOM key.
                    nameNo = "CU_CONTACT_OUTPUT_1_OPTION_SOUND_END_NO".Replace("1", chkNoStr);
                    nameCustom = "CU_CONTACT_OUTPUT_1_OPTION_SOUND_END_CUSTOM".Replace("1", chkNoStr);

                    method = SSCommon.TDataListRead(TDataList, nameNo);
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, nameCustom));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameNo);
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameCustom);
                        }
                        else
                        {
                            SSCommon.TDataListWrite(ref TDataList, nameCustom, changeCustomNo);
                        }
                        initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListContactOutput);
                    }
                }

                // ページング宛先接点入力報知音
                for (var chkNo = 1; chkNo <= 4; chkNo++)
                {
                    // Paging destination contact inputs 1 to 4 are scanned, and the scan stops at
                    // the first input whose _NO key is missing.
                    nameNo = "PA_CONTACT_INPUT1_DST_SOUND_NO".Replace("1", SSCommon.TryParseString(chkNo));
                    nameCustom = "PA_CONTACT_INPUT1_DST_SOUND_CUSTOM".Replace("1", SSCommon.TryParseString(chkNo));

                    if (!TDataList.TerminalData.ContainsKey(nameNo))
                    {
                        break;
                    }

                    method = SSCommon.TDataListRead(TDataList, nameNo);
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, nameCustom));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameNo);
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameCustom);
                        }
                        else
                        {
                            SSCommon.TDataListWrite(ref TDataList, nameCustom, changeCustomNo);
                        }
                        // These matches redraw PagingSetting, while the scheduled announcement
                        // below redraws Paging.
                        initializeDataSettingMenuNames.Add(SSConst.MainPanel.PagingSetting);
                    }
                }

                // LAN設置カメラ録画開始トリガ動作する独自音源名称
                foreach (var chkTermNo in TDataList.NwCameraInterLock.Keys.ToList())
                {
                    // The array is changed in place, so nothing is written back to the dictionary;
                    // index 9 is the mode and index 10 the custom number, and a deleted sound
                    // falls back to mode "3".
                    var tmpValue = TDataList.NwCameraInterLock[chkTermNo];
                    // GetArrayItem is used for the reads, while the reset and renumber below write
                    // items 9 and 10 by index.
                    method = SSCommon.GetArrayItem(tmpValue, 9, false);
                    delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(tmpValue, 10, false));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            // Mode "3" with an empty number is the fallback for a camera trigger,
                            // not a value taken from the template.
                            tmpValue[9] = "3"; tmpValue[10] = "";
                        }
                        else
                        {
                            tmpValue[10] = changeCustomNo;
                        }
                        initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListNwCameraEvent);
                    }
                }

                // 定時アナウンス：独自音源名称
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "FU_PAGING_NOTICE_TONE_KIND_CUSTOM"));
                // The scheduled announcement follows the usual pair layout: _NO holds the mode and
                // _CUSTOM the number.
                method = SSCommon.TDataListRead(TDataList, "FU_PAGING_NOTICE_TONE_KIND_NO");
                if ("12" == method && listDelUserSoundNo.Contains(delNo))
                {
                    if (string.IsNullOrEmpty(changeCustomNo))
                    {
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_PAGING_NOTICE_TONE_KIND_NO");
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_PAGING_NOTICE_TONE_KIND_CUSTOM");
                    }
                    else
                    {
                        SSCommon.TDataListWrite(ref TDataList, "FU_PAGING_NOTICE_TONE_KIND_CUSTOM", changeCustomNo);
                    }
                    initializeDataSettingMenuNames.Add(SSConst.MainPanel.Paging);
                }

                // 位置メッセージ送出：通話開始アナウンス
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "FU_LOCATION_MESSAGE_TALK_CUSTOM"));
                // The talk start location announcement is a single pair and redraws the location
                // message screen.
                method = SSCommon.TDataListRead(TDataList, "FU_LOCATION_MESSAGE_TALK_NO");
                if ("12" == method && listDelUserSoundNo.Contains(delNo))
                {
                    if (string.IsNullOrEmpty(changeCustomNo))
                    {
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_LOCATION_MESSAGE_TALK_NO");
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_LOCATION_MESSAGE_TALK_CUSTOM");
                    }
                    else
                    {
                        SSCommon.TDataListWrite(ref TDataList, "FU_LOCATION_MESSAGE_TALK_CUSTOM", changeCustomNo);
                    }
                    initializeDataSettingMenuNames.Add(SSConst.MainPanel.LocationMsg);
                }

                // location is "1", so the Replace below changes every '1' in the key name, not
                // only the trailing index.
                var location = SSCommon.TryParseString(1);
                for (var chkNo = 1; chkNo <= 4; chkNo++)
                {
                    var chkNoStr = SSCommon.TryParseString(chkNo);
                    // For chkNo 3, FU_LOCATION_MESSAGE_KEY_NO_1 becomes
                    // FU_LOCATION_MESSAGE_KEY_NO_3, because this key name contains the digit 1
                    // only at its end.
                    nameNo = "FU_LOCATION_MESSAGE_KEY_NO_1".Replace(location, chkNoStr);
                    nameCustom = "FU_LOCATION_MESSAGE_KEY_CUSTOM_1".Replace(location, chkNoStr);

                    if (!TDataList.TerminalData.ContainsKey(nameNo))
                    {
                        break;
                    }

                    method = SSCommon.TDataListRead(TDataList, nameNo);
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, nameCustom));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameNo);
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameCustom);
                            // The auth key for the same location button is reset along with it on
                            // delete, but left as it is on a renumber.
                            var nameAuth = "FU_LOCATION_MESSAGE_KEY_AUTH_1".Replace(location, chkNoStr);
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameAuth);
                        }
                        else
                        {
                            SSCommon.TDataListWrite(ref TDataList, nameCustom, changeCustomNo);
                        }
                        initializeDataSettingMenuNames.Add(SSConst.MainPanel.LocationMsg);
                    }
                }

                // クライアントチャイム
                var clientChimeWeek = TDataList.ChimeWeeklySched.Keys.ToList();
                var isDelWeek = false;
                var isChimeChange = false;
                // When a chime step uses a deleted sound the step is removed; when a sound is
                // renumbered the step's custom number is rewritten and the step is rejoined with
                // "&&&".
                foreach (var weekNo in clientChimeWeek)
                {
                    // The flag is cleared for each weekly entry, so renumbering happens only for
                    // entries that lost a step.
                    isDelWeek = false;
                    var targetWeek = TDataList.ChimeWeeklySched[weekNo];
                    foreach (var day in targetWeek.Keys.ToList())
                    {
                        // Item 1 of a chime step holds the mode and item 2 its custom number. Item
                        // 0 and any later items are kept as they are.
                        var chkClientChime = SSCommon.SubStringData(targetWeek[day]);
                        method = SSCommon.GetArrayItem(chkClientChime, 1, false);
                        delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(chkClientChime, 2, false));
                        if ("12" == method && listDelUserSoundNo.Contains(delNo))
                        {
                            if (string.IsNullOrEmpty(changeCustomNo))
                            {
                                // Removing a step is allowed here because the loop walks a
                                // Keys.ToList snapshot, not the live dictionary.
                                targetWeek.Remove(day);
                                isDelWeek = true;
                            }
                            else
                            {
                                // Unlike RingToneKind, the step is rejoined from all of its items,
                                // so its length is kept whatever it was.
                                chkClientChime[2] = changeCustomNo; targetWeek[day] = string.Join("&&&", chkClientChime);
                                isChimeChange = true;
                            }
                        }
                    }

                    // ステップ再採番
                    if (isDelWeek)
                    {
                        // The remaining steps are renumbered from 1 so that no gaps are left; for
                        // example steps {1,3} become {1,2}. An emptied weekly entry is kept as an
                        // empty dictionary.
                        if (0 < targetWeek.Count)
                        {
                            Dictionary<int, string> setData = new Dictionary<int, string>();
                            foreach (var day in targetWeek.Values)
                            {
                                // Keys are assigned 1, 2, 3 and so on in the order in which
                                // targetWeek.Values yields the remaining steps.
                                setData.Add(setData.Count + 1, day);
                            }
                            TDataList.ChimeWeeklySched[weekNo] = setData;
                        }
                        // isChimeChange is set even when the weekly entry was emptied, so the
                        // schedule file is still rewritten in that case.
                        isChimeChange = true;
                    }
                }

                // Individual schedules are walked the same way as weekly ones, with a snapshot of
                // the keys so entries can be replaced or removed.
                var clientChimeNum = TDataList.ChimeIndividualSched.Keys.ToList();
                foreach (var week in clientChimeNum)
                {
                    isDelWeek = false;
                    var targetWeek = TDataList.ChimeIndividualSched[week];
                    foreach (var day in targetWeek.Keys.ToList())
                    {
                        var chkClientChime = SSCommon.SubStringData(targetWeek[day]);
                        method = SSCommon.GetArrayItem(chkClientChime, 1, false);
                        delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(chkClientChime, 2, false));
                        if ("12" == method && listDelUserSoundNo.Contains(delNo))
                        {
                            if (string.IsNullOrEmpty(changeCustomNo))
                            {
                                targetWeek.Remove(day);
                                isDelWeek = true;
                            }
                            else
                            {
                                // A renumbered step keeps its place and key; only its item 2
                                // changes before the step is rejoined.
                                chkClientChime[2] = changeCustomNo; targetWeek[day] = string.Join("&&&", chkClientChime);
                                isChimeChange = true;
                            }
                        }
                    }
                    // ステップ再採番
                    if (isDelWeek)
                    {
                        if (0 < targetWeek.Count)
                        {
                            Dictionary<int, string> setData = new Dictionary<int, string>();
                            foreach (var day in targetWeek.Values)
                            {
                                setData.Add(setData.Count + 1, day);
                            }
                            TDataList.ChimeIndividualSched[week] = setData;
                        }
                        else
                        {
                            // Unlike the weekly schedule, an individual schedule left with no
                            // steps is removed entirely.
                            TDataList.ChimeIndividualSched.Remove(week);
                        }

                        // Any removal in an individual schedule marks the chime data as changed,
                        // whether the entry was renumbered or dropped.
                        isChimeChange = true;
                    }
                }

                if (isChimeChange)
                {
                    // The schedule file is written only when some chime step changed, and it must
                    // be written after both schedules have been updated.
                    SSCommon.WriteScheduleDataChime(strTermNo, TDataList);
                    // The chime screen is added only when the schedule file was written.
                    initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListChimeSetting);
                }

                // スピードダイアルボタン
                for (var chkNo = 1; chkNo <= 50; chkNo++)
                {
                    // Speed dial buttons 1 to 50 are scanned until the first button whose MPA key
                    // is missing.
                    nameNo = string.Format("DS_SPEEDDIAL_BTN_{0}_MPA_NO", chkNo);
                    nameCustom = string.Format("DS_SPEEDDIAL_BTN_{0}_MPA_CUSTOM", chkNo);

                    if (!TDataList.TerminalData.ContainsKey(nameNo))
                    {
                        break;
                    }

                    // Each speed dial button has an MPA pair here and an AMPA pair below, and both
                    // use the same mode "12" test.
                    method = SSCommon.TDataListRead(TDataList, nameNo);
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, nameCustom));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            // On delete, speed dial sounds are cleared to "0" and an empty custom
                            // number rather than taken from the template.
                            SSCommon.TDataListWrite(ref TDataList, nameNo, "0");
                            // The same "0" and empty custom number are written to the database
                            // speed dial rows in InitializeUserSoundDataIxgTable.
                            SSCommon.TDataListWrite(ref TDataList, nameCustom, "");
                        }
                        else
                        {
                            SSCommon.TDataListWrite(ref TDataList, nameCustom, changeCustomNo);
                        }
                        initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListSpeedDialBtn);
                    }

                    // The AMPA keys are read without a presence check, relying on the MPA key of
                    // the same button having been found.
                    nameNo = string.Format("DS_SPEEDDIAL_BTN_{0}_AMPA_NO", chkNo);
                    nameCustom = string.Format("DS_SPEEDDIAL_BTN_{0}_AMPA_CUSTOM", chkNo);

                    method = SSCommon.TDataListRead(TDataList, nameNo);
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, nameCustom));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            SSCommon.TDataListWrite(ref TDataList, nameNo, "0");
                            SSCommon.TDataListWrite(ref TDataList, nameCustom, "");
                        }
                        else
                        {
                            SSCommon.TDataListWrite(ref TDataList, nameCustom, changeCustomNo);
                        }
                        initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListSpeedDialBtn);
                    }
                }

                // 音設定
                var soundKeys = new[]
                {
                    "DS_TIMEOUT_TONE_KIND",
                    "DS_END_NOTICE_TONE_KIND",
                    "DS_RECEIVE_NOTICE_TONE_KIND",
                    "DS_PAGING_NOTICE_TONE_KIND",
                    "DS_AUTO_RECEIVE_TONE_KIND",
                    "DS_RESERVE_TONE_KIND",
                    "DS_KEY_RECEPTION_TONE1_KIND",
                    "DS_ERROR_TONE_KIND",
                    "DS_TALK_START_MESSAGE_KIND",
                    "DS_MONITORING_NOTICE_TONE_KIND",
                };
                // Each base key gives a _NO mode key and a _CUSTOM number key. For example,
                // DS_ERROR_TONE_KIND gives DS_ERROR_TONE_KIND_NO and DS_ERROR_TONE_KIND_CUSTOM.
                foreach (var soundKey in soundKeys)
                {
                    nameNo = soundKey + "_NO";
                    nameCustom = soundKey + "_CUSTOM";

                    method = SSCommon.TDataListRead(TDataList, nameNo);
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, nameCustom));
                    if ("12" == method && listDelUserSoundNo.Contains(delNo))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            // On a delete, sound setting keys come back from the template, unlike
                            // the speed dial buttons, which are cleared to fixed values.
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameNo);
                            SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, nameCustom);
                        }
                        else
                        {
                            SSCommon.TDataListWrite(ref TDataList, nameCustom, changeCustomNo);
                        }

                        // Most sound keys redraw the sound screen; the talk start message and the
                        // monitoring tone each redraw their own screen instead.
                        if ("DS_TALK_START_MESSAGE_KIND" == soundKey)
                        {
                            // 通話開始メッセージ
                            initializeDataSettingMenuNames.Add(SSConst.MainPanel.CallSetting);
                        }
                        else if ("DS_MONITORING_NOTICE_TONE_KIND" == soundKey)
                        {
                            // モニタリング通知音
                            initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListMonitoring);
                        }
                        else
                        {
                            initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListSound);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log and rethrow mean that any settings already changed in TDataList before
                // the failure stay changed.
                SSCommon.WriteLog($"Exception::SSCommon::{MethodBase.GetCurrentMethod().Name}::{ex}");
                throw;
            }
        }

        /// <summary>
        /// Ixg用
        /// </summary>
        /// <param name="SqlConn">SQLite</param>
        /// <param name="strNum">端末番号</param>
        /// <param name="strKeyName">端末キー名</param>
        /// <param name="listDelUserSoundNo">独自音源削除リスト</param>
        /// <param name="initializeDataSettingMenuNames">再描画対象リスト</param>
        private static void InitializeUserSoundDataIxg(SQLiteConnection SqlConn, string strNum, string strKeyName, List<int> listDelUserSoundNo, bool isCommit, ref HashSet<SSConst.MainPanel> initializeDataSettingMenuNames, string changeCustomNo = "")
        {
            // The routine decides only who owns the transaction. The row checks and updates
            // themselves live in InitializeUserSoundDataIxgTable.
            try
            {
                // A ref parameter cannot be captured in a lambda, so a local copy of the same set
                // reference is used inside the transaction callback.
                var initializeIxgDataSettingMenuNames = initializeDataSettingMenuNames;

                // With isCommit true, this method opens its own transaction through
                // SQLCommon.Transaction. Otherwise the updates run directly on SqlConn as the
                // caller has set it up.
                if (isCommit)
                {
                    // The transaction is committed only when a row was updated; with isCommit
                    // false the caller owns the transaction.
                    SQLCommon.Transaction(SqlConn, (_, trans) =>
                    {
                        // The callback's first argument is ignored, and the outer SqlConn is used
                        // for all reads and updates.
                        if (InitializeUserSoundDataIxgTable(SqlConn, strNum, strKeyName, listDelUserSoundNo, ref initializeIxgDataSettingMenuNames, changeCustomNo))
                        {
                            trans.Commit();
                        }
                    });
                }
                else
                {
                    // On this path the true or false result is ignored, because committing is left
                    // to the caller.
                    InitializeUserSoundDataIxgTable(SqlConn, strNum, strKeyName, listDelUserSoundNo, ref initializeIxgDataSettingMenuNames, changeCustomNo);
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog($"Exception::SSCommon::{MethodBase.GetCurrentMethod().Name}::{ex}");
                throw;
            }
        }


        /// <summary>
        /// Ixg用 Sqlite
        /// </summary>
        /// <param name="SqlConn">SQLite</param>
        /// <param name="strNum">端末番号</param>
        /// <param name="strKeyName">端末キー名</param>
        /// <param name="listDelUserSoundNo">独自音源削除リスト</param>
        /// <param name="initializeDataSettingMenuNames">再描画対象リスト</param>
        /// <param name="changeCustomNo">変更時のカスタムNo</param>
        /// <returns>true:要更新 false、不要</returns>
        private static bool InitializeUserSoundDataIxgTable(SQLiteConnection SqlConn, string strNum, string strKeyName, List<int> listDelUserSoundNo, ref HashSet<SSConst.MainPanel> initializeDataSettingMenuNames, string changeCustomNo = "")
        {
            // result turns true on the first updated row, whichever of the two blocks finds it.
            var result = false;
            // Speed dial rows are checked only for device keys that support speed dial settings.
            if (QuaviLin.Commons.Device.CanSpeedDialSettingIxg(strKeyName))
            {
                // スピードダイアルボタン設定
                var temrData = M_TERM.SelectFetchByTermNo(SqlConn, strNum).First();
                // All speed dial rows are fetched and then filtered in memory by TERM_ID.
                var spDbData = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SPEEDDIAL_BTN>(SqlConn).Where(x => x.TERM_ID == temrData.TERM_ID);
                foreach (var data in spDbData)
                {
                    // ToString lets the column's value be compared with "12" however it is stored.
                    // The custom number is parsed so that it can be matched against the int list.
                    if ((data.TOU_MESSAGE_PAGING_SOUND_NO.ToString() == "12") && listDelUserSoundNo.Contains(SSCommon.TryParseInt32(data.TOU_MESSAGE_PAGING_CUSTOM_NO)))
                    {
                        if (string.IsNullOrEmpty(changeCustomNo))
                        {
                            // On a delete, the row gets the same "0" and empty custom number as
                            // the in-memory speed dial keys.
                            data.TOU_MESSAGE_PAGING_SOUND_NO = "0"; data.TOU_MESSAGE_PAGING_CUSTOM_NO = "";
                        }
                        else
                        {
                            data.TOU_MESSAGE_PAGING_CUSTOM_NO = changeCustomNo;
                        }
                        // Each matching row is updated on its own, so one call may issue several
                        // updates.
                        NorveviaDbEntityLight.Update(data, SqlConn);
                        result = true;
                        initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListSpeedDialBtn);
                    }
                }
            }

            //ショックセンサ音変更対象tbl
            // 独自音源名称
            if (QuaviLin.Commons.Device.CanShockSensorWarningSettingTerminal(strKeyName))
            {
                // The terminal row is fetched again here, so this block works whether or not the
                // speed dial block ran.
                var temrData = M_TERM.SelectFetchByTermNo(SqlConn, strNum).First();
                // Exactly one M_SG row per terminal is expected; First throws if none exists.
                var sgDbData = NorveviaDbEntityLight.SelectFetchToNewInstances<M_SG>(SqlConn, $"{nameof(M_SG.TERM_ID)}={temrData.TERM_ID}").First();
                // The same mode "12" and number test decides whether the shock sensor warning
                // sound needs to change.
                if (("12" == sgDbData.SHOCK_SENSOR_WARNING_SOUND_NO.ToString()) && listDelUserSoundNo.Contains(SSCommon.TryParseInt32(sgDbData.SHOCK_SENSOR_WARNING_CUSTOM_NO)))
                {
                    if (string.IsNullOrEmpty(changeCustomNo))
                    {
                        // The default sound and custom number come from a freshly constructed
                        // SG_SHOCK_SENSOR_WARNING_SOUND, not from the template.
                        var defSoundData = new SG_SHOCK_SENSOR_WARNING_SOUND();
                        sgDbData.SHOCK_SENSOR_WARNING_SOUND_NO = defSoundData.SoundNo;
                        sgDbData.SHOCK_SENSOR_WARNING_CUSTOM_NO = defSoundData.CustomNo;
                    }
                    else
                    {
                        sgDbData.SHOCK_SENSOR_WARNING_CUSTOM_NO = changeCustomNo;
                    }

                    // Only this one M_SG row is updated, and the miscellaneous settings screen is
                    // marked for redraw.
                    NorveviaDbEntityLight.Update(sgDbData, SqlConn);
                    result = true;
                    initializeDataSettingMenuNames.Add(SSConst.MainPanel.ListMisc);
                }
            }
            // Returns true when any row was updated, and the caller uses this to decide whether to
            // commit.
            return result;
        }
    }
}
