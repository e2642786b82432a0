/*
 * Refreshes terminal rows on the active MDI child, merges edited values into a TerminalDataList,
 * and shows or hides progress messages. RefreshTerminalRowsDisp changes row visibility, clears the
 * child grid's filter, re-shows rows and, when needed, rebuilds the grid and restores the
 * selection from SSCommon.g_TerminalNumber. The Set and Clear helpers copy temporary dictionaries
 * into the data list, send custom-sound values to companion keys, and blank speed-dial fields that
 * don't match each button's mode, with the IX release type handled apart. Message helpers pair
 * CreateMessageThread with EndMsgForm run through Invoke, and BeginUpdate with EndUpdate on the
 * child's SystemConfigGrid.
 */
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static SupportTool.ConfigFiles.MainDataList;
using static SupportTool.Controls.SystemConfigGrid;

namespace SupportTool.Displays
{
    public partial class Parent : SupportTool.Forms.ParentDisplay
    {
        #region "子画面制御"

        /// <summary>
        /// 端末グリッドの表示センサー/機器がない場合の行表示を全て行う
        /// </summary>
        public void RefreshTerminalRowsDisp(SQLiteConnection SqlConn, BaseGrid grid, SSCommon.SelectButton kind, string TermRowsNo, int iMax)
        {
            try
            {
                bool bChgRows = false;
                string work = string.Empty;
                // The first MDI child is taken as the active child form. With no child open,
                // indexing the empty array throws, and the catch below reports and rethrows that
                // exception.
                Form form = this.MdiChildren[0];

                // ■表示切替
                if (kind == SSCommon.SelectButton.Disp)
                {
                    // Only a display toggle first asks the grid to change visibility for
                    // TermRowsNo. A false result ends the method before any filter clearing or
                    // refresh, so nothing else on screen changes.
                    if (!grid.ChangeRowVisible(SqlConn, TermRowsNo)) return;
                }
                // グリッドのフィルタ解除
                if (!PrepareChgDsp(SqlConn)) return;
                // PrepareChgDsp must succeed before the child's grid filter is cleared. If it
                // returns false the whole refresh is abandoned. The filter is cleared before
                // ChangeRowsVisible runs below.
                this._ChildDisplayGridClearFilter(form as SupportTool.Forms.ChildDisplay);

                // ■再表示
                switch (kind)
                {
                    // Disp passes false and Next passes true as the second argument to
                    // ChangeRowsVisible. Any other kind skips both cases and leaves bChgRows at
                    // its initial false.
                    case SSCommon.SelectButton.Disp:
                        bChgRows = SSCommon.ChangeRowsVisible(SqlConn, false, iMax);
                        break;
                    case SSCommon.SelectButton.Next:
                        bChgRows = SSCommon.ChangeRowsVisible(SqlConn, true, iMax);
                        break;
                }
                // The full rebuild runs only when ChangeRowsVisible returned false and both
                // next-selection globals are non-null. Otherwise the method ends after the filter
                // was cleared. Example: kind Disp, ChangeRowsVisible false, both globals set,
                // child not ListUserSound: the message opens, all rows are redrawn, the cursor is
                // restored, then the message closes. The open and close use the same ListUserSound
                // test, so a message is never left open or closed without being opened.
                if (bChgRows == false && SSCommon.g_NextSelectTag != null && SSCommon.g_NextSelectName != null)
                {
                    // イクストラ系以外で呼び出された場合
                    if (!form.GetType().Equals(typeof(ListUserSound)))
                    {
                        // 表示切替中メッセージ作成
                        this.CreateDispChangeMessage();
                    }

                    //機器非表示　→　機器表示　→　前回選択機器再選択
                    // 選択行の記憶
                    work = SSCommon.g_TerminalNumber;

                    //グリッドの表示を全て行う
                    this.RefreshTerminalBaseGridRowsDisp(SqlConn);

                    // work holds the terminal number captured before the rebuild. It is written
                    // back to g_TerminalNumber after SetCursor, so whatever the rebuild or cursor
                    // move stored there is replaced. The device type label is then set from that
                    // same number.
                    grid.SetCursor(work);
                    SSCommon.g_TerminalNumber = work;
                    this.SetDeviceTypeLabel(SSCommon.g_TerminalNumber);

                    // イクストラ系
                    if (!form.GetType().Equals(typeof(ListUserSound)))
                    {
                        // 表示切替中メッセージ終了
                        this.EndDispChangeMessage();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported with the class and method names, then rethrown with a bare
                // throw. The caller still receives the original exception and stack trace.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// モニタリングボタン１～4データリスト取得
        /// </summary>
        /// <param name="TDataList"></param>
        /// <param name="tempMonitoringList"></param>
        private void SetScanMonitoringTDataList(
                                                    ref TerminalDataList TDataList, Dictionary<string, string> tempMonitoringList)
        {
            try
            {
                string[] keys = tempMonitoringList.Keys.ToArray();
                string sVal = string.Empty;
                // The loop edits a copy of ScanMonitoring. The Count tests below read the
                // original, unchanged length, while indexes apply to the copy.
                List<string> li = new List<string>(TDataList.ScanMonitoring);
                // remove is one more than the number of entries already deleted. Subtracting it
                // turns a 1-based slot number into a 0-based position in the shrinking copy.
                int remove = 1;

                //マスタファイルにペンディングされるデータを排除する
                foreach (string key in tempMonitoringList.Keys)
                {
                    // Each key carries a one-character prefix followed by a 1-based slot number.
                    // Remove(0, 1) drops the prefix before parsing, so a key such as "X3" gives
                    // num 3.
                    int num = SSCommon.TryParseInt32(key.Remove(0, 1));
                    sVal = tempMonitoringList[key];

                    // A value ending in "&&&" deletes the slot, but only if that slot existed in
                    // the original list. Example: original [a,b,c,d], then slot 2 and slot 4 both
                    // "&&&": index 2-1=1 removes b and remove becomes 2; index 4-2=2 removes d
                    // from [a,c,d]. The offset only matches when deleted slots arrive in ascending
                    // order.
                    if (sVal.EndsWith("&&&"))
                    {
                        if (TDataList.ScanMonitoring.Count >= num)
                        {
                            li.RemoveAt(num - remove);
                            remove++;
                        }
                    }
                    else
                    {
                        // A slot past the original length is appended at the end of the copy, not
                        // placed at position num. Example: [a,b] with slot 3 "x" gives [a,b,x]. A
                        // slot in range overwrites li[num - remove], shifted by the deletions made
                        // so far.
                        if (TDataList.ScanMonitoring.Count < num)
                        {
                            li.Add(sVal);
                        }
                        else
                        {
                            li[num - remove] = sVal;
                        }
                    }
                }
                // The edited copy replaces ScanMonitoring in one assignment.
                TDataList.ScanMonitoring = li;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// リングトーン種別（昼夜または曜日対応）取得
        /// </summary>
        /// <param name="TDataList"></param>
        /// <param name="tempRingToneKindList"></param>
        private void SetRingToneKindTDataList(ref TerminalDataList TDataList, Dictionary<string, string> tempRingToneKindList)
        {
            try
            {
                string[] keys = tempRingToneKindList.Keys.ToArray();
                // With an empty dictionary, keys[0] throws and the error is reported and rethrown.
                // The overload below returns early instead.
                SSCommon.TryParseInt32(keys[0]);
                string sVal = string.Empty;
                foreach (string key in tempRingToneKindList.Keys)
                {
                    sVal = tempRingToneKindList[key];
                    // Removing the key before adding it replaces an existing entry instead of
                    // trying to add a second one. Keys not present in the temp list keep their
                    // current values.
                    TDataList.RingToneKind.Remove(key);
                    TDataList.RingToneKind.Add(key, sVal);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// リングトーン種別（昼夜、一般様／特別様、曜日対応）取得
        /// </summary>
        /// <param name="TDataList"></param>
        /// <param name="strMode"></param>
        /// <param name="tempList"></param>
        private void SetRingToneKindTDataList(ref TerminalDataList TDataList, string strMode, Dictionary<string, string> tempList)
        {
            try
            {
                // An empty list returns here, before keys[0] below could fail.
                if (tempList.Count == 0)
                {
                    return;
                }

                string[] keys = tempList.Keys.ToArray();
                SSCommon.TryParseInt32(keys[0]);
                string sVal = string.Empty;
                foreach (string key in tempList.Keys)
                {
                    sVal = tempList[key];
                    // strMode picks which of four collections receives the values, each updated by
                    // the same remove-then-add replacement. An unmatched mode still walks every
                    // key but writes nothing.
                    switch (strMode)
                    {
                        case "FU_CALL_TONE_KIND":
                            TDataList.CallTone.Remove(key);
                            TDataList.CallTone.Add(key, sVal);
                            break;
                        case "FU_CALL_TONE_KIND_VER2":
                            TDataList.CallTone_Ver2.Remove(key);
                            TDataList.CallTone_Ver2.Add(key, sVal);
                            break;
                        case "FU_CONTACT_CALL_SOUND":
                            TDataList.ContactCallSound.Remove(key);
                            TDataList.ContactCallSound.Add(key, sVal);
                            break;
                        case "FU_CONTACT_CALL_SOUND_VER2":
                            TDataList.ContactCallSound_Ver2.Remove(key);
                            TDataList.ContactCallSound_Ver2.Add(key, sVal);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// カスタム時のパラメータ設定
        /// </summary>
        /// <param name="form"></param>
        /// <param name="TDataList"></param>
        /// <param name="strKeyName"></param>
        /// <param name="strCustom"></param>
        private void SetCustomSoundParam(Form form, TerminalDataList TDataList, string strKeyName, string strCustom)
        {
            try
            {
                // Nothing is written when TDataList is null or the key name is null or empty.
                if (TDataList == null || String.IsNullOrEmpty(strKeyName))
                {
                    return;
                }

                // The grid is looked up by the control name "gdBase" for every key, though only
                // the default branch uses it. A missing control gives null and matters only there.
                BaseGrid grid = (BaseGrid)form.Controls["gdBase"];
                switch (strKeyName)
                {
                    case "FU_UNLOCK_SOUND_VER2":
                        // Each *_NO key has a companion *_CUSTOM key that receives strCustom. The
                        // unlock-sound VER2 key instead writes to the same name without the VER2
                        // suffix. TDataList is passed by value here, so if TDataListWrite
                        // reassigns the ref it gets, the caller does not see the new reference.
                        SSCommon.TDataListWrite(ref TDataList, "FU_UNLOCK_SOUND", strCustom);
                        break;
                    case "DS_MONITORING_NOTICE_TONE_KIND_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_MONITORING_NOTICE_TONE_KIND_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_1_MPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_1_MPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_2_MPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_2_MPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_3_MPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_3_MPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_4_MPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_4_MPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_5_MPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_5_MPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_6_MPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_6_MPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_7_MPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_7_MPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_8_MPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_8_MPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_9_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_10_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_11_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_12_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_13_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_14_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_15_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_16_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_17_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_18_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_19_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_20_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_21_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_22_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_23_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_24_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_25_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_26_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_27_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_28_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_29_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_30_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_31_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_32_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_33_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_34_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_35_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_36_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_37_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_38_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_39_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_40_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_41_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_42_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_43_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_44_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_45_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_46_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_47_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_48_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_49_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_50_MPA_NO":
                        // For buttons 9 to 50, the button number is the fourth
                        // underscore-separated part. "DS_SPEEDDIAL_BTN_12_MPA_NO" splits into DS,
                        // SPEEDDIAL, BTN, 12, MPA, NO, so tmp[3] is "12" and the target becomes
                        // "DS_SPEEDDIAL_BTN_12_MPA_CUSTOM".
                        string[] tmp = strKeyName.Split('_');
                        SSCommon.TDataListWrite(ref TDataList, $"DS_SPEEDDIAL_BTN_{tmp[3]}_MPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_1_AMPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_1_AMPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_2_AMPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_2_AMPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_3_AMPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_3_AMPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_4_AMPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_4_AMPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_5_AMPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_5_AMPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_6_AMPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_6_AMPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_7_AMPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_7_AMPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_8_AMPA_NO":
                        SSCommon.TDataListWrite(ref TDataList, "DS_SPEEDDIAL_BTN_8_AMPA_CUSTOM", strCustom);
                        break;
                    case "DS_SPEEDDIAL_BTN_9_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_10_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_11_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_12_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_13_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_14_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_15_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_16_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_17_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_18_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_19_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_20_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_21_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_22_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_23_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_24_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_25_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_26_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_27_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_28_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_29_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_30_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_31_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_32_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_33_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_34_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_35_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_36_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_37_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_38_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_39_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_40_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_41_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_42_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_43_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_44_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_45_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_46_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_47_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_48_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_49_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_50_AMPA_NO":
                        // Same split as the MPA branch. tmp2[3] is the button number, written into
                        // the AMPA custom key.
                        string[] tmp2 = strKeyName.Split('_');
                        SSCommon.TDataListWrite(ref TDataList, $"DS_SPEEDDIAL_BTN_{tmp2[3]}_AMPA_CUSTOM", strCustom);
                        break;
                    case "CA_RINGING_TONE_VER3_NO":
                        SSCommon.TDataListWrite(ref TDataList, "CA_RINGING_TONE_VER3_CUSTOM", strCustom);
                        break;
                    default:
                        // Any other key writes strCustom to the grid column right after
                        // strKeyName's column. Each custom column must therefore sit directly
                        // after its number column: a number column at index 7 sends the value to
                        // the column at index 8. A missing column or grid fails and is rethrown.
                        SSCommon.TDataListWrite(ref TDataList, grid.Cols[grid.Cols[strKeyName].Index + 1].Name, strCustom);
                        break;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 「短縮発展個別設定」の各ボタン機能のチェック。
        /// 存在しないボタン機能を「登録すべき値」にセットする。
        /// </summary>
        /// <param name="TBDataList"></param>
        /// <param name="strKeyName"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private string CheckSpeedDialMode(TerminalBaseDataList TBDataList, string strKeyName, string strValue)
        {
            // Only keys of the form DS_SPEEDDIAL_BTN_<n>_MODE are checked. Any other key returns
            // strValue unchanged.
            Regex r = new Regex(@"^DS_SPEEDDIAL_BTN_([0-9]+)_MODE$");
            Match m = r.Match(strKeyName);
            if (!m.Success)
            {
                return strValue;
            }

            // The group matched only digits, so int.Parse gets a numeric string, though a very
            // long digit run would overflow Int32.
            int pos = int.Parse(m.Groups[1].Value);
            string sVal = SSCommon.TBDataListRead(TBDataList, "BI_DEVICE_TYPE");
            // The device type code read from BI_DEVICE_TYPE is mapped through
            // MainDataList.DeviceTypes to the KeyName that SpeedDialNum expects.
            string sDeviceType = MainDataList.DeviceTypes[sVal].KeyName;
            // A mode of "0" on a button number above the device's speed-dial count becomes "", so
            // it is not registered. Example: with a count of 6, button 8 set to "0" returns "",
            // while button 5 keeps "0". Values other than "0" always pass through.
            if (strValue == "0" && QuaviLin.Commons.Device.SpeedDialNum(sDeviceType) < pos)
            {
                strValue = "";
            }
            return strValue;
        }

        /// <summary>
        /// 短縮発展機能によるIX記録データクリア(画面で変更された分まだ残っている場合)
        /// </summary>
        /// <param name="TDataList"></param>
        /// <param name="TBDataList"></param>
        /// <param name="strModeKeyName"></param>
        private void ClearSpeedDialDataIX(ref TerminalDataList TDataList, TerminalBaseDataList TBDataList, string strModeKeyName)
        {
            try
            {
                // Runs only for the "IX" release type. ClearSpeedDialData below returns on "IX"
                // and covers the other types.
                string strReleaseType = SSCommon.ChkReleaseType(TBDataList);
                if ("IX" != strReleaseType)
                {
                    return;
                }
                string strNameParts = string.Empty;
                string strNameDataList = string.Empty;
                string strNameMpaList = string.Empty;

                // Only buttons 1 to 6 have names here. For any other mode key, the three names
                // stay empty strings when the writes below run.
                switch (strModeKeyName)
                {
                    case "DS_SPEEDDIAL_BTN_1_MODE":
                        strNameParts = "DS_SPEEDDIAL_BTN_1_GNO";
                        strNameDataList = "DS_SPEEDDIAL_BTN_1_TNO";
                        strNameMpaList = "DS_SPEEDDIAL_BTN_1_PRI";
                        break;
                    case "DS_SPEEDDIAL_BTN_2_MODE":
                        strNameParts = "DS_SPEEDDIAL_BTN_2_GNO";
                        strNameDataList = "DS_SPEEDDIAL_BTN_2_TNO";
                        strNameMpaList = "DS_SPEEDDIAL_BTN_2_PRI";
                        break;
                    case "DS_SPEEDDIAL_BTN_3_MODE":
                        strNameParts = "DS_SPEEDDIAL_BTN_3_GNO";
                        strNameDataList = "DS_SPEEDDIAL_BTN_3_TNO";
                        strNameMpaList = "DS_SPEEDDIAL_BTN_3_PRI";
                        break;
                    case "DS_SPEEDDIAL_BTN_4_MODE":
                        strNameParts = "DS_SPEEDDIAL_BTN_4_GNO";
                        strNameDataList = "DS_SPEEDDIAL_BTN_4_TNO";
                        strNameMpaList = "DS_SPEEDDIAL_BTN_4_PRI";
                        break;
                    case "DS_SPEEDDIAL_BTN_5_MODE":
                        strNameParts = "DS_SPEEDDIAL_BTN_5_GNO";
                        strNameDataList = "DS_SPEEDDIAL_BTN_5_TNO";
                        strNameMpaList = "DS_SPEEDDIAL_BTN_5_PRI";
                        break;
                    case "DS_SPEEDDIAL_BTN_6_MODE":
                        strNameParts = "DS_SPEEDDIAL_BTN_6_GNO";
                        strNameDataList = "DS_SPEEDDIAL_BTN_6_TNO";
                        strNameMpaList = "DS_SPEEDDIAL_BTN_6_PRI";
                        break;
                }

                string strVal = SSCommon.TDataListRead(TDataList, strModeKeyName);
                // The mode decides which of the three fields survive. "" clears GNO, TNO and PRI;
                // "1" and "3" clear TNO; "2" clears GNO; "4" clears GNO and TNO, keeping only PRI.
                // Any other value leaves all three as they are.
                switch (strVal)
                {
                    case "":
                        //クリアさせる
                        SSCommon.TDataListWrite(ref TDataList, strNameParts, string.Empty);
                        SSCommon.TDataListWrite(ref TDataList, strNameDataList, string.Empty);
                        SSCommon.TDataListWrite(ref TDataList, strNameMpaList, string.Empty);
                        break;

                    case "1":
                    case "3":
                        //グループ番号記録
                        SSCommon.TDataListWrite(ref TDataList, strNameDataList, string.Empty);
                        break;
                    case "2":
                        //端末番号記録
                        SSCommon.TDataListWrite(ref TDataList, strNameParts, string.Empty);
                        break;
                    case "4":
                        //アサイン端末番号記録
                        SSCommon.TDataListWrite(ref TDataList, strNameParts, string.Empty);
                        SSCommon.TDataListWrite(ref TDataList, strNameDataList, string.Empty);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 短縮発展機能によるIX記録データクリア(画面で変更された分まだ残っている場合)
        /// </summary>
        /// <param name="TDataList"></param>
        /// <param name="TBDataList"></param>
        private void ClearSpeedDialData(ref TerminalDataList TDataList, TerminalBaseDataList TBDataList)
        {
            try
            {
                string strReleaseType = SSCommon.ChkReleaseType(TBDataList);
                if ("IX" == strReleaseType)
                {
                    return;
                }
                string strOpType = string.Empty;
                string strTarget = string.Empty;
                string strNo = string.Empty;
                // Buttons 1 to 50 are each checked. Every template name holds a single "1" that
                // Replace swaps for the button number, so i=12 turns "DS_SPEEDDIAL_BTN_1_MODE"
                // into "DS_SPEEDDIAL_BTN_12_MODE". A template with a second "1" would be changed
                // in both places.
                for (int i = 1; i <= 50; i++)
                {
                    strNo = SSCommon.TryParseString(i);
                    strTarget = "DS_SPEEDDIAL_BTN_1_MODE".Replace("1", strNo);
                    strOpType = SSCommon.TDataListRead(TDataList, strTarget);
                    // Each block clears one mode's fields unless that mode is selected, so only
                    // the current mode's fields remain. Mode "5" keeps the MPA fields and clears
                    // the GRP, TNO, GPA, APA, AMPA, MON, CAMERA and OPT fields. An empty or
                    // unlisted mode such as "9" clears all of them.
                    if ("1" != strOpType)
                    {
                        strTarget = "DS_SPEEDDIAL_BTN_1_GRP_GNO".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                        strTarget = "DS_SPEEDDIAL_BTN_1_GRP_PRI".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                    }
                    if ("2" != strOpType)
                    {
                        strTarget = "DS_SPEEDDIAL_BTN_1_TNO".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                        strTarget = "DS_SPEEDDIAL_BTN_1_TNO_PRI".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                    }
                    if ("3" != strOpType)
                    {
                        strTarget = "DS_SPEEDDIAL_BTN_1_GPA_GNO".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                        strTarget = "DS_SPEEDDIAL_BTN_1_GPA_PRI".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                    }
                    if ("4" != strOpType)
                    {
                        strTarget = "DS_SPEEDDIAL_BTN_1_APA_PRI".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                    }
                    if ("5" != strOpType)
                    {
                        strTarget = "DS_SPEEDDIAL_BTN_1_MPA_GNO".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                        strTarget = "DS_SPEEDDIAL_BTN_1_MPA_NO".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                        strTarget = "DS_SPEEDDIAL_BTN_1_MPA_CUSTOM".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                        strTarget = "DS_SPEEDDIAL_BTN_1_MPA_PRI".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                        strTarget = "DS_SPEEDDIAL_BTN_1_MPA_COUNT".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                    }
                    if ("6" != strOpType)
                    {
                        strTarget = "DS_SPEEDDIAL_BTN_1_AMPA_NO".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                        strTarget = "DS_SPEEDDIAL_BTN_1_AMPA_CUSTOM".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                        strTarget = "DS_SPEEDDIAL_BTN_1_AMPA_PRI".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                        strTarget = "DS_SPEEDDIAL_BTN_1_AMPA_COUNT".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                    }
                    if ("7" != strOpType)
                    {
                        strTarget = "DS_SPEEDDIAL_BTN_1_MON_TNO".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                    }
                    if ("8" != strOpType)
                    {
                        strTarget = "DS_SPEEDDIAL_BTN_1_CAMERA".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                    }
                    if ("10" != strOpType)
                    {
                        // SpeedDialDeviceList is indexed by the button number i from 1 to 50, so
                        // it must have an entry at each of those indexes.
                        TDataList.SpeedDialDeviceList[i].Clear();     //短縮発展機能クリア
                        strTarget = "DS_SPEEDDIAL_BTN_1_OPT_SEL".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                        strTarget = "DS_SPEEDDIAL_BTN_1_OPT_TIME".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                        strTarget = "DS_SPEEDDIAL_BTN_1_OPT_SECURE".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                        strTarget = "DS_SPEEDDIAL_BTN_1_OPT_KEY".Replace("1", strNo);
                        SSCommon.TDataListWrite(ref TDataList, strTarget, string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        #endregion

        #region "メッセージ表示制御"

        /// <summary>
        /// 言語切替中メッセージ表示
        /// </summary>
        public void CreateDispChangeLanguage()
        {
            try
            {
                object[] objs = { MessageCommon.MsgExec, MessageCommon.MsgComLangChange };
                // The object array carries the message parameters, here MsgExec and the
                // language-change text. The message shown this way is ended through EndMsgForm, as
                // in EndDispChangeMessage.
                CreateMessageThread(objs);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 表示切替中メッセージ表示
        /// </summary>
        public void CreateDispChangeMessage()
        {
            try
            {
                object[] objs = { MessageCommon.MsgExec, MessageCommon.MsgComDispChange };
                CreateMessageThread(objs);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 表示切替中メッセージ非表示
        /// </summary>
        public void EndDispChangeMessage()
        {
            try
            {
                // Invoke runs EndMsgForm on this form's UI thread and waits for it to finish. The
                // message opened by CreateMessageThread can therefore be closed from any thread.
                this.Invoke(new EndMsgFormDelegate(EndMsgForm));

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 保存中メッセージ作成
        /// </summary>
        public void CreateSaveMessage()
        {
            // Passes a third, null element with the saving text. Each call should be followed by
            // EndSaveMessage.
            object[] objs = { MessageCommon.MsgExec, MessageCommon.MsgSaving, null };
            this.CreateMessageThread(objs);
        }

        /// <summary>
        /// 保存中メッセージ終了
        /// </summary>
        public void EndSaveMessage()
        {
            // Closes the saving message the same way EndDispChangeMessage closes the
            // display-change message.
            this.Invoke(new EndMsgFormDelegate(EndMsgForm));
        }

        /// <summary>
        /// 保存ボタン押下時　編集制御関数
        /// </summary>
        /// <param name="bEnable"></param>
        private void SetSaveEnable(bool bEnable)
        {
            try
            {
                // The update button and the menu are switched together, so both are blocked while
                // a save runs and both come back on true.
                this.lblUpdateButton.Enabled = bEnable;
                this.msMenu.Enabled = bEnable;

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// BaseGridコントロールから抜ける
        /// </summary>
        /// <param name="control"></param>
        private void BaseGridFinishEditing(Control control)
        {
            try
            {
                // Nothing is finished while g_EditFlag is set. The flag is checked again inside
                // the loop, so if it becomes set during the walk, the remaining siblings are
                // skipped.
                if (SSCommon.g_EditFlag)
                {
                    return;
                }

                // This is an exact type match, so a class derived from BaseGrid is not finished
                // here and is searched for children instead. A matched BaseGrid's own children are
                // not visited.
                if (control.GetType() == typeof(BaseGrid))
                {
                    (control as BaseGrid).FinishEditing();
                    return;
                }

                // Walks the control tree depth-first, calling FinishEditing on each BaseGrid it
                // reaches.
                if (control.Controls.Count > 0)
                {
                    foreach (Control chindcontrol in control.Controls)
                    {
                        if (SSCommon.g_EditFlag)
                        {
                            break;
                        }
                        this.BaseGridFinishEditing(chindcontrol);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 「ゼロ消し」のガイダンス表示
        /// </summary>
        public void ShowZeroManualMessage()
        {
            try
            {
                Form form = this.MdiChildren[0];
                Type t = form.GetType();
                bool bRet = false;

                // The guidance can appear only while g_EditFlag is set.
                if (!SSCommon.g_EditFlag)
                {
                    return;
                }

                // Only a ListContactOutput child is checked. For any other form bRet stays false
                // and no warning is shown.
                if (t == typeof(ListContactOutput))
                {
                    bRet = ((ListContactOutput)form).CheckConditionZeroManual();
                }

                if (bRet)
                {
                    SSCommon.MessageWarning(SSConstLanguage.CmnZeroManual);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 現在表示している子画面のSystemConfigGridを返す
        /// </summary>
        private SystemConfigGrid _MdiChildSystemConfigGrid
        {
            get
            {
                // Searches every MDI child, not just the first, for a direct child control named
                // "gdSysConf". It returns the first match cast as SystemConfigGrid, or null when
                // no child has one or the control is of another type.
                return this.MdiChildren.FirstOrDefault(x => x.Controls["gdSysConf"] != null)?.Controls["gdSysConf"] as SystemConfigGrid;
            }
        }

        /// <summary>
        /// 再描画機能を停止
        /// </summary>
        private SystemConfigGrid _SystemConfigGridBeginUpdate()
        {
            // Returns the grid it paused so the caller can act on the same instance. When no child
            // has the grid, nothing is paused and null is returned.
            SystemConfigGrid grid = this._MdiChildSystemConfigGrid;
            grid?.BeginUpdate();
            return grid;
        }

        /// <summary>
        /// 再描画機能の停止を解除
        /// </summary>
        private void _SystemConfigGridEndUpdate()
        {
            // Looks the grid up again instead of taking the instance returned by
            // _SystemConfigGridBeginUpdate, so it reaches the same grid only while the same child
            // still holds it. A null lookup resumes nothing.
            this._MdiChildSystemConfigGrid?.EndUpdate();
        }
        #endregion
    }
}
