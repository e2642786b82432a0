/*
 * Manages the contact-output schedule grid: it fills in relay options, marks alarm-call cells the
 * device cannot edit, redisplays a date's schedule, and checks and saves schedule times. Checking
 * and saving share the m_aryEditRows list. IsCheckSched clears the list and calls
 * ErrCheckScheduleContactOutput, which validates visible edited rows and adds them to the list.
 * SchedSave then writes only rows in that list, so the check must run first. IndividualSchedUpdate
 * copies stored individual-schedule times into one grid row. GetContactOutputNo_ColumnName turns
 * output-1 column names into the names for another output number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using QuaviLin.Commons;
using SupportTool.Forms;

namespace SupportTool.Displays
{
    public partial class ListContactOutput : ChildDisplay
    {
        /// <summary>
        /// Reads the cell at intRow/intCol. When its text is "1" nothing changes. Otherwise, and
        /// only for device type "IXW-MA", it sets the OPTIONRELAY column of the matching output (1
        /// to 10) on the same row to "2". For example, a "0" in CU_CONTACT_OUTPUT_3_USAGE_VER3
        /// writes "2" to CU_CONTACT_OUTPUT_3_OPTIONRELAY.
        /// </summary>
        public void ChgComboBoxRelaySetting(string strKeyName, int intRow, int intCol, string strColName)
        {
            try
            {
                switch (SSCommon.TryParseString(this.gdBase.GetData(intRow, intCol)))
                {
                    case "1":
                        break;
                    default:    // 1 以外（ 0 または未設定 ）
                        // The comparison is exact and case-sensitive, so every other device type
                        // leaves the row untouched.
                        if ("IXW-MA" == strKeyName )
                        {
                            // A column name outside the ten USAGE_VER3 cases matches no case and
                            // writes nothing.
                            switch (strColName)
                            {
                                case "CU_CONTACT_OUTPUT_1_USAGE_VER3":
                                    this.gdBase.SetData(intRow, "CU_CONTACT_OUTPUT_1_OPTIONRELAY", "2");
                                    break;
                                case "CU_CONTACT_OUTPUT_2_USAGE_VER3":
                                    this.gdBase.SetData(intRow, "CU_CONTACT_OUTPUT_2_OPTIONRELAY", "2");
                                    break;
                                case "CU_CONTACT_OUTPUT_3_USAGE_VER3":
                                    this.gdBase.SetData(intRow, "CU_CONTACT_OUTPUT_3_OPTIONRELAY", "2");
                                    break;
                                case "CU_CONTACT_OUTPUT_4_USAGE_VER3":
                                    this.gdBase.SetData(intRow, "CU_CONTACT_OUTPUT_4_OPTIONRELAY", "2");
                                    break;
                                case "CU_CONTACT_OUTPUT_5_USAGE_VER3":
                                    this.gdBase.SetData(intRow, "CU_CONTACT_OUTPUT_5_OPTIONRELAY", "2");
                                    break;
                                case "CU_CONTACT_OUTPUT_6_USAGE_VER3":
                                    this.gdBase.SetData(intRow, "CU_CONTACT_OUTPUT_6_OPTIONRELAY", "2");
                                    break;
                                case "CU_CONTACT_OUTPUT_7_USAGE_VER3":
                                    this.gdBase.SetData(intRow, "CU_CONTACT_OUTPUT_7_OPTIONRELAY", "2");
                                    break;
                                case "CU_CONTACT_OUTPUT_8_USAGE_VER3":
                                    this.gdBase.SetData(intRow, "CU_CONTACT_OUTPUT_8_OPTIONRELAY", "2");
                                    break;
                                case "CU_CONTACT_OUTPUT_9_USAGE_VER3":
                                    this.gdBase.SetData(intRow, "CU_CONTACT_OUTPUT_9_OPTIONRELAY", "2");
                                    break;
                                case "CU_CONTACT_OUTPUT_10_USAGE_VER3":
                                    this.gdBase.SetData(intRow, "CU_CONTACT_OUTPUT_10_OPTIONRELAY", "2");
                                    break;
                            };
                        }
                        break;
                };
            }
            catch (Exception exp)
            {
                // A bare throw rethrows the original exception with its stack trace, so the caller
                // handles the failure.
                throw;
            }
        }
        #region "接点出力 用切替"
        /// <summary>
        ///     アラーム時の呼出対象設定切替処理
        /// </summary>
        /// <param name="intRow">   対象行  </param>
        /// <param name="strKeyName">   対象機器種別</param>
        public void IxgAlertSelectionChange(int intRow, string strKeyName, int ContactOutputNo )
        {
            try
            {
                // Each capability check that returns false paints that call category's cells for
                // the chosen output with the uneditable color. Nothing here resets a color or
                // changes a cell value. Paging categories have only USUALLY and URGENT columns,
                // and the monitored category only USUALLY.
                if (!Device.CanEditContactOutput_AlermCallSend(strKeyName))  // アラーム時の呼出
                {
                    // Column names are written for output 1 and rewritten for ContactOutputNo.
                    // With ContactOutputNo 4 this cell is
                    // CU_CONTACT_OUTPUT_4_ALARM_CALLSEND_USUALLY.
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[GetContactOutputNo_ColumnName(ContactOutputNo, "CU_CONTACT_OUTPUT_1_ALARM_CALLSEND_USUALLY")].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[GetContactOutputNo_ColumnName(ContactOutputNo, "CU_CONTACT_OUTPUT_1_ALARM_CALLSEND_PRIORITY")].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[GetContactOutputNo_ColumnName(ContactOutputNo, "CU_CONTACT_OUTPUT_1_ALARM_CALLSEND_URGENT")].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                if (!Device.CanEditContactOutput_AlermCallRecieve(strKeyName)) // アラーム時の着信呼出
                {
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[GetContactOutputNo_ColumnName(ContactOutputNo, "CU_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_USUALLY")].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[GetContactOutputNo_ColumnName(ContactOutputNo, "CU_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_PRIORITY")].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[GetContactOutputNo_ColumnName(ContactOutputNo, "CU_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_URGENT")].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                if (!Device.CanEditContactOutput_AlermCalling(strKeyName))    // アラーム時の設置呼出
                {
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[GetContactOutputNo_ColumnName(ContactOutputNo, "CU_CONTACT_OUTPUT_1_ALARM_CALLING_USUALLY")].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[GetContactOutputNo_ColumnName(ContactOutputNo, "CU_CONTACT_OUTPUT_1_ALARM_CALLING_PRIORITY")].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[GetContactOutputNo_ColumnName(ContactOutputNo, "CU_CONTACT_OUTPUT_1_ALARM_CALLING_URGENT")].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                if (!Device.CanEditContactOutput_AlermPagingSend(strKeyName)) // アラーム時のページング呼出
                {
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[GetContactOutputNo_ColumnName(ContactOutputNo, "CU_CONTACT_OUTPUT_1_ALARM_PAGINGSEND_USUALLY")].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[GetContactOutputNo_ColumnName(ContactOutputNo, "CU_CONTACT_OUTPUT_1_ALARM_PAGINGSEND_URGENT")].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                if (!Device.CanEditContactOutput_AlermPagingRecieve(strKeyName))  // アラーム時の着信ページング呼出
                {
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[GetContactOutputNo_ColumnName(ContactOutputNo, "CU_CONTACT_OUTPUT_1_ALARM_PAGINGRECEIVE_USUALLY")].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[GetContactOutputNo_ColumnName(ContactOutputNo, "CU_CONTACT_OUTPUT_1_ALARM_PAGINGRECEIVE_URGENT")].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                if (!Device.CanEditContactOutput_AlermMonitored(strKeyName))  // アラーム時の監視カメラ
                {
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[GetContactOutputNo_ColumnName(ContactOutputNo, "CU_CONTACT_OUTPUT_1_ALARM_MONITORED_USUALLY")].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }


        /// <summary>
        /// Returns a name that does not start with the output-1 prefix unchanged. Otherwise it
        /// swaps that prefix for the prefix of the requested output number.
        /// </summary>
        private string GetContactOutputNo_ColumnName(int ContactOutputNo, string ColumnName )
        {
            string old_keyword = "CU_CONTACT_OUTPUT_1";
            string ret_str = ColumnName;
            if (ColumnName.StartsWith( old_keyword )) 
            {
                // The "1" in the prefix becomes the output number, and every copy of the prefix is
                // cut from the name to leave the suffix. For output 7,
                // "CU_CONTACT_OUTPUT_1_ALARM_CALLING_URGENT" gives "CU_CONTACT_OUTPUT_7" +
                // "_ALARM_CALLING_URGENT".
                ret_str = old_keyword.Replace("1", ContactOutputNo.ToString()) + ColumnName.Replace(old_keyword,"");
            }
            return ret_str;
        }
        #endregion "接点出力 用切替"

        #region "表示＆保存制御"
        /// <summary>
        ///     個別スケジュール表示処理
        /// </summary>
        /// <param name="SqlConn">  SQLite コネクタ   </param>
        public void NextSchedule(SQLiteConnection SqlConn, DateTime dtDate)
        {
            try
            {
                // The two messages are passed as the thread's start parameter to the message form,
                // which runs on its own thread while the grid is rebuilt.
                object[] aryMsg = { MessageCommon.MsgExec, MessageCommon.MsgExecIndividualSchedule };
                this.m_Thread = new System.Threading.Thread(SSCommon.MsgForm);
                this.m_Thread.Start(aryMsg);

                // Painting stays suspended during the redisplay. The finally block always resumes
                // it, even when the redisplay throws.
                this.gdBase.BeginUpdate();

                // The chosen date is stored in the shared calendar date before the grid is
                // redisplayed.
                SSCommon.g_dtCalendarDate = dtDate;
                this.RedisplayGrid(SqlConn, this.m_DispContact);

                // m_IndividualSchedule holds a column index per contact group. Setting LeftCol
                // scrolls the grid so the displayed group's individual-schedule columns start at
                // the left edge.
                this.gdBase.LeftCol = this.m_IndividualSchedule[this.m_DispContact];
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                this.gdBase.EndUpdate();
                // Invoke runs ThreadDialogEnd on the form's thread to close the progress message
                // started above, whether or not the redisplay succeeded.
                this.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), this.m_Thread);
            }
        }


        /// <summary>
        /// Returns false when any checked schedule slot is only partly filled. strMsg then holds
        /// the relation warning. The scan does not stop at the first error, so every bad slot on
        /// every row gets colored.
        /// </summary>
        public bool ErrCheckScheduleContactOutput(ref string strMsg)
        {
            bool isChk = true;
            try
            {
                Boolean IsChkOk;
                String NodeKeyName;
                string strColScH = string.Empty;
                string strColScM = string.Empty;
                string strColEdH = string.Empty;
                string strColEdM = string.Empty;
                // The scan starts at row 5, so the first five grid rows are never checked. Only
                // rows that are visible and flagged EDIT_ROW are examined.
                for (int i = 5; i < this.gdBase.Rows.Count; i++)
                {
                    if ((this.gdBase.Rows[i].Visible) && (SSCommon.TryParseBoolean(this.gdBase.GetData(i, "EDIT_ROW"))))
                    {
                        NodeKeyName = SSCommon.TryParseString(this.gdBase.GetData(i, "BI_NODE_NO"));
                        // IX もあるので判定処理は入れておく。
                        if (!SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[NodeKeyName]).Equals("IX"))
                        {
                            // Each group key maps to parallel lists of start-hour, start-minute,
                            // end-hour and end-minute column names. The same index ary selects one
                            // slot's four columns.
                            foreach (int intKey in m_dicMidListSchSH.Keys)
                            {
                                bool isChk_01 = false;
                                for (int ary = 0; ary < this.m_dicMidListSchSH[intKey].Count; ary++)
                                {
                                    IsChkOk = false;
                                    strColScH = SSCommon.TryParseString(this.gdBase.GetData(i, this.m_dicMidListSchSH[intKey][ary]));
                                    strColScM = SSCommon.TryParseString(this.gdBase.GetData(i, this.m_dicMidListSchSM[intKey][ary]));
                                    strColEdH = SSCommon.TryParseString(this.gdBase.GetData(i, this.m_dicMidListSchEH[intKey][ary]));
                                    strColEdM = SSCommon.TryParseString(this.gdBase.GetData(i, this.m_dicMidListSchEM[intKey][ary]));
                                    // A slot is valid when all four fields are filled or all four
                                    // are empty. Only presence is checked, not numeric range or
                                    // order. For example, start 08:00 with end hour 17 and no end
                                    // minute fails.
                                    if ((!string.IsNullOrEmpty(strColScH)) && (!string.IsNullOrEmpty(strColScM))
                                        && (!string.IsNullOrEmpty(strColEdH)) && (!string.IsNullOrEmpty(strColEdM)))
                                    {
                                        IsChkOk = true;
                                    }
                                    else if ((string.IsNullOrEmpty(strColScH)) && (string.IsNullOrEmpty(strColScM))
                                        && (string.IsNullOrEmpty(strColEdH)) && (string.IsNullOrEmpty(strColEdM)))
                                    {
                                        IsChkOk = true;
                                    }
                                    else
                                    {
                                        // isChk_01 is reset for each group. The grid therefore
                                        // scrolls to the first bad slot of each group, and a later
                                        // group or row with an error moves it again.
                                        if (!isChk_01)
                                        {
                                            this.gdBase.LeftCol = this.gdBase.Cols[this.m_dicMidListSchSH[intKey][ary]].Index;
                                            isChk_01 = true;
                                        }
                                    }
                                    if (IsChkOk.Equals(false))
                                    {
                                        // All four cells of the bad slot get the error color so
                                        // the user sees the whole slot.
                                        this.gdBase.GetCellRange(i, this.gdBase.Cols[this.m_dicMidListSchSH[intKey][ary]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                        this.gdBase.GetCellRange(i, this.gdBase.Cols[this.m_dicMidListSchSM[intKey][ary]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                        this.gdBase.GetCellRange(i, this.gdBase.Cols[this.m_dicMidListSchEH[intKey][ary]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                        this.gdBase.GetCellRange(i, this.gdBase.Cols[this.m_dicMidListSchEM[intKey][ary]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                        strMsg = MessageCommon.MsgWarListUpdate_Relation;
                                        isChk = false;
                                    }
                                    else
                                    {
                                        // In a valid slot, only cells still showing the error
                                        // color from an earlier check go back to the editing
                                        // color. Cells with any other color keep it.
                                        if (this.gdBase.GetCellRange(i, this.gdBase.Cols[this.m_dicMidListSchSH[intKey][ary]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                        {
                                            this.gdBase.GetCellRange(i, this.gdBase.Cols[this.m_dicMidListSchSH[intKey][ary]].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                        }
                                        if (this.gdBase.GetCellRange(i, this.gdBase.Cols[this.m_dicMidListSchSM[intKey][ary]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                        {
                                            this.gdBase.GetCellRange(i, this.gdBase.Cols[this.m_dicMidListSchSM[intKey][ary]].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                        }
                                        if (this.gdBase.GetCellRange(i, this.gdBase.Cols[this.m_dicMidListSchEH[intKey][ary]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                        {
                                            this.gdBase.GetCellRange(i, this.gdBase.Cols[this.m_dicMidListSchEH[intKey][ary]].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                        }
                                        if (this.gdBase.GetCellRange(i, this.gdBase.Cols[this.m_dicMidListSchEM[intKey][ary]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                        {
                                            this.gdBase.GetCellRange(i, this.gdBase.Cols[this.m_dicMidListSchEM[intKey][ary]].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                        }
                                    }
                                }
                            }
                            // Each visible, edited, non-IX row is recorded once, whether or not it
                            // passed, because SchedSave writes only rows listed here.
                            if (!this.m_aryEditRows.Contains(i))
                            {
                                this.m_aryEditRows.Add(i);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is reported through MessageError and then rethrown to the caller.
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
            return isChk;
        }
        /// <summary>
        ///     個別スケジュール更新処理
        /// </summary>
        /// <param name="strTermKey">  IXG  ノード番号</param>
        /// <param name="intRowCnt"> データ更新対象行</param>
        /// <param name="strKeyName_Date"> スケジュール日付</param>
        private void IndividualSchedUpdate(string strTermKey, int intRowCnt, string strKeyName_Date)
        {
            // Fills one grid row (intRowCnt) with the stored individual schedule of terminal
            // strTermKey for the date key strKeyName_Date. Slots with no stored entry keep their
            // current cell values.
            try
            {
                List<string> ScheduleTime = null;
                // This count is the length of the slot-number suffix cut from each start-hour
                // column name below.
                int intContactOutputNo = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                String strColKeyEnd;
                int intRow = 0;
                // IX もあるので判定処理は入れておく。
                if (SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[strTermKey]).Equals("IX"))
                {
                    // IX terminals leave the row unchanged.
                    return;
                }
                // スケジュールデータ取得及び格納 　    
                TerminalDataList TerminalData = new TerminalDataList();
                SSCommon.SettingDataInit(ref TerminalData);
                // The schedule data is read into a freshly initialised TerminalDataList, so no
                // values carry over from another terminal.
                SSCommon.IsScheduleDataReadContactOutput(strTermKey, ref TerminalData);
                foreach (int intKey in this.m_dicMidListSchSH.Keys)
                {
                    for (int i = 0; i < this.m_dicMidListSchSH[intKey].Count; i++)
                    {
                        // Only columns at or to the right of the group's individual-schedule start
                        // column take stored times.
                        if (this.gdBase.Cols[this.m_dicMidListSchSH[intKey][i]].Index >= this.m_IndividualSchedule[intKey])
                        {
                            // Remove keeps the last intContactOutputNo characters of the column
                            // name. That suffix is parsed as the slot number and stored in intRow,
                            // which here is a slot key, not a grid row.
                            strColKeyEnd = this.m_dicMidListSchSH[intKey][i].Remove(0, (this.m_dicMidListSchSH[intKey][i].Length - intContactOutputNo));
                            // Stored schedules are looked up with intKey+1, one above the grid's
                            // group key. The slot lookup and the assignment to intRow run only
                            // when the date key exists, because && stops early.
                            if ((TerminalData.ContactOutputIndividualSched[intKey+1].ContainsKey(strKeyName_Date))
                                && (TerminalData.ContactOutputIndividualSched[intKey+1][strKeyName_Date].ContainsKey(intRow = SSCommon.TryParseInt32(strColKeyEnd))))
                            {
                                // The stored entry is split into at least a start and an end item.
                                // Each item is then split on ":" into hour and minute, so items
                                // "08:30" and "17:00" fill 08, 30, 17 and 00.
                                List<string> SchTmpList = SSCommon.SubStringData(TerminalData.ContactOutputIndividualSched[intKey+1][strKeyName_Date][intRow]);
                                ScheduleTime = SSCommon.SubStringData(SSCommon.GetArrayItem(SchTmpList, 0), ":");
                                this.gdBase.SetData(intRowCnt, this.m_dicMidListSchSH[intKey][i], SSCommon.GetArrayItem(ScheduleTime, 0));
                                this.gdBase.SetData(intRowCnt, this.m_dicMidListSchSM[intKey][i], SSCommon.GetArrayItem(ScheduleTime, 1));
                                ScheduleTime = SSCommon.SubStringData(SSCommon.GetArrayItem(SchTmpList, 1), ":");
                                this.gdBase.SetData(intRowCnt, this.m_dicMidListSchEH[intKey][i], SSCommon.GetArrayItem(ScheduleTime, 0));
                                this.gdBase.SetData(intRowCnt, this.m_dicMidListSchEM[intKey][i], SSCommon.GetArrayItem(ScheduleTime, 1));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Unlike the public methods, this one only writes the exception to the log before
                // rethrowing.
                SSCommon.WriteLog("Exception::ListContactOutput::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + e);
                throw;
            }
        }
        /// <summary>
        ///     スケジュール登録可能性チェック
        /// </summary>
        public bool IsCheckSched(ref string strMsg)
        {
            bool isChk = true;
            try
            {
                // The list is emptied first so that only rows found by this check can be saved.
                this.m_aryEditRows.Clear();

                isChk = ErrCheckScheduleContactOutput(ref strMsg);
                if (!isChk)
                {
                    // After a failed check the list is emptied again, so SchedSave writes nothing
                    // until a check passes.
                    this.m_aryEditRows.Clear();
                    return isChk;
                }
            }
            catch (Exception e)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
            return isChk;
        }

        /// <summary>
        ///     個別スケジュール書き込み
        /// </summary>
        /// <param name="SqlConn">  SQLite コネクタ   </param>
        public void SchedSave(SQLiteConnection SqlConn)
        {
            try
            {
                // TD is reused across rows and reset with SettingDataInit for each saved row.
                String SchKey = string.Empty;
                TerminalDataList TD = new TerminalDataList();
                // Rows follow the same rule as the check: from index 5, visible, and present in
                // m_aryEditRows.
                for (int r = 5; r < this.gdBase.Rows.Count; r++)
                {
                    if ((this.gdBase.Rows[r].Visible) && (m_aryEditRows.Contains(r)))
                    {
                        SchKey = SSCommon.TryParseString(this.gdBase.GetData(r, "BI_NODE_NO"));
                        // IX もあるので判定処理は入れておく。
                        if (SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[SchKey]) == "IX") continue;

                        SSCommon.SettingDataInit(ref TD);
                        // The terminal's existing data is read from SQLite into TD.
                        // WeeklySchedSave and IndividualSchedSave then fill TD's schedules from
                        // grid row r, and only then is it written.
                        SSCommon.IsDBDataMinimumRead(SqlConn, SchKey, ref TD, "CU_CONTACT_OUTPUT_1_NAME", false, null);

                        // スケジュール登録処理
                        this.WeeklySchedSave(ref TD, r);
                        this.IndividualSchedSave(ref TD, r);

                        // A failed write is only logged, and the loop goes on with the remaining
                        // rows.
                        if (!SSCommon.WriteScheduleDataContactOutput(SchKey, TD))
                        {
                            SSCommon.WriteLog("Error::ListContactOutput::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::strTermKey=[" + SchKey + "] Not-SaveFile");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are shown through MessageError and then rethrown, so later rows are
                // not saved after one throws.
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                throw;
            }

        }
        #endregion
    }
}
