/*
 * Saves the schedule-transfer grid into each terminal's setting data and into the weekly and
 * per-date room transfer tables. IsSaveSched checks the input first. Then, for every visible row
 * flagged as edited, it loads that terminal's settings, lets WeeklySchedSave and then
 * IndividualSchedSave rewrite the weekly dictionaries and the calendar date's dictionary from the
 * row's cells, and writes the result back. Schedule entries are "&&&"-separated strings; when a
 * mobile-call or re-call building is set, a space and room IDs are appended, and after sorting and
 * renumbering from 1 that room part is cut off and turned into T_WEEKLY_TRANSFER or
 * T_INDIVIDUAL_TRANSFER rows. The cached _oldWeeklyTransList and _oldIndividualTransList must hold
 * the rows stored before the save, since the lookups rely on them, and both are reloaded after the
 * commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;
using DravoDex.Net.System.Data.Common;

using QuaviLin;
using QuaviLin.Entities;
using QuaviLin.Entities.Setting;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SupportTool.Displays
{
    // Inherits from the ChildDisplay class
    public partial class ListScheduleTransfer : Forms.ChildDisplay
    {
        /// <summary>
        /// スケジュール転送の保存。入力チェックの後、編集行の端末ごとにスケジュールをDBと設定ファイルに書き、
        /// 移動・再呼出し先の部屋を端末（個別は表示中の日付）ごとにT_WEEKLY_TRANSFER/T_INDIVIDUAL_TRANSFERへ置き換える
        /// </summary>
        public bool IsSaveSched(System.Data.SQLite.SQLiteConnection SqlConn, out string strMsg)
        {
            // Starts empty so a successful save returns no message; if the input check fails, its
            // message is kept and nothing is written.
            strMsg = string.Empty;
            if (!ErrCheckScheduleTransfer(SqlConn, ref strMsg)) { return false; }

            // Date key built as year, zero-filled month and zero-filled day joined by "/" (month
            // 3, day 5 give "/03/05" after the year); it has to match the key IndividualSchedSave
            // builds so the old individual rows filtered below belong to the same day.
            string strDate = SSCommon.g_dtCalendarDate.Year + "/" + SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Month, 2) + "/" + SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Day, 2);
            // All terminals are read once; First in the row loop throws if a row's node number has
            // no matching M_TERM.
            List<M_TERM> terms = SqlConn.SelectFetchToNewInstances<M_TERM>();
            // Collects only terminals whose setting data was written, and only their old rows are
            // handed to the database update.
            List<long> savedTermIds = new List<long>();
            List<T_WEEKLY_TRANSFER> updWeeklyTransList = new List<T_WEEKLY_TRANSFER>();
            List<T_WEEKLY_TRANSFER> delDayList = new List<T_WEEKLY_TRANSFER>();
            List<T_INDIVIDUAL_TRANSFER> updIndividualTransList = new List<T_INDIVIDUAL_TRANSFER>();
            List<T_INDIVIDUAL_TRANSFER> delDateList = new List<T_INDIVIDUAL_TRANSFER>();
            // Rows before ROWS_FIXED are skipped, and hidden rows or rows without the EDIT_ROW
            // flag leave both the settings and the database untouched.
            for (int iRow = ROWS_FIXED; iRow < gdBase.Rows.Count; iRow++)
            {
                if (!gdBase.Rows[iRow].Visible || !SSCommon.TryParseBoolean(gdBase.GetData(iRow, "EDIT_ROW"))) { continue; }

                string strNo = SSCommon.TryParseString(gdBase.GetData(iRow, "BI_NODE_NO"));
                M_TERM term = terms.First(x => x.TERM_NO_CD == strNo);
                TerminalDataList TDataList = null;
                // A fresh TerminalDataList is filled from the database, including the call-report
                // transfer value and the current schedule data, so the save methods change only
                // what the grid affects; the weekly pass runs before the individual pass on the
                // same object.
                SSCommon.SettingDataInit(ref TDataList);
                SSCommon.IsDBDataMinimumRead(SqlConn, strNo, ref TDataList, "TS_CALL_REPORT_TRANSFER");
                SSCommon.IsScheduleDataReadTrandfer(SqlConn, strNo, ref TDataList);
                WeeklySchedSave(ref TDataList, iRow, term, ref updWeeklyTransList, ref delDayList);
                IndividualSchedSave(ref TDataList, iRow, term, ref updIndividualTransList, ref delDateList);
                // On a failed write the method returns before the transaction, so settings already
                // written for earlier rows stay written while none of the collected room rows
                // reach the database.
                if (!SSCommon.WriteScheduleDataTransfer(SqlConn, strNo, TDataList))
                {
                    strMsg = MessageCommon.MsgErrWriteSettingFile;
                    return false;
                }
                savedTermIds.Add(term.TERM_ID);
            }

            // Both tables are updated in one transaction: weekly old rows are limited to the saved
            // terminals, individual old rows also to the displayed date so other dates are not
            // passed in, and each set is given together with the rows collected for the new state.
            SQLCommon.Transaction(SqlConn, (conn, trans) =>
            {
                conn.OldNewUpdate(_oldWeeklyTransList.Where(x => savedTermIds.Contains(x.TERM_ID)), updWeeklyTransList);
                conn.OldNewUpdate(_oldIndividualTransList.Where(x => savedTermIds.Contains(x.TERM_ID) && x.DATE_TEXT == strDate), updIndividualTransList);
                trans.Commit();
            });
            // Caches are reloaded after the commit so later saves and the GetOld lookups compare
            // against what is now stored.
            _oldWeeklyTransList = SqlConn.SelectFetchToNewInstances<T_WEEKLY_TRANSFER>();
            _oldIndividualTransList = SqlConn.SelectFetchToNewInstances<T_INDIVIDUAL_TRANSFER>();
            return true;
        }

        /// <summary>
        /// 曜日別スケジュール保存
        /// </summary>
        /// <param name="TDataList"></param>
        /// <param name="iRow"></param>
        /// <param name="term"></param>
        /// <param name="updWeeklyTransList"></param>
        /// <param name="delDayList"></param>
        public void WeeklySchedSave(ref ConfigFiles.TerminalDataList TDataList, int iRow, M_TERM term, ref List<T_WEEKLY_TRANSFER> updWeeklyTransList, ref List<T_WEEKLY_TRANSFER> delDayList)
        {
            try
            {
                string strDeviceNo = string.Empty;
                string strDeviceType = string.Empty;
                string strDeviceTable = string.Empty;
                string strTransInput = string.Empty;
                string strMobileTouNo = string.Empty;
                string strMobileRoomNo = string.Empty;
                string strReTransInput = string.Empty;
                string strReTouNo = string.Empty;
                string strReRoomNo = string.Empty;
                string strSH = string.Empty;
                string strSM = string.Empty;
                string strEH = string.Empty;
                string strEM = string.Empty;
                string strWork = string.Empty;
                int intPos = 0;
                // Count of trailing characters in a column name that hold the range position; the
                // position is cut from the end of the name below.
                int intMax = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                string strFuncArray = string.Empty;
                int intWeek = -1;
                List<string> aryPas = null;
                List<string> aryPasRSlt = new List<string>();
                string strUnit = string.Empty;

                // 機器番号を取得
                strDeviceNo = SSCommon.TryParseString(gdBase.GetData(iRow, "BI_NODE_NO"));

                // JSONファイルから機器情報を設定
                strDeviceType = MainDataList.TerminalBaseList[strDeviceNo].TerminalData["BI_DEVICE_TYPE"];
                // Looking up the device type and its key name throws if the node number or type is
                // missing from MainDataList.
                strDeviceTable = MainDataList.DeviceTypes[strDeviceType].KeyName;

                int idx = 0;

                // 通話録画転送先 端末のNodeNoを取得
                strFuncArray = SSCommon.TryParseString(gdBase.GetData(iRow, "TS_CALL_REPORT_TRANSFER"));
                // The call-report transfer cell is copied into the settings for every device type,
                // before any schedule handling.
                SSCommon.TDataListWrite(ref TDataList, "TS_CALL_REPORT_TRANSFER", strFuncArray);

                // m_aryMidListSchNode holds destination columns in groups of ten, one group per
                // schedule range; idx = iCount / 10 selects the same range in the time, mobile and
                // re-call column lists, e.g. iCount 20 gives idx 2.
                for (int iCount = 0; iCount < m_aryMidListSchNode.Count; iCount += 10)
                {
                    // 個別スケジュール状態の設定処理以降場合、処理終了
                    if (this.gdBase.Cols[m_aryMidListSchNode[iCount]].Index >= m_IndividualSchedule) { break; }

                    // intWeek is the day index taken from the column name after the
                    // "TS_WEEKLY_SCHED_TRANSFER_" prefix; intPos is the range position parsed from
                    // the last intMax characters of the name.
                    intWeek = SSCommon.GetWeekIndex(m_aryMidListSchNode[iCount], "TS_WEEKLY_SCHED_TRANSFER_");
                    strUnit = m_aryMidListSchNode[iCount].Remove(0, m_aryMidListSchNode[iCount].Length - intMax);
                    intPos = SSCommon.TryParseInt32(strUnit);
                    idx = iCount / 10;

                    // Devices that can show several transfer targets keep times, ten destinations,
                    // a re-call node and room IDs per range; other devices keep one time slot and
                    // a separate destination setting.
                    if (QuaviLin.Commons.Device.CanMultipleTransferTargetsToDisplay(strDeviceTable))
                    {
                        // スケジュール呼び出し情報を取得
                        List<string> aryMidList = new List<string>();

                        // スケジュール呼び出し情報の全セルを取得
                        for (int iCnt = 0; iCnt < 10; iCnt++)
                        {
                            // Blank destination cells are dropped, so kept values move forward in
                            // order; e.g. cells "", "A", "", "B" give A, B.
                            strTransInput = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchNode[iCount + iCnt]));
                            if (!string.IsNullOrEmpty(strTransInput))
                            {
                                aryMidList.Add(strTransInput);
                            }
                        }
                        // スケジュール再呼び出し情報を取得
                        strMobileTouNo = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchMobileTouNo[idx]));
                        strMobileRoomNo = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchMobileRoomNo[idx]));
                        strReTransInput = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchReNode[idx]));
                        strReTouNo = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchReTouNo[idx]));
                        strReRoomNo = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchReRoomNo[idx]));
                        // Nothing entered for this range: if the settings hold no entry at this
                        // position, there is nothing to clear and the range is skipped.
                        if (!aryMidList.Any() && string.IsNullOrEmpty(strReTransInput) && string.IsNullOrEmpty(strMobileTouNo) && string.IsNullOrEmpty(strReTouNo))
                        {
                            // 全ての情報がない場合
                            if (!TDataList.TransferWeeklySched[intWeek].ContainsKey(intPos)) { continue; }

                            // Fields 2 to 12 of the stored entry are checked; if all are empty and
                            // no cached room row exists for this terminal, day and position, the
                            // range is skipped as well.
                            aryPas = SSCommon.SubStringData(TDataList.TransferWeeklySched[intWeek][intPos]);
                            aryPasRSlt.Clear();

                            for (int i = 2; i <= 12; i++)
                            {
                                strUnit = SSCommon.GetArrayItem(aryPas, i, false);
                                if (!string.IsNullOrEmpty(strUnit)) { aryPasRSlt.Add(strUnit); }
                            }

                            // リスト0件の場合
                            if (!aryPasRSlt.Any())
                            {
                                // 画面上削除対象で、DBに登録されていない場合は何もしない
                                if (!_oldWeeklyTransList.Any(x => x.TERM_ID == term.TERM_ID && x.DAY_KBN == intWeek && x.RANGE_KBN == intPos)) continue;
                            }

                            // An empty entry is removed below, and any cached room rows for this
                            // range are queued in delDayList.
                            strWork = string.Empty;
                        }
                        else
                        {
                            // 一つでも値が入っていればupdateする
                            // 行ごと取ってくるので、全ての情報が入っているか確認する
                            if (!aryMidList.Any()) { strTransInput = string.Empty; }
                            else { strTransInput = aryMidList[0]; }
                            for (int i = 1; i < 10; i++)
                            {
                                strTransInput += "&&&" + SSCommon.GetArrayItem(aryMidList, i, false);
                            }

                            strSH = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchSH[idx]));
                            strSM = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchSM[idx]));
                            strEH = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchEH[idx]));
                            strEM = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchEM[idx]));
                            // Entry layout: start hour:minute, end hour:minute, ten destinations
                            // and the re-call node, all joined by "&&&".
                            strWork = strSH + ":" + strSM + "&&&" + strEH + ":" + strEM + "&&&" + strTransInput + "&&&" + strReTransInput;
                        }
                    }
                    else
                    {
                        //  1項目しかない
                        if (intPos > 1)
                        {
                            continue;
                        }

                        // 転送先 端末のNodeNoを取得
                        SSCommon.TDataListWrite(ref TDataList, "TS_SCHEDULE_TRANSFER_DST_NODE_NO",
                                SSCommon.TryParseString(gdBase.GetData(iRow, 11))
                           );

                        intPos = 0;

                        strSH = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchSH[idx]));
                        strSM = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchSM[idx]));
                        strEH = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchEH[idx]));
                        strEM = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchEM[idx]));
                        // A blank start hour leaves an empty entry, which for these devices is
                        // stored rather than removed.
                        if (!string.IsNullOrEmpty(strSH))
                        {
                            strWork = strSH + ":" + strSM + "&&&" + strEH + ":" + strEM;
                        }
                        else
                        {
                            strWork = string.Empty;
                        }
                    }

                    // A space and the two room IDs joined by "&&&" are appended; the space marks
                    // where the room part begins, and GetRoomId gives an empty ID for a blank
                    // building, e.g. mobile room ID 12 and no re-call building give "... 12&&&".
                    if (!string.IsNullOrEmpty(strMobileTouNo) || !string.IsNullOrEmpty(strReTouNo))
                    {
                        strWork += " ";
                        strWork = strWork + GetRoomId(strMobileTouNo, strMobileRoomNo) + "&&&";
                        strWork = strWork + GetRoomId(strReTouNo, strReRoomNo);
                    }

                    // 曜日_BLOCK_POSITION登録                    
                    if (TDataList.TransferWeeklySched[intWeek].ContainsKey(intPos))
                    {
                        // Only multi-target devices drop an emptied entry; single-target ones
                        // overwrite it with the empty text.
                        if (QuaviLin.Commons.Device.CanMultipleTransferTargetsToDisplay(strDeviceTable) && string.IsNullOrEmpty(strWork))
                        {
                            TDataList.TransferWeeklySched[intWeek].Remove(intPos);
                        }
                        else
                        {
                            TDataList.TransferWeeklySched[intWeek][intPos] = strWork;
                        }

                        // 画面上削除対象で、DBに登録されていた場合はリストを作成する
                        if (string.IsNullOrEmpty(strMobileTouNo) && _oldWeeklyTransList.Any(x => x.TERM_ID == term.TERM_ID && x.DAY_KBN == intWeek && x.RANGE_KBN == intPos && x.TRANSFER_KBN == 1))
                        {
                            // A cached kind 1 row, which pairs with the mobile building, is queued
                            // in delDayList when that building is now blank; the kind 2 row,
                            // paired with the re-call building, is handled the same way below.
                            QuaviLin.Entities.Setting.T_WEEKLY_TRANSFER oldData = GetOldWeeklyTransData(term, intWeek, intPos, 1);
                            delDayList.Add(oldData);
                        }
                        if (string.IsNullOrEmpty(strReTouNo) && _oldWeeklyTransList.Any(x => x.TERM_ID == term.TERM_ID && x.DAY_KBN == intWeek && x.RANGE_KBN == intPos && x.TRANSFER_KBN == 2))
                        {
                            QuaviLin.Entities.Setting.T_WEEKLY_TRANSFER oldData = GetOldWeeklyTransData(term, intWeek, intPos, 2);
                            delDayList.Add(oldData);
                        }
                    }
                    else
                    {
                        // A position not yet in the settings is added even when its text is empty.
                        TDataList.TransferWeeklySched[intWeek].Add(intPos, strWork);
                    }
                }

                // RoomID情報追記
                Dictionary<int, Dictionary<int, string>> newWeeklySched = DravoDex.Net.System.ObjectExtensions.DeepClone(TDataList.TransferWeeklySched);    //参照先が別になるように、Deepclone
                // Keys come from the clone so entries of the live dictionary can be reassigned
                // without enumerating the collection being changed.
                for (int iCountDay = 0; iCountDay < newWeeklySched.Count; iCountDay++)
                {
                    if (0 < newWeeklySched.Count)   // 件数チェック
                    {
                        foreach (int num in newWeeklySched[iCountDay].Keys)
                        {
                            // For days switched off in TransWeekly or positions outside
                            // TransWeeklyStart to TransWeeklyEnd, room IDs from the cached rows
                            // are appended in the same form, so the split after sorting turns them
                            // back into rows; e.g. only a kind 2 row with room 7 gives " &&&7&&&".
                            if (!MainDataList.SchedData.TransWeekly[iCountDay] || num < MainDataList.SchedData.TransWeeklyStart || num > MainDataList.SchedData.TransWeeklyEnd)
                            {
                                string strBfion = TDataList.TransferWeeklySched[iCountDay][num];
                                QuaviLin.Entities.Setting.T_WEEKLY_TRANSFER transWeekly1 = GetOldWeeklyTransData(term, iCountDay, num, 1);
                                QuaviLin.Entities.Setting.T_WEEKLY_TRANSFER transWeekly2 = GetOldWeeklyTransData(term, iCountDay, num, 2);
                                if (transWeekly1 != null || transWeekly2 != null)
                                {
                                    strBfion += " ";
                                    strBfion = transWeekly1 != null
                                                ? strBfion + transWeekly1.ROOM_ID.ToString() + "&&&"
                                                : strBfion + "&&&";
                                    strBfion = transWeekly2 != null
                                                ? strBfion + transWeekly2.ROOM_ID.ToString() + "&&&"
                                                : strBfion;
                                }
                                TDataList.TransferWeeklySched[iCountDay][num] = strBfion;
                            }
                        }
                    }
                }

                // 転送先ごとにソート
                List<string> lstBfseq = new List<string>();
                // Each day's entries are sorted as text, so they order by their leading start
                // time, and renumbered from 1; e.g. position 3 "09:00..." and position 1
                // "13:00..." become 1 and 2.
                for (int iCountDay = 0; iCountDay < TDataList.TransferWeeklySched.Count; iCountDay++)
                {
                    if (0 < TDataList.TransferWeeklySched[iCountDay].Count)
                    {
                        lstBfseq.Clear();
                        foreach (int num in TDataList.TransferWeeklySched[iCountDay].Keys)
                        {
                            lstBfseq.Add(TDataList.TransferWeeklySched[iCountDay][num]);
                        }
                        lstBfseq.Sort();

                        TDataList.TransferWeeklySched[iCountDay] = new Dictionary<int, string>();
                        for (int i = 0; i < lstBfseq.Count; i++)
                        {
                            // The room part becomes rows at the new position i + 1 and is then cut
                            // off, so the settings store only the schedule text and the rows match
                            // the renumbered keys.
                            if (lstBfseq[i].Contains(" "))
                            {
                                // スケジュール再呼出しデータを取得
                                WeeklySchedMobileCallAndSelectRoomData(term, iCountDay, i, lstBfseq[i], ref updWeeklyTransList);
                                lstBfseq[i] = lstBfseq[i].Substring(0, lstBfseq[i].IndexOf(" "));
                            }

                            TDataList.TransferWeeklySched[iCountDay].Add(i + 1, lstBfseq[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported and rethrown, so IsSaveSched never reaches its
                // transaction.
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 曜日別スケジュールMobileCallAndSelectRoomデータ選択確認
        /// </summary>
        /// <param name="term"></param>
        /// <param name="iWeek"></param>
        /// <param name="iCount"></param>
        /// <param name="aryWorkData"></param>
        /// <param name="updWeeklyTransList"></param>
        private void WeeklySchedMobileCallAndSelectRoomData(M_TERM term, int iWeek, int iCount, string aryWorkData, ref List<T_WEEKLY_TRANSFER> updWeeklyTransList)
        {
            try
            {
                // Text after the first space is trimmed and parsed by MobileCallAndSelectRoom; a
                // Transfer value becomes a kind 1 row and a ReTransfer value a kind 2 row, both at
                // position iCount + 1 to match the renumbered key.
                MobileCallAndSelectRoom MobileCallAndSelectRoomInp = new MobileCallAndSelectRoom(aryWorkData.Substring(aryWorkData.IndexOf(" "), aryWorkData.Length - aryWorkData.IndexOf(" ")).Trim());

                if (!string.IsNullOrEmpty(MobileCallAndSelectRoomInp.Transfer))
                {
                    QuaviLin.Entities.Setting.T_WEEKLY_TRANSFER addData = new QuaviLin.Entities.Setting.T_WEEKLY_TRANSFER
                    {
                        TERM_ID = term.TERM_ID,
                        DAY_KBN = iWeek,
                        RANGE_KBN = iCount + 1,
                        TRANSFER_KBN = 1,
                        ROOM_ID = long.Parse(MobileCallAndSelectRoomInp.Transfer)
                    };
                    updWeeklyTransList.Add(addData);
                }
                if (!string.IsNullOrEmpty(MobileCallAndSelectRoomInp.ReTransfer))
                {
                    QuaviLin.Entities.Setting.T_WEEKLY_TRANSFER addData = new QuaviLin.Entities.Setting.T_WEEKLY_TRANSFER
                    {
                        TERM_ID = term.TERM_ID,
                        DAY_KBN = iWeek,
                        RANGE_KBN = iCount + 1,
                        TRANSFER_KBN = 2,
                        ROOM_ID = long.Parse(MobileCallAndSelectRoomInp.ReTransfer)
                    };
                    updWeeklyTransList.Add(addData);
                }
            }
            catch (Exception ex)
            {
                // Failures such as a non-numeric room ID in long.Parse are logged and rethrown to
                // WeeklySchedSave.
                SSCommon.WriteLog("Exception::ListScheduleTransfer::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// 個別スケジュール保存
        /// </summary>
        /// <param name="TDataList"></param>
        /// <param name="iRow"></param>
        /// <param name="term"></param>
        /// <param name="updIndividualTransList"></param>
        /// <param name="delDateList"></param>
        public void IndividualSchedSave(ref ConfigFiles.TerminalDataList TDataList, int iRow, M_TERM term, ref List<T_INDIVIDUAL_TRANSFER> updIndividualTransList, ref List<T_INDIVIDUAL_TRANSFER> delDateList)
        {
            try
            {
                string strDeviceNo = string.Empty;
                string strKeyName_Date = string.Empty;
                string strTransInput = string.Empty;
                string strMobileTouNo = string.Empty;
                string strMobileRoomNo = string.Empty;
                string strReTransInput = string.Empty;
                string strReTouNo = string.Empty;
                string strReRoomNo = string.Empty;
                string strSH = string.Empty;
                string strSM = string.Empty;
                string strEH = string.Empty;
                string strEM = string.Empty;
                string strDeviceType = string.Empty;
                string strWork = string.Empty;
                // Same trailing-digit count as in the weekly pass, used to cut the range position
                // from a column name.
                int intMax = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                string strUnit = string.Empty;
                int intPos = 0;

                // カレンダーの日付をキーにする
                strKeyName_Date = SSCommon.g_dtCalendarDate.Year + "/"
                    + SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Month, 2) + "/"
                    + SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Day, 2);

                // JSONファイルから機器情報を設定
                strDeviceNo = SSCommon.TryParseString(gdBase.GetData(iRow, "BI_NODE_NO"));
                // Throws if the node number or device type is missing from MainDataList.
                strDeviceType = MainDataList.TerminalBaseList[strDeviceNo].TerminalData["BI_DEVICE_TYPE"];

                // 個別スケジュール転送に対応していない機器は処理しない
                if (!QuaviLin.Commons.Device.CanIndividualScheduledTransfer(MainDataList.DeviceTypes[strDeviceType].KeyName)) { return; }

                // A dictionary for the displayed date is created when missing, so the lookups
                // below always find the date key.
                if (!TDataList.TransferIndividualSched.ContainsKey(strKeyName_Date))
                {
                    TDataList.TransferIndividualSched.Add(strKeyName_Date, new Dictionary<int, string>());
                }

                int idx = 0;

                // Unlike the weekly pass, the loop runs over all groups and skips those before
                // m_IndividualSchedule instead of stopping; idx = iCount / 10 selects the matching
                // time, mobile and re-call columns.
                for (int iCount = 0; iCount < m_aryMidListSchNode.Count; iCount += 10)
                {
                    // 個別スケジュールの列のみ処理
                    if (this.gdBase.Cols[m_aryMidListSchNode[iCount]].Index >= m_IndividualSchedule)
                    {
                        strUnit = m_aryMidListSchNode[iCount].Remove(0, m_aryMidListSchNode[iCount].Length - intMax);
                        intPos = SSCommon.TryParseInt32(strUnit);
                        idx = iCount / 10;

                        // スケジュール呼び出し情報の全セルを取得
                        List<string> aryMidList = new List<string>();
                        for (int iCnt = 0; iCnt < 10; iCnt++)
                        {
                            strTransInput = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchNode[iCount + iCnt]));
                            if (!string.IsNullOrEmpty(strTransInput))
                            {
                                aryMidList.Add(strTransInput);
                            }
                        }
                        // スケジュール再呼び出し情報を取得
                        strMobileTouNo = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchMobileTouNo[idx]));
                        strMobileRoomNo = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchMobileRoomNo[idx]));
                        strReTransInput = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchReNode[idx]));
                        strReTouNo = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchReTouNo[idx]));
                        strReRoomNo = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchReRoomNo[idx]));
                        // Nothing entered: the range is skipped if the date has no entry at this
                        // position; there is no extra database check here, unlike the weekly pass.
                        if (!aryMidList.Any() && string.IsNullOrEmpty(strReTransInput) && string.IsNullOrEmpty(strMobileTouNo) && string.IsNullOrEmpty(strReTouNo))
                        {
                            // 全ての情報がない場合
                            if (!TDataList.TransferIndividualSched[strKeyName_Date].ContainsKey(intPos)) { continue; }

                            // An empty entry is removed below, and cached room rows for this date
                            // and position are queued in delDateList.
                            strWork = string.Empty;
                        }
                        else
                        {
                            // 一つでも値が入っていればupdateする
                            if (!aryMidList.Any()) { strTransInput = string.Empty; }
                            else { strTransInput = aryMidList[0]; }
                            // Ten destination fields with nine "&&&" separators, laid out as in
                            // the weekly entry: start, end, destinations, re-call node.
                            for (int i = 1; i < 10; i++)
                            {
                                strTransInput += "&&&" + SSCommon.GetArrayItem(aryMidList, i, false);
                            }

                            strReTransInput = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchReNode[idx])); // 再呼出し転送先の機器番号
                            strSH = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchSH[idx]));
                            strSM = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchSM[idx]));
                            strEH = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchEH[idx]));
                            strEM = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchEM[idx]));
                            strWork = strSH + ":" + strSM + "&&&" + strEH + ":" + strEM + "&&&" + strTransInput + "&&&" + strReTransInput;
                        }

                        // Room part is a space, the mobile room ID, "&&&", the re-call room ID and
                        // "&&&"; unlike the weekly form it ends with a separator.
                        if (!string.IsNullOrEmpty(strMobileTouNo) || !string.IsNullOrEmpty(strReTouNo))
                        {
                            strWork += " ";
                            strWork = strWork + GetRoomId(strMobileTouNo, strMobileRoomNo) + "&&&";
                            strWork = strWork + GetRoomId(strReTouNo, strReRoomNo) + "&&&";
                        }

                        // 日付_BLOCK_POSITION登録
                        if (TDataList.TransferIndividualSched[strKeyName_Date].ContainsKey(intPos))
                        {
                            // Empty entries are removed for every device that reaches this point.
                            if (string.IsNullOrEmpty(strWork))
                            {
                                TDataList.TransferIndividualSched[strKeyName_Date].Remove(intPos);
                            }
                            else
                            {
                                TDataList.TransferIndividualSched[strKeyName_Date][intPos] = strWork;
                            }

                            // 画面上削除対象で、DBに登録されていた場合はリストを作成する
                            if (string.IsNullOrEmpty(strMobileTouNo) && _oldIndividualTransList.Any(x => x.TERM_ID == term.TERM_ID && x.DATE_TEXT == strKeyName_Date && x.RANGE_KBN == intPos && x.TRANSFER_KBN == 1))
                            {
                                // Cached kind 1 and kind 2 rows for this date and position are
                                // queued in delDateList when their building is now blank.
                                QuaviLin.Entities.Setting.T_INDIVIDUAL_TRANSFER oldData = GetOldIndividualTransData(term, strKeyName_Date, intPos, 1);
                                delDateList.Add(oldData);
                            }
                            if (string.IsNullOrEmpty(strReTouNo) && _oldIndividualTransList.Any(x => x.TERM_ID == term.TERM_ID && x.DATE_TEXT == strKeyName_Date && x.RANGE_KBN == intPos && x.TRANSFER_KBN == 2))
                            {
                                QuaviLin.Entities.Setting.T_INDIVIDUAL_TRANSFER oldData = GetOldIndividualTransData(term, strKeyName_Date, intPos, 2);
                                delDateList.Add(oldData);
                            }
                        }
                        else
                        {
                            // A new position is added even when its text is empty.
                            TDataList.TransferIndividualSched[strKeyName_Date].Add(intPos, strWork);
                        }
                    }
                }

                // RoomID情報追記
                Dictionary<int, string> newIndividualSched = DravoDex.Net.System.ObjectExtensions.DeepClone(TDataList.TransferIndividualSched[strKeyName_Date]);    //参照先が別になるように、Deepclone
                if (0 < newIndividualSched.Count)   // 件数チェック
                {
                    foreach (int num in newIndividualSched.Keys)
                    {
                        // Keys come from a clone while entries of the live dictionary are
                        // reassigned; positions outside TransIndiStart to TransIndiEnd get room
                        // IDs from the cached rows appended, so the split after sorting carries
                        // them through.
                        if (num < MainDataList.SchedData.TransIndiStart || num > MainDataList.SchedData.TransIndiEnd)
                        {
                            string strBfion = TDataList.TransferIndividualSched[strKeyName_Date][num];
                            QuaviLin.Entities.Setting.T_INDIVIDUAL_TRANSFER transIndividual1 = GetOldIndividualTransData(term, strKeyName_Date, num, 1);
                            QuaviLin.Entities.Setting.T_INDIVIDUAL_TRANSFER transIndividual2 = GetOldIndividualTransData(term, strKeyName_Date, num, 2);
                            if (transIndividual1 != null || transIndividual2 != null)
                            {
                                strBfion += " ";
                                strBfion = transIndividual1 != null
                                            ? strBfion + transIndividual1.ROOM_ID.ToString() + "&&&"
                                            : strBfion + "&&&";
                                strBfion = transIndividual2 != null
                                            ? strBfion + transIndividual2.ROOM_ID.ToString() + "&&&"
                                            : strBfion;
                            }
                            TDataList.TransferIndividualSched[strKeyName_Date][num] = strBfion;
                        }
                    }
                }

                // ソート
                List<string> lstBfseq = new List<string>();
                // The date's entries are sorted as text and renumbered from 1, and room parts
                // become rows at the new position before being cut off; e.g. entries at positions
                // 2, 5 and 7 become 1, 2 and 3 in text order.
                if (TDataList.TransferIndividualSched.ContainsKey(strKeyName_Date) && 0 < TDataList.TransferIndividualSched[strKeyName_Date].Count)
                {
                    foreach (int num in TDataList.TransferIndividualSched[strKeyName_Date].Keys)
                    {
                        lstBfseq.Add(TDataList.TransferIndividualSched[strKeyName_Date][num]);
                    }
                    lstBfseq.Sort();

                    TDataList.TransferIndividualSched[strKeyName_Date] = new Dictionary<int, string>();
                    for (int i = 0; i < lstBfseq.Count; i++)
                    {
                        if (lstBfseq[i].Contains(" "))
                        {
                            // スケジュール再呼出しデータを取得
                            IndividualSchedMobileCallData(term, strKeyName_Date, i, lstBfseq[i], ref updIndividualTransList);
                            lstBfseq[i] = lstBfseq[i].Substring(0, lstBfseq[i].IndexOf(" "));
                        }

                        TDataList.TransferIndividualSched[strKeyName_Date].Add(i + 1, lstBfseq[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported and rethrown, so IsSaveSched never reaches its
                // transaction.
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 個別スケジュールMobileCallAndSelectRoomデータ選択確認
        /// </summary>
        /// <param name="term"></param>
        /// <param name="strKeyName_Date"></param>
        /// <param name="iCount"></param>
        /// <param name="aryWorkData"></param>
        /// <param name="updIndividualTransList"></param>
        private void IndividualSchedMobileCallData(M_TERM term, string strKeyName_Date, int iCount, string aryWorkData, ref List<T_INDIVIDUAL_TRANSFER> updIndividualTransList)
        {
            try
            {
                // Same parsing as the weekly variant; rows also carry the date key, and position
                // iCount + 1 matches the renumbered entry.
                MobileCallAndSelectRoom MobileCallAndSelectRoomInp = new MobileCallAndSelectRoom(aryWorkData.Substring(aryWorkData.IndexOf(" "), aryWorkData.Length - aryWorkData.IndexOf(" ")).Trim());

                if (!string.IsNullOrEmpty(MobileCallAndSelectRoomInp.Transfer))
                {
                    QuaviLin.Entities.Setting.T_INDIVIDUAL_TRANSFER addData = new QuaviLin.Entities.Setting.T_INDIVIDUAL_TRANSFER
                    {
                        TERM_ID = term.TERM_ID,
                        DATE_TEXT = strKeyName_Date,
                        RANGE_KBN = iCount + 1,
                        TRANSFER_KBN = 1,
                        ROOM_ID = long.Parse(MobileCallAndSelectRoomInp.Transfer)
                    };
                    updIndividualTransList.Add(addData);
                }
                if (!string.IsNullOrEmpty(MobileCallAndSelectRoomInp.ReTransfer))
                {
                    QuaviLin.Entities.Setting.T_INDIVIDUAL_TRANSFER addData = new QuaviLin.Entities.Setting.T_INDIVIDUAL_TRANSFER
                    {
                        TERM_ID = term.TERM_ID,
                        DATE_TEXT = strKeyName_Date,
                        RANGE_KBN = iCount + 1,
                        TRANSFER_KBN = 2,
                        ROOM_ID = long.Parse(MobileCallAndSelectRoomInp.ReTransfer)
                    };
                    updIndividualTransList.Add(addData);
                }
            }
            catch (Exception ex)
            {
                // Failures such as a non-numeric room ID in long.Parse are logged and rethrown to
                // IndividualSchedSave.
                SSCommon.WriteLog("Exception::ListScheduleTransfer::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        private string GetRoomId(string touNo, string roomNo)
        {
            // A blank building returns an empty ID, leaving an empty field between the "&&&"
            // separators.
            string roomId = string.Empty;
            if (!string.IsNullOrEmpty(touNo))
            {
                // First throws when no M_TOU has this number or no room matches both the room
                // number and that building's TOU_ID.
                QuaviLin.Entities.Setting.M_TOU modTou = Ixg.ConfigFiles.SystemDataList.TouList.First(x => x.TOU_NO_CD == touNo);
                // IXではTourNoが'00'でブランクは'0000'だが、ブランクTortでROOM_NO=0を持つとID一致するので、TOU_IDを参照する
                roomId = Ixg.ConfigFiles.SystemDataList.RoomList.First(x => x.ROOM_NO_CD == roomNo && x.TOU_ID == modTou?.TOU_ID).ROOM_ID.ToString();
            }
            return roomId;
        }


        /// <summary>
        /// 曜日別転送情報取得
        /// </summary>
        /// <param name="term"></param>
        /// <param name="iWeek"></param>
        /// <param name="iPas"></param>
        /// <param name="transferKbn"></param>
        /// <returns></returns>
        private QuaviLin.Entities.Setting.T_WEEKLY_TRANSFER GetOldWeeklyTransData(M_TERM term, int iWeek, int iPas, int transferKbn)
        {
            // Returns null when the cache has no row for this terminal, day, position and kind;
            // callers treat null as no stored room.
            return _oldWeeklyTransList.FirstOrDefault(x => x.TERM_ID == term.TERM_ID && x.DAY_KBN == iWeek && x.RANGE_KBN == iPas && x.TRANSFER_KBN == transferKbn);
        }

        /// <summary>
        /// 個別転送情報取得
        /// </summary>
        /// <param name="term"></param>
        /// <param name="date"></param>
        /// <param name="iPas"></param>
        /// <param name="transferKbn"></param>
        /// <returns></returns>
        private QuaviLin.Entities.Setting.T_INDIVIDUAL_TRANSFER GetOldIndividualTransData(M_TERM term, string date, int iPas, int transferKbn)
        {
            // Returns null when the cache has no row for this terminal, date key, position and
            // kind; callers treat null as no stored room.
            return _oldIndividualTransList.FirstOrDefault(x => x.TERM_ID == term.TERM_ID && x.DATE_TEXT == date && x.RANGE_KBN == iPas && x.TRANSFER_KBN == transferKbn);
        }
    }
}
