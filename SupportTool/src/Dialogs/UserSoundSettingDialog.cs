/*
 * Lets the user register one custom sound file on several terminals at once. The constructor fills
 * the grid with the filtered terminal list and sizes the form to fit it. btnSelect_Click validates
 * a chosen WAV file and stores its path in txtFile. btnExe_Click checks the sound number against
 * m_StartPosition..m_EndPosition and collects the ticked rows through IsTerminalListCheck. It then
 * checks each terminal against its stored sound data and writes the file into matching rows of the
 * parent screen's "gdBase" grid. After an OK result, the caller can read which rows changed from
 * TermRows and the written column name from LeftKey.
 */
using C1.Win.C1FlexGrid;
using QuaviLin.Commons;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.Sql;
using System.Text.RegularExpressions;
using SupportTool.ConfigFiles;
using System.Data.SQLite;
using static QuaviLin.IxgConsts;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Forms;
using System.IO;
using SupportTool.Ixg.Models;
using SupportTool.Controls;

namespace SupportTool.Dialogs
{
	public partial class UserSoundSettingDialog : SizableDialogDisplay
	{
		/// <summary>
		/// Grid layout for this dialog: one fixed header row and seven columns, none of them fixed.
		/// The COL_* values are column indexes, used both when setting header captions and when
		/// reading or writing cells.
		/// </summary>
		private const int ROWS_COUNT = 1;
		private const int ROWS_FIEXD = 1;
		private const int COLS_COUNT = 7;
		private const int COLS_FIEXD = 0;
		private const int COL_SELECT = 0;
		private const int COL_TOU = 1;
		private const int COL_ROOM = 2;
		private const int COL_NUMBER = 3;
		private const int COL_NAME = 4;
		private const int COL_LOCATION = 5;
		private const int COL_KIND = 6;
		private const int GRID_WIDTH = 760;
		/// <summary>
		/// Form size captured in ResizeBegin and compared in ResizeEnd, so a plain move of the
		/// window does no relayout.
		/// </summary>
		private int m_Height;
		private int m_Width;

		/// <summary>
		/// Computed once in the constructor: the summed width of the visible columns (plus one
		/// pixel each for grid lines) or the list caption's text width, whichever is larger, plus
		/// the vertical scrollbar width.
		/// </summary>
		private int m_GRID_WIDTH;
		private int m_ScrollBarWidth;
		private int m_ScrollBarHeight;
		/// <summary>
		/// Gap between the form's bottom and the grid's bottom, measured from the designer layout;
		/// resizing keeps this gap so the controls below the grid stay in view.
		/// </summary>
		private int m_BottomDiff;
		private const int GRID_MIN_ROWS = 2;

		/// <summary>
		/// Inclusive range of custom sound numbers. It is shown in lblIndexRange, enforced in
		/// btnExe_Click, and m_StartPosition is subtracted there to build the column suffix.
		/// </summary>
		private int m_StartPosition;
		private int m_EndPosition;


		/// <summary>
		/// Parent screen; its control named "gdBase" receives the registered file on update.
		/// </summary>
		private ChildDisplay m_Form;
		/// <summary>
		/// Row indexes in the parent grid that btnExe_Click updated, for the caller to read after
		/// an OK result.
		/// </summary>
		private List<int> m_TermRows = new List<int>();
		public List<int> TermRows
		{
			get { return m_TermRows; }
			set { m_TermRows = value; }
		}
		/// <summary>
		/// Name of the sound-name column written on update, for example SI_USR_SOUND_SET_NAME plus
		/// "_" and the zero-filled sequence number.
		/// </summary>
		private string m_LeftKey = string.Empty;
		public string LeftKey
		{
			get { return m_LeftKey; }
			set { m_LeftKey = value; }
		}
		private const string MSG_WAR_USER_SOUND_DIALOG_NOT_REGIST = "MSG_WAR_USER_SOUND_DIALOG_NOT_REGIST";
		private const Int32 MAX_FILE_SIZE = 127;
		/// <summary>
		/// Order matters here. InitializeComponent must create the controls before fonts and texts
		/// are replaced, and the grid must hold its rows and widths before the form size is derived
		/// from them. Exceptions are reported and not rethrown, so the dialog can still open partly
		/// set up.
		/// </summary>
		public UserSoundSettingDialog(
			ChildDisplay form,
			SQLiteConnection SqlConn,
			Int32 iStartPosition,
			Int32 iEndPosition)
		{
			try
			{
				SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::START");

				this.m_Form = form;
				this.m_StartPosition = iStartPosition;
				this.m_EndPosition = iEndPosition;

				SSCommon.g_CheckClick = false;

				InitializeComponent();
				InitializeFontAndLabelText();

				InitializeGrid(SqlConn);

				this.Text = SSConstLanguage.LanguageData.CmnMainCaption + SSConstLanguage.LanguageData.DlgTitleUserSound;

				this.AutoScroll = true;
				// Scrollbar sizes are the difference between the grid's outer size and its display
				// rectangle. They are read after InitializeGrid has switched on both scrollbars.
				m_ScrollBarWidth = this.gdBase.Width - this.gdBase.DisplayRectangle.Width;
				m_ScrollBarHeight = this.gdBase.Height - this.gdBase.DisplayRectangle.Height;
				m_BottomDiff = this.Bottom - this.gdBase.Bottom;

				// The caption width gets a 10-pixel margin so the text is not clipped when it is
				// wider than the columns.
				int iLblTermLength = (int)(this.lblTerList.CreateGraphics().MeasureString(this.lblTerList.Text, this.lblTerList.Font).Width) + 10;
				int iGridWidth = 0;

				for (int i = 0; i < this.gdBase.Cols.Count; i++)
				{
					if (this.gdBase.Cols[i].Visible)
					{
						iGridWidth += this.gdBase.Cols[i].Width + 1;
					}
				}
				// Example: if the five visible columns are 40, 60, 60, 120 and 100 wide, they sum
				// to 380 + 5 = 385. If the caption measures 200, the larger value 385 plus a
				// 17-pixel scrollbar gives 402.
				m_GRID_WIDTH = Math.Max(iGridWidth, iLblTermLength) + m_ScrollBarWidth;

				int iBtnSelectPos = this.btnSelect.Location.X + this.btnSelect.Width;
				// The form is made wide enough for whichever reaches further right, the file
				// select button or the grid, plus a 40-pixel margin.
				if (iBtnSelectPos > m_GRID_WIDTH)
				{
					base.Size = new Size(iBtnSelectPos + 40, this.Height);
				}
				else
				{
					base.Size = new Size(m_GRID_WIDTH + 40 + this.gdBase.Location.X, this.Height);
				}

				Screen screen = Screen.FromControl(this);
				// The right edge is clamped to the screen. The available width is the screen width
				// minus the form's offset from the screen's left edge.
				if (this.Width > screen.Bounds.Width - (this.Location.X - screen.Bounds.Left))
				{
					this.Width = screen.Bounds.Width - (this.Location.X - screen.Bounds.Left);
				}

				// The title frame and label stretch to the form width less the 40-pixel margin;
				// the label is one pixel narrower so it stays inside the frame's border.
				this.rctTitle.Size = new Size(this.Width - this.rctTitle.Location.X - 40, this.rctTitle.Size.Height);
				this.lblTitle.Size = new Size(this.Width - this.lblTitle.Location.X - 40 - 1, this.lblTitle.Size.Height);

				// The grid takes the remaining width and height, keeping m_BottomDiff free below
				// it for the bulk-select and OK/Cancel controls.
				this.gdBase.SetGridSize(this.Width - this.gdBase.Location.X - 40 - m_ScrollBarWidth, this.Height - this.gdBase.Location.Y - m_BottomDiff);
				this.lblTerList.Size = new Size(this.gdBase.Width - m_ScrollBarWidth, this.lblTerList.Height);
				this.txtIndexNumber.MaxLength = SSCommon.GetMaximumNumberOfDisplayDigits(m_EndPosition);

				// The combo lists only device types that pass Device.CanCustomSound; the bulk
				// select and release buttons act on the type chosen here.
				DeviceTypeSelectComboBoxUtil.SetUp(this.cmbDeviceType, Device.CanCustomSound);

				// The mask is one guard among several: KeyPress filters single keystrokes and
				// btnExe_Click checks the whole text again with the same pattern.
				this.txtIndexNumber.InputMask = "^[0-9]+$";
				// イベント登録
				btnSelect.Click += btnSelect_Click;
				txtIndexNumber.KeyPress += txtIndexNumber_KeyPress;
				txtIndexNumber.LostFocus += txtIndexNumber_LostFocus;

				btnAllSelect.Click += btnAllSelect_Click;
				btnAllRelease.Click += btnAllRelease_Click;

				btnExe.Click += btnExe_Click;
				btnCancel.Click += btnCancel_Click;

				ResizeBegin += UserSoundSettingDialog_ResizeBegin;
				ResizeEnd += UserSoundSettingDialog_ResizeEnd;

				// Click and check handling are BaseGrid's own handlers, hooked to this dialog's
				// grid instance.
				gdBase.Click += gdBase.BaseGrid_SelectClick;
				gdBase.CellChecked += gdBase.BaseGrid_CellChecked;

				gdBase.SetColsTextAlign();

				// Runs after all texts and fonts above are set, and is keyed by the form's Name.
				SSCommon.SetControlText(base.Controls, base.Name);

				SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::END  ");
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}
		/// <summary>
		/// グリッド初期化
		/// </summary>
		private void InitializeGrid(SQLiteConnection SqlConn)
		{
			// Builds the header row from the shared caption and width tables. Each column is named
			// with its SSConst key, so the fill loop can set cells by column name. Errors are
			// reported and then rethrown, so the constructor's catch also sees them.
			try
			{
				this.gdBase.Rows.Count = ROWS_COUNT;
				this.gdBase.Rows.Fixed = ROWS_FIEXD;
				this.gdBase.Cols.Count = COLS_COUNT;
				this.gdBase.Cols.Fixed = COLS_FIEXD;

				// Row 0 is the single fixed header row, so captions go there.
				this.gdBase.SetData(0, COL_SELECT, MainDataList.HeaderCaptions[SSConst.CONS_SELECT].Code5);
				this.gdBase.SetData(0, COL_TOU, MainDataList.HeaderCaptions[SSConst.XX_TOU_NO].Code5);
				this.gdBase.SetData(0, COL_ROOM, MainDataList.HeaderCaptions[SSConst.XX_ROOM_NO].Code5);
				this.gdBase.SetData(0, COL_NUMBER, MainDataList.HeaderCaptions[SSConst.BI_NODE_NO].Code5);
				this.gdBase.SetData(0, COL_NAME, MainDataList.HeaderCaptions[SSConst.BI_DEVICE_NAME].Code5);
				this.gdBase.SetData(0, COL_LOCATION, MainDataList.HeaderCaptions[SSConst.BI_LOCATION].Code5);
				this.gdBase.SetData(0, COL_KIND, MainDataList.HeaderCaptions[SSConst.BI_DEVICE_TYPE].Code5);

				this.gdBase.Cols[COL_SELECT].DataType = typeof(bool);
				this.gdBase.Cols[COL_SELECT].Width = MainDataList.HeaderStyles[SSConst.CONS_SELECT].Width;
				this.gdBase.Cols[COL_TOU].Width = MainDataList.HeaderStyles[SSConst.XX_TOU_NO].Width;
				this.gdBase.Cols[COL_ROOM].Width = MainDataList.HeaderStyles[SSConst.XX_ROOM_NO].Width;
				this.gdBase.Cols[COL_NUMBER].Width = MainDataList.HeaderStyles[SSConst.BI_NODE_NO].Width;
				this.gdBase.Cols[COL_NAME].Width = MainDataList.HeaderStyles[SSConst.BI_DEVICE_NAME].Width;
				this.gdBase.Cols[COL_LOCATION].Width = MainDataList.HeaderStyles[SSConst.BI_LOCATION].Width;
				this.gdBase.Cols[COL_KIND].Width = MainDataList.HeaderStyles[SSConst.BI_DEVICE_TYPE].Width;

				this.gdBase.Cols[COL_SELECT].Name = SSConst.CONS_SELECT;
				this.gdBase.Cols[COL_TOU].Name = SSConst.XX_TOU_NO;
				this.gdBase.Cols[COL_ROOM].Name = SSConst.XX_ROOM_NO;
				this.gdBase.Cols[COL_NUMBER].Name = SSConst.BI_NODE_NO;
				this.gdBase.Cols[COL_NAME].Name = SSConst.BI_DEVICE_NAME;
				this.gdBase.Cols[COL_LOCATION].Name = SSConst.BI_LOCATION;
				this.gdBase.Cols[COL_KIND].Name = SSConst.BI_DEVICE_TYPE;

				// The node number and location columns are hidden but still filled;
				// IsTerminalListCheck reads the hidden node number back from each checked row.
				this.gdBase.Cols[COL_NUMBER].Visible = false;
				this.gdBase.Cols[COL_LOCATION].Visible = false;

				this.lblTerList.BackColor = SSConst.m_TitleGridColor;
				this.gdBase.ScrollBars = ScrollBars.Both;

				// 端末Gridに表示する行Index
				int iRowsStart = this.gdBase.Rows.Fixed;
				TerminalBaseDataList DevInfo = null;
				string strKindCode = string.Empty;
				string strKindName = string.Empty;
				int iGrdDispStart = 0;
				int iGrdDispEnd = 0;
				// The terminal rows come from the display filter for the current selection name.
				// GetTermDispRowsIndex narrows them to a start/end window, where the end is
				// exclusive in the loop below.
				var dispTargetAry = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);
				SSCommon.GetTermDispRowsIndex(ref iGrdDispStart, ref iGrdDispEnd, dispTargetAry.Length);

				for (int index = iGrdDispStart; index < iGrdDispEnd; index++)
				{
					string keyNodeNo = dispTargetAry[index].TERM_NO_CD;
					// Looked up by terminal number; a number missing from TerminalBaseList throws,
					// which ends the fill through the rethrow below.
					DevInfo = MainDataList.TerminalBaseList[keyNodeNo];
					strKindCode = DevInfo.TerminalData["BI_DEVICE_TYPE"];
					strKindName = MainDataList.DeviceTypes[strKindCode].KeyName;
					// Rows.Add appends at the end, and iRowsStart tracks that new row's index. The
					// first terminal lands in row 1, just after the header.
					this.gdBase.Rows.Add();
					this.gdBase.SetCellCheck(iRowsStart, COL_SELECT, CheckEnum.Unchecked);
					// These string column names must match the SSConst names assigned to the
					// columns above, or SetData will not find the column.
					this.gdBase.SetData(iRowsStart, "XX_TOU_NO", dispTargetAry[index].TOU_NO_CD);
					this.gdBase.SetData(iRowsStart, "XX_ROOM_NO", dispTargetAry[index].Room.ROOM_NO_CD);
					this.gdBase.SetData(iRowsStart, "BI_NODE_NO", SSCommon.TBDataListRead(DevInfo, "BI_NODE_NO"));
					this.gdBase.SetData(iRowsStart, "BI_DEVICE_NAME", SSCommon.TBDataListRead(DevInfo, "BI_DEVICE_NAME"));
					this.gdBase.SetData(iRowsStart, "BI_LOCATION", SSCommon.TBDataListRead(DevInfo, "BI_LOCATION"));
					this.gdBase.SetData(iRowsStart, "BI_DEVICE_TYPE", MainDataList.DeviceTypes[strKindCode].TypeName);

					iRowsStart++;
				}

				// Every column except the checkbox is made read-only and shaded, so only the
				// selection can be changed.
				for (int iCounter = 0; iCounter < this.gdBase.Cols.Count; iCounter++)
				{
					if (iCounter != COL_SELECT)
					{
						this.gdBase.Cols[iCounter].AllowEditing = false;
						this.gdBase.Cols[iCounter].StyleNew.BackColor = SSConst.m_TitleGridColor;
					}
				}
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
				throw;
			}

		}
		/// <summary>
		/// Font、Label表示のを初期化処理
		/// </summary>
		private void InitializeFontAndLabelText()
		{
			// Replaces the designer fonts with the configured default face at the same sizes, and
			// sets the language-specific texts.
			try
			{
				// Fontの初期化を行う

				this.lblTitle.Font = new Font(SSCommon.g_DefaultFont, 14.25F, FontStyle.Bold);
				this.lblFileSelect.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.txtFile.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.btnSelect.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.lblIndexNumber.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.txtIndexNumber.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.lblIndexRange.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.lblTermSelect.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.lblTerList.Font = new Font(SSCommon.g_DefaultFont, 11.25F, FontStyle.Bold);

				this.gdBase.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9F);

				this.btnCancel.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.btnExe.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.lblSelectKind.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.cmbDeviceType.Font = new Font(SSCommon.g_DefaultFont, 9F);

				this.btnAllSelect.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.btnAllRelease.Font = new Font(SSCommon.g_DefaultFont, 9F);

				this.lblTitle.Text = SSConstLanguage.LanguageData.UserSoundLblDisplayTitle;
				this.lblFileSelect.Text = SSConstLanguage.LanguageData.UserSoundLblSelectFile;
				this.btnSelect.Text = SSConstLanguage.LanguageData.SettingComBtnRefer;

				this.lblIndexNumber.Text = SSConstLanguage.LanguageData.UserSoundLblSelectIndex;
				// Placeholders are filled with the range bounds; with a start of 1 and an end of
				// 100, [strReplace1] becomes "1" and [strReplace2] becomes "100".
				this.lblIndexRange.Text = SSConstLanguage.LanguageData.UserSoundLblNumberRange
					.Replace("[strReplace1]", SSCommon.TryParseString(m_StartPosition))
					.Replace("[strReplace2]", SSCommon.TryParseString(m_EndPosition));

				this.lblTermSelect.Text = SSConstLanguage.LanguageData.UserSoundLblSelectTerm;
				this.lblTerList.Text = SSConstLanguage.LanguageData.DlgCommonLblTermList;

				this.btnCancel.Text = SSConstLanguage.LanguageData.DlgCommonBtnCancel;
				this.btnExe.Text = SSConstLanguage.LanguageData.TAddLblBtn_1;
				this.lblSelectKind.Text = SSConstLanguage.LanguageData.DownLoadLblText_2;
				this.btnAllSelect.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkSelect;
				this.btnAllRelease.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkRelease;
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}
		#region [ フォームイベント処理 ]
		/// <summary>
		/// Resize移動イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UserSoundSettingDialog_ResizeBegin(object sender, EventArgs e)
		{
			// SuspendLayout here is balanced by ResumeLayout in ResizeEnd, which runs whether or
			// not the size changed.
			try
			{
				this.SuspendLayout();
				m_Height = this.Height;
				m_Width = this.Width;
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		/// <summary>
		/// Resize移動終了
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UserSoundSettingDialog_ResizeEnd(object sender, EventArgs e)
		{
			try
			{
				// Only a real size change triggers relayout; moving the window leaves the width
				// and height equal to the snapshot.
				if (m_Width != this.Width || m_Height != Height)
				{
					int iLblTermLength = (int)(this.lblTerList.CreateGraphics().MeasureString(this.lblTerList.Text, this.lblTerList.Font).Width);
					int iGridWidth = 0;

					for (int i = 0; i < this.gdBase.Cols.Count; i++)
					{
						if (this.gdBase.Cols[i].Visible)
						{
							iGridWidth += this.gdBase.Cols[i].Width + 1;
						}
					}
					Screen screen = Screen.FromControl(this);
					// Minimum width keeps the file select button plus a 40-pixel margin visible.
					// The maximum then clamps the form to the screen's right edge, so the screen
					// limit wins if both apply.
					if (this.Width < 40 + this.btnSelect.Location.X + this.btnSelect.Width)
					{
						this.Width = 40 + this.btnSelect.Location.X + this.btnSelect.Width;
					}
					if (this.Width > screen.Bounds.Width - (this.Location.X - screen.Bounds.Left))
					{
						this.Width = screen.Bounds.Width - (this.Location.X - screen.Bounds.Left);
					}

					// Minimum height is grid top + bottom gap + button height + scrollbar height +
					// 54. With a grid top of 234, a gap of 116, a 40-pixel button and a 17-pixel
					// bar, that is 461, which is then clamped to the screen bottom.
					if (this.Height < this.gdBase.Location.Y + m_BottomDiff + this.btnExe.Height + m_ScrollBarHeight + 54)
					{
						this.Height = this.gdBase.Location.Y + m_BottomDiff + this.btnExe.Height + m_ScrollBarHeight + 54;
						if (this.Height > screen.Bounds.Height - (this.Location.Y - screen.Bounds.Top))
						{
							this.Height = screen.Bounds.Height - (this.Location.Y - screen.Bounds.Top);
						}
					}

					this.rctTitle.Size = new Size(this.Width - this.rctTitle.Location.X - 40, this.rctTitle.Size.Height);
					this.lblTitle.Size = new Size(this.Width - this.lblTitle.Location.X - 40 - 1, this.lblTitle.Size.Height);

					this.gdBase.SetGridSize(this.Width - this.gdBase.Location.X - 40 - m_ScrollBarWidth, this.Height - this.gdBase.Location.Y - m_BottomDiff);
					this.lblTerList.Size = new Size(this.gdBase.Width - m_ScrollBarWidth, this.lblTerList.Height);
				}
				// Runs on both paths to balance the SuspendLayout from ResizeBegin, then repaints
				// the title shape and the form.
				this.ResumeLayout();
				this.rctTitle.Refresh();
				this.Invalidate();
				this.PerformLayout();
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}
		#endregion

		#region [ 画面イベント処理 ]

		/// <summary>
		/// Cancelボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Returns No, so the caller does not treat TermRows or LeftKey as a result.
				DialogResult = DialogResult.No;
				Close();
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		/// <summary>
		/// 更新ボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnExe_Click(object sender, EventArgs e)
		{
			// Checks run in order: file chosen, number entered, digits only, then number in range.
			// Each failure focuses the field, warns, and returns with the dialog left open.
			SQLiteConnection sqlConn = null;
			try
			{
				if (string.IsNullOrEmpty(this.txtFile.Text))
				{
					txtFile.Focus();
					SSCommon.MessageWarning(MessageCommon.MsgWarUserSoundNotFile);
					return;
				}

				if (string.IsNullOrEmpty(txtIndexNumber.Text))
				{
					txtIndexNumber.Focus();
					SSCommon.MessageWarning(
						MessageCommon.MsgComWarInputErr
						.Replace("[ReplaceString]", SSConstLanguage.LanguageData.UserSoundLblIndexNumber));
					return;
				}
				else if (!Regex.IsMatch(txtIndexNumber.Text, "^[0-9]+$"))
				{
					txtIndexNumber.Focus();
					SSCommon.MessageWarning(
						MessageCommon.MsgComWarInputErr
						.Replace("[ReplaceString]", SSConstLanguage.LanguageData.UserSoundLblIndexNumber));
					return;
				}

				int iNumber = SSCommon.TryParseInt32(txtIndexNumber.Text);
				// The range is inclusive on both ends; with 1..100, both 1 and 100 pass and 101 is
				// rejected.
				if (iNumber < m_StartPosition || m_EndPosition < iNumber)
				{
					txtIndexNumber.Focus();
					SSCommon.MessageWarning(
						MessageCommon.MsgComWarInputErr
						.Replace("[ReplaceString]", SSConstLanguage.LanguageData.UserSoundLblIndexNumber));
					return;
				}

				// aryElcls holds the terminal numbers of the checked rows, and aryRows holds their
				// grid row indexes minus one, in the same order. lstindex collects the terminals
				// that cannot take this sound.
				List<string> aryElcls = new List<string>();
				List<int> aryRows = new List<int>();
				List<string> lstindex = new List<string>();

				// Returns false when no row is checked, which leads to the "no terminal selected"
				// warning in the else branch.
				if (IsTerminalListCheck(ref aryElcls, ref aryRows))
				{
					// This connection is closed in finally, which also covers every early return
					// below.
					sqlConn = SQLCommon.OpenDataBese(true);
					TerminalBaseDataList mDevInfo = null;
					string strFile = this.txtFile.Text;
					string strFileWithoutExtention = Path.GetFileNameWithoutExtension(strFile);
					string strKindCode = string.Empty;
					string strKindName = string.Empty;
					Dictionary<int, List<string>> dicUsr = null;
					// 最大値を端末品番毎に確認
					for (int iCounter = 0; iCounter < aryElcls.Count; iCounter++)
					{
						mDevInfo = MainDataList.TerminalBaseList[aryElcls[iCounter]];
						// インデックス番号が100以降の場合は SDカード非対応 または Newix 初回基盤は不可
						if (iNumber > 100)
						{
							strKindCode = SSCommon.TBDataListRead(mDevInfo, "BI_DEVICE_TYPE");
							strKindName = MainDataList.DeviceTypes[strKindCode].KeyName;
							if (!QuaviLin.Commons.Device.HasSdCardSlot(strKindName) || !QuaviLin.Commons.Device.IsReleaseNewixOrAfter(strKindName))
							{
								if (!lstindex.Contains(aryElcls[iCounter]))
								{
									lstindex.Add(aryElcls[iCounter]);
									//グリッドの色を変更
									this.gdBase.GetCellRange(aryRows[iCounter] + 1, COL_SELECT).StyleNew.BackColor = SSConst.m_ColorErr;
									continue;
								}
							}
						}

						// A fresh dictionary is made for each terminal, keyed by registered sound
						// number. The terminal is rejected if this number is already registered,
						// or if any stored entry contains this file's base name, such as "chime"
						// from "C:\x\chime.wav".
						dicUsr = new Dictionary<int, List<string>>();
						SSCommon.DBUserSoundDataRead(sqlConn, aryElcls[iCounter], ref dicUsr);
						if (dicUsr.Count > 0)
						{
							if (dicUsr.ContainsKey(iNumber))
							{
								if (!lstindex.Contains(aryElcls[iCounter]))
								{
									lstindex.Add(aryElcls[iCounter]);
									//グリッドの色を変更
									this.gdBase.GetCellRange(aryRows[iCounter] + 1, COL_SELECT).StyleNew.BackColor = SSConst.m_ColorErr;
								}
							}
							else
							{
								// Stops at the first matching entry, since one match is enough to
								// reject the terminal.
								foreach (var key in dicUsr.Keys)
								{
									if (dicUsr[key].Contains(strFileWithoutExtention))
									{
										if (!lstindex.Contains(aryElcls[iCounter]))
										{
											lstindex.Add(aryElcls[iCounter]);
											//グリッドの色を変更
											this.gdBase.GetCellRange(aryRows[iCounter] + 1, COL_SELECT).StyleNew.BackColor = SSConst.m_ColorErr;
											break;
										}
									}
								}
							}
						}
					}

					// If any terminal was rejected, nothing is written. The warning lists the
					// rejected terminal numbers joined by commas, such as "101,205", and their red
					// cells stay until the next IsTerminalListCheck resets them.
					if (lstindex.Count > 0)
					{
						SystemDataList.TouRoomInfoGet(sqlConn).ToDictionary(k => k.TERM_NO_CD, v => v);
						// 重複している末端が存在した場合
						string strNodeNo = string.Empty;
						for (int i = 0; i < lstindex.Count; i++)
						{
							if (string.IsNullOrEmpty(strNodeNo))
							{
								strNodeNo = lstindex[i];
							}
							else
							{
								strNodeNo += "," + lstindex[i];
							}
						}

						SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get(MSG_WAR_USER_SOUND_DIALOG_NOT_REGIST).Replace("[ReplaceString]", strNodeNo));
						return;
					}

					// The parent grid is found by the control name "gdBase" on m_Form; the cast
					// throws if that control is not a BaseGrid.
					BaseGrid grd = (BaseGrid)m_Form.Controls["gdBase"];
					int iSeqMax = SSCommon.GetMaximumNumberOfDisplayDigits(MainDataList.InputStyle[SSConst.SI_USR_SOUND_SET_NO].MaxInput);
					// The column suffix is the number's position within the range, zero-filled to
					// width iSeqMax. With a start of 1 and a number of 3, the position is 3,
					// padded to width iSeqMax.
					string strSeq = SSCommon.ZeroFillFormat(iNumber - m_StartPosition + 1, iSeqMax);
					// 端末Gridに表示する行Index
					int iRowsStart = grd.Rows.Fixed;
					// Only visible parent rows are checked. Each row whose node number was ticked
					// gets the file's base name and full path, both cells marked with the editing
					// colour, and the row flagged as edited; its index is also recorded in
					// TermRows.
					for (int i = iRowsStart; i < grd.Rows.Count; i++)
					{
						if (grd.Rows[i].Visible)
						{
							string strNodeNo = SSCommon.TryParseString(grd.GetData(i, SSConst.BI_NODE_NO));
							if (aryElcls.Contains(strNodeNo))
							{
								grd.SetData(i, SSConst.SI_USR_SOUND_SET_NAME + "_" + strSeq, strFileWithoutExtention);
								grd.SetData(i, SSConst.SI_USR_SOUND_SET_FNAME + "_" + strSeq, strFile);

								grd.GetCellRange(i, grd.Cols[SSConst.SI_USR_SOUND_SET_NAME + "_" + strSeq].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
								grd.GetCellRange(i, grd.Cols[SSConst.SI_USR_SOUND_SET_FNAME + "_" + strSeq].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
								grd.SetData(i, SSConst.EDIT_ROW, true);

								m_TermRows.Add(i);
							}
						}
					}
					// g_EditFlag marks that there are unsaved edits, and the OK result tells the
					// caller to read TermRows and LeftKey.
					m_LeftKey = SSConst.SI_USR_SOUND_SET_NAME + "_" + strSeq;
                    SSCommon.g_EditFlag = true;
					
                    DialogResult = DialogResult.OK;
					this.Close();
				}
				else
				{
					SSCommon.MessageWarning(MessageCommon.MsgWarSelectTerNotSelect);
				}

			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
			finally
			{
				SQLCommon.CloseDataBese(ref sqlConn);
			}
		}

		/// <summary>
		/// 参照ボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSelect_Click(object sender, EventArgs e)
		{
			// The dialog opens in the last used sound directory, and the chosen directory is saved
			// to the settings file before any checks run. The checks then run in order: forbidden
			// characters in the base name, zero-length file, WAV format, and name length. A
			// rejected file leaves the previous txtFile value as it was.
			SQLiteConnection sqlConn = null;
			try
			{
				sqlConn = SQLCommon.ROpenDataBese();
				string strTitle = SSConstLanguage.LanguageData.DlgTitleSoundSelect;
				string strFilter = SSConstLanguage.LanguageData.DlgFilterWavSelectDialog;
				string strFileName = string.Empty;
				string strSearchPath = SupportTool.ConfigFiles.MainDataList.SupportData.BefSoundDirectory;
				bool isRestoreDirectory = true;
				string strDefaultExt = ".wav";

				if (SSCommon.DispOpenFileDialog(strTitle, strFilter, strSearchPath, ref strFileName, isRestoreDirectory, strDefaultExt) == DialogResult.OK)
				{
					ErrChkCommon errChk = new ErrChkCommon();

					MainDataList.SupportData.BefSoundDirectory = Path.GetDirectoryName(strFileName);
					SSCommon.WriteSupportSoftSettingFile();

					string strFile = strFileName;
					strFile = Path.GetFileNameWithoutExtension(strFile);

					// IsUnjustString returns a warning text when the base name has disallowed
					// characters, and an empty string when it is acceptable.
					string strChkString = errChk.IsUnjustString(strFile);
					if (!string.IsNullOrEmpty(strChkString))
					{
						txtFile.Focus();
						SSCommon.MessageWarning(strChkString);
						return;
					}

					FileInfo fileInfo = new FileInfo(strFileName);
					if (fileInfo.Length <= 0)
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgWarCanNotSizeSoundFile);
                        return;
                    }
                    if (!UserSoundFileCheck.WavFileCheck(strFileName))
					{
                        SSCommon.MessageWarning(MessageCommon.MsgWarUserSoundFormatNg);
                        return;
                    }

					// IsInputItem tests the base name against the input rules for the sound name
					// column; failing it is reported as a length overflow.
					if (errChk.IsInputItem(SSConst.SI_USR_SOUND_SET_NAME, strFile))
					{
						// テキストボックスに値を格納
						txtFile.Text = strFileName;
					}
					else
					{
						txtFile.Focus();
						SSCommon.MessageWarning(MessageCommon.MsgComWarFileLengthOver);
					}
				}
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
			finally
			{
				SQLCommon.CloseDataBese(ref sqlConn);
			}
		}

		/// <summary>
		/// インデックス番号テキストボックスのキー入力値が規定値以外は入力さないようにするイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtIndexNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// 画面端のBSの場合は処理をしない
				bool rtnNum = false;
				// Backspace is let through so the user can delete; every other character must be a
				// single digit, or Handled stops it from being inserted.
				if (e.KeyChar == '\b')
				{
					return;
				}

				rtnNum = Regex.IsMatch(e.KeyChar.ToString(), "^[0-9]+$");

				if (!rtnNum)
				{
					// 処理をしないように設定を行う
					e.Handled = true;
				}
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		/// <summary>
		/// インデックスフォーカスが外れた時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtIndexNumber_LostFocus(object sender, EventArgs e)
		{
			try
			{
				// The handler returns early when the sender is not a TextBox. Otherwise leading
				// zeros are removed on leaving the field, so "007" becomes "7", while a single "0"
				// is left as it is.
				var txtBox = sender as TextBox;
				if (txtBox is null)
				{
					return;
				}

				var text = txtBox.Text;
				if (1 < text.Length && '0' == text[0])
				{
					txtBox.Text = SSCommon.TryParseString(SSCommon.TryParseInt32(text));
				}
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}



		/// <summary>
		/// 一括選択ボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAllSelect_Click(object sender, EventArgs e)
		{
			try
			{
				// Passes the selected device type and the checkbox and type column indexes to the
				// shared helper, with true to tick matching rows.
				string strModel = SSCommon.TryParseString(cmbDeviceType.SelectedItem);
				bool IsCheck = true;
				SSCommon.btnAllSet(gdBase, strModel, IsCheck, COL_SELECT, COL_KIND);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		/// <summary>
		/// 一括解除ボタンクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAllRelease_Click(object sender, EventArgs e)
		{
			try
			{
				string strModel = SSCommon.TryParseString(cmbDeviceType.SelectedItem);
				// Same as bulk select but with false, which unticks the matching rows.
				bool IsCheck = false;
				SSCommon.btnAllSet(gdBase, strModel, IsCheck, COL_SELECT, COL_KIND);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}
		#endregion
		#region プライベートメソッド

		/// <summary>
		/// 端末チエック
		/// </summary>
		/// <returns>チエック有無</returns>
		private bool IsTerminalListCheck(ref List<string> aryTerm, ref List<int> aryRows)
		{
			// Scans every data row below the header. Checked and TSChecked both count as selected.
			// Every row's checkbox cell is reset to the editable colour, which clears red marks
			// left by an earlier failed update before btnExe_Click marks the rows again.
			bool bRet = false;
			try
			{
				for (int i = this.gdBase.Rows.Fixed; i < this.gdBase.Rows.Count; i++)
				{
					CheckEnum val = this.gdBase.GetCellCheck(i, COL_SELECT);
					if (val == CheckEnum.Checked || val == CheckEnum.TSChecked)
					{
						bRet = true;
						aryTerm.Add(SSCommon.TryParseString(this.gdBase.GetData(i, SSConst.BI_NODE_NO)));
						// Stores i - 1; btnExe_Click adds 1 back before colouring the cell, so the
						// pair cancels out.
						aryRows.Add(i - 1);
					}
					this.gdBase.GetCellRange(i, COL_SELECT).StyleNew.BackColor = SSConst.m_ColorEditable;
				}
			}
			catch
			{
				throw;
			}
			return bRet;
		}
		#endregion
	}
}
