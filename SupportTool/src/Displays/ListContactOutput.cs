/*
 * Sets up a child display whose grid is laid out and then edited in place, with copy and paste
 * menus on both the grid and its text editor. The constructor builds the designer controls, calls
 * InitializeGrid to size the grid, build the header and hand a key prefix to SettingGrid, then
 * calls InitializeContextMenu, and only after that wires the grid events. A paste from either menu
 * replays gdBase_AfterEdit over every non-boolean cell in the selection, so pasted values get the
 * same handling as typed ones. InitializeGrid logs and rethrows any failure, and the constructor's
 * catch reports it, so the display can be left partly set up.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;


namespace SupportTool.Displays
{
	//****************************************************************
	//* 来訪者画面子クラス                                           *
	//****************************************************************
	public partial class ListContactOutput : ChildDisplay
	{
		//----------------
		//グリッド固定値
		//----------------
		//行
		private const int ROWS_COUNT = 5;
		/// <summary>
		/// All five initial rows are fixed, so the grid starts with header rows only and no data
		/// rows.
		/// </summary>
		private const int ROWS_FIXED = 5;
		private const int ROWS_FROZEN = 0;
		//列
		private const int COLS_FROZEN = 9;
		//セル結合
		private Dictionary<int, int> m_IndividualSchedule;
		//---------------------------
		//来訪先予約禁止コンボ項目
		//---------------------------
		private List<string> m_aryMidList;
		/// <summary>
		/// Four integer-keyed maps of string lists; InitializeGrid replaces all four with empty
		/// instances before SettingGrid runs.
		/// </summary>
		private Dictionary<int, List<string>> m_dicMidListSchSH;
		private Dictionary<int, List<string>> m_dicMidListSchSM;
		private Dictionary<int, List<string>> m_dicMidListSchEH;
		private Dictionary<int, List<string>> m_dicMidListSchEM;

		private System.Threading.Thread m_Thread = null;		// 画面スレッド
		private int m_DispContact = 0;							// 来訪者の取得スレッド完了
		/// <summary>表示中の接点出力（m_DispContact の値、0 始まり）</summary>
		private enum DispContact { Contact_1, Contact_2, Contact_3, Contact_4, Contact_5, Contact_6, Contact_7, Contact_8, Contact_9, Contact_10 }

		private const int UNLOCK_QR_CODE_NOT_USE = 2;           // 開錠QRコードの発行予約をしない

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblInputRequired;
		public BaseGrid gdBase;
		private List<int> m_aryEditRows = new List<int>();
		//コンストラクタ
		public ListContactOutput(SQLiteConnection SqlConn)
		{
			try
			{
				SSCommon.WriteLog("Debug::ListContactOutput::" + MethodInfo.GetCurrentMethod().Name + "::START:");

				InitializeComponent();

				InitializeGrid(SqlConn);

				// This call has to come before the event wiring below, because the Opening handler
				// is attached to the ContextMenuStrip this call assigns to gdBase.
				InitializeContextMenu();

				gdBase.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9);
				gdBase.ScrollBars = ScrollBars.Both;
				gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
				gdBase.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.gdBase_AfterEdit);
				gdBase.KeyDown += new KeyEventHandler(this.gdBase_KeyDown);
				gdBase.SelChange += new EventHandler(this.gdBase_SelChange);
				gdBase.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.gdBase_KeyDownEdit);
				// MouseClick, Click, CellChecked and menu Opening go to handlers on the grid
				// itself, while the edit-related events go to this display.
				gdBase.MouseClick += new MouseEventHandler(this.gdBase.BaseGrid_MouseClick);
				//コールバックを追加(他と異なる物)
				gdBase.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.gdBase_ValidateEdit);
				gdBase.Click += new EventHandler(this.gdBase.BaseGrid_Click);
				gdBase.CellChecked += new C1.Win.C1FlexGrid.RowColEventHandler(this.gdBase.BaseGrid_CellChecked);
				gdBase.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.gdBase.BaseGrid_ContextMenuStrip_Opening);
				gdBase.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.gdBase_SetupEditor);

				Text = MainDataList.TreeMenuNodes["CU_CONTACT_OUTPUT_1_NAME"].NodeText + "] - [" +
							SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

				lblInputRequired.Font = new Font(SSCommon.g_DefaultFont, 9);
				lblInputRequired.BackColor = SSConst.m_TitleGridColor;
				lblInputRequired.Text = SSConstLanguage.LanguageData.DlgGridInputRequired;
				// Right-aligns the label 24 pixels inside the grid's width, using the label's
				// current width, and 5 pixels below the grid's top.
				lblInputRequired.Location = new Point(gdBase.Width - lblInputRequired.Width - 24, gdBase.Location.Y + 5);
				//グリッド列をチェックボックスに変更後、列の並びを修正する
				gdBase.SetColsTextAlign();

				SSCommon.SetControlText(Controls, Name);
				SSCommon.WriteLog("Debug::ListContactOutput::" + MethodInfo.GetCurrentMethod().Name + "::END  :");
			}
			catch (Exception ex)
			{
				// A failure anywhere above is shown as a message instead of being thrown, so the
				// caller still gets the instance, possibly with only some steps done.
				SSCommon.MessageError(GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
			}
		}

		//グリッドの初期化
		private void InitializeGrid(SQLiteConnection SqlConn)
		{
			try
			{
				// Repainting is suspended while the layout changes; the finally block calls
				// EndUpdate even when the exception is rethrown.
				gdBase.BeginUpdate();

				// Cells may merge only among fixed cells, that is, the header rows.
				gdBase.AllowMergingFixed = AllowMergingEnum.FixedOnly;

				gdBase.Rows.Count = ROWS_COUNT;
				gdBase.Rows.Fixed = ROWS_FIXED;
				gdBase.Rows.Frozen = ROWS_FROZEN;
				gdBase.Cols.Count = 5;
				gdBase.Cols.Fixed = 0;
				gdBase.Cols.Frozen = 5;

				// The shared calendar date is reset to today before the header is made.
				SSCommon.g_dtCalendarDate = DateTime.Today;
				gdBase.MakeHeader();

				string strScreenMode = MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_USAGE_VER3"].Code2;
				//スケジュールによるセル結合..用の「辞書生成」
				m_IndividualSchedule = new Dictionary<int, int>();
				//予約禁止コンボ項目用List宣言
				m_aryMidList = new List<string>();
				m_dicMidListSchSH = new Dictionary<int, List<string>>();
				m_dicMidListSchSM = new Dictionary<int, List<string>>();
				m_dicMidListSchEH = new Dictionary<int, List<string>>();
				m_dicMidListSchEM = new Dictionary<int, List<string>>();

				string TargetBtn = "CU_CONTACT_OUTPUT_1_";
				// SettingGrid receives the prefix shared by this screen's setting keys, as used in
				// the caption and tree-menu lookups.
				SettingGrid(SqlConn, TargetBtn);
				//グリッド列をチェックボックスに変更後、列の並びを修正する
				gdBase.SetColsTextAlign();
			}
			catch (Exception ex)
			{
				SSCommon.WriteLog("Exception::ListContactOutput::" + MethodInfo.GetCurrentMethod().Name + "::" + ex);
				// Rethrown after logging so the constructor's handler reports it.
				throw;
			}
			finally
			{
				gdBase.EndUpdate();
			}
		}

		//コンテキストメニューの初期化
		private void InitializeContextMenu()
		{
			try
			{
				ContextMenuStrip cs = new ContextMenuStrip();
				cs.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
				cs.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);

				cs.Items[0].Click += (c, d) =>
									{
										//コピー
										gdBase.CellRangeCopy();
									};
				// After pasting, each cell in the selected block goes back through
				// gdBase_AfterEdit.
				cs.Items[1].Click += (c, d) =>
									{
										//ペースト
										gdBase.CellRangePaste();
										//始点が終点を越えてる場合、逆にする
										int nRow = gdBase.Row;
										int nCol = gdBase.Col;
										int nRowSel = gdBase.RowSel;
										int nColSel = gdBase.ColSel;
										// Row and Col can exceed RowSel and ColSel when the
										// selection was extended upward or leftward; for example
										// Row 7 and RowSel 3 are swapped so the loop covers rows 3
										// to 7.
										if (nRow > nRowSel)
										{
											var nChange = nRow;
											nRow = nRowSel;
											nRowSel = nChange;
										}

										if (nCol > nColSel)
										{
											var nChange = nCol;
											nCol = nColSel;
											nColSel = nChange;
										}

										for (int i = nRow; i <= nRowSel; i++)
										{
											for (int j = nCol; j <= nColSel; j++)
											{
												//データタイプがboolの時は無効
												if (gdBase.Cols[j].DataType != null && gdBase.Cols[j].DataType.Equals(typeof(bool)))
												{
													// Checkbox columns are skipped, so a paste never
													// triggers AfterEdit for them.
													continue;
												}
												var RowColArg = new C1.Win.C1FlexGrid.RowColEventArgs(i, j);
												// Each cell is handed to the same handler a typed
												// edit uses.
												gdBase_AfterEdit(gdBase, RowColArg);
											}
										}
									};
				// The constructor's Opening subscription attaches to this menu instance.
				gdBase.ContextMenuStrip = cs;
			}
			catch (Exception)
			{
				throw;
			}
		}

		//コンテキストメニューの初期化(エディット)
		//エディットにもコンテキストメニューを追加する。
		public void gdBase_SetupEditor(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			try
			{
				// Only text-box editors get the menu; any other editor returns with nothing
				// attached.
				TextBox tb = gdBase.Editor as TextBox;
				if (tb == null)
				{
					return;
				}

				// A new menu is built every time an editor is set up.
				ContextMenuStrip cs = new ContextMenuStrip();
				cs.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
				cs.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);

				// The open edit is committed first so the typed text is part of the copied range.
				cs.Items[0].Click += (c, d) =>
									{
										//コピー
										gdBase.FinishEditing();
										gdBase.CellRangeCopy();
									};
				// Works like the grid menu's paste, but commits the open edit first.
				cs.Items[1].Click += (c, d) =>
									{
										//ペースト
										gdBase.FinishEditing();
										gdBase.CellRangePaste();

										//始点が終点を越えてる場合、逆にする
										int nRow = gdBase.Row;
										int nCol = gdBase.Col;
										int nRowSel = gdBase.RowSel;
										int nColSel = gdBase.ColSel;
										if (nRow > nRowSel)
										{
											var nChange = nRow;
											nRow = nRowSel;
											nRowSel = nChange;
										}

										if (nCol > nColSel)
										{
											var nChange = nCol;
											nCol = nColSel;
											nColSel = nChange;
										}

										// Columns form the outer loop here and rows the inner,
										// covering the same cells as the grid menu; the
										// SetupEditor sender is passed on.
										for (int i = nCol; i <= nColSel; i++)
										{
											for (int j = nRow; j <= nRowSel; j++)
											{
												//データタイプがboolの時は無効
												if (gdBase.Cols[i].DataType != null && gdBase.Cols[i].DataType.Equals(typeof(bool)))
												{
													continue;
												}
												var RowColArg = new C1.Win.C1FlexGrid.RowColEventArgs(j, i);
												gdBase_AfterEdit(sender, RowColArg);
											}
										}
									};
				// Attached to the editor control, so a right-click inside the cell being edited
				// shows copy and paste.
				gdBase.Editor.ContextMenuStrip = cs;
			}
			catch (Exception ex)
			{
				// Errors are reported with a message rather than rethrown.
				SSCommon.MessageError(GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
			}
		}
	}
}
