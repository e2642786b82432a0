/*
 * Copies edited schedule and contact-output settings from the grid gdBase into a TerminalDataList,
 * fills per-row combo lists, and pushes edits into related database tables. The save methods work
 * on the contact now shown: m_DispContact is 0-based, and the TDataList dictionaries are keyed by
 * m_DispContact + 1. Each schedule slot is read from four hour and minute cells. Weekly and
 * individual columns are told apart by comparing a column's index with m_IndividualSchedule. Both
 * save methods update the dictionaries, reset cell colours, and then renumber the remaining slots
 * from 1 in sorted order. RelationUpdate walks the edited, visible rows, gathers old and new
 * automatic-open and card rows, and writes them in one pass at the end.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

using DravoDex.Net.System.Data.Common;

using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using QuaviLin.Commons;
using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.ConfigFiles;
using QuaviLin.Entities.Setting;

namespace SupportTool.Displays
{
    public partial class ListContactOutput : SupportTool.Forms.ChildDisplay
    {
        #region メンソッド
        #region 週間スケジュールデータセーブ
        /// <summary>
        /// 週間スケジュールを保存する
        /// </summary>
        /// <param name="TDataList">端末データ</param>
        /// <param name="iRow">行番号</param>
        public void WeeklySchedSave(ref TerminalDataList TDataList, int iRow)
        {
            // Any failure is reported through SSCommon.MessageError and then rethrown. Because
            // updates are made in place, TDataList can be left partly changed when the exception
            // reaches the caller.
            try
            {
                string strSH = string.Empty;
                string strSM = string.Empty;
                string strEH = string.Empty;
                string strEM = string.Empty;
                string strWeek = string.Empty;
                int intSchedNum = 0;
                // Width of the numeric suffix on every schedule column name; the slot number is
                // cut from the last intMaxDigits characters.
                int intMaxDigits = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                string strValiable = String.Empty;
                int intWeekIndex = -1;
                string strTmpWeek = string.Empty;
                List<string> aryListSched;

                // The lists m_dicMidListSchSH, SM, EH and EM are read with the same index i, so
                // entry i of each must name the start-hour, start-minute, end-hour and end-minute
                // cells of one slot.
                for (int i = 0; i < this.m_dicMidListSchSH[this.m_DispContact].Count; i++)
                {
                    // The loop stops at the first start-hour column at or past
                    // m_IndividualSchedule. This relies on the SH list putting every weekly column
                    // before the individual ones.
                    if (gdBase.Cols[this.m_dicMidListSchSH[this.m_DispContact][i]].Index >= m_IndividualSchedule[this.m_DispContact])
                        break;

                    // Keeps only the trailing digits of the name; for example, with intMaxDigits =
                    // 2, a name ending in "05" gives slot number 5.
                    intSchedNum = SSCommon.TryParseInt32(m_dicMidListSchSH[this.m_DispContact][i].Remove(0, m_dicMidListSchSH[this.m_DispContact][i].Length - intMaxDigits));
                    // Drops the last intMaxDigits + 12 characters: the digits, "_START" (6), "_H"
                    // (2), "_" (1) and three more. The rest is passed with the full name to
                    // GetWeekIndex, which picks the day dictionary.
                    strTmpWeek = m_dicMidListSchSH[this.m_DispContact][i].Substring(0, m_dicMidListSchSH[this.m_DispContact][i].Length - intMaxDigits - "_START".Length - "_H".Length - "_".Length - 3);
                    intWeekIndex = SSCommon.GetWeekIndex(m_dicMidListSchSH[this.m_DispContact][i], strTmpWeek);

                    // The four cells are read as strings; the IsNullOrEmpty tests below treat null
                    // and empty results alike.
                    strSH = SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchSH[this.m_DispContact][i]));
                    strSM = SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchSM[this.m_DispContact][i]));
                    strEH = SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchEH[this.m_DispContact][i]));
                    strEM = SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchEM[this.m_DispContact][i]));
                    // A slot counts as unset only when all four parts are empty. If any part is
                    // filled, the value is still built: start 9 and 30 with no end gives
                    // "9:30&&&:".
                    if (string.IsNullOrEmpty(strSH) && string.IsNullOrEmpty(strSM) && string.IsNullOrEmpty(strEH) && string.IsNullOrEmpty(strEM))
                    {
                        strValiable = string.Empty;
                    }
                    else
                    {
                        // Stored format is start hour:minute, then "&&&", then end hour:minute;
                        // for example 08, 00, 17, 30 gives "08:00&&&17:30".
                        strValiable = strSH + ":" + strSM + "&&&" + strEH + ":" + strEM;
                    }

                    // The dictionary for this contact and week index must already exist. Only slot
                    // numbers are added here, never the per-day dictionary itself, unlike the
                    // individual save, which creates its date entry.
                    if (TDataList.ContactOutputWeeklySched[this.m_DispContact + 1][intWeekIndex].ContainsKey(intSchedNum))
                    {
                        // 該当スケジュールNoが存在する場合
                        // 片方が未設定（存在しない場合）設定が必要
                        if (string.IsNullOrEmpty(strValiable))
                        {
                            // 削除しなければならない
                            TDataList.ContactOutputWeeklySched[this.m_DispContact + 1][intWeekIndex].Remove(intSchedNum);
                        }
                        else
                        {
                            TDataList.ContactOutputWeeklySched[this.m_DispContact + 1][intWeekIndex][intSchedNum] = strValiable;
                        }
                    }
                    else
                    {
                        //該当スケジュールNoが存在しない場合
                        if (strValiable.Equals(string.Empty) == false)
                        {
                            TDataList.ContactOutputWeeklySched[this.m_DispContact + 1][intWeekIndex].Add(intSchedNum, strValiable);
                        }
                    }

                    // 背景色をクリア
                    if (gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchSH[this.m_DispContact][i]].Index).StyleNew.BackColor != SSConst.m_ColorUnEditable)
                    {
                        // The colour check looks only at the start-hour cell, but its outcome is
                        // applied to all four cells of the slot. Cells already in the uneditable
                        // colour keep it.
                        gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchSH[this.m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchSM[this.m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchEH[this.m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchEM[this.m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                    }
                }

                // This second pass renumbers every day of the contact, so gaps left by removals
                // close up. For example, {2:"09:00&&&10:00", 5:"08:00&&&08:30"} becomes
                // {1:"08:00&&&08:30", 2:"09:00&&&10:00"}.
                aryListSched = new List<string>();
                for (int i = 0; i < TDataList.ContactOutputWeeklySched[this.m_DispContact + 1].Count; i++)
                {
                    // Days with no slots are skipped and keep their current empty dictionary.
                    if (TDataList.ContactOutputWeeklySched[this.m_DispContact + 1][i].Count > 0)
                    {
                        // One list is reused for every day, so it is cleared before each day's
                        // values are gathered.
                        aryListSched.Clear();
                        foreach (int intSchedKey in TDataList.ContactOutputWeeklySched[this.m_DispContact + 1][i].Keys)
                        {
                            aryListSched.Add(TDataList.ContactOutputWeeklySched[this.m_DispContact + 1][i][intSchedKey]);
                        }
                        // Order comes from comparing the whole stored strings, not time values.
                        // For example, "10:00&&&11:00" sorts before "9:30&&&10:00".
                        aryListSched.Sort();

                        // A new dictionary replaces the old one, so the old keys are gone before
                        // keys 1..n are added. Adding key 1 to the old dictionary would throw if
                        // it already held key 1.
                        TDataList.ContactOutputWeeklySched[this.m_DispContact + 1][i] = new Dictionary<int, string>();
                        for (int j = 0; j < aryListSched.Count; j++)
                        {
                            // j + 1 makes the numbering start at 1.
                            TDataList.ContactOutputWeeklySched[this.m_DispContact + 1][i].Add(j + 1, aryListSched[j]);
                        }
                    }
                }
            }
            catch (Exception Err)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Err);

                // A bare throw passes the original exception and stack trace on to the caller.
                throw;
            }
        }
        #endregion

        #region 個別スケジュールデータセーブ
        /// <summary>
        /// 個別スケジュールを保存する
        /// </summary>
        /// <param name="TDataList">端末データ</param>
        /// <param name="iRow">行番号</param>
        public void IndividualSchedSave(ref TerminalDataList TDataList, int iRow)
        {
            // Same handling as the weekly save: report through MessageError, then rethrow with
            // TDataList possibly partly changed.
            try
            {
                string strSH = string.Empty;
                string strSM = string.Empty;
                string strEH = string.Empty;
                string strEM = string.Empty;
                string strDay = string.Empty;
                string strIndividual = string.Empty;
                int intMaxDigits = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                string strValiable = String.Empty;
                int intSchedNum = 0;

                // The date key comes from the shared SSCommon.g_dtCalendarDate as year/month/day,
                // with month and day zero-filled to two digits: month 3 and day 7 become "03" and
                // "07". The year is written without padding.
                strDay = SSCommon.g_dtCalendarDate.Year + "/" + SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Month, 2) + "/" +
                         SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Day, 2);
                // Unlike the weekly loop, this one never stops early. It scans every start-hour
                // column and acts only on those at or past m_IndividualSchedule.
                for (int i = 0; i < m_dicMidListSchSH[m_DispContact].Count; i++)
                {
                    if (gdBase.Cols[m_dicMidListSchSH[m_DispContact][i]].Index >= m_IndividualSchedule[m_DispContact])
                    {
                        // The slot number comes from the name suffix as in the weekly save. No
                        // week part is extracted, because every individual slot here belongs to
                        // the one calendar date.
                        intSchedNum = SSCommon.TryParseInt32(m_dicMidListSchSH[m_DispContact][i].Remove(0, m_dicMidListSchSH[m_DispContact][i].Length - intMaxDigits));
                        strSH = SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchSH[m_DispContact][i]));
                        strSM = SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchSM[m_DispContact][i]));
                        strEH = SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchEH[m_DispContact][i]));
                        strEM = SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchEM[m_DispContact][i]));
                        // Same unset rule and "SH:SM&&&EH:EM" format as the weekly save, so a
                        // half-filled slot is still stored.
                        if (string.IsNullOrEmpty(strSH) && string.IsNullOrEmpty(strSM) && string.IsNullOrEmpty(strEH) && string.IsNullOrEmpty(strEM))
                        {
                            strValiable = string.Empty;
                        }
                        else
                        {
                            strValiable = strSH + ":" + strSM + "&&&" + strEH + ":" + strEM;
                        }
                        // The date's dictionary is created before the value is examined. Once any
                        // individual column is processed, the date key therefore exists even if
                        // every slot on it is unset.
                        if (TDataList.ContactOutputIndividualSched[this.m_DispContact + 1].ContainsKey(strDay) == false)
                        {
                            TDataList.ContactOutputIndividualSched[this.m_DispContact + 1].Add(strDay, new Dictionary<int, string>());
                        }

                        // An existing slot is overwritten, or removed when now unset; a new slot
                        // is added only when it has a value.
                        if (TDataList.ContactOutputIndividualSched[this.m_DispContact + 1][strDay].ContainsKey(intSchedNum))
                        {
                            // 該当スケジュールNoが存在する場合
                            // 片方が未設定（存在しない場合）設定が必要
                            if (string.IsNullOrEmpty(strValiable))
                            {
                                // 削除しなければならない
                                TDataList.ContactOutputIndividualSched[this.m_DispContact + 1][strDay].Remove(intSchedNum);
                            }
                            else
                            {
                                TDataList.ContactOutputIndividualSched[this.m_DispContact + 1][strDay][intSchedNum] = strValiable;
                            }
                        }
                        else
                        {
                            //該当スケジュールNoが存在しない場合
                            if (strValiable.Equals(string.Empty) == false)
                            {
                                TDataList.ContactOutputIndividualSched[this.m_DispContact + 1][strDay].Add(intSchedNum, strValiable);
                            }
                        }

                        // 背景色をクリア
                        if (gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchSH[m_DispContact][i]].Index).StyleNew.BackColor != SSConst.m_ColorUnEditable)
                        {
                            // Colour reset follows the weekly rule: the start-hour cell decides
                            // for all four cells.
                            gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchSH[m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchSM[m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchEH[m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchEM[m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                    }
                }


                // Only the calendar date's entry is renumbered; other dates for this contact keep
                // their keys as they are.
                List<string> aryListSched = new List<string>();
                if (TDataList.ContactOutputIndividualSched[this.m_DispContact + 1].ContainsKey(strDay))
                {
                    // If the date holds no slots, its empty dictionary is left in place.
                    if (TDataList.ContactOutputIndividualSched[this.m_DispContact + 1][strDay].Count > 0)
                    {
                        foreach (int intSchedKey in TDataList.ContactOutputIndividualSched[this.m_DispContact + 1][strDay].Keys)
                        {
                            aryListSched.Add(TDataList.ContactOutputIndividualSched[this.m_DispContact + 1][strDay][intSchedKey]);
                        }
                        aryListSched.Sort();

                        // A fresh dictionary avoids duplicate-key failures when the sorted values
                        // are reinserted under keys 1..n.
                        TDataList.ContactOutputIndividualSched[this.m_DispContact + 1][strDay] = new Dictionary<int, string>();
                        for (int j = 0; j < aryListSched.Count; j++)
                        {
                            TDataList.ContactOutputIndividualSched[this.m_DispContact + 1][strDay].Add(j + 1, aryListSched[j]);
                        }
                    }
                }
            }
            catch (Exception Err)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, Err);

                throw;
            }
        }
        #endregion

        #region コンボボックスの作成（※固定値用）
        /// <summary>
        /// 固定値のコンボボックスを設定する
        /// </summary>
        /// <param name="intChgNo">接点番号（0始まり）</param>
        private void SetCmnCmbBox(int intChgNo)
        {
            try
            {
                // Contacts 0 and 1 get four lists, including the recovery and unlock-QR-code
                // choices, on literal column names. Every higher contact gets only the
                // option-relay and output-time lists, on column names built by SettingKeys.
                switch (intChgNo)
                {
                    case 0:
                        gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.ToiletRecovery,
                            "CU_CONTACT_OUTPUT_1_FLASHLIGHT_RECOVERY");
                        gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.EnableOrDisable,
                            "CU_CONTACT_OUTPUT_1_OPTIONRELAY");
                        gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.OutputTimeSelectVer3,
                            "CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL");
                        gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.OutputUnlockQrCode,
                            "CU_CONTACT_OUTPUT_1_UNLOCK_QR_CODE");
                        break;
                    case 1:
                        gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.ToiletRecovery,
                            "CU_CONTACT_OUTPUT_2_FLASHLIGHT_RECOVERY");
                        gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.EnableOrDisable,
                            "CU_CONTACT_OUTPUT_2_OPTIONRELAY");
                        gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.OutputTimeSelectVer3,
                            "CU_CONTACT_OUTPUT_2_OUTPUT_TIME_SEL");
                        gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.OutputUnlockQrCode,
                            "CU_CONTACT_OUTPUT_2_UNLOCK_QR_CODE");
                        break;
                    default:
                        // SettingKeys takes the 1-based contact number, so intChgNo 2 is passed as
                        // 3.
                        int num = intChgNo + 1;
                        gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.EnableOrDisable,
                            SettingKeys.ContactOutputContactNoToKeyNameOptionRelay(num));
                        gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.OutputTimeSelectVer3,
                            SettingKeys.ContactOutputContactNoToKeyNameOutputTimeSel(num));
                        break;
                }
            }
            catch (Exception)
            {
                // The catch only rethrows: errors reach the caller unchanged, and nothing is
                // reported through MessageError here.
                throw;
            }
        }
        #endregion

        #region データ範囲の設定
        /// <summary>
        /// 用途のデータ範囲を設定する
        /// </summary>
        /// <param name="intChgNo">接点番号（0始まり）</param>
        /// <param name="intRow">行番号</param>
        /// <param name="TDataList">端末データ</param>
        /// <param name="strKeyName">キー名</param>
        private void SetDataRange(int intChgNo, int intRow, TerminalDataList TDataList, string strKeyName)
        {
            try
            {
                // Contacts 0 to 9 map to the usage columns CU_CONTACT_OUTPUT_1_USAGE_VER3 through
                // CU_CONTACT_OUTPUT_10_USAGE_VER3. Any other intChgNo matches no case, and the
                // call does nothing.
                switch (intChgNo)
                {
                    case 0:
                        // When the terminal's AllSettingList has the usage key, row intRow gets
                        // its own combo list built from strKeyName and the contact. Otherwise the
                        // cell gets no list and is only coloured with m_ColorUnEditable.
                        if (TDataList.AllSettingList.Contains("CU_CONTACT_OUTPUT_1_USAGE_VER3"))
                            gdBase.SetCellDataMap(SSCommon.CreateContactOutputUseComboList(strKeyName, intChgNo), intRow,
                                "CU_CONTACT_OUTPUT_1_USAGE_VER3");
                        else
                            gdBase.GetCellRange(intRow, gdBase.Cols["CU_CONTACT_OUTPUT_1_USAGE_VER3"].Index).StyleNew.
                                BackColor = SSConst.m_ColorUnEditable;
                        break;
                    case 1:
                        if (TDataList.AllSettingList.Contains("CU_CONTACT_OUTPUT_2_USAGE_VER3"))
                            gdBase.SetCellDataMap(SSCommon.CreateContactOutputUseComboList(strKeyName, intChgNo), intRow,
                                "CU_CONTACT_OUTPUT_2_USAGE_VER3");
                        else
                            gdBase.GetCellRange(intRow, gdBase.Cols["CU_CONTACT_OUTPUT_2_USAGE_VER3"].Index).StyleNew.
                                BackColor = SSConst.m_ColorUnEditable;
                        break;
                    case 2:
                        if (TDataList.AllSettingList.Contains("CU_CONTACT_OUTPUT_3_USAGE_VER3"))
                            gdBase.SetCellDataMap(SSCommon.CreateContactOutputUseComboList(strKeyName, intChgNo), intRow,
                                "CU_CONTACT_OUTPUT_3_USAGE_VER3");
                        else
                            gdBase.GetCellRange(intRow, gdBase.Cols["CU_CONTACT_OUTPUT_3_USAGE_VER3"].Index).StyleNew.
                                BackColor = SSConst.m_ColorUnEditable;
                        break;
                    case 3:
                        if (TDataList.AllSettingList.Contains("CU_CONTACT_OUTPUT_4_USAGE_VER3"))
                            gdBase.SetCellDataMap(SSCommon.CreateContactOutputUseComboList(strKeyName, intChgNo), intRow,
                                "CU_CONTACT_OUTPUT_4_USAGE_VER3");
                        else
                            gdBase.GetCellRange(intRow, gdBase.Cols["CU_CONTACT_OUTPUT_4_USAGE_VER3"].Index).StyleNew.
                                BackColor = SSConst.m_ColorUnEditable;
                        break;
                    case 4:
                        if (TDataList.AllSettingList.Contains("CU_CONTACT_OUTPUT_5_USAGE_VER3"))
                            gdBase.SetCellDataMap(SSCommon.CreateContactOutputUseComboList(strKeyName, intChgNo), intRow,
                                "CU_CONTACT_OUTPUT_5_USAGE_VER3");
                        else
                            gdBase.GetCellRange(intRow, gdBase.Cols["CU_CONTACT_OUTPUT_5_USAGE_VER3"].Index).StyleNew.
                                BackColor = SSConst.m_ColorUnEditable;
                        break;
                    case 5:
                        if (TDataList.AllSettingList.Contains("CU_CONTACT_OUTPUT_6_USAGE_VER3"))
                            gdBase.SetCellDataMap(SSCommon.CreateContactOutputUseComboList(strKeyName, intChgNo), intRow,
                                "CU_CONTACT_OUTPUT_6_USAGE_VER3");
                        else
                            gdBase.GetCellRange(intRow, gdBase.Cols["CU_CONTACT_OUTPUT_6_USAGE_VER3"].Index).StyleNew.
                                BackColor = SSConst.m_ColorUnEditable;
                        break;
                    case 6:
                        if (TDataList.AllSettingList.Contains("CU_CONTACT_OUTPUT_7_USAGE_VER3"))
                            gdBase.SetCellDataMap(SSCommon.CreateContactOutputUseComboList(strKeyName, intChgNo), intRow,
                                "CU_CONTACT_OUTPUT_7_USAGE_VER3");
                        else
                            gdBase.GetCellRange(intRow, gdBase.Cols["CU_CONTACT_OUTPUT_7_USAGE_VER3"].Index).StyleNew.
                                BackColor = SSConst.m_ColorUnEditable;
                        break;
                    case 7:
                        if (TDataList.AllSettingList.Contains("CU_CONTACT_OUTPUT_8_USAGE_VER3"))
                            gdBase.SetCellDataMap(SSCommon.CreateContactOutputUseComboList(strKeyName, intChgNo), intRow,
                                "CU_CONTACT_OUTPUT_8_USAGE_VER3");
                        else
                            gdBase.GetCellRange(intRow, gdBase.Cols["CU_CONTACT_OUTPUT_8_USAGE_VER3"].Index).StyleNew.
                                BackColor = SSConst.m_ColorUnEditable;
                        break;
                    case 8:
                        if (TDataList.AllSettingList.Contains("CU_CONTACT_OUTPUT_9_USAGE_VER3"))
                            gdBase.SetCellDataMap(SSCommon.CreateContactOutputUseComboList(strKeyName, intChgNo), intRow,
                                "CU_CONTACT_OUTPUT_9_USAGE_VER3");
                        else
                            gdBase.GetCellRange(intRow, gdBase.Cols["CU_CONTACT_OUTPUT_9_USAGE_VER3"].Index).StyleNew.
                                BackColor = SSConst.m_ColorUnEditable;
                        break;
                    case 9:
                        if (TDataList.AllSettingList.Contains("CU_CONTACT_OUTPUT_10_USAGE_VER3"))
                            gdBase.SetCellDataMap(SSCommon.CreateContactOutputUseComboList(strKeyName, intChgNo), intRow,
                                "CU_CONTACT_OUTPUT_10_USAGE_VER3");
                        else
                            gdBase.GetCellRange(intRow, gdBase.Cols["CU_CONTACT_OUTPUT_10_USAGE_VER3"].Index).
                                StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        break;
                }
            }
            catch (Exception)
            {
                // Rethrows without reporting, like SetCmnCmbBox.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Pushes grid edits into the automatic-open and card relation tables. The two helpers only
        /// fill the old and new lists for each row; the tables are written by the OldNewUpdate
        /// calls after every row is handled, and those calls are skipped if any row throws.
        /// </summary>
        public void RelationUpdate( SQLiteConnection SqlConn )
        {
            // Contacts at or beyond the count Device.ContactOutputNum gives for the model string
            // passed here are skipped, and the method returns before reading the database.
            if ( this.m_DispContact >= Device.ContactOutputNum( "IXG-DM7" ) )
            {
                return;
            }

            // Every terminal is loaded once and then searched in memory for each row.
            List<M_TERM>                        terms = SqlConn.SelectFetchToNewInstances<M_TERM>();
            List<T_AUTOMATIC_OPEN_CONTACT_OUTPUT> newAutomaticOpens = new List<T_AUTOMATIC_OPEN_CONTACT_OUTPUT>();
            List<T_AUTOMATIC_OPEN_CONTACT_OUTPUT> oldAutomaticOpens = new List<T_AUTOMATIC_OPEN_CONTACT_OUTPUT>();
            List<T_CARD>                        newCards        = new List<T_CARD>();
            List<T_CARD>                        oldCards        = new List<T_CARD>();

            // Data rows start at index 5; earlier rows are never read here.
            for ( int row = 5; row < this.gdBase.Rows.Count; ++row )
            {
                // Only rows listed in m_aryEditRows that are also visible are processed; all
                // others add nothing.
                if ( !this.m_aryEditRows.Contains( row ) || !this.gdBase.Rows[ row ].Visible )
                {
                    continue;
                }

                // The BI_NODE_NO cell holds the terminal number, matched against
                // M_TERM.TERM_NO_CD; the first match is used.
                string              termNoCd = SSCommon.TryParseString( this.gdBase.GetData( row, "BI_NODE_NO" ) );
                M_TERM              term     = terms.FirstOrDefault( x => x.TERM_NO_CD == termNoCd );
                // A row whose terminal is not in M_TERM is logged and ends the whole method with
                // InvalidOperationException. This happens before either OldNewUpdate call, so
                // nothing gathered so far is applied here.
                if ( term == null )
                {
                    AppCommon.Logger.Error( $"TermNo[{termNoCd}]: NOT FOUND." );
                    throw new InvalidOperationException();
                }

                // Only terminals whose kind passes CanAutomaticOpenUnlockTerm take part; other
                // edited rows add nothing to the lists.
                if ( Device.CanAutomaticOpenUnlockTerm( (QuaviLin.IxgConsts.EDeviceKbn)term.TERM_KBN ) )
                {
                    List<DBTerminalData> contactOutputConfigs = null;
                    // contactOutputConfigs starts as null and is filled by reference with this
                    // terminal's contact-output usage settings. The same list is then handed to
                    // both helpers.
                    SSCommon.DBContactOuntputUsageRead( SqlConn, term.TERM_NO_CD, ref contactOutputConfigs );
                    // Both helpers add to the old and new lists passed by ref, so entries build up
                    // across every processed row.
                    this.AutomaticOpenRelationUpdate( SqlConn                     , 
                                                      term                        , 
                                                      contactOutputConfigs        , 
                                                      ref newAutomaticOpens       , 
                                                      ref oldAutomaticOpens       );
                    this.CardRelationUpdate( SqlConn                 , 
                                             term                    , 
                                             contactOutputConfigs    , 
                                             ref newCards            , 
                                             ref oldCards            );
                }
            }

            // Each table is updated once from the gathered lists, automatic-open rows before card
            // rows.
            SqlConn.OldNewUpdate( oldAutomaticOpens, newAutomaticOpens );
            SqlConn.OldNewUpdate( oldCards         , newCards         );
        }
        #endregion
    }
}
