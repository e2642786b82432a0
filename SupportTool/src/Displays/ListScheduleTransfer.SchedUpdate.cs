/*
 * Fills one row of the schedule-transfer grid (gdBase) from a terminal's stored weekly and
 * date-keyed individual transfer schedules. The node columns in m_aryMidListSchNode are taken in
 * groups of ten, one group per schedule slot, and a group's column index compared with
 * m_IndividualSchedule decides whether it is weekly or individual. Each stored entry is split into
 * a start time, an end time, ten node values and a value at position 12, which are written to the
 * per-group column lists indexed by group number. Tou and room columns for the entries numbered 1
 * and 2 come from the old transfer lists, resolved through SystemDataList room and tou lookups.
 * Both methods log any exception and rethrow it.
 */
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Displays;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Displays {
    public partial class ListScheduleTransfer : ChildDisplay {
        /// <summary>
        /// Writes the weekly schedule groups of one terminal into row intRowCnt, reading
        /// TDataList.TransferWeeklySched by week index and schedule number; what is written depends
        /// on whether the device type allows multiple transfer targets.
        /// </summary>
        private void WeeklySchedUpdate(SystemDataList.TermTouRoom termTouRoom, TerminalDataList TDataList, int intRowCnt) {
            try {
                List<string> aryMsg = null;
                List<string> aryMsgSchTime = null;
                // limitDigit is the count of trailing characters of a node column key that hold
                // the schedule number.
                int limitDigit = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                string wkData = string.Empty;
                int wkSchNo = 0;
                int termNoCd = 0;

                // The device type code is read from the terminal's base data and mapped to a
                // device name, which the capability checks below take.
                string strDeviceType = MainDataList.TerminalBaseList[termTouRoom.TERM_NO_CD].TerminalData["BI_DEVICE_TYPE"];
                string strDeviceName = MainDataList.DeviceTypes[strDeviceType].KeyName;

                int i = 0;
                int j = 0;
                int k = 0;

                // Each step of 10 moves to the next group of ten node columns, so i is always the
                // first column of a group.
                for(i = 0; i < m_aryMidListSchNode.Count; i = i + 10) {
                    // The loop stops at the first group at or past the individual-schedule
                    // boundary, so weekly groups must come before individual ones in
                    // m_aryMidListSchNode.
                    if(gdBase.Cols[m_aryMidListSchNode[i]].Index >= m_IndividualSchedule) {
                        break;
                    }
                    // k selects the week entry of TransferWeeklySched, derived from the column key
                    // after the weekly prefix.
                    k = SSCommon.GetWeekIndex(m_aryMidListSchNode[i], "TS_WEEKLY_SCHED_TRANSFER_");

                    // Remove keeps only the last limitDigit characters; with limitDigit 2, a key
                    // ending in "05" yields schedule number 5.
                    wkSchNo = SSCommon.TryParseInt32(m_aryMidListSchNode[i].Remove(0, m_aryMidListSchNode[i].Length - limitDigit));

                    // Devices allowing multiple targets get the full entry (times, nodes and
                    // targets); others take the single-target branch below.
                    if(QuaviLin.Commons.Device.CanMultipleTransferTargetsToDisplay(strDeviceName)) {
                        if(TDataList.TransferWeeklySched[k].ContainsKey(wkSchNo)) {
                            aryMsg = SSCommon.SubStringData(TDataList.TransferWeeklySched[k][wkSchNo]);

                            // Group index: i = 30 gives 3, which picks this group's columns in the
                            // start, end, mobile and re column lists.
                            termNoCd = i / 10;

                            // Field 0 is split on ":" into hour and minute, so "08:30" fills the
                            // start-hour column with 08 and the start-minute column with 30; field
                            // 1 fills the end columns the same way.
                            aryMsgSchTime = SSCommon.SubStringData(SSCommon.GetArrayItem(aryMsg, 0, false), ":");
                            gdBase.SetData(intRowCnt, m_aryMidListSchSH[termNoCd], SSCommon.GetArrayItem(aryMsgSchTime, 0, false));
                            gdBase.SetData(intRowCnt, m_aryMidListSchSM[termNoCd], SSCommon.GetArrayItem(aryMsgSchTime, 1, false));

                            aryMsgSchTime = SSCommon.SubStringData(SSCommon.GetArrayItem(aryMsg, 1, false), ":");
                            gdBase.SetData(intRowCnt, m_aryMidListSchEH[termNoCd], SSCommon.GetArrayItem(aryMsgSchTime, 0, false));
                            gdBase.SetData(intRowCnt, m_aryMidListSchEM[termNoCd], SSCommon.GetArrayItem(aryMsgSchTime, 1, false));

                            // Fields 2 to 11 go to the ten node columns of the group: j = 2 writes
                            // column i and j = 11 writes column i + 9.
                            for(j = 2; j < 12; j++) {
                                wkData = SSCommon.GetArrayItem(aryMsg, j, false);

                                gdBase.SetData(intRowCnt, m_aryMidListSchNode[i + j - 2], wkData);
                            }

                            // The lookup with 1 fills the mobile tou and room columns; it runs
                            // only when old weekly data was loaded, and a null result leaves those
                            // cells unchanged.
                            if (_oldWeeklyTransList.Any()) {
                                var targetData = GetOldWeeklyTransData(termTouRoom.Term, k, wkSchNo, 1);
                                if (targetData != null) {
                                    // First throws InvalidOperationException when no room or tou
                                    // matches, which ends the method through the catch below.
                                    var get_Room = SystemDataList.RoomList.First(x => x.ROOM_ID == targetData.ROOM_ID);
                                    var get_Tou = SystemDataList.TouList.First(x => x.TOU_ID == get_Room.TOU_ID);
                                    
                                    gdBase.SetData(intRowCnt, m_aryMidListSchMobileTouNo[termNoCd], get_Tou.TOU_NO_CD);
                                    gdBase.SetData(intRowCnt, m_aryMidListSchMobileRoomNo[termNoCd], get_Room.ROOM_NO_CD);
                                    gdBase.SetData(intRowCnt, m_aryMidListSchMobileRoomNm[termNoCd], get_Room.ROOM_NM);
                                }
                            }

                            // Field 12 goes to the group's re node column; the lookup with 2 then
                            // fills the re tou and room columns.
                            gdBase.SetData(intRowCnt, m_aryMidListSchReNode[termNoCd], SSCommon.GetArrayItem(aryMsg, 12, false));
                            if (_oldWeeklyTransList.Any()) {
                                var targetData = GetOldWeeklyTransData(termTouRoom.Term, k, wkSchNo, 2);
                                if (targetData != null) {
                                    var get_Room = SystemDataList.RoomList.First(x => x.ROOM_ID == targetData.ROOM_ID);
                                    var get_Tou = SystemDataList.TouList.First(x => x.TOU_ID == get_Room.TOU_ID);

                                    gdBase.SetData(intRowCnt, m_aryMidListSchReTouNo[termNoCd], get_Tou.TOU_NO_CD);
                                    gdBase.SetData(intRowCnt, m_aryMidListSchReRoomNo[termNoCd], get_Room.ROOM_NO_CD);
                                    gdBase.SetData(intRowCnt, m_aryMidListSchReRoomNm[termNoCd], get_Room.ROOM_NM);
                                }
                            }
                        }
                    } else {
                        // Without multiple targets, only groups numbered 0 or 1 are used; groups
                        // with higher numbers are left untouched.
                        if(wkSchNo <= 1) {
                            // Column 11 receives the terminal's destination node unless its cell
                            // is styled with the uneditable colour; it is rewritten for each such
                            // group met in the loop.
                            if(gdBase.GetCellRange(intRowCnt, 11).StyleNew.BackColor != SSConst.m_ColorUnEditable) {
                                gdBase.SetData(intRowCnt, 11, SSCommon.TDataListRead(TDataList, "TS_SCHEDULE_TRANSFER_DST_NODE_NO"));
                            }

                            // Both 0 and 1 read entry 0, and only its start and end times are
                            // written.
                            wkSchNo = 0;

                            if(TDataList.TransferWeeklySched[k].ContainsKey(wkSchNo)) {
                                aryMsg = SSCommon.SubStringData(TDataList.TransferWeeklySched[k][wkSchNo]);

                                termNoCd = i / 10;

                                aryMsgSchTime = SSCommon.SubStringData(SSCommon.GetArrayItem(aryMsg, 0, false), ":");
                                gdBase.SetData(intRowCnt, m_aryMidListSchSH[termNoCd], SSCommon.GetArrayItem(aryMsgSchTime, 0, false));
                                gdBase.SetData(intRowCnt, m_aryMidListSchSM[termNoCd], SSCommon.GetArrayItem(aryMsgSchTime, 1, false));

                                aryMsgSchTime = SSCommon.SubStringData(SSCommon.GetArrayItem(aryMsg, 1, false), ":");
                                gdBase.SetData(intRowCnt, m_aryMidListSchEH[termNoCd], SSCommon.GetArrayItem(aryMsgSchTime, 0, false));
                                gdBase.SetData(intRowCnt, m_aryMidListSchEM[termNoCd], SSCommon.GetArrayItem(aryMsgSchTime, 1, false));
                            }
                        }
                    }
                }

                if(aryMsg != null) {
                    aryMsg = null;
                }
                if(aryMsgSchTime != null) {
                    aryMsgSchTime = null;
                }
            } catch(Exception ex) {
                // The log line carries class and method name plus the exception; the bare throw
                // keeps the original stack for the caller.
                SSCommon.WriteLog("Exception::" + nameof(ListScheduleTransfer) + "::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// Writes the individual schedule groups stored under the date key strKeyName_Date into row
        /// intRowCnt, filling the same column kinds as the weekly multi-target case.
        /// </summary>
        private void IndividualSchedUpdate(SystemDataList.TermTouRoom termTouRoom, TerminalDataList TDataList, int intRowCnt, string strKeyName_Date) {
            try {
                List<string> aryMsg = null;
                List<string> aryMsgSchTime = null;
                int limitDigit = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                int wkSchNo = 0;

                string strDeviceType = MainDataList.TerminalBaseList[termTouRoom.TERM_NO_CD].TerminalData["BI_DEVICE_TYPE"];
                string strDeviceName = MainDataList.DeviceTypes[strDeviceType].KeyName;

                string wkData = string.Empty;

                int j = 0;

                // Devices without individual scheduled transfer return at once, leaving the row
                // unchanged.
                if(!QuaviLin.Commons.Device.CanIndividualScheduledTransfer(strDeviceName)) {
                    return;
                }

                // With no entry for this date nothing is written.
                if(TDataList.TransferIndividualSched.ContainsKey(strKeyName_Date)) {
                    for(int i = 0; i < m_aryMidListSchNode.Count; i = i + 10) {
                        // Unlike the weekly loop there is no break: groups before the boundary are
                        // skipped and every group at or past it is checked.
                        if(gdBase.Cols[m_aryMidListSchNode[i]].Index >= m_IndividualSchedule) {
                            wkSchNo = SSCommon.TryParseInt32(m_aryMidListSchNode[i].Remove(0, m_aryMidListSchNode[i].Length - limitDigit));

                            if(TDataList.TransferIndividualSched[strKeyName_Date].ContainsKey(wkSchNo)) {
                                aryMsg = SSCommon.SubStringData(TDataList.TransferIndividualSched[strKeyName_Date][wkSchNo]);
                                // Group index, as in the weekly method: i = 40 gives 4.
                                int termNoCd = i / 10;
                                aryMsgSchTime = SSCommon.SubStringData(SSCommon.GetArrayItem(aryMsg, 0, false), ":");
                                gdBase.SetData(intRowCnt, m_aryMidListSchSH[termNoCd], SSCommon.GetArrayItem(aryMsgSchTime, 0, false));
                                gdBase.SetData(intRowCnt, m_aryMidListSchSM[termNoCd], SSCommon.GetArrayItem(aryMsgSchTime, 1, false));

                                aryMsgSchTime = SSCommon.SubStringData(SSCommon.GetArrayItem(aryMsg, 1, false), ":");
                                gdBase.SetData(intRowCnt, m_aryMidListSchEH[termNoCd], SSCommon.GetArrayItem(aryMsgSchTime, 0, false));
                                gdBase.SetData(intRowCnt, m_aryMidListSchEM[termNoCd], SSCommon.GetArrayItem(aryMsgSchTime, 1, false));

                                for(j = 2; j < 12; j++) {
                                    wkData = SSCommon.GetArrayItem(aryMsg, j, false);
                                    gdBase.SetData(intRowCnt, m_aryMidListSchNode[i + j - 2], wkData);
                                }

                                // Old individual data is matched by terminal, date key and
                                // schedule number; 1 selects the mobile target columns.
                                if (_oldIndividualTransList.Any()) {
                                    var targetData = GetOldIndividualTransData(termTouRoom.Term, strKeyName_Date, wkSchNo, 1);
                                    if (targetData != null) {
                                        var get_Room = SystemDataList.RoomList.First(x => x.ROOM_ID == targetData.ROOM_ID);
                                        var get_Tou = SystemDataList.TouList.First(x => x.TOU_ID == get_Room.TOU_ID);
                                        
                                        gdBase.SetData(intRowCnt, m_aryMidListSchMobileTouNo[termNoCd], get_Tou.TOU_NO_CD);
                                        gdBase.SetData(intRowCnt, m_aryMidListSchMobileRoomNo[termNoCd], get_Room.ROOM_NO_CD);
                                        gdBase.SetData(intRowCnt, m_aryMidListSchMobileRoomNm[termNoCd], get_Room.ROOM_NM);
                                    }
                                }

                                // Field 12 fills the re node column, and the lookup with 2 fills
                                // the re tou and room columns.
                                gdBase.SetData(intRowCnt, m_aryMidListSchReNode[termNoCd], SSCommon.GetArrayItem(aryMsg, 12, false));
                                if (_oldIndividualTransList.Any()) {
                                    var targetData = GetOldIndividualTransData(termTouRoom.Term, strKeyName_Date, wkSchNo, 2);
                                    if (targetData != null) {
                                        var get_Room = SystemDataList.RoomList.First(x => x.ROOM_ID == targetData.ROOM_ID);
                                        var get_Tou = SystemDataList.TouList.First(x => x.TOU_ID == get_Room.TOU_ID);

                                        gdBase.SetData(intRowCnt, m_aryMidListSchReTouNo[termNoCd], get_Tou.TOU_NO_CD);
                                        gdBase.SetData(intRowCnt, m_aryMidListSchReRoomNo[termNoCd], get_Room.ROOM_NO_CD);
                                        gdBase.SetData(intRowCnt, m_aryMidListSchReRoomNm[termNoCd], get_Room.ROOM_NM);
                                    }
                                }
                            }
                        }
                    }
                }
            } catch(Exception ex) {
                // Same logging as the weekly method, followed by a rethrow that keeps the stack.
                SSCommon.WriteLog("Exception::" + nameof(ListScheduleTransfer) + "::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }
    }
}
