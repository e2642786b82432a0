/*
 * Copies one row of the gdBase grid into a TerminalDataList passed by ref: timer-change
 * group/priority pairs, weekly schedule entries filed by weekday, and individual schedule entries
 * filed under the calendar date in Commons.SSCommon.g_dtCalendarDate. Each entry is built as text
 * fields joined by "&&&", read from columns named in parallel per-kind lists (m_dicMidListSch*,
 * m_dicTimerChg*), and the grid column index m_IndividualSchedule separates weekly columns from
 * individual ones. When m_KindCallSend formats as "0" the Call* collections are written, otherwise
 * the ContactInput* collections indexed by it. After the schedule writes, each touched schedule
 * dictionary is rebuilt with its values sorted as strings and renumbered from 1. Private helpers
 * map a contact-input-1 key name to a column name, with substitutions for older device types.
 */
using System;
using System.Collections.Generic;
using SupportTool.Controls;

namespace SupportTool.Displays
{
    #region "ListCallSend class"
    public partial class ListCallSend : Forms.ChildDisplay, Forms.ICautionList
    {
        #region IndividualDataSetting(),WeeklySchedSave(),IndividualSchedSave() メソッド
        /// <summary>
        /// ● 制御結線データを端末更新情報に設定するメソッド
        /// 　▲端末更新情報を編集してパラメータに設定する
        /// </summary>
        /// <param name="TDataList">端末更新情報※ref</param>
        /// <param name="iRow">行位置</param>
        public void IndividualDataSetting(ref ConfigFiles.TerminalDataList TDataList, int iRow)
        {
            try
            {
                string sData;
                string sGrp = string.Empty;
                string sPri = string.Empty;
                string sWriteData = string.Empty;
                string sOutMode = string.Empty;
                string sPsgKind = string.Empty;

                // A key that formats as "0" targets the single CallTimerChg list; every other key
                // indexes ContactInputTimerChg, so that collection must already hold a list for
                // each such key. Each target list is cleared before refilling, so after the call
                // it mirrors the row exactly.
                foreach (int key in m_dicTimerChgGrp.Keys)
                {
                    if ("0" == Commons.SSCommon.TryParseString(key))
                    {
                        TDataList.CallTimerChg.Clear();
                    }
                    else
                    {
                        TDataList.ContactInputTimerChg[key].Clear();
                    }

                    // m_dicTimerChgGrp[key] and m_dicTimerChgPri[key] are parallel lists of column
                    // names; index i must exist in both or the lookup throws, and the catch below
                    // reports and rethrows it.
                    for (int i = 0; i < m_dicTimerChgGrp[key].Count; i++)
                    {
                        sData = Commons.SSCommon.TryParseString(gdBase.GetData(iRow, m_dicTimerChgGrp[key][i]));
                        sPri = Commons.SSCommon.TryParseString(gdBase.GetData(iRow, m_dicTimerChgPri[key][i]));
                        // Builds "data&&&priority"; cells holding 3 and 1 give "3&&&1". The pair
                        // is stored only when the priority text is non-empty, so a group with an
                        // empty priority is dropped, while an empty group with a priority still
                        // gives "&&&1".
                        sWriteData = sData + "&&&" + sPri;

                        if ("0" == Commons.SSCommon.TryParseString(key))
                        {
                            if (!string.IsNullOrEmpty(sPri))
                            {
                                TDataList.CallTimerChg.Add(sWriteData);
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(sPri))
                            {
                                TDataList.ContactInputTimerChg[key].Add(sWriteData);
                            }
                        }

                        //グレーアウトのセルは変更不可
                        if (gdBase.GetCellRange(iRow, gdBase.Cols[m_dicTimerChgGrp[key][i]].Index).StyleNew.BackColor ==
                            Commons.SSConst.m_ColorUnEditable)
                        {
                            // Only the group cell's colour is tested. If it carries the uneditable
                            // colour, neither cell is repainted; otherwise both the group and the
                            // priority cell are set to the editable colour, replacing whatever
                            // colour they had.
                            continue;
                        }
                        //変更
                        gdBase.GetCellRange(iRow, gdBase.Cols[m_dicTimerChgGrp[key][i]].Index).StyleNew.BackColor = Commons.SSConst.m_ColorEditable;
                        gdBase.GetCellRange(iRow, gdBase.Cols[m_dicTimerChgPri[key][i]].Index).StyleNew.BackColor = Commons.SSConst.m_ColorEditable;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every method here reports the exception with the class and method name and then
                // rethrows it, so the caller still sees the failure and TDataList may be left
                // partly updated.
                Commons.SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// ● 週間スケジューラデータを端末更新情報に設定するメソッド
        /// 　▲端末更新情報を編集してパラメータに設定する
        /// </summary>
        /// <param name="TDataList">端末更新情報※ref</param>
        /// <param name="iRow">行位置</param>
        public void WeeklySchedSave(ref ConfigFiles.TerminalDataList TDataList, int iRow)
        {
            try
            {
                string sStartHour = string.Empty;   // 開始時
                string sStartMinute = string.Empty; // 開始分
                string sEndHour = string.Empty;     // 終了時
                string sEndMinute = string.Empty;   // 終了分
                string sGrp = string.Empty; // 入力1-(n) グループ番号
                string sPri = string.Empty; // 入力1-(n) 優先順位
                int iNo = 0;                            // Key値（スケジューラ設定連番）
                // Width of the numeric suffix at the end of each schedule column name; the same
                // width is used to cut that suffix off as the entry's serial number.
                int iSPSKeyLength = Commons.SSCommon.GetMaximumNumberOfDisplayDigits(12);
                string sSPS = string.Empty;     // スケジューラ内容
                int iWeekIdx = -1;
                string sSPSWeeklyKey = String.Empty;

                // Walks the start-hour column list for the current kind. The start-minute,
                // end-hour, end-minute, group and priority lists for the same kind are read at the
                // same index, so they need at least as many entries.
                for (int i = 0; i < m_dicMidListSchSH[m_KindCallSend].Count; i++)
                {
                    // 個別スケジューラ設定以降の項目に達したら終了
                    if (m_IndividualSchedule[m_KindCallSend] > 0 && m_IndividualSchedule[m_KindCallSend] <= gdBase.Cols[m_dicMidListSchSH[m_KindCallSend][i]].Index)
                    {
                        // When m_IndividualSchedule is positive, any column at or past that grid
                        // index belongs to IndividualSchedSave, and the loop stops at the first
                        // such column. Weekly columns must therefore come before them in list
                        // order. When the value is 0 or below, every column is treated as weekly.
                        break;
                    }

                    // The last iSPSKeyLength characters of the column name are parsed as the
                    // entry's serial number; with a width of 2, a name ending in "07" gives 7.
                    iNo = Commons.SSCommon.TryParseInt32(m_dicMidListSchSH[m_KindCallSend][i].Remove(0, m_dicMidListSchSH[m_KindCallSend][i].Length - iSPSKeyLength));

                    // Cuts from the end the serial digits, "_START" (6), "_H" (2), "_" (1) and
                    // three more characters, i.e. 12 plus the suffix width. The remaining prefix
                    // and the full name go to GetWeekIndex, which picks the weekday slot in the
                    // weekly lists. A name shorter than this throws.
                    sSPSWeeklyKey = m_dicMidListSchSH[m_KindCallSend][i].Substring(0, m_dicMidListSchSH[m_KindCallSend][i].Length - iSPSKeyLength - "_START".Length - "_H".Length - "_".Length - 3);

                    iWeekIdx = Commons.SSCommon.GetWeekIndex(m_dicMidListSchSH[m_KindCallSend][i], sSPSWeeklyKey);

                    sStartHour = Commons.SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchSH[m_KindCallSend][i]));
                    sStartMinute = Commons.SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchSM[m_KindCallSend][i]));
                    sEndHour = Commons.SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchEH[m_KindCallSend][i]));
                    sEndMinute = Commons.SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchEM[m_KindCallSend][i]));
                    sGrp = Commons.SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchGroupGRP[m_KindCallSend][i]));
                    sPri = Commons.SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchGroupPRI[m_KindCallSend][i]));

                    // Entry format is "SH:SM&&&EH:EM&&&GRP&&&PRI"; cells 08, 30, 17, 00, 2, 1 give
                    // "08:30&&&17:00&&&2&&&1". The entry is blanked only when all four time cells
                    // and the group are empty and the priority is empty or "0". A priority alone,
                    // such as 1, still keeps ":&&&:&&&&&&1".
                    sSPS = sStartHour + ":" + sStartMinute + "&&&" + sEndHour + ":" + sEndMinute + "&&&" + sGrp + "&&&" + sPri;

                    // 開始・終了時刻とグループ番号が設定されていなくて、
                    if (string.IsNullOrEmpty(sStartHour) && string.IsNullOrEmpty(sStartMinute) && string.IsNullOrEmpty(sEndHour)
                        && string.IsNullOrEmpty(sEndMinute) && string.IsNullOrEmpty(sGrp))
                    {
                        // 優先順位が未設定ならば
                        if (string.IsNullOrEmpty(sPri) || sPri.Equals("0"))
                        {
                            // スケジューラ設定を空欄にして削除
                            sSPS = string.Empty;
                        }
                    }

                    if ("0" == Commons.SSCommon.TryParseString(m_KindCallSend))
                    {
                        // An existing serial is removed when the entry is blank and overwritten
                        // otherwise; a missing serial is added only when the entry is non-empty,
                        // so blank rows never create keys.
                        if (TDataList.CallWeeklySched[iWeekIdx].ContainsKey(iNo))
                        {
                            if (string.IsNullOrEmpty(sSPS))
                            {
                                TDataList.CallWeeklySched[iWeekIdx].Remove(iNo);
                            }
                            else
                            {
                                TDataList.CallWeeklySched[iWeekIdx][iNo] = sSPS;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(sSPS))
                            {
                                TDataList.CallWeeklySched[iWeekIdx].Add(iNo, sSPS);
                            }
                        }
                    }
                    else
                    {
                        // Same add, update and remove rule, applied to the contact-input weekday
                        // dictionaries, which must already exist for m_KindCallSend and iWeekIdx.
                        if (TDataList.ContactInputWeeklySched[m_KindCallSend][iWeekIdx].ContainsKey(iNo))
                        {
                            if (string.IsNullOrEmpty(sSPS))
                            {
                                TDataList.ContactInputWeeklySched[m_KindCallSend][iWeekIdx].Remove(iNo);
                            }
                            else
                            {
                                TDataList.ContactInputWeeklySched[m_KindCallSend][iWeekIdx][iNo] = sSPS;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(sSPS))
                            {
                                TDataList.ContactInputWeeklySched[m_KindCallSend][iWeekIdx].Add(iNo, sSPS);
                            }
                        }
                    }

                    //グレーアウトのセルは変更不可
                    if (gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchSH[m_KindCallSend][i]].Index).StyleNew.BackColor ==
                        Commons.SSConst.m_ColorUnEditable)
                    {
                        // The start-hour cell's colour decides for the whole entry. Only the four
                        // time cells are repainted below; the group and priority cells of this
                        // entry are left as they are.
                        continue;
                    }
                    //変更
                    gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchSH[m_KindCallSend][i]].Index).StyleNew.BackColor = Commons.SSConst.m_ColorEditable;
                    gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchSM[m_KindCallSend][i]].Index).StyleNew.BackColor = Commons.SSConst.m_ColorEditable;
                    gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchEH[m_KindCallSend][i]].Index).StyleNew.BackColor = Commons.SSConst.m_ColorEditable;
                    gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchEM[m_KindCallSend][i]].Index).StyleNew.BackColor = Commons.SSConst.m_ColorEditable;
                }

                // ソート
                List<string> sortList = new List<string>();
                // Runs after every column is written, so the serials read from column names are
                // only used for matching within this call. Each non-empty weekday dictionary is
                // rebuilt with values sorted by List.Sort's default string comparison and keyed
                // 1..n. Values under keys 3 and 1, "12:00…" and "08:00…", become 1:"08:00…" and
                // 2:"12:00…". Ordering is textual, so "9:00" sorts after "10:00" unless the hours
                // are zero-filled.
                if ("0" == Commons.SSCommon.TryParseString(m_KindCallSend))
                {
                    for (int w = 0; w < TDataList.CallWeeklySched.Count; w++)
                    {
                        if (0 < TDataList.CallWeeklySched[w].Count)
                        {
                            sortList.Clear();

                            foreach (int key in TDataList.CallWeeklySched[w].Keys)
                            {
                                sortList.Add(TDataList.CallWeeklySched[w][key]);
                            }
                            sortList.Sort();
                            // The list slot gets a new dictionary rather than a cleared one, so
                            // any other reference to the old dictionary keeps the unsorted
                            // content.
                            TDataList.CallWeeklySched[w] = new Dictionary<int, string>();

                            for (int i = 0; i < sortList.Count; i++)
                            {
                                TDataList.CallWeeklySched[w].Add(i + 1, sortList[i]);
                            }
                        }
                    }

                }
                else
                {
                    // Same sort and renumbering for each weekday dictionary of the current
                    // contact-input kind.
                    for (int w = 0; w < TDataList.ContactInputWeeklySched[m_KindCallSend].Count; w++)
                    {
                        if (0 < TDataList.ContactInputWeeklySched[m_KindCallSend][w].Count)
                        {
                            sortList.Clear();

                            foreach (int key in TDataList.ContactInputWeeklySched[m_KindCallSend][w].Keys)
                            {
                                sortList.Add(TDataList.ContactInputWeeklySched[m_KindCallSend][w][key]);
                            }
                            sortList.Sort();
                            TDataList.ContactInputWeeklySched[m_KindCallSend][w] = new Dictionary<int, string>();

                            for (int i = 0; i < sortList.Count; i++)
                            {
                                TDataList.ContactInputWeeklySched[m_KindCallSend][w].Add(i + 1, sortList[i]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports with class and method name, then rethrows.
                Commons.SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }


        /// <summary>
        /// ● 個別スケジューラデータを端末更新情報に設定するメソッド
        /// 　▲端末更新情報を編集してパラメータに設定する
        /// </summary>
        /// <param name="TDataList">端末更新情報※ref</param>
        /// <param name="iRow">行位置</param>
        public void IndividualSchedSave(ref ConfigFiles.TerminalDataList TDataList, int iRow)
        {
            try
            {
                string sSPSKey = string.Empty;
                string sStartHour = string.Empty;   // 開始時
                string sStartMinute = string.Empty; // 開始分
                string sEndHour = string.Empty;     // 終了時
                string sEndMinute = string.Empty;   // 終了分
                string sGrp = string.Empty; // 入力1-(n) グループ番号
                string sPri = string.Empty; // 入力1-(n) 優先順位
                string sSPS = string.Empty;     // スケジューラ内容
                int iSPSKeyLength = Commons.SSCommon.GetMaximumNumberOfDisplayDigits(12);
                int iNo = 0;                            // Key値（スケジューラ設定連番）

                // 更新日（カレンダーで指定された日付）をキーとする
                sSPSKey = Commons.SSCommon.g_dtCalendarDate.Year + "/" +
                        Commons.SSCommon.ZeroFillFormat(Commons.SSCommon.g_dtCalendarDate.Month, 2) + "/" +
                        Commons.SSCommon.ZeroFillFormat(Commons.SSCommon.g_dtCalendarDate.Day, 2);

                // The date key is the calendar date's year, then month and day zero-filled to two
                // digits, joined by "/"; month 3 and day 7 give ".../03/07". Only columns at or
                // past m_IndividualSchedule are processed, the complement of WeeklySchedSave's
                // range. When that value is 0 or below, every column passes this test.
                for (int i = 0; i < m_dicMidListSchSH[m_KindCallSend].Count; i++)
                {
                    // 個別スケジューラ設定より前の項目の場合はスルー
                    if (m_IndividualSchedule[m_KindCallSend] <= gdBase.Cols[m_dicMidListSchSH[m_KindCallSend][i]].Index)
                    {
                        // Serial number is taken from the name suffix as in the weekly method;
                        // there is no weekday component, since all entries file under the one date
                        // key.
                        iNo = Commons.SSCommon.TryParseInt32(m_dicMidListSchSH[m_KindCallSend][i].Remove(0, m_dicMidListSchSH[m_KindCallSend][i].Length - iSPSKeyLength));

                        sStartHour = Commons.SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchSH[m_KindCallSend][i]));
                        sStartMinute = Commons.SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchSM[m_KindCallSend][i]));
                        sEndHour = Commons.SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchEH[m_KindCallSend][i]));
                        sEndMinute = Commons.SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchEM[m_KindCallSend][i]));
                        sGrp = Commons.SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchGroupGRP[m_KindCallSend][i]));
                        sPri = Commons.SSCommon.TryParseString(gdBase.GetData(iRow, m_dicMidListSchGroupPRI[m_KindCallSend][i]));

                        sSPS = sStartHour + ":" + sStartMinute + "&&&" + sEndHour + ":" + sEndMinute + "&&&" + sGrp + "&&&" + sPri;

                        // 開始・終了時刻とグループ番号が設定されていなくて、
                        if (string.IsNullOrEmpty(sStartHour) && string.IsNullOrEmpty(sStartMinute) && string.IsNullOrEmpty(sEndHour)
                            && string.IsNullOrEmpty(sEndMinute) && string.IsNullOrEmpty(sGrp))
                        {
                            // 優先順位が未設定ならば
                            if (string.IsNullOrEmpty(sPri) || sPri.Equals("0"))
                            {
                                // 個別スケジューラ設定を空欄にして削除
                                sSPS = string.Empty;
                            }
                        }

                        if ("0" == Commons.SSCommon.TryParseString(m_KindCallSend))
                        {
                            // The date dictionary is created the first time a column is processed,
                            // even if its entry is blank, so an empty dictionary for the date can
                            // remain in CallIndividualSched.
                            if (!TDataList.CallIndividualSched.ContainsKey(sSPSKey))
                            {
                                TDataList.CallIndividualSched.Add(sSPSKey, new Dictionary<int, string>());
                            }

                            // Same rule as the weekly lists: remove or overwrite an existing
                            // serial, add a missing one only when the entry is non-empty.
                            if (TDataList.CallIndividualSched[sSPSKey].ContainsKey(iNo))
                            {
                                // 更新または削除
                                if (string.IsNullOrEmpty(sSPS))
                                {
                                    TDataList.CallIndividualSched[sSPSKey].Remove(iNo);
                                }
                                else
                                {
                                    TDataList.CallIndividualSched[sSPSKey][iNo] = sSPS;
                                }

                            }
                            else
                            {
                                // 追加
                                if (!string.IsNullOrEmpty(sSPS))
                                {
                                    TDataList.CallIndividualSched[sSPSKey].Add(iNo, sSPS);
                                }
                            }
                        }
                        else
                        {
                            // Contact-input counterpart; ContactInputIndividualSched must already
                            // hold a dictionary for m_KindCallSend, while the date level is
                            // created here on demand.
                            if (!TDataList.ContactInputIndividualSched[m_KindCallSend].ContainsKey(sSPSKey))
                            {
                                TDataList.ContactInputIndividualSched[m_KindCallSend].Add(sSPSKey, new Dictionary<int, string>());
                            }

                            if (TDataList.ContactInputIndividualSched[m_KindCallSend][sSPSKey].ContainsKey(iNo))
                            {
                                // 更新または削除
                                if (string.IsNullOrEmpty(sSPS))
                                {
                                    TDataList.ContactInputIndividualSched[m_KindCallSend][sSPSKey].Remove(iNo);
                                }
                                else
                                {
                                    TDataList.ContactInputIndividualSched[m_KindCallSend][sSPSKey][iNo] = sSPS;
                                }

                            }
                            else
                            {
                                // 追加
                                if (!string.IsNullOrEmpty(sSPS))
                                {
                                    TDataList.ContactInputIndividualSched[m_KindCallSend][sSPSKey].Add(iNo, sSPS);
                                }
                            }
                        }

                        //グレーアウトのセルは変更不可
                        if (gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchSH[m_KindCallSend][i]].Index).StyleNew.BackColor ==
                            Commons.SSConst.m_ColorUnEditable)
                        {
                            // As in the weekly method, only the start-hour cell's colour is tested
                            // and only the four time cells are repainted.
                            continue;
                        }
                        //変更
                        gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchSH[m_KindCallSend][i]].Index).StyleNew.BackColor = Commons.SSConst.m_ColorEditable;
                        gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchSM[m_KindCallSend][i]].Index).StyleNew.BackColor = Commons.SSConst.m_ColorEditable;
                        gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchEH[m_KindCallSend][i]].Index).StyleNew.BackColor = Commons.SSConst.m_ColorEditable;
                        gdBase.GetCellRange(iRow, gdBase.Cols[m_dicMidListSchEM[m_KindCallSend][i]].Index).StyleNew.BackColor = Commons.SSConst.m_ColorEditable;
                    }
                }

                // ソート
                List<string> sortList = new List<string>();
                // Only the current date's dictionary is re-sorted and renumbered 1..n as strings;
                // other dates are untouched. The ContainsKey test covers the case where no column
                // was past m_IndividualSchedule, so no date entry was created.
                if ("0" == Commons.SSCommon.TryParseString(m_KindCallSend))
                {
                    if (TDataList.CallIndividualSched.ContainsKey(sSPSKey) && 0 < TDataList.CallIndividualSched[sSPSKey].Count)
                    {
                        foreach (int key in TDataList.CallIndividualSched[sSPSKey].Keys)
                        {
                            sortList.Add(TDataList.CallIndividualSched[sSPSKey][key]);
                        }
                        sortList.Sort();
                        TDataList.CallIndividualSched[sSPSKey] = new Dictionary<int, string>();

                        for (int i = 0; i < sortList.Count; i++)
                        {
                            TDataList.CallIndividualSched[sSPSKey].Add(i + 1, sortList[i]);
                        }
                    }
                }
                else
                {
                    // Contact-input counterpart of the date sort; an empty date dictionary is left
                    // as it is.
                    if (TDataList.ContactInputIndividualSched[m_KindCallSend].ContainsKey(sSPSKey) && 0 < TDataList.ContactInputIndividualSched[m_KindCallSend][sSPSKey].Count)
                    {
                        foreach (int key in TDataList.ContactInputIndividualSched[m_KindCallSend][sSPSKey].Keys)
                        {
                            sortList.Add(TDataList.ContactInputIndividualSched[m_KindCallSend][sSPSKey][key]);
                        }
                        sortList.Sort();
                        TDataList.ContactInputIndividualSched[m_KindCallSend][sSPSKey] = new Dictionary<int, string>();

                        for (int i = 0; i < sortList.Count; i++)
                        {
                            TDataList.ContactInputIndividualSched[m_KindCallSend][sSPSKey].Add(i + 1, sortList[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports with class and method name, then rethrows.
                Commons.SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        #endregion

        #region ヘルパーメソッド

        /// <summary>
        /// 端末キー名を取得する
        /// </summary>
        /// <param name="kindCallSend"></param>
        /// <param name="contact1KeyName"></param>
        /// <param name="deviceTypeName"></param>
        /// <returns></returns>
        private string _TermKeyNameGet(int kindCallSend, string contact1KeyName, string deviceTypeName)
        {
            // 新IXより前の端末の場合
            if (!QuaviLin.Commons.Device.IsReleaseNewixOrAfter(deviceTypeName))
            {
                // Only for devices that IsReleaseNewixOrAfter reports as earlier does a
                // substitution occur. The tone-kind key becomes "CA_RING_CONF_TONE_VER2" for kind
                // 0 or "FU_CALL_TONE_KIND_VER2" for kind 1, and the ring-time key becomes
                // "FU_CALL_SOUND_TIME" for kind 1 only. These replacement names are returned as
                // they are and are not looked up in _colNameListDic.
                switch (contact1KeyName)
                {
                    case "CA_CONTACT_INPUT1_CALL_TONE_KIND_NO":
                        if (kindCallSend == 0)
                        {
                            return "CA_RING_CONF_TONE_VER2";
                        }
                        if (kindCallSend == 1)
                        {
                            return "FU_CALL_TONE_KIND_VER2";
                        }
                        break;
                    case "CA_CONTACT_INPUT1_CALL_RING_TIME":
                        if (kindCallSend == 1)
                        {
                            return "FU_CALL_SOUND_TIME";
                        }
                        break;
                }
            }

            // Reached for newer devices, for any other key, and for kinds without a substitution;
            // the name then comes from the kind's column-name list.
            return _ColNameGet(kindCallSend, contact1KeyName);
        }

        /// <summary>
        /// カラム名を取得する
        /// </summary>
        /// <param name="kindCallSend"></param>
        /// <returns></returns>
        private string _ColNameGet(int kindCallSend, string contact1KeyName)
        {
            // Each of the 16 recognised key names maps to a fixed position, 0 to 15, in
            // _colNameListDic[kindCallSend]. The dictionary must contain kindCallSend, and its
            // list must be long enough for the position requested, or the lookup throws.
            switch (contact1KeyName)
            {
                case "CA_CONTACT_INPUT1_MODE":
                    return _colNameListDic[kindCallSend][0];
                case "CA_CONTACT_INPUT1_CALL_TONE_KIND_NO":
                    return _colNameListDic[kindCallSend][1];
                case "CA_CONTACT_INPUT1_CALL_RING_TIME":
                    return _colNameListDic[kindCallSend][2];
                case "CA_CONTACT_INPUT1_CALL_RING_TIME_TEXT":
                    return _colNameListDic[kindCallSend][3];
                case "CA_CONTACT_INPUT1_CALL_RING_COUNT":
                    return _colNameListDic[kindCallSend][4];
                case "CA_CONTACT_INPUT1_GROUP":
                    return _colNameListDic[kindCallSend][5];
                case "CA_CONTACT_INPUT1_GROUP_BUTTON":
                    return _colNameListDic[kindCallSend][6];
                case "CA_CONTACT_INPUT1_PRIORITY":
                    return _colNameListDic[kindCallSend][7];
                case "CA_CONTACT_INPUT1_TOU_NO_CD":
                    return _colNameListDic[kindCallSend][8];
                case "CA_CONTACT_INPUT1_ROOM_NO_CD":
                    return _colNameListDic[kindCallSend][9];
                case "CA_CONTACT_INPUT1_ROOM_NM":
                    return _colNameListDic[kindCallSend][10];
                case "CA_CONTACT_INPUT1_ROOM_NM_BTN":
                    return _colNameListDic[kindCallSend][11];
                case "CA_CONTACT_INPUT1_DST_GRUP":
                    return _colNameListDic[kindCallSend][12];
                case "CA_CONTACT_INPUT1_DST_GRUP_GRP":
                    return _colNameListDic[kindCallSend][13];
                case "CA_CONTACT_INPUT1_DST_GRUP_PRI":
                    return _colNameListDic[kindCallSend][14];
                case "CA_CONTACT_INPUT1_TIMER_CHGTIME":
                    return _colNameListDic[kindCallSend][15];
                default:
                    // Any key name not listed above yields null, which callers receive unchanged
                    // from _TermKeyNameGet as well.
                    return null;
            }
        }

        #endregion

        #region コントロール

        /// <summary>
        ///  使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose (disposing true); the base
            // class is disposed in both paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListCallSend));
            this.gdBase = new SupportTool.Controls.BaseGrid();
            this.lblInputRequired = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Sty" +
    "le:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:Ali" +
    "ceBlue;\";}\t";
            this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(1029, 670);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // lblInputRequired
            // 
            this.lblInputRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInputRequired.AutoSize = true;
            this.lblInputRequired.BackColor = System.Drawing.Color.Transparent;
            this.lblInputRequired.ForeColor = System.Drawing.Color.Red;
            this.lblInputRequired.Location = new System.Drawing.Point(400, 9);
            this.lblInputRequired.Name = "lblInputRequired";
            this.lblInputRequired.Size = new System.Drawing.Size(35, 12);
            this.lblInputRequired.TabIndex = 6;
            this.lblInputRequired.Text = "label1";
            // 
            // ListCallSend
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(1029, 670);
            this.Controls.Add(this.lblInputRequired);
            this.Controls.Add(this.gdBase);
            this.Name = "ListCallSend";
            this.Text = "ListCallSend";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
    #endregion
}
