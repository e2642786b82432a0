/*
 * Lists the linked terminals with building, room, name and device type, and downloads setting
 * files from the checked ones on a worker thread. InitializeGrid fills rows from the database and
 * MainDataList.TerminalBaseList. It locks rows for terminals that have no association key or whose
 * IP version differs from the system transmission. The download button builds one Restore.Term per
 * checked row, starts FileDownloadThread and shows a modal dialog until the thread closes it
 * through ThreadDialogEnd. Restore progress is marshalled to the UI thread by Invoke into
 * ChangeStatus. m_Complete, set on the worker thread, picks the completion message shown once the
 * dialog returns.
 */
using C1.Win.C1FlexGrid;
using QuaviLin.Controls;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Dialogs;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SupportTool.Displays {
	// 設定ファイルのダウンロード（端末の設定を <system>\Setting に日時付きで保存する）画面
	public class ListSettingFileDownload : ChildDisplay
	{
		/// <summary>
		/// Signature of ChangeStatus, used to invoke it on the UI thread from the worker thread.
		/// </summary>
		private delegate void ChangeStatusDelegate(int row, string status);

		private Thread m_Thread;			//ダウンロード実行用スレッド
		/// <summary>
		/// Reset at the start of each run on the worker thread and read on the UI thread after the
		/// dialog closes.
		/// </summary>
		private bool m_Complete;			//すべての端末の処理に成功したか

		//************************************************************
		//	Grid定数設定
		//************************************************************
		private const int ROWS_FIEXD = 1;
		private const int COL_SELECT = 0;
		private const int COL_NUMBER = 1;
		private const int COL_TOU = 2;
		private const int COL_ROOM = 3;
		private const int COL_TERM = 4;
		private const int COL_DEVICE_TYPE = 5;
		private const int COL_STATUS = 6;
		/// <summary>
		/// Indexed by the COL_ constants; each name is also the key into
		/// MainDataList.HeaderCaptions and HeaderStyles.
		/// </summary>
		private static readonly string[] COL_NAMES = { "CONS_SELECT", "BI_NODE_NO", "XX_TOU_NO", "XX_ROOM_NO", "XX_TERM_NM", "BI_DEVICE_TYPE", "DOWNLOAD_STATUS" };

		//************************************************************
		//	コントロール定義
		//************************************************************
		private IContainer components = null;
		private Label lblTitle;
		private Label lblSelect;
		private Label lblTerList;
		private BaseGrid gdBase;
		private Label lblSelectKind;
		private BaseComboBoxNoEdit cmbDeviceType;
		private IxButton btnAllSelect;
		private IxButton btnAllRelease;
		private IxButton btnSettingFileDownload;

		public ListSettingFileDownload()
		{
			try
			{
				// InitializeComponent must run first because the next two calls use the controls
				// it creates.
				this.InitializeComponent();
				this.InitializeFontAndLabelText();
				this.InitializeGrid();

				this.btnAllSelect.Click += (s, e) => this.AllSet(true);
				this.btnAllRelease.Click += (s, e) => this.AllSet(false);
				this.btnSettingFileDownload.Click += new EventHandler(this.btnSettingFileDownload_Click);
				this.gdBase.SelChange += new EventHandler(this.gdBase_SelChange);
				// Check-box and click handling for the select column come from BaseGrid's own
				// handlers.
				this.gdBase.CellChecked += new RowColEventHandler(this.gdBase.BaseGrid_CellChecked);
				this.gdBase.Click += new EventHandler(this.gdBase.BaseGrid_SelectClick);

				//フォームタイトル設定
				this.Text = LanguageData.TitleDownload + "] - [" + LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

				DeviceTypeSelectComboBoxUtil.SetUp(cmbDeviceType);
				this.gdBase.SetColsTextAlign();

				//ラベルセット
				SSCommon.SetControlText(this.Controls, this.Name);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		//************************************************************
		//	Grid設定
		//************************************************************
		private void InitializeGrid()
		{
			SQLiteConnection SqlConn = null;
			try
			{
				this.gdBase.Rows.Count = ROWS_FIEXD;
				this.gdBase.Cols.Count = COL_NAMES.Length;
				this.gdBase.Rows.Fixed = ROWS_FIEXD;
				this.gdBase.Cols.Fixed = 0;
				for (int i = 0; i < COL_NAMES.Length; i++)
				{
					this.gdBase.Cols[i].Name = COL_NAMES[i];
					// Header text comes from HeaderCaptions by column name, except the status
					// column, which uses a language string.
					this.gdBase.SetData(0, i, i == COL_STATUS ? LanguageData.DlgGridStatus : MainDataList.HeaderCaptions[COL_NAMES[i]].Code5);
					// 選択列以外は編集不可。端末番号列は幅0（データは参照する）
					this.gdBase.Cols[i].Width = i == COL_NUMBER ? 0 : MainDataList.HeaderStyles[COL_NAMES[i]].Width;
					if (i != COL_SELECT)
					{
						this.gdBase.Cols[i].AllowEditing = false;
						this.gdBase.Cols[i].StyleNew.BackColor = SSConst.m_TitleGridColor;
					}
				}
				this.gdBase.Cols[COL_SELECT].DataType = typeof(bool);
				this.gdBase.ScrollBars = ScrollBars.Both;
				lblTerList.BackColor = SSConst.m_TitleGridColor;

				// 連携していない端末、伝送路のIPバージョンと違う端末は選択不可
				string ipVersion = MainDataList.SystemData.Transmission == "IPv4" ? "1" : "2";
				// The connection is closed in finally even when loading throws.
				SqlConn = SQLCommon.ROpenDataBese();
				// Only terminals found in TerminalBaseList are listed, so the lookup below always
				// finds an entry.
				foreach (SystemDataList.TermTouRoom v in SystemDataList.TouRoomInfoGet(SqlConn).Where(x => MainDataList.TerminalBaseList.ContainsKey(x.Term.TERM_NO_CD)))
				{
					TerminalBaseDataList tbData = MainDataList.TerminalBaseList[v.Term.TERM_NO_CD];
					// The count before Add equals the index of the row about to be added.
					int row = this.gdBase.Rows.Count;
					this.gdBase.Rows.Add();
					if (string.IsNullOrEmpty(SSCommon.TBDataListRead(tbData, "BI_ASSOCIATION_KEY")) || SSCommon.TBDataListRead(tbData, "NE_IP_VERSION") != ipVersion)
					{
						// Blocking editing on the row keeps its check box from being set, and the
						// cell color marks it as unselectable.
						this.gdBase.Rows[row].AllowEditing = false;
						this.gdBase.GetCellRange(row, COL_SELECT).StyleNew.BackColor = SSConst.m_ColorUnSelect;
					}
					this.gdBase.SetData(row, COL_NUMBER, v.Term.TERM_NO_CD);
					this.gdBase.SetData(row, COL_TOU, v.TOU_NO_CD);
					this.gdBase.SetData(row, COL_ROOM, v.ROOM_NO_CD);
					this.gdBase.SetData(row, COL_TERM, v.Term.TERM_NM);
					this.gdBase.SetData(row, COL_DEVICE_TYPE, MainDataList.DeviceTypes[Convert.ToString(v.Term.TERM_KBN)].TypeName);
					this.gdBase.SetData(row, COL_STATUS, LanguageData.StGridNotExec);
				}
			}
			catch (Exception ex)
			{
				SSCommon.WriteLog("Exception::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
				// Rethrows after logging so the constructor's catch reports the failure.
				throw;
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
			this.lblTerList.Font = new Font(SSCommon.g_DefaultFont, 11.25F, FontStyle.Bold);
			foreach (Control c in new Control[] { lblSelect, lblSelectKind, cmbDeviceType, btnAllSelect, btnAllRelease, btnSettingFileDownload })
			{
				c.Font = new Font(SSCommon.g_DefaultFont, 9F);
			}
			this.gdBase.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9F);

			this.lblTitle.Text = LanguageData.DownLoadLblDisplayTitle;
			this.lblSelect.Text = LanguageData.DownLoadLblText_1;
			this.lblTerList.Text = LanguageData.DlgCommonLblTermList;
			this.lblSelectKind.Text = LanguageData.DownLoadLblText_2;
			this.btnAllSelect.Text = LanguageData.DlgCommonBtnBulkSelect;
			this.btnAllRelease.Text = LanguageData.DlgCommonBtnBulkRelease;
			this.btnSettingFileDownload.Text = LanguageData.DownLoadLblSettingBtn;
		}

		//********************************************
		//	セル選択変更によるイベント処理
		//********************************************
		private void gdBase_SelChange(object sender, EventArgs e)
		{
			try
			{
				// The header and frozen rows give an empty terminal number.
				SSCommon.g_TerminalNumber = this.gdBase.Row >= this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen ? SSCommon.TryParseString(this.gdBase.GetData(this.gdBase.Row, COL_NUMBER)) : string.Empty;
				((Parent)this.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		//********************************************
		//	一括選択・一括解除
		//********************************************
		private void AllSet(bool isSet)
		{
			try
			{
				// The selected device type is passed with the select, number and device-type
				// column indexes.
				SSCommon.btnAllSetAsso(this.gdBase, SSCommon.TryParseString(cmbDeviceType.SelectedItem), isSet, COL_SELECT, COL_NUMBER, COL_DEVICE_TYPE);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		//********************************************
		//	設定ﾌｧｲﾙﾀﾞｳﾝﾛｰﾄﾞ
		//********************************************
		private void btnSettingFileDownload_Click(object sender, EventArgs e)
		{
			try
			{
				// Returns if nothing is selected or the user declines the confirmation.
				if (!SSCommon.chkGridSelect(this.gdBase, COL_SELECT, MessageCommon.MsgWarDownloadNotSelect, MessageCommon.MsgConfDownload))
				{
					return;
				}

				List<Restore.Term> terms = new List<Restore.Term>();
				// The source address key follows the system transmission, matching the IP-version
				// filter used when building the grid.
				string ipKey = MainDataList.SystemData.Transmission == "IPv4" ? "NE_IPV4_SRC_ADDR" : "NE_IPV6_SRC_ADDR";
				for (int i = this.gdBase.Rows.Fixed; i < this.gdBase.Rows.Count; i++)
				{
					// Every row, checked or not, is reset to "not executed" so status from a
					// previous run is cleared.
					this.gdBase.SetData(i, COL_STATUS, LanguageData.StGridNotExec);
					if (this.gdBase.GetCellCheck(i, COL_SELECT) != CheckEnum.Checked)
					{
						continue;
					}
					string strNo = SSCommon.TryParseString(this.gdBase.GetData(i, COL_NUMBER));
					TerminalBaseDataList tbData = MainDataList.TerminalBaseList[strNo];
					// Only the communication ID and password are used; the other two outputs are
					// discarded.
					tbData.GetCommunicationIdPassword(out string id, out string password, out _, out _);
					// The grid row index travels with each term so progress can update the right
					// row.
					terms.Add(new Restore.Term(i, strNo, SSCommon.TBDataListRead(tbData, ipKey), id, password, SSCommon.TryParseString(this.gdBase.GetData(i, COL_DEVICE_TYPE)), string.Empty));
				}

				Restore restore = new Restore(terms, MainDataList.SystemData.Transmission);
				// Runs on the thread that raises it; Restoring maps to the finished text,
				// Downloading to the executing text, and any other status to failure.
				restore.OnProgress += (_, term) =>
				{
					string status = term.Status == Restore.Term.EStatus.Restoring ? LanguageData.StGridFin
						: term.Status == Restore.Term.EStatus.Downloading ? LanguageData.StGridExec : LanguageData.StGridFailure;
					base.Invoke(new ChangeStatusDelegate(this.ChangeStatus), term.RowIndex, status);
				};

				// The dialog is assigned before the thread starts, and ShowDialog blocks this
				// handler until the thread ends it.
				SSCommon.g_MsgForm = SSCommon.CreateShowDialog(MessageCommon.MsgTransSettingFileDownload, MessageCommon.MsgTrans);
				m_Thread = new Thread(() => this.FileDownloadThread(restore));
				m_Thread.Start();
				SSCommon.g_MsgForm.ShowDialog();

				// Read only after the dialog has closed, that is, after the thread has set
				// m_Complete.
				SSCommon.MessageComplete(m_Complete ? MessageCommon.MsgCompDownload : MessageCommon.MsgCompErrDownload);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		//================================================
		//	ﾌｧｲﾙﾀﾞｳﾝﾛｰﾄﾞ実行処理(ｽﾚｯﾄﾞ)
		//================================================
		private void FileDownloadThread(Restore restore)
		{
			// Reset first so a run that throws reports failure.
			m_Complete = false;
			try
			{
				// 実行中のスレッドがあれば終了を待つ
				if (SSCommon.ThreadStatus == SSCommon.THREAD_STATUS.RUN)
				{
					// The global ThreadStatus acts as a handshake: ask any running thread to
					// close, poll every 100 ms until it reports STOP, then claim RUN.
					SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.CLOSE_REQUEST;
				}
				while (SSCommon.ThreadStatus != SSCommon.THREAD_STATUS.STOP)
				{
					Thread.Sleep(100);
				}
				SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.RUN;

				// Runs with no cancellation.
				restore.Download(CancellationToken.None);
				// True only when every term reached Restoring.
				m_Complete = restore.TermList.All(x => x.Status == Restore.Term.EStatus.Restoring);
			}
			catch (Exception ex)
			{
				// Exceptions are only logged; m_Complete stays false, so the error completion
				// message appears.
				SSCommon.WriteLog("Exception::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
			}
			finally
			{
				// Runs even on failure, so the thread status is released and the modal dialog is
				// closed through the UI thread.
				SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.STOP;
				base.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), m_Thread);
			}
		}

		//========================================
		//	ステータスの変更
		//========================================
		private void ChangeStatus(int row, string status)
		{
			this.gdBase.SetData(row, COL_STATUS, status);
			CellRange dCell = this.gdBase.GetCellRange(row, COL_STATUS);
			// Text color is chosen by comparing the status text: finished, failure, or default for
			// anything else.
			dCell.StyleNew.ForeColor = status == LanguageData.StGridFin ? StatusCommon.ColorFin : status == LanguageData.StGridFailure ? StatusCommon.ColorFailure : StatusCommon.ColorDefault;
			// Selecting the status cell with show set to true brings the row being processed into
			// view.
			this.gdBase.Select(dCell, true);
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
				// Shows the error and then rethrows it to the caller.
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
		/// Lays out the controls; the grid allows filtering and is owner-drawn.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.lblSelect = new Label();
			this.lblTerList = new Label();
			this.gdBase = new BaseGrid();
			this.lblSelectKind = new Label();
			this.cmbDeviceType = new BaseComboBoxNoEdit();
			this.btnAllSelect = new IxButton();
			this.btnAllRelease = new IxButton();
			this.btnSettingFileDownload = new IxButton();
			((ISupportInitialize)(this.gdBase)).BeginInit();
			this.SuspendLayout();
			this.lblTitle.BorderStyle = BorderStyle.FixedSingle;
			this.lblTitle.Location = new Point(14, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(921, 45);
			this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
			this.lblSelect.AutoSize = true;
			this.lblSelect.Location = new Point(12, 85);
			this.lblSelect.Name = "lblSelect";
			this.lblTerList.BorderStyle = BorderStyle.FixedSingle;
			this.lblTerList.Location = new Point(14, 108);
			this.lblTerList.Name = "lblTerList";
			this.lblTerList.Size = new Size(912, 20);
			this.lblTerList.TextAlign = ContentAlignment.MiddleCenter;
			this.gdBase.AllowDragging = AllowDraggingEnum.None;
			this.gdBase.AllowFiltering = true;
			this.gdBase.DrawMode = DrawModeEnum.OwnerDraw;
			this.gdBase.KeyActionTab = KeyActionEnum.MoveAcross;
			this.gdBase.Location = new Point(14, 127);
			this.gdBase.Name = "gdBase";
			this.gdBase.Rows.DefaultSize = 18;
			this.gdBase.Size = new Size(912, 286);
			this.gdBase.TabIndex = 4;
			this.lblSelectKind.AutoSize = true;
			this.lblSelectKind.Location = new Point(12, 422);
			this.lblSelectKind.Name = "lblSelectKind";
			this.cmbDeviceType.DrawMode = DrawMode.OwnerDrawFixed;
			this.cmbDeviceType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbDeviceType.Location = new Point(14, 440);
			this.cmbDeviceType.Name = "cmbDeviceType";
			this.cmbDeviceType.Size = new Size(216, 26);
			this.btnAllSelect.Location = new Point(233, 438);
			this.btnAllSelect.Name = "btnAllSelect";
			this.btnAllSelect.Size = new Size(162, 25);
			this.btnAllRelease.Location = new Point(397, 438);
			this.btnAllRelease.Name = "btnAllRelease";
			this.btnAllRelease.Size = new Size(165, 25);
			this.btnSettingFileDownload.Location = new Point(14, 501);
			this.btnSettingFileDownload.Name = "btnSettingFileDownload";
			this.btnSettingFileDownload.Size = new Size(222, 40);
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(950, 568);
			this.Controls.AddRange(new Control[] { lblTitle, lblSelect, lblTerList, gdBase, lblSelectKind, cmbDeviceType, btnAllSelect, btnAllRelease, btnSettingFileDownload });
			this.Name = "ListSettingFileDownload";
			((ISupportInitialize)(this.gdBase)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
