/*
 * Builds the call-send grid for one setting kind and fills one row per terminal in the current
 * display range. Kind 0 is the call mode and kinds 1 to 8 are contact inputs. The first phase
 * fixes the header rows and walks the header captions to create columns. Schedule and timer-change
 * headers are expanded into per-term column groups, whose names are recorded in dictionaries keyed
 * by kind. The second phase reads each terminal's settings from SQLite, adds a row, attaches combo
 * lists and fills values, then greys or disables cells according to device capability.
 * SSCommon.g_dtCalendarDate, set at the start, feeds the individual-schedule captions and the date
 * key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using Renci.SshNet.Security;
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using System.Data.SQLite;
using MessageCommon = SupportTool.Commons.MessageCommon;
using SupportTool.Controls;
using SupportTool.Ixg.ConfigFiles;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities;
using QuaviLin.Entities.Setting;
using QuaviLin.Commons;
using static QuaviLin.IxgConsts;
using SupportTool.Ixg.Displays;

namespace SupportTool.Displays { 
    /// <summary>
    /// 呼出し設定
    /// </summary>
    public partial class ListCallSend : SupportTool.Forms.ChildDisplay, SupportTool.Forms.ICautionList
    {
        #region method

        #region 表示

        /// <summary>
        /// GridInitializeを呼出す前に処理を行う。
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <param name="iKindCallSend"></param>
        /// <param name="Date"></param>
        private void InitializeGrid(SQLiteConnection SqlConn, int iKindCallSend, DateTime Date)
        {
            // All grid building runs inside this try, so any failure is logged and rethrown while
            // the finally block still closes the update bracket opened next.
            try
            {
                // Suspends redraw while columns and rows are rebuilt; the matching EndUpdate sits
                // in the finally block, so an exception cannot leave the grid stuck in update
                // mode.
                gdBase.BeginUpdate();
                // 行の作成
                gdBase.Rows.Count = 5;
                // All five header rows are fixed, so data rows start at index 5. Later, r starts
                // at Rows.Count - 1 = 4, and each Rows.Add moves it to the newly added last row.
                gdBase.Rows.Fixed = 5;
                // No frozen data rows, because every row after the five fixed ones is a terminal
                // row that should scroll.
                gdBase.Rows.Frozen = 0;

                // 列の作成
                gdBase.Cols.Count = 5;  //固定列
                gdBase.Cols.Fixed = 0;
                // Frozen equals Count, so the five starting columns stay in place on horizontal
                // scroll without being fixed header columns; header columns created below are
                // appended after them.
                gdBase.Cols.Frozen = 5;

                // The date goes into a shared SSCommon field rather than a parameter. The
                // individual-schedule branch reads it back for its column captions, and each row
                // reads it back to build the key passed to IndividualSchedUpdate, so it must be
                // set before the header loop.
                SSCommon.g_dtCalendarDate = Date;

                // ヘッダー文字列を生成
                gdBase.MakeHeader();
                //共通
                string strCode2 = MainDataList.HeaderCaptions["CA_CALL_MODE"].Code2;
                // Scratch values reused by every branch of the header switch: TermColumn holds the
                // zero-filled term number, strColumn holds the header prefix with the trigger
                // suffix stripped, and i holds the digit width for the current term range.
                string TermColumn = null;
                string strColumn = null;
                int i = 0;
                // Each schedule group has four suffixes: start, end, group and priority. They
                // exist for every weekday plus the individual schedule. Only the _GROUP_PRI suffix
                // triggers column creation, and its length is what gets stripped from the header
                // name to recover the prefix that the other three suffixes are appended to.
                const string strSun = "_WEEKLY_SCHED_SUN_START";
                const string strSun1 = "_WEEKLY_SCHED_SUN_END";
                const string strSun2 = "_WEEKLY_SCHED_SUN_GROUP_GRP";
                const string strSun3 = "_WEEKLY_SCHED_SUN_GROUP_PRI";
                const string strMon = "_WEEKLY_SCHED_MON_START";
                const string strMon1 = "_WEEKLY_SCHED_MON_END";
                const string strMon2 = "_WEEKLY_SCHED_MON_GROUP_GRP";
                const string strMon3 = "_WEEKLY_SCHED_MON_GROUP_PRI";
                const string strTue = "_WEEKLY_SCHED_TUE_START";
                const string strTue1 = "_WEEKLY_SCHED_TUE_END";
                const string strTue2 = "_WEEKLY_SCHED_TUE_GROUP_GRP";
                const string strTue3 = "_WEEKLY_SCHED_TUE_GROUP_PRI";
                const string strWed = "_WEEKLY_SCHED_WED_START";
                const string strWed1 = "_WEEKLY_SCHED_WED_END";
                const string strWed2 = "_WEEKLY_SCHED_WED_GROUP_GRP";
                const string strWed3 = "_WEEKLY_SCHED_WED_GROUP_PRI";
                const string strThr = "_WEEKLY_SCHED_THR_START";
                const string strThr1 = "_WEEKLY_SCHED_THR_END";
                const string strThr2 = "_WEEKLY_SCHED_THR_GROUP_GRP";
                const string strThr3 = "_WEEKLY_SCHED_THR_GROUP_PRI";
                const string strFri = "_WEEKLY_SCHED_FRI_START";
                const string strFri1 = "_WEEKLY_SCHED_FRI_END";
                const string strFri2 = "_WEEKLY_SCHED_FRI_GROUP_GRP";
                const string strFri3 = "_WEEKLY_SCHED_FRI_GROUP_PRI";
                const string strSat = "_WEEKLY_SCHED_SAT_START";
                const string strSat1 = "_WEEKLY_SCHED_SAT_END";
                const string strSat2 = "_WEEKLY_SCHED_SAT_GROUP_GRP";
                const string strSat3 = "_WEEKLY_SCHED_SAT_GROUP_PRI";
                const string strIndi = "_INDIVIDUAL_SCHED_START";
                const string strIndi1 = "_INDIVIDUAL_SCHED_END";
                const string strIndi2 = "_INDIVIDUAL_SCHED_GROUP_GRP";
                const string strIndi3 = "_INDIVIDUAL_SCHED_GROUP_PRI";
                // Timer-change suffixes: the _TIMER_CHGTIME header is the trigger and stays as a
                // normal list column, while the Btn and Chk suffixes build eight group/priority
                // column pairs under the same prefix.
                const string Btn = "_TIMER_CHG_GRP";
                const string Chk = "_TIMER_CHG_PRI";
                const string Cmb = "_TIMER_CHGTIME";
                string strColumnName = string.Empty;
                // Starts at -1, which matches no kind from 0 to 8. If the first header that passes
                // the Code2 and Visible checks has a Code3 outside m_dicCode3Name, it can only get
                // through the kind filter as a busy-tone or respen column.
                int col = -1;
                string code3 = string.Empty;

                // Maps each mode caption's Code3 to its kind number: the call mode maps to 0 and
                // contact inputs 1 to 8 map to 1 to 8, matching the iKindCallSend values.
                // Dictionary-style Add rejects a key that is already present. This map must
                // therefore be empty on entry, and the nine captions need distinct Code3 values.
                // Later, per row, the map turns the mode column's Code3 back into the kind number
                // stored in aryComboBoxGot.
                m_dicCode3Name.Add(MainDataList.HeaderCaptions["CA_CALL_MODE"].Code3, SSCommon.TryParseInt32("0"));
                m_dicCode3Name.Add(MainDataList.HeaderCaptions["CA_CONTACT_INPUT1_MODE"].Code3, SSCommon.TryParseInt32("1"));
                m_dicCode3Name.Add(MainDataList.HeaderCaptions["CA_CONTACT_INPUT2_MODE"].Code3, SSCommon.TryParseInt32("2"));
                m_dicCode3Name.Add(MainDataList.HeaderCaptions["CA_CONTACT_INPUT3_MODE"].Code3, SSCommon.TryParseInt32("3"));
                m_dicCode3Name.Add(MainDataList.HeaderCaptions["CA_CONTACT_INPUT4_MODE"].Code3, SSCommon.TryParseInt32("4"));
                m_dicCode3Name.Add(MainDataList.HeaderCaptions["CA_CONTACT_INPUT5_MODE"].Code3, SSCommon.TryParseInt32("5"));
                m_dicCode3Name.Add(MainDataList.HeaderCaptions["CA_CONTACT_INPUT6_MODE"].Code3, SSCommon.TryParseInt32("6"));
                m_dicCode3Name.Add(MainDataList.HeaderCaptions["CA_CONTACT_INPUT7_MODE"].Code3, SSCommon.TryParseInt32("7"));
                m_dicCode3Name.Add(MainDataList.HeaderCaptions["CA_CONTACT_INPUT8_MODE"].Code3, SSCommon.TryParseInt32("8"));

                // Headers pass three filters before the switch: same Code2 as the call-mode
                // caption, visible in HeaderStyles, and belonging to the requested kind or to one
                // of the two common groups. The enumeration order of HeaderCaptions.Keys becomes
                // the column order, and the schedule branches depend on it.
                foreach (string headerName in MainDataList.HeaderCaptions.Keys)
                {
                    // Only captions sharing the call-mode caption's Code2 belong to this screen;
                    // everything else in HeaderCaptions is skipped.
                    if (!strCode2.Equals(MainDataList.HeaderCaptions[headerName].Code2))
                    {
                        continue;
                    }

                    // ヘッダー情報からVisibleの判定
                    if (!MainDataList.HeaderStyles[headerName].Visible)
                    {
                        continue;
                    }

                    //何番目の呼出し設定かを判断
                    code3 = MainDataList.HeaderCaptions[headerName].Code3;
                    // col is not reset for each header. When code3 is not one of the nine mode
                    // codes, col keeps the kind of the last header whose code3 was one of them,
                    // and every dictionary key written in the switch comes from that value.
                    if (m_dicCode3Name.ContainsKey(code3))
                    {
                        col = m_dicCode3Name[code3];
                    }

                    //対象となる列のみを表示するように変更する。
                    if (col != iKindCallSend
                        && code3 != MainDataList.HeaderCaptions["CA_CALL_BUSY_TONE"].Code3
                        && code3 != MainDataList.HeaderCaptions["CA_CALL_RESPEN_FUNC"].Code3)
                    {
                        // Example with kind 3: only headers whose current col is 3 survive, plus
                        // headers whose Code3 equals the busy-tone or respen caption's Code3.
                        // Those two groups pass for every kind, which is why the later busy, error
                        // and respen columns can be looked up by name regardless of kind.
                        continue;
                    }

                    // The when clauses are tested top to bottom and the first match wins. Start,
                    // end and group-number suffixes, plus the timer Btn and Chk suffixes,
                    // therefore break out without creating a column. Their columns are created
                    // only when the _GROUP_PRI or _TIMER_CHGTIME header of the same prefix is
                    // reached.
                    switch (headerName)
                    {
                        case var _ when SSCommon.RightSameCheck(headerName, strSun):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strSun1):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strSun2):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strMon):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strMon1):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strMon2):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strTue):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strTue1):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strTue2):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strWed):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strWed1):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strWed2):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strThr):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strThr1):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strThr2):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strFri):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strFri1):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strFri2):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strSat):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strSat1):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strSat2):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strIndi):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strIndi1):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, strIndi2):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, Btn):
                            break;
                        case var _ when SSCommon.RightSameCheck(headerName, Chk):
                            break;

                        // This Sunday branch is the only one that creates the per-kind entries in
                        // m_IndividualSchedule and the six schedule-name lists. The Monday to
                        // Saturday and individual branches index those lists directly. They rely
                        // on the Sunday priority header coming earlier in HeaderCaptions.Keys for
                        // the same kind, or their Add calls would hit a missing key.
                        case var _ when SSCommon.RightSameCheck(headerName, strSun3):
                            if (!m_IndividualSchedule.ContainsKey(col))
                            {
                                // A value of 0 means no individual-schedule columns have been
                                // created for this kind. The fill loop reads that value to decide
                                // that every entry in the list is a weekly one.
                                m_IndividualSchedule.Add(col, 0);
                            }
                            if (!m_dicMidListSchSH.ContainsKey(col))
                            {
                                m_dicMidListSchSH.Add(col, new List<string>());
                            }
                            if (!m_dicMidListSchSM.ContainsKey(col))
                            {
                                m_dicMidListSchSM.Add(col, new List<string>());
                            }
                            if (!m_dicMidListSchEH.ContainsKey(col))
                            {
                                m_dicMidListSchEH.Add(col, new List<string>());
                            }
                            if (!m_dicMidListSchEM.ContainsKey(col))
                            {
                                m_dicMidListSchEM.Add(col, new List<string>());
                            }
                            if (!m_dicMidListSchGroupGRP.ContainsKey(col))
                            {
                                m_dicMidListSchGroupGRP.Add(col, new List<string>());
                            }
                            if (!m_dicMidListSchGroupPRI.ContainsKey(col))
                            {
                                m_dicMidListSchGroupPRI.Add(col, new List<string>());
                            }

                            //週間スケジュール
                            if (MainDataList.SchedData.CallSendWeekly[0])
                            {
                                // The digit width comes from the largest term number, 12, so every
                                // term of the day shares one zero-filled width. Term names then
                                // sort and compare consistently.
                                i = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                                for (int j = 1; j <= 12; j++)
                                {
                                    // Only terms inside the configured window get columns. For
                                    // example, a start of 3 and an end of 5 produces terms 3, 4
                                    // and 5: three terms times six columns gives 18 columns for
                                    // that day.
                                    if (j >= MainDataList.SchedData.CallSendWeeklyStart && j <= MainDataList.SchedData.CallSendWeeklyEnd)
                                    {
                                        TermColumn = SSCommon.ZeroFillFormat(j, i);
                                        // Strips the trigger suffix to get the prefix shared by
                                        // all four suffixes. For a header
                                        // "P_WEEKLY_SCHED_SUN_GROUP_PRI", strColumn becomes "P".
                                        // The six names are then built as "P" + suffix + "_H_" or
                                        // "_M_" + term, or "P" + suffix + "_" + term.
                                        strColumn = headerName.Substring(0, headerName.Length - strSun3.Length);
                                        // Each term appends exactly one name to each of the six
                                        // lists, so index j in every list refers to the same term.
                                        // The fill loops below index all six lists with the same
                                        // j, and they would misalign if any list skipped an entry.
                                        strColumnName = strColumn + strSun + "_H_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strSun, TermColumn);
                                        m_dicMidListSchSH[col].Add(strColumnName);
                                        strColumnName = strColumn + strSun + "_M_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strSun, TermColumn);
                                        m_dicMidListSchSM[col].Add(strColumnName);
                                        strColumnName = strColumn + strSun1 + "_H_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strSun1, TermColumn);
                                        m_dicMidListSchEH[col].Add(strColumnName);
                                        strColumnName = strColumn + strSun1 + "_M_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strSun1, TermColumn);
                                        m_dicMidListSchEM[col].Add(strColumnName);
                                        strColumnName = strColumn + strSun2 + "_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strSun2, TermColumn);
                                        m_dicMidListSchGroupGRP[col].Add(strColumnName);
                                        strColumnName = strColumn + strSun3 + "_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strSun3, TermColumn);
                                        m_dicMidListSchGroupPRI[col].Add(strColumnName);
                                    }
                                }
                            }
                            break;

                        case var _ when SSCommon.RightSameCheck(headerName, strMon3):
                            // Monday follows the same pattern as Sunday with flag index 1, but
                            // without any dictionary setup, so it depends on the Sunday branch
                            // having already run for this kind.
                            if (MainDataList.SchedData.CallSendWeekly[1])
                            {
                                i = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                                for (int j = 1; j <= 12; j++)
                                {
                                    if (j >= MainDataList.SchedData.CallSendWeeklyStart && j <= MainDataList.SchedData.CallSendWeeklyEnd)
                                    {
                                        TermColumn = SSCommon.ZeroFillFormat(j, i);
                                        strColumn = headerName.Substring(0, headerName.Length - strMon3.Length);
                                        strColumnName = strColumn + strMon + "_H_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strMon, TermColumn);
                                        m_dicMidListSchSH[col].Add(strColumnName);
                                        strColumnName = strColumn + strMon + "_M_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strMon, TermColumn);
                                        m_dicMidListSchSM[col].Add(strColumnName);
                                        strColumnName = strColumn + strMon1 + "_H_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strMon1, TermColumn);
                                        m_dicMidListSchEH[col].Add(strColumnName);
                                        strColumnName = strColumn + strMon1 + "_M_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strMon1, TermColumn);
                                        m_dicMidListSchEM[col].Add(strColumnName);
                                        strColumnName = strColumn + strMon2 + "_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strMon2, TermColumn);
                                        m_dicMidListSchGroupGRP[col].Add(strColumnName);
                                        strColumnName = strColumn + strMon3 + "_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strMon3, TermColumn);
                                        m_dicMidListSchGroupPRI[col].Add(strColumnName);
                                    }
                                }
                            }
                            break;

                        case var _ when SSCommon.RightSameCheck(headerName, strTue3):
                            if (MainDataList.SchedData.CallSendWeekly[2])
                            {
                                i = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                                for (int j = 1; j <= 12; j++)
                                {
                                    if (j >= MainDataList.SchedData.CallSendWeeklyStart && j <= MainDataList.SchedData.CallSendWeeklyEnd)
                                    {
                                        TermColumn = SSCommon.ZeroFillFormat(j, i);
                                        strColumn = headerName.Substring(0, headerName.Length - strTue3.Length);
                                        strColumnName = strColumn + strTue + "_H_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strTue, TermColumn);
                                        m_dicMidListSchSH[col].Add(strColumnName);
                                        strColumnName = strColumn + strTue + "_M_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strTue, TermColumn);
                                        m_dicMidListSchSM[col].Add(strColumnName);
                                        strColumnName = strColumn + strTue1 + "_H_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strTue1, TermColumn);
                                        m_dicMidListSchEH[col].Add(strColumnName);
                                        strColumnName = strColumn + strTue1 + "_M_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strTue1, TermColumn);
                                        m_dicMidListSchEM[col].Add(strColumnName);
                                        strColumnName = strColumn + strTue2 + "_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strTue2, TermColumn);
                                        m_dicMidListSchGroupGRP[col].Add(strColumnName);
                                        strColumnName = strColumn + strTue3 + "_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strTue3, TermColumn);
                                        m_dicMidListSchGroupPRI[col].Add(strColumnName);
                                    }
                                }
                            }
                            break;

                        case var _ when SSCommon.RightSameCheck(headerName, strWed3):
                            if (MainDataList.SchedData.CallSendWeekly[3])
                            {
                                i = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                                for (int j = 1; j <= 12; j++)
                                {
                                    if (j >= MainDataList.SchedData.CallSendWeeklyStart && j <= MainDataList.SchedData.CallSendWeeklyEnd)
                                    {
                                        TermColumn = SSCommon.ZeroFillFormat(j, i);
                                        strColumn = headerName.Substring(0, headerName.Length - strWed3.Length);
                                        strColumnName = strColumn + strWed + "_H_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strWed, TermColumn);
                                        m_dicMidListSchSH[col].Add(strColumnName);
                                        strColumnName = strColumn + strWed + "_M_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strWed, TermColumn);
                                        m_dicMidListSchSM[col].Add(strColumnName);
                                        strColumnName = strColumn + strWed1 + "_H_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strWed1, TermColumn);
                                        m_dicMidListSchEH[col].Add(strColumnName);
                                        strColumnName = strColumn + strWed1 + "_M_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strWed1, TermColumn);
                                        m_dicMidListSchEM[col].Add(strColumnName);
                                        strColumnName = strColumn + strWed2 + "_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strWed2, TermColumn);
                                        m_dicMidListSchGroupGRP[col].Add(strColumnName);
                                        strColumnName = strColumn + strWed3 + "_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strWed3, TermColumn);
                                        m_dicMidListSchGroupPRI[col].Add(strColumnName);
                                    }
                                }
                            }
                            break;

                        case var _ when SSCommon.RightSameCheck(headerName, strThr3):
                            if (MainDataList.SchedData.CallSendWeekly[4])
                            {
                                i = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                                for (int j = 1; j <= 12; j++)
                                {
                                    if (j >= MainDataList.SchedData.CallSendWeeklyStart && j <= MainDataList.SchedData.CallSendWeeklyEnd)
                                    {
                                        TermColumn = SSCommon.ZeroFillFormat(j, i);
                                        strColumn = headerName.Substring(0, headerName.Length - strThr3.Length);
                                        strColumnName = strColumn + strThr + "_H_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strThr, TermColumn);
                                        m_dicMidListSchSH[col].Add(strColumnName);
                                        strColumnName = strColumn + strThr + "_M_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strThr, TermColumn);
                                        m_dicMidListSchSM[col].Add(strColumnName);
                                        strColumnName = strColumn + strThr1 + "_H_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strThr1, TermColumn);
                                        m_dicMidListSchEH[col].Add(strColumnName);
                                        strColumnName = strColumn + strThr1 + "_M_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strThr1, TermColumn);
                                        m_dicMidListSchEM[col].Add(strColumnName);
                                        strColumnName = strColumn + strThr2 + "_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strThr2, TermColumn);
                                        m_dicMidListSchGroupGRP[col].Add(strColumnName);
                                        strColumnName = strColumn + strThr3 + "_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strThr3, TermColumn);
                                        m_dicMidListSchGroupPRI[col].Add(strColumnName);
                                    }
                                }
                            }
                            break;

                        case var _ when SSCommon.RightSameCheck(headerName, strFri3):
                            if (MainDataList.SchedData.CallSendWeekly[5])
                            {
                                i = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                                for (int j = 1; j <= 12; j++)
                                {
                                    if (j >= MainDataList.SchedData.CallSendWeeklyStart && j <= MainDataList.SchedData.CallSendWeeklyEnd)
                                    {
                                        TermColumn = SSCommon.ZeroFillFormat(j, i);
                                        strColumn = headerName.Substring(0, headerName.Length - strFri3.Length);
                                        strColumnName = strColumn + strFri + "_H_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strFri, TermColumn);
                                        m_dicMidListSchSH[col].Add(strColumnName);
                                        strColumnName = strColumn + strFri + "_M_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strFri, TermColumn);
                                        m_dicMidListSchSM[col].Add(strColumnName);
                                        strColumnName = strColumn + strFri1 + "_H_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strFri1, TermColumn);
                                        m_dicMidListSchEH[col].Add(strColumnName);
                                        strColumnName = strColumn + strFri1 + "_M_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strFri1, TermColumn);
                                        m_dicMidListSchEM[col].Add(strColumnName);
                                        strColumnName = strColumn + strFri2 + "_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strFri2, TermColumn);
                                        m_dicMidListSchGroupGRP[col].Add(strColumnName);
                                        strColumnName = strColumn + strFri3 + "_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strFri3, TermColumn);
                                        m_dicMidListSchGroupPRI[col].Add(strColumnName);
                                    }
                                }
                            }
                            break;

                        case var _ when SSCommon.RightSameCheck(headerName, strSat3):
                            // Saturday uses flag index 6, the last of the weekly branches; the
                            // individual branch below is the only schedule group not gated by a
                            // CallSendWeekly flag.
                            if (MainDataList.SchedData.CallSendWeekly[6])
                            {
                                i = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                                for (int j = 1; j <= 12; j++)
                                {
                                    if (j >= MainDataList.SchedData.CallSendWeeklyStart && j <= MainDataList.SchedData.CallSendWeeklyEnd)
                                    {
                                        TermColumn = SSCommon.ZeroFillFormat(j, i);
                                        strColumn = headerName.Substring(0, headerName.Length - strSat3.Length);
                                        strColumnName = strColumn + strSat + "_H_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strSat, TermColumn);
                                        m_dicMidListSchSH[col].Add(strColumnName);
                                        strColumnName = strColumn + strSat + "_M_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strSat, TermColumn);
                                        m_dicMidListSchSM[col].Add(strColumnName);
                                        strColumnName = strColumn + strSat1 + "_H_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strSat1, TermColumn);
                                        m_dicMidListSchEH[col].Add(strColumnName);
                                        strColumnName = strColumn + strSat1 + "_M_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strSat1, TermColumn);
                                        m_dicMidListSchEM[col].Add(strColumnName);
                                        strColumnName = strColumn + strSat2 + "_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strSat2, TermColumn);
                                        m_dicMidListSchGroupGRP[col].Add(strColumnName);
                                        strColumnName = strColumn + strSat3 + "_" + TermColumn;
                                        gdBase.AddScheduleData(strColumnName, strColumn + strSat3, TermColumn);
                                        m_dicMidListSchGroupPRI[col].Add(strColumnName);
                                    }
                                }
                            }
                            break;

                        case var _ when SSCommon.RightSameCheck(headerName, strIndi3):
                            // Cols.Count before any individual column is added equals the index of
                            // the first column about to be appended. The weekly fill loop later
                            // treats any list entry at or beyond this index as individual and
                            // stops there.
                            m_IndividualSchedule[col] = gdBase.Cols.Count;

                            i = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                            DateTime dtCalendar = SSCommon.g_dtCalendarDate;
                            string strDate = string.Empty;
                            //個別スケジュール
                            for (int j = 1; j <= 12; j++)
                            {
                                // The individual schedule has its own term window,
                                // CallSendIndiStart to CallSendIndiEnd, separate from the weekly
                                // one, with the same 1 to 12 bounds.
                                if (j >= MainDataList.SchedData.CallSendIndiStart && j <= MainDataList.SchedData.CallSendIndiEnd)
                                {
                                    TermColumn = SSCommon.ZeroFillFormat(j, i);
                                    strColumn = headerName.Substring(0, headerName.Length - strIndi3.Length);
                                    strColumnName = strColumn + strIndi + "_H_" + TermColumn;
                                    gdBase.AddScheduleData(strColumnName, strColumn + strIndi, TermColumn);
                                    // The caption joins the start header's Code4, a colon, the
                                    // month-day text of the calendar date, a space and the
                                    // zero-filled term. The same string is written into header row
                                    // 3 of each of the six new columns, using Cols.Count - 1 as
                                    // the column just created by AddScheduleData.
                                    strDate = MainDataList.HeaderCaptions[strColumn + strIndi].Code4 + ":" + SSCommon.GetMonthDayString(dtCalendar) + " " + TermColumn;
                                    gdBase.SetData(3, gdBase.Cols.Count - 1, strDate);
                                    m_dicMidListSchSH[col].Add(strColumnName);
                                    strColumnName = strColumn + strIndi + "_M_" + TermColumn;
                                    gdBase.AddScheduleData(strColumnName, strColumn + strIndi, TermColumn);
                                    gdBase.SetData(3, gdBase.Cols.Count - 1, strDate);
                                    m_dicMidListSchSM[col].Add(strColumnName);
                                    strColumnName = strColumn + strIndi1 + "_H_" + TermColumn;
                                    gdBase.AddScheduleData(strColumnName, strColumn + strIndi1, TermColumn);
                                    gdBase.SetData(3, gdBase.Cols.Count - 1, strDate);
                                    m_dicMidListSchEH[col].Add(strColumnName);
                                    strColumnName = strColumn + strIndi1 + "_M_" + TermColumn;
                                    gdBase.AddScheduleData(strColumnName, strColumn + strIndi1, TermColumn);
                                    gdBase.SetData(3, gdBase.Cols.Count - 1, strDate);
                                    m_dicMidListSchEM[col].Add(strColumnName);
                                    strColumnName = strColumn + strIndi2 + "_" + TermColumn;
                                    gdBase.AddScheduleData(strColumnName, strColumn + strIndi2, TermColumn);
                                    gdBase.SetData(3, gdBase.Cols.Count - 1, strDate);
                                    m_dicMidListSchGroupGRP[col].Add(strColumnName);
                                    strColumnName = strColumn + strIndi3 + "_" + TermColumn;
                                    gdBase.AddScheduleData(strColumnName, strColumn + strIndi3, TermColumn);
                                    gdBase.SetData(3, gdBase.Cols.Count - 1, strDate);
                                    m_dicMidListSchGroupPRI[col].Add(strColumnName);
                                }
                            }
                            // Spans header row 3 from the first individual column through the
                            // current last column, so every individual caption written above is
                            // left-aligned.
                            CellRange cr = gdBase.GetCellRange(3, m_IndividualSchedule[col], 3, gdBase.Cols.Count - 1);
                            cr.StyleNew.TextAlign = TextAlignEnum.LeftCenter;
                            break;

                        case var _ when SSCommon.RightSameCheck(headerName, Cmb):
                            // The timer-change lists are keyed by kind like the schedule lists.
                            // Here the creation is guarded locally, so this branch does not depend
                            // on header order.
                            if (!m_dicTimerChgGrp.ContainsKey(col))
                            {
                                m_dicTimerChgGrp.Add(col, new List<string>());
                            }
                            if (!m_dicTimerChgPri.ContainsKey(col))
                            {
                                m_dicTimerChgPri.Add(col, new List<string>());
                            }

                            // Width for eight terms. The zero-filled value is used only in the
                            // column name, while the header label passed to AddScheduleData is the
                            // plain number from TryParseString(j).
                            i = SSCommon.GetMaximumNumberOfDisplayDigits(8);

                            for (int j = 1; j <= 8; j++)
                            {
                                // TermColumn carries its own leading underscore here, unlike the
                                // schedule branches. The names come out as prefix +
                                // "_TIMER_CHG_GRP_" + term, and index j of the group and priority
                                // lists refers to the same timer entry.
                                TermColumn = "_" + SSCommon.ZeroFillFormat(j, i);
                                strColumn = headerName.Substring(0, headerName.Length - Cmb.Length);
                                strColumnName = strColumn + Btn + TermColumn;
                                gdBase.AddScheduleData(strColumnName, strColumn + Btn, SSCommon.TryParseString(j));
                                m_dicTimerChgGrp[col].Add(strColumnName);
                                strColumnName = strColumn + Chk + TermColumn;
                                gdBase.AddScheduleData(strColumnName, strColumn + Chk, SSCommon.TryParseString(j));
                                m_dicTimerChgPri[col].Add(strColumnName);
                            }

                            // Unlike the schedule triggers, the _TIMER_CHGTIME header is itself
                            // also a list column, so it gets a header and is added to
                            // m_aryMidList, which MakeListData fills.
                            gdBase.MakeListHeaderCode5(headerName, null);
                            m_aryMidList.Add(headerName);
                            break;

                        default:
                            // Ordinary headers become one list column each and are added to
                            // m_aryMidList. That list later drives both MakeListData and the
                            // non-editable greying for terminals that cannot show contact inputs.
                            gdBase.MakeListHeaderCode5(headerName, null);
                            m_aryMidList.Add(headerName);
                            // Each sound-number header gets its _CUSTOM companion inserted right
                            // after it. The pair therefore stays adjacent in both the grid and
                            // m_aryMidList, and MakeListData fills both columns.
                            if (headerName.Equals("CA_RING_CONF_TONE_VER3_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CA_RING_CONF_TONE_VER3_CUSTOM", null);
                                m_aryMidList.Add("CA_RING_CONF_TONE_VER3_CUSTOM");
                            }
                            if (headerName.Equals("CA_CONTACT_INPUT1_CALL_TONE_KIND_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CA_CONTACT_INPUT1_CALL_TONE_KIND_CUSTOM", null);
                                m_aryMidList.Add("CA_CONTACT_INPUT1_CALL_TONE_KIND_CUSTOM");
                            }
                            if (headerName.Equals("CA_CONTACT_INPUT2_CALL_TONE_KIND_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CA_CONTACT_INPUT2_CALL_TONE_KIND_CUSTOM", null);
                                m_aryMidList.Add("CA_CONTACT_INPUT2_CALL_TONE_KIND_CUSTOM");
                            }
                            if (headerName.Equals("CA_CONTACT_INPUT3_CALL_TONE_KIND_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CA_CONTACT_INPUT3_CALL_TONE_KIND_CUSTOM", null);
                                m_aryMidList.Add("CA_CONTACT_INPUT3_CALL_TONE_KIND_CUSTOM");
                            }
                            if (headerName.Equals("CA_CONTACT_INPUT4_CALL_TONE_KIND_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CA_CONTACT_INPUT4_CALL_TONE_KIND_CUSTOM", null);
                                m_aryMidList.Add("CA_CONTACT_INPUT4_CALL_TONE_KIND_CUSTOM");
                            }
                            if (headerName.Equals("CA_CONTACT_INPUT5_CALL_TONE_KIND_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CA_CONTACT_INPUT5_CALL_TONE_KIND_CUSTOM", null);
                                m_aryMidList.Add("CA_CONTACT_INPUT5_CALL_TONE_KIND_CUSTOM");
                            }
                            if (headerName.Equals("CA_CONTACT_INPUT6_CALL_TONE_KIND_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CA_CONTACT_INPUT6_CALL_TONE_KIND_CUSTOM", null);
                                m_aryMidList.Add("CA_CONTACT_INPUT6_CALL_TONE_KIND_CUSTOM");
                            }
                            if (headerName.Equals("CA_CONTACT_INPUT7_CALL_TONE_KIND_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CA_CONTACT_INPUT7_CALL_TONE_KIND_CUSTOM", null);
                                m_aryMidList.Add("CA_CONTACT_INPUT7_CALL_TONE_KIND_CUSTOM");
                            }
                            if (headerName.Equals("CA_CONTACT_INPUT8_CALL_TONE_KIND_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CA_CONTACT_INPUT8_CALL_TONE_KIND_CUSTOM", null);
                                m_aryMidList.Add("CA_CONTACT_INPUT8_CALL_TONE_KIND_CUSTOM");
                            }
                            if (headerName.Equals("CA_CALL_BUSY_TONE_VER3_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CA_CALL_BUSY_TONE_VER3_CUSTOM", null);
                                m_aryMidList.Add("CA_CALL_BUSY_TONE_VER3_CUSTOM");
                            }
                            if (headerName.Equals("CA_CALL_ERR_TONE_VER3_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CA_CALL_ERR_TONE_VER3_CUSTOM", null);
                                m_aryMidList.Add("CA_CALL_ERR_TONE_VER3_CUSTOM");
                            }

                            break;
                    }
                }

                //非共通
                switch (iKindCallSend)
                {
                    // Kind-specific setup: kind 0 uses the literal ring-count column, while kinds
                    // 1 to 8 get the column name from _ColNameGet with the input-1 template name.
                    case 0:
                        gdBase.SetCellDataMap(ComboBoxItems.CallRingCount, "CA_RING_COUNT");
                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        gdBase.SetCellDataMap(ComboBoxItems.CallRingCount, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_CALL_RING_COUNT"));
                        // The group and room-name button columns of a contact input are made
                        // non-editable at column level. Room-name sorting and filtering are also
                        // turned off.
                        gdBase.Cols[_ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_GROUP_BUTTON")].AllowEditing = false;
                        gdBase.Cols[_ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_ROOM_NM_BTN")].AllowEditing = false;
                        //コンボボックスを表示していないので、フィルター解除をしない。
                        gdBase.Cols[_ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_ROOM_NM_BTN")].AllowSorting = false;
                        gdBase.Cols[_ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_ROOM_NM_BTN")].AllowFiltering = AllowFiltering.None;
                        break;
                    default:
                        break;
                }

                // The respen column passes the kind filter for every kind, so its enable/disable
                // map is set once here outside the kind switch.
                gdBase.SetCellDataMap(ComboBoxItems.EnableOrDisable, "CA_CALL_RESPEN_FUNC");

                // At this point Rows.Count is still 5, so merging is enabled only on the fixed
                // header rows, not on the terminal rows added below.
                for (int gridRow = 0; gridRow < gdBase.Rows.Count; gridRow++)
                {
                    gdBase.Rows[gridRow].AllowMerging = true;
                }

                // r begins at the last header row; inside the loop it is made visible and then
                // moved to each newly added row.
                int r = gdBase.Rows.Count - 1;

                bool flg = false;  //端末が１件も無いか判定用
                TerminalDataList tDataList = new TerminalDataList();

                TerminalBaseDataList tblDataList = null;
                string strDeviceType = string.Empty;
                string strTermType = string.Empty;

                List<int> aryComboBoxGot = null;
                List<string> defaultSounds = null;

                string strKeyName = string.Empty;
                string strReleaseType = string.Empty;

                // Both lists are created once before the terminal loop and are not cleared per
                // row. Entries added for one terminal are still present when later terminals pass
                // them to MakeListData.
                List<string> aryInputList = new List<string>();
                List<string> aryResPenList = new List<string>();

                // Only the terminals chosen by the display filter for SSCommon.g_NextSelectName
                // are candidates. GetTermDispRowsIndex then narrows them to a window passed back
                // through ref parameters.
                SystemDataList.TermTouRoom[] aTermList = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);

                int iSt = 0;
                int iEnd = 0;

                SSCommon.GetTermDispRowsIndex(ref iSt, ref iEnd, aTermList.Length);

                // Loaded once before the loop because the address-book check near the end of each
                // row filters this same list for every terminal.
                var lstTouRoom = SystemDataList.TouRoomInfoGet(SqlConn);

                // The window is half-open: rows iSt through iEnd - 1 of aTermList are shown, and
                // each one adds exactly one grid row.
                for (int rowTermList = iSt; rowTermList < iEnd; rowTermList++)
                {
                    M_TERM term = aTermList[rowTermList].Term;
                    string strTERM_NO_CD = aTermList[rowTermList].TERM_NO_CD;

                    // tDataList is shared across iterations, so it is reset for each terminal
                    // before reading. Otherwise settings, sounds and schedules from the previous
                    // terminal would remain for keys the new one lacks.
                    SSCommon.SettingDataInit(ref tDataList);

                    //タグの部分のみ読み直す
                    SSCommon.IsDBDataMinimumRead(SqlConn, strTERM_NO_CD, ref tDataList, "CA_RING_CONF_TONE", false, null);

                    // The device type string from the terminal's base data selects the DeviceTypes
                    // entry. Its KeyName, strTermType, is the value all Device capability checks
                    // below receive.
                    tblDataList = MainDataList.TerminalBaseList[strTERM_NO_CD];
                    strDeviceType = tblDataList.TerminalData["BI_DEVICE_TYPE"];

                    // 端末型番
                    strTermType = MainDataList.DeviceTypes[strDeviceType].KeyName;

                    // Sets Visible on the row that is current before the Add, which on the first
                    // pass is the last header row. The newly added row's own visibility is what
                    // decides flg at the end of the loop body.
                    gdBase.Rows[r].Visible = true;
                    // GRID行追加
                    gdBase.Rows.Add();
                    r = gdBase.Rows.Count - 1;

                    // The release type selects the default sound list below and, when it is "IX",
                    // makes every timer-change and schedule cell grey instead of filling it.
                    strReleaseType = SSCommon.ChkReleaseType(tblDataList);

                    // GRIDデータ作成
                    gdBase.MakeHeaderData(SqlConn, r, tblDataList, SSCommon.TryParseInt32(tblDataList.TerminalData["CONS_NUMBER"]));

                    // For the first contact input on a terminal that cannot show contact inputs,
                    // only the busy-tone, error-tone and respen columns are queued for filling.
                    // Every other list column in this row is coloured as non-editable.
                    if (!Device.CanContactInputToDisplay(strTermType)
                        && iKindCallSend == 1)
                    {
                        for (int a1 = 0; a1 < m_aryMidList.Count; a1++)
                        {
                            string strUneditableKey = m_aryMidList[a1];
                            if (strUneditableKey == "CA_CALL_BUSY_TONE_VER3_NO"
                                || strUneditableKey == "CA_CALL_ERR_TONE_VER3_NO"
                                || strUneditableKey == "CA_CALL_RESPEN_FUNC")
                            {
                                aryInputList.Add(m_aryMidList[a1]);
                                aryResPenList.Add(m_aryMidList[a1]);
                            }
                            else
                            {
                                CellRange crinp = gdBase.GetCellRange(r, gdBase.Cols[m_aryMidList[a1]].Index);
                                crinp.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }
                        }
                    }

                    // A fresh list per row holds the kind numbers whose mode setting exists for
                    // this terminal. Later, a kind found in this list gets combos and data in its
                    // timer and schedule cells; otherwise those cells are greyed.
                    aryComboBoxGot = new List<int>();

                    // Non-IX releases use a sound list chosen by terminal type, while the "IX"
                    // release uses the fixed default list; the result feeds the busy and error
                    // tone combos.
                    if (strReleaseType != "IX")
                    {
                        defaultSounds = SSCommon.CreateDefaultSoundsListVer3(strTermType);
                    }
                    else
                    {
                        defaultSounds = SSCommon.CreateDefaultSoundsList();
                    }

                    switch (iKindCallSend)
                    {
                        // Call-mode kind: when the terminal has the CA_CALL_MODE setting, the
                        // column gets the CallMode map and kind 0 is recorded as available.
                        // Otherwise the cell is greyed.
                        case 0:
                            //呼び出し設定.モードのみ
                            if (tDataList.AllSettingList.Contains("CA_CALL_MODE"))
                            {
                                gdBase.SetCellDataMap(ComboBoxItems.CallMode, r, "CA_CALL_MODE");
                                aryComboBoxGot.Add(m_dicCode3Name[MainDataList.HeaderCaptions["CA_CALL_MODE"].Code3]);
                            }
                            else
                            {
                                if (!Device.IsReleaseNewixOrAfter(strTermType))
                                {
                                    // Without a stored mode, terminals that are not NewIX-or-later
                                    // show the value of the first CallMode entry, in the
                                    // dictionary's key order, as a display default.
                                    string[] dicKey = ComboBoxItems.CallMode.Keys.ToArray();
                                    if(ComboBoxItems.CallMode.ContainsKey(dicKey[0]))
                                    {
                                        gdBase.SetData(r, "CA_CALL_MODE", ComboBoxItems.CallMode[dicKey[0]]);
                                    }
                                }
                                CellRange cr = gdBase.GetCellRange(r, gdBase.Cols["CA_CALL_MODE"].Index);
                                cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }
                            gdBase.SetCellCmbData(CreateCallSendSounds(strTermType, tDataList.UserSounds), r, gdBase.Cols["CA_RING_CONF_TONE_VER3_NO"].Index);
                            //呼び出し設定.グループ番号には、用途により値表示をする
                            if (!Device.IsReleaseNewixOrAfter(strTermType))
                            {
                                // Older terminal types show a fixed group value and the cell is
                                // greyed. NewIX-or-later types instead get the Ver3 group-number
                                // combo.
                                gdBase.SetData(r, "CA_CALL_GROUP_GRP", "10");
                                CellRange cr = gdBase.GetCellRange(r, gdBase.Cols["CA_CALL_GROUP_GRP"].Index);
                                cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }
                            else
                            {
                                gdBase.SetCellCmbData(ComboBoxItems.DoorphoneGroupNoVer3, r, gdBase.Cols["CA_CALL_GROUP_GRP"].Index);
                            }
                            break;
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                            //呼出し設定.モードのみ
                            if (tDataList.AllSettingList.Contains(_ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_MODE")))
                            {
                                // Contact-input kinds mirror the call-mode logic through
                                // _ColNameGet, recording the kind number from m_dicCode3Name when
                                // the mode setting exists and disabling the mode cell otherwise.
                                gdBase.SetCellDataMap(ComboBoxItems.CallMode, r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_MODE"));
                                aryComboBoxGot.Add(m_dicCode3Name[MainDataList.HeaderCaptions[_ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_MODE")].Code3]);
                            }
                            else
                            {
                                // The default-mode fallback applies only to kind 1 and writes the
                                // literal input-1 mode column. Kinds 2 to 8 without a stored mode
                                // are just disabled.
                                if (iKindCallSend == 1 && !Device.IsReleaseNewixOrAfter(strTermType))
                                {
                                    string[] dicKey = ComboBoxItems.CallMode.Keys.ToArray();
                                    if (ComboBoxItems.CallMode.ContainsKey(dicKey[0]))
                                    {
                                        gdBase.SetData(r, "CA_CONTACT_INPUT1_MODE", ComboBoxItems.CallMode[dicKey[0]]);
                                    }
                                }
                                gdBase.CellDisable(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_MODE"), true);
                            }
                            gdBase.SetCellCmbData(CreateCallSendSounds(strTermType, tDataList.UserSounds), r, gdBase.Cols[_ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_CALL_TONE_KIND_NO")].Index);
                            // The destination group column has three sources: the older
                            // group-number list for pre-NewIX types, a disabled cell for types
                            // that cannot show contact inputs, and the Ver3 group list otherwise.
                            if (!Device.IsReleaseNewixOrAfter(strTermType))
                            {
                                gdBase.SetCellCmbData(ComboBoxItems.DoorphoneGroupNo.ToList(), r, gdBase.Cols[_ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_GRP")].Index);
                            }
                            else if (!Device.CanContactInputToDisplay(strTermType))
                            {
                                gdBase.CellDisable(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_GRP"), true);
                            }
                            else
                            {
                                gdBase.SetCellCmbData(ComboBoxItems.DoorphoneGroupNoVer3, r, gdBase.Cols[_ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_GRP")].Index);
                            }
                            gdBase.SetCellDataMap(ComboBoxItems.Priority3, r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_PRIORITY"));
                            gdBase.SetCellDataMap(ComboBoxItems.Priority3, r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_PRI"));
                            break;
                    }
                    // These four setups run for every kind after the switch. The busy and error
                    // combos merge the terminal's user sounds with the default list chosen above.
                    gdBase.SetCellDataMap(ComboBoxItems.CallRingTime, r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_CALL_RING_TIME"));
                    gdBase.SetCellCmbData(SSCommon.CreateSoundsList(tDataList.UserSounds, defaultSounds), r, gdBase.Cols["CA_CALL_BUSY_TONE_VER3_NO"].Index);
                    gdBase.SetCellCmbData(SSCommon.CreateSoundsList(tDataList.UserSounds, defaultSounds), r, gdBase.Cols["CA_CALL_ERR_TONE_VER3_NO"].Index);
                    gdBase.SetCellDataMap(ComboBoxItems.Priority3, r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_PRI"));

                    // The restricted kind-1 case fills only the queued busy, error and respen
                    // columns. Every other case fills all columns collected in m_aryMidList.
                    if (!Device.CanContactInputToDisplay(strTermType)
                        && iKindCallSend == 1)
                    {
                        gdBase.MakeListData(r, tDataList, aryInputList, strReleaseType);
                        gdBase.MakeListData(r, tDataList, aryResPenList, strReleaseType);
                    }
                    else
                    {
                        // 共通呼出し設定のみ
                        gdBase.MakeListData(r, tDataList, m_aryMidList, strReleaseType);
                    }
                    // This second per-kind switch runs after the values are filled and only
                    // disables cells; it decides editability from device capabilities and stored
                    // values.
                    switch (iKindCallSend)
                    {
                        case 0:
                            // IX-V3.0以降は、モード変更できない。
                            if (!Device.CanSettingCallMode(strTermType))
                            {
                                gdBase.CellDisable(r, "CA_CALL_MODE", true);
                            }

                            // コールサウンド音源は、IX-V3.0以降でないなら、空白に。
                            if (!Device.CanSettingCallSendSounds(strTermType))
                            {
                                gdBase.CellDisable(r, "CA_RING_CONF_TONE_VER3_NO", true);
                            }

                            // IX以外は、時間、回数、編集不可
                            if (!Device.CanCallSendTimeAndCount(strTermType))
                            {
                                gdBase.CellDisable(r, "CA_RING_TIME", true);
                                gdBase.CellDisable(r, "CA_RING_TIME_TEXT", true);
                                gdBase.CellDisable(r, "CA_RING_COUNT", true);
                            }
                            else
                            {
                                if (Device.IsNotCallingTimeUnlimited(strTermType))
                                {
                                    gdBase.CellDisable(r, "CA_RING_TIME", true);
                                    // This break leaves the whole switch, not just the if. When
                                    // unlimited calling time is not supported, the ring-time cell
                                    // is disabled and the "-1" check on the text column is
                                    // skipped.
                                    break;
                                }
                                // The text column is disabled only when the ring-time column
                                // exists, the terminal has a stored CA_RING_TIME and that value
                                // reads "-1".
                                if (m_aryMidList.Contains("CA_RING_TIME")
                                       && tDataList.TerminalData.ContainsKey("CA_RING_TIME")
                                       && SSCommon.TDataListRead(tDataList, "CA_RING_TIME") == "-1")
                                {
                                    gdBase.CellDisable(r, "CA_RING_TIME_TEXT", true);
                                }
                            }
                            break;
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                            //通話出力端末設定されているか確認
                            bool bcontroll = !Device.CanNotContactInputCallHaveSettingKey(strTermType);
                            // IX-V3.0以降は、モード変更できない。
                            if (iKindCallSend == 1)
                            {
                                if (!Device.CanSettingCallModeContactInput1(strTermType))
                                {
                                    gdBase.CellDisable(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_MODE"), true);
                                }
                            }
                            else
                            {
                                if (!Device.CanSettingCallModeContactInput2_6(strTermType))
                                {
                                    gdBase.CellDisable(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_MODE"), true);
                                }
                            }
                            // IX以外は、時間、回数、編集不可
                            if (Device.ContactInputNum(strTermType) < iKindCallSend
                                    || (!Device.CanContactInputCallSendDestination(strTermType) && strTermType != "IXG-DM7"))
                            {
                                // Example: a terminal with two contact inputs viewed as kind 3
                                // gives 2 < 3, so this tone cell is disabled. The ring-time
                                // condition below then fails on its first clause, and ring time,
                                // its text and the ring count all take the disable path. IXG-DM7
                                // is exempt from the destination clause here; IXG-2C7 is exempt
                                // only in the later checks.
                                gdBase.CellDisable(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_CALL_TONE_KIND_NO"), bcontroll);
                            }

                            // 着信出力持ってないならrow 時間入力不可
                            if (Device.ContactInputNum(strTermType) >= iKindCallSend
                                && (Device.CanContactInputCallSendDestination(strTermType) ||
                                    strTermType == "IXG-DM7" ||
                                    strTermType == "IXG-2C7")
                                && m_aryMidList.Contains(_ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_CALL_RING_TIME"))
                                && tDataList.TerminalData.ContainsKey(_TermKeyNameGet(iKindCallSend, "CA_CONTACT_INPUT1_CALL_RING_TIME", strTermType)))
                            {
                                // The stored key name comes from _TermKeyNameGet, which also takes
                                // the terminal type. A stored "-1" disables only the text column,
                                // leaving the ring-time column editable.
                                if (SSCommon.TDataListRead(tDataList, _TermKeyNameGet(iKindCallSend, "CA_CONTACT_INPUT1_CALL_RING_TIME", strTermType)) == "-1")
                                {
                                    gdBase.CellDisable(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_CALL_RING_TIME_TEXT"), true);
                                }
                            }
                            else
                            {
                                gdBase.CellDisable(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_CALL_RING_TIME"), bcontroll);
                                gdBase.CellDisable(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_CALL_RING_TIME_TEXT"), bcontroll);
                            }

                            //IX以外はグループ、回数を編集不可
                            if (Device.ContactInputNum(strTermType) < iKindCallSend ||
                                (!Device.CanContactInputCallSendDestination(strTermType) &&
                                 strTermType != "IXG-DM7" &&
                                 strTermType != "IXG-2C7"))
                            {
                                // The ring-count condition matches the tone condition, except that
                                // IXG-2C7 is also exempt from the destination capability clause.
                                gdBase.CellDisable(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_CALL_RING_COUNT"), bcontroll);
                            }
                            break;
                    }
                    /* コンボボックスの値設定が終わったので、次は、コンボボックスの値設定 */
                    if (iKindCallSend != 0)   //呼出し設定１以外の処理の時
                    {
                        // Only kinds the terminal physically has are filled; for higher kinds the
                        // group, room and destination columns keep whatever MakeListData wrote.
                        if (Device.ContactInputNum(strTermType) >= iKindCallSend)    //インターフォン番号１を持っているか
                        {
                            // Both values are read before any write because the branches below may
                            // overwrite the destination columns with empty strings.
                            object objGrp = gdBase.GetData(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_GRP"));
                            object objPri = gdBase.GetData(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_PRI"));

                            // Door-phone types keep the values in the destination columns, and the
                            // rest move them into the group and priority columns. Either way only
                            // one pair shows them and the other pair is blanked.
                            if (!Device.IsCallSendDoorPhone(strTermType))
                            {
                                gdBase.SetData(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_GROUP"), objGrp);
                                gdBase.SetData(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_PRIORITY"), objPri);
                            }
                            else
                            {
                                gdBase.SetData(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_GROUP"), string.Empty);
                                gdBase.SetData(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_PRIORITY"), string.Empty);
                            }
                            // Loads the call-send rows through SelectFetchToNewInstances and takes
                            // the first one matching this terminal and input number; with no match
                            // the room columns are left unchanged.
                            var callSend = NorveviaDbEntityLight.SelectFetchToNewInstances<T_CALL_SEND>(SqlConn).FirstOrDefault(x => x.TERM_ID == term.TERM_ID && x.CONTACT_INPUT_NO == iKindCallSend);

                            if (callSend != null)
                            {
                                // The room comes from the shared RoomList, and the building number
                                // from TouList through the room's TOU_ID. Building number, room
                                // number and room name are written only when the room is found.
                                var callRoom = SystemDataList.RoomList.FirstOrDefault(x => x.ROOM_ID == callSend.CALL_ROOM_ID);
                                if (callRoom != null)
                                {
                                    var callTou = SystemDataList.TouList.FirstOrDefault(x => x.TOU_ID == callRoom.TOU_ID);

                                    gdBase.SetData(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_TOU_NO_CD"), callTou.TOU_NO_CD);
                                    gdBase.SetData(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_ROOM_NO_CD"), callRoom.ROOM_NO_CD);
                                    gdBase.SetData(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_ROOM_NM"), callRoom.ROOM_NM);
                                }
                            }

                            if (Device.IsCallSendDoorPhone(strTermType))
                            {
                                gdBase.SetData(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_GRP"), objGrp);
                                gdBase.SetData(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_PRI"), objPri);
                            }
                            else
                            {
                                gdBase.SetData(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_GRP"), string.Empty);
                                gdBase.SetData(r, _ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_PRI"), string.Empty);
                            }
                        }
                    }

                    // One pass per kind that created timer-change columns, which under the header
                    // filter is at most the requested kind. "IX" releases grey every group and
                    // priority cell.
                    foreach (int key in m_dicTimerChgGrp.Keys)
                    {
                        if (strReleaseType == "IX")
                        {
                            for (int j = 0; j < m_dicTimerChgGrp[key].Count; j++)
                            {
                                CellRange cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicTimerChgGrp[key][j]].Index);
                                cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicTimerChgPri[key][j]].Index);
                                cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }
                        }
                        else if (Device.CanContactInputToDisplay(strTermType) || key != 1)
                        {
                            // Only kinds whose mode setting exists get combos and stored values;
                            // the others are greyed in the else branch.
                            if (aryComboBoxGot.Contains(key))
                            {
                                for (int j = 0; j < m_dicTimerChgGrp[key].Count; j++)
                                {
                                    gdBase.SetCellCmbData(ComboBoxItems.DoorphoneGroupNoVer3, r, gdBase.Cols[m_dicTimerChgGrp[key][j]].Index);
                                    gdBase.SetCellDataMap(ComboBoxItems.Priority3, r, m_dicTimerChgPri[key][j]);
                                }

                                List<string> strLine = null;
                                // Kind 0 reads the call timer changes, and other kinds read their
                                // own entry in ContactInputTimerChg. An empty or missing list
                                // leaves strLine null and nothing is written.
                                if ("0" == SSCommon.TryParseString(key))
                                {
                                    if (tDataList.CallTimerChg.Count() > 0)
                                    {
                                        strLine = tDataList.CallTimerChg;
                                    }
                                }
                                else 
                                {
                                    if (tDataList.ContactInputTimerChg.ContainsKey(key) && tDataList.ContactInputTimerChg[key].Count() > 0)
                                    {
                                        strLine = tDataList.ContactInputTimerChg[key];
                                    }
                                }
                                if (strLine != null)
                                {
                                    int j = 0;
                                    List<string> defalutArray = null;
                                    // Each stored line is split by SubStringData into a group at
                                    // index 0 and a priority at index 1. The loop stops when j
                                    // reaches the number of created columns, so ten stored lines
                                    // against eight columns fill only the first eight.
                                    foreach (string data in strLine)
                                    {
                                        defalutArray = SSCommon.SubStringData(data);
                                        gdBase.SetData(r, m_dicTimerChgGrp[key][j], SSCommon.GetArrayItem(defalutArray, 0));
                                        gdBase.SetData(r, m_dicTimerChgPri[key][j], SSCommon.GetArrayItem(defalutArray, 1));
                                        j = j + 1;
                                        if (j >= m_dicTimerChgGrp[key].Count)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int j = 0; j < m_dicTimerChgGrp[key].Count; j++)
                                {
                                    CellRange cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicTimerChgGrp[key][j]].Index);
                                    cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicTimerChgPri[key][j]].Index);
                                    cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                }
                            }
                        }
                    }

                    //スケジュール系列
                    i = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                    // Per kind with schedule columns: "IX" releases grey all six cells of every
                    // term. Other releases attach combos and load values only when the kind's mode
                    // setting exists.
                    foreach (int key in m_dicMidListSchSH.Keys)
                    {
                        if (strReleaseType == "IX")
                        {
                            for (int j = 0; j < m_dicMidListSchSH[key].Count; j++)
                            {
                                CellRange cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicMidListSchSH[key][j]].Index);
                                cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicMidListSchSM[key][j]].Index);
                                cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicMidListSchEH[key][j]].Index);
                                cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicMidListSchEM[key][j]].Index);
                                cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicMidListSchGroupGRP[key][j]].Index);
                                cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicMidListSchGroupPRI[key][j]].Index);
                                cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }
                        }
                        else
                        {
                            if (aryComboBoxGot.Contains(key))
                            {
                                for (int j = 0; j < m_dicMidListSchSH[key].Count; j++)
                                {
                                    // Start and end hours use HourPeriod, minutes use
                                    // MinutePeriod, the group uses the Ver3 group list and the
                                    // priority uses Priority4. Timer changes use Priority3
                                    // instead.
                                    gdBase.SetCellCmbData(ComboBoxItems.HourPeriod, r, gdBase.Cols[m_dicMidListSchSH[key][j]].Index);
                                    gdBase.SetCellCmbData(ComboBoxItems.MinutePeriod, r, gdBase.Cols[m_dicMidListSchSM[key][j]].Index);
                                    gdBase.SetCellCmbData(ComboBoxItems.HourPeriod, r, gdBase.Cols[m_dicMidListSchEH[key][j]].Index);
                                    gdBase.SetCellCmbData(ComboBoxItems.MinutePeriod, r, gdBase.Cols[m_dicMidListSchEM[key][j]].Index);
                                    gdBase.SetCellCmbData(ComboBoxItems.DoorphoneGroupNoVer3, r, gdBase.Cols[m_dicMidListSchGroupGRP[key][j]].Index);
                                    gdBase.SetCellDataMap(ComboBoxItems.Priority4, r, m_dicMidListSchGroupPRI[key][j]);
                                }

                                for (int j = 0; j < m_dicMidListSchSH[key].Count; j++)
                                {
                                    // Weekly entries are added to each list before the individual
                                    // ones, and m_IndividualSchedule[key] holds the first
                                    // individual column index. So this stops at the first
                                    // individual entry, and only weekly terms are filled from
                                    // CallWeeklySched or ContactInputWeeklySched here. If no
                                    // individual header was processed for the key, the value stays
                                    // 0, and every entry is treated as weekly.
                                    if (m_IndividualSchedule[key] > 0 && gdBase.Cols[m_dicMidListSchSH[key][j]].Index >= m_IndividualSchedule[key])
                                    {
                                        break;
                                    }

                                    // Keeps only the last i characters, the zero-filled term, so
                                    // with a width of 2 the name ending "_H_01" gives iNo = 1.
                                    int iNo = SSCommon.TryParseInt32(m_dicMidListSchSH[key][j].Remove(0, m_dicMidListSchSH[key][j].Length - i));
                                    // The cut length is i plus the lengths of "_START", "_H" and
                                    // "_" plus 3, covering the three-letter day code. For
                                    // "P_WEEKLY_SCHED_SUN_START_H_01" with i = 2, this removes 14
                                    // characters and leaves "P_WEEKLY_SCHED_", which GetWeekIndex
                                    // receives along with the full name.
                                    string scheduleWeekly = m_dicMidListSchSH[key][j].Substring(0, m_dicMidListSchSH[key][j].Length - i - "_START".Length - "_H".Length - "_".Length - 3);
                                    int scheduleWeekId = SSCommon.GetWeekIndex(m_dicMidListSchSH[key][j], scheduleWeekly);

                                    List<string> strLine = null;
                                    // Kind 0 reads the call weekly schedule, and other kinds read
                                    // ContactInputWeeklySched[key], each indexed by week and then
                                    // by term number; a missing term leaves strLine null.
                                    if ("0" == SSCommon.TryParseString(key))
                                    {
                                        if (tDataList.CallWeeklySched[scheduleWeekId].ContainsKey(iNo))
                                        {
                                            //２次元データを作成
                                            strLine = SSCommon.SubStringData(tDataList.CallWeeklySched[scheduleWeekId][iNo]);
                                        }
                                    }
                                    else
                                    {
                                        if (tDataList.ContactInputWeeklySched[key][scheduleWeekId].ContainsKey(iNo))
                                        {
                                            //２次元データを作成
                                            strLine = SSCommon.SubStringData(tDataList.ContactInputWeeklySched[key][scheduleWeekId][iNo]);
                                        }
                                    }

                                    if (strLine != null)
                                    {
                                        // Items 0 and 1 of the stored line are "hour:minute" pairs
                                        // for start and end, and items 2 and 3 are group and
                                        // priority. For example, an item 0 of "08:30" splits on
                                        // ':' into "08" and "30" for the start hour and minute.
                                        List<string> defalutArray = SSCommon.SubStringData(SSCommon.GetArrayItem(strLine, 0), ":");
                                        gdBase.SetData(r, m_dicMidListSchSH[key][j], SSCommon.GetArrayItem(defalutArray, 0));
                                        gdBase.SetData(r, m_dicMidListSchSM[key][j], SSCommon.GetArrayItem(defalutArray, 1));
                                        defalutArray = SSCommon.SubStringData(SSCommon.GetArrayItem(strLine, 1), ":");
                                        gdBase.SetData(r, m_dicMidListSchEH[key][j], SSCommon.GetArrayItem(defalutArray, 0));
                                        gdBase.SetData(r, m_dicMidListSchEM[key][j], SSCommon.GetArrayItem(defalutArray, 1));
                                        gdBase.SetData(r, m_dicMidListSchGroupGRP[key][j], SSCommon.GetArrayItem(strLine, 2));
                                        gdBase.SetData(r, m_dicMidListSchGroupPRI[key][j], SSCommon.GetArrayItem(strLine, 3));

                                    }
                                }
                            }
                            else
                            {
                                for (int j = 0; j < m_dicMidListSchSH[key].Count; j++)
                                {
                                    CellRange cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicMidListSchSH[key][j]].Index);
                                    cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicMidListSchSM[key][j]].Index);
                                    cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicMidListSchEH[key][j]].Index);
                                    cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicMidListSchEM[key][j]].Index);
                                    cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicMidListSchGroupGRP[key][j]].Index);
                                    cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    cr = gdBase.GetCellRange(r, gdBase.Cols[m_dicMidListSchGroupPRI[key][j]].Index);
                                    cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                }
                            }
                            // Builds the year, two-digit month and two-digit day joined by slashes
                            // from the shared calendar date; month 3 becomes "03" through
                            // ZeroFillFormat.
                            strKeyName = SSCommon.g_dtCalendarDate.Year + "/" +
                                         SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Month, 2) + "/" +
                                         SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Day, 2);
                            // Runs once per schedule kind for releases other than "IX", whether or
                            // not the mode setting exists, after the weekly values have been
                            // written.
                            IndividualSchedUpdate(strTERM_NO_CD, r, strKeyName);
                        }
                    }
                    //残りの部分・例外
                    gdBase.SetTermData(r, "CA_CALL_BUSY_TONE_VER3_NO", tDataList, strReleaseType);
                    // IX-V3.0未満は、呼TCの用途を変えられるのでコンボボックスに値を設定、
                    // IX-V3.0以降は、呼TCの用途を変更できない為、白色に。
                    if (!Device.CanCallBusyTone(strTermType))
                    {
                        // Terminal types without busy-tone support keep the value written by
                        // SetTermData but get the non-editable colour.
                        CellRange cr = gdBase.GetCellRange(r, gdBase.Cols["CA_CALL_BUSY_TONE_VER3_NO"].Index);
                        cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    // The error-tone and respen values are written after all per-kind setup. The
                    // two editable-setting calls that follow this block run last, so they act on
                    // the row's final values.
                    gdBase.SetTermData(r, "CA_CALL_ERR_TONE_VER3_NO", tDataList, strReleaseType);
                    gdBase.SetTermData(r, "CA_CALL_RESPEN_FUNC", tDataList, strReleaseType);
                    // IXG-DM7は、呼出し中応答を表示しない
                    if (strTermType.Equals("IXG-DM7"))
                    {
                        // For IXG-DM7 the respen value is still written, but the cell's display is
                        // set to none and coloured non-editable.
                        CellRange cr = gdBase.GetCellRange(r, gdBase.Cols["CA_CALL_RESPEN_FUNC"].Index);
                        cr.StyleNew.Display = DisplayEnum.None;
                        cr = gdBase.GetCellRange(r, gdBase.Cols["CA_CALL_RESPEN_FUNC"].Index);
                        cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    // 呼出し設定に関する共通の制御（いままでは、呼出し設定で、スケジュール系で行っていた制御）
                    _ModeChangeColEditableSetting(strTermType, r, iKindCallSend);

                    //呼出し設定１～８編集の制御
                    CallModeChangeColEditableSetting(MainDataList.DeviceTypes[strDeviceType].KeyName, r, iKindCallSend);

                    // 宛先設定ボタンの制御
                    if (iKindCallSend != 0 && Device.CanContactInputCallSendRoom(strTermType))
                    {
                        // Only for contact-input kinds on types that support room call send: the
                        // terminal's address book is read so the room-name button can be greyed
                        // when nothing can be chosen.
                        Dictionary<string, List<string>> dicAddressBook = new Dictionary<string, List<string>>();
                        SSCommon.DBAddressBookDataRead(SqlConn, strTERM_NO_CD, ref dicAddressBook);

                        // Candidates are entries of the preloaded building-room list whose
                        // terminal number is in this terminal's address book and whose terminal
                        // kind can be called by room call send.
                        var lstWkTerm = lstTouRoom.Where(x =>
                        {
                            return (
                                dicAddressBook.ContainsKey(x.TERM_NO_CD) &&
                                Device.CanCalledByRoomCallSend(Device.EnumToTypeName((EDeviceKbn)x.Term.TERM_KBN))
                            );
                        });
                        // Loads T_MOBILE_CALL through SelectFetchToNewInstances and checks for any
                        // row with this terminal's id.
                        var cnt = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(SqlConn).Any(x => x.TERM_ID == term.TERM_ID);
                        // The button is greyed only when there is neither a room candidate nor a
                        // mobile-call row for this terminal.
                        if (!lstWkTerm.Any() && !cnt)
                        {
                            int index = gdBase.Cols.IndexOf(_ColNameGet(iKindCallSend, "CA_CONTACT_INPUT1_ROOM_NM_BTN"));
                            var rng = gdBase.GetCellRange(r, index);
                            rng.StyleNew.BackColor = SSConst.m_ColorUnEditable; // 非活性に
                        }
                    }

                    //端末一覧にで選択されているか
                    if (gdBase.Rows[r].Visible)
                    {
                        // flg becomes true once any added row is still visible after all the setup
                        // above.
                        flg = true;
                    }
                }

                // 端末が１件もなければ・・・
                if (!flg)
                {
                    // With no visible terminal row, a warning is shown, except while
                    // SSCommon.g_Opening is set.
                    if (!SSCommon.g_Opening) SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
                }

                // The hidden EDIT_ROW column is appended only after every data column exists, so
                // the column indices recorded earlier, such as the first individual-schedule
                // column, stay valid.
                gdBase.Cols.Add();
                gdBase.Cols[gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                gdBase.Cols[gdBase.Cols.Count - 1].Visible = false;
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown with "throw;", which keeps the original
                // stack trace for the caller.
                AppCommon.Logger.Error(ex);
                throw;
            }
            finally
            {
                // Closes the BeginUpdate bracket on success and failure alike, so the grid redraws
                // once with all columns and rows in place.
                gdBase.EndUpdate();
            }
        }

        #endregion
        #endregion
    }
}
