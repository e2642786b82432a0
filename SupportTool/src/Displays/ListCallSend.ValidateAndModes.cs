/*
 * Handles three jobs for the parent-unit call send and disconnect grid: reloading it for another
 * calendar date, turning emptied group-priority edits into "0", and colouring or disabling cells
 * for a row. The colouring depends on the key's capabilities and on the row's mode value.
 * NextSchedule empties the column-mapping collections this class shares (Code3-to-DispId map,
 * schedule and timer column lists). It rebuilds the grid while a progress dialog runs on another
 * thread, then scrolls to the requested schedule. The two editable-setting methods read those same
 * collections, so they rely on entries the grid rebuild has refilled.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;
using C1.Win.C1FlexGrid;
using SupportTool.Forms;
using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.ConfigFiles;
using static QuaviLin.Commons.Device;

namespace SupportTool.Displays
{
    /// <summary>
    /// (親機 呼出送信・接続解除登録子画面)
    /// </summary>
    public partial class ListCallSend : ChildDisplay, ICautionList
    {
        /// <summary>
        /// Reloads the grid for dtDate and scrolls so the schedule whose Code3 is strDispCode
        /// becomes the leftmost column. A ThreadStateException is logged and swallowed. Any other
        /// exception, including KeyNotFoundException when strDispCode has no entry, is rethrown
        /// after the finally block ends the dialog.
        /// </summary>
        public void NextSchedule(SQLiteConnection SqlConn,
            DateTime dtDate, string strDispCode)
        {
            try
            {
                SSCommon.WriteLog("Debug::ListCallSend::" +
                    MethodBase.GetCurrentMethod().Name + "::START");

                // Emptied before the rebuild so no mapping from the previous date survives; the
                // lookups at the end of the try block can then only hit entries added during
                // InitializeGrid.
                m_dicCode3Name.Clear();
                m_IndividualSchedule.Clear();
                m_aryMidList.Clear();
                m_dicMidListSchSH.Clear();
                m_dicMidListSchSM.Clear();
                m_dicMidListSchEH.Clear();
                m_dicMidListSchEM.Clear();
                m_dicMidListSchGroupGRP.Clear();
                m_dicMidListSchGroupPRI.Clear();
                m_dicTimerChgGrp.Clear();
                m_dicTimerChgPri.Clear();
                // The global date is set first and then passed to InitializeGrid, so the static
                // g_dtCalendarDate and the rebuilt grid agree.
                SupportTool.Commons.SSCommon.g_dtCalendarDate = dtDate;

                //進捗画面表示
                object[] dataAry = { MessageCommon.MsgExec, MessageCommon.MsgExecIndividualSchedule };
                // The progress dialog runs on its own thread while this thread rebuilds the grid;
                // m_Thread is kept so the finally block can end that dialog.
                m_Thread = new Thread(new ParameterizedThreadStart(SupportTool.Commons.SSCommon.MsgForm));
                m_Thread.Start(dataAry);

                this.InitializeGrid(SqlConn, m_KindCallSend,
                    SupportTool.Commons.SSCommon.g_dtCalendarDate);

                this.gdBase.SetColsTextAlign();

                //該当のDISPIDに移動
                int intDispId = m_dicCode3Name[strDispCode];
                // Code3 maps to a DispId, and the DispId maps to a column index in
                // m_IndividualSchedule; assigning it to LeftCol scrolls that column into view.
                // Either indexer throws if its entry is missing.
                this.gdBase.LeftCol = this.m_IndividualSchedule[intDispId];
            }
            catch (ThreadStateException ex)
            {
                // Clearing m_Thread here means the finally block passes null to ThreadDialogEnd.
                m_Thread = null;
                SupportTool.Commons.SSCommon.WriteLog("ThreadStateException::ListCallSend::" +
                    MethodBase.GetCurrentMethod().Name + "::NoThrow::" + ex);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                //進捗画面終了
                this.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), m_Thread);
            }
        }

        /// <summary>
        /// When a cell edit is validated, an empty entry in the individual or any weekly schedule
        /// group-priority column is written back as "0". Exceptions are shown through MessageError,
        /// not propagated.
        /// </summary>
        private void gdBase_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            try
            {
                int intColumnIndex = e.Col;
                int intRowIndex = e.Row;

                int intDigit = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                // Drops the last intDigit + 1 characters of the column name. With intDigit 2,
                // "CA_CALL_INDIVIDUAL_SCHED_GROUP_PRI_01" becomes
                // "CA_CALL_INDIVIDUAL_SCHED_GROUP_PRI". A name shorter than intDigit + 1 makes
                // Remove throw, and the catch reports it.
                string strColumnName = this.gdBase.Cols[intColumnIndex].Name
                    .Remove(this.gdBase.Cols[intColumnIndex].Name.Length - intDigit - 1);
                string strValue = string.Empty;
                // The editor text is read because during ValidateEdit the new value has not yet
                // been committed to the cell.
                strValue = this.gdBase.Editor.Text;

                switch (strColumnName)
                {
                    case "CA_CALL_INDIVIDUAL_SCHED_GROUP_PRI"://予約送信グループ
                    case "CA_CALL_WEEKLY_SCHED_MON_GROUP_PRI"://曜日指定報知グループ
                    case "CA_CALL_WEEKLY_SCHED_TUE_GROUP_PRI"://曜日指定報知グループ
                    case "CA_CALL_WEEKLY_SCHED_WED_GROUP_PRI"://曜日指定報知グループ
                    case "CA_CALL_WEEKLY_SCHED_THR_GROUP_PRI"://曜日指定報知グループ
                    case "CA_CALL_WEEKLY_SCHED_FRI_GROUP_PRI"://曜日指定報知グループ
                    case "CA_CALL_WEEKLY_SCHED_SAT_GROUP_PRI"://曜日指定報知グループ
                    case "CA_CALL_WEEKLY_SCHED_SUN_GROUP_PRI"://曜日指定報知グループ
                        if (string.IsNullOrEmpty(strValue))
                        {
                            this.gdBase.SetData(intRowIndex, intColumnIndex, "0");
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name,
                      MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Sets the baseline state of one row. kindCallSend 0 uses the CA_CALL_GROUP_* columns; any
        /// other value selects contact-input columns through _ColNameGet. Cells from the first
        /// destination column through the last schedule group-priority column of the mode column's
        /// DispId go through CellDisable first. Chosen cells are then recoloured by the key's
        /// capability checks.
        /// </summary>
        private void _ModeChangeColEditableSetting(string strKeyName, int intRow, int kindCallSend)
        {
            int intEditDstGrupStart = 0; //編集可とする接続先グループのインデックス
            int intEditDstGpriStart = 0; //編集可とする接続先グループの優先度のインデックス
            int[] intEditDstGrup = { }; //編集可とする接続先グループのインデックス
            int[] intEditContactButton = { }; //編集可とするボタンのインデックス
            int[] intEditContactButtonName = { }; //編集可とする番号ボタンインデックス
            int[] intEditDstGpri = { }; //編集可とする直通接続先グループの優先度のインデックス
            if (kindCallSend == 0)
            {
                // Before the Newix release the destination start column is the priority column
                // itself, so for kind 0 both start indices then point at CA_CALL_GROUP_PRI.
                intEditDstGrupStart = IsReleaseNewixOrAfter(strKeyName) == false
                    ? this.gdBase.Cols["CA_CALL_GROUP_PRI"].Index
                    : this.gdBase.Cols["CA_CALL_GROUP_GRP"].Index;
                intEditDstGpriStart = this.gdBase.Cols["CA_CALL_GROUP_PRI"].Index;
            }
            else
            {
                // These arrays stay empty for kind 0, so the ForEach loops below act only for
                // contact inputs.
                intEditDstGrup = new int[] { this.gdBase.Cols.IndexOf(this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_GROUP")),
                    this.gdBase.Cols.IndexOf(this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_GROUP_BUTTON"))};
                intEditContactButton = new int[] { this.gdBase.Cols.IndexOf(this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_TOU_NO_CD")),
                    this.gdBase.Cols.IndexOf(this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_ROOM_NO_CD")),
                    this.gdBase.Cols.IndexOf(this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_ROOM_NM")) };
                intEditContactButtonName = new int[] { this.gdBase.Cols.IndexOf(this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_ROOM_NM_BTN")) };
                intEditDstGpri = new int[] { this.gdBase.Cols.IndexOf(this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_PRIORITY")) };
                intEditDstGrupStart = this.gdBase.Cols[this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_GRP")].Index;
                intEditDstGpriStart = this.gdBase.Cols[this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_PRI")].Index;
            }



            // The mode column's Code3 selects the DispId whose group-priority list ends the
            // CellDisable range; an unknown code skips that range entirely.
            string strCode3 = MainDataList.HeaderCaptions[this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_MODE")].Code3;
            if (m_dicCode3Name.ContainsKey(strCode3))
            {
                int intDispId = m_dicCode3Name[strCode3];
                // The last name in that DispId's group-priority list gives the inclusive end
                // index; an empty list makes Count - 1 equal -1 and the indexer throws.
                int intDstGpriEnd = this.gdBase.Cols[this.m_dicMidListSchGroupPRI[intDispId][m_dicMidListSchGroupPRI[intDispId].Count - 1]].Index;
                // Contact inputs start the range at their group column; kind 0 starts at the
                // destination start index, e.g. CA_CALL_GROUP_GRP for a Newix-or-later key.
                int intEditDstGrupEnd = intEditDstGrup.Any() ? intEditDstGrup.First() : intEditDstGrupStart;

                for (int i = intEditDstGrupEnd; i <= intDstGpriEnd; i++)
                {
                    bool flg = true;
                    if (kindCallSend >= 1)//直通代表番号編集可能キー存在しない場合セルを編集不可にする
                    {
                        // Kind 0 keeps flg true; contact inputs pass the negation of
                        // CanNotContactInputCallHaveSettingKey.
                        flg = !CanNotContactInputCallHaveSettingKey(strKeyName);
                    }
                    this.gdBase.CellDisable(intRow, i, flg);
                }
            }

            // Kind 0 colours only its two start cells and returns, so none of the contact-input
            // handling below applies to it.
            if (kindCallSend == 0)
            {
                if (CanCallSendDestination(strKeyName))
                    this.gdBase.GetCellRange(intRow, intEditDstGrupStart).StyleNew.BackColor = SSConst.m_ColorEditable;
                if (CanCallSendPriority(strKeyName))
                    this.gdBase.GetCellRange(intRow, intEditDstGpriStart).StyleNew.BackColor = SSConst.m_ColorEditable;
                return;
            }
            else if (ContactInputNum(strKeyName) >= kindCallSend)
            {
                // Reached only when ContactInputNum is at least kindCallSend; otherwise the row
                // keeps just the CellDisable result. Non-doorphone keys colour the group and
                // priority arrays, while doorphone keys colour the start destination and priority
                // cells instead.
                if (IsCallSendDoorPhone(strKeyName) == false)
                {
                    if (CanContactInputCallSendDestination(strKeyName))
                    {
                        intEditDstGrup.ToList().ForEach(x =>
                        {
                            this.gdBase.GetCellRange(intRow, x).StyleNew.BackColor = SSConst.m_ColorEditable;
                        });
                        // The group-button column becomes a group select button here only when the
                        // destination check passes.
                        this.gdBase.ColumnSetToGroupSelectButton(this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_GROUP_BUTTON"));

                    }
                    if (CanContactInputCallSendPriority(strKeyName))
                    {
                        intEditDstGpri.ToList().ForEach(x =>
                        {
                            this.gdBase.GetCellRange(intRow, x).StyleNew.BackColor = SSConst.m_ColorEditable;
                        });
                    }

                }
                if (CanContactInputCallSendRoom(strKeyName))
                {
                    intEditContactButton.ToList().ForEach(x =>
                    {
                        // Building, room number and room name cells get the title colour, not the
                        // editable one; among the room cells only the room-name button is marked
                        // editable.
                        this.gdBase.GetCellRange(intRow, x).StyleNew.BackColor = SSConst.m_TitleGridColor;
                    });
                    intEditContactButtonName.ToList().ForEach(x =>
                    {
                        this.gdBase.GetCellRange(intRow, x).StyleNew.BackColor = SSConst.m_ColorEditable;
                    });
                    this.gdBase.ColumnSetToSelectButton(this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_ROOM_NM_BTN"));
                }
                if (IsCallSendDoorPhone(strKeyName))
                {
                    if (CanContactInputCallSendDestination(strKeyName))
                    {
                        this.gdBase.GetCellRange(intRow, intEditDstGrupStart).StyleNew.BackColor = SSConst.m_ColorEditable;
                    }
                    if (CanContactInputCallSendPriority(strKeyName))
                    {
                        this.gdBase.GetCellRange(intRow, intEditDstGpriStart).StyleNew.BackColor = SSConst.m_ColorEditable;
                    }
                }
            }
        }

        /// <summary>
        /// Colours one row by its mode value. "1" enables destination group and priority; "2" the
        /// timer-change group, priority and change-time columns; "3" the schedule start/end hour
        /// and minute, group and priority columns. Any other value, e.g. "0" or empty, marks all of
        /// them uneditable.
        /// </summary>
        private void CallModeChangeColEditableSetting(string strKeyName, int intRow, int kindCallSend)
        {
            string strMode = SSCommon.TryParseString(this.gdBase.GetData(intRow,
                this.gdBase.Cols[this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_MODE")].Index));
            // Keys before the Newix release with at least kindCallSend contact inputs are treated
            // as mode "1" whatever the cell holds.
            if (IsReleaseNewixOrAfter(strKeyName) == false && ContactInputNum(strKeyName) >= kindCallSend)
            {
                strMode = "1";
            }
            // Before Newix the destination index is the priority column, so both styling steps
            // below hit the same cell.
            int intDstId = IsReleaseNewixOrAfter(strKeyName) == false
                ? this.gdBase.Cols[this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_PRI")].Index
                : this.gdBase.Cols[this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_GRP")].Index;
            int intDstPriId = this.gdBase.Cols[this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_DST_GRUP_PRI")].Index;

            CellRange crDst;
            // DM7-sound keys keep both destination cells uneditable even in mode "1".
            if (IsCallSendDM7Sounds(strKeyName))
            {
                crDst = this.gdBase.GetCellRange(intRow, intDstId);
                crDst.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                crDst = this.gdBase.GetCellRange(intRow, intDstPriId);
                crDst.StyleNew.BackColor = SSConst.m_ColorUnEditable;
            }
            else
            {
                crDst = this.gdBase.GetCellRange(intRow, intDstId);
                crDst.StyleNew.BackColor = (strMode == "1") ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;
                crDst = this.gdBase.GetCellRange(intRow, intDstPriId);
                crDst.StyleNew.BackColor = (strMode == "1") ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;
            }


            // Every key in m_dicTimerChgGrp is styled for this row, not only the one for
            // kindCallSend. m_dicTimerChgPri is read with the same key and position, so it needs
            // at least as many entries per key. The change-time cell is restyled once per key with
            // the same result.
            foreach (int intTimerGrpKey in this.m_dicTimerChgGrp.Keys)
            {
                for (int j = 0; j < this.m_dicTimerChgGrp[intTimerGrpKey].Count; j++)
                {
                    crDst = this.gdBase.GetCellRange(intRow, this.gdBase.Cols[this.m_dicTimerChgGrp[intTimerGrpKey][j]].Index);
                    crDst.StyleNew.BackColor = (strMode == "2") ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;
                    crDst = this.gdBase.GetCellRange(intRow, this.gdBase.Cols[this.m_dicTimerChgPri[intTimerGrpKey][j]].Index);
                    crDst.StyleNew.BackColor = (strMode == "2") ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;
                }
                crDst = this.gdBase.GetCellRange(intRow, this.gdBase.Cols[this._ColNameGet(kindCallSend, "CA_CONTACT_INPUT1_TIMER_CHGTIME")].Index);
                crDst.StyleNew.BackColor = (strMode == "2") ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;
            }

            // m_dicMidListSchSH supplies the keys and counts; the SM, EH, EM, group and priority
            // dictionaries are indexed in parallel and need matching entries or the indexer
            // throws.
            foreach (int intSchSHKey in this.m_dicMidListSchSH.Keys)
            {
                for (int j = 0; j < this.m_dicMidListSchSH[intSchSHKey].Count; j++)
                {
                    crDst = this.gdBase.GetCellRange(intRow, this.gdBase.Cols[this.m_dicMidListSchSH[intSchSHKey][j]].Index);
                    crDst.StyleNew.BackColor = (strMode == "3") ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;

                    crDst = this.gdBase.GetCellRange(intRow, this.gdBase.Cols[this.m_dicMidListSchSM[intSchSHKey][j]].Index);
                    crDst.StyleNew.BackColor = (strMode == "3") ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;

                    crDst = this.gdBase.GetCellRange(intRow, this.gdBase.Cols[this.m_dicMidListSchEH[intSchSHKey][j]].Index);
                    crDst.StyleNew.BackColor = (strMode == "3") ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;

                    crDst = this.gdBase.GetCellRange(intRow, this.gdBase.Cols[this.m_dicMidListSchEM[intSchSHKey][j]].Index);
                    crDst.StyleNew.BackColor = (strMode == "3") ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;
                    crDst = this.gdBase.GetCellRange(intRow, this.gdBase.Cols[this.m_dicMidListSchGroupGRP[intSchSHKey][j]].Index);
                    crDst.StyleNew.BackColor = (strMode == "3") ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;
                    crDst = this.gdBase.GetCellRange(intRow, this.gdBase.Cols[this.m_dicMidListSchGroupPRI[intSchSHKey][j]].Index);
                    crDst.StyleNew.BackColor = (strMode == "3") ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;
                }
            }
        }
    }


}
