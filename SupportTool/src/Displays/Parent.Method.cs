/*
 * Routes panel changes from this MDI parent to its active child form, taken as MdiChildren[0], and
 * passes the SQLite connection through. Each method picks a cast or call either from the selected
 * panel mode or from the child's full type name. State is shared through SSCommon statics
 * (terminal number, column offset, edit flag) and through the parent's panel and grid fields. The
 * schedule-link path and the grid path call PrepareChgDsp first and continue only if it returns
 * true. IsFinishSave settles any unsaved edits with the user and returns the dialog choice.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Linq;

using System.Data.SQLite;

using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.Displays;

namespace SupportTool.Displays
{
	public partial class Parent : ParentDisplay
	{
		/// <summary>
		/// Forwards a numeric change to the active child's own DispChange, cast by SelMode, and
		/// returns that child's result. A mode not listed here returns true without doing anything.
		/// A child of another type raises InvalidCastException, and having no child open raises
		/// IndexOutOfRangeException.
		/// </summary>
		public bool DispChangeChildForm(
			  SQLiteConnection			SqlConn
			, SSConst.MainPanel			SelMode
			, int						intChgNo
			, bool						blnDispForm
		)
		{
			bool blnRed = true;

			try
			{
				Form cForm = this.MdiChildren[0];
				switch (SelMode)
				{
					case SSConst.MainPanel.ListUnlockSetting			: blnRed = ((ListUnlockSetting)cForm).DispChange(SqlConn, intChgNo); break;
					case SSConst.MainPanel.ListContactOutput			: blnRed = ((ListContactOutput)cForm).DispChange(SqlConn, intChgNo, blnDispForm); break;
					case SSConst.MainPanel.ListCallSend					: blnRed = ((ListCallSend)cForm).DispChange(SqlConn, intChgNo, blnDispForm); break;
					case SSConst.MainPanel.ListDoorphoneContactGroup	: blnRed = ((ListDoorphoneContactGroup)cForm).DispChange(SqlConn, intChgNo); break;
					case SSConst.MainPanel.CallGroup					: blnRed = ((ListGroupCreate)cForm).DispChange(SqlConn, intChgNo); break;
					case SSConst.MainPanel.ListSIFSetting				: blnRed = ((ListSIFSetting)cForm).DispChange(SqlConn, intChgNo); break;
					case SSConst.MainPanel.ListSpeedDialBtn				: blnRed = ((ListSpeedDialBtn)cForm).DispChange(SqlConn, intChgNo, blnDispForm); break;
				}
			}
			catch
			{
				// A bare throw re-raises the exception with its stack trace intact, so callers see
				// the original failure.
				throw;
			}

			return blnRed;
		}

		/// <summary>
		/// String-keyed overload: all three listed modes go to this class's own grid-based
		/// DispChange, not to the child, and any other mode returns true.
		/// </summary>
		public bool DispChangeChildForm(
			  SQLiteConnection			SqlConn
			, SSConst.MainPanel			SelMode
			, string					strChgItem
			, bool						blnDispForm
		)
		{
			bool blnRed = true;

			try
			{
				Form cForm = this.MdiChildren[0];
				switch (SelMode)
				{
					case SSConst.MainPanel.ListContactInput		: blnRed = DispChange(SqlConn, strChgItem, blnDispForm); break;
					case SSConst.MainPanel.ListToiletNotice		: blnRed = DispChange(SqlConn, strChgItem, blnDispForm); break;
					case SSConst.MainPanel.PagingSetting		: blnRed = DispChange(SqlConn, strChgItem, blnDispForm); break;
				}
			}
			catch
			{
				throw;
			}

			return blnRed;
		}

		public void DisplayMemoryChildForm(SQLiteConnection SqlConn, string strNo)
		{
			// The as-cast gives null for a child without column paging, and the method then
			// returns quietly.
			IChildDisplayColPaging cForm = this.MdiChildren[0] as IChildDisplayColPaging;
			if (cForm == null) return;

			// Clears the grid filter before ColDisp loads the columns for strNo.
			_ChildDisplayGridClearFilter(cForm as ChildDisplay);
			cForm.ColDisp(SqlConn, strNo);
		}

		public void DisplayMemory2ChildForm(SQLiteConnection SqlConn, SSConst.MainPanel SelMode, string strNo)
		{
			try
			{
				Form cForm = this.MdiChildren[0];
				// Only the network camera event panel reacts; every other mode leaves the child
				// unchanged.
				if (SelMode == SSConst.MainPanel.ListNwCameraEvent)
				{
					((ListNwCameraEvent)cForm).ColEventDisp(SqlConn, strNo);
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Acts only when the active child's full type name equals tcForm and is one of the four
		/// schedule lists. Otherwise it logs an error and returns true. On a match, blnRed takes
		/// PrepareChgDsp's result, and NextSchedule runs only when that result is true.
		/// </summary>
		public bool LinkMoveChildForm_CSch(SQLiteConnection SqlConn, string tcForm, DateTime dtDate, string strCmbValue)
		{
			bool blnRed = true;

			try
			{
				SSCommon.WriteLog("Debug::Parent::" + MethodBase.GetCurrentMethod().Name + "::START tcForm:dtDate:strCmbValue=[" + tcForm + ":" + dtDate + ":" + strCmbValue + "]");

				Form cForm = this.MdiChildren[0];
				if (cForm.GetType().FullName.Equals(tcForm))
				{
					// For a non-generic type, typeof(T).ToString() gives the same
					// namespace-qualified name as FullName, so the two strings can be compared
					// directly.
					if (cForm.GetType().FullName.Equals(typeof(ListContactOutput).ToString()))
					{
						blnRed = PrepareChgDsp(SqlConn);
						if (blnRed) ((ListContactOutput)cForm).NextSchedule(SqlConn, dtDate);
					}
					else if (cForm.GetType().FullName.Equals(typeof(ListCallSend).ToString()))
					{
						blnRed = PrepareChgDsp(SqlConn);
						if (blnRed) ((ListCallSend)cForm).NextSchedule(SqlConn, dtDate, strCmbValue);
					}
					else if (cForm.GetType().FullName.Equals(typeof(ListChimeSetting).ToString()))
					{
						blnRed = PrepareChgDsp(SqlConn);
						// Chime and schedule-transfer lists take a fixed true as their third
						// argument, while ListCallSend takes the combo value instead.
						if (blnRed) ((ListChimeSetting)cForm).NextSchedule(SqlConn, dtDate, true);
					}
					else if (cForm.GetType().FullName.Equals(typeof(ListScheduleTransfer).ToString()))
					{
						blnRed = PrepareChgDsp(SqlConn);
						if (blnRed) ((ListScheduleTransfer)cForm).NextSchedule(SqlConn, dtDate, true);
					}
					else
					{
						SSCommon.WriteLog("Error::Parent::" + MethodBase.GetCurrentMethod().Name + "::FullName=[" + cForm.GetType().FullName + "] Nothing");
					}
				}
				else
				{
					SSCommon.WriteLog("Error::Parent::" + MethodBase.GetCurrentMethod().Name + "::cForm.GetType().FullName:tcForm=[" + cForm.GetType().FullName + ":" + tcForm + "] tcForm Nothing");
				}

				SSCommon.WriteLog("Debug::Parent::" + MethodBase.GetCurrentMethod().Name + "::END   cForm.GetType().FullName=[" + cForm.GetType().FullName + "]");
			}
			catch
			{
				throw;
			}

			return blnRed;
		}

		/// <summary>
		/// Refreshes the system configuration grid for strChgItem and reselects the current
		/// terminal's row. It returns false only when PrepareChgDsp refuses. The grid is fetched
		/// before the try, so the finally block can always end its update and close the change
		/// message, even after a refusal or an exception.
		/// </summary>
		public bool DispChange(SQLiteConnection SqlConn, string strChgItem, bool blnDispForm)
		{
			bool blnRed = true;
			SystemConfigGrid grid = (SystemConfigGrid)this.m_PersonalForm.Controls["gdSysConf"];

			try
			{
				string strCols = String.Empty;
				if (PrepareChgDsp(SqlConn))
				{
					if (blnDispForm)
					{
						CreateDispChangeMessage();
					}

					// The current terminal number is kept here and written back after the grid is
					// refilled. The device label and the row search then use the same terminal as
					// before, whatever the grid calls did to the global.
					string strTerminalNumber = SSCommon.g_TerminalNumber;
					grid.IsSetGridData(SqlConn, SSCommon.g_NextSelectTag, SSCommon.g_NextSelectName);
					grid.SwitchColVisible(SSCommon.g_NodeKey, ref strCols, strChgItem);
					// Records strChgItem as the previously selected combo item for later
					// comparisons.
					m_SelLinkPanelComboPrevItem = strChgItem;
					grid.SwitchRowVisible(false, SSCommon.g_NextSelectTag, SSCommon.g_NextSelectName);
					grid.UserNameRegistEnabled(SqlConn, false);

					string strRowsTerminalNumber = String.Empty;
					SSCommon.g_TerminalNumber = strTerminalNumber;
					SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
					// Scans the data rows, skipping the fixed header rows, and compares column 1
					// with the terminal number. The first match is selected and the scan stops; if
					// nothing matches, no row is selected. EndUpdate runs before Select and runs
					// again in finally.
					for (int intRows = grid.Rows.Fixed; intRows < grid.Rows.Count; intRows++)
					{
						strRowsTerminalNumber = SSCommon.TryParseString(grid.GetData(intRows, 1));
						if (SSCommon.g_TerminalNumber == strRowsTerminalNumber)
						{
							grid.EndUpdate();
							grid.Select(intRows, 1, true);

							break;
						}
					}
				}
				else
				{
					blnRed = false;
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				EndDispChangeMessage();
				grid.EndUpdate();
			}

			return blnRed;
		}

		/// <summary>
		/// The Prev button is enabled only when the column offset is non-zero. The All Paging panel
		/// uses m_SelListPanel, and the other listed modes use m_SelLinkPanel. Modes not listed
		/// keep their buttons as they are.
		/// </summary>
		public void CheckColsDispButton(SSConst.MainPanel SelMode)
		{
			try
			{
				if (SSCommon.g_TerminalDispColsOffset == 0)
				{
					switch (SelMode)
					{
						case SSConst.MainPanel.CallGroup:
						case SSConst.MainPanel.ListDoorphoneContactGroup:
						case SSConst.MainPanel.ListCallToneRegist:
							// 制御端末コラムボタン設定
							m_SelLinkPanel.m_BasePanel.btnButtonColsPrev.Enabled = false;
							break;
						case SSConst.MainPanel.ListAllPaging:
							// 制御端末コラムボタン設定
							m_SelListPanel.m_BasePanel.btnButtonColsPrev.Enabled = false;
							break;
					}
				}
				else
				{
					switch (SelMode)
					{
						case SSConst.MainPanel.CallGroup:
						case SSConst.MainPanel.ListDoorphoneContactGroup:
						case SSConst.MainPanel.ListCallToneRegist:
							// 制御端末コラムボタン設定
							m_SelLinkPanel.m_BasePanel.btnButtonColsPrev.Enabled = true;
							break;
						case SSConst.MainPanel.ListAllPaging:
							// 制御端末コラムボタン設定
							m_SelListPanel.m_BasePanel.btnButtonColsPrev.Enabled = true;
							break;
					}
				}

				int intTerminalBaseCount = SupportTool.ConfigFiles.MainDataList.TerminalBaseList.Count;
				int intTerminalIPCount = SupportTool.ConfigFiles.MainDataList.IPTerminalList.Count;
				int iColsOffset = 0;

				// Next is disabled once offset plus the page interval reaches the column count.
				// For example, offset 10 with interval 10 and 20 columns gives 20 >= 20, so Next
				// is disabled, while 25 columns keeps it enabled.
				switch (SelMode)
				{
				case SSConst.MainPanel.ListCallToneRegist:
					iColsOffset = SupportTool.ConfigFiles.MainDataList.SupportData.iCols_interval_Tone_Regist;
					if ((SSCommon.g_TerminalDispColsOffset + iColsOffset) >= SSCommon.g_ColNumberList.Count)
					{
						// 制御端末コラムボタン設定
						m_SelLinkPanel.m_BasePanel.btnButtonColsNext.Enabled = false;
					}
					else
					{
						// 制御端末コラムボタン設定
						m_SelLinkPanel.m_BasePanel.btnButtonColsNext.Enabled = true;
					}
					break;
				case SSConst.MainPanel.ListAllPaging:
					iColsOffset = SupportTool.ConfigFiles.MainDataList.SupportData.iCols_interval_All_Paging;
					if ((SSCommon.g_TerminalDispColsOffset + iColsOffset) >= SSCommon.g_ColNumberList.Count)
					{
						// 制御端末コラムボタン設定
						m_SelListPanel.m_BasePanel.btnButtonColsNext.Enabled = false;
					}
					else
					{
						// 制御端末コラムボタン設定
						m_SelListPanel.m_BasePanel.btnButtonColsNext.Enabled = true;
					}
					break;
				case SSConst.MainPanel.CallGroup:
				case SSConst.MainPanel.ListDoorphoneContactGroup:
					iColsOffset = SupportTool.ConfigFiles.MainDataList.SupportData.iCols_interval_Contact_Group;
					if ((SSCommon.g_TerminalDispColsOffset + iColsOffset) >= SSCommon.g_ColNumberList.Count)
					{
						// 制御端末コラムボタン設定
						m_SelLinkPanel.m_BasePanel.btnButtonColsNext.Enabled = false;
					}
					else
					{
						// 制御端末コラムボタン設定
						m_SelLinkPanel.m_BasePanel.btnButtonColsNext.Enabled = true;
					}
					break;
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// With no pending edits, it returns Yes immediately and shows no prompt. Otherwise it asks
		/// Yes/No/Cancel. Yes saves, and a failed save is turned into Cancel. No clears the edit
		/// flag, so the unsaved changes are dropped. Cancel is returned unchanged.
		/// </summary>
		public DialogResult IsFinishSave(SQLiteConnection SqlConn)
		{
			DialogResult dlgrRed = DialogResult.Cancel;

			try
			{
				if (!SSCommon.g_EditFlag) return DialogResult.Yes;

				SSCommon.WriteLog("Debug::Parent::" + MethodBase.GetCurrentMethod().Name + "::START SSCommon.g_EditFlag=[" + SSCommon.g_EditFlag.ToString() + "]");

				string strMessage;
				MessageBoxButtons msgButtons;

				strMessage = MessageCommon.MsgEdit;
				msgButtons = MessageBoxButtons.YesNoCancel;
				dlgrRed = SSCommon.MessageQuestion(strMessage, true, msgButtons);
				if (dlgrRed == DialogResult.Yes)
				{
					if (!IsSaveExec(SqlConn))
					{
						dlgrRed = DialogResult.Cancel;
					}
					else
					{
						// Only IXG-based children show the after-save message; for any other child
						// the as-cast yields null and the step is skipped.
						IxgChildDisplayBase cIxgChildDisplay = this.MdiChildren[0] as IxgChildDisplayBase;
						if (cIxgChildDisplay != null)
						{
							// 保存後のメッセージ表示
							cIxgChildDisplay.DisplayMessageSaveAfter();
						}
					}
				}
				else if (dlgrRed == DialogResult.No)
				{
					SSCommon.g_EditFlag = false;
				}

				SSCommon.WriteLog("Debug::Parent::" + MethodBase.GetCurrentMethod().Name + "::END   SSCommon.g_EditFlag=[" + SSCommon.g_EditFlag.ToString() + "]");
			}
			catch
			{
				throw;
			}

			return dlgrRed;
		}
	}
}
