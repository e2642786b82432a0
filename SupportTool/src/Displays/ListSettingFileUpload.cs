/*
 * Lists the stations found in both the local database and the loaded terminal data in a checkbox
 * grid, and uploads setting, sound or reception-image files to the checked stations; the schedule
 * button instead opens a separate dialog with the checked station numbers. While the grid is
 * built, rows with no association key or with an IP version other than the system's are locked.
 * Each upload button opens the database and calls FileUploadBase with a kind, 0, 1 or 2.
 * FileUploadBase runs chkInputAndConsistency, resets every status cell, starts FileUploadThread on
 * a new thread and shows a modal dialog until that thread ends. The thread waits for the shared
 * ThreadStatus to reach STOP, claims RUN, widens the thread pool and queues one FileUploadOne per
 * eligible station, throttled by the static list of station numbers in flight. Workers report each
 * row through Invoke to ChangeStatus and clear m_Complete on failure, which FileUploadBase reads
 * to choose the final message.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using Microsoft.VisualBasic.PowerPacks;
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
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

namespace SupportTool.Displays {
	/// <summary>
	/// Data rows start at Rows.Fixed and follow DispTermList order. The COL_ constants are the
	/// column indices that InitializeGrid assigns names to; most later code finds columns by those
	/// names.
	/// </summary>
	public class ListSettingFileUpload : ChildDisplay
	{
		/// <summary>
		/// Snapshot of one station's display values, in grid row order.
		/// </summary>
		private class ListItem
		{
			public string TOU_NO_CD { get; }
			public string ROOM_NO_CD { get; }
			public string DISP_TERM_NM { get; }
			/// <summary>
			/// Kept as an int; InitializeGrid converts it to a string to use as the key into
			/// MainDataList.DeviceTypes.
			/// </summary>
			public int DEVICE_TYPE_KB { get; }
			public string TERM_NO_CD { get; }

			/// <summary>
			/// Three fields are read through Term, so a TermTouRoom whose Term is null throws
			/// NullReferenceException here, which InitializeGrid logs and rethrows.
			/// </summary>
			public ListItem(SystemDataList.TermTouRoom termTouRoom)
			{
				TOU_NO_CD = termTouRoom.TOU_NO_CD;
				ROOM_NO_CD = termTouRoom.ROOM_NO_CD;
				DISP_TERM_NM = termTouRoom.Term.TERM_NM;
				DEVICE_TYPE_KB = termTouRoom.Term.TERM_KBN;
				TERM_NO_CD = termTouRoom.Term.TERM_NO_CD;
			}
		}

		/// <summary>
		/// Argument for one pool worker: grid row, upload kind, station number and the shared
		/// connection.
		/// </summary>
		private class UploadInfo
		{
			/// <summary>
			/// FileUploadThread passes every worker of one run the same connection, the one
			/// FileUploadBase opened.
			/// </summary>
			public SQLiteConnection m_SqlConn;
			/// <summary>
			/// Grid row that the worker updates through ChangeStatus, on entry, on success and on
			/// failure.
			/// </summary>
			public int m_iRow;
			/// <summary>
			/// Upload kind chosen by the button handlers; FileUploadThread copies it unchanged into
			/// every UploadInfo it builds.
			/// </summary>
			public short m_skind;
			public string m_strNo;

			public UploadInfo(SQLiteConnection SqlConn , int iRow , short skind , string strNo)
			{
				m_SqlConn = SqlConn;
				m_iRow = iRow;
				m_skind = skind;
				m_strNo = strNo;
			}
		}

		/// <summary>
		/// Workers reach the grid only through Invoke with this delegate.
		/// </summary>
		private delegate void ChangeStatusDelegate(int row, string status);

		/// <summary>
		/// Workers write it from pool threads, and FileUploadBase reads it on the UI thread once
		/// the modal dialog has closed.
		/// </summary>
		private string _decryptFailedMessage = string.Empty;

		/// <summary>
		/// Holds the kind of the last failing check only. In chkInputAndConsistency it decides
		/// which station list, if any, is appended to the warning.
		/// </summary>
		private enum EConsistencyErrorType {
			none,
			address,
			sip,
			idPassword,
			nwCamera,
			sif
		}

		/// <summary>
		/// Order matters: member values are field positions in a split FU_SIF_COMMUNICATION_SET
		/// entry, so IPV4 is 2 and IPV6 is 3.
		/// </summary>
		private enum ESifCommIndex
		{
			NO,
			PROGRAM_KIND,
			IPV4,
			IPV6,
			PORT,
			SSL,
			CONNECT
		}

		/// <summary>
		/// Language keys passed to LanguageData.Get. The address-count text has its [ReplaceString]
		/// placeholder replaced with 9999.
		/// </summary>
		private const string MSG_ERR_UPLOAD_ADDRESS_CNT_OVER = "MSG_ERR_UPLOAD_ADDRESS_CNT_OVER";
		private const string MSG_ERR_UPLOAD_IPPHONE_CNT_OVER = "MSG_ERR_UPLOAD_IPPHONE_CNT_OVER";
		/// <summary>
		/// Unlike the other keys, the two IP-version messages get no station list appended.
		/// </summary>
		private const string MSG_ERR_UPLOAD_IPVERSION_DIFF_NWCAMERA = "MSG_ERR_UPLOAD_IPVERSION_DIFF_NWCAMERA";
		private const string MSG_ERR_UPLOAD_IPVERSION_DIFF_SIF = "MSG_ERR_UPLOAD_IPVERSION_DIFF_SIF";

		/// <summary>
		/// Shared by all instances: numbers of stations whose upload is in flight. Its count drives
		/// the throttle and the final wait.
		/// </summary>
		private static List<string> m_ThreadCntList = new List<string>();
		/// <summary>
		/// The eThreadCntList getter holds this lock only while it returns the reference, so later
		/// calls made on that reference are not covered by it; the add and remove blocks in the two
		/// thread methods take the lock explicitly.
		/// </summary>
		private static object m_lockThreadCntObject = new object();

		/// <summary>
		/// Filled through ref by FileUploadBase, then handed to ThreadDialogEnd when the upload
		/// thread finishes.
		/// </summary>
		private Thread m_Thread;			//アップロード実行１用スレッド
		private Form m_Form;				//ﾌｧｲﾙｱｯﾌﾟﾛｰﾄﾞ実行中表示用ﾌｫｰﾑ

		//すべての端末の処理に成功したかを示すフラグ
		private bool m_Complete;

		//************************************************************
		//	Grid定数設定
		//************************************************************
		private const int ROWS_COUNT = 1;
		/// <summary>
		/// Nine columns, matching COL_SELECT through COL_STATUS at indices 0 to 8.
		/// </summary>
		private const int COLS_COUNT = 9;
		private const int ROWS_FIEXD = 1;
		/// <summary>
		/// With no fixed columns, the select column scrolls with the other data.
		/// </summary>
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

		//************************************************************
		//	コントロール定義
		//************************************************************
		private IContainer components = null;
		private RectangleShape rctTitle;
		private ShapeContainer shcTitle;
		private Label lblTitle;
		private Label lblSelect;
		private IxButton btnSettingFileUpload;
		private Label lblTerList;
		private BaseComboBoxNoEdit cmbDeviceType;
		private Label lblSelectKind;
		private IxButton btnAllSelect;
		private IxButton btnAllRelease;
		private BaseGrid gdBase;
		private IxButton btnReceiptImageFileUpload;
		private IxButton btnSoundFileUpload;
		private IxButton btnScheduleFileUpload;

		/// <summary>
		/// Replaced with a fresh list each time InitializeGrid runs; ListItem is a snapshot, so
		/// later changes to the source data do not reach the grid.
		/// </summary>
		private List<ListItem> DispTermList { get; set; } = new List<ListItem>();
		private Label lblSelectFile;

		/// <summary>
		/// Static, so every instance of this display shares the same in-flight list.
		/// </summary>
		private static List<String> eThreadCntList
		{
			get
			{
				lock (m_lockThreadCntObject)
				{
					return ListSettingFileUpload.m_ThreadCntList;
				}
			}
		}

		/// <summary>
		/// InitializeGrid must run after InitializeComponent, which creates gdBase. An exception
		/// rethrown from InitializeGrid lands in this catch and is shown, and the event wiring
		/// below it is then skipped.
		/// </summary>
		public ListSettingFileUpload()
		{
			try
			{
				//初期化
				this.InitializeComponent();
				this.InitializeFontAndLabelText();
				this.InitializeGrid();

				SSCommon.g_CheckClick = false;

				this.gdBase.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9f);

				//===============
				//イベント設定
				//===============
				this.btnAllSelect.Click += new System.EventHandler(this.btnAllSelect_Click);
				this.btnAllRelease.Click += new System.EventHandler(this.btnAllRelease_Click);
				this.gdBase.CellChanged += new RowColEventHandler(this.m_Grid_CellChanged);
				this.gdBase.SelChange += new System.EventHandler(this.gdBase_SelChange);
				this.btnSettingFileUpload.Click += new EventHandler(this.btnSettingFileUpload_Click);
				this.btnSoundFileUpload.Click += new EventHandler(this.btnSoundFileUpload_Click);
				this.btnReceiptImageFileUpload.Click += new EventHandler(this.btnReceiptImageFileUpload_Click);
				this.btnScheduleFileUpload.Click += new EventHandler(this.btnScheduleFileUpload_Click);

				// The grid's own check and click handlers are wired here, next to this display's
				// handlers.
				this.gdBase.CellChecked += new RowColEventHandler(this.gdBase.BaseGrid_CellChecked);
				this.gdBase.Click += new EventHandler(this.gdBase.BaseGrid_SelectClick);

				//フォームタイトル設定
				this.Text = LanguageData.TitleUpload + "] - [" + LanguageData.SysLblSysName + MainDataList.SystemData.SystemName ;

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
			// Read-only connection for the station query; the finally closes it even when
			// InitializeGrid rethrows.
			SQLiteConnection	SqlConn = null;

			try
			{
				//Row，Col数設定
				this.gdBase.Rows.Count = ROWS_COUNT;
				this.gdBase.Cols.Count = COLS_COUNT;
				// These override the designer's two fixed rows: one header row, data rows from row
				// 1.
				this.gdBase.Rows.Fixed = ROWS_FIEXD;
				this.gdBase.Cols.Fixed = COLS_FIEXD;

				//ヘッダ初期設定
				this.gdBase.SetData(0 , COL_SELECT		, MainDataList.HeaderCaptions["CONS_SELECT"].Code5);
				this.gdBase.SetData(0 , COL_NUMBER		, MainDataList.HeaderCaptions["BI_NODE_NO"].Code5);
				this.gdBase.SetData(0 , COL_NAME		, MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5);
				this.gdBase.SetData(0 , COL_LOCATION	, MainDataList.HeaderCaptions["BI_LOCATION"].Code5);
				this.gdBase.SetData(0 , COL_TOU			, MainDataList.HeaderCaptions["XX_TOU_NO"].Code5);
				this.gdBase.SetData(0 , COL_ROOM		, MainDataList.HeaderCaptions["XX_ROOM_NO"].Code5);
				this.gdBase.SetData(0 , COL_TERM		, MainDataList.HeaderCaptions["XX_TERM_NM"].Code5);
				this.gdBase.SetData(0 , COL_DEVICE_TYPE	, MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5);
				this.gdBase.SetData(0 , COL_STATUS		, LanguageData.DlgGridStatus);

				this.gdBase.Cols[COL_SELECT].Name				= "CONS_SELECT";
				this.gdBase.Cols[COL_NUMBER].Name				= "BI_NODE_NO";
				this.gdBase.Cols[COL_NAME].Name					= "BI_DEVICE_NAME";
				this.gdBase.Cols[COL_LOCATION].Name				= "BI_LOCATION";
				this.gdBase.Cols[COL_TOU].Name					= "XX_TOU_NO";
				this.gdBase.Cols[COL_ROOM].Name					= "XX_ROOM_NO";
				this.gdBase.Cols[COL_TERM].Name					= "XX_TERM_NM";
				this.gdBase.Cols[COL_DEVICE_TYPE].Name			= "BI_DEVICE_TYPE";
				this.gdBase.Cols[COL_STATUS].Name				= "UPLOAD_STATUS";

				//幅設定
				this.gdBase.Cols[COL_SELECT].DataType			= typeof( bool );
				this.gdBase.Cols[COL_SELECT].Width				= MainDataList.HeaderStyles["CONS_SELECT"].Width;
				// Zero width hides these columns, but their data is still read; BI_NODE_NO is the
				// key for every terminal lookup.
				this.gdBase.Cols[COL_NUMBER].Width				= 0;
				this.gdBase.Cols[COL_NAME].Width				= 0;
				this.gdBase.Cols[COL_LOCATION].Width			= 0;
				this.gdBase.Cols[COL_TOU].Width					= MainDataList.HeaderStyles["XX_TOU_NO"].Width;
				this.gdBase.Cols[COL_ROOM].Width				= MainDataList.HeaderStyles["XX_ROOM_NO"].Width;
				this.gdBase.Cols[COL_TERM].Width				= MainDataList.HeaderStyles["XX_TERM_NM"].Width;
				this.gdBase.Cols[COL_DEVICE_TYPE].Width			= MainDataList.HeaderStyles["BI_DEVICE_TYPE"].Width;
				this.gdBase.Cols[COL_STATUS].Width				= MainDataList.HeaderStyles["UPLOAD_STATUS"].Width;

				//スクロールバー
				this.gdBase.ScrollBars = ScrollBars.Both;

				lblTerList.BackColor = SSConst.m_TitleGridColor;

				// Only the select column stays editable.
				for (int i = 0; i < this.gdBase.Cols.Count; i++)
				{
					if( !this.gdBase.Cols[i].Name.Equals( "CONS_SELECT" ) )
					{
						this.gdBase.Cols[i].AllowEditing = false;
						this.gdBase.Cols[i].StyleNew.BackColor = SSConst.m_TitleGridColor;
					}
				}

				//===========
				//行設定
				//===========

				TerminalBaseDataList terminalBaseDataList = null;
				// Reset again to Rows.Fixed before the fill loop, so the loop starts writing at
				// the first data row.
				int rows = this.gdBase.Rows.Fixed;

				// Snapshot of terminal numbers. The filter below calls Contains on this array once
				// for each TermTouRoom.
				string[] termNos = MainDataList.TerminalBaseList.Keys.ToArray();
				SqlConn = SQLCommon.ROpenDataBese();
				// Only terminals present in TerminalBaseList are listed, so the indexer below
				// always finds the key.
				IEnumerable<SystemDataList.TermTouRoom> termList = SystemDataList.TouRoomInfoGet(SqlConn).Where(x => termNos.Contains(x.Term.TERM_NO_CD));
				DispTermList = new List<ListItem>();
				foreach (SystemDataList.TermTouRoom v in termList)
				{
					DispTermList.Add(new ListItem(v));
				}
				// Data rows follow the fixed row in DispTermList order. The loop below walks both
				// in step from Rows.Fixed.
				this.gdBase.Rows.Add( DispTermList.Count );
				// Reused as the per-row lookup in the loop below.
				terminalBaseDataList = null;

				rows = this.gdBase.Rows.Fixed;
				string ipVersionStr = string.Empty;
				string sifIpVersion	= string.Empty;

				// "IPv4" maps to "1", any other transmission to "2". Rows whose NE_IP_VERSION
				// differs are locked.
				if( MainDataList.SystemData.Transmission == "IPv4" )
				{
					ipVersionStr = "1";
				}
				else
				{
					ipVersionStr = "2";
				}
				foreach (ListItem v in DispTermList)
				{
					terminalBaseDataList = MainDataList.TerminalBaseList[v.TERM_NO_CD];
					SSCommon.TBDataListRead( terminalBaseDataList , "BI_DEVICE_TYPE" );

					//マスタ端末連携がチェックされていない端末は選択不可にする
					string keyVal = SSCommon.TBDataListRead( terminalBaseDataList , "BI_ASSOCIATION_KEY" );

					// Covers only the select cell of this row, so only that cell turns grey on
					// locked rows.
					CellRange rgData = this.gdBase.GetCellRange(rows, this.gdBase.Cols["CONS_SELECT"].Index);

					// Rows with no association key cannot be checked, so they are never uploaded
					// from here.
					if( string.IsNullOrEmpty( keyVal ) )
					{
						//行編集不可
						this.gdBase.Rows[rows].AllowEditing = false;
						rgData.StyleNew.BackColor = SSConst.m_ColorUnSelect;
					}

					//No
					this.gdBase.SetData( rows, "BI_NODE_NO"		, v.TERM_NO_CD );
					this.gdBase.SetData( rows, "BI_DEVICE_NAME"	, terminalBaseDataList.TerminalData[ "BI_DEVICE_NAME" ] );	//機器名称
					this.gdBase.SetData( rows, "BI_LOCATION"	, SSCommon.TBDataListRead( terminalBaseDataList , "BI_LOCATION" ) );

					this.gdBase.SetData( rows, "XX_TOU_NO"		, v.TOU_NO_CD );
					this.gdBase.SetData( rows, "XX_ROOM_NO"		, v.ROOM_NO_CD );
					this.gdBase.SetData( rows, "XX_TERM_NM"		, v.DISP_TERM_NM );

					// The device type code is turned into a string key; a code missing from
					// DeviceTypes throws, and InitializeGrid rethrows.
					this.gdBase.SetData( rows, "BI_DEVICE_TYPE"	, MainDataList.DeviceTypes[Convert.ToString(v.DEVICE_TYPE_KB)].TypeName );
					this.gdBase.SetData( rows, "UPLOAD_STATUS"	, LanguageData.StGridNotExec);

					// Any value other than ipVersionStr locks the row, an empty value included.
					// For example, on an IPv4 system ipVersionStr is "1", so a station reading "2"
					// cannot be checked.
					sifIpVersion = SSCommon.TBDataListRead( terminalBaseDataList , "NE_IP_VERSION" );
					if( sifIpVersion != ipVersionStr )
					{
						//行編集不可
						this.gdBase.Rows[rows].AllowEditing = false;
						rgData.StyleNew.BackColor = SSConst.m_ColorUnSelect;
					}

					rows++;
				}
			}
			catch (Exception ex)
			{
				// Rethrown after logging, so the constructor's catch shows the error.
				SSCommon.WriteLog("Exception::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
				throw;
			}
			finally
			{
				// Runs on success and on failure alike.
				SQLCommon.CloseDataBese(ref SqlConn);
			}
		}
		
		//************************************************************
		//	コントロールフォント設定
		//************************************************************
		private void InitializeFontAndLabelText()
		{
			try
			{
				//フォント設定
				this.lblTitle.Font					= new System.Drawing.Font( SSCommon.g_DefaultFont, 14.25F, System.Drawing.FontStyle.Bold);
				this.lblSelect.Font					= new System.Drawing.Font( SSCommon.g_DefaultFont, 9F);
				this.lblTerList.Font				= new System.Drawing.Font( SSCommon.g_DefaultFont, 11.25F, System.Drawing.FontStyle.Bold);
				this.lblSelectKind.Font				= new System.Drawing.Font( SSCommon.g_DefaultFont, 9F);
				this.lblSelectFile.Font				= new System.Drawing.Font( SSCommon.g_DefaultFont, 9F);
				this.cmbDeviceType.Font				= new System.Drawing.Font( SSCommon.g_DefaultFont, 9F);
				this.btnAllSelect.Font				= new System.Drawing.Font( SSCommon.g_DefaultFont, 9F);
				this.btnAllRelease.Font				= new System.Drawing.Font( SSCommon.g_DefaultFont, 9F);
				this.btnSettingFileUpload.Font		= new System.Drawing.Font( SSCommon.g_DefaultFont, 9F);
				this.btnSoundFileUpload.Font		= new System.Drawing.Font( SSCommon.g_DefaultFont, 9F);
				this.btnReceiptImageFileUpload.Font	= new System.Drawing.Font( SSCommon.g_DefaultFont, 9F);
				this.btnScheduleFileUpload.Font		= new System.Drawing.Font( SSCommon.g_DefaultFont, 9F);

				//テキスト設定
				this.lblTitle.Text					= LanguageData.UpLoadLblDisplayTitle;
				this.lblSelect.Text					= LanguageData.UpLoadLblText_1;
				this.lblTerList.Text				= LanguageData.DlgCommonLblTermList;
				this.lblSelectKind.Text				= LanguageData.DownLoadLblText_2;
				this.lblSelectFile.Text				= LanguageData.UpLoadLblSelectFile;
				this.btnAllSelect.Text				= LanguageData.DlgCommonBtnBulkSelect;
				this.btnAllRelease.Text				= LanguageData.DlgCommonBtnBulkRelease;
				this.btnSettingFileUpload.Text		= LanguageData.UpLoadLblSettingBtn;
				this.btnSoundFileUpload.Text		= LanguageData.UpLoadSoundBtn;
				this.btnReceiptImageFileUpload.Text	= LanguageData.UpLoadImageBtn;
				this.btnScheduleFileUpload.Text		= LanguageData.UpLoadSchduleBtn;
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		//********************************************
		//	ステータス変更によるイベント処理
		//********************************************
		private void m_Grid_CellChanged(object sender, RowColEventArgs e)
		{
			try
			{
				string text = string.Empty;

				// The switch compares column names, so only cells in UPLOAD_STATUS get recoloured.
				string col = this.gdBase.Cols[e.Col].Name;

				switch (col)
				{
					case "UPLOAD_STATUS" :
						// Status text written with SetData, from the reset loop or from
						// ChangeStatus, arrives here. Finished and failure get their own colours;
						// any other text, such as running or impossible, gets the default colour.
						text = SSCommon.TryParseString(this.gdBase.GetData( e.Row, "UPLOAD_STATUS") );
						if (text.Equals(LanguageData.StGridFin) == true)
						{
							//範囲取得
							CellRange dCell = this.gdBase.GetCellRange( e.Row , e.Col );
							//文字色変更
							dCell.StyleNew.ForeColor = StatusCommon.ColorFin;
						}
						else if (text.Equals(LanguageData.StGridFailure) == true)
						{
							//範囲取得
							CellRange dCell = this.gdBase.GetCellRange( e.Row , e.Col );
							//文字色変更
							dCell.StyleNew.ForeColor = StatusCommon.ColorFailure;
						}
						else
						{
							//範囲取得
							CellRange dCell = this.gdBase.GetCellRange( e.Row , e.Col );
							//文字色変更
							dCell.StyleNew.ForeColor = StatusCommon.ColorDefault;
						}
						break;
				}
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		//********************************************
		//	セル選択変更によるイベント処理
		//********************************************
		private void gdBase_SelChange(object sender, EventArgs e)
		{
			try
			{
				// Rows below the header and frozen rows set the current terminal; otherwise it is
				// cleared.
				if( this.gdBase.Row >= this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen )
				{
					//選択行の接続情報に端末Noをセット
					SSCommon.g_TerminalNumber = SSCommon.TryParseString(this.gdBase.GetData( this.gdBase.Row , "BI_NODE_NO"));
				}
				else
				{
					SSCommon.g_TerminalNumber = string.Empty;
				}
				((Parent)this.ParentForm).SetDeviceTypeLabel( SSCommon.g_TerminalNumber );
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		//********************************************
		//	一括選択ﾎﾞﾀﾝのイベント処理
		//********************************************
		private void btnAllSelect_Click(object sender, EventArgs e)
		{
			try
			{
				//機種選択ｺﾝﾎﾞに選択された機種 
				string selDeviceTypeName = SSCommon.TryParseString(cmbDeviceType.SelectedItem);

				//一括動作指定
				bool isSet = true;

				// Column indices are looked up by name when the button is clicked rather than
				// taken from the COL_ constants. isSet true sets the check on the matching rows.
				SSCommon.btnAllSetAsso(this.gdBase,
					selDeviceTypeName,
					isSet,
					this.gdBase.Cols["CONS_SELECT"].Index,
					this.gdBase.Cols["BI_NODE_NO"].Index,
					this.gdBase.Cols["BI_DEVICE_TYPE"].Index);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		//********************************************
		//	一括解除ﾎﾞﾀﾝのイベント処理
		//********************************************
		private void btnAllRelease_Click(object sender, EventArgs e)
		{
			try
			{
				//機種選択ｺﾝﾎﾞに選択された機種 
				string selDeviceTypeName = SSCommon.TryParseString(cmbDeviceType.SelectedItem);

				//一括動作指定
				bool isSet = false;

				SSCommon.btnAllSetAsso(this.gdBase,
					selDeviceTypeName,
					isSet,
					this.gdBase.Cols["CONS_SELECT"].Index,
					this.gdBase.Cols["BI_NODE_NO"].Index,
					this.gdBase.Cols["BI_DEVICE_TYPE"].Index);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		//********************************************
		//	ｱｯﾌﾟﾛｰﾄﾞ実行処理
		//********************************************
		private bool FileUploadBase(short sUpLoadKind, SQLiteConnection SqlConn, ref Thread thThread)
		{
			// Set to true only when chkInputAndConsistency passes and the user confirms; otherwise
			// false is returned and no thread starts.
			bool bRtn = false;

			try
			{
				// Cleared per run so a decrypt message from an earlier run is not shown again.
				_decryptFailedMessage = string.Empty;

				//入力チェックとデータ整合チェック
				string strSelMsg = MessageCommon.MsgWarUploadNotSelect;

				string strExecMsg = MessageCommon.MsgConfUpload;

				// Returns false when nothing usable is checked, when a consistency check fails, or
				// when the user cancels the confirmation.
				bRtn = this.chkInputAndConsistency(SqlConn, strSelMsg, strExecMsg);
				if (bRtn == false)
				{
					return bRtn;
				}

				// Every row is reset to not-run first. ChangeStatus moves only rows that are
				// not-run or running, so leftover results from an earlier run would block new
				// ones.
				for (int i = this.gdBase.Rows.Fixed; i < this.gdBase.Rows.Count; i++)
				{
					this.gdBase.SetData( i, "UPLOAD_STATUS", LanguageData.StGridNotExec);
				}

				// Created before the thread starts and shown after Start, so the dialog object
				// already exists while the worker runs.
				SSCommon.g_MsgForm = SSCommon.CreateShowDialog(MessageCommon.MsgTransSettingFileUpload,  MessageCommon.MsgTrans);

				//データベースを開く
				SqlConn = SQLCommon.OpenDataBese(true);
				
				// The order is fixed: index 0 is the boxed short kind and index 1 is the
				// connection, as FileUploadThread unpacks them.
				object[] args = new object[]
				{
					sUpLoadKind , SqlConn
				};

				// Stored through ref into m_Thread, which the thread's finally passes to
				// ThreadDialogEnd.
				thThread = new Thread( this.FileUploadThread );

				thThread.Start(args);

				// ShowDialog keeps the UI message loop running while the thread works. The
				// workers' Invoke calls to ChangeStatus need that loop; without it they would
				// block.
				SSCommon.g_MsgForm.ShowDialog();

				// m_Complete is read only after ShowDialog returns, when the upload thread has
				// left its finally.
				if (this.m_Complete == true)
				{
					SSCommon.MessageComplete(MessageCommon.MsgCompUpload);
				}
				else
				{
					// A decrypt failure message takes precedence over the generic error-completion
					// text.
					if (string.IsNullOrEmpty(_decryptFailedMessage))
					{
						SSCommon.MessageComplete(MessageCommon.MsgCompErrUpload);
					}
					else
					{
						SSCommon.MessageError(_decryptFailedMessage);
					}
				}
			}
			catch (Exception ex)
			{
				SSCommon.WriteLog("Exception::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
				throw;
			}
			return bRtn;
		}

		//********************************************
		//	基本設定ﾌｧｲﾙｱｯﾌﾟﾛｰﾄﾞ
		//********************************************
		private void btnSettingFileUpload_Click(object sender, EventArgs e)
		{
			SQLiteConnection SqlConn = null;

			try
			{
				//TCPｺﾏﾝﾄﾞ管理情報ｸﾘｱ
				SSCommon.g_TcpMsgIdPw.Clear();

				//データベースを開く
				SqlConn = SQLCommon.OpenDataBese(true);

				//ｱｯﾌﾟﾛｰﾄﾞ実行処理
				this.FileUploadBase(0, SqlConn, ref this.m_Thread);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
			finally
			{
				//TCPｺﾏﾝﾄﾞ管理情報ｸﾘｱ
				SSCommon.g_TcpMsgIdPw.Clear();

				//データベースを閉じる
				SQLCommon.CloseDataBese(ref SqlConn);

				// Disposed and set to null, so a later click finds no stale form.
				if (m_Form != null)
				{
					m_Form.Dispose();
					m_Form = null;
				}
			}
		}

		//********************************************
		//	ｻｳﾝﾄﾞﾌｧｲﾙｱｯﾌﾟﾛｰﾄﾞ
		//********************************************
		private void btnSoundFileUpload_Click(object sender, EventArgs e)
		{
			SQLiteConnection SqlConn = null;

			try
			{
				//TCPｺﾏﾝﾄﾞ管理情報ｸﾘｱ
				SSCommon.g_TcpMsgIdPw.Clear();

				//データベースを開く
				SqlConn = SQLCommon.OpenDataBese(true);

				//ｱｯﾌﾟﾛｰﾄﾞ実行処理
				this.FileUploadBase(1, SqlConn, ref this.m_Thread);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
			finally
			{
				//TCPｺﾏﾝﾄﾞ管理情報ｸﾘｱ
				SSCommon.g_TcpMsgIdPw.Clear();

				//データベースを閉じる
				SQLCommon.CloseDataBese(ref SqlConn);

				if (m_Form != null)
				{
					m_Form.Dispose();
					m_Form = null;
				}

			}
		}

		//********************************************
		//	画像ﾌｧｲﾙｱｯﾌﾟﾛｰﾄﾞ
		//********************************************
		private void btnReceiptImageFileUpload_Click(object sender, EventArgs e)
		{
			SQLiteConnection SqlConn = null;

			try
			{
				//TCPｺﾏﾝﾄﾞ管理情報ｸﾘｱ
				SSCommon.g_TcpMsgIdPw.Clear();

				//データベースを開く
				SqlConn = SQLCommon.OpenDataBese(true);

				//ｱｯﾌﾟﾛｰﾄﾞ実行処理
				this.FileUploadBase(2, SqlConn, ref this.m_Thread);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
			finally
			{
				//TCPｺﾏﾝﾄﾞ管理情報ｸﾘｱ
				SSCommon.g_TcpMsgIdPw.Clear();

				//データベースを閉じる
				SQLCommon.CloseDataBese(ref SqlConn);

				if (m_Form != null)
				{
					m_Form.Dispose();
					m_Form = null;
				}
			}
		}

		//********************************************
		//	ｽｹｼﾞｭｰﾙﾌｧｲﾙｱｯﾌﾟﾛｰﾄﾞ
		//********************************************
		private void btnScheduleFileUpload_Click(object sender, EventArgs e)
		{
			try
			{
				// Collects checked rows only, without the consistency checks the other uploads
				// run. With nothing checked, an empty list is passed.
				List<string> termNOList = new List<string>();
				// Locked rows can still count here if their cell is checked, because this loop
				// reads only the check state.
				for (int row = this.gdBase.Rows.Fixed; row < this.gdBase.Rows.Count; row++)
				{
					if (this.gdBase.GetCellCheck(row, this.gdBase.Cols["CONS_SELECT"].Index) == CheckEnum.Checked)
					{
						termNOList.Add(SSCommon.TryParseString(this.gdBase.GetData(row, "BI_NODE_NO")));
					}
				}

				// The using block disposes the schedule dialog once ShowDialog returns.
				using ( ScheduleFileUpload goScheduleFileUpload = new ScheduleFileUpload( termNOList ) )
				{
					//ﾍﾙﾌﾟﾌｫｰﾑが立ち上がっている場合は閉じる
					if (SSCommon.frmHelp != null)
					{
						SSCommon.frmHelp.Close();
					}

					//ｽｹｼﾞｭｰﾙﾌｧｲﾙｱｯﾌﾟﾛｰﾄﾞ実行
					goScheduleFileUpload.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		//********************************************
		//	コントロールから呼び出されるメソッド
		//********************************************

		//========================================
		//	ステータスの変更
		//========================================
		void ChangeStatus( int row , string status )
		{
			try
			{
				//変更対象行が未実行時、実行中のみステータス移行
				if (SSCommon.TryParseString(this.gdBase.GetData( row , "UPLOAD_STATUS")) == LanguageData.StGridExec || SSCommon.TryParseString(this.gdBase.GetData( row , "UPLOAD_STATUS")) == LanguageData.StGridNotExec)
				{
					this.gdBase.SetData( row, "UPLOAD_STATUS", status );
					CellRange dCell = this.gdBase.GetCellRange( row , this.gdBase.Cols["UPLOAD_STATUS"].Index );
					// Selecting the updated cell brings the row being worked on into view.
					this.gdBase.Select( dCell , true );
				}
			}
			catch (Exception ex)
			{
				SSCommon.WriteLog("Exception::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
				// Because Invoke passes an exception from the delegate back to its caller, the
				// rethrow reaches the worker thread that called.
				throw;
			}
		}

		//================================================
		//	ﾌｧｲﾙｱｯﾌﾟﾛｰﾄﾞ実行処理(ｽﾚｯﾄﾞ)
		//================================================
		private void FileUploadThread(object args)
		{
			int iRow		= 0;
			try
			{
				// The argument array that FileUploadBase built.
				object[] para = (object[])args;
				// Unboxing needs the exact boxed type. FileUploadBase boxes a short into args, so
				// this cast works; boxing an int there would throw InvalidCastException.
				Int16 skind = (Int16)para[0];
				// Index 1 holds the connection opened in FileUploadBase.
				SQLiteConnection SqlConn = ( SQLiteConnection )( ( Object[] )args )[ 1 ];

				SSCommon.WriteLog( "Debug::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::START  skind=[" + skind + "]" );

				string strNo	= string.Empty;
				string strTypeCd = string.Empty;
				
				//すべての端末の処理が成功したかを判定する為の初期化処理
				m_Complete = true;

				//★ｱｯﾌﾟﾛｰﾄﾞをさらにｽﾚｯﾄﾞで並列実行するのでｼｽﾃﾑのｽﾚｯﾄﾞ数を確保するための対応
				int	iMaxWorkerThreads	= 0;
				int	iMaxIOThreads		= 0;
				int	iMinWorkerThreads	= 0;
				int	iMinIOThreads		= 0;
				// Both pairs are saved so the same values can be restored after every worker has
				// finished.
				ThreadPool.GetMaxThreads( out iMaxWorkerThreads , out iMaxIOThreads );
				ThreadPool.GetMinThreads( out iMinWorkerThreads , out iMinIOThreads );

				// Handshake on the shared status: ask any running upload to stop, then poll until
				// some thread sets STOP. Only then claim RUN for this run.
				if( SSCommon.ThreadStatus == SSCommon.THREAD_STATUS.RUN )
				{
					//すべてのｽﾚｯﾄﾞの終了を待つ
					SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.CLOSE_REQUEST;
				}
				
				//デバッグ
				SSCommon.WriteLog( "Debug::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + ":: START SSCommon.ThreadStatus=[" + SSCommon.ThreadStatus + "]" );

				while( SSCommon.ThreadStatus != SSCommon.THREAD_STATUS.STOP )
				{
					//ｽﾚｯﾄﾞが停止するのを待つ
					Thread.Sleep( 100 );
				}

				//デバッグ
				SSCommon.WriteLog( "Debug::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + ":: EMD   SSCommon.ThreadStatus=[" + SSCommon.ThreadStatus + "]" );
				
				//★ｽﾚｯﾄﾞ数を数えるﾘｽﾄを作成
				eThreadCntList.Clear();
				SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.RUN;

				// SetMaxThreads fails when asked for less than the current minimum. The minimum is
				// lowered to the setting first, so the setting times two is always at or above it.
				if( iMinWorkerThreads > MainDataList.SupportData.iSettingfileUlThreadMax )
				{
					ThreadPool.SetMinThreads( MainDataList.SupportData.iSettingfileUlThreadMax , iMaxIOThreads );
				}
				
				//最大ｽﾚｯﾄﾞ数変更
				ThreadPool.SetMaxThreads( MainDataList.SupportData.iSettingfileUlThreadMax * 2 , iMaxIOThreads );

				// Walks every data row in grid order; a worker's row index is the value of i at
				// the moment its item was queued.
				for (int i = this.gdBase.Rows.Fixed; i < this.gdBase.Rows.Count; i++)
				{
					//チェックされていない場合は対象外
					if( this.gdBase.GetCellCheck( i, this.gdBase.Cols["CONS_SELECT"].Index) != CheckEnum.Checked )
					{
						continue;
					}

					strNo = SSCommon.TryParseString(this.gdBase.GetData( i , "BI_NODE_NO" ) );
					// Throws KeyNotFoundException if the station number is missing from
					// TerminalBaseList, which sends control to the catch below.
					strTypeCd = SSCommon.TBDataListRead( MainDataList.TerminalBaseList[ strNo ] , "BI_DEVICE_TYPE" );

					//受付画像・サウンドは対象機器以外の場合アップロードしない
					string keyName = MainDataList.DeviceTypes[ strTypeCd ].KeyName;
					// skind comes from the buttons: 0 settings, 1 sound, 2 reception image. Image
					// needs receptionist mode or image-archive support; sound needs at least one
					// custom sound. Other stations are marked impossible and skipped.
					if( skind == 2 &&	// 受付画像
						!Device.CanReceptionistMode( keyName ) && !Device.ImagesArchiveAvailable( Device.DeviceTypeNameToEnum( keyName ) ) )
					{
						//対象機器以外は実行不可とする
						base.Invoke(new ChangeStatusDelegate(this.ChangeStatus), i, LanguageData.StGridImpossible);
						
						continue;
					}
					else if( skind == 1 &&	// サウンド
						Device.CustomSoundNum( keyName ) == 0 )
					{
						//対象機器以外は実行不可とする
						base.Invoke(new ChangeStatusDelegate(this.ChangeStatus), i, LanguageData.StGridImpossible);

						continue;
					}
					
					// A new UploadInfo is built for each station, so every worker gets its own row
					// and number.
					UploadInfo upInfo = new UploadInfo(SqlConn ,i , skind , strNo );

					//デバッグ
					SSCommon.WriteLog( "Debug:" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + ":: START eThreadCntList.Count=[" + eThreadCntList.Count + "]" );
					
					// Throttle: wait while more than iSettingfileUlThreadMax - 2 stations are in
					// flight. With a setting of 10, dispatch resumes at 8 in flight and adds one,
					// so at most 9 run at once.
					while( eThreadCntList.Count > MainDataList.SupportData.iSettingfileUlThreadMax - 2 )
					{
						//ｱｯﾌﾟﾛｰﾄﾞ用ｽﾚｯﾄﾞが終了するのを待つ
						Thread.Sleep( 10 );
					}

					//デバッグ
					SSCommon.WriteLog( "Debug:" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + ":: END   eThreadCntList.Count=[" + eThreadCntList.Count + "]" );

					// A station number already in flight is not added again, so the list counts
					// distinct stations rather than queued work items.
					lock( m_lockThreadCntObject )
					{
						if( !eThreadCntList.Contains( strNo ) )
						{
							//ｱｯﾌﾟﾛｰﾄﾞ用ｽﾚｯﾄﾞ数ﾘｽﾄに端末Noを追加
							eThreadCntList.Add( strNo );
						}
					}
					
					// The number is already in the list before the work item is queued. The wait
					// below therefore sees it even if the worker has not started yet.
					ThreadPool.QueueUserWorkItem( FileUploadOne , upInfo );
				}
				
				//デバッグ
				SSCommon.WriteLog( "Debug::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::END    skind=[" + skind + "]" );
				
				// Empty list means every queued worker has finished.
				while( eThreadCntList.Count > 0 )
				{
					//全ｽﾚｯﾄﾞ終了するまで待つ
					Thread.Sleep( 100 );
				}
				
				//最大ｽﾚｯﾄﾞ数をもとに戻す
				ThreadPool.SetMaxThreads( iMaxWorkerThreads , iMaxIOThreads );
				ThreadPool.SetMinThreads( iMinWorkerThreads , iMinIOThreads );
			}
			catch (Exception ex)
			{
				// This row index is reported as failed through the same Invoke path the workers
				// use.
				base.Invoke(new ChangeStatusDelegate(this.ChangeStatus), iRow, LanguageData.StGridFailure);
				SSCommon.WriteLog( "Exception::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex );
				m_Complete = false;
				// Shown from this background thread after m_Complete has been cleared; the finally
				// still runs next.
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
			finally
			{
				// STOP must be set on every exit, or the next run would poll forever in the wait
				// loop above.
				SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.STOP;
				// Runs on the UI thread on every exit, after an exception too.
				base.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), m_Thread);
			}
		}
		//アップロード実施(ｽﾚｯﾄﾞ)
		private void FileUploadOne( object upldargs )
		{
			// The cast needs the UploadInfo queued by FileUploadThread; it sits outside the try,
			// so a failed cast would skip the finally.
			UploadInfo upInfo = ( UploadInfo )upldargs;

			try
			{
				//中断ﾁｪｯｸ
				if( SSCommon.ThreadStatus == SSCommon.THREAD_STATUS.CLOSE_REQUEST )
				{
					return;
				}

				// デバッグ
				SSCommon.WriteLog( "Debug::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::START  skind=[" + upInfo.m_skind + "]" );

				string	strNo			= upInfo.m_strNo;
				Int16	nUploadKind		= upInfo.m_skind;
				SQLiteConnection SqlConn = upInfo.m_SqlConn;
				int iRow				= upInfo.m_iRow;
				
				//アップロード実施
				base.Invoke(new ChangeStatusDelegate(this.ChangeStatus), iRow, LanguageData.StGridExec);
				
				string statusMessage = string.Empty;
				// A non-empty return counts as failure, and its text becomes the row's status; an
				// empty return counts as success.
				statusMessage = MethodCommon.FileUploadOneBase( SqlConn , nUploadKind , strNo );
				if( !string.IsNullOrEmpty( statusMessage ) )
				{
					base.Invoke(new ChangeStatusDelegate(this.ChangeStatus), iRow, statusMessage);
					// Written from many pool threads, but only ever to false, so a single failure
					// marks the whole run incomplete.
					m_Complete = false;
				}
				else
				{
					base.Invoke(new ChangeStatusDelegate(this.ChangeStatus), iRow, LanguageData.StGridFin);
					//デバッグ
					SSCommon.WriteLog( "Debug::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::END    skind=[" + nUploadKind + "]" );
				}
			}
			catch (Exception ex)
			{
				// Reads the row from upInfo, because the local iRow is declared inside the try.
				base.Invoke(new ChangeStatusDelegate(this.ChangeStatus), upInfo.m_iRow, LanguageData.StGridFailure);
				m_Complete = false;
				SSCommon.WriteLog( "Exception::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex );
				// Only the first CryptographicException message is kept. FileUploadBase shows it
				// in place of the generic error-completion message.
				if (ex is System.Security.Cryptography.CryptographicException && string.IsNullOrEmpty(_decryptFailedMessage))
				{
					_decryptFailedMessage = ex.Message;
				}
			}
			finally
			{
				// Removal sits in finally so every worker frees its slot, even after an exception
				// or an early return. Otherwise the waits above never end.
				lock( m_lockThreadCntObject )
				{
					// Equal station numbers share one entry, so the first such worker to finish
					// frees it. Remove takes out only the first match.
					if( eThreadCntList.Count > 0 && eThreadCntList.Contains( upInfo.m_strNo ) )
					{
						eThreadCntList.Remove( upInfo.m_strNo );
					}
				}
			}
		}
		//********************************************
		// 縦横スクロール位置の初期化処理
		//********************************************
		public void SetScrollPosition()
		{
			try
			{
				// Scrolls the display back to its top-left corner and moves focus to the title
				// label.
				this.AutoScrollPosition = new Point(0, 0);
				this.lblTitle.Focus();
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(this.GetType().Name ,MethodBase.GetCurrentMethod().Name, ex);
				// The error is shown and then rethrown, so the caller also sees it.
				throw;
			}
		}
		
		//============================================
		// 入力チェックとデータ整合チェック
		//============================================
		private bool chkInputAndConsistency(SQLiteConnection SqlConn, string strSelMsg, string strExecMsg)
		{
			// false until a usable row is found; it becomes true again at the end only after every
			// check passes and the user confirms.
			bool	result = false;
			// Set by any failing check. Together with Econerr and strMsg, it decides whether the
			// warning is shown.
			bool	ret = false;
			string	strMsg = string.Empty;

			// Set inside the loop. The IP phone count check after the loop runs only when it is
			// true.
			bool	is80SeriesSelected = false;

			EConsistencyErrorType	Econerr = EConsistencyErrorType.none;
			String					blockCd = string.Empty;
			String					roomCd = string.Empty;
			String					strNo = string.Empty;
			String					strDevType = string.Empty;
			string	UsrId = string.Empty;
			string	UsrPass = string.Empty;


			// Filled through ref by DBAddressBookDataRead for each pre-IXG master station; only
			// its Count is used.
			Dictionary<String , List<String>>	dictTempAddressBookErr = new Dictionary<String , List<String>>();
			// Keyed by station number with a tower-room label as the value; Add throws
			// ArgumentException if the same station number is added twice.
			Dictionary<String , String>			dictAddressBookErr = new Dictionary<String , String>();
			Dictionary<String , String>			dictIdPassErr = new Dictionary<String , String>();
			List<String>						lstSipErr = new List<String>();

			try
			{
				// マスタ連携
				var termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>( SqlConn );
				var mobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>( SqlConn );
				// ToDictionary throws if two M_TERM rows share a TERM_NO_CD.
				Dictionary<string, List<T_MOBILE_CALL>> masterTransCnt = termList
					.Where(x => Device.IsMasterStation((EDeviceKbn)x.TERM_KBN) && Device.ReleaseSeries((EDeviceKbn)x.TERM_KBN) < EVersion.IxgPhase1)
					.ToDictionary(k => k.TERM_NO_CD, v =>
					{
						var localMobileCallList = mobileCallList;
						// Links each qualifying master station to its T_MOBILE_CALL rows through
						// TERM_ID.
						return localMobileCallList.Where(x => x.TERM_ID == v.TERM_ID).ToList();
					});

				for (int i = this.gdBase.Rows.Fixed; i < this.gdBase.Rows.Count; i++)
				{
					// Checked rows that were locked at load, for missing association key or
					// IP-version mismatch, are left out of the checks.
					if( this.gdBase.GetCellCheck( i, this.gdBase.Cols["CONS_SELECT"].Index) != CheckEnum.Checked ||
						!this.gdBase.Rows[i].AllowEditing )
					{
						continue;
					}

					// At least one checked, editable row exists, so the no-selection warning is
					// skipped.
					result = true;

					//端末情報から接続情報を作成
					blockCd										= SSCommon.TryParseString(this.gdBase.GetData(i , this.gdBase.Cols["XX_TOU_NO"].Index));
					roomCd										= SSCommon.TryParseString(this.gdBase.GetData(i , this.gdBase.Cols["XX_ROOM_NO"].Index));
					strNo										= SSCommon.TryParseString(this.gdBase.GetData(i , this.gdBase.Cols["BI_NODE_NO"].Index));
					// Throws if the grid holds a station number missing from TerminalBaseList; the
					// catch logs and rethrows.
					TerminalBaseDataList terminalBaseDataList	= MainDataList.TerminalBaseList[strNo];
					strDevType									= terminalBaseDataList.TerminalData["BI_DEVICE_TYPE"];

					// Any selected station of this series turns on the IP phone count check after
					// the loop.
					if( Device.ReleaseSeries( strDevType ) == (int)EVersion.IxgPhase1 )
					{
						is80SeriesSelected = true;
					}

					// Enum.Parse accepts a member name or a number. Any other text throws and
					// aborts the whole check.
					EDeviceKbn ek = (EDeviceKbn) Enum.Parse(typeof(EDeviceKbn), strDevType);

					//----------------------
					//	アドレス帳整合性取得
					//----------------------
					if( Device.IsMasterStation( ek )
						&& Device.ReleaseSeries(ek) < EVersion.IxgPhase1 )
					{
						SSCommon.DBAddressBookDataRead( SqlConn , strNo, ref dictTempAddressBookErr );
						// Pre-IXG master stations allow at most 9999 address-book entries
						// plus mobile-call entries. For example, 9990 + 10 = 10000 is rejected.
						// masterTransCnt has a key for each such station because both use the same
						// filter.
						if( ( dictTempAddressBookErr.Count + masterTransCnt[ strNo ].Count ) > 9999 )
						{
							//エラー
							ret					= true;
							Econerr				= EConsistencyErrorType.address;
							strMsg				= LanguageData.Get( MSG_ERR_UPLOAD_ADDRESS_CNT_OVER ).Replace( "[ReplaceString]" , SSCommon.TryParseString( 9999 ) );

							//編集可能な行であればエラー情報を追加する
							dictAddressBookErr.Add( strNo , blockCd + "-" + roomCd );
							// A station failing the address limit skips its credential and
							// IP-version checks.
							continue;
						}
					}

					//----------------------
					//	パスワード不正チェック
					//----------------------
					UsrId = terminalBaseDataList.TerminalData[ "BI_ADMIN_ID" ];
					UsrPass = terminalBaseDataList.TerminalData[ "BI_ADMIN_PASS" ];
					// Checks run in order, and the first failure records the station and moves on
					// to the next row, so each station appears at most once in dictIdPassErr.
					if( string.IsNullOrEmpty( UsrId ) )
					{
						ret		= true;
						Econerr	= EConsistencyErrorType.idPassword;
						strMsg	= MessageCommon.MsgWarUploadIdPasswordVulnerability;

						dictIdPassErr.Add( strNo , blockCd + "-" + roomCd );
						continue;
					}

					// Any text returned by CheckSystemId counts as a problem with the ID.
					if( !string.IsNullOrEmpty( ErrChkCommon.CheckSystemId( UsrId ) ) )
					{
						ret		= true;
						Econerr	= EConsistencyErrorType.idPassword;
						strMsg	= MessageCommon.MsgWarUploadIdPasswordVulnerability;

						dictIdPassErr.Add( strNo , blockCd + "-" + roomCd );
						continue;
					}

					if( UsrPass.Length < 1 )
					{
						ret		= true;
						Econerr	= EConsistencyErrorType.idPassword;
						strMsg	= MessageCommon.MsgWarUploadIdPasswordVulnerability;

						dictIdPassErr.Add( strNo , blockCd + "-" + roomCd );
						continue;
					}
					if( !ErrChkCommon.CheckUserPass( UsrPass ) )
					{
						ret		= true;
						Econerr	= EConsistencyErrorType.idPassword;
						strMsg	= MessageCommon.MsgWarUploadIdPasswordVulnerability;

						dictIdPassErr.Add( strNo , blockCd + "-" + roomCd );
						continue;
					}

					// RTSP ID/Pass
					string rtspId = terminalBaseDataList.TerminalData.ContainsKey("BI_RTSP_ID") ? terminalBaseDataList.TerminalData["BI_RTSP_ID"] : string.Empty;
					string onvifId = terminalBaseDataList.TerminalData.ContainsKey("BI_ONVIF_ID") ? terminalBaseDataList.TerminalData["BI_ONVIF_ID"] : string.Empty;
					if (!ErrChkCommon.RtspIdCheck(rtspId, onvifId))
					{
						ret = true;
						Econerr = EConsistencyErrorType.idPassword;
						strMsg = MessageCommon.MsgWarUploadIdPasswordVulnerability;

						dictIdPassErr.Add(strNo, blockCd + "-" + roomCd);
						continue;
					}
					string rtspPass = terminalBaseDataList.TerminalData.ContainsKey("BI_RTSP_PASS") ? terminalBaseDataList.TerminalData["BI_RTSP_PASS"] : string.Empty;
					string onvifPass = terminalBaseDataList.TerminalData.ContainsKey("BI_ONVIF_PASS") ? terminalBaseDataList.TerminalData["BI_ONVIF_PASS"] : string.Empty;
					if (!ErrChkCommon.RtspPasswordCheck(rtspPass, onvifPass))
					{
						ret = true;
						Econerr = EConsistencyErrorType.idPassword;
						strMsg = MessageCommon.MsgWarUploadIdPasswordVulnerability;

						dictIdPassErr.Add(strNo, blockCd + "-" + roomCd);
						continue;
					}
					if (!string.IsNullOrEmpty(onvifPass) && onvifPass.Length < 1)
					{
						ret = true;
						Econerr = EConsistencyErrorType.idPassword;
						strMsg = MessageCommon.MsgWarUploadIdPasswordVulnerability;

						dictIdPassErr.Add(strNo, blockCd + "-" + roomCd);
						continue;
					}
					if (!string.IsNullOrEmpty(rtspPass) && rtspPass.Length < 1)
					{
						ret = true;
						Econerr = EConsistencyErrorType.idPassword;
						strMsg = MessageCommon.MsgWarUploadIdPasswordVulnerability;

						dictIdPassErr.Add(strNo, blockCd + "-" + roomCd);
						continue;
					}

					//---------------------------
					//	網ｶﾒﾗ 同一IPバージョンチェック
					//---------------------------
					if (Device.IsMasterStation(ek))
					{
						// 同一IPバージョンチェック（NwCamera）
						Dictionary<int, List<String>>	dctTempnNwCameraAddressBookErr = new Dictionary<int, List<String>>();
						// A new dictionary for each station, filled through ref with that
						// station's network camera address-book entries.
						SSCommon.DBNwCameraAddressBookDataRead( SqlConn , strNo, ref dctTempnNwCameraAddressBookErr );

						// Each NW camera address-book entry must have an address for the system's
						// IP version. Field 5 is used when transmission is IPv4, field 6
						// otherwise.
						if (dctTempnNwCameraAddressBookErr
							.Where(x => x.Value[MainDataList.SystemData.Transmission == "IPv4" ? 5 : 6] == String.Empty)
							.Any())
						{
							//エラー
							ret = true;
							Econerr = EConsistencyErrorType.nwCamera;
							strMsg = LanguageData.Get(MSG_ERR_UPLOAD_IPVERSION_DIFF_NWCAMERA);
							// A camera or SIF IP-version mismatch ends the scan at once. Rows
							// after it are not checked, and the message lists no stations.
							break;
						}
					}

					// The SIF check applies only to SIF-capable devices that pass
					// IsReleaseNewixOrAfter.
					if (Device.CanSif(Device.EnumToTypeName(ek)) &&
						Device.IsReleaseNewixOrAfter(Device.EnumToTypeName(ek)))
					{
						// 同一IPバージョンチェック（SIF）
						var terminalNo = strNo;
						// Each entry is split by SubStringData, and the address fields are picked
						// by ESifCommIndex position.
						var termList2 = SQLCommon.ListSingleReadByTermNo(SqlConn, terminalNo, "FU_SIF_COMMUNICATION_SET");
						// Blank SIF entries are ignored. Any other entry with an empty address for
						// the system's IP version fails the check.
						if (termList2
							.Where(x => x != string.Empty)
							.Any(x => SSCommon.SubStringData(x)[(int)(MainDataList.SystemData.Transmission == "IPv4" ? ESifCommIndex.IPV4 : ESifCommIndex.IPV6)] == string.Empty))
						{
							//エラー
							ret = true;
							Econerr = EConsistencyErrorType.sif;
							strMsg = LanguageData.Get(MSG_ERR_UPLOAD_IPVERSION_DIFF_SIF);
							break;
						}
					}
				}

				//未選択のとき
				if (result == false)
				{
					// Nothing checked and editable: warn and stop before any other message.
					SSCommon.MessageWarning(strSelMsg);
					// Focus returns to the grid so the user can check rows.
					this.gdBase.Focus();
					return false;
				}
				// Runs after the per-row loop; a break from a camera or SIF mismatch still reaches
				// this check.
				if (is80SeriesSelected)
				{
					//--------------------------------------------
					//	IP電話台数整合性取得
					//--------------------------------------------

					// ルームごとに対象機種の端末数をカウントする
					// カウント数が 2 以上 ⇒ NG
					var selectNgList = SystemDataList.RoomList
						.Where(x => termList.Count(y => x.ROOM_ID == y.ROOM_ID && (EDeviceKbn)y.TERM_KBN == EDeviceKbn.IpPhone) >= 2)
						.ToList();

					// Rooms are counted across every M_TERM row, so a room holding two IpPhone
					// stations is listed even when neither of them is checked.
					foreach (var selectNg in selectNgList)
					{
						// Gives the room's display tower and room numbers, which are joined as
						// "tower-room" for the warning.
						var info = new TouRoomJoinInfo<M_ROOM>(selectNg, selectNg.ROOM_ID);
						lstSipErr.Add($"{info.TOU_NO_CD}-{info.ROOM_NO_CD}");
					}

					// An IP phone count error overwrites any earlier Econerr and strMsg, so only
					// the room list is shown.
					if (lstSipErr.Any())
					{
						//エラー
						ret = true;
						Econerr = EConsistencyErrorType.sip;
						strMsg = LanguageData.Get(MSG_ERR_UPLOAD_IPPHONE_CNT_OVER);
					}
				}

				//エラー
				if (ret)
				{
					//アドレス帳整合性エラー or IDPassエラー
					if (Econerr == EConsistencyErrorType.address ||
						Econerr == EConsistencyErrorType.idPassword)
					{
						// Econerr and strMsg hold only the last error found. Stations are listed
						// for that kind alone, and the dictionary is picked by message text. If an
						// address error is followed by a password error, only the password
						// stations are listed.
						foreach (KeyValuePair<String, String> pair in ((strMsg == MessageCommon.MsgWarUploadIdPasswordVulnerability) ? dictIdPassErr : dictAddressBookErr))
						{
							// Each station is added on its own line as its tower-room label.
							strMsg = strMsg + Environment.NewLine + pair.Value;
						}
					}
					//IP電話台数エラー
					else if (Econerr == EConsistencyErrorType.sip)
					{
						// One line for each offending room.
						foreach (String str in lstSipErr)
						{
							strMsg = strMsg + Environment.NewLine + str;
						}
					}

					//--------------
					//エラーメッセージ表示
					//--------------
					SSCommon.MessageWarning( strMsg );

					// Returning false stops FileUploadBase before any status reset or thread
					// start.
					return false;
				}

				//実行確認
				if (SSCommon.MessageConfirm(strExecMsg) == System.Windows.Forms.DialogResult.Cancel)
				{
					// Cancelling behaves like a failed check: focus returns to the grid and
					// nothing is uploaded.
					this.gdBase.Focus();
					return false;
				}

				// true is returned only when no check failed and the user confirmed.
				result = true;
			}
			catch (Exception ex)
			{
				SSCommon.WriteLog( "Exception::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex );
				throw;
			}

			// The same value the method holds at this point is what FileUploadBase stores as bRtn.
			return result;
		}




		#region " 初期処理 "

		/// <summary>
		/// Disposes the designer components container, then lets the base class dispose the
		/// controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region " Form ﾃﾞｻﾞｲﾅｺｰﾄﾞ "

		//************************************************************
		//	Initialization
		//************************************************************

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSettingFileUpload));
			this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
			this.shcTitle = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblSelect = new System.Windows.Forms.Label();
			this.lblTerList = new System.Windows.Forms.Label();
			this.btnSettingFileUpload = new QuaviLin.Controls.IxButton();
			this.cmbDeviceType = new SupportTool.Controls.BaseComboBoxNoEdit();
			this.lblSelectKind = new System.Windows.Forms.Label();
			this.btnAllSelect = new QuaviLin.Controls.IxButton();
			this.btnAllRelease = new QuaviLin.Controls.IxButton();
			this.gdBase = new SupportTool.Controls.BaseGrid();
			this.btnReceiptImageFileUpload = new QuaviLin.Controls.IxButton();
			this.btnSoundFileUpload = new QuaviLin.Controls.IxButton();
			this.btnScheduleFileUpload = new QuaviLin.Controls.IxButton();
			this.lblSelectFile = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
			this.SuspendLayout();
			// 
			// rctTitle
			// 
			this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
			this.rctTitle.BorderWidth = 2;
			this.rctTitle.Location = new System.Drawing.Point(14, 16);
			this.rctTitle.Name = "Rect2";
			this.rctTitle.Size = new System.Drawing.Size(921, 45);
			// 
			// shcTitle
			// 
			this.shcTitle.Location = new System.Drawing.Point(0, 0);
			this.shcTitle.Margin = new System.Windows.Forms.Padding(0);
			this.shcTitle.Name = "shcTitle";
			this.shcTitle.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
			this.shcTitle.Size = new System.Drawing.Size(950, 568);
			this.shcTitle.TabIndex = 0;
			this.shcTitle.TabStop = false;
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblTitle.Location = new System.Drawing.Point(15, 17);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(917, 43);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "設定ﾌｧｲﾙのｱｯﾌﾟﾛｰﾄﾞ";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSelect
			// 
			this.lblSelect.AutoSize = true;
			this.lblSelect.Location = new System.Drawing.Point(12, 85);
			this.lblSelect.Name = "lblSelect";
			this.lblSelect.Size = new System.Drawing.Size(185, 18);
			this.lblSelect.TabIndex = 2;
			this.lblSelect.Text = "ｱｯﾌﾟﾛｰﾄﾞ対象機器選択";
			// 
			// lblTerList
			// 
			this.lblTerList.BackColor = System.Drawing.Color.AliceBlue;
			this.lblTerList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTerList.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblTerList.Location = new System.Drawing.Point(14, 108);
			this.lblTerList.Name = "lblTerList";
			this.lblTerList.Size = new System.Drawing.Size(892, 20);
			this.lblTerList.TabIndex = 3;
			this.lblTerList.Text = "端末List";
			this.lblTerList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnSettingFileUpload
			// 
			this.btnSettingFileUpload.BackColor = System.Drawing.Color.Transparent;
			this.btnSettingFileUpload.Location = new System.Drawing.Point(14, 501);
			this.btnSettingFileUpload.Name = "btnSettingFileUpload";
			this.btnSettingFileUpload.Size = new System.Drawing.Size(222, 40);
			this.btnSettingFileUpload.TabIndex = 10;
			this.btnSettingFileUpload.Text = "設定ﾌｧｲﾙ\nｱｯﾌﾟﾛｰﾄﾞ開始";
			this.btnSettingFileUpload.UseVisualStyleBackColor = false;
			// 
			// cmbDeviceType
			// 
			this.cmbDeviceType.BackColor = System.Drawing.Color.White;
			this.cmbDeviceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDeviceType.FormattingEnabled = true;
			this.cmbDeviceType.KeyName = "";
			this.cmbDeviceType.Location = new System.Drawing.Point(14, 440);
			this.cmbDeviceType.Name = "cmbDeviceType";
			this.cmbDeviceType.Size = new System.Drawing.Size(216, 26);
			this.cmbDeviceType.TabIndex = 6;
			// 
			// lblSelectKind
			// 
			this.lblSelectKind.AutoSize = true;
			this.lblSelectKind.Location = new System.Drawing.Point(12, 422);
			this.lblSelectKind.Name = "lblSelectKind";
			this.lblSelectKind.Size = new System.Drawing.Size(272, 18);
			this.lblSelectKind.TabIndex = 5;
			this.lblSelectKind.Text = "一括選択する機種を選択してください";
			// 
			// btnAllSelect
			// 
			this.btnAllSelect.BackColor = System.Drawing.Color.Transparent;
			this.btnAllSelect.Location = new System.Drawing.Point(233, 438);
			this.btnAllSelect.Name = "btnAllSelect";
			this.btnAllSelect.Size = new System.Drawing.Size(162, 25);
			this.btnAllSelect.TabIndex = 7;
			this.btnAllSelect.Text = "一括選択";
			this.btnAllSelect.UseVisualStyleBackColor = false;
			// 
			// btnAllRelease
			// 
			this.btnAllRelease.BackColor = System.Drawing.Color.Transparent;
			this.btnAllRelease.Location = new System.Drawing.Point(397, 438);
			this.btnAllRelease.Name = "btnAllRelease";
			this.btnAllRelease.Size = new System.Drawing.Size(165, 25);
			this.btnAllRelease.TabIndex = 8;
			this.btnAllRelease.Text = "一括解除";
			this.btnAllRelease.UseVisualStyleBackColor = false;
			// 
			// gdBase
			// 
			this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.gdBase.AllowFiltering = true;
			this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.ColumnHeaders;
			this.gdBase.AutoClipboard = true;
			this.gdBase.ClipboardCopyWithHide = false;
			this.gdBase.ClipboardCopyWithZeroWidth = true;
			this.gdBase.ColumnInfo = "0,0,0,0,0,90,Columns:";
			this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.gdBase.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			this.gdBase.Location = new System.Drawing.Point(14, 127);
			this.gdBase.Name = "gdBase";
			this.gdBase.NullEmptyString = ";";
			this.gdBase.Rows.Count = 2;
			this.gdBase.Rows.DefaultSize = 18;
			this.gdBase.Rows.Fixed = 2;
			this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.ShowFocusCell;
			this.gdBase.Size = new System.Drawing.Size(912, 286);
			this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
			this.gdBase.TabIndex = 4;
			// 
			// btnReceiptImageFileUpload
			// 
			this.btnReceiptImageFileUpload.BackColor = System.Drawing.Color.Transparent;
			this.btnReceiptImageFileUpload.Location = new System.Drawing.Point(479, 501);
			this.btnReceiptImageFileUpload.Name = "btnReceiptImageFileUpload";
			this.btnReceiptImageFileUpload.Size = new System.Drawing.Size(222, 40);
			this.btnReceiptImageFileUpload.TabIndex = 13;
			this.btnReceiptImageFileUpload.Text = "受付画像ﾌｧｲﾙ\nｱｯﾌﾟﾛｰﾄﾞ開始";
			this.btnReceiptImageFileUpload.UseVisualStyleBackColor = false;
			// 
			// btnSoundFileUpload
			// 
			this.btnSoundFileUpload.BackColor = System.Drawing.Color.Transparent;
			this.btnSoundFileUpload.Location = new System.Drawing.Point(245, 501);
			this.btnSoundFileUpload.Name = "btnSoundFileUpload";
			this.btnSoundFileUpload.Size = new System.Drawing.Size(222, 40);
			this.btnSoundFileUpload.TabIndex = 11;
			this.btnSoundFileUpload.Text = "ｻｳﾝﾄﾞﾌｧｲﾙ\nｱｯﾌﾟﾛｰﾄﾞ開始";
			this.btnSoundFileUpload.UseVisualStyleBackColor = false;
			// 
			// btnScheduleFileUpload
			// 
			this.btnScheduleFileUpload.BackColor = System.Drawing.Color.Transparent;
			this.btnScheduleFileUpload.Location = new System.Drawing.Point(714, 501);
			this.btnScheduleFileUpload.Name = "btnScheduleFileUpload";
			this.btnScheduleFileUpload.Size = new System.Drawing.Size(222, 40);
			this.btnScheduleFileUpload.TabIndex = 14;
			this.btnScheduleFileUpload.Text = "ｽｹｼﾞｭｰﾙﾌｧｲﾙ\nｱｯﾌﾟﾛｰﾄﾞ開始";
			this.btnScheduleFileUpload.UseVisualStyleBackColor = false;
			// 
			// lblSelectFile
			// 
			this.lblSelectFile.AutoSize = true;
			this.lblSelectFile.Location = new System.Drawing.Point(12, 477);
			this.lblSelectFile.Name = "lblSelectFile";
			this.lblSelectFile.Size = new System.Drawing.Size(274, 18);
			this.lblSelectFile.TabIndex = 9;
			this.lblSelectFile.Text = "ｱｯﾌﾟﾛｰﾄﾞするﾌｧｲﾙを選択してください";
			// 
			// ListSettingFileUpload
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(950, 568);
			this.Controls.Add(this.lblSelectFile);
			this.Controls.Add(this.btnScheduleFileUpload);
			this.Controls.Add(this.btnReceiptImageFileUpload);
			this.Controls.Add(this.btnSoundFileUpload);
			this.Controls.Add(this.btnAllRelease);
			this.Controls.Add(this.btnAllSelect);
			this.Controls.Add(this.lblSelectKind);
			this.Controls.Add(this.cmbDeviceType);
			this.Controls.Add(this.btnSettingFileUpload);
			this.Controls.Add(this.lblSelect);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblTerList);
			this.Controls.Add(this.gdBase);
			this.Controls.Add(this.shcTitle);
			this.Name = "ListSettingFileUpload";
			this.Text = "ListSettingFileUpload";
			((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#endregion
	}
}
