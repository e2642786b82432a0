/*
 * Removes a terminal's user-registered sound files that are flagged for deletion, drops their
 * records from the terminal's UserSounds table, and resets any setting that still refers to a
 * removed sound. UserSoundFileDelete is the entry point. It gathers the removed sounds either by
 * registered name (release type "IX") or by numeric index (any other release type). It then loads
 * the device's template settings into a separate TerminalDataList that serves as the source of
 * default values. For "IX" it calls InitializeUserSoundDataIx; otherwise it calls
 * InitializeUserSoundDataNewIx on the in-memory data, then InitializeUserSoundDataIxg on the
 * SQLite database. A setting counts as using a removed sound when its kind value is "12" and its
 * companion name or number matches a removed one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SupportTool.ConfigFiles;
using SupportTool.Commons;
using System.Data.SQLite;
using SupportTool.Sql;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using DravoDex.Net.System.Data.Common;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// Holds no state of its own: every method works on the TerminalDataList passed by ref, on the
    /// MainDataList entries for the terminal, and, in the last step, on the SQLite connection
    /// handed down from the entry point.
    /// </summary>
    public static class UserSoundFileRelationDelete
    {
        /// <summary>
        /// ユーザー登録音声ファイルの削除による影響の反映
        /// </summary>
        public static void UserSoundFileDelete(
            SQLiteConnection SqlConn,
            ref TerminalDataList TDataList,
            string strNum)
        {
            // The whole method runs inside one try block. Any failure, including a missing key in
            // the MainDataList lookups, is logged with the method name and then rethrown
            // unchanged, so the caller still sees the original exception.
            try
            {
                // The START and END log lines bracket only the file-removal phase; the settings
                // reset that follows runs after END has been logged.
                SSCommon.WriteLog("Debug::SSCommon::" + MethodBase.GetCurrentMethod().Name + "::START strNum=[" + strNum + "]");

                //ユーザーサウンドファイルパスの取得
                string strFilePath = SSCommon.TDataListRead(TDataList, "SoundDirectory") + "\\" + strNum;

                //ユーザー登録音声の全番号を取得
                int[] intArrayKeys = new int[TDataList.UserSounds.Count];
                // The keys are copied to an array first because the loop below removes records
                // from UserSounds. The iteration then walks a fixed snapshot instead of the live
                // key collection being changed.
                TDataList.UserSounds.Keys.CopyTo(intArrayKeys, 0);

                //削除対象のユーザー登録音声のリスト(リリース種別ごと)
                List<string> listDelUserSoundName = new List<string>();    //Valbeto IX登録名
                // Only one of the two lists is filled on a given call, chosen by the release type.
                // Matching is by registered name for "IX" and by index number otherwise, because
                // the two settings layouts store the chosen sound differently.
                List<int> listDelUserSoundNo = new List<int>();            //インデックス

                // Stays false when no record carries the delete flag; in that case the template
                // load and every reset step are skipped and only the empty-table check runs.
                bool blnDel = false;
                // The release type is read once from the terminal's base entry and reused both
                // here and when choosing the reset path below, so both phases always agree on name
                // versus number matching.
                string strReleaseType = SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[strNum]);

                //登録名からレコード番号取得併用
                foreach (int i in intArrayKeys)
                {
                    //ユーザー登録音声レコードの取得
                    var ary = TDataList.UserSounds[i];

                    //ユーザー登録音声の削除名が含まれていたら
                    if (ary.Count > 3 && ary[3].Equals("1"))
                    {
                        // Record layout, as used here: field 0 is the index number, field 1 the
                        // registered name, field 2 the file name, and field 3 the delete flag. The
                        // Count > 3 check above skips shorter records, such as the single-field
                        // placeholder added further down.
                        if ("IX" == strReleaseType)
                        {
                            // The registered name is kept because the "IX" settings store the
                            // sound's name, not its number, next to a kind value of "12".
                            listDelUserSoundName.Add(ary[1]);
                        }
                        else
                        {
                            // The index is parsed to int so it can be compared with the parsed
                            // custom-number fields read by InitializeUserSoundDataNewIx and
                            // InitializeUserSoundDataIxg.
                            listDelUserSoundNo.Add(SSCommon.TryParseInt32(ary[0]));
                        }
                        // Set for every flagged record, even if deleting its file later fails
                        // silently inside MethodCommon.DeleteFile. The reset phase depends only on
                        // the flag, not on the file outcome.
                        blnDel = true;

                        //ユーザー登録音声の削除
                        String delFile = strFilePath + "\\" + ary[2];
                        // The path is SoundDirectory, then the terminal number, then the stored
                        // file name. For example, with SoundDirectory "snd", strNum "0005" and
                        // field 2 "door.wav", the path is "snd\0005\door.wav".
                        MethodCommon.DeleteFile(delFile);
                        // Logs each path after the delete call, so the log lists every file this
                        // call tried to remove.
                        SSCommon.WriteLog("Debug::SSCommon::" + MethodBase.GetCurrentMethod().Name + "::delFile=[" + delFile + "]");

                        //下記から名前を取得するため、最後に削除
                        TDataList.UserSounds.Remove(i);
                    }
                }

                //リストが0件だったら空行を作る
                if (TDataList.UserSounds.Count == 0)
                {
                    // When every record has been removed, a placeholder row under key 0 keeps
                    // UserSounds from being left empty. Because the row has a single empty field,
                    // the Count > 3 check skips it on any later call.
                    TDataList.UserSounds.Add(0, new List<string>());
                    // The placeholder has exactly one element, an empty string, so code reading
                    // field 0 of the first record still finds a value.
                    TDataList.UserSounds[0].Add("");
                }
                SSCommon.WriteLog("Debug::SSCommon::" + MethodBase.GetCurrentMethod().Name + "::END   strNum=[" + strNum + "]");

                //ユーザー登録名で設定している登録名を変更する
                if (blnDel)
                {
                    // The device type code comes from the terminal's own data. An unknown terminal
                    // number or device code throws KeyNotFoundException here, which the catch
                    // below logs and rethrows.
                    string strKeyCode = MainDataList.TerminalBaseList[strNum].TerminalData["BI_DEVICE_TYPE"];
                    string strKeyName = MainDataList.DeviceTypes[strKeyCode].KeyName;

                    //設定ファイルからの登録
                    string strSetPath = SSCommon.GetTemplateSettingFile(strKeyName);
                    // A fresh TerminalDataList filled only from the device template. The reset
                    // methods only read from it, copying single keys back into TDataList;
                    // strSetIdxs is filled by DataRead but not used afterwards.
                    TerminalDataList InitializeTDataList = new TerminalDataList();
                    string[] strSetIdxs = null;
                    // Must run before either reset method, because every template-based reset
                    // reads its default value from InitializeTDataList.
                    TemplateSetting.DataRead(strSetPath, ref InitializeTDataList, ref strSetIdxs);

                    // The second check on the release type repeats the earlier choice, so names
                    // collected for "IX" are always handled by the name-based reset.
                    if ("IX" == strReleaseType)
                    {
                        // Name-based reset for the older "IX" settings layout; no database work is
                        // done on this path.
                        InitializeUserSoundDataIx(ref TDataList, InitializeTDataList, listDelUserSoundName);
                    }
                    else
                    {
                        // Number-based reset of the in-memory settings comes first, followed by
                        // the database rows, which the following comment notes are held on the
                        // parent station for IXG as well.
                        InitializeUserSoundDataNewIx(ref TDataList, strNum, InitializeTDataList, listDelUserSoundNo);
                        //IXGでも親局側で保持しているので同じ処理で
                        InitializeUserSoundDataIxg(SqlConn, strNum, strKeyName, listDelUserSoundNo);
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::SSCommon::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// ユーザー登録音声を削除した時にInitializeする情報
        /// </summary>
        private static void InitializeUserSoundDataIx(
            ref TerminalDataList TDataList,
            TerminalDataList InitializeTDataList,
            List<string> listDelUserSoundName)
        { 
            // Same log-and-rethrow pattern as the entry point, so a failure here reaches the
            // caller of UserSoundFileDelete.
            try
            {
                // strVer2 holds the kind value, where "12" marks a user sound. strKeyName holds
                // the registered name that is compared with the collected names.
                string strVer2 = string.Empty;
                string strKeyName = string.Empty;

                //呼出音設定
                strKeyName = SSCommon.TDataListRead(TDataList, "CA_RING_CONF_TONE");
                // Each group below reads a name key and its _VER2 kind key. Only when both match,
                // kind "12" and a removed name, does it copy the group's keys from the template.
                strVer2 = SSCommon.TDataListRead(TDataList, "CA_RING_CONF_TONE_VER2");
                // Both conditions are needed: a built-in sound can share a display name with a
                // removed user sound, and the "12" kind check keeps such settings untouched.
                if ("12" == strVer2 && listDelUserSoundName.Contains(strKeyName))
                {
                    // All four keys of the ring-confirmation group are reset together, including
                    // the _VER3 number pair, so the name form and the number form of the setting
                    // cannot disagree.
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RING_CONF_TONE");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RING_CONF_TONE_VER2");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RING_CONF_TONE_VER3_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RING_CONF_TONE_VER3_CUSTOM");
                }

                //呼出音種類 / 呼出音種類Ver2
                strKeyName = SSCommon.TDataListRead(TDataList, "FU_CALL_TONE_KIND");
                strVer2 = SSCommon.TDataListRead(TDataList, "FU_CALL_TONE_KIND_VER2");
                if ("12" == strVer2 && listDelUserSoundName.Contains(strKeyName))
                {
                    // This group also resets the _NO/_CUSTOM pair of contact input 1, which shares
                    // its sound with the call-tone-kind setting.
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_CALL_TONE_KIND");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_CALL_TONE_KIND_VER2");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CONTACT_INPUT1_CALL_TONE_KIND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CONTACT_INPUT1_CALL_TONE_KIND_CUSTOM");
                }

                //話中音設定
                strKeyName = SSCommon.TDataListRead(TDataList, "CA_CALL_BUSY_TONE");
                strVer2 = SSCommon.TDataListRead(TDataList, "CA_CALL_BUSY_TONE_VER2");
                if ("12" == strVer2 && listDelUserSoundName.Contains(strKeyName))
                {
                    // The busy tone follows the same four-key reset as the ring confirmation tone
                    // above.
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_BUSY_TONE");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_BUSY_TONE_VER2");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_BUSY_TONE_VER3_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_BUSY_TONE_VER3_CUSTOM");
                }

                //エラー音設定
                strKeyName = SSCommon.TDataListRead(TDataList, "CA_CALL_ERR_TONE");
                strVer2 = SSCommon.TDataListRead(TDataList, "CA_CALL_ERR_TONE_VER2");
                if ("12" == strVer2 && listDelUserSoundName.Contains(strKeyName))
                {
                    // The error tone follows the same four-key reset as the ring confirmation tone
                    // above.
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_ERR_TONE");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_ERR_TONE_VER2");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_ERR_TONE_VER3_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_ERR_TONE_VER3_CUSTOM");
                }

                //呼出音設定 / 呼出音設定Ver2
                foreach (string key in TDataList.CallTone.Keys.ToList())
                {
                    // CallTone and CallTone_Ver2 are parallel tables indexed by the same keys, so
                    // a key present only in CallTone makes the CallTone_Ver2 lookup throw. The key
                    // list is copied first because values are overwritten inside the loop.
                    strKeyName = TDataList.CallTone[key];
                    strVer2 = TDataList.CallTone_Ver2[key];
                    if ("12" == strVer2 && listDelUserSoundName.Contains(strKeyName))
                    {
                        // These per-key entries are not reset from the template but set directly:
                        // the name becomes the built-in sound name under "1" in g_SoundNameJPN,
                        // and the kind becomes "1", keeping name and kind consistent.
                        TDataList.CallTone[key] = SSCommon.g_SoundNameJPN["1"];
                        TDataList.CallTone_Ver2[key] = "1";
                    }
                }

                //親機発信/外来内線着信音
                foreach (string key in TDataList.ContactCallSound.Keys.ToList())
                {
                    // Same parallel-table rule as CallTone: ContactCallSound_Ver2 must hold every
                    // key of ContactCallSound.
                    strKeyName = TDataList.ContactCallSound[key];
                    strVer2 = TDataList.ContactCallSound_Ver2[key];
                    if ("12" == strVer2 && listDelUserSoundName.Contains(strKeyName))
                    {
                        // The fallback here is the built-in sound under "2", not "1", and the kind
                        // is set to the same "2".
                        TDataList.ContactCallSound[key] = SSCommon.g_SoundNameJPN["2"];
                        TDataList.ContactCallSound_Ver2[key] = "2";
                    }
                }

                //動作音設定
                strKeyName = SSCommon.TDataListRead(TDataList, "FU_UNLOCK_SOUND");
                strVer2 = SSCommon.TDataListRead(TDataList, "FU_UNLOCK_SOUND_VER2");
                if ("12" == strVer2 && listDelUserSoundName.Contains(strKeyName))
                {
                    // The unlock sound group also resets output 1's _NO/_CUSTOM pair, the
                    // number-based form of the same setting.
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_UNLOCK_SOUND");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_UNLOCK_SOUND_VER2");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_CUSTOM");
                }

                //発報音  / 発報音Ver2
                strKeyName = SSCommon.TDataListRead(TDataList, "FU_NW_CAMERA_REPORT_TONE");
                strVer2 = SSCommon.TDataListRead(TDataList, "FU_NW_CAMERA_REPORT_TONE_VER2");
                if ("12" == strVer2 && listDelUserSoundName.Contains(strKeyName))
                {
                    // The camera report tone has no number-based pair, so only the name and kind
                    // keys are reset.
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_NW_CAMERA_REPORT_TONE");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_NW_CAMERA_REPORT_TONE_VER2");
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::SSCommon::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// ユーザー登録音声を削除した時にInitializeする情報
        /// </summary>
        private static void InitializeUserSoundDataNewIx(
            ref TerminalDataList TDataList,
            String strTermNo,
            TerminalDataList InitializeTDataList,
            List<int> listDelUserSoundNo)
        {
            // Same log-and-rethrow pattern as the entry point.
            try
            {
                // Each check below reads a kind value into strNoGyp and a parsed custom number
                // into delNo. A setting is reset only when the kind is "12" and delNo is one of
                // the removed index numbers.
                string strNoGyp;
                int delNo;
                string strNo;
                string strCus;
                string strNoWrite;
                string strCusWrite;

                //呼出音設定
                strNoGyp = SSCommon.TDataListRead(TDataList, "CA_RING_CONF_TONE_VER3_NO");                      //1:Default 12:Custom
                // The custom number is parsed with the same helper used for the removed indexes,
                // so "3" in settings matches a record whose field 0 is "3".
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "CA_RING_CONF_TONE_VER3_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    // The _NO and _CUSTOM keys are always replaced as a pair, so kind and number
                    // stay consistent with the template.
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RING_CONF_TONE_VER3_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RING_CONF_TONE_VER3_CUSTOM");
                }

                //接点入力1~64の呼出音種類
                for (int inuput = 1;
                    inuput <= SSConst.CALL_SEND_CONTACT_INPUT_MAX; inuput++)
                {
                    // The key is built by replacing "1" with the input number; the pattern holds a
                    // single "1", so input 12 gives "CA_CONTACT_INPUT12_CALL_TONE_KIND_NO".
                    strNo = "CA_CONTACT_INPUT1_CALL_TONE_KIND_NO".Replace("1", SSCommon.TryParseString(inuput));
                    strCus = "CA_CONTACT_INPUT1_CALL_TONE_KIND_CUSTOM".Replace("1", SSCommon.TryParseString(inuput));

                    //存在しなかったら終わり
                    if (!TDataList.TerminalData.ContainsKey(strNo))
                    {
                        // Stops at the first missing input number, up to
                        // CALL_SEND_CONTACT_INPUT_MAX, so inputs after a gap in the numbering are
                        // not checked.
                        break;
                    }

                    //ユーザバック音声かをチェック
                    strNoGyp = SSCommon.TDataListRead(TDataList, strNo);                       //1:Default 12:Custom
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, strCus)); //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                    // Same kind-and-number test as the fixed keys above, applied to each contact
                    // input in turn.
                    if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, strNo);
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, strCus);
                    }
                }

                //話中音設定
                strNoGyp = SSCommon.TDataListRead(TDataList, "CA_CALL_BUSY_TONE_VER3_NO");                      //1:Default 12:Custom
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "CA_CALL_BUSY_TONE_VER3_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_BUSY_TONE_VER3_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_BUSY_TONE_VER3_CUSTOM");
                }

                //エラー音設定
                strNoGyp = SSCommon.TDataListRead(TDataList, "CA_CALL_ERR_TONE_VER3_NO");                      //1:Default 12:Custom
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "CA_CALL_ERR_TONE_VER3_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_ERR_TONE_VER3_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_CALL_ERR_TONE_VER3_CUSTOM");
                }

                //動作音設定NO
                strNoGyp = SSCommon.TDataListRead(TDataList, "CA_RINGING_TONE_VER3_NO");                      //1:Default 12:Custom
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "CA_RINGING_TONE_VER3_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RINGING_TONE_VER3_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "CA_RINGING_TONE_VER3_CUSTOM");
                }

                //接点入力着信音種類
                foreach (string key in TDataList.RingToneKind.Keys.ToList())
                {
                    // Each RingToneKind value holds six (kind, custom number) pairs at positions
                    // 0–11. The list is split out, edited in place, and joined back with "&&&"
                    // only if a pair was reset.
                    List<string> ary = SSCommon.SubStringData(TDataList.RingToneKind[key]);
                    bool blnWrite = false;

                    //親機着信Gyp
                    strNoGyp = SSCommon.GetArrayItem(ary, 0);    //1:Default 12:Custom
                    // Pair positions follow a fixed layout: even positions hold the kind, odd
                    // positions the custom number of the same ringing case.
                    delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(ary, 1));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                    if("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        // The first three pairs fall back to kind "1" with an empty number; the
                        // last three, from position 6, fall back to kind "2".
                        ary[0] = "1";
                        ary[1] = string.Empty;
                        blnWrite = true;
                    }

                    //親機発信呼出Gyp
                    strNoGyp = SSCommon.GetArrayItem(ary, 2);    //1:Default 12:Custom
                    delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(ary, 3));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                    if("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        ary[2] = "1";
                        ary[3] = string.Empty;
                        blnWrite = true;
                    }

                    //居住者不在時Gyp
                    strNoGyp = SSCommon.GetArrayItem(ary, 4);    //1:Default 12:Custom
                    delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(ary, 5));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                    if("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        ary[4] = "1";
                        ary[5] = string.Empty;
                        blnWrite = true;
                    }

                    //外来玄関子機着信Gyp
                    strNoGyp = SSCommon.GetArrayItem(ary, 6);    //1:Default 12:Custom
                    delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(ary, 7));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                    if("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        // The first pair falling back to "2": this and the next two pairs use a
                        // different default kind from the first three.
                        ary[6] = "2";
                        ary[7] = string.Empty;
                        blnWrite = true;
                    }

                    //外来内線子機着信Gyp
                    strNoGyp = SSCommon.GetArrayItem(ary, 8);    //1:Default 12:Custom
                    delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(ary, 9));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                    if("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        ary[8] = "2";
                        ary[9] = string.Empty;
                        blnWrite = true;
                    }

                    //居住者応答中子機着信Gyp
                    strNoGyp = SSCommon.GetArrayItem(ary, 10);    //1:Default 12:Custom
                    delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(ary, 11));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                    if("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        ary[10] = "2";
                        ary[11] = string.Empty;
                        blnWrite = true;
                    }

                    // Unchanged entries are not rewritten, so their stored text keeps whatever
                    // form it had.
                    if (blnWrite)
                    {
                        // The rebuild joins positions 0–11 with "&&&". For example, resetting only
                        // pair 0 of an entry gives text starting "1&&&&&&" (kind "1", then an
                        // empty number), followed by the other ten fields as before.
                        string strWrite = ary[0];

                        for (int i = 1; i <= 11; ++i)
                        {
                            strWrite = strWrite + "&&&" + ary[i];
                        }

                        // The rebuilt text replaces the stored value under the same key, so the
                        // change is visible to later readers of TDataList.RingToneKind.
                        TDataList.RingToneKind[key] = strWrite;
                    }
                }

                //接点出力1~2の通話前メッセージ/動作音設定
                for (int output = 1;
                    output <= 2; ++output)
                {
                    // Outputs 1 and 2 share one key pattern, built by replacing the single "1" in
                    // each key template.
                    string strkeySpan = SSCommon.TryParseString(output);

                    // 動作音設定
                    strNo = "CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_NO".Replace("1", strkeySpan);
                    strCus = "CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_CUSTOM".Replace("1", strkeySpan);

                    //存在しなかったら終わり
                    if (!TDataList.TerminalData.ContainsKey(strNo))
                    {
                        break;
                    }

                    //ユーザバック音声かをチェック
                    strNoGyp = SSCommon.TDataListRead(TDataList, strNo);                       //1:Default 12:Custom
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, strCus)); //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                    if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        // Unlock sound pair reset from the template for this output number.
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, strNo);
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, strCus);
                    }

                    // 通話前メッセージ・開始音設定
                    strNo = "CU_CONTACT_OUTPUT_1_OPTION_SOUND_START_NO".Replace("1", strkeySpan);
                    // Start and end message pairs are read without their own existence check; they
                    // are expected to be present whenever the unlock key is.
                    strCus = "CU_CONTACT_OUTPUT_1_OPTION_SOUND_START_CUSTOM".Replace("1", strkeySpan);

                    //ユーザバック音声かをチェック
                    strNoGyp = SSCommon.TDataListRead(TDataList, strNo);                       //1:Default 12:Custom
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, strCus)); //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                    if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, strNo);
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, strCus);
                    }

                    // 通話前メッセージ・終了音設定
                    strNo = "CU_CONTACT_OUTPUT_1_OPTION_SOUND_END_NO".Replace("1", strkeySpan);
                    strCus = "CU_CONTACT_OUTPUT_1_OPTION_SOUND_END_CUSTOM".Replace("1", strkeySpan);

                    //ユーザバック音声かをチェック
                    strNoGyp = SSCommon.TDataListRead(TDataList, strNo);                       //1:Default 12:Custom
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, strCus)); //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                    if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, strNo);
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, strCus);
                    }
                }

                //外部入力1~4のメッセージ/動作音設定
                for (int inuput = 1;
                    inuput <= 4; inuput++)
                {
                    // External inputs 1–4 follow the same build-key, stop-at-first-missing pattern
                    // as the contact inputs above.
                    strNo = "PA_CONTACT_INPUT1_DST_SOUND_NO".Replace("1", SSCommon.TryParseString(inuput));
                    strCus = "PA_CONTACT_INPUT1_DST_SOUND_CUSTOM".Replace("1", SSCommon.TryParseString(inuput));

                    //存在しなかったら終わり
                    if (!TDataList.TerminalData.ContainsKey(strNo))
                    {
                        break;
                    }

                    //ユーザバック音声かをチェック
                    strNoGyp = SSCommon.TDataListRead(TDataList, strNo);                       //1:Default 12:Custom
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, strCus)); //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                    if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, strNo);
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, strCus);
                    }
                }

                //NWｶﾒﾗ連動設定
                foreach (int key in TDataList.NwCameraInterLock.Keys.ToList())
                {
                    // The list is taken from the dictionary and changed in place, so no write-back
                    // is needed. Position 9 is the kind and position 10 the custom number.
                    List<string> ary = TDataList.NwCameraInterLock[key];
                    strNoGyp = SSCommon.GetArrayItem(ary, 9);    //1:Default 12:Custom
                    delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(ary, 10));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                    if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        // Falls back to kind "3" with an empty number, a fixed value rather than
                        // the template.
                        ary[9] = "3";
                        ary[10] = string.Empty;
                    }
                }

                //放送通知音設定
                strNoGyp = SSCommon.TDataListRead(TDataList, "FU_PAGING_NOTICE_TONE_KIND_NO");                       //1:Default 12:Custom
                // The paging notice tone uses the template-based pair reset.
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "FU_PAGING_NOTICE_TONE_KIND_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_PAGING_NOTICE_TONE_KIND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_PAGING_NOTICE_TONE_KIND_CUSTOM");
                }

                //着信場所ｱﾅｳﾝｽ設定
                strNoGyp = SSCommon.TDataListRead(TDataList, "FU_LOCATION_MESSAGE_TALK_NO");                       //1:Default 12:Custom
                // The location announcement talk pair uses the template-based pair reset.
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "FU_LOCATION_MESSAGE_TALK_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_LOCATION_MESSAGE_TALK_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "FU_LOCATION_MESSAGE_TALK_CUSTOM");
                }

                // strNo is reused here as the text "1" to be replaced in the message-key
                // templates.
                strNo = SSCommon.TryParseString(1);
                for (int msg_key = 1; msg_key <= 4; msg_key++)
                {
                    string strMsgKey = SSCommon.TryParseString(msg_key);

                    // For msg_key 3 this gives "FU_LOCATION_MESSAGE_KEY_NO_3"; each template holds
                    // only the one "1".
                    strNoWrite = "FU_LOCATION_MESSAGE_KEY_NO_1".Replace(strNo, strMsgKey);
                    strCusWrite = "FU_LOCATION_MESSAGE_KEY_CUSTOM_1".Replace(strNo, strMsgKey);

                    //存在しなかったら終わり
                    if (!TDataList.TerminalData.ContainsKey(strNoWrite))
                    {
                        // Message keys 1–4 stop at the first missing number, as with the other
                        // numbered groups.
                        break;
                    }

                    strNoGyp = SSCommon.TDataListRead(TDataList, strNoWrite);                       //1:Default 12:Custom
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, strCusWrite)); //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                    if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        //アナウンスの無効化
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, strNoWrite);
                        // The custom number is reset along with the kind, leaving no stale
                        // reference.
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, strCusWrite);

                        //解錠呼出許可
                        string strAuth = "FU_LOCATION_MESSAGE_KEY_AUTH_1".Replace(strNo, strMsgKey);
                        // The key's authorization setting is reset from the template as well, but
                        // only for keys whose message was reset.
                        SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, strAuth);  //暫定対応
                    }
                }

                //チャイム週間スケジュール設定
                List<int> WeeklySchedList = TDataList.ChimeWeeklySched.Keys.ToList();
                // blnDelOne tracks removals for the current schedule; blnWriteFile tracks whether
                // any weekly or individual schedule changed.
                bool blnDelOne;
                bool blnWriteFile = false;
                foreach (int week_key in WeeklySchedList)
                {
                    blnDelOne = false;
                    Dictionary<int, string> Destinations = TDataList.ChimeWeeklySched[week_key];
                    // The entry keys are copied first because entries are removed inside this
                    // loop.
                    foreach (int dest_key in Destinations.Keys.ToList())
                    {
                        List<string> ary = SSCommon.SubStringData(Destinations[dest_key]);
                        strNoGyp = SSCommon.GetArrayItem(ary, 1);    //1:Default 12:Custom
                        delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(ary, 2));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                        if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                        {
                            Destinations.Remove(dest_key);
                            blnDelOne = true;
                        }
                    }

                    if (blnDelOne)
                    {
                        // After a removal, the remaining entries are renumbered from 1. For
                        // example, keys 1, 2 and 3 with 2 removed become keys 1 and 2. A week left
                        // with no entries keeps its empty table; it is not removed.
                        if (0 < Destinations.Count)
                        {
                            // key連番詰める ※チャイムON時間/時報ON時間の読込みはkeyをインクリメントしながら読む為
                            Dictionary<int, string> WriteData = new Dictionary<int, string>();
                            foreach (string dat in Destinations.Values)
                            {
                                // The next key is always the current count plus one, so keys run
                                // from 1 without gaps.
                                WriteData.Add(WriteData.Count + 1, dat);
                            }
                            TDataList.ChimeWeeklySched[week_key] = WriteData;
                        }
                        // Any removal marks the chime schedule for saving, even when the week
                        // ended up empty.
                        blnWriteFile = true;
                    }
                }

                //チャイム個別スケジュール設定
                List<string> IndividualSchedList = TDataList.ChimeIndividualSched.Keys.ToList();
                // The individual-day schedules use the same entry layout and removal rule as the
                // weekly ones.
                foreach (string day_key in IndividualSchedList)
                {
                    blnDelOne = false;
                    Dictionary<int, string> Destinations = TDataList.ChimeIndividualSched[day_key];
                    foreach (int dest_key in Destinations.Keys.ToList())
                    {
                        List<string> ary = SSCommon.SubStringData(Destinations[dest_key]);
                        strNoGyp = SSCommon.GetArrayItem(ary, 1);    //1:Default 12:Custom
                        delNo = SSCommon.TryParseInt32(SSCommon.GetArrayItem(ary, 2));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                        if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                        {
                            Destinations.Remove(dest_key);
                            blnDelOne = true;
                        }
                    }

                    if (blnDelOne)
                    {
                        // Unlike the weekly case, a day with no entries left is removed from
                        // ChimeIndividualSched entirely.
                        if(0 < Destinations.Count)
                        {
                            // key連番詰める ※チャイムON時間/時報ON時間の読込みはkeyをインクリメントしながら読む為
                            Dictionary<int, string> WriteData = new Dictionary<int, string>();
                            foreach (string dat in Destinations.Values)
                            {
                                WriteData.Add(WriteData.Count + 1, dat);
                            }
                            TDataList.ChimeIndividualSched[day_key] = WriteData;
                        }
                        else
                        {
                            // Removing the day key is allowed here because the loop walks a copied
                            // key list, not the live dictionary.
                            TDataList.ChimeIndividualSched.Remove(day_key);
                        }
                        blnWriteFile = true;
                    }
                }
                // ファイル保存
                if (blnWriteFile)
                {
                    // Only the chime schedule data is written out here. Every other change above
                    // stays in TDataList for the caller to handle.
                    SSCommon.WriteScheduleDataChime(strTermNo, TDataList);
                }

                //スピードダイヤル
                for (int key = 1; key <= 50; key++)
                {
                    // Speed-dial buttons 1–50, stopping at the first button without an _MPA_NO
                    // key.
                    strNo = string.Format("DS_SPEEDDIAL_BTN_{0}_MPA_NO", key);
                    strCus = string.Format("DS_SPEEDDIAL_BTN_{0}_MPA_CUSTOM", key);

                    //存在しなかったら終わり
                    if (!TDataList.TerminalData.ContainsKey(strNo))
                    {
                        break;
                    }

                    //ユーザバック音声かをチェック
                    strNoGyp = SSCommon.TDataListRead(TDataList, strNo);
                    // Speed-dial pairs are not reset from the template but set directly to kind
                    // "0" with an empty number.
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, strCus));
                    if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        // Kind "0" with an empty number matches the value the database speed-dial
                        // rows get in InitializeUserSoundDataIxg.
                        SSCommon.TDataListWrite(ref TDataList, strNo, "0");
                        SSCommon.TDataListWrite(ref TDataList, strCus, string.Empty);
                    }

                    // The AMPA pair for the same button is checked without its own existence
                    // check.
                    strNo = string.Format("DS_SPEEDDIAL_BTN_{0}_AMPA_NO", key);
                    strCus = string.Format("DS_SPEEDDIAL_BTN_{0}_AMPA_CUSTOM", key);

                    //ユーザバック音声かをチェック
                    strNoGyp = SSCommon.TDataListRead(TDataList, strNo);
                    delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, strCus));
                    if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                    {
                        SSCommon.TDataListWrite(ref TDataList, strNo, "0");
                        SSCommon.TDataListWrite(ref TDataList, strCus, string.Empty);
                    }
                }

                //通話設定 タイムアウト警告音
                strNoGyp = SSCommon.TDataListRead(TDataList, "DS_TIMEOUT_TONE_KIND_NO");                       //1:Default 12:Custom
                // The tone and message settings from here to the end all use the template-based
                // pair reset.
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "DS_TIMEOUT_TONE_KIND_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_TIMEOUT_TONE_KIND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_TIMEOUT_TONE_KIND_CUSTOM");
                }

                //通話終了のお知らせ
                strNoGyp = SSCommon.TDataListRead(TDataList, "DS_END_NOTICE_TONE_KIND_NO");                       //1:Default 12:Custom
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "DS_END_NOTICE_TONE_KIND_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_END_NOTICE_TONE_KIND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_END_NOTICE_TONE_KIND_CUSTOM");
                }

                //着信通知音
                strNoGyp = SSCommon.TDataListRead(TDataList, "DS_RECEIVE_NOTICE_TONE_KIND_NO");                       //1:Default 12:Custom
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "DS_RECEIVE_NOTICE_TONE_KIND_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_RECEIVE_NOTICE_TONE_KIND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_RECEIVE_NOTICE_TONE_KIND_CUSTOM");
                }

                //放送通知音
                strNoGyp = SSCommon.TDataListRead(TDataList, "DS_PAGING_NOTICE_TONE_KIND_NO");                       //1:Default 12:Custom
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "DS_PAGING_NOTICE_TONE_KIND_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_PAGING_NOTICE_TONE_KIND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_PAGING_NOTICE_TONE_KIND_CUSTOM");
                }

                //自動着信音
                strNoGyp = SSCommon.TDataListRead(TDataList, "DS_AUTO_RECEIVE_TONE_KIND_NO");                       //1:Default 12:Custom
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "DS_AUTO_RECEIVE_TONE_KIND_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_AUTO_RECEIVE_TONE_KIND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_AUTO_RECEIVE_TONE_KIND_CUSTOM");
                }

                //相手応答予告音
                strNoGyp = SSCommon.TDataListRead(TDataList, "DS_RESERVE_TONE_KIND_NO");                       //1:Default 12:Custom
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "DS_RESERVE_TONE_KIND_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_RESERVE_TONE_KIND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_RESERVE_TONE_KIND_CUSTOM");
                }

                //キー受付音
                strNoGyp = SSCommon.TDataListRead(TDataList, "DS_KEY_RECEPTION_TONE1_KIND_NO");                       //1:Default 12:Custom
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "DS_KEY_RECEPTION_TONE1_KIND_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_KEY_RECEPTION_TONE1_KIND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_KEY_RECEPTION_TONE1_KIND_CUSTOM");
                }

                //NG操作警告
                strNoGyp = SSCommon.TDataListRead(TDataList, "DS_ERROR_TONE_KIND_NO");                       //1:Default 12:Custom
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "DS_ERROR_TONE_KIND_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_ERROR_TONE_KIND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_ERROR_TONE_KIND_CUSTOM");
                }

                //呼出開始時の通話前メッセージ
                strNoGyp = SSCommon.TDataListRead(TDataList, "DS_TALK_START_MESSAGE_KIND_NO");                       //1:Default 12:Custom
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "DS_TALK_START_MESSAGE_KIND_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_TALK_START_MESSAGE_KIND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_TALK_START_MESSAGE_KIND_CUSTOM");
                }

                //モニタリング通知音
                strNoGyp = SSCommon.TDataListRead(TDataList, "DS_MONITORING_NOTICE_TONE_KIND_NO");                       //1:Default 12:Custom
                delNo = SSCommon.TryParseInt32(SSCommon.TDataListRead(TDataList, "DS_MONITORING_NOTICE_TONE_KIND_CUSTOM"));  //HW 0x01..(使用者ｻｳﾝﾄﾞNo))
                if ("12" == strNoGyp && listDelUserSoundNo.Contains(delNo))
                {
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_MONITORING_NOTICE_TONE_KIND_NO");
                    SSCommon.TDataListReplace(ref TDataList, InitializeTDataList, "DS_MONITORING_NOTICE_TONE_KIND_CUSTOM");
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::SSCommon::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// ユーザー登録音声を削除した時にInitializeする情報
        /// </summary>
        private static void InitializeUserSoundDataIxg(
            SQLiteConnection SqlConn,
            string strNum,
            string strKeyName,
            List<int> listDelUserSoundNo)
        {
            // Same log-and-rethrow pattern as the entry point.
            try
            {
                //スピードダイヤル
                if (QuaviLin.Commons.Device.CanSpeedDialSettingIxg(strKeyName))
                {
                    // Runs only for device types that support speed-dial settings. Commit is
                    // called only when at least one row was updated.
                    SQLCommon.Transaction(SqlConn, (_, trans) =>
                    {
                        bool blnUpdate = false;
                        // First() throws when no M_TERM row exists for the terminal number, so the
                        // transaction callback fails before any update.
                        var m_TERM = M_TERM.SelectFetchByTermNo(SqlConn, strNum).First();

                        // All speed-dial rows are loaded and filtered in memory to this terminal's
                        // TERM_ID.
                        foreach (var row in NorveviaDbEntityLight.SelectFetchToNewInstances<T_SPEEDDIAL_BTN>(SqlConn)
                            .Where(x => x.TERM_ID == m_TERM.TERM_ID))
                        {
                            // ToString() is applied so the kind column compares with "12" as text;
                            // the custom number is parsed like the removed indexes.
                            if (row.TOU_MESSAGE_PAGING_SOUND_NO.ToString() == "12" &&
                                listDelUserSoundNo.Contains(SSCommon.TryParseInt32(row.TOU_MESSAGE_PAGING_CUSTOM_NO)))
                            {
                                blnUpdate = true;
                                // Kind "0" with an empty number is the same fallback used for the
                                // in-memory speed-dial keys.
                                row.TOU_MESSAGE_PAGING_SOUND_NO = "0";
                                row.TOU_MESSAGE_PAGING_CUSTOM_NO = string.Empty;
                                // Each matching row is updated as soon as it is found, inside the
                                // transaction.
                                NorveviaDbEntityLight.Update(row, SqlConn);
                            }
                        }
                        if (blnUpdate)
                        {
                            // Commit only after every matching row has been updated, so all
                            // speed-dial changes land together.
                            trans.Commit();
                        }
                    });
                }

                //動作通知の設定
                if (QuaviLin.Commons.Device.CanShockSensorWarningSettingTerminal(strKeyName))
                {
                    // The shock-sensor warning sound has its own transaction, separate from the
                    // speed-dial one.
                    SQLCommon.Transaction(SqlConn, (_, trans) =>
                    {
                        var m_TERM = M_TERM.SelectFetchByTermNo(SqlConn, strNum).First();
                        // The M_SG row is selected by a TERM_ID filter string, and First() throws
                        // when the terminal has none.
                        var m_SG = NorveviaDbEntityLight.SelectFetchToNewInstances<M_SG>(SqlConn
                            , $"TERM_ID={m_TERM.TERM_ID}").First();

                        if (m_SG.SHOCK_SENSOR_WARNING_SOUND_NO.ToString() == "12" &&
                            listDelUserSoundNo.Contains(SSCommon.TryParseInt32(m_SG.SHOCK_SENSOR_WARNING_CUSTOM_NO)))
                        {
                            // Default sound and custom numbers come from a new
                            // SG_SHOCK_SENSOR_WARNING_SOUND instance instead of the template list.
                            var sg = new QuaviLin.Commons.SettingFile.SG_SHOCK_SENSOR_WARNING_SOUND();

                            m_SG.SHOCK_SENSOR_WARNING_SOUND_NO = sg.SoundNo;
                            m_SG.SHOCK_SENSOR_WARNING_CUSTOM_NO = sg.CustomNo;
                            NorveviaDbEntityLight.Update(m_SG, SqlConn);
                            // Commit only when the warning sound was changed.
                            trans.Commit();
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Logs and rethrows; work already committed in the speed-dial transaction is not
                // undone by a failure here.
                SSCommon.WriteLog("Exception::SSCommon::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }
    }
}
