/*
 * Colours one row of the schedule-transfer grid gdBase so each column group appears editable,
 * uneditable or title-coloured, depending on the device type named by strKeyName and on the
 * terminal's data. Each method handles one column group in the row intRowCnt: transfer-target
 * nodes, mobile-call rooms, room-to-room calls, re-transfer nodes, re-transfer mobile rooms, and
 * start/end time combos. Column names come from the m_aryMidList... lists, which are read in
 * parallel by index. Each method writes its own columns, so their relative order does not matter.
 * Any exception is logged with the method name and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;

namespace SupportTool.Displays
{
    #region スケジュール転送一覧
    public partial class ListScheduleTransfer : ChildDisplay
    {
        /// <summary>
        /// スケジュール操作 ノードグリッドスタイル設定
        /// </summary>
        private void SchedNodeGridStyle(string strKeyName, int intRowCnt)
        {
            try
            {
                Int32 intNodeCnt = 0;

                // m_aryMidListSchNode holds ten column names per node button: node n owns indices
                // n*10 to n*10+9, so node 2 uses indices 20 to 29. That list must hold at least
                // ten times as many entries as the button list, or indexing throws.
                for (intNodeCnt = 0; intNodeCnt < m_aryMidListSchNodeBtn.Count; intNodeCnt++)
                {
                    Int32 intColCntAdd = 0;

                    // When several transfer targets can be shown, all ten columns of every node
                    // become editable and every node button is set up as a terminal-select button.
                    if (Device.CanMultipleTransferTargetsToDisplay(strKeyName) == true)
                    {
                        this.gdBase.ColumnSetToTermSelectButton(m_aryMidListSchNodeBtn[intNodeCnt]);

                        for (Int32 intCnt = 0; intCnt < 10; intCnt++)
                        {
                            // Flattens the node and slot into the shared list index; for example,
                            // node 1, slot 3 gives index 13.
                            intColCntAdd = ((intNodeCnt * 10) + intCnt);
                            this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchNode[intColCntAdd]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }

                        // The node button's colour follows CanScheduledTransferRoom: editable when
                        // it returns false, uneditable when it returns true.
                        if (Device.CanScheduledTransferRoom(strKeyName) == false)
                        {
                            this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchNodeBtn[intNodeCnt]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                        else
                        {
                            this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchNodeBtn[intNodeCnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                    }
                    else
                    {
                        // With a single target, only node 0 keeps an editable first column and a
                        // select button. For every later node, the button and first column are
                        // greyed.
                        if (intNodeCnt == 0)
                        {
                            this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchNode[(intNodeCnt * 10)]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            this.gdBase.ColumnSetToTermSelectButton(m_aryMidListSchNodeBtn[intNodeCnt]);
                        }
                        else
                        {
                            this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchNodeBtn[intNodeCnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchNode[(intNodeCnt * 10)]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }

                        // Slots 1 to 9 of every node are greyed in single-target mode, so the row
                        // exposes just one node cell, m_aryMidListSchNode[0].
                        for (Int32 intCnt = 1; intCnt < 10; intCnt++)
                        {
                            intColCntAdd = ((intNodeCnt * 10) + intCnt);
                            this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchNode[intColCntAdd]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A bare throw rethrows after logging and keeps the original stack trace for the
                // caller.
                SSCommon.WriteLog("Exception::ListScheduleTransfer::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// スケジュール操作 メーカー通話 一覧スタイル設定
        /// </summary>
        private void SchedMobileCallGridStyle(SystemDataList.TermTouRoom termTouRoom, string strKeyName, int intRowCnt, List<T_MOBILE_CALL> mobileCallList)
        {
            try
            {
                // Keeps only this terminal's mobile-call entries. ToList evaluates the filter
                // once, so the Any check inside the loop does not rescan mobileCallList on each
                // pass.
                var targetMobileCallList = mobileCallList.Where(x => x.TERM_ID == termTouRoom.Term.TERM_ID).ToList();

                // The TouNo, RoomNo, RoomNm and RoomNmBtn lists are indexed together, so each must
                // have at least as many entries as the button list.
                for (Int32 intCnt = 0; intCnt < m_aryMidListSchMobileRoomNmBtn.Count; intCnt++)
                {
                    this.gdBase.ColumnSetToSelectButton(m_aryMidListSchMobileRoomNmBtn[intCnt]);
                    // The number and name cells always get the title colour, whatever the device,
                    // which marks them as display-only.
                    this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchMobileTouNo[intCnt]].Index).StyleNew.BackColor = SSConst.m_TitleGridColor;
                    this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchMobileRoomNo[intCnt]].Index).StyleNew.BackColor = SSConst.m_TitleGridColor;
                    this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchMobileRoomNm[intCnt]].Index).StyleNew.BackColor = SSConst.m_TitleGridColor;

                    if (Device.CanMultipleTransferTargetsToDisplay(strKeyName) == true)
                    {
                        // The select button is editable only when multiple targets can be shown
                        // and this terminal has at least one mobile-call entry. Every slot in the
                        // row gets the same result.
                        if (!targetMobileCallList.Any())
                        {
                            this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchMobileRoomNmBtn[intCnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                        else
                        {
                            this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchMobileRoomNmBtn[intCnt]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                    }
                    else
                    {
                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchMobileRoomNmBtn[intCnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::ListScheduleTransfer::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// スケジュール操作 居室相互 一覧スタイル設定
        /// </summary>
        private void SchedRoomCallGridStyle(System.Data.SQLite.SQLiteConnection SqlConn, SystemDataList.TermTouRoom termTouRoom, string strKeyName, int intRowCnt, List<T_MOBILE_CALL> mobileCallList, List<M_TERM> termList)
        {
            try
            {
                // This filter has no ToList, so it stays deferred and is re-run for each room
                // tested in targetRoomList below.
                var targetMobileCallList = mobileCallList.Where(x => x.TERM_ID == termTouRoom.Term.TERM_ID);

                //自端末割当の連絡先
                Dictionary<string, List<string>> dicAddressBook = new Dictionary<string, List<string>>();
                // Loads the address book for this terminal's TERM_NO_CD. Its keys are matched
                // against terminal TERM_NO_CD values in the next query.
                SSCommon.DBAddressBookDataRead(SqlConn, termTouRoom.TERM_NO_CD, ref dicAddressBook);

                // Candidate terminals are those in the address book whose TERM_KBN, cast to
                // EDeviceKbn and turned into a type name, can be called by room transfer. This
                // query is also deferred.
                var targetTermList = termList.Where(x => dicAddressBook.ContainsKey(x.TERM_NO_CD) && Device.CanCalledByRoomTransfer(
                    Device.EnumToTypeName(((EDeviceKbn)x.TERM_KBN))));

                // A room qualifies if it holds a candidate terminal or is the BOOK_ROOM_ID of one
                // of this terminal's mobile calls, and if its ROOM_KBN allows room-transfer calls.
                // ToList runs the nested deferred queries here, once per call.
                var targetRoomList = SystemDataList.RoomList
                    .Where(x => (targetTermList.Any(y => y.ROOM_ID == x.ROOM_ID) || targetMobileCallList.Any(z => z.BOOK_ROOM_ID == x.ROOM_ID))
                        && Room.CanCalledByRoomTransferSetting(((ERoomKbn)x.ROOM_KBN))).ToList();

                for (Int32 intCnt = 0; intCnt < m_aryMidListSchRoomNmBtn.Count; intCnt++)
                {
                    this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchTouNo[intCnt]].Index).StyleNew.BackColor = SSConst.m_TitleGridColor;
                    this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchRoomNo[intCnt]].Index).StyleNew.BackColor = SSConst.m_TitleGridColor;
                    this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchRoomNm[intCnt]].Index).StyleNew.BackColor = SSConst.m_TitleGridColor;
                    this.gdBase.ColumnSetToSelectButton(m_aryMidListSchRoomNmBtn[intCnt]);

                    // When scheduled room transfer is allowed, the button is editable only if at
                    // least one qualifying room exists; otherwise it is greyed.
                    if (Device.CanScheduledTransferRoom(strKeyName) == true)
                    {
                        // This range covers every column whose index lies between the TouNo and
                        // RoomNm columns, so any other column placed between them is recoloured
                        // too.
                        this.gdBase.GetCellRange(
                            intRowCnt, this.gdBase.Cols[m_aryMidListSchTouNo[intCnt]].Index,
                            intRowCnt, this.gdBase.Cols[m_aryMidListSchRoomNm[intCnt]].Index
                        ).StyleNew.BackColor = SSConst.m_TitleGridColor;

                        this.gdBase.GetCellRange(
                            intRowCnt, this.gdBase.Cols[m_aryMidListSchRoomNmBtn[intCnt]].Index
                        ).StyleNew.BackColor = targetRoomList.Any() ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;
                    }
                    else
                    {
                        // The range from TouNo through RoomNmBtn is greyed as a whole, overriding
                        // the title colour set at the top of this pass.
                        this.gdBase.GetCellRange(
                            intRowCnt, this.gdBase.Cols[m_aryMidListSchTouNo[intCnt]].Index,
                            intRowCnt, this.gdBase.Cols[m_aryMidListSchRoomNmBtn[intCnt]].Index
                        ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::ListScheduleTransfer::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// スケジュール操作 再転送 ノードグリッドスタイル設定
        /// </summary>
        private void SchedReNodeGridStyle(string strKeyName, int intRowCnt)
        {
            try
            {
                // Re-transfer node and button columns pair one to one by index, unlike the
                // ten-per-node layout of the scheduled nodes.
                for (int intNodeCnt = 0; intNodeCnt < m_aryMidListSchReNodeBtn.Count; intNodeCnt++)
                {
                    // The node cell and its button share one colour: editable when re-transfer can
                    // be shown, greyed otherwise.
                    if (Device.CanReTransferToDisplay(strKeyName) == true)
                    {
                        this.gdBase.ColumnSetToTermSelectButton(m_aryMidListSchReNodeBtn[intNodeCnt]);
                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchReNode[intNodeCnt]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchReNodeBtn[intNodeCnt]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                    }
                    else
                    {
                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchReNode[intNodeCnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchReNodeBtn[intNodeCnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::ListScheduleTransfer::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// スケジュール操作 再転送 メーカー通話 一覧スタイル設定
        /// </summary>
        private void SchedReMobileCallGridStyle(SystemDataList.TermTouRoom termTouRoom, string strKeyName, int intRowCnt, List<T_MOBILE_CALL> mobileCallList)
        {
            try
            {
                // Materialised once, as in SchedMobileCallGridStyle, so the loop's Any check stays
                // cheap.
                var targetMobileCallList = mobileCallList.Where(x => x.TERM_ID == termTouRoom.Term.TERM_ID).ToList();

                for (Int32 intCnt = 0; intCnt < m_aryMidListSchReRoomNmBtn.Count; intCnt++)
                {
                    this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchReTouNo[intCnt]].Index).StyleNew.BackColor = SSConst.m_TitleGridColor;
                    this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchReRoomNo[intCnt]].Index).StyleNew.BackColor = SSConst.m_TitleGridColor;
                    this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchReRoomNm[intCnt]].Index).StyleNew.BackColor = SSConst.m_TitleGridColor;

                    this.gdBase.ColumnSetToSelectButton(m_aryMidListSchReRoomNmBtn[intCnt]);
                    // The same rule as the scheduled mobile-call buttons, but gated by
                    // CanReTransferToDisplay: editable only with re-transfer support and at least
                    // one mobile-call entry for this terminal.
                    if (Device.CanReTransferToDisplay(strKeyName) == true)
                    {
                        if (!targetMobileCallList.Any())
                        {
                            this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchReRoomNmBtn[intCnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                        else
                        {
                            this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchReRoomNmBtn[intCnt]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                    }
                    else
                    {
                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchReRoomNmBtn[intCnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::ListScheduleTransfer::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// スケジュール操作 時間設定スタイル設定
        /// </summary>
        private void SchedTimeGridStyle(string strKeyName, int intRowCnt)
        {
            try
            {
                for (Int32 intCnt = 0; intCnt < m_aryMidListSchSH.Count; intCnt++)
                {
                    // Takes the last three characters of the start-hour column name; for example,
                    // a name ending in "_01" yields "_01". Names shorter than three characters
                    // make Substring throw.
                    String strCheckChar = m_aryMidListSchSH[intCnt].Substring(m_aryMidListSchSH[intCnt].Length - "_01".Length, "_01".Length);

                    //複数転送先を表示できる場合、または個別スケジュールの1件目の場合にセット
                    if ((Device.CanMultipleTransferTargetsToDisplay(strKeyName) == true)
                        || (strCheckChar.Equals("_01") && this.gdBase.Cols[m_aryMidListSchNode[(intCnt * 10)]].Index < m_IndividualSchedule))
                    {
                        // Editable slots get hour and minute combo lists on the start and end
                        // columns before being coloured. Greyed slots get only the colour, with no
                        // combo list assigned.
                        this.gdBase.SetCellCmbData(ComboBoxItems.HourPeriod, intRowCnt, this.gdBase.Cols[this.m_aryMidListSchSH[intCnt]].Index);
                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchSH[intCnt]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        this.gdBase.SetCellCmbData(ComboBoxItems.MinutePeriod, intRowCnt, this.gdBase.Cols[this.m_aryMidListSchSM[intCnt]].Index);
                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchSM[intCnt]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        this.gdBase.SetCellCmbData(ComboBoxItems.HourPeriod, intRowCnt, this.gdBase.Cols[this.m_aryMidListSchEH[intCnt]].Index);
                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchEH[intCnt]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        this.gdBase.SetCellCmbData(ComboBoxItems.MinutePeriod, intRowCnt, this.gdBase.Cols[this.m_aryMidListSchEM[intCnt]].Index);
                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchEM[intCnt]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                    }
                    else
                    {
                        // All four time cells of the slot are greyed together, so start and end
                        // always share one state.
                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchSH[intCnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchSM[intCnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchEH[intCnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[m_aryMidListSchEM[intCnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::ListScheduleTransfer::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }
    }
    #endregion
}
