/*
 * Shows the configured terminals in a grid and lets the user check rows, then either initialize
 * those terminals fully or reset only their user settings. The constructor fills the grid from the
 * terminal config, filtered by building and room data read from SQLite, and locks rows that cannot
 * be chosen. Each button starts InitThread on a worker thread while a modal dialog is shown.
 * InitThread queues one pool callback per checked row; each callback sends the initialize message
 * and adds the terminal to m_DelTerm if it succeeds. Afterwards the handler either updates config
 * and database on the UI thread (full init) or runs DeleteThread (user init). The threads share
 * m_Thread, m_Complete, m_DelTerm, the static eThreadCntList and SSCommon.g_MsgForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.ConfigFiles;
using SupportTool.Transmissions;
using QuaviLin.Controls;
using SupportTool.Sql;
using SupportTool.Ixg.Models;
using static QuaviLin.IxgConsts;
using System.Reflection;
using System.Data.SQLite;
using QuaviLin.Entities.Setting;
using QuaviLin.Commons;
using Microsoft.VisualBasic.PowerPacks;
using System.Data;
using static DravoDex.Net.Application.AppCommon;
using SupportTool.Forms;
using static SupportTool.Ixg.ConfigFiles.SystemDataList;
using SupportTool.Displays;
using SupportTool.Controls;
using C1.Win.C1FlexGrid;

namespace SupportTool.Displays
{

	/// <summary>
	/// 初期化
	/// </summary>
	public class ListInitialize : ChildDisplay
	{

		#region デリゲート

		//待ち時間
		private const int WAIT_TIME = 100;

		//スレッド状態数
		private static List<string> m_ThreadCntList = new List<string>();

		//ロックオブジェクト
		private static object m_lockThreadCntObject = new object();
		/// <summary>
		/// Both delegates are passed to Invoke so that pool and worker threads change grid cells on
		/// the UI thread.
		/// </summary>
		private delegate void ChangeSelectDelegate(int row);//ステータスを変更する
		private delegate void ChangeStatusDelegate(int row, string status);//ステータスを変更する
		#endregion

		#region フィールド
		private IContainer components;
		private RectangleShape rctTitle;
		private ShapeContainer shcTitle;
		private Label lblTitle;
		private Label lblSelect;
		private Label lblTerList;
		private BaseComboBoxNoEdit cmbDeviceType;
		private Label lblSelectKind;
		private IxButton btnAllSelect;
		private IxButton btnAllRelease;
		BaseGrid gdBase;
		private IxButton btnUserInit;
		private IxButton btnInit;
		Thread m_Thread = null;
		/// <summary>
		/// Set to true at the start of InitThread and cleared by any failed row, a failing
		/// InitThread or a cancelled selection. The click handlers' finally blocks read it to
		/// choose the closing message.
		/// </summary>
		bool m_Complete = true;
		/// <summary>
		/// The lock covers only fetching the reference, and the same static list is always
		/// returned. Callers that add or remove entries take m_lockThreadCntObject themselves.
		/// Entries are terminal numbers, one for each queued callback still running.
		/// </summary>
		static List<string> eThreadCntList { get { lock (m_lockThreadCntObject) { return m_ThreadCntList; } } }
		/// <summary>
		/// The header row is the only row and the only fixed row. None of the nine columns is
		/// fixed.
		/// </summary>
		private const int ROWS_COUNT = 1;
		private const int COLS_COUNT = 9;
		private const int ROWS_FIEXD = 1;
		private const int COLS_FIEXD = 0;
		private const int COL_SELECT = 0;
		private const int COL_NUMBER = 1;
		private const int COL_NAME = 2;
		private const int COL_LOCATION = 3;
		private const int COL_TOU = 4;
		private const int COL_ROOM = 5;
		private const int COL_TERM = 6;
		private const int COL_DEVICE_TYPE = 7;
		private const int COL_STATUS = 8;
		/// <summary>
		/// Terminal numbers that answered the initialize message in the last InitThread run. The
		/// pool callbacks add to it under a lock on the list itself. btnInit_Click and DeleteThread
		/// then walk it.
		/// </summary>
		List<string> m_DelTerm = new List<string>();
		List<ListItem> DispTermList { get; set; } = new List<ListItem>();

		/// <summary>
		/// A snapshot of the building, room, name, kind and number of one terminal from a
		/// TermTouRoom. InitializeGrid builds one per row, in display order.
		/// </summary>
		private class ListItem
		{
			public string TOU_NO_CD { get; }
			public string ROOM_NO_CD { get; }
			public string DISP_TERM_NM { get; }
			public int DEVICE_TYPE_KB { get; }
			public string TERM_NO_CD { get; }

			public ListItem(TermTouRoom termTouRoom)
			{
				TOU_NO_CD = termTouRoom.TOU_NO_CD;
				ROOM_NO_CD = termTouRoom.ROOM_NO_CD;
				DISP_TERM_NM = termTouRoom.Term.TERM_NM;
				DEVICE_TYPE_KB = termTouRoom.Term.TERM_KBN;
				TERM_NO_CD = termTouRoom.Term.TERM_NO_CD;
			}
		}

		#endregion

		#region 初期設定
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ListInitialize()
		{
			try
			{
				// Must run first, because every control field used below is created here.
				this.InitializeComponent();

				//フォント・ラベルテキストの設定
				this.InitializeFontAndLabelText();

				//gridの設定
				this.InitializeGrid();

				//	行高さもフォント設定通りに反映させる為に、フォント設定後に Rows.DefaultSize = gridBase1.Font.Height + 2; 処理を実行する
				gdBase.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9F);

				btnAllSelect.Click += btnAllSelect_Click;
				btnAllRelease.Click += btnAllRelease_Click;
				//データ列変更イベント
				gdBase.CellChanged += m_Grid_CellChanged;
				gdBase.SelChange += gdBase_SelChange;

				btnUserInit.Click += btnUserInit_Click;
				btnInit.Click += btnInit_Click;

				//チェックボックスの状態が変更された時に発生
				gdBase.CellChecked += gdBase.BaseGrid_CellChecked;
				//フォーカス外から直接クリックされた時
				gdBase.Click += gdBase.BaseGrid_SelectClick;

				// Shown as a bracketed pair, menu node text and system name, in the parent's
				// caption.
				this.Text = ConfigFiles.MainDataList.TreeMenuNodes["ME_FORMAT"].NodeText + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + ConfigFiles.MainDataList.SystemData.SystemName;

				//暗号機能種別の設定
				DeviceTypeSelectComboBoxUtil.SetUp(cmbDeviceType);

				//端末一覧下部のセルの文字寄せを変更
				gdBase.SetColsTextAlign();

				//主管データベースを使用し、フォームのコントロールに表示されるテキストを更新
				SSCommon.SetControlText(this.Controls, Name);
			}
			catch (Exception ex)
			{
				// Logs and rethrows, so a failure in any setup step stops the display from being
				// created.
				SSCommon.WriteLog("Exception::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
				throw;
			}
		}

		/// <summary>
		/// グリッド初期化
		/// </summary>
		private void InitializeGrid()
		{
			// Opened with ROpenDataBese only to read building and room data. The finally block
			// closes it on success and on failure.
			SQLiteConnection cn = null;
			try
			{
				//端末一覧
				//初期化
				gdBase.Rows.Count = ROWS_COUNT;
				// These settings replace the designer's Rows.Count = 2 and Rows.Fixed = 2, leaving
				// one header row before the terminal rows are added.
				gdBase.Cols.Count = COLS_COUNT;
				gdBase.Rows.Fixed = ROWS_FIEXD;
				gdBase.Cols.Fixed = COLS_FIEXD;

				//カラムヘッダ
				gdBase.SetData(0, 0, ConfigFiles.MainDataList.HeaderCaptions["CONS_SELECT"].Code5);
				gdBase.SetData(0, 1, ConfigFiles.MainDataList.HeaderCaptions["BI_NODE_NO"].Code5);
				gdBase.SetData(0, 2, ConfigFiles.MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5);
				gdBase.SetData(0, 3, ConfigFiles.MainDataList.HeaderCaptions["BI_LOCATION"].Code5);
				gdBase.SetData(0, 4, ConfigFiles.MainDataList.HeaderCaptions["XX_TOU_NO"].Code5);
				gdBase.SetData(0, 5, ConfigFiles.MainDataList.HeaderCaptions["XX_ROOM_NO"].Code5);
				gdBase.SetData(0, 6, ConfigFiles.MainDataList.HeaderCaptions["XX_TERM_NM"].Code5);
				gdBase.SetData(0, 7, ConfigFiles.MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5);
				gdBase.SetData(0, 8, SSConstLanguage.LanguageData.DlgGridStatus);

				gdBase.Cols[0].Name = "CONS_SELECT";
				gdBase.Cols[1].Name = "BI_NODE_NO";
				gdBase.Cols[2].Name = "BI_DEVICE_NAME";
				gdBase.Cols[3].Name = "BI_LOCATION";
				gdBase.Cols[4].Name = "XX_TOU_NO";
				gdBase.Cols[5].Name = "XX_ROOM_NO";
				gdBase.Cols[6].Name = "XX_TERM_NM";
				gdBase.Cols[7].Name = "BI_DEVICE_TYPE";
				gdBase.Cols[8].Name = "UPLOAD_STATUS";

				//データ列の追加
				gdBase.Cols[0].DataType = typeof(bool);

				//表示列サイズ
				gdBase.Cols[0].Width = ConfigFiles.MainDataList.HeaderStyles["CONS_SELECT"].Width;
				// Columns 1 to 3 have zero width, so they are hidden but keep their data. Column 1
				// holds the terminal number that gdBase_SelChange, InitThread and
				// InitializeStartCallback read back with GetData.
				gdBase.Cols[1].Width = 0;
				gdBase.Cols[2].Width = 0;
				gdBase.Cols[3].Width = 0;
				gdBase.Cols[4].Width = ConfigFiles.MainDataList.HeaderStyles["XX_TOU_NO"].Width;
				gdBase.Cols[5].Width = ConfigFiles.MainDataList.HeaderStyles["XX_ROOM_NO"].Width;
				gdBase.Cols[6].Width = ConfigFiles.MainDataList.HeaderStyles["XX_TERM_NM"].Width;
				gdBase.Cols[7].Width = ConfigFiles.MainDataList.HeaderStyles["BI_DEVICE_TYPE"].Width;
				gdBase.Cols[8].Width = ConfigFiles.MainDataList.HeaderStyles["UPLOAD_STATUS"].Width;

				//スクロールバー表示
				gdBase.ScrollBars = ScrollBars.Both;

				//端末一覧のタイトルの背景色を設定
				lblTerList.BackColor = SSConst.m_TitleGridColor;

				//端末一覧の編集可否と背景色を設定
				for (int i = 0; i < gdBase.Cols.Count; i++)
				{
					// Only the check column stays editable. Every other column is read-only and
					// takes the title color.
					if (gdBase.Cols[i].Name != "CONS_SELECT")
					{
						gdBase.Cols[i].AllowEditing = false;
						gdBase.Cols[i].StyleNew.BackColor = SSConst.m_TitleGridColor;
					}
				}

				//TERM_NO_CD のみを入れた配列を作成し変数に代入
				string[] termNos = ConfigFiles.MainDataList.TerminalBaseList.Keys.ToArray();
				// Only terminals that are keys of TerminalBaseList are kept, so the
				// TerminalBaseList lookup in the row loop below always finds the key.
				cn = SQLCommon.ROpenDataBese();
				//TermTouRoomを取得する。
				IEnumerable<TermTouRoom> _TermTouRooms =
					SystemDataList.TouRoomInfoGet(cn).Where(x => termNos.Contains(x.Term.TERM_NO_CD));

				DispTermList = new List<ListItem>();
				foreach (var _TermTouRoom in _TermTouRooms)
				{
					DispTermList.Add(new ListItem(_TermTouRoom));
				}

				//端末一覧への表示
				gdBase.Rows.Add(DispTermList.Count);

				TerminalBaseDataList TerminalBaseData = null;
				int rowcount = gdBase.Rows.Fixed;
				string wTransmission = string.Empty;

				// The system transmission mode is mapped to the code compared with each terminal's
				// NE_IP_VERSION. "IPv4" gives "1"; any other value gives "2".
				if (ConfigFiles.MainDataList.SystemData.Transmission == "IPv4")
				{
					wTransmission = "1";
				}
				else
				{
					wTransmission = "2";
				}

				// rowcount starts at Rows.Fixed (1), so the first ListItem goes into grid row 1,
				// right under the header.
				foreach (var item in DispTermList)
				{
					TerminalBaseData = ConfigFiles.MainDataList.TerminalBaseList[item.TERM_NO_CD];
					string wDeviceType = SSCommon.TBDataListRead(TerminalBaseData, "BI_DEVICE_TYPE");
					string wAssocCode = SSCommon.TBDataListRead(TerminalBaseData, "BI_ASSOCIATION_KEY");

					CellRange Row = gdBase.GetCellRange(rowcount, gdBase.Cols["CONS_SELECT"].Index);
					// A terminal with no association key gets a read-only row and a grayed check
					// cell, so it cannot be checked here.
					if (string.IsNullOrEmpty(wAssocCode))
					{
						gdBase.Rows[rowcount].AllowEditing = false;
						Row.StyleNew.BackColor = SSConst.m_ColorUnSelect;
					}
					//端末の表示
					gdBase.SetData(rowcount, "BI_NODE_NO", item.TERM_NO_CD);
					gdBase.SetData(rowcount, "BI_DEVICE_NAME", TerminalBaseData.TerminalData["BI_DEVICE_NAME"]);
					gdBase.SetData(rowcount, "BI_LOCATION", SSCommon.TBDataListRead(TerminalBaseData, "BI_LOCATION"));
					gdBase.SetData(rowcount, "XX_TOU_NO", item.TOU_NO_CD);
					gdBase.SetData(rowcount, "XX_ROOM_NO", item.ROOM_NO_CD);
					gdBase.SetData(rowcount, "XX_TERM_NM", item.DISP_TERM_NM);
					// DEVICE_TYPE_KB is turned into a string key for DeviceTypes. For example,
					// kind 5 looks up "5" and shows its TypeName.
					gdBase.SetData(rowcount, "BI_DEVICE_TYPE", ConfigFiles.MainDataList.DeviceTypes[Convert.ToString(item.DEVICE_TYPE_KB)].TypeName);
					//情報
					gdBase.SetData(rowcount, "UPLOAD_STATUS", SSConstLanguage.LanguageData.StGridNotExec);

					// 転送方式がIPv4でIPv6端末の場合は選択できないようにする
					if (SSCommon.TBDataListRead(TerminalBaseData, "NE_IP_VERSION") != wTransmission)
					{
						// Example: the system is IPv4 (code "1") and the terminal's NE_IP_VERSION
						// is "2". The row is locked the same way as a row with no association key.
						gdBase.Rows[rowcount].AllowEditing = false;
						Row.StyleNew.BackColor = SSConst.m_ColorUnSelect;
					}
					rowcount++;
				}
			}
			catch (Exception ex)
			{
				SSCommon.WriteLog("Exception::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
				throw;
			}
			finally
			{
				SQLCommon.CloseDataBese(ref cn);
			}
		}

		/// <summary>
		/// フォント・ラベルテキストの設定
		/// </summary>
		private void InitializeFontAndLabelText()
		{
			try
			{
				//ラベルフォントの設定
				lblTitle.Font = new Font(SSCommon.g_DefaultFont, 14.25F, FontStyle.Bold);
				lblSelect.Font = new Font(SSCommon.g_DefaultFont, 9F);
				lblTerList.Font = new Font(SSCommon.g_DefaultFont, 11.25F, FontStyle.Bold);
				lblSelectKind.Font = new Font(SSCommon.g_DefaultFont, 9F);
                cmbDeviceType.Font = new Font(SSCommon.g_DefaultFont, 9F);
				btnAllSelect.Font = new Font(SSCommon.g_DefaultFont, 9F);
				btnAllRelease.Font = new Font(SSCommon.g_DefaultFont, 9F);
				btnUserInit.Font = new Font(SSCommon.g_DefaultFont, 9F);
				btnInit.Font = new Font(SSCommon.g_DefaultFont, 9F);

				//ラベルのTextを設定
				lblTitle.Text = ConfigFiles.MainDataList.TreeMenuNodes["ME_FORMAT"].NodeText;
				lblSelect.Text = SSConstLanguage.LanguageData.InitializeLblText_1;
				lblTerList.Text = SSConstLanguage.LanguageData.DlgCommonLblTermList;
				lblSelectKind.Text = SSConstLanguage.LanguageData.DownLoadLblText_2;
				btnAllSelect.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkSelect;
				btnAllRelease.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkRelease;
				btnUserInit.Text = SSConstLanguage.LanguageData.MeLblInitBtnInitUserSetting;
				btnInit.Text = SSConstLanguage.LanguageData.MeLblInitBtnInit;
			}
			catch (Exception ex)
			{
				// Unlike the constructor, errors here are reported and not rethrown, so the
				// display still opens with default fonts or texts.
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}
		#endregion

		#region m_Grid_CellChanged
		/// <summary>
		/// m_Grid_CellChanged データ列変更イベント
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void m_Grid_CellChanged(object sender, RowColEventArgs e)
		{
			try
			{
				CellRange r;
				string strGridData = string.Empty;
				int colIndex = e.Col;
				//情報
				if (colIndex == 8)
				{
					// Column 8 is COL_STATUS. The status text picks the color: the finished text
					// gets ColorFin, the failure text gets ColorFailure, and any other text, such
					// as running, not run, impossible or communication failure, gets ColorDefault.
					strGridData = SSCommon.TryParseString(gdBase.GetData(e.Row, 8));
					//書き込み完了
					if (strGridData.Equals(SSConstLanguage.LanguageData.StGridFin))
					{
						r = gdBase.GetCellRange(e.Row, e.Col);
						r.StyleNew.ForeColor = StatusCommon.ColorFin;
					}
					//実施失敗
					else if (strGridData.Equals(SSConstLanguage.LanguageData.StGridFailure))
					{
						r = gdBase.GetCellRange(e.Row, e.Col);
						r.StyleNew.ForeColor = StatusCommon.ColorFailure;
					}
					else
					{
						r = gdBase.GetCellRange(e.Row, e.Col);
						r.StyleNew.ForeColor = StatusCommon.ColorDefault;
					}
				}
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}
		#endregion

		#region gdBase_SelChange
		/// <summary>
		/// gdBase_SelChange フォーカス
		/// </summary>
		/// <param name="sender">sender.</param>
		/// <param name="e">e.</param>
		private void gdBase_SelChange(object sender, EventArgs e)
		{
			try
			{
				// A row at or past Fixed + Frozen is a data row. Its hidden column 1 gives the
				// terminal number, and only a number known to TerminalBaseList becomes the global
				// selection. The header row and unknown numbers clear it.
				if (gdBase.Row >= gdBase.Rows.Fixed + gdBase.Rows.Frozen)
				{
					if (ConfigFiles.MainDataList.TerminalBaseList.ContainsKey(SSCommon.TryParseString(gdBase.GetData(gdBase.Row, 1))))
					{
						SSCommon.g_TerminalNumber = SSCommon.TryParseString(gdBase.GetData(gdBase.Row, 1));
					}
					else
					{
						SSCommon.g_TerminalNumber = string.Empty;
					}
				}
				else
				{
					SSCommon.g_TerminalNumber = string.Empty;
				}
				//選択されている端末の機器種類を表示する
				((Parent)ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}
		#endregion

		#region btnUserInit_Click
		/// <summary>
		/// ユーザ設定初期化
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void btnUserInit_Click(object sender, EventArgs e)
		{
			SQLiteConnection cn = null;
			bool wAnyDeviceInitialized = false;
			try
			{
				// Cleared before and after the run, so stored message IDs and passwords from one
				// run do not carry over to the next.
				SSCommon.g_TcpMsgIdPw.Clear();

				string strMessage1 = MessageCommon.MsgWarIniNotSelect;//該当データがありません
				string strMessage2 = MessageCommon.MsgConfTermFormat;//端末の設定を行います

				//未選択時はスルー
				if (!SSCommon.chkGridSelect(gdBase, 0, strMessage1, strMessage2))
				{
					// With nothing selected, the finally block sees m_Complete false and
					// wAnyDeviceInitialized false, so no completion message appears.
					m_Complete = false;
					return;
				}
				// Every row is reset to the not-run text. ChangeStatus only overwrites running or
				// not-run text, so stale final results would otherwise block new ones.
				for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
				{
					gdBase.SetData(i, COL_STATUS, SSConstLanguage.LanguageData.StGridNotExec);
				}
				#region 通信
				// Polls on the UI thread until the dialog of a previous worker is released.
				// InitThread and DeleteThread set g_MsgForm to null in their finally blocks.
				while (SSCommon.g_MsgForm != null)
				{
					Thread.Sleep(WAIT_TIME);
				}
				SSCommon.g_MsgForm = SSCommon.CreateShowDialog(MessageCommon.MsgTransTerminalFormat, MessageCommon.MsgTrans);

				//データベースを開く
				cn = SQLCommon.OpenDataBese(true);
				//初期化実施
				object[] p = new object[] { (short)1, cn };

				while (m_Thread != null)
				{
					Thread.Sleep(WAIT_TIME);
				}
				m_Thread = new Thread(new ParameterizedThreadStart(InitThread));
				m_Thread.Start(p);
				// ShowDialog is modal, so this handler resumes only after the dialog closes.
				// Meanwhile, Invoke calls from the worker are processed by the dialog's message
				// loop.
				SSCommon.g_MsgForm.ShowDialog();

				string dialogTitle = MessageCommon.MsgExec;
				string dialogStatus = MessageCommon.MsgSaving;
				// The count text starts at 0 over m_DelTerm.Count, the terminals that answered
				// InitThread. Both numbers go through ZeroFillFormat with width 4.
				string countString = SSCommon.ZeroFillFormat(0, 4) + "/" + SSCommon.ZeroFillFormat(m_DelTerm.Count, 4);
				string msg = MessageCommon.MsgComDataWrite.Replace("[ReplaceString]", countString);

				while (SSCommon.g_MsgForm != null)
				{
					Thread.Sleep(WAIT_TIME);
				}
				SSCommon.g_MsgForm = SSCommon.CreateCountDialog(dialogTitle, dialogStatus, msg);

				while (m_Thread != null)
				{
					Thread.Sleep(WAIT_TIME);
				}
				// DeleteThread gets the same parameter array and walks m_DelTerm, which is filled
				// only by InitThread. So it must start after InitThread's dialog has closed.
				m_Thread = new Thread(new ParameterizedThreadStart(DeleteThread));
				m_Thread.Start(p);
				SSCommon.g_MsgForm.ShowDialog();

				wAnyDeviceInitialized = true;

				#endregion
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
				// If no worker was started or running, no finally block will release g_MsgForm. It
				// is cleared here so the next click's wait loop can end.
				if (m_Thread == null)
				{
					SSCommon.g_MsgForm = null;
				}
			}
			finally
			{
				SSCommon.g_TcpMsgIdPw.Clear();
				// Full success shows the completion message. A run that got past both steps but
				// had failed rows shows the error-exists message. The connection is closed in
				// every case.
				if (m_Complete)
				{
					SSCommon.MessageComplete(MessageCommon.MsgCompTermFormat);
				}
				else if (wAnyDeviceInitialized)
				{
					SSCommon.MessageComplete(MessageCommon.MsgComErrTermExist.Replace("[ReplaceString]", SSConstLanguage.LanguageData.MeLblInitBtnInit));
				}
				SQLCommon.CloseDataBese(ref cn);
			}
		}
		#endregion

		#region btnInit_Click
		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void btnInit_Click(object sender, EventArgs e)
		{
			SQLiteConnection cn = null;
			bool wAnyDeviceInitialized = false;
			try
			{
				SSCommon.g_TcpMsgIdPw.Clear();

				string strMessage1 = MessageCommon.MsgWarIniNotSelect;//該当データがありません
				string strMessage2 = MessageCommon.MsgConfTermFormat;//端末の設定を行います

				//未選択時はスルー
				if (!SSCommon.chkGridSelect(gdBase, 0, strMessage1, strMessage2))
				{
					m_Complete = false;
					return;
				}

				//マスターパスワード対象で、DHCPで通信の場合
				int cntDhcpTerm = 0;
				for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
				{
					if (gdBase.GetCellCheck(i, COL_SELECT) == CheckEnum.Checked)
					{
						cntDhcpTerm++;
					}
				}
				for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
				{
					gdBase.SetData(i, COL_STATUS, SSConstLanguage.LanguageData.StGridNotExec);
				}
				#region 通信
				while (SSCommon.g_MsgForm != null)
				{
					Thread.Sleep(WAIT_TIME);
				}
				SSCommon.g_MsgForm = SSCommon.CreateShowDialog(MessageCommon.MsgTransTerminalFormat, MessageCommon.MsgTrans);

				//データベースを開く
				cn = SQLCommon.OpenDataBese(true);
				//初期化実施
				object[] p = new object[] { (short)0, cn };

				while (m_Thread != null)
				{
					Thread.Sleep(WAIT_TIME);
				}
				m_Thread = new Thread(new ParameterizedThreadStart(InitThread));
				m_Thread.Start(p);
				SSCommon.g_MsgForm.ShowDialog();

				// For each initialized terminal: the stored admin ID and password are set back to
				// defaults, notification details are updated where the device kind supports them,
				// an empty MAC is written, and the association and stored room auth code are
				// cleared. First() throws if the terminal has no M_TERM row, and the catch below
				// reports it.
				foreach (string m_DelList in m_DelTerm)
				{
					ConfigFiles.MainDataList.TerminalBaseList[m_DelList].TerminalData["BI_COMMUNICATION_MEMO_A"] = SSConst.DefaultAdminID;
					ConfigFiles.MainDataList.TerminalBaseList[m_DelList].TerminalData["BI_COMMUNICATION_MEMO_B"] = SSConst.DefaultAdminPASS;
					M_TERM wTerm = M_TERM.SelectFetchByTermNo(cn, m_DelList).First();

					if (Device.CanSendNotification((EDeviceKbn)wTerm.TERM_KBN))
					{
						InitializeUser.UpdateDestinationDetailsInfo(cn, wTerm.TERM_ID);
					}

					SSCommon.WriteSettingFileMac(cn, m_DelList, string.Empty);//空のMACアドレスを渡す

					SSCommon.DeleteAssociationList(m_DelList);

					//response form refectUpdateAwsRoomAuthCode
					SSCommon.ClearRefectedAwsRoomAuthCodeWithCondition(m_DelList, cn);
				}


				// m_DelTerm is not cleared here. The next InitThread run clears it before queuing
				// work.
				wAnyDeviceInitialized = true;
				#endregion
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
				if (m_Thread == null)
				{
					SSCommon.g_MsgForm = null;
				}
			}
			finally
			{
				SSCommon.g_TcpMsgIdPw.Clear();
				if (m_Complete)
				{
					SSCommon.MessageComplete(MessageCommon.MsgCompTermFormat);
				}
				else if (wAnyDeviceInitialized)
				{
					SSCommon.MessageComplete(MessageCommon.MsgComErrTermExist.Replace("[ReplaceString]", SSConstLanguage.LanguageData.MeLblInitBtnInit));
				}
				SQLCommon.CloseDataBese(ref cn);
			}


		}
		#endregion

		#region btnAllSelect_Click
		/// <summary>
		/// 一括選択
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void btnAllSelect_Click(object sender, EventArgs e)
		{
			try
			{
				//一括設定
				string wcmbTypeValue = SSCommon.TryParseString(cmbDeviceType.SelectedItem);
				bool blCheck = true;
				// Select and release differ only in blCheck. Both pass the device type chosen in
				// the combo box so that btnAllSetAsso can act on matching rows.
				SSCommon.btnAllSetAsso(gdBase, wcmbTypeValue, blCheck, 0, 1, COL_DEVICE_TYPE);

			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}
		#endregion

		#region btnAllRelease_Click
		/// <summary>
		/// 一括解除
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void btnAllRelease_Click(object sender, EventArgs e)
		{
			try
			{
				//一括設定
				string wcmbTypeValue = SSCommon.TryParseString(cmbDeviceType.SelectedItem);
				bool blCheck = false;
				SSCommon.btnAllSetAsso(gdBase, wcmbTypeValue, blCheck, 0, 1, COL_DEVICE_TYPE);

			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}
		#endregion

		#region ステータスの変更(情報の変更)
		/// <summary>
		/// 端末状態の変更(情報の変更)
		/// </summary>
		/// <param name="row">対象行</param>
		/// <param name="status">中止</param>
		private void ChangeStatus(int row, string status)
		{
			try
			{
				// Only running or not-run text is replaced. The finished, failed, impossible and
				// communication-failure texts are final for a run. For example, a row already
				// marked failed by its callback keeps that text when InitThread's catch writes
				// failure again.
				if ((SSCommon.TryParseString(gdBase.GetData(row, COL_STATUS)) == SSConstLanguage.LanguageData.StGridExec) ||
					(SSCommon.TryParseString(gdBase.GetData(row, COL_STATUS)) == SSConstLanguage.LanguageData.StGridNotExec))
				{
					gdBase.SetData(row, COL_STATUS, status);

					//フォーカス位置変更
					CellRange r = gdBase.GetCellRange(row, COL_STATUS);
					// Selecting the status cell moves the grid focus to the row being processed.
					gdBase.Select(r, true);
				}

			}
			catch (Exception x)
			{
				Logger.Error(x, x.Message);
				// This is reached through Invoke, so the rethrown exception goes back to the
				// calling worker thread and lands in that thread's catch.
				throw;
			}
		}

		#endregion

		#region m_Grid_CellChangedイベント中の、ステータスの変更
		/// <summary>
		/// 端末状態の変更
		/// </summary>
		/// <param name="row">対象行</param>
		private void ChangeSelect(int row)
		{
			try
			{
				// After a full initialize, the row is unchecked, locked and grayed like an
				// ineligible row, so the same terminal cannot be picked again in this view.
				gdBase.SetData(row, COL_SELECT, SSCommon.TryParseBoolean("False"));
				gdBase.Rows[row].AllowEditing = false;
				gdBase.GetCellRange(row, COL_SELECT).StyleNew.BackColor = SSConst.m_ColorUnSelect;

			}
			catch (Exception x)
			{
				Logger.Error(x, x.Message);
				throw;
			}
		}
		#endregion

		#region 送信スレッド
		/// <summary>
		/// 送信スレッド
		/// </summary>
		private void InitThread(object args)
		{
			int rowcnt = 0;
			try
			{
				NetworkCommon wNetwork = new NetworkCommon();
				string strTermNo = string.Empty;


				// args is the array built by the click handler: the erase mode as a short, then
				// the connection.
				object[] p = (object[])args;
				// 0: 初期化ユーザ情報(登録人数/カード/顔認証データ/アカウント)のみ削除
				// 1: 全情報を削除
				short erase = (short)p[0];
				SQLiteConnection cn = (SQLiteConnection)p[1];
				TerminalBaseDataList TerminalBaseData = new TerminalBaseDataList();


				//完了状態の設定
				m_Complete = true;
				int maxth = 0;
				int maxtm = 0;
				int minth = 0;
				int mintm = 0;

				// The pool limits are saved here and restored after all callbacks finish.
				ThreadPool.GetMaxThreads(out maxth, out maxtm);
				ThreadPool.GetMinThreads(out minth, out mintm);

				//起動しているスレッドを終了する
				if (SSCommon.ThreadStatus == SSCommon.THREAD_STATUS.RUN)
				{
					SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.CLOSE_REQUEST;
				}
				while (SSCommon.ThreadStatus != SSCommon.THREAD_STATUS.STOP)
				{
					Thread.Sleep(WAIT_TIME);
				}
				eThreadCntList.Clear();
				m_DelTerm.Clear();

				//スレッド稼働状態にする
				SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.RUN;

				// Minimum threads are lowered only if they exceed the configured limit. The
				// maximum is then set to twice that limit. For example, with a limit of 10, the
				// maximum becomes 20.
				if (minth > ConfigFiles.MainDataList.SupportData.iInitializeThreadMax)
				{
					ThreadPool.SetMinThreads((ConfigFiles.MainDataList.SupportData.iInitializeThreadMax), (maxtm));
				}
				ThreadPool.SetMaxThreads(ConfigFiles.MainDataList.SupportData.iInitializeThreadMax * 2, (maxtm));

				//端末分設定を繰り返す
				for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
				{
					rowcnt = i;
					if (gdBase.GetCellCheck(i, COL_SELECT) == CheckEnum.Checked)
					{

						strTermNo = SSCommon.TryParseString(gdBase.GetData(i, COL_NUMBER));

						if (ConfigFiles.MainDataList.TerminalBaseList.ContainsKey(strTermNo))
						{
							TerminalBaseData = ConfigFiles.MainDataList.TerminalBaseList[strTermNo];
							//スレッドに渡す変数を作る
							object[] setParam = new object[] { erase, i, cn };
							// In user-init mode (1), a device kind that does not support user
							// initialization is marked impossible and never queued, so it adds
							// nothing to eThreadCntList.
							if ((short)setParam[0] == 1 && Device.IsUserInitSupportedDevice((EDeviceKbn)Int32.Parse(TerminalBaseData.TerminalData["BI_DEVICE_TYPE"])) == false)
							{
								// ユーザ初期化非対応機器はNGとして終わる
								this.Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { i, SSConstLanguage.LanguageData.StGridImpossible });
								continue;
							}

							//xx個以上は子スレッド起動を待つ
							while (eThreadCntList.Count > ConfigFiles.MainDataList.SupportData.iInitializeThreadMax - 2)//子スレッドの起動数を(スレッドの起動最大数-2)に制限する→起動最大数-1とすると、他の処理でスレッドを使う際に余裕がなくなってしまうため。
							{
								Thread.Sleep(10);
							}
							lock (m_lockThreadCntObject)
							{
								// Keyed by terminal number, so the same number is listed once. The
								// callback removes it in its finally block.
								if (!eThreadCntList.Contains(strTermNo))
								{
									eThreadCntList.Add(strTermNo);
								}
							}

							System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(InitializeStartCallback), setParam);

						}
					}
				}

				// Waits for every queued callback to remove its entry before restoring the pool
				// and ending, so the click handler sees a complete m_DelTerm.
				while (eThreadCntList.Count > 0)
				{
					Thread.Sleep(WAIT_TIME);
				}

				//スレッドプールの設定を戻す
				ThreadPool.SetMaxThreads(maxth, (maxtm));
				ThreadPool.SetMinThreads(minth, (mintm));

			}
			catch (Exception ex)
			{
				//エラーを端末一覧に表示
				this.Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { rowcnt, SSConstLanguage.LanguageData.StGridFailure });
				SSCommon.WriteLog("Exception::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
				m_Complete = false;
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
			finally
			{
				//スレッド稼働状態を停止にする
				SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.STOP;
				// 設定の完了を通知して終了する
				this.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), m_Thread);
				m_Thread = null;
				SSCommon.g_MsgForm = null;
			}
		}

		//スレッド開始時のコールバック関数
		//子スレッドの開始
		private void InitializeStartCallback(object args)
		{
			int row = 0;
			string strTermNo = string.Empty;


			try
			{
				SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::START g_TerminalNumber=[" + SSCommon.g_TerminalNumber + "]");
			

				NetworkCommon wNetwork = new NetworkCommon();
				bool flg = false;
				// args is the setParam array from InitThread: erase mode, grid row index,
				// connection.
				object[] p = (object[])args;
				short erase = (short)p[0];
				row = (int)p[1];
				SQLiteConnection cn = (SQLiteConnection)p[2];
						
			
				strTermNo = SSCommon.TryParseString(gdBase.GetData(row, COL_NUMBER));
				TerminalBaseDataList TerminalBaseData = ConfigFiles.MainDataList.TerminalBaseList[strTermNo];

				string strIpaddress = string.Empty;
				// The address is chosen by the system transmission mode. Any value other than
				// "IPv4" or "IPv6" leaves it empty.
				if (ConfigFiles.MainDataList.SystemData.Transmission.Equals("IPv4"))
				{
					strIpaddress = SSCommon.TBDataListRead(TerminalBaseData, "NE_IPV4_SRC_ADDR");				
				}
				else if (ConfigFiles.MainDataList.SystemData.Transmission.Equals("IPv6"))
				{
					strIpaddress = SSCommon.TBDataListRead(TerminalBaseData, "NE_IPV6_SRC_ADDR");				
				}

				// XP以降対応機種以外は、全選択初期化対応にする 【2.6 ix対応】
				string deviceType = TerminalBaseData.TerminalData["BI_DEVICE_TYPE"];
				string machineName = ConfigFiles.MainDataList.DeviceTypes[deviceType].KeyName;
				if (Device.IsReleaseNewixOrAfter(machineName) == false)
				{
					erase = -1;
				}

				//情報変更:書込中
				this.Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { row, SSConstLanguage.LanguageData.StGridExec });

				//ping送信
				try
				{
					// A ping that returns but is not Success ends this terminal as a communication
					// failure. The finally block still removes its count entry.
					Ping ping = new Ping();
					if (ping.Send(strIpaddress).Status != IPStatus.Success)
					{
						//エラーを端末一覧に表示
						this.Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { row, SSConstLanguage.LanguageData.StCommunicationFailure });
						m_Complete = false;
						return;
					}
				}
				catch (Exception ex)
				{
					SSCommon.WriteLog("Exception::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + "Ping:IPaddress=[" + strIpaddress + "]" + ex);
					//ここから、Ping通信の失敗は無視して続行する。
				}


				byte[] setcmd = wNetwork.CreateTerminalINIMsg(strTermNo, erase);
				string[] sGetRecieve = null;

				// First try: on success, SetTcpMsgIdPw records the terminal's credentials. On
				// failure, SetAdminIdPw may fill in admin credentials, and only then is the
				// message built again and sent once more. If both attempts fail, the row is marked
				// failed.
				flg = wNetwork.IsSendRecieveTcpMsgRetry(strIpaddress, setcmd, TransConst.MessageType.Initialize, "010F", ref sGetRecieve, null);

                if (flg)
                {
                    SSCommon.SetTcpMsgIdPw(TerminalBaseData);
                }
                else
				{
					if (SSCommon.SetAdminIdPw(TerminalBaseData, strTermNo, ref sGetRecieve))
					{

						setcmd = wNetwork.CreateTerminalINIMsg(strTermNo, erase);

						//送受信リトライ処理
						flg = wNetwork.IsSendRecieveTcpMsgRetry(strIpaddress, setcmd, TransConst.MessageType.Initialize, "010F", ref sGetRecieve, null);
					}

					if (flg == false)
					{
						//エラーを端末一覧に表示
						this.Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { row, SSConstLanguage.LanguageData.StGridFailure });
						m_Complete = false;
						return;
					}
				}

				// 12.0以前はmachineNameがdefaultに更新されているため、erase値を戻す
				if (Device.IsReleaseNewixOrAfter(machineName) == false)
				{
					erase = (short)p[0];
				}

				//更新対象端末一覧の作成(ユーザデータ(通常端末以外も含む))

				lock (m_DelTerm)
				{
					m_DelTerm.Add(strTermNo);
				}

				//【2.6 ix対応】
				if (erase == 0)
				{
					// 通常端末初期化は、チェックを外す
					// ユーザ端末初期化時はチェックを外さない
					this.Invoke(new ChangeSelectDelegate(ChangeSelect), new object[] { row });
				}
				//情報変更:書込完了
				this.Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { row, SSConstLanguage.LanguageData.StGridFin });
				SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::END   g_TerminalNumber=[" + SSCommon.g_TerminalNumber + "]");


			}
			catch (Exception ex)
			{				
				this.Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { row, SSConstLanguage.LanguageData.StGridFailure });
				SSCommon.WriteLog("Exception::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
				m_Complete = false;
			}
			finally
			{
				//スレッドのカウントを減らす
				lock (m_lockThreadCntObject)
				{
					if (eThreadCntList.Count > 0 &&
						eThreadCntList.Contains(strTermNo))
					{
						eThreadCntList.Remove(strTermNo);
					}
				}

			}
		}
		#endregion		

		#region 削除スレッド
		/// <summary>
		/// 削除スレッド
		/// </summary>
		/// <param name="args">args</param>
		private void DeleteThread(object args)
		{
			try
			{
				//変数の設定

				object[] p = (object[])args;
				short erase = (short)p[0];
				SQLiteConnection cn = (SQLiteConnection)p[1];
				// erase is read but the loop below does the same work for every terminal.
				SSCommon.GCCollect();

				// 経過時間表示
				string strSettingCount = string.Empty;
				string strDialogMessage = string.Empty;
				string wAllTermCount = SSCommon.ZeroFillFormat(m_DelTerm.Count, 4);
				int wWriteCnt = 1;
				// Example with 3 terminals: the dialog shows counts 1, 2 and 3 over 3 while
				// InitializeUserData runs for each in turn. BeginInvoke posts each text without
				// waiting for the UI thread.
				for (var i = 0; i < m_DelTerm.Count; i++)
				{
					strSettingCount = SSCommon.ZeroFillFormat(wWriteCnt, 4) + "/" + wAllTermCount;
					strDialogMessage = MessageCommon.MsgComDataWrite.Replace("[ReplaceString]", strSettingCount);
					this.BeginInvoke(new SSCommon.CountDialogDelegate(SSCommon.FormChg), strDialogMessage);
					InitializeUser.InitializeUserData(cn, m_DelTerm[i]);
					wWriteCnt += 1;
				}
				// Cleared only after every terminal has been processed. An exception leaves the
				// remaining entries until the next InitThread run clears them.
				m_DelTerm.Clear();
			}
			catch (Exception ex)
			{
				SSCommon.WriteLog("Exception::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
			finally
			{
				// 3:通信データ作成中の設定を完了にする 
				// 設定の完了を通知して終了する
				this.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), m_Thread);
				m_Thread = null;
				SSCommon.g_MsgForm = null;

			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Designer layout of the title frame, labels, grid, device type combo box and buttons.
        /// Handlers, fonts, texts and grid shape are set by the constructor afterwards.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListInitialize));
			this.btnInit = new QuaviLin.Controls.IxButton();
			this.btnUserInit = new QuaviLin.Controls.IxButton();
			this.btnAllRelease = new QuaviLin.Controls.IxButton();
			this.btnAllSelect = new QuaviLin.Controls.IxButton();
			this.lblSelectKind = new System.Windows.Forms.Label();
			this.cmbDeviceType = new SupportTool.Controls.BaseComboBoxNoEdit();
			this.lblSelect = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblTerList = new System.Windows.Forms.Label();
			this.gdBase = new SupportTool.Controls.BaseGrid();
			this.shcTitle = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
			this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
			((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
			this.SuspendLayout();
			// 
			// btnInit
			// 
			this.btnInit.BackColor = System.Drawing.Color.Transparent;
			this.btnInit.Location = new System.Drawing.Point(503, 463);
			this.btnInit.Name = "btnInit";
			this.btnInit.Size = new System.Drawing.Size(179, 40);
			this.btnInit.TabIndex = 10;
			this.btnInit.Text = "初期化";
			this.btnInit.UseVisualStyleBackColor = false;
			// 
			// btnUserInit
			// 
			this.btnUserInit.BackColor = System.Drawing.Color.Transparent;
			this.btnUserInit.Location = new System.Drawing.Point(688, 463);
			this.btnUserInit.Name = "btnUserInit";
			this.btnUserInit.Size = new System.Drawing.Size(179, 40);
			this.btnUserInit.TabIndex = 11;
			this.btnUserInit.Text = "ユーザ設定初期化";
			this.btnUserInit.UseVisualStyleBackColor = false;
			// 
			// btnAllRelease
			// 
			this.btnAllRelease.BackColor = System.Drawing.Color.Transparent;
			this.btnAllRelease.Location = new System.Drawing.Point(394, 412);
			this.btnAllRelease.Name = "btnAllRelease";
			this.btnAllRelease.Size = new System.Drawing.Size(165, 25);
			this.btnAllRelease.TabIndex = 9;
			this.btnAllRelease.Text = "一括解除";
			this.btnAllRelease.UseVisualStyleBackColor = false;
			// 
			// btnAllSelect
			// 
			this.btnAllSelect.BackColor = System.Drawing.Color.Transparent;
			this.btnAllSelect.Location = new System.Drawing.Point(231, 412);
			this.btnAllSelect.Name = "btnAllSelect";
			this.btnAllSelect.Size = new System.Drawing.Size(162, 25);
			this.btnAllSelect.TabIndex = 8;
			this.btnAllSelect.Text = "一括選択";
			this.btnAllSelect.UseVisualStyleBackColor = false;
			// 
			// lblSelectKind
			// 
			this.lblSelectKind.AutoSize = true;
			this.lblSelectKind.Location = new System.Drawing.Point(12, 396);
			this.lblSelectKind.Name = "lblSelectKind";
			this.lblSelectKind.Size = new System.Drawing.Size(180, 12);
			this.lblSelectKind.TabIndex = 6;
			this.lblSelectKind.Text = "一括選択する機種を選択してください";
			// 
			// cmbDeviceType
			// 
			this.cmbDeviceType.BackColor = System.Drawing.Color.White;
			this.cmbDeviceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDeviceType.FormattingEnabled = true;
			this.cmbDeviceType.KeyName = "";
			this.cmbDeviceType.Location = new System.Drawing.Point(13, 413);
			this.cmbDeviceType.Name = "cmbDeviceType";
			this.cmbDeviceType.Size = new System.Drawing.Size(216, 20);
			this.cmbDeviceType.TabIndex = 7;
			// 
			// lblSelect
			// 
			this.lblSelect.AutoSize = true;
			this.lblSelect.Location = new System.Drawing.Point(12, 85);
			this.lblSelect.Name = "lblSelect";
			this.lblSelect.Size = new System.Drawing.Size(113, 12);
			this.lblSelect.TabIndex = 2;
			this.lblSelect.Text = "初期化対象機器選択";
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblTitle.Location = new System.Drawing.Point(16, 17);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(865, 43);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "端末の初期化";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTerList
			// 
			this.lblTerList.BackColor = System.Drawing.Color.AliceBlue;
			this.lblTerList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTerList.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblTerList.Location = new System.Drawing.Point(14, 106);
			this.lblTerList.Name = "lblTerList";
			this.lblTerList.Size = new System.Drawing.Size(835, 20);
			this.lblTerList.TabIndex = 3;
			this.lblTerList.Text = "端末List";
			this.lblTerList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gdBase
			// 
			this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.gdBase.AllowFiltering = true;
			this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
			this.gdBase.AutoClipboard = true;
			this.gdBase.ClipboardCopyWithHide = false;
			this.gdBase.ClipboardCopyWithZeroWidth = true;
			this.gdBase.ColumnInfo = "0,0,0,0,0,90,Columns:";
			this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.gdBase.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.gdBase.Location = new System.Drawing.Point(14, 125);
			this.gdBase.Name = "gdBase";
			this.gdBase.NullEmptyString = ";";
			this.gdBase.Rows.Count = 2;
			this.gdBase.Rows.DefaultSize = 18;
			this.gdBase.Rows.Fixed = 2;
			this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.KeyboardCoarse;
			this.gdBase.Size = new System.Drawing.Size(855, 256);
			this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
			this.gdBase.TabIndex = 5;
			// 
			// shcTitle
			// 
			this.shcTitle.Location = new System.Drawing.Point(0, 0);
			this.shcTitle.Margin = new System.Windows.Forms.Padding(0);
			this.shcTitle.Name = "shcTitle";
			this.shcTitle.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
			this.shcTitle.Size = new System.Drawing.Size(901, 515);
			this.shcTitle.TabIndex = 0;
			this.shcTitle.TabStop = false;
			// 
			// rctTitle
			// 
			this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
			this.rctTitle.BorderWidth = 2;
			this.rctTitle.Location = new System.Drawing.Point(14, 16);
			this.rctTitle.Name = "rctTitle";
			this.rctTitle.Size = new System.Drawing.Size(870, 45);
			// 
			// ListInitialize
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(901, 515);
			this.Controls.Add(this.btnInit);
			this.Controls.Add(this.btnUserInit);
			this.Controls.Add(this.btnAllRelease);
			this.Controls.Add(this.btnAllSelect);
			this.Controls.Add(this.lblSelectKind);
			this.Controls.Add(this.cmbDeviceType);
			this.Controls.Add(this.lblSelect);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblTerList);
			this.Controls.Add(this.gdBase);
			this.Controls.Add(this.shcTitle);
			this.Name = "ListInitialize";
			this.Text = "ListInitialize";
			((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
