/*
 * Builds the grid for one contact output. The prefix in strContactOutput selects the output, and
 * m_DispContact selects which per-contact column names and lists are used. A first pass over
 * MainDataList.HeaderCaptions appends columns: start/end hour and minute slots for each weekly day
 * and for the dated schedule, plus plain list columns. The schedule column names go into four
 * parallel lists keyed by a zero-based contact index, and the list column names go into
 * m_aryMidList. A second pass adds one row per terminal in the display window and fills it,
 * looking columns up through those lists and names, so the header pass must run first. Each row
 * gets sound and usage combos, values, and grey or editable backgrounds chosen by device
 * capability; its weekly schedule is then read back. A hidden EDIT_ROW column is appended last,
 * and gdBase.EndUpdate runs in the finally block.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using DravoDex.Net.Application;
using DravoDex.Net.System.Exceptions;
using QuaviLin.Commons;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using C1.Win.C1FlexGrid;

namespace SupportTool.Displays
{
    /// <summary>
    /// 「Unlocking (No.1～10)」「Schedule (Each device：No.1～10)」タブクラス
    /// </summary>
    public partial class ListContactOutput : ChildDisplay
    {
        /// <summary>
        /// 初期表示前の情報をテーブルマッピングしてGrid表示するデータを作成する
        /// </summary>
        /// <param name="SqlConn">DB接続情報</param>
        private void SettingGrid(SQLiteConnection SqlConn, string strContactOutput)
        {
            // The whole build is wrapped so that any exception is logged and rethrown by the catch
            // below, and gdBase.EndUpdate in the finally block runs whether the build finishes or
            // fails partway.
            try
            {
                // strNo, strDispKey and nTimeWidth are scratch values shared by every schedule
                // branch and by the per-row loop. nTimeWidth must hold the slot-number width again
                // before the key slicing in the weekly read-back.
                string strNo = null;
                string strDispKey = null;
                int nTimeWidth = 0;
                // Each suffix is appended to a key prefix to form a setting key. A day has a START
                // and END pair, and only the END key of a pair triggers the branch that creates
                // columns for both halves.
                string strContactOutputWeeklySchedSunStart = "_WEEKLY_SCHED_SUN_START";
                string strContactOutputWeeklySchedSunEnd = "_WEEKLY_SCHED_SUN_END";
                string strContactOutputWeeklySchedMonStart = "_WEEKLY_SCHED_MON_START";
                string strContactOutputWeeklySchedMonEnd = "_WEEKLY_SCHED_MON_END";
                string strContactOutputWeeklySchedTueStart = "_WEEKLY_SCHED_TUE_START";
                string strContactOutputWeeklySchedTueEnd = "_WEEKLY_SCHED_TUE_END";
                string strContactOutputWeeklySchedWedStart = "_WEEKLY_SCHED_WED_START";
                string strContactOutputWeeklySchedWedEnd = "_WEEKLY_SCHED_WED_END";
                string strContactOutputWeeklySchedThrStart = "_WEEKLY_SCHED_THR_START";
                string strContactOutputWeeklySchedThrEnd = "_WEEKLY_SCHED_THR_END";
                string strContactOutputWeeklySchedFriStart = "_WEEKLY_SCHED_FRI_START";
                string strContactOutputWeeklySchedFriEnd = "_WEEKLY_SCHED_FRI_END";
                string strContactOutputWeeklySchedSatStart = "_WEEKLY_SCHED_SAT_START";
                string strContactOutputWeeklySchedSatEnd = "_WEEKLY_SCHED_SAT_END";
                string strContactOutputIndividualSchedStart = "_INDIVIDUAL_SCHED_START";
                string strContactOutputIndividualSchedEnd = "_INDIVIDUAL_SCHED_END";
                // This suffix is concatenated to strContactOutput with no separator in between, so
                // any separator the keys use must already end strContactOutput. The combined key
                // names the usage column throughout the method.
                string strContactOutputUsageVer3 = "USAGE_VER3";
                string strContactOutputAlarmMonitoredUsually = "_ALARM_MONITORED_USUALLY";
                // This holds the key prefix cut from a schedule END key while columns are built.
                // In the read-back loop it is reused for a shorter slice that goes into
                // GetWeekIndex.
                string strContactOutputperiod = string.Empty;

                // This stays -1 until a Sunday-end key is found. The other day branches, the dated
                // branch and the per-row column shift all index the per-contact dictionaries with
                // whatever value it holds at that moment.
                int nBaseNumber = -1;
                // The Code2 of the usage key's caption is the group marker. Only caption keys
                // whose Code2 equals it become columns, so the usage key must be present in
                // HeaderCaptions before anything else is built.
                string strRightSame = MainDataList.HeaderCaptions[strContactOutput + strContactOutputUsageVer3].Code2;

                // Each caption key is visited once, and columns are appended in the order the keys
                // come. The order matters: the Monday to Saturday branches and the dated branch
                // reuse nBaseNumber, which only the Sunday branch sets.
                foreach (string strDisplayKeyName in MainDataList.HeaderCaptions.Keys)
                {
                    // A key is taken only if it shares the usage key's Code2, is visible, and
                    // starts with the prefix. START keys are rejected because the matching END
                    // branch creates the START columns itself, so accepting both would add every
                    // start column twice.
                    if (strRightSame.Equals(MainDataList.HeaderCaptions[strDisplayKeyName].Code2) &&
                        MainDataList.HeaderStyles[strDisplayKeyName].Visible && strDisplayKeyName.StartsWith(strContactOutput, StringComparison.InvariantCulture) &&
                       !SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputWeeklySchedSunStart) &&
                       !SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputWeeklySchedMonStart) &&
                       !SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputWeeklySchedTueStart) &&
                       !SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputWeeklySchedWedStart) &&
                       !SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputWeeklySchedThrStart) &&
                       !SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputWeeklySchedFriStart) &&
                       !SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputWeeklySchedSatStart) &&
                       !SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputIndividualSchedStart))
                    {
                        // Only the Sunday branch derives the contact index and creates the
                        // per-contact dictionary entries. Every later schedule branch assumes
                        // these entries already exist for nBaseNumber.
                        if (SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputWeeklySchedSunEnd))
                        {
                            // The key name is turned into a one-based contact number. A result of
                            // 0 is treated as "no contact" and aborts the whole build through the
                            // catch block.
                            nBaseNumber = SettingKeys.ContactOutputKeyNameToContactNo(strDisplayKeyName);

                            if (nBaseNumber == 0)
                            {
                                throw new HandledException("strDispKey=[" + strDisplayKeyName + "] Nothing");
                            }

                            // Converts the number to the zero-based index used with m_DispContact.
                            // For example, contact number 3 becomes index 2, and m_DispContact + 1
                            // is used later wherever a one-based number is needed again.
                            nBaseNumber -= 1;

                            // The dated-schedule start column begins at 0. The dated branch
                            // replaces it with a real column index, and the per-row loop shifts it
                            // afterwards.
                            if (!m_IndividualSchedule.ContainsKey(nBaseNumber))
                            {
                                m_IndividualSchedule.Add(nBaseNumber, 0);
                            }

                            // The four lists are parallel: entry i in each of them names the
                            // start-hour, start-minute, end-hour and end-minute column of the same
                            // slot. The read-back and colouring loops depend on all four having
                            // the same length and order.
                            if (!m_dicMidListSchSH.ContainsKey(nBaseNumber)) { m_dicMidListSchSH.Add(nBaseNumber, new List<string>()); }
                            if (!m_dicMidListSchSM.ContainsKey(nBaseNumber)) { m_dicMidListSchSM.Add(nBaseNumber, new List<string>()); }
                            if (!m_dicMidListSchEH.ContainsKey(nBaseNumber)) { m_dicMidListSchEH.Add(nBaseNumber, new List<string>()); }
                            if (!m_dicMidListSchEM.ContainsKey(nBaseNumber)) { m_dicMidListSchEM.Add(nBaseNumber, new List<string>()); }

                            // OutputWeekly is indexed Sunday-first: 0 is Sunday, and the later
                            // branches use 1 to 6 for Monday to Saturday. When a day's flag is
                            // false, no columns are made for that day.
                            if (MainDataList.SchedData.OutputWeekly[0])
                            {
                                // This width is used both to zero-fill slot numbers here and to
                                // cut them back off key ends in the read-back loop, so both places
                                // must get the same value for 12.
                                nTimeWidth = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                                // Slots 1 to 12 are tried, but only those within
                                // OutputWeeklyStart..OutputWeeklyEnd are created. For example, a
                                // range of 2 to 4 gives 3 slots of 4 columns each, 12 columns per
                                // day. If Start is greater than End, no slot is created.
                                for (int i = 1; i <= 12; i++)
                                {
                                    if (i >= MainDataList.SchedData.OutputWeeklyStart &&
                                        i <= MainDataList.SchedData.OutputWeeklyEnd)
                                    {
                                        strNo = SSCommon.ZeroFillFormat(i, nTimeWidth);
                                        // The prefix is the key minus its END suffix. For example,
                                        // "P_WEEKLY_SCHED_SUN_END" leaves "P". Rebuilding START
                                        // and END names from this prefix keeps both halves of a
                                        // pair under the same prefix.
                                        strContactOutputperiod = strDisplayKeyName.Substring(0, strDisplayKeyName.Length - strContactOutputWeeklySchedSunEnd.Length);

                                        // With prefix P and strNo "03", the four names built are
                                        // P_WEEKLY_SCHED_SUN_START_H_03,
                                        // P_WEEKLY_SCHED_SUN_START_M_03,
                                        // P_WEEKLY_SCHED_SUN_END_H_03 and
                                        // P_WEEKLY_SCHED_SUN_END_M_03.
                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedSunStart + "_H_" + strNo;
                                        // Each call is given the column name, the base START or
                                        // END key it belongs to, and the slot number. Later code
                                        // finds these columns by name through the lists below.
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedSunStart, strNo);
                                        // Recording the name here is what lets the per-row loop
                                        // find this column again. A column added without its list
                                        // entry would never be coloured, given combos or filled.
                                        m_dicMidListSchSH[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedSunStart + "_M_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedSunStart, strNo);
                                        m_dicMidListSchSM[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedSunEnd + "_H_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedSunEnd, strNo);
                                        m_dicMidListSchEH[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedSunEnd + "_M_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedSunEnd, strNo);
                                        m_dicMidListSchEM[nBaseNumber].Add(strDispKey);
                                    }
                                }
                            }
                        }
                        else if (SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputWeeklySchedMonEnd))
                        {
                            // Monday follows the Sunday pattern with flag index 1. It neither sets
                            // nBaseNumber nor creates dictionary entries, so it writes into the
                            // lists of the contact whose Sunday key came earlier.
                            if (MainDataList.SchedData.OutputWeekly[1])
                            {
                                nTimeWidth = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                                for (int i = 1; i <= 12; i++)
                                {
                                    if (i >= MainDataList.SchedData.OutputWeeklyStart &&
                                        i <= MainDataList.SchedData.OutputWeeklyEnd)
                                    {
                                        strNo = SSCommon.ZeroFillFormat(i, nTimeWidth);
                                        // The prefix is cut with the Monday END suffix's own
                                        // length. All day suffixes are the same length, so the
                                        // prefix comes out the same as in the Sunday branch.
                                        strContactOutputperiod = strDisplayKeyName.Substring(0, strDisplayKeyName.Length - strContactOutputWeeklySchedMonEnd.Length);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedMonStart + "_H_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedMonStart, strNo);
                                        m_dicMidListSchSH[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedMonStart + "_M_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedMonStart, strNo);
                                        m_dicMidListSchSM[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedMonEnd + "_H_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedMonEnd, strNo);
                                        m_dicMidListSchEH[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedMonEnd + "_M_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedMonEnd, strNo);
                                        m_dicMidListSchEM[nBaseNumber].Add(strDispKey);
                                    }
                                }
                            }
                        }
                        else if (SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputWeeklySchedTueEnd))
                        {
                            // Tuesday uses flag index 2. Its columns are appended after Monday's,
                            // so the lists hold days in key-enumeration order.
                            if (MainDataList.SchedData.OutputWeekly[2])
                            {
                                nTimeWidth = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                                for (int i = 1; i <= 12; i++)
                                {
                                    if (i >= MainDataList.SchedData.OutputWeeklyStart &&
                                        i <= MainDataList.SchedData.OutputWeeklyEnd)
                                    {
                                        strNo = SSCommon.ZeroFillFormat(i, nTimeWidth);
                                        strContactOutputperiod = strDisplayKeyName.Substring(0, strDisplayKeyName.Length - strContactOutputWeeklySchedTueEnd.Length);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedTueStart + "_H_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedTueStart, strNo);
                                        m_dicMidListSchSH[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedTueStart + "_M_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedTueStart, strNo);
                                        m_dicMidListSchSM[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedTueEnd + "_H_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedTueEnd, strNo);
                                        m_dicMidListSchEH[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedTueEnd + "_M_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedTueEnd, strNo);
                                        m_dicMidListSchEM[nBaseNumber].Add(strDispKey);
                                    }
                                }
                            }
                        }
                        else if (SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputWeeklySchedWedEnd))
                        {
                            // Wednesday uses flag index 3 and the same slot range as every other
                            // weekday.
                            if (MainDataList.SchedData.OutputWeekly[3])
                            {
                                nTimeWidth = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                                for (int i = 1; i <= 12; i++)
                                {
                                    if (i >= MainDataList.SchedData.OutputWeeklyStart &&
                                        i <= MainDataList.SchedData.OutputWeeklyEnd)
                                    {
                                        strNo = SSCommon.ZeroFillFormat(i, nTimeWidth);
                                        strContactOutputperiod = strDisplayKeyName.Substring(0, strDisplayKeyName.Length - strContactOutputWeeklySchedWedEnd.Length);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedWedStart + "_H_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedWedStart, strNo);
                                        m_dicMidListSchSH[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedWedStart + "_M_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedWedStart, strNo);
                                        m_dicMidListSchSM[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedWedEnd + "_H_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedWedEnd, strNo);
                                        m_dicMidListSchEH[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedWedEnd + "_M_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedWedEnd, strNo);
                                        m_dicMidListSchEM[nBaseNumber].Add(strDispKey);
                                    }
                                }
                            }
                        }
                        else if (SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputWeeklySchedThrEnd))
                        {
                            // Thursday uses flag index 4. Its suffix is spelled THR, and it has
                            // the same three-letter length as the other day codes, which the
                            // read-back slicing relies on.
                            if (MainDataList.SchedData.OutputWeekly[4])
                            {
                                nTimeWidth = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                                for (int i = 1; i <= 12; i++)
                                {
                                    if (i >= MainDataList.SchedData.OutputWeeklyStart &&
                                        i <= MainDataList.SchedData.OutputWeeklyEnd)
                                    {
                                        strNo = SSCommon.ZeroFillFormat(i, nTimeWidth);
                                        strContactOutputperiod = strDisplayKeyName.Substring(0, strDisplayKeyName.Length - strContactOutputWeeklySchedThrEnd.Length);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedThrStart + "_H_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedThrStart, strNo);
                                        m_dicMidListSchSH[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedThrStart + "_M_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedThrStart, strNo);
                                        m_dicMidListSchSM[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedThrEnd + "_H_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedThrEnd, strNo);
                                        m_dicMidListSchEH[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedThrEnd + "_M_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedThrEnd, strNo);
                                        m_dicMidListSchEM[nBaseNumber].Add(strDispKey);
                                    }
                                }
                            }
                        }
                        else if (SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputWeeklySchedFriEnd))
                        {
                            // Friday uses flag index 5 in the same pattern.
                            if (MainDataList.SchedData.OutputWeekly[5])
                            {
                                nTimeWidth = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                                for (int i = 1; i <= 12; i++)
                                {
                                    if (i >= MainDataList.SchedData.OutputWeeklyStart &&
                                        i <= MainDataList.SchedData.OutputWeeklyEnd)
                                    {
                                        strNo = SSCommon.ZeroFillFormat(i, nTimeWidth);
                                        strContactOutputperiod = strDisplayKeyName.Substring(0, strDisplayKeyName.Length - strContactOutputWeeklySchedFriEnd.Length);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedFriStart + "_H_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedFriStart, strNo);
                                        m_dicMidListSchSH[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedFriStart + "_M_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedFriStart, strNo);
                                        m_dicMidListSchSM[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedFriEnd + "_H_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedFriEnd, strNo);
                                        m_dicMidListSchEH[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedFriEnd + "_M_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedFriEnd, strNo);
                                        m_dicMidListSchEM[nBaseNumber].Add(strDispKey);
                                    }
                                }
                            }
                        }
                        else if (SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputWeeklySchedSatEnd))
                        {
                            // Saturday uses flag index 6, the last entry of the Sunday-first
                            // order.
                            if (MainDataList.SchedData.OutputWeekly[6])
                            {
                                nTimeWidth = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                                for (int i = 1; i <= 12; i++)
                                {
                                    if (i >= MainDataList.SchedData.OutputWeeklyStart &&
                                        i <= MainDataList.SchedData.OutputWeeklyEnd)
                                    {
                                        strNo = SSCommon.ZeroFillFormat(i, nTimeWidth);
                                        strContactOutputperiod = strDisplayKeyName.Substring(0, strDisplayKeyName.Length - strContactOutputWeeklySchedSatEnd.Length);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedSatStart + "_H_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedSatStart, strNo);
                                        m_dicMidListSchSH[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedSatStart + "_M_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedSatStart, strNo);
                                        m_dicMidListSchSM[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedSatEnd + "_H_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedSatEnd, strNo);
                                        m_dicMidListSchEH[nBaseNumber].Add(strDispKey);

                                        strDispKey = strContactOutputperiod + strContactOutputWeeklySchedSatEnd + "_M_" + strNo;
                                        gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputWeeklySchedSatEnd, strNo);
                                        m_dicMidListSchEM[nBaseNumber].Add(strDispKey);
                                    }
                                }
                            }
                        }
                        else if (SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputIndividualSchedEnd))
                        {
                            // The current column count is the index the first dated-schedule
                            // column will get. Later code treats every list entry at or beyond
                            // this index as a dated column and stops the weekly read-back there.
                            m_IndividualSchedule[nBaseNumber] = gdBase.Cols.Count;

                            nTimeWidth = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                            // The global calendar date is read once, so every dated slot in this
                            // header shows the same month and day.
                            DateTime dtTmpDate = SSCommon.g_dtCalendarDate;

                            string strTmpDate = string.Empty;
                            CellRange crTmp;

                            for (int i = 1; i <= 12; i++)
                            {
                                // Dated slots use their own range, OutputIndiStart..OutputIndiEnd,
                                // which is independent of the weekly range.
                                if (i >= MainDataList.SchedData.OutputIndiStart &&
                                    i <= MainDataList.SchedData.OutputIndiEnd)
                                {
                                    strNo = SSCommon.ZeroFillFormat(i, nTimeWidth);
                                    strContactOutputperiod = strDisplayKeyName.Substring(0, strDisplayKeyName.Length - strContactOutputIndividualSchedEnd.Length);

                                    strDispKey = strContactOutputperiod + strContactOutputIndividualSchedStart + "_H_" + strNo;
                                    gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputIndividualSchedStart, strNo);
                                    // The caption text is the START key's Code4, a colon, the
                                    // month-day string, a space and the slot number. All four
                                    // columns of a slot get the same text.
                                    strTmpDate = MainDataList.HeaderCaptions[strContactOutputperiod + strContactOutputIndividualSchedStart].Code4 + ":" + SSCommon.GetMonthDayString(dtTmpDate) + " " + strNo;
                                    // Right after AddScheduleData, the last column is the one just
                                    // added. The caption goes into row 3 of that column, so it
                                    // depends on the add having appended exactly one column.
                                    gdBase.SetData(3, gdBase.Cols.Count - 1, strTmpDate);
                                    m_dicMidListSchSH[nBaseNumber].Add(strDispKey);

                                    strDispKey = strContactOutputperiod + strContactOutputIndividualSchedStart + "_M_" + strNo;
                                    gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputIndividualSchedStart, strNo);
                                    gdBase.SetData(3, gdBase.Cols.Count - 1, strTmpDate);
                                    m_dicMidListSchSM[nBaseNumber].Add(strDispKey);

                                    strDispKey = strContactOutputperiod + strContactOutputIndividualSchedEnd + "_H_" + strNo;
                                    gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputIndividualSchedEnd, strNo);
                                    gdBase.SetData(3, gdBase.Cols.Count - 1, strTmpDate);
                                    m_dicMidListSchEH[nBaseNumber].Add(strDispKey);

                                    strDispKey = strContactOutputperiod + strContactOutputIndividualSchedEnd + "_M_" + strNo;
                                    gdBase.AddScheduleData(strDispKey, strContactOutputperiod + strContactOutputIndividualSchedEnd, strNo);
                                    gdBase.SetData(3, gdBase.Cols.Count - 1, strTmpDate);
                                    m_dicMidListSchEM[nBaseNumber].Add(strDispKey);
                                }
                            }

                            // The range covers row 3 from the first dated column to the current
                            // last column, so all dated caption cells become left-aligned.
                            // EDIT_ROW is not included, because it is appended only at the very
                            // end.
                            crTmp = gdBase.GetCellRange(3, m_IndividualSchedule[nBaseNumber], 3, gdBase.Cols.Count - 1);
                            crTmp.StyleNew.TextAlign = TextAlignEnum.LeftCenter;
                        }
                        else
                        {
                            // Keys with the alarm-monitored suffix get the same header treatment
                            // as other plain keys. They also get their caption's Code5 written
                            // into row 4 of their column.
                            if (SSCommon.RightSameCheck(strDisplayKeyName, strContactOutputAlarmMonitoredUsually))
                            {
                                gdBase.MakeListHeaderCode5(strDisplayKeyName);
                                m_aryMidList.Add(strDisplayKeyName);

                                // The column is found by the key name just created, and a trailing
                                // space is appended to the Code5 text.
                                gdBase.SetData(4, gdBase.Cols[strDisplayKeyName].Index, MainDataList.HeaderCaptions[strDisplayKeyName].Code5 + " ");
                            }
                            else
                            {
                                gdBase.MakeListHeaderCode5(strDisplayKeyName);
                                m_aryMidList.Add(strDisplayKeyName);
                            }

                            // Each sound-number key for contacts 1 and 2 is followed at once by
                            // its CUSTOM companion column. This keeps the companion directly after
                            // its number column in both the grid and m_aryMidList.
                            if (strDisplayKeyName.Equals("CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_CUSTOM");
                                m_aryMidList.Add("CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_CUSTOM");
                            }
                            if (strDisplayKeyName.Equals("CU_CONTACT_OUTPUT_1_OPTION_SOUND_START_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CU_CONTACT_OUTPUT_1_OPTION_SOUND_START_CUSTOM");
                                m_aryMidList.Add("CU_CONTACT_OUTPUT_1_OPTION_SOUND_START_CUSTOM");
                            }
                            if (strDisplayKeyName.Equals("CU_CONTACT_OUTPUT_1_OPTION_SOUND_END_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CU_CONTACT_OUTPUT_1_OPTION_SOUND_END_CUSTOM");
                                m_aryMidList.Add("CU_CONTACT_OUTPUT_1_OPTION_SOUND_END_CUSTOM");
                            }
                            if (strDisplayKeyName.Equals("CU_CONTACT_OUTPUT_2_UNLOCK_SOUND_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CU_CONTACT_OUTPUT_2_UNLOCK_SOUND_CUSTOM");
                                m_aryMidList.Add("CU_CONTACT_OUTPUT_2_UNLOCK_SOUND_CUSTOM");
                            }
                            if (strDisplayKeyName.Equals("CU_CONTACT_OUTPUT_2_OPTION_SOUND_START_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CU_CONTACT_OUTPUT_2_OPTION_SOUND_START_CUSTOM");
                                m_aryMidList.Add("CU_CONTACT_OUTPUT_2_OPTION_SOUND_START_CUSTOM");
                            }
                            if (strDisplayKeyName.Equals("CU_CONTACT_OUTPUT_2_OPTION_SOUND_END_NO"))
                            {
                                gdBase.MakeListHeaderCode5("CU_CONTACT_OUTPUT_2_OPTION_SOUND_END_CUSTOM");
                                m_aryMidList.Add("CU_CONTACT_OUTPUT_2_OPTION_SOUND_END_CUSTOM");
                            }
                        }
                    }
                }

                // リモート警報接点出力のその他ヘッダ変更対応
                gdBase.MakeListHeaderCode5("CU_OPTIONRELAY_KEY");

                // グリッドヘッダ作成後に、作った項目に対してのコンボボックス内容作成を行う
                SetCmnCmbBox(m_DispContact);

                ////////////////////////////////////////////////////////////////////////////////
                switch (m_DispContact)
                {
                    // For the active contact, the SIF event-node button column is locked against
                    // editing, sorting and filtering. That column must already exist in gdBase. An
                    // m_DispContact outside Contact_1..Contact_10 leaves every column as it is.
                    case (int)DispContact.Contact_1:
                        // SIF送信フォルダ番号(選択ボタン)の編集不可
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO_BTN"].AllowEditing = false;


                        // ソートを禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO_BTN"].AllowSorting = false;
                        // フィルタ検索を禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO_BTN"].AllowFiltering = AllowFiltering.None;
                        break;
                    case (int)DispContact.Contact_2:
                        // SIF送信フォルダ番号(選択ボタン)の編集不可
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO_BTN"].AllowEditing = false;


                        // ソートを禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO_BTN"].AllowSorting = false;
                        // フィルタ検索を禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO_BTN"].AllowFiltering = AllowFiltering.None;
                        break;
                    case (int)DispContact.Contact_3:
                        // SIF送信フォルダ番号(選択ボタン)の編集不可
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_3_SIF_EVENT_NODE_NO_BTN"].AllowEditing = false;


                        // ソートを禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_3_SIF_EVENT_NODE_NO_BTN"].AllowSorting = false;
                        // フィルタ検索を禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_3_SIF_EVENT_NODE_NO_BTN"].AllowFiltering = AllowFiltering.None;
                        break;
                    case (int)DispContact.Contact_4:
                        // SIF送信フォルダ番号(選択ボタン)の編集不可
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_4_SIF_EVENT_NODE_NO_BTN"].AllowEditing = false;


                        // ソートを禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_4_SIF_EVENT_NODE_NO_BTN"].AllowSorting = false;
                        // フィルタ検索を禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_4_SIF_EVENT_NODE_NO_BTN"].AllowFiltering = AllowFiltering.None;
                        break;
                    case (int)DispContact.Contact_5:
                        // SIF送信フォルダ番号(選択ボタン)の編集不可
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_5_SIF_EVENT_NODE_NO_BTN"].AllowEditing = false;


                        // ソートを禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_5_SIF_EVENT_NODE_NO_BTN"].AllowSorting = false;
                        // フィルタ検索を禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_5_SIF_EVENT_NODE_NO_BTN"].AllowFiltering = AllowFiltering.None;
                        break;
                    case (int)DispContact.Contact_6:
                        // SIF送信フォルダ番号(選択ボタン)の編集不可
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_6_SIF_EVENT_NODE_NO_BTN"].AllowEditing = false;


                        // ソートを禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_6_SIF_EVENT_NODE_NO_BTN"].AllowSorting = false;
                        // フィルタ検索を禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_6_SIF_EVENT_NODE_NO_BTN"].AllowFiltering = AllowFiltering.None;
                        break;
                    case (int)DispContact.Contact_7:
                        // SIF送信フォルダ番号(選択ボタン)の編集不可
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_7_SIF_EVENT_NODE_NO_BTN"].AllowEditing = false;


                        // ソートを禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_7_SIF_EVENT_NODE_NO_BTN"].AllowSorting = false;
                        // フィルタ検索を禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_7_SIF_EVENT_NODE_NO_BTN"].AllowFiltering = AllowFiltering.None;
                        break;
                    case (int)DispContact.Contact_8:
                        // SIF送信フォルダ番号(選択ボタン)の編集不可
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_8_SIF_EVENT_NODE_NO_BTN"].AllowEditing = false;


                        // ソートを禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_8_SIF_EVENT_NODE_NO_BTN"].AllowSorting = false;
                        // フィルタ検索を禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_8_SIF_EVENT_NODE_NO_BTN"].AllowFiltering = AllowFiltering.None;
                        break;
                    case (int)DispContact.Contact_9:
                        // SIF送信フォルダ番号(選択ボタン)の編集不可
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_9_SIF_EVENT_NODE_NO_BTN"].AllowEditing = false;


                        // ソートを禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_9_SIF_EVENT_NODE_NO_BTN"].AllowSorting = false;
                        // フィルタ検索を禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_9_SIF_EVENT_NODE_NO_BTN"].AllowFiltering = AllowFiltering.None;
                        break;
                    case (int)DispContact.Contact_10:
                        // SIF送信フォルダ番号(選択ボタン)の編集不可
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_10_SIF_EVENT_NODE_NO_BTN"].AllowEditing = false;


                        // ソートを禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_10_SIF_EVENT_NODE_NO_BTN"].AllowSorting = false;
                        // フィルタ検索を禁止
                        this.gdBase.Cols["CU_CONTACT_OUTPUT_10_SIF_EVENT_NODE_NO_BTN"].AllowFiltering = AllowFiltering.None;
                        break;
                }
                ////////////////////////////////////////////////////////////////////////////////

                //初期化
                int nCnt = this.gdBase.Rows.Count;
                // A single settings holder is reused for every terminal. SettingDataInit resets it
                // at the top of each row, so values from the previous terminal don't leak into the
                // next one.
                TerminalDataList TerminalListTemp = new TerminalDataList();
                TerminalBaseDataList TerminalBaseTemp = null;
                string strDeviceType = string.Empty;
                List<string> ConVal = null;
                List<string> ConTemp = null;
                string strKind = string.Empty;
                int nTmpCnt = 0;
                string strCalendarDate = string.Empty;
                int num = -1;
                string strDeviceName = string.Empty;
                string strItemFlag = string.Empty;

                // These are the rows selected by the current filter name. Their order sets the
                // order of grid rows.
                SystemDataList.TermTouRoom[] terms = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);
                int startIndex = 0;
                int finishIndex = 0;

                // The window is half-open: rows run from startIndex up to but not including
                // finishIndex. For example, 0 and 50 give rows 0 to 49, and if the two are equal,
                // no rows are added.
                SSCommon.GetTermDispRowsIndex(ref startIndex, ref finishIndex, terms.Length);
                for (int nTermIdx = startIndex; nTermIdx < finishIndex; nTermIdx++)
                {
                    // The terminal number keys the base list lookup, the database read and the
                    // dated-schedule update for this row.
                    string strTerminalNo = terms[nTermIdx].TERM_NO_CD;

                    TerminalBaseTemp = MainDataList.TerminalBaseList[strTerminalNo];
                    strDeviceType = TerminalBaseTemp.TerminalData["BI_DEVICE_TYPE"];
                    // The device-type string maps to a device name. All later capability checks
                    // and the device-name comparisons for IXGW-LC and IXW-MA use that name.
                    strDeviceName = MainDataList.DeviceTypes[strDeviceType].KeyName; // 機器種別文字セット
                    SSCommon.SettingDataInit(ref TerminalListTemp);

                    // The holder is filled from the database for this terminal. The result is not
                    // checked, so the row is still added.
                    SSCommon.IsDBDataMinimumRead(SqlConn, strTerminalNo, ref TerminalListTemp, "CU_CONTACT_OUTPUT_1_NAME");

                    this.gdBase.Rows.Add();

                    // nCnt is the index of the row just added. Every cell write until the end of
                    // this iteration targets it.
                    nCnt = this.gdBase.Rows.Count - 1;

                    // The release type decides the sound lists below and the output-time combo for
                    // contact 1. "IX" is the only value compared.
                    strKind = SSCommon.ChkReleaseType(TerminalBaseTemp);
                    strItemFlag = MainDataList.DeviceTypes[strDeviceType].ItemFlag;

                    // The column count is taken before MakeHeaderData, which may append columns.
                    // The statement after that call shifts m_IndividualSchedule[nBaseNumber] by
                    // the difference. The read-back loop reads
                    // m_IndividualSchedule[m_DispContact], so the two agree only when nBaseNumber
                    // equals m_DispContact.
                    int nColCnt = this.gdBase.Cols.Count;

                    // グリッドヘッダ情報をGridに登録する
                    this.gdBase.MakeHeaderData(SqlConn, nCnt, TerminalBaseTemp, SSCommon.TryParseInt32(TerminalBaseTemp.TerminalData["CONS_NUMBER"]));

                    // ヘッダ登録で増えた列数分、個別スケジュールの開始列をずらす
                    m_IndividualSchedule[nBaseNumber] += this.gdBase.Cols.Count - nColCnt;

                    #region 音設定

                    //// 音リスト
                    ConTemp = null;
                    // ConVal holds the unlock-sound choices and ConTemp holds the base list for
                    // the option start and end sounds. Both are set again for each terminal.
                    ConVal = new List<string>();
                    // For the IX release type, the unlock sounds come from the UnlockSound table
                    // chosen by the device type's ItemFlag, merged with the terminal's user
                    // sounds.
                    if (strKind == "IX")
                    {
                        ConTemp = SSCommon.CreateDefaultSoundsList();
                        ConVal = SSCommon.CreateSoundsList(TerminalListTemp.UserSounds, ComboBoxItems.UnlockSound[strItemFlag].Values.ToList());
                    }
                    else
                    {
                        // For other release types, the option-sound base comes from the Version 3
                        // defaults for this device name. The unlock list depends on whether the
                        // device uses the DM7 sound set.
                        ConTemp = SSCommon.CreateDefaultSoundsListVer3(strDeviceName);
                        if (Device.IsContactOutputUnlockDM7Sounds(strDeviceName))
                        {
                            ConVal = SSCommon.CreateSoundsList(TerminalListTemp.UserSounds, ComboBoxItems.DefaultSoundVer5DM7.Values.ToList());
                        }
                        else
                        {
                            ConVal = SSCommon.CreateSoundsList(TerminalListTemp.UserSounds, SSCommon.CreateDefaultSoundsListVer3(strDeviceName));
                        }

                    }

                    // 出力端子X使用の場合は、Grid情報のDBマッピング先であるTerminalListTempの中に該当するDisplayKeyが存在するかどうかチェックする
                    if (TerminalListTemp.AllSettingList.Contains(strContactOutput + strContactOutputUsageVer3))
                    {
                        // コンボボックス設定
                        this.gdBase.SetCellDataMap(SSCommon.CreateContactOutputUseComboList(strDeviceName, m_DispContact), nCnt, strContactOutput + strContactOutputUsageVer3);
                    }
                    else
                    {
                        // Gridに登録(グレー色)
                        this.gdBase.GetCellRange(nCnt, this.gdBase.Cols[strContactOutput + strContactOutputUsageVer3].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }

                    // Sound combos are set only for contacts 1 and 2, because those are the only
                    // contacts whose sound columns are named here. For other contacts this step
                    // does nothing.
                    switch (m_DispContact)
                    {
                        case (int)DispContact.Contact_1:
                            // 機能対応機種の場合にセット
                            this.gdBase.SetCellCmbData(ConVal, nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_NO"].Index);
                            // The option start and end columns each get their own list built from
                            // ConTemp, rather than sharing one instance.
                            this.gdBase.SetCellCmbData(SSCommon.CreateSoundsList(TerminalListTemp.UserSounds, ConTemp), nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_1_OPTION_SOUND_START_NO"].Index);
                            this.gdBase.SetCellCmbData(SSCommon.CreateSoundsList(TerminalListTemp.UserSounds, ConTemp), nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_1_OPTION_SOUND_END_NO"].Index);

                            // 出力時間指定モード設定
                            if (strKind == "IX")
                            {
                                // The output-time mode combo is given only for the IX release type
                                // and only for contact 1.
                                gdBase.SetCellDataMap(ComboBoxItems.OutputTimeSelect, nCnt, "CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL");
                            }

                            break;
                        case (int)DispContact.Contact_2:
                            // 機能対応機種の場合にセット
                            this.gdBase.SetCellCmbData(ConVal, nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_2_UNLOCK_SOUND_NO"].Index);
                            this.gdBase.SetCellCmbData(SSCommon.CreateSoundsList(TerminalListTemp.UserSounds, ConTemp), nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_2_OPTION_SOUND_START_NO"].Index);
                            this.gdBase.SetCellCmbData(SSCommon.CreateSoundsList(TerminalListTemp.UserSounds, ConTemp), nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_2_OPTION_SOUND_END_NO"].Index);

                            break;
                    }
                    #endregion

                    #region オプション機能対応設定
                    // オプション機能対応情報
                    gdBase.MakeListData(nCnt, TerminalListTemp, m_aryMidList, strKind);

                    // Gridに登録(グレー色)
                    if (!TerminalListTemp.AllSettingList.Contains(strContactOutput + strContactOutputUsageVer3))
                    {
                        // The usage cell is greyed again after MakeListData fills the row. The
                        // grey background is then in place whatever that call did to the cell.
                        this.gdBase.GetCellRange(nCnt, this.gdBase.Cols[strContactOutput + strContactOutputUsageVer3].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    #endregion オプション機能対応機種の値を入れ直す

                    #region 機能対応機種別設定制御
                    //////////////////////////////////////////////////////////////////////////
                    // IXGW-LCの出力端子使用設定を編集出来ないよう設定する
                    if (strDeviceName == "IXGW-LC")
                    {
                        // Usage is locked for IXGW-LC whether or not the usage key exists for the
                        // terminal.
                        gdBase.CellDisable(
                            nCnt,
                            strContactOutput + strContactOutputUsageVer3,
                            true
                        );
                    }

                    // 出力端子X-リモート警報接点出力<その他>設定可否制御
                    if (!Device.CanUseContactOutputOptionRelayIfFeatureIsSet(strDeviceName))
                    {
                        // The option-relay column for this contact is found through the one-based
                        // number m_DispContact + 1.
                        gdBase.CellDisable(
                            nCnt,
                            SettingKeys.ContactOutputContactNoToKeyNameOptionRelay(m_DispContact + 1),
                            true
                        );
                    }
                    #endregion

                    #region 設定可能な機器にて自動でコンボボックス1つ目の選択項目の内容値が入らない対応
                    // Only contact 1 gets a default usage value. When its cell is empty, the first
                    // key of the usage combo list is written, so a supported device never shows a
                    // blank choice.
                    switch (m_DispContact)
                    {
                        case (int)DispContact.Contact_1:
                            // 選択肢が未選択状態(値なし状態の場合に，先頭選択肢で入れ直す)
                            if (string.IsNullOrEmpty(
                                    SSCommon.TryParseString(
                                        this.gdBase.GetData(nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_1_USAGE_VER3"].Index))))
                            {
                                // The list is rebuilt here with the same arguments as the combo.
                                // First() would throw if it came back empty.
                                this.gdBase.SetData(
                                    nCnt,
                                    this.gdBase.Cols["CU_CONTACT_OUTPUT_1_USAGE_VER3"].Index,
                                    SSCommon.CreateContactOutputUseComboList(strDeviceName, m_DispContact).First().Key);
                            }

                            // 出力端子1-出力時間(分)欄の編集可否を設定する
                            var guiObjOutputTime1 = this.gdBase.GetCellRange(nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_1_OUTPUT_TIME"].Index);

                            // 設定可能でない場合は、グレーにし入力できない様に設定する
                            if (!(Device.CanEditOutputTime(strDeviceName)))
                            {
                                // When the device can't edit output time, both the mode cell and
                                // the time cell are greyed.
                                this.gdBase.GetCellRange(nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                guiObjOutputTime1.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }
                            else
                            {
                                // 出力端子1-出力時間(分)切替
                                var strContactOutput1OutputTimeSel = SSCommon.TryParseString(
                                                                        this.gdBase.GetData(nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL"].Index));

                                // 出力端子1-出力時間(分)欄
                                if (!string.IsNullOrEmpty(strContactOutput1OutputTimeSel))
                                {
                                    // The mode value decides whether the time cell can be edited.
                                    // An empty mode leaves the background untouched.
                                    switch (strContactOutput1OutputTimeSel)
                                    {
                                        // Mode "0" greys the time cell and clears its value, so a
                                        // stale time is not shown.
                                        case "0":
                                            // 出力端子1-出力時間(分)欄
                                            guiObjOutputTime1.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                            this.gdBase.SetData(nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_1_OUTPUT_TIME"].Index, string.Empty);
                                            break;
                                        // Any other non-empty mode makes the time cell editable.
                                        default:
                                            guiObjOutputTime1.StyleNew.BackColor = SSConst.m_ColorEditable;
                                            break;
                                    }
                                }

                                // Only IXW-MA gets the terminal-select button on contact 1, and
                                // only when output time is editable.
                                if (strDeviceName == "IXW-MA")
                                {
                                    // IX-MAに出力端子X選択ボタンを設定
                                    this.gdBase.ColumnSetToTermSelectButton("CU_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO_BTN");
                                }
                            }

                            break;
                        default:
                            // The one-based contact number is converted to column names, so
                            // contacts 2 to 10 share this branch. Unlike contact 1, it has no "0"
                            // mode check and no default usage value.
                            var nIndexNumber = m_DispContact + 1;
                            var ContactOutputTimeSelect = SettingKeys.ContactOutputContactNoToKeyNameOutputTimeSel(nIndexNumber);
                            var ContactOutputTime = SettingKeys.ContactOutputContactNoToKeyNameOutputTime(nIndexNumber);

                            // 出力端子X-出力時間(分)欄
                            var guiObjOutputTime2 = this.gdBase.GetCellRange(nCnt, this.gdBase.Cols[ContactOutputTime].Index);

                            // 設定可能でない場合は、グレーにし入力できない様に設定する
                            if (!(Device.CanEditOutputTime(strDeviceName)))
                            {
                                this.gdBase.GetCellRange(nCnt, this.gdBase.Cols[ContactOutputTimeSelect].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                guiObjOutputTime2.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }
                            else
                            {
                                // 出力端子X-出力時間(分)切替
                                var strContactOutputXOutputTimeSel = SSCommon.TryParseString(this.gdBase.GetData(nCnt, this.gdBase.Cols[ContactOutputTimeSelect].Index));

                                // 出力端子X-出力時間(分)欄の編集可否を設定する
                                if (!string.IsNullOrEmpty(strContactOutputXOutputTimeSel))
                                {
                                    // Any non-empty mode makes the time cell editable here,
                                    // including "0".
                                    guiObjOutputTime2.StyleNew.BackColor = SSConst.m_ColorEditable;
                                }

                                // IX-MAで出力端子数の範囲内であれば選択ボタンを設定
                                if (strDeviceName == "IXW-MA" &&
                                    Device.ContactOutputNum(strDeviceName) >= nIndexNumber)
                                {
                                    // The button is added only when the contact number is within
                                    // the device's output count. For example, a count of 4 covers
                                    // contacts 2 to 4 in this branch but not contact 5.
                                    this.gdBase.ColumnSetToTermSelectButton(SettingKeys.ContactOutputContactNoToKeyNameSifEventNodeNoBtn(nIndexNumber));
                                }
                            }

                            break;
                    }

                    // 設定可能でない場合は、グレーにし入力できない様に設定する
                    if (!Device.CanEditUnlockKey(strDeviceName))
                    {
                        switch (m_DispContact)
                        {
                            case (int)DispContact.Contact_1:
                                // Unlock-key greying applies only to contacts 1 and 2, the only
                                // contacts with an unlock-key column named here.
                                this.gdBase.GetCellRange(nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_1_UNLOCK_KEY"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                break;
                            case (int)DispContact.Contact_2:
                                this.gdBase.GetCellRange(nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_2_UNLOCK_KEY"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                break;
                        }
                    }

                    // 設定可能でない場合は、グレーにし入力できない様に設定する
                    if (!Device.CanEditUnlockSound(strDeviceName))
                    {
                        switch (m_DispContact)
                        {
                            case (int)DispContact.Contact_1:
                                // Unlock-sound greying likewise applies only to contacts 1 and 2.
                                this.gdBase.GetCellRange(nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_NO"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                break;
                            case (int)DispContact.Contact_2:
                                this.gdBase.GetCellRange(nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_2_UNLOCK_SOUND_NO"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                break;
                        }
                    }

                    // 設定可能でない場合は、グレーにし入力できない様に設定する
                    if (!Device.CanEditOptionSoundStart(strDeviceName))
                    {
                        switch (m_DispContact)
                        {
                            case (int)DispContact.Contact_1:
                                this.gdBase.GetCellRange(nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_1_OPTION_SOUND_START_NO"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                break;
                            case (int)DispContact.Contact_2:
                                this.gdBase.GetCellRange(nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_2_OPTION_SOUND_START_NO"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                break;
                        }
                    }

                    // 設定可能でない場合は、グレーにし入力できない様に設定する
                    if (!Device.CanEditOptionSoundEnd(strDeviceName))
                    {
                        switch (m_DispContact)
                        {
                            case (int)DispContact.Contact_1:
                                this.gdBase.GetCellRange(nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_1_OPTION_SOUND_END_NO"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                break;
                            case (int)DispContact.Contact_2:
                                this.gdBase.GetCellRange(nCnt, this.gdBase.Cols["CU_CONTACT_OUTPUT_2_OPTION_SOUND_END_NO"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                break;
                        }
                    }

                    // The width is set again here because the read-back below cuts exactly this
                    // many characters off each key.
                    nTimeWidth = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                    // 出力設定 曜日指定(日~土) 出力時刻入力欄部分のカラム編集不可処理
                    for (int i = 0; i < m_dicMidListSchSH[m_DispContact].Count; i++)
                    {
                        // 曜日別出力設定
                        gdBase.GetCellRange(nCnt, this.gdBase.Cols[m_dicMidListSchSH[m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        // Every weekly and dated slot cell of this contact is greyed first. The
                        // capability check below can then make them editable again.
                        gdBase.GetCellRange(nCnt, this.gdBase.Cols[m_dicMidListSchSM[m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(nCnt, this.gdBase.Cols[m_dicMidListSchEH[m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(nCnt, this.gdBase.Cols[m_dicMidListSchEM[m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    // The scheduling count is compared with the zero-based index. For example, a
                    // count of 2 makes contacts 1 and 2 (index 0 and 1) editable, and contact 3
                    // stays grey.
                    if (Device.ContactOutputScheduling(strDeviceName) > m_DispContact)
                    {
                        for (int i = 0; i < m_dicMidListSchSH[m_DispContact].Count; i++)
                        {
                            // 曜日別出力設定
                            gdBase.GetCellRange(nCnt, this.gdBase.Cols[m_dicMidListSchSH[m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            gdBase.GetCellRange(nCnt, this.gdBase.Cols[m_dicMidListSchSM[m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            gdBase.GetCellRange(nCnt, this.gdBase.Cols[m_dicMidListSchEH[m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            gdBase.GetCellRange(nCnt, this.gdBase.Cols[m_dicMidListSchEM[m_DispContact][i]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                    }

                    // The option-relay value is set by key for every row, separately from
                    // MakeListData, because that column is not in m_aryMidList.
                    gdBase.SetTermData(nCnt, "CU_OPTIONRELAY_KEY", TerminalListTemp, strKind);

                    // リモート警報接点出力のその他グレー設定処理
                    if (!Device.CanEditOptionrelayKey(strDeviceName))
                    {
                        gdBase.GetCellRange(nCnt, this.gdBase.Cols["CU_OPTIONRELAY_KEY"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    #endregion

                    for (int i = 0; i < m_dicMidListSchSH[m_DispContact].Count; i++)
                    {
                        // Every hour cell gets HourPeriod and every minute cell gets MinutePeriod,
                        // dated slots included.
                        gdBase.SetCellCmbData(ComboBoxItems.HourPeriod, nCnt, this.gdBase.Cols[m_dicMidListSchSH[m_DispContact][i]].Index);
                        gdBase.SetCellCmbData(ComboBoxItems.MinutePeriod, nCnt, this.gdBase.Cols[m_dicMidListSchSM[m_DispContact][i]].Index);
                        gdBase.SetCellCmbData(ComboBoxItems.HourPeriod, nCnt, this.gdBase.Cols[m_dicMidListSchEH[m_DispContact][i]].Index);
                        gdBase.SetCellCmbData(ComboBoxItems.MinutePeriod, nCnt, this.gdBase.Cols[m_dicMidListSchEM[m_DispContact][i]].Index);
                    }
                    // 出力設定(スケジュール設定)
                    // ▼テーブルからの読み込み
                    for (int i = 0; i < m_dicMidListSchSH[m_DispContact].Count; i++)
                    {
                        // Weekly entries come before dated ones in the lists, so the first column
                        // at or past the dated start ends the loop. The slicing below only fits
                        // weekly key names.
                        if (this.gdBase.Cols[m_dicMidListSchSH[m_DispContact][i]].Index >= m_IndividualSchedule[m_DispContact])
                        {
                            break;
                        }
                        // The last nTimeWidth characters are the slot number. For example,
                        // "..._SUN_START_H_03" with width 2 gives 3.
                        num = SSCommon.TryParseInt32(m_dicMidListSchSH[m_DispContact][i].Remove(0, m_dicMidListSchSH[m_DispContact][i].Length - nTimeWidth));
                        // The key is cut by nTimeWidth + 6 + 2 + 1 + 3 characters.
                        // "P_WEEKLY_SCHED_SUN_START_H_03" becomes "P_WEEKLY_SCHED_", with the
                        // three-letter day code removed too, so it fits only three-letter day
                        // codes.
                        strContactOutputperiod = m_dicMidListSchSH[m_DispContact][i].Substring(0, m_dicMidListSchSH[m_DispContact][i].Length - nTimeWidth - "_START".Length - "_H".Length - "_".Length - 3);
                        nTmpCnt = SSCommon.GetWeekIndex(m_dicMidListSchSH[m_DispContact][i], strContactOutputperiod);

                        // The stored schedule is indexed by one-based contact number, then week
                        // index, then slot number. Slots with no stored entry are left blank.
                        if (TerminalListTemp.ContactOutputWeeklySched[m_DispContact + 1][nTmpCnt].ContainsKey(num) == true)
                        {
                            // The stored value is split into pieces. Item 0 is the start time and
                            // item 1 is the end time.
                            ConVal = SSCommon.SubStringData(TerminalListTemp.ContactOutputWeeklySched[m_DispContact + 1][nTmpCnt][num]);
                            // The start time is split on ':'. Item 0 goes to the hour cell and
                            // item 1 to the minute cell of the same slot, because the four lists
                            // are parallel.
                            ConTemp = SSCommon.SubStringData(SSCommon.GetArrayItem(ConVal, 0, false), ":");

                            // This overload finds the column by its name and not by its index.
                            this.gdBase.SetData(nCnt, m_dicMidListSchSH[m_DispContact][i], SSCommon.GetArrayItem(ConTemp, 0, false));
                            this.gdBase.SetData(nCnt, m_dicMidListSchSM[m_DispContact][i], SSCommon.GetArrayItem(ConTemp, 1, false));

                            // The end time is split the same way into the end-hour and end-minute
                            // cells.
                            ConTemp = SSCommon.SubStringData(SSCommon.GetArrayItem(ConVal, 1, false), ":");

                            this.gdBase.SetData(nCnt, m_dicMidListSchEH[m_DispContact][i], SSCommon.GetArrayItem(ConTemp, 0, false));
                            this.gdBase.SetData(nCnt, m_dicMidListSchEM[m_DispContact][i], SSCommon.GetArrayItem(ConTemp, 1, false));
                        }
                    }

                    // 日付変更はこの後(個別スケジュール読出はここにもあるが、日付変更を反映させるためこの位置に配置)----->
                    strCalendarDate = SSCommon.g_dtCalendarDate.Year + "/" + SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Month, 2) + "/" + SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Day, 2);

                    // 出力スケジュール_年/月/日ごと
                    IndividualSchedUpdate(strTerminalNo, nCnt, strCalendarDate);

                    // The usage value is read after the default-value and read-back steps, so a
                    // default written above is what gets passed on.
                    string strContactOutputTime = SSCommon.TryParseString(this.gdBase.GetData(nCnt, this.gdBase.Cols[strContactOutput + strContactOutputUsageVer3].Index));

                    // The combo-dependent column settings run last for each row, after all values
                    // are filled.
                    ChgComboBoxColSetting(SqlConn, strDeviceName, nCnt, strContactOutput + strContactOutputUsageVer3, strContactOutputTime, TerminalListTemp);
                    // <-----日付変更はこの前(個別スケジュール読出はここにもあるが、日付変更を反映させるためこの位置に配置)
                }

                // The hidden EDIT_ROW column is appended after every row is built, so it is the
                // last column and lies outside the dated-schedule range.
                this.gdBase.Cols.Add();
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                // It stays hidden, so it adds no visible column.
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].Visible = false;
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
                // EndUpdate runs on success and on failure alike.
                this.gdBase.EndUpdate();
            }

        }

    }
}
