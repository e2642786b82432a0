/*
 * The upper grid lists terminals that already have an association key, read from the database, and
 * the lower grid lists devices found by a UDP broadcast search; executing pairs one row of each.
 * Searching runs on a worker thread behind a modal cancel dialog and fills the lower grid through
 * UpdateSearchTerList, which keeps the raw reply on each row. Execution checks both selections and
 * the device kind, then ExchangeThread sends network settings, records the new MAC and uploads the
 * settings file. The result returns through m_Complete and status cells changed via Invoke on the
 * UI thread.
 */
using C1.Win.C1FlexGrid;
using QuaviLin.Commons;
using QuaviLin.Controls;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;
using SupportTool.Transmissions;
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SupportTool.Displays {
	// 故障端末の交換画面：交換する端末を選び、ネットワーク上で見つけた新しい機器にその端末のネットワーク設定と設定ファイルを送る
	public class ListFailureTerminalChange : ChildDisplay
	{
		/// <summary>
		/// Used with Invoke so the worker thread changes a grid status cell on the UI thread.
		/// </summary>
		private delegate void ChangeStatusDelegate(BaseGrid grid, int row, string status);

		/// <summary>
		/// Worker of the current search or exchange; also handed to ThreadDialogEnd to close the
		/// wait dialog.
		/// </summary>
		private Thread m_Thread;
		/// <summary>
		/// Cancel dialog shown during a search; disposed and cleared when each search ends.
		/// </summary>
		private Form m_Form;
		/// <summary>
		/// Written only by ExchangeThread and read by btnExec_Click after the modal wait dialog
		/// closes.
		/// </summary>
		private bool m_Complete;

		//************************************************************
		//	Grid定数設定
		//************************************************************
		private const int COL_NUMBER = 0;
		private const int COL_TOU = 1;
		private const int COL_ROOM = 2;
		private const int COL_TERM = 3;
		private const int COL_DEVICE_TYPE = 4;
		private const int COL_MAC = 5;
		private const int COL_STATUS = 6;
		/// <summary>
		/// Order matches the indexes above; the last entry is the status column that ChangeStatus
		/// writes.
		/// </summary>
		private static readonly string[] COL_NAMES = { "BI_NODE_NO", "XX_TOU_NO", "XX_ROOM_NO", "XX_TERM_NM", "BI_DEVICE_TYPE", "TS_MACADDR", "UPLOAD_STATUS" };
		// 端末探索リスト
		private const int COL_TER_MAC = 0;
		private const int COL_TER_IPADD = 1;
		private const int COL_TER_KIND = 2;
		private const int COL_TER_NUM = 3;
		private const int COL_TER_NAME = 4;
		private const int COL_TER_STATUS = 5;
		/// <summary>
		/// Search columns use TS_ names, which InitializeGrid maps to BI_ captions.
		/// </summary>
		private static readonly string[] COL_TER_NAMES = { "TS_MACADDR", "TS_IPADDR", "TS_DEVICE_TYPE", "TS_NODE_NO", "TS_DEVICE_NAME", "UPLOAD_STATUS" };

		//************************************************************
		//	コントロール定義
		//************************************************************
		private IContainer components = null;
		private Label lblTitle;
		private Label lblText1;
		private Label lblTerList;
		private BaseGrid gdBase;
		private Label lblText2;
		private Label lblTerSearchList;
		private BaseGrid gdTerList;
		private IxButton btnReSearch;
		private IxButton btnExec;

		public ListFailureTerminalChange()
		{
			try
			{
				this.InitializeComponent();
				this.InitializeFontAndLabelText();
				// Both grids are set up before DataLoad adds rows; the MAC and IP header captions
				// are replaced just after.
				this.InitializeGrid(gdBase, COL_NAMES);
				this.InitializeGrid(gdTerList, COL_TER_NAMES);
				this.gdBase.SetData(0, COL_MAC, LanguageData.DlgGridMaxAdd);
				this.gdTerList.SetData(0, COL_TER_MAC, LanguageData.DlgGridMaxAdd);
				this.gdTerList.SetData(0, COL_TER_IPADD, LanguageData.DlgGridIpAddress);
				this.DataLoad();

				this.btnReSearch.Click += (s, e) => this.TermSearch();
				this.btnExec.Click += new EventHandler(this.btnExec_Click);
				this.gdBase.SelChange += new EventHandler(this.gdBase_SelChange);
				// A search runs when the screen is first shown as well as on the re-search button.
				this.Shown += (s, e) => this.TermSearch();

				// Title and system name are joined with the literal separator "] - [".
				this.Text = LanguageData.TitleErrorChange + "] - [" + LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;
				SSCommon.SetControlText(this.Controls, this.Name);
			}
			catch (Exception ex)
			{
				// Errors during construction are shown as a message and not rethrown.
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		//************************************************************
		//	Grid設定（状態列以外は表示のみ、行を選ぶ）
		//************************************************************
		private void InitializeGrid(BaseGrid grid, string[] names)
		{
			// Resets to the single fixed header row; data rows are appended later.
			grid.Rows.Count = 1;
			grid.Cols.Count = names.Length;
			grid.Rows.Fixed = 1;
			grid.Cols.Fixed = 0;
			grid.ScrollBars = ScrollBars.Both;
			for (int i = 0; i < names.Length; i++)
			{
				grid.Cols[i].Name = names[i];
				grid.Cols[i].AllowEditing = false;
				grid.Cols[i].StyleNew.BackColor = SSConst.m_TitleGridColor;
				// The node number column is kept at width 0 but still holds the terminal number
				// that selection and execution read.
				grid.Cols[i].Width = names[i] == "BI_NODE_NO" ? 0 : MainDataList.HeaderStyles[names[i]].Width;
				// The last column gets the status caption; others reuse terminal captions by
				// replacing TS_ with BI_, and are empty when no caption exists.
				grid.SetData(0, i, i == names.Length - 1 ? LanguageData.DlgGridStatus : MainDataList.HeaderCaptions.TryGetValue(names[i].Replace("TS_", "BI_"), out var caption) ? caption.Code5 : string.Empty);
			}
			grid.SetColsTextAlign();
		}

		//************************************************************
		//	交換する端末（連携済みの端末）の一覧
		//************************************************************
		private void DataLoad()
		{
			SQLiteConnection SqlConn = null;
			try
			{
				// The connection is closed in finally even when reading fails.
				SqlConn = SQLCommon.ROpenDataBese();
				// Only entries whose terminal exists in TerminalBaseList are listed.
				foreach (SystemDataList.TermTouRoom v in SystemDataList.TouRoomInfoGet(SqlConn).Where(x => MainDataList.TerminalBaseList.ContainsKey(x.Term.TERM_NO_CD)))
				{
					TerminalBaseDataList tbData = MainDataList.TerminalBaseList[v.Term.TERM_NO_CD];
					// Terminals with no association key are skipped; the key is what the MAC
					// column shows.
					if (string.IsNullOrEmpty(SSCommon.TBDataListRead(tbData, "BI_ASSOCIATION_KEY")))
					{
						continue;
					}
					int row = gdBase.Rows.Count;
					gdBase.Rows.Add();
					gdBase.SetData(row, COL_NUMBER, v.Term.TERM_NO_CD);
					gdBase.SetData(row, COL_TOU, v.TOU_NO_CD);
					gdBase.SetData(row, COL_ROOM, v.ROOM_NO_CD);
					gdBase.SetData(row, COL_TERM, v.Term.TERM_NM);
					gdBase.SetData(row, COL_DEVICE_TYPE, MainDataList.DeviceTypes[Convert.ToString(v.Term.TERM_KBN)].TypeName);
					gdBase.SetData(row, COL_MAC, SSCommon.TBDataListRead(tbData, "BI_ASSOCIATION_KEY"));
					gdBase.SetData(row, COL_STATUS, LanguageData.StGridNotExec);
				}
			}
			finally
			{
				SQLCommon.CloseDataBese(ref SqlConn);
			}
		}

		//************************************************************
		//	コントロールフォント設定
		//************************************************************
		private void InitializeFontAndLabelText()
		{
			this.lblTitle.Font = new Font(SSCommon.g_DefaultFont, 14.25F, FontStyle.Bold);
			foreach (Control c in new Control[] { lblTerList, lblTerSearchList })
			{
				c.Font = new Font(SSCommon.g_DefaultFont, 11.25F, FontStyle.Bold);
				c.BackColor = SSConst.m_TitleGridColor;
			}
			foreach (Control c in new Control[] { lblText1, lblText2, btnReSearch, btnExec })
			{
				c.Font = new Font(SSCommon.g_DefaultFont, 9F);
			}
			this.lblTitle.Text = LanguageData.FalChangeLblDisplayTitle;
			this.lblText1.Text = LanguageData.FalChangeLblText_1;
			this.lblText2.Text = LanguageData.FalChangeLblText_2;
			this.lblTerList.Text = LanguageData.DlgCommonLblTermList;
			this.lblTerSearchList.Text = LanguageData.FalChangeLblTerSearchList;
			this.btnReSearch.Text = LanguageData.FalChangeBtnReSearch;
			this.btnExec.Text = LanguageData.FalChangeBtnExec;
		}

		private void gdBase_SelChange(object sender, EventArgs e)
		{
			try
			{
				// With no data row selected the global terminal number becomes empty, and the
				// parent form updates its device type label from it.
				SSCommon.g_TerminalNumber = gdBase.Row >= gdBase.Rows.Fixed ? SSCommon.TryParseString(gdBase.GetData(gdBase.Row, COL_NUMBER)) : string.Empty;
				((Parent)this.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		//********************************************
		//	端末探索（表示時・再検索ボタン）
		//********************************************
		private void TermSearch()
		{
			try
			{
				// Clears earlier results but keeps the header row.
				gdTerList.Rows.Count = gdTerList.Rows.Fixed;
				m_Form = SSCommon.CreateCancelDialog(MessageCommon.MsgTransTerminalSearch, MessageCommon.MsgExec, string.Empty);
				TerminalSearchCommon terminalSearch = new TerminalSearchCommon();
				// The search is configured through static fields, which must all be set before the
				// thread starts.
				TerminalSearchCommon.gdTerm = this.gdTerList;
				TerminalSearchCommon.m_mForm = m_Form;
				TerminalSearchCommon.m_dForm = this;
				TerminalSearchCommon.m_SearchType = TerminalSearchCommon.SearchType.Search;
				TerminalSearchCommon.UpdateListProc = this.UpdateSearchTerList;
				m_Thread = new Thread(new ThreadStart(terminalSearch.TermSearchThread));
				TerminalSearchCommon.m_Thread = m_Thread;
				m_Thread.Start();
				// Blocks until the search thread or the user closes the dialog.
				m_Form.ShowDialog();
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
			finally
			{
				// The cancel flag is reset after every search, so a cancelled search does not stop
				// the next one.
				SSCommon.g_isProcessCancel = false;
				if (m_Form != null)
				{
					m_Form.Dispose();
					m_Form = null;
					TerminalSearchCommon.m_mForm = null;
				}
			}
		}

		/// <summary>
		/// 端末探索リストに一行表示する。応答電文（1 MAC, 3 IP, 5 機種, 7 名称, 9 端末番号）は行に持ち、交換時に使う
		/// </summary>
		public void UpdateSearchTerList(string[] tstrMsg, int rowIndex)
		{
			// Missing fields become empty and NUL padding is stripped, so a short reply does not
			// throw.
			string Item(int i) => tstrMsg.Length > i ? tstrMsg[i].Replace("\0", "") : string.Empty;
			string keyNo = SSCommon.GetKeyNo(Item(5));
			gdTerList.SetData(rowIndex, COL_TER_MAC, Item(1).ToUpper());
			gdTerList.SetData(rowIndex, COL_TER_IPADD, Item(3));
			// Shows the device type name when the kind maps to a key, otherwise the raw kind text.
			gdTerList.SetData(rowIndex, COL_TER_KIND, string.IsNullOrEmpty(keyNo) ? Item(5) : MainDataList.DeviceTypes[keyNo].TypeName);
			gdTerList.SetData(rowIndex, COL_TER_NUM, Item(9));
			gdTerList.SetData(rowIndex, COL_TER_NAME, Item(7));
			gdTerList.SetData(rowIndex, COL_TER_STATUS, LanguageData.StGridNotExec);
			// The whole reply is kept on the MAC cell; ExchangeThread reads fields 1, 3, 4, 5, 8
			// and 11 from it.
			gdTerList.SetUserData(rowIndex, COL_TER_MAC, tstrMsg);
		}

		//********************************************
		//	実行ボタン
		//********************************************
		private void btnExec_Click(object sender, EventArgs e)
		{
			try
			{
				// A data row must be selected in each grid; a lower row without a stored reply
				// counts as unselected.
				if (gdBase.Row < gdBase.Rows.Fixed)
				{
					SSCommon.MessageWarning(MessageCommon.MsgWarExchangeNotSelectTerm);
					return;
				}
				if (gdTerList.Row < gdTerList.Rows.Fixed || !(gdTerList.GetUserData(gdTerList.Row, COL_TER_MAC) is string[] resData))
				{
					SSCommon.MessageWarning(MessageCommon.MsgWarExchangeNotSelectFindTerm);
					return;
				}
				string termNo = SSCommon.TryParseString(gdBase.GetData(gdBase.Row, COL_NUMBER));
				// Kind comes from the stored terminal's device type, found by the selected row's
				// node number.
				string kind = MainDataList.DeviceTypes[SSCommon.TBDataListRead(MainDataList.TerminalBaseList[termNo], "BI_DEVICE_TYPE")].KeyName;
				// Rejects a found device whose reported kind does not fit the terminal being
				// replaced.
				if (!Device.CheckAssociationDeviceType(resData[5].Replace("\0", ""), kind))
				{
					SSCommon.MessageWarning(MessageCommon.MsgWarExchangeDiffKind);
					return;
				}
				if (SSCommon.MessageConfirm(MessageCommon.MsgConfExchange) != DialogResult.OK)
				{
					return;
				}

				// Row indexes are captured now so the worker updates the rows chosen at this
				// moment.
				int row = gdBase.Row, terRow = gdTerList.Row;
				SSCommon.g_MsgForm = SSCommon.CreateShowDialog(MessageCommon.MsgTransAssociationExec, MessageCommon.MsgTrans);
				m_Thread = new Thread(() => this.ExchangeThread(row, terRow, termNo, kind, resData));
				m_Thread.Start();
				// Blocks until ThreadDialogEnd closes the dialog from the worker's finally block,
				// so m_Complete is final when read below.
				SSCommon.g_MsgForm.ShowDialog();

				if (m_Complete)
				{
					// On success the upper grid shows the new MAC in place of the old association
					// key.
					gdBase.SetData(row, COL_MAC, resData[1].Replace("\0", "").ToUpper());
					SSCommon.MessageComplete(MessageCommon.MsgCompExchange);
				}
				else
				{
					SSCommon.MessageError(MessageCommon.MsgErrExchangeFail);
				}
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		//================================================
		//	交換実行(ｽﾚｯﾄﾞ)：ネットワーク設定の送信、MACの登録、設定ファイルのアップロード
		//================================================
		private void ExchangeThread(int row, int terRow, string termNo, string kind, string[] resData)
		{
			SQLiteConnection SqlConn = null;
			NetworkCommon network = new NetworkCommon();
			// Reset first so an exception leaves the result as failed.
			m_Complete = false;
			try
			{
				// Invoke runs the status change on the UI thread and waits for it.
				base.Invoke(new ChangeStatusDelegate(this.ChangeStatus), gdBase, row, LanguageData.StGridExec);
				SqlConn = SQLCommon.OpenDataBese(true);
				string strMac = resData[1].Replace("\0", "").ToUpper();
				// The subnet goes in by ref, so CreateNetworkSettingMsg can change it.
				string strSubnet = resData[4];
				TerminalDataList clsNetSetting = null;
				SSCommon.SettingDataInit(ref clsNetSetting);
				// Only the address setting method is read into a fresh settings object for
				// building the message.
				SSCommon.IsDBDataMinimumRead(SqlConn, termNo, ref clsNetSetting, "NE_ADDRESS_SET_METHOD", false);
				byte[] cbtData = network.CreateNetworkSettingMsg(termNo, strMac, resData[3], ref strSubnet, resData[8], network.GetFarmVersion(resData[5], resData[11]), clsNetSetting);
				SSCommon.g_TerminalNumber = termNo;

				// 対象MACから設定完了の応答があるまで3回まで送る
				bool isSet = false;
				// Each attempt clears earlier replies, broadcasts the message and polls until a
				// match or the receive timeout; a failed send ends all attempts.
				for (int intRetry = 0; intRetry < 3 && !isSet; intRetry++)
				{
					MainDataList.TerminalSearchRecieve.Clear();
					SSCommon.g_TerminalCount = 0;
					if (!network.IsSendUDPBroadcastSearch(cbtData))
					{
						break;
					}
					network.ReceiveUDPBroadcastSearch(MainDataList.SupportData.iBroadCastWaitTime);
					do
					{
						Thread.Sleep(1);
						// A reply counts when its MAC field equals the target and its code is
						// 0102, or 0116 with field 2 equal to 00.
						isSet = Enumerable.Range(0, MainDataList.TerminalSearchRecieve.Count).Any(i => MainDataList.TerminalSearchRecieve.TryGetValue(i, out string[] x) && strMac.Equals(x[1].ToUpper()) && (x[0] == "0102" || x[0] == "0116" && x[2] == "00"));
					} while (!isSet && !NetworkCommon.m_TimeOut);
					// The receiver is closed after every attempt, matched or timed out.
					network.CloseUDPBroadcastSearch();
				}
				if (isSet)
				{
					// The new MAC is stored in the settings file and the association list before
					// the upload.
					SSCommon.WriteSettingFileMac(SqlConn, termNo, strMac);
					SSCommon.WriteAssociationList(termNo, strMac, "1");
					// 機器が新しいネットワーク設定で立ち上がるのを待ってから設定ファイルを送る
					Thread.Sleep(SSCommon.GetWaitTime(kind));
					// Success means FileUploadOneBase returned null or an empty string.
					m_Complete = string.IsNullOrEmpty(MethodCommon.FileUploadOneBase(SqlConn, 0, termNo));
				}
			}
			catch (Exception ex)
			{
				// Exceptions are only logged; the finally block still reports failure and closes
				// the dialog.
				SSCommon.WriteLog("Exception::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
			}
			finally
			{
				SQLCommon.CloseDataBese(ref SqlConn);
				string status = m_Complete ? LanguageData.StGridFin : LanguageData.StGridFailure;
				base.Invoke(new ChangeStatusDelegate(this.ChangeStatus), gdBase, row, status);
				// Both grids show the same final status.
				base.Invoke(new ChangeStatusDelegate(this.ChangeStatus), gdTerList, terRow, status);
				// Must run last: it closes the modal dialog btnExec_Click is waiting on.
				base.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), m_Thread);
			}
		}

		private void ChangeStatus(BaseGrid grid, int row, string status)
		{
			// Status is the last column in both grids.
			int col = grid.Cols.Count - 1;
			grid.SetData(row, col, status);
			// Finished and failed get their own colours; any other text, such as executing, uses
			// the default.
			grid.GetCellRange(row, col).StyleNew.ForeColor = status == LanguageData.StGridFin ? StatusCommon.ColorFin : status == LanguageData.StGridFailure ? StatusCommon.ColorFailure : StatusCommon.ColorDefault;
		}

		//********************************************
		// 縦横スクロール位置の初期化処理
		//********************************************
		public void SetScrollPosition()
		{
			try
			{
				this.AutoScrollPosition = new Point(0, 0);
				this.lblTitle.Focus();
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
				// The error is shown and also rethrown to the caller.
				throw;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout only; fonts and texts are set afterwards by InitializeFontAndLabelText.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.lblText1 = new Label();
			this.lblTerList = new Label();
			this.gdBase = new BaseGrid();
			this.lblText2 = new Label();
			this.lblTerSearchList = new Label();
			this.gdTerList = new BaseGrid();
			this.btnReSearch = new IxButton();
			this.btnExec = new IxButton();
			((ISupportInitialize)(this.gdBase)).BeginInit();
			((ISupportInitialize)(this.gdTerList)).BeginInit();
			this.SuspendLayout();
			this.lblTitle.BorderStyle = BorderStyle.FixedSingle;
			this.lblTitle.Location = new Point(14, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(921, 45);
			this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
			this.lblText1.AutoSize = true;
			this.lblText1.Location = new Point(12, 75);
			this.lblText1.Name = "lblText1";
			this.lblTerList.BorderStyle = BorderStyle.FixedSingle;
			this.lblTerList.Location = new Point(14, 95);
			this.lblTerList.Name = "lblTerList";
			this.lblTerList.Size = new Size(912, 20);
			this.lblTerList.TextAlign = ContentAlignment.MiddleCenter;
			this.gdBase.Location = new Point(14, 114);
			this.gdBase.Name = "gdBase";
			this.gdBase.Rows.DefaultSize = 18;
			this.gdBase.Size = new Size(912, 170);
			this.lblText2.AutoSize = true;
			this.lblText2.Location = new Point(12, 295);
			this.lblText2.Name = "lblText2";
			this.lblTerSearchList.BorderStyle = BorderStyle.FixedSingle;
			this.lblTerSearchList.Location = new Point(14, 315);
			this.lblTerSearchList.Name = "lblTerSearchList";
			this.lblTerSearchList.Size = new Size(912, 20);
			this.lblTerSearchList.TextAlign = ContentAlignment.MiddleCenter;
			this.gdTerList.Location = new Point(14, 334);
			this.gdTerList.Name = "gdTerList";
			this.gdTerList.Rows.DefaultSize = 18;
			this.gdTerList.Size = new Size(912, 160);
			this.btnReSearch.Location = new Point(14, 504);
			this.btnReSearch.Name = "btnReSearch";
			this.btnReSearch.Size = new Size(222, 40);
			this.btnExec.Location = new Point(245, 504);
			this.btnExec.Name = "btnExec";
			this.btnExec.Size = new Size(222, 40);
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(950, 568);
			this.Controls.AddRange(new Control[] { lblTitle, lblText1, lblTerList, gdBase, lblText2, lblTerSearchList, gdTerList, btnReSearch, btnExec });
			this.Name = "ListFailureTerminalChange";
			((ISupportInitialize)(this.gdBase)).EndInit();
			((ISupportInitialize)(this.gdTerList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
