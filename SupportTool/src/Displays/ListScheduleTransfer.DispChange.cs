/*
 * Scrolls and reloads the schedule-transfer grid gdBase. LinkMove scrolls it sideways to a named
 * column. DispChange rebuilds it for the date in Commons.SSCommon.g_dtCalendarDate, but only after
 * the parent form's PrepareChgDsp returns true. NextSchedule rebuilds it for a given date and
 * writes that date back to the shared g_dtCalendarDate. It can also show a progress message on a
 * separate thread while it works. Both reload paths clear the same column-value lists before
 * calling InitializeGrid, and they wrap the work in BeginUpdate with EndUpdate in a finally block.
 */
namespace SupportTool.Displays
{
    #region Using
    using System;
    using System.Data.SQLite;
    using System.Windows.Forms;
    using System.ComponentModel.DataAnnotations;
    using System.Dynamic;
    using System.Linq.Expressions;

    using C1.Win.C1FlexGrid;
    using C1.Win.C1FlexGrid.Util;

    using NLog;
    using Commons = SupportTool.Commons;
    using SupportTool.Controls;
    using SupportTool.Forms;
    using C1.Win.C1Input;
    using System.Threading;

    #endregion


    public partial class ListScheduleTransfer : ChildDisplay
    {
        #region C1FlexGridの左右移動

        /// <summary>
        ///  C1FlexGridの左右移動
        /// </summary>
        /// <param name="strColName">移動先の列名</param>
        public void LinkMove(string strColName)
		{
			// A null or empty name falls back to the Sunday first destination-node column, so the
			// grid always scrolls somewhere.
			if (String.IsNullOrEmpty(strColName))
			{
				strColName = "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO_01";
			}

			// That column is not looked up by name; column index 11 is made the leftmost visible
			// column instead. Any other name must exist in gdBase.Cols, because its Index is read
			// directly.
			if (strColName == "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO_01")
			{
				gdBase.LeftCol = 11;
			}
			else
			{
				gdBase.LeftCol = gdBase.Cols[strColName].Index;
			}

		}
		#endregion


		#region 表示変更

		/// <summary>
		/// 表示変更
		/// </summary>
		public void DispChange(SQLiteConnection SqlConn)
		{
			// The cast requires the owning form to be a Parent; any other form type throws
			// InvalidCastException before the grid update begins.
			Parent sParent = (Parent)ParentForm;
			try
			{
				// Repainting stays suspended until the EndUpdate in the finally block, which runs
				// even if PrepareChgDsp or InitializeGrid throws.
				gdBase.BeginUpdate();
				// When PrepareChgDsp returns false, the grid and the lists are left unchanged.
				if (sParent.PrepareChgDsp(SqlConn) == true)
				{
					// Clears user data from row 5 down, keeping the header rows above it. The last
					// column bound is the grid's last column.
					gdBase.GetCellRange(5, 0, gdBase.Rows.Count - 1, gdBase.Cols.Count - 1).Clear(ClearFlags.UserData);

                    // リスト情報クリア
                    {
						// All 21 lists are emptied so the rebuild starts from no entries;
						// NextSchedule clears the same 21 lists.
						m_aryMidList.Clear();
						m_aryMidListSchNode.Clear();
						m_aryMidListSchNodeBtn.Clear();
						m_aryMidListSchMobileTouNo.Clear();
						m_aryMidListSchMobileRoomNo.Clear();
						m_aryMidListSchMobileRoomNm.Clear();
						m_aryMidListSchMobileRoomNmBtn.Clear();
						m_aryMidListSchTouNo.Clear();
						m_aryMidListSchRoomNo.Clear();
						m_aryMidListSchRoomNm.Clear();
						m_aryMidListSchRoomNmBtn.Clear();
						m_aryMidListSchReNode.Clear();
						m_aryMidListSchReNodeBtn.Clear();
						m_aryMidListSchReTouNo.Clear();
						m_aryMidListSchReRoomNo.Clear();
						m_aryMidListSchReRoomNm.Clear();
						m_aryMidListSchReRoomNmBtn.Clear();
						m_aryMidListSchSH.Clear();
						m_aryMidListSchSM.Clear();
						m_aryMidListSchEH.Clear();
						m_aryMidListSchEM.Clear();
					}

                    //Gridデータ編集
                    InitializeGrid(SqlConn, Commons.SSCommon.g_dtCalendarDate);
				}
			}
			catch (Exception)
			{
				// Rethrows with the original stack trace, and the finally block still ends the
				// grid update.
				throw;
			}
			finally
			{
				gdBase.EndUpdate();
			}
		}

        #endregion

        #region 指定日時表示
        /// <summary>
        /// 指定日時表示
        /// </summary>
        public void NextSchedule(SQLiteConnection SqlConn, DateTime dtDate ,bool blnMsgDisp = true)
        {
            try
            {
                // 処理中メッセージPG呼び出し
                if (blnMsgDisp)
                {
                    // The two message strings are packed into an object array, which is the single
                    // argument the ParameterizedThreadStart entry point accepts.
                    object[] args = new object[2];
                    args[0] = Commons.MessageCommon.MsgExec;
                    args[1] = Commons.MessageCommon.MsgExecIndividualSchedule;

                    // The thread handle is kept in m_Thread so the finally block can pass it to
                    // ThreadDialogEnd.
                    this.m_Thread = new System.Threading.Thread(new ParameterizedThreadStart(Commons.SSCommon.MsgForm));
                    this.m_Thread.Start(args);
                }

                this.gdBase.BeginUpdate();

                // リスト情報クリア
                {
                    m_aryMidList.Clear();
                    m_aryMidListSchNode.Clear();
                    m_aryMidListSchNodeBtn.Clear();
                    m_aryMidListSchMobileTouNo.Clear();
                    m_aryMidListSchMobileRoomNo.Clear();
                    m_aryMidListSchMobileRoomNm.Clear();
                    m_aryMidListSchMobileRoomNmBtn.Clear();
                    m_aryMidListSchTouNo.Clear();
                    m_aryMidListSchRoomNo.Clear();
                    m_aryMidListSchRoomNm.Clear();
                    m_aryMidListSchRoomNmBtn.Clear();
                    m_aryMidListSchReNode.Clear();
                    m_aryMidListSchReNodeBtn.Clear();
                    m_aryMidListSchReTouNo.Clear();
                    m_aryMidListSchReRoomNo.Clear();
                    m_aryMidListSchReRoomNm.Clear();
                    m_aryMidListSchReRoomNmBtn.Clear();
                    m_aryMidListSchSH.Clear();
                    m_aryMidListSchSM.Clear();
                    m_aryMidListSchEH.Clear();
                    m_aryMidListSchEM.Clear();
                }

                //Gridデータ編集
                InitializeGrid(SqlConn , dtDate);
                
                // 日付を更新しておく(別のフォームから「登録ボタン押下」された場合に日付が戻る対応)
                Commons.SSCommon.g_dtCalendarDate = dtDate;


                // The grid only scrolls when the message is shown. The first entry in
                // m_aryMidListSchRoomNmBtn that contains
                // "TS_INDIVIDUAL_SCHED_TRANSFER_DST_ROOM_NM_BTN" is used as a column name, and
                // that column becomes the leftmost visible one.
                if (blnMsgDisp)
                {
                    // 訪問先使用者のセルへ移動
                    string strColName = m_aryMidListSchRoomNmBtn.Find(x => x.IndexOf("TS_INDIVIDUAL_SCHED_TRANSFER_DST_ROOM_NM_BTN") > -1);
                    this.gdBase.LeftCol = this.gdBase.Cols[strColName].Index;
                }
            }
            catch (Exception)
            {

                throw;
            }

            finally
			{
				// Painting resumes first. The dialog is then closed through Invoke, which runs
				// ThreadDialogEnd on this control's thread with m_Thread as its argument.
				gdBase.EndUpdate();
                // 処理中メッセージの終了
                this.Invoke(new Commons.SSCommon.ThreadDialogEndDelegate(Commons.SSCommon.ThreadDialogEnd),this.m_Thread);
            }
        }
        #endregion

    }


}
