/*
 * Terminals from TerminalBaseList that also appear in the room lookup and whose device type
 * accepts a multicast address become grid rows. The visible columns show where each terminal is,
 * and hidden columns hold its key, its stored IPv4 octets, its IPv6 text and a Boolean update
 * flag. The execute handler validates the typed start addresses and asks SSCommon to compute one
 * address per checked row, passing the addresses of unchecked rows as already in use. It writes
 * results back into the hidden columns, and the flag column is all that SaveIPAddress reads to
 * choose rows to persist. The UI thread and the worker share the grid, m_Thread, m_SaveError and
 * the global transaction SQLConst.g_Sqltrans, and the modal progress dialog orders them: the
 * worker ends it before the handler reads m_SaveError and releases the connection.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QuaviLin.Controls;
using Microsoft.VisualBasic.PowerPacks;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Sql;
using SupportTool.Ixg.ConfigFiles;
using System.Data.SQLite;


namespace SupportTool.Dialogs
{
	/// <summary>
	/// This dialog allocates multicast IPv4 and IPv6 addresses to the checked terminals, starting
	/// from the addresses entered. Only rows whose computed address differs from the current one
	/// are saved, in one transaction on a worker thread behind a progress dialog.
	/// </summary>
	public class MulticastAddressAutoAllocation : SizableDialogDisplay
	{
		/// <summary>
		/// Form height and width taken when a drag-resize starts; ResizeEnd compares against them
		/// and redoes the layout only if the size really changed.
		/// </summary>
		private int m_Height;
		private int m_Width;
		/// <summary>
		/// Pixels the grid loses to its scroll bars, taken as outer size minus DisplayRectangle
		/// size once the grid has been filled. Every resize subtracts these so the grid and the
		/// list label line up with the columns.
		/// </summary>
		private int m_ScrollBarWidth;
		private int m_ScrollBarHeight;
		/// <summary>
		/// Fixed distance between the form's Bottom and the grid's Bottom, subtracted from the form
		/// height whenever the grid height is set, so the controls below the grid keep their gap.
		/// </summary>
		private int m_BottomDiff;
		/// <summary>
		/// Keeps the title label one pixel narrower than the orange title rectangle in each width
		/// calculation.
		/// </summary>
		private const int TITLE_WIDTH_DIFF = 1;
		private const int GRID_MIN_ROWS = 2;
		private const int WINDOW_MIN_WIDTH = 870;
		/// <summary>
		/// Width the visible columns need: the larger of their summed widths and the list label's
		/// text width, plus the vertical scroll bar. It only decides the starting window width.
		/// </summary>
		private int m_GRID_WIDTH;
		private const int ROWS_COUNT = 1;
		private const int ROWS_FIEXD = 1;
		private const int ROWS_FROZEN = 0;
		private const int COLS_COUNT = 13;
		private const int COLS_FIEXD = 0;
		private const int COLS_FROZEN = 0;
		private const int ROW_HEADER = 0;
		/// <summary>
		/// Column indexes of the grid. Columns 7 to 12 are hidden and carry the addresses and the
		/// update flag between allocation and save.
		/// </summary>
		private const int COL_SELECT = 0;
		private const int COL_TOU = 1;
		private const int COL_ROOM = 2;
		private const int COL_NUMBER = 3;
		private const int COL_NAME = 4;
		private const int COL_LOCATION = 5;
		private const int COL_KIND = 6;
		private const int COL_IPV4_1 = 7;
		private const int COL_IPV4_2 = 8;
		private const int COL_IPV4_3 = 9;
		private const int COL_IPV4_4 = 10;
		private const int COL_IPV6 = 11;
		private const int COL_UPDATE = 12;
		/// <summary>
		/// Each octet box accepts at most three characters, enough for 255.
		/// </summary>
		private const int MAX_LENGTH_IPV4 = 3;
		/// <summary>
		/// Worker running SaveIPAddress. It is handed to ThreadDialogEnd when the progress dialog
		/// is ended.
		/// </summary>
		private Thread m_Thread;
		/// <summary>
		/// Written by the worker when the save throws and read on the UI thread after ShowDialog
		/// returns. It is cleared before each save starts.
		/// </summary>
		private Exception m_SaveError;

		/// <summary>
		/// The connection is used only to read terminal rooms and stored addresses while the grid
		/// is filled, and it is not closed here. Any exception in the steps below is reported by
		/// MessageError, and the dialog is still created with whatever setup had finished.
		/// </summary>
		public MulticastAddressAutoAllocation(SQLiteConnection SqlConn)
		{
			try
			{
				// Fonts and label texts are set before the width of lblTerList's text is measured
				// below, so the measurement uses the final font and text.
				InitializeComponent ();

				this.InitializeFontAndLabelText();

				//初期起動時のCheckClick(全て選択・解除)
				SSCommon.g_CheckClick = false;

				// This must run before the scroll-bar and bottom-margin measurements below,
				// because it sets the columns, their visibility and ScrollBars.Both, which those
				// values depend on.
				this.InitializeGrid(SqlConn);

				// For example, a grid 889 pixels wide whose DisplayRectangle is 872 wide gives a
				// scroll bar width of 17.
				m_ScrollBarWidth = this.gdAutoAddress.Width - this.gdAutoAddress.DisplayRectangle.Width;
				m_ScrollBarHeight = this.gdAutoAddress.Height - this.gdAutoAddress.DisplayRectangle.Height;
				// The gap is measured once, from the designer's layout, and reused in every later
				// resize.
				m_BottomDiff = this.Bottom - this.gdAutoAddress.Bottom;

				//端末リスト（ラベル）表示の長さ
				Int32 terListLabelWidth = (Int32)this.lblTerList.CreateGraphics().MeasureString(this.lblTerList.Text, this.lblTerList.Font).Width + 10;

                //すべてのグリッドのカラム幅の足し算
                Int32 gridColTotalWidth = 0;
                // Only visible columns count, and each adds one pixel for its grid line. For
                // example, five visible columns of 30, 60, 60, 200 and 150 pixels give 505.
                for (int col = 0; col < this.gdAutoAddress.Cols.Count; col++)
                {
			        if (this.gdAutoAddress.Cols[col].Visible == true)
			        {
				        gridColTotalWidth += (this.gdAutoAddress.Cols[col].Width + 1);
			        }
                }

				//グリッドの横幅
				m_GRID_WIDTH = Math.Max(gridColTotalWidth, terListLabelWidth) + m_ScrollBarWidth;

				//ウィンドウの横幅
				if (WINDOW_MIN_WIDTH > m_GRID_WIDTH)
				{
					// For example, a needed grid width of 522 is below 870, so the window opens at
					// 870. A need of 900, with the grid at X 15, gives 900 + 40 + 15 = 955.
					this.Size = new Size(WINDOW_MIN_WIDTH, this.Height);
				}
				else
				{
					// The 40 here matches the 40 subtracted in every sizing step of this class.
					this.Size = new Size(m_GRID_WIDTH + 40 + this.gdAutoAddress.Location.X, this.Height);
				}

				//画面サイズを超える場合は、画面の横幅にあわせて位置を戻す
				Screen workingScreen = Screen.FromControl(this);
				// This keeps the right edge on the screen the form is on; the height keeps the
				// designer value here.
				if (this.Width > (workingScreen.Bounds.Width - (this.Location.X - workingScreen.Bounds.Left)))
				{
					// For example, a screen 1920 wide starting at 0 and a form at X 1200 cap the
					// width at 720. Here the cap is not raised back to 870; only ResizeEnd
					// enforces the minimum.
					this.Width = workingScreen.Bounds.Width - (this.Location.X - workingScreen.Bounds.Left);
				}

				//リサイズ対応
				this.rctTitle.Size = new Size(this.Width - this.rctTitle.Location.X - 40, this.rctTitle.Size.Height);
				// Width ends 40 pixels short of the form's right edge, less one more for the
				// label, so the title sits inside the rectangle.
				this.lblTitle.Size = new Size(this.Width - this.lblTitle.Location.X - 40 - TITLE_WIDTH_DIFF, this.lblTitle.Size.Height);
				// The width passed excludes the scroll bar. The height is whatever remains between
				// the grid's top and the fixed bottom gap.
				this.gdAutoAddress.SetGridSize(this.Width - this.gdAutoAddress.Location.X - 40 - m_ScrollBarWidth, this.Height - this.gdAutoAddress.Location.Y - m_BottomDiff);
				// The list label spans the grid's column area without the vertical scroll bar.
				this.lblTerList.Size = new Size(this.gdAutoAddress.Width - m_ScrollBarWidth, this.lblTerList.Height);

				// Window caption is the common main caption followed by this dialog's title.
				this.Text = SSConstLanguage.LanguageData.CmnMainCaption + SSConstLanguage.LanguageData.DlgTitleAutoMulti;
				// Handlers are attached only after the grid has been filled, so loading the rows
				// runs none of them.
				this.btnAllSelect.Click += btnAllSelect_Click;
				this.btnAllRelease.Click += btnAllRelease_Click;

				this.btnAutoAddress.Click += btnAutoAddress_Click;
				this.btnCancel.Click += btnCancel_Click;

				// IPv4アドレスの1オクテッドから4オクテッドのテキストボックスにキー入力のイベントを登録する
				txtIpv41.KeyPress += new KeyPressEventHandler(gdAutoAddress.txtNumeric_KeyPress);
				// All four octet boxes share the grid's numeric key filter.
				txtIpv42.KeyPress += new KeyPressEventHandler(gdAutoAddress.txtNumeric_KeyPress);
				txtIpv43.KeyPress += new KeyPressEventHandler(gdAutoAddress.txtNumeric_KeyPress);
				txtIpv44.KeyPress += new KeyPressEventHandler(gdAutoAddress.txtNumeric_KeyPress);

				// IPv6アドレスのテキストボックスにキー入力のイベントを登録する
				txtIpv6.KeyPress += new KeyPressEventHandler(gdAutoAddress.txtIpv6_KeyPress);

				//Grid側でのチェック
				this.gdAutoAddress.KeyDownEdit += gdAutoAddress.BaseGrid_KeyDownEdit;
				// The grid's own helpers handle key edits, mouse clicks and check changes on its
				// cells.
				this.gdAutoAddress.MouseClick += gdAutoAddress.BaseGrid_MouseClick;

				// Check changes on the select column go through the grid's shared handler.
				this.gdAutoAddress.CellChecked += gdAutoAddress.BaseGrid_CellChecked;

				//Click と MouseClick イベントで、フォーカスが当たっても表示がされない問題を解決するため
				this.gdAutoAddress.Click += gdAutoAddress.BaseGrid_SelectClick;

				// ウィンドウのリサイズ中にスクロールバーが動かないように停止制御(再開はリサイズ後に自分で呼び出し)
				this.ResizeBegin += this.MulticastAddressAutoAllocation_ResizeBegin;
				// ResizeBegin suspends layout and ResizeEnd resumes it, so the two handlers must
				// stay paired.
				this.ResizeEnd += this.MulticastAddressAutoAllocation_ResizeEnd;

				// IPv4アドレス
				this.txtIpv41.MaxLength = MAX_LENGTH_IPV4;
				// Same three-character limit for each octet box.
				this.txtIpv42.MaxLength = MAX_LENGTH_IPV4;
				this.txtIpv43.MaxLength = MAX_LENGTH_IPV4;
				this.txtIpv44.MaxLength = MAX_LENGTH_IPV4;

				// IPv6アドレス
				this.txtIpv6.MaxLength = 39;
				// These patterns allow only digits in the IPv4 boxes, and hex digits and colons in
				// the IPv6 box, alongside the KeyPress filters registered above.
				this.txtIpv41.InputMask = "^[0-9]+$";
				this.txtIpv42.InputMask = "^[0-9]+$";
				this.txtIpv43.InputMask = "^[0-9]+$";
				this.txtIpv44.InputMask = "^[0-9]+$";
				this.txtIpv6.InputMask = "^[0-9A-Fa-f:]+$";

				//一括追加
				DeviceTypeSelectComboBoxUtil.SetUp(this.cmbDeviceType, QuaviLin.Commons.Device.CanMulticastAddress);

                // 他言語化
                SSCommon.SetControlText(this.Controls, this.Name);

				// GRID表示文字列の位置を設定する
				this.gdAutoAddress.SetColsTextAlign();
			}
			catch (Exception e)
			{
				// Reports the failing step by class and method name without rethrowing, so the
				// dialog still opens.
				SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e);
			}
		}

		/// <summary>
		/// グリッドの初期化を行う
		/// </summary>
		/// <param name="SqlConn">データベースのコネクション情報</param>
		private void InitializeGrid(SQLiteConnection SqlConn)
		{
			// Exceptions are rethrown so the constructor's handler reports them.
			try
			{
				// ラムダ式で端末ごとに判定が必要なため、端末を定義する
				string[] termNos = MainDataList.TerminalBaseList.Keys.ToArray();

				// The designer sets two fixed rows. This reduces the grid to a single header row,
				// so data rows start at index 1.
				this.gdAutoAddress.Rows.Count = 1;
				// Fixed is 1, so row 0 is the header and every loop over data rows starts at
				// Rows.Fixed.
				this.gdAutoAddress.Rows.Fixed = 1;
				this.gdAutoAddress.Rows.Frozen = 0;

				// Thirteen columns, matching COL_SELECT to COL_UPDATE.
				this.gdAutoAddress.Cols.Count = COLS_COUNT;
				this.gdAutoAddress.Cols.Fixed = 0;
				this.gdAutoAddress.Cols.Frozen = 0;

				//ｶﾗﾑ名称設定
				this.gdAutoAddress.SetData(ROW_HEADER, COL_SELECT, MainDataList.HeaderCaptions["CONS_SELECT"].Code5);
				// Header captions come from the shared HeaderCaptions table, keyed by field name.
				this.gdAutoAddress.SetData(ROW_HEADER, COL_TOU, MainDataList.HeaderCaptions["XX_TOU_NO"].Code5);
				this.gdAutoAddress.SetData(ROW_HEADER, COL_ROOM, MainDataList.HeaderCaptions["XX_ROOM_NO"].Code5);
				this.gdAutoAddress.SetData(ROW_HEADER, COL_NUMBER, MainDataList.HeaderCaptions["BI_NODE_NO"].Code5);
				this.gdAutoAddress.SetData(ROW_HEADER, COL_NAME, MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5);
				this.gdAutoAddress.SetData(ROW_HEADER, COL_LOCATION, MainDataList.HeaderCaptions["BI_LOCATION"].Code5);
				this.gdAutoAddress.SetData(ROW_HEADER, COL_KIND, MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5);


				//ﾃﾞｰﾀ型設定
				this.gdAutoAddress.Cols[COL_SELECT].DataType = typeof(Boolean);
				// With a Boolean data type, the true and false values written with SetData read
				// back as checked or unchecked through GetCellCheck, and SaveIPAddress depends on
				// that for the update flag.
				this.gdAutoAddress.Cols[COL_UPDATE].DataType = typeof(Boolean);

				//ｶﾗﾑ幅設定
				this.gdAutoAddress.Cols[COL_SELECT].Width = MainDataList.HeaderStyles["CONS_SELECT"].Width;
				// Widths come from HeaderStyles, using the same keys as the captions.
				this.gdAutoAddress.Cols[COL_TOU].Width = MainDataList.HeaderStyles["XX_TOU_NO"].Width;
				this.gdAutoAddress.Cols[COL_ROOM].Width = MainDataList.HeaderStyles["XX_ROOM_NO"].Width;
				this.gdAutoAddress.Cols[COL_NUMBER].Width = MainDataList.HeaderStyles["BI_NODE_NO"].Width;
				this.gdAutoAddress.Cols[COL_NAME].Width = MainDataList.HeaderStyles["BI_DEVICE_NAME"].Width;
				this.gdAutoAddress.Cols[COL_LOCATION].Width = MainDataList.HeaderStyles["BI_LOCATION"].Width;
				this.gdAutoAddress.Cols[COL_KIND].Width = MainDataList.HeaderStyles["BI_DEVICE_TYPE"].Width;

				//表示・非表示設定
				this.gdAutoAddress.Cols[COL_NUMBER].Visible = false;
				// Hidden columns still hold the data that allocation compares and that the save
				// writes.
				this.gdAutoAddress.Cols[COL_LOCATION].Visible = false;
				this.gdAutoAddress.Cols[COL_IPV4_1].Visible = false;
				this.gdAutoAddress.Cols[COL_IPV4_2].Visible = false;
				this.gdAutoAddress.Cols[COL_IPV4_3].Visible = false;
				this.gdAutoAddress.Cols[COL_IPV4_4].Visible = false;
				this.gdAutoAddress.Cols[COL_IPV6].Visible = false;
				this.gdAutoAddress.Cols[COL_UPDATE].Visible = false;

                //ﾌｨｰﾙﾄﾞ名称設定
				this.gdAutoAddress.Cols[COL_SELECT].Name = "CONS_SELECT";
				// Column names use the same keys as the captions. The address and update columns
				// stay unnamed.
				this.gdAutoAddress.Cols[COL_TOU].Name = "XX_TOU_NO";
				this.gdAutoAddress.Cols[COL_ROOM].Name = "XX_ROOM_NO";
				this.gdAutoAddress.Cols[COL_NUMBER].Name = "BI_NODE_NO";
				this.gdAutoAddress.Cols[COL_NAME].Name = "BI_DEVICE_NAME";
				this.gdAutoAddress.Cols[COL_LOCATION].Name = "BI_LOCATION";
				this.gdAutoAddress.Cols[COL_KIND].Name = "BI_DEVICE_TYPE";

                //色
				this.lblTerList.BackColor = SSConst.m_TitleGridColor;
				this.gdAutoAddress.ScrollBars = ScrollBars.Both;


				//Gridへのデータ設定
				int rows = this.gdAutoAddress.Rows.Fixed;

				// TermNo receives the device type code of each terminal and is used as the key
				// into DeviceTypes.
				string TermNo = string.Empty;
				string Ipv6 = string.Empty;

				// Receives the stored IPv4 split into octets when IsSubStringIPv4 succeeds.
				List<string> ipArray = null;

				// Only room entries whose terminal code is a key of TerminalBaseList are kept, so
				// the TerminalBaseList lookup below finds an entry.
				foreach (var touroom in SystemDataList.TouRoomInfoGet(SqlConn).Where(ifo => termNos.Contains(ifo.TERM_NO_CD)))
				{
					// Base data of the terminal supplies the device type, name and location.
					TerminalBaseDataList TerminalBaseData = MainDataList.TerminalBaseList[touroom.TERM_NO_CD];

					TermNo = TerminalBaseData.TerminalData["BI_DEVICE_TYPE"];

					// Only device types that accept a multicast address get a row. rows stays
					// equal to the next free row index because it is advanced only here.
					if (QuaviLin.Commons.Device.CanMulticastAddress(MainDataList.DeviceTypes[TermNo].KeyName))
					{
						this.gdAutoAddress.Rows.Add();
						// Column 0 is COL_SELECT, so each new row starts with its select box
						// cleared.
						this.gdAutoAddress.SetCellCheck(rows, 0, CheckEnum.Unchecked);
						this.gdAutoAddress.SetData(rows, COL_TOU, touroom.TOU_NO_CD);
						this.gdAutoAddress.SetData(rows, COL_ROOM, touroom.ROOM_NO_CD);
						// The hidden terminal code is the key that SaveIPAddress later uses to
						// find the terminal again.
						this.gdAutoAddress.SetData(rows, COL_NUMBER, touroom.TERM_NO_CD);
						this.gdAutoAddress.SetData(rows, COL_NAME, SSCommon.TBDataListRead(TerminalBaseData, "BI_DEVICE_NAME"));
						this.gdAutoAddress.SetData(rows, COL_LOCATION, SSCommon.TBDataListRead(TerminalBaseData, "BI_LOCATION"));
						// The kind column shows the type name, which is what the bulk select and
						// release buttons match against.
						this.gdAutoAddress.SetData(rows, COL_KIND, MainDataList.DeviceTypes[TermNo].TypeName);

						// If the stored IPv4 value does not split into octets, the four cells stay
						// empty and the row counts as having no IPv4 address during allocation.
						if (SSCommon.IsSubStringIPv4(SSCommon.DBDataRead(SqlConn, touroom.TERM_NO_CD, "NE_MCAST_IPV4_ADDR"), out ipArray))
						{
							// The four octets fill the hidden IPv4 columns in order.
							this.gdAutoAddress.SetData(rows, COL_IPV4_1, SSCommon.GetArrayItem(ipArray, 0, false));
							this.gdAutoAddress.SetData(rows, COL_IPV4_2, SSCommon.GetArrayItem(ipArray, 1, false));
							this.gdAutoAddress.SetData(rows, COL_IPV4_3, SSCommon.GetArrayItem(ipArray, 2, false));
							this.gdAutoAddress.SetData(rows, COL_IPV4_4, SSCommon.GetArrayItem(ipArray, 3, false));
						}

						// The stored IPv6 text goes into the grid as read, and it is compared as
						// text during allocation.
						Ipv6 = SSCommon.DBDataRead(SqlConn, touroom.TERM_NO_CD, "NE_MCAST_IPV6_ADDR");
						this.gdAutoAddress.SetData(rows, COL_IPV6, Ipv6);
						// Every row starts unmarked; allocation sets this only where the computed
						// address differs.
						this.gdAutoAddress.SetData(rows, COL_UPDATE, false);

						rows++;
					}
				}

				// Only the select column can be edited; the other visible columns are read-only.
				this.gdAutoAddress.Cols[COL_SELECT].AllowEditing = true;
				this.gdAutoAddress.Cols[COL_TOU].AllowEditing = false;
				this.gdAutoAddress.Cols[COL_ROOM].AllowEditing = false;
				this.gdAutoAddress.Cols[COL_NUMBER].AllowEditing = false;
				this.gdAutoAddress.Cols[COL_NAME].AllowEditing = false;
				this.gdAutoAddress.Cols[COL_LOCATION].AllowEditing = false;
				this.gdAutoAddress.Cols[COL_KIND].AllowEditing = false;

				// セルの色を設定
				this.gdAutoAddress.Cols[COL_SELECT].StyleNew.BackColor = SSConst.m_ColorEditable;
				// Read-only columns get the title colour, and the editable select column gets the
				// editable colour.
				this.gdAutoAddress.Cols[COL_TOU].StyleNew.BackColor = SSConst.m_TitleGridColor;
				this.gdAutoAddress.Cols[COL_ROOM].StyleNew.BackColor = SSConst.m_TitleGridColor;
				this.gdAutoAddress.Cols[COL_NUMBER].StyleNew.BackColor = SSConst.m_TitleGridColor;
				this.gdAutoAddress.Cols[COL_NAME].StyleNew.BackColor = SSConst.m_TitleGridColor;
				this.gdAutoAddress.Cols[COL_LOCATION].StyleNew.BackColor = SSConst.m_TitleGridColor;
				this.gdAutoAddress.Cols[COL_KIND].StyleNew.BackColor = SSConst.m_TitleGridColor;
			}
			catch (Exception)
			{
				// Rethrown so the constructor reports it.
				throw;
			}
		}

		/// <summary>
		///  ラベルのフォント及びテキスト初期化処理
		/// </summary>
		private void InitializeFontAndLabelText()
		{
			// Every font is rebuilt from SSCommon.g_DefaultFont at the designer's sizes, which
			// replaces the designer's fixed font family.
			try
			{
				// Title and warning keep their bold and underline styles.
				this.lblTitle.Font = new Font(SSCommon.g_DefaultFont, 14.25F, FontStyle.Bold);
				this.lblRangeWarning.Font = new Font(SSCommon.g_DefaultFont, 9F, FontStyle.Underline);

				this.lblStartAddress.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.lblIpv4.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.txtIpv41.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.lblIpv4Dot1.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.txtIpv42.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.lblIpv4Dot2.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.txtIpv43.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.lblIpv4Dot3.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.txtIpv44.Font = new Font(SSCommon.g_DefaultFont, 9F);

				this.lblIpv6.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.txtIpv6.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.lblSelect.Font = new Font(SSCommon.g_DefaultFont, 9F);
				// The list label is bold at 11.25, and the constructor's width measurement uses
				// this font.
				this.lblTerList.Font = new Font(SSCommon.g_DefaultFont, 11.25F, FontStyle.Bold);

				//GridFont
				this.gdAutoAddress.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9F);

				this.lblKindSelect.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.cmbDeviceType.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.btnAllSelect.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.btnAllRelease.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.btnAutoAddress.Font = new Font(SSCommon.g_DefaultFont, 9F);
				this.btnCancel.Font = new Font(SSCommon.g_DefaultFont, 9F);

				// GUIの文言
				this.lblTitle.Text = SSConstLanguage.LanguageData.MultiAutoLblDisplayTitle;
				// Every text below comes from the language data and replaces the designer's text.
				this.lblRangeWarning.Text = SSConstLanguage.LanguageData.NeLblMultiRangeWarning;
				this.lblStartAddress.Text = SSConstLanguage.LanguageData.MultiAutoLblText_1;
				this.lblIpv4.Text = SSConstLanguage.LanguageData.MultiAutoLblIPv4Address;
				this.lblIpv6.Text = SSConstLanguage.LanguageData.MultiAutoLblIPv6Address;
				this.lblSelect.Text = SSConstLanguage.LanguageData.MultiAutoLblText_2;
				this.lblTerList.Text = SSConstLanguage.LanguageData.DlgCommonLblTermList;
				this.lblKindSelect.Text = SSConstLanguage.LanguageData.MultiAutoLblText_3;
				this.btnAllSelect.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkSelect;
				this.btnAllRelease.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkRelease;
				this.btnAutoAddress.Text = SSConstLanguage.LanguageData.MultiAutoBtnExec;
				this.btnCancel.Text = SSConstLanguage.LanguageData.DlgCommonBtnCancel;
			}
			catch (Exception)
			{
				throw;
			}
		}


		/// <summary>
		/// ウィンドウのリサイズ開始時処理
		/// </summary>
		/// <param name="sender">送信オブジェクト</param>
		/// <param name="e">イベントハンドラー</param>
		private void MulticastAddressAutoAllocation_ResizeBegin(object sender, EventArgs e)
		{
			// Exceptions here are only reported, so the resize still goes on.
			try
			{
				//リサイズ中にGridのスクロールが動かないように停止制御
				this.SuspendLayout();

				//変更する前のサイズを控える
				m_Height = this.Height;
				// Baseline sizes that ResizeEnd compares against.
				m_Width = this.Width;
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		/// <summary>
		/// ウィンドウのリサイズ終了時処理
		/// </summary>
		/// <param name="sender">送信オブジェクト</param>
		/// <param name="e">イベントハンドラー</param>
		private void MulticastAddressAutoAllocation_ResizeEnd(object sender, EventArgs e)
		{
			// A move without a size change skips the layout work but still resumes layout and
			// repaints.
			try
			{
				//枠操作した場合
				if (m_Width != this.Width || m_Height != this.Height)
				{
					//ウィンドウの位置
					Screen workingScreen = Screen.FromControl(this);
					// Width is first raised to 870 and then capped at the screen edge, so on a
					// narrow screen the cap wins.
					if(this.Width < WINDOW_MIN_WIDTH)
					{
						// The 870-pixel minimum comes first, and the screen cap below may then
						// lower it again.
						this.Width = WINDOW_MIN_WIDTH;
					}

					//横幅広げたら
					if(this.Width > (workingScreen.Bounds.Width - (this.Location.X - workingScreen.Bounds.Left)))
					{
						// Same screen cap as in the constructor. For example, a form at X 1000 on
						// a 1920-wide screen starting at 0 gets at most 920.
						this.Width = workingScreen.Bounds.Width - (this.Location.X - workingScreen.Bounds.Left);
					}

					// The minimum height keeps the grid, its scroll bar and the buttons visible.
					// For example, a grid top of 177, a 40-pixel button and a 17-pixel scroll bar
					// give 177+80+40+17+108 = 422; the screen limit below still wins.
					if(this.Height < this.gdAutoAddress.Location.Y + 80 + this.btnAutoAddress.Height + m_ScrollBarHeight + 108)
					{
						// The height is raised to the minimum and then capped by the screen
						// bottom.
						this.Height = this.gdAutoAddress.Location.Y + 80 + this.btnAutoAddress.Height + m_ScrollBarHeight + 108;
						if(this.Height > (workingScreen.Bounds.Height - (this.Location.Y - workingScreen.Bounds.Top)))
						{
							this.Height = workingScreen.Bounds.Height - (this.Location.Y - workingScreen.Bounds.Top);
						}
					}

					//リサイズ対応
					this.rctTitle.Size = new Size(this.Width - this.rctTitle.Location.X - 40, this.rctTitle.Size.Height);
					// Same sizing steps as the constructor, so both paths give the same layout for
					// a given form size.
					this.lblTitle.Size = new Size(this.Width - this.lblTitle.Location.X - 40 - TITLE_WIDTH_DIFF, this.lblTitle.Size.Height);
					this.gdAutoAddress.SetGridSize(this.Width - this.gdAutoAddress.Location.X - 40 - m_ScrollBarWidth, this.Height - this.gdAutoAddress.Location.Y - m_BottomDiff);
					this.lblTerList.Size = new Size(this.gdAutoAddress.Width - m_ScrollBarWidth, this.lblTerList.Height);
				}

				//スクロールが動かないように停止した制御を開始する
				this.ResumeLayout();

				//再描画
				this.rctTitle.Refresh();
				// The title rectangle is a shape control, so it is refreshed on its own before the
				// form is invalidated and laid out again.
				this.Invalidate();
				this.PerformLayout();
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		/// <summary>
		/// キャンセルボタン押下
		/// </summary>
		/// <param name="sender">送信オブジェクト</param>
		/// <param name="e">イベントハンドラー</param>
		private void btnCancel_Click(object sender, EventArgs e)
		{

			try
			{
				// Closes without saving. Nothing in the database has changed at this point, since
				// saving happens only inside the execute handler.
				this.Close();

			}
			catch (Exception ex)
			{
				SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}


        #region 自動生成コード
        private System.ComponentModel.IContainer components;
        private RectangleShape rctTitle;
        private ShapeContainer shapeContainer1;
        private System.Windows.Forms.Label lblTitle;
        private IxButton btnAllSelect;
        private System.Windows.Forms.Label lblStartAddress;
        private System.Windows.Forms.Label Label44;
        private System.Windows.Forms.Label lblSelect;
        private System.Windows.Forms.Label lblTerList;
        private BaseComboBoxNoEdit cmbDeviceType;
        private IxButton btnAllRelease;
        private IxButton btnCancel;
        private IxButton btnAutoAddress;
        private System.Windows.Forms.Label lblKindSelect;
        private System.Windows.Forms.Label lblIpv4Dot3;
        private System.Windows.Forms.Label lblIpv4Dot2;
        private System.Windows.Forms.Label lblIpv4Dot1;
        private BaseTextBoxNoEdit txtIpv44;
        private BaseTextBoxNoEdit txtIpv43;
        private BaseTextBoxNoEdit txtIpv42;
        private BaseTextBoxNoEdit txtIpv6;
        private System.Windows.Forms.Label lblIpv6;
        private System.Windows.Forms.Label lblIpv4;
        private BaseTextBoxNoEdit txtIpv41;
        /// <summary>
        /// Grid rows are the only state passed from allocation to SaveIPAddress: the hidden columns
        /// hold the new addresses and the update flag.
        /// </summary>
        private BaseGrid gdAutoAddress;
        private System.Windows.Forms.Label lblRangeWarning;
        #endregion

		/// <summary>
		/// 自動割り振り実行ボタン押下
		/// </summary>
		/// <param name="sender">送信オブジェクト</param>
		/// <param name="e">イベントハンドラー</param>
		private void btnAutoAddress_Click(object sender, EventArgs e)
		{
			// Stays null unless a row changed and the save starts; the finally clause handles both
			// cases.
			SQLiteConnection SqlConn = null;

			try
			{
				// v6の割り振りをしたかのフラグ
				bool isCreateV6 = false;
				// isCreateV4 and isCreateV6 record whether an address list could be computed, the
				// short flags whether fewer addresses than checked rows were placed, and isUpdate
				// whether any row's value changed.
				bool isCreateV4 = false;
				bool isShortV6 = false;
				bool isShortV4 = false;
				bool isUpdate = false;

				// Stays 0 unless IsCheckIpv4Input names an octet that failed CheckOctetData.
				int errOctetNo = 0;
				// Result of CheckInputData: 0 for all four octets given, 1 for none, 2 for some.
				int InputDataNo = 0;

				// 端末にチェックが一つもなかった場合はエラーにする。
				if (!IsTerminalListCheck())
				{
					SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoNotSelect);
					return;
				}

				//チェックで選択された対象数
				int cnt = 0;
				// cnt counts only rows in the Checked state. It is both the number of addresses
				// asked for and the number of checked rows in the address maps below.
				for (int row = this.gdAutoAddress.Rows.Fixed; row < this.gdAutoAddress.Rows.Count; row++)
				{
					if (this.gdAutoAddress.GetCellCheck(row, COL_SELECT) == CheckEnum.Checked)
					{
						cnt++;
					}
				}

				// IPv6アドレスの入力内容チェック
				if (!String.IsNullOrEmpty(this.txtIpv6.Text))
				{
					// A non-empty IPv6 box must pass validation before anything else happens; an
					// empty box simply skips IPv6 allocation.
					if (!IsCheckIpv6Input())
					{
						this.txtIpv6.Focus();
						this.txtIpv6.SelectAll();
						SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoInputIPErr);
						return;
					}

					// IPv6アドレスが設定されている
					isCreateV6 = true;
				}

				// IPv4アドレスは「間にドットを挿入した連続的に4桁」で「各オクテッド値が0から255まで」で「クラスDのアドレス範囲内」に入力があるかを判定する
				InputDataNo = CheckInputData();
				// Partial IPv4 input is refused before any range checks.
				if (InputDataNo == 2)
				{
					this.txtIpv41.Focus();
					this.txtIpv41.SelectAll();
					SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoNoInputIP);
					return;
				}
				else if(InputDataNo == 0 || InputDataNo == 3)
				{
					// The checks below run only when IsCheckIpv4Input failed, and they decide
					// which box takes focus. Addresses in SSConst.aryErrorIPv4 are refused
					// outright; the first octet must be 224–239 and the others 1–255.
					if (!IsCheckIpv4Input(ref errOctetNo))
					{
						//IPv4が入力されている場合のみエラーとする
						string chkIPv4 = string.Empty;
						chkIPv4 = this.txtIpv41.Text;
						chkIPv4 += "." + this.txtIpv42.Text;
						chkIPv4 += "." + this.txtIpv43.Text;
						chkIPv4 += "." + this.txtIpv44.Text;
						if (SSConst.aryErrorIPv4.Contains(chkIPv4))
						{
							this.txtIpv41.Focus();
							this.txtIpv41.SelectAll();
							SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoInputIPErr);
							return;
						}

						// Each octet is checked in order, and the first one out of range takes
						// focus. The second to fourth octets must lie in 1–255.
						if (SSCommon.TryParseInt32(this.txtIpv41.Text) < 224 || errOctetNo == 1)
						{
							this.txtIpv41.Focus();
							this.txtIpv41.SelectAll();
							SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoInputIPErr);
							return;
						}
						else if (SSCommon.TryParseInt32(this.txtIpv41.Text) > 239)
						{
							this.txtIpv41.Focus();
							this.txtIpv41.SelectAll();
							SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoInputIPErr);
							return;
						}

						if (SSCommon.TryParseInt32(this.txtIpv42.Text) < 1 || errOctetNo == 2)
						{
							this.txtIpv42.Focus();
							this.txtIpv42.SelectAll();
							SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoInputIPErr);
							return;
						}
						else if (SSCommon.TryParseInt32(this.txtIpv42.Text) > 255)
						{
							this.txtIpv42.Focus();
							this.txtIpv42.SelectAll();
							SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoInputIPErr);
							return;
						}

						if (SSCommon.TryParseInt32(this.txtIpv43.Text) < 1 || errOctetNo == 3)
						{
							this.txtIpv43.Focus();
							this.txtIpv43.SelectAll();
							SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoInputIPErr);
							return;
						}
						else if (SSCommon.TryParseInt32(this.txtIpv43.Text) > 255)
						{
							this.txtIpv43.Focus();
							this.txtIpv43.SelectAll();
							SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoInputIPErr);
							return;
						}

						if (SSCommon.TryParseInt32(this.txtIpv44.Text) < 1 || errOctetNo == 4)
						{
							this.txtIpv44.Focus();
							this.txtIpv44.SelectAll();
							SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoInputIPErr);
							return;
						}
						else if (SSCommon.TryParseInt32(this.txtIpv44.Text) > 255)
						{
							this.txtIpv44.Focus();
							this.txtIpv44.SelectAll();
							SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoInputIPErr);
							return;
						}
					}
				}

				// With no IPv4 input the run needs an IPv6 start address; otherwise there is
				// nothing to allocate.
				if(InputDataNo == 1 && !isCreateV6)
				{
					// Neither protocol has a start address, so nothing would be allocated.
					this.txtIpv41.Focus();
					this.txtIpv41.SelectAll();
					SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoNoInputIP);
					return;
				}

				// Nothing in the grid has changed before this confirmation, so cancelling leaves
				// the dialog as it was.
				if (SSCommon.MessageConfirm(MessageCommon.MsgConfIPAuto, true) == DialogResult.Cancel)
				{
					// Cancelling here returns before any grid cell or database value has been
					// touched.
					return;
				}

				if(isCreateV6)
				{
					// 先に配列ごとなどを検査してからでないと足りない場合などしょうがないので
					string[] arrayHostAdd = null;
					// Addresses of unchecked rows go to CreateIPv6Address as addresses already in
					// use. The old addresses of checked rows are left out, since those rows are
					// being reassigned.
					ArrayList arrayAssign = new ArrayList();
					List<string> sortedHostList = new List<string>();
					// Maps each checked row to its current IPv6 address split by ChangeStringv6,
					// or to null when it has none. Its keys become the list of rows to rewrite.
					Dictionary<int, string[]> addressList = new Dictionary<int, string[]>();

                    // IPv6 アドレス情報
					string chkIpV6 = string.Empty;

					int[] editableRows;

					// 割り振りをする対象の数だけ配列の数を数える
					for(int rows = gdAutoAddress.Rows.Fixed; rows < gdAutoAddress.Rows.Count; rows++)
					{
						// The IPv6 cell is read as text; an empty cell means the row has no
						// address yet.
						chkIpV6 = SSCommon.TryParseString(this.gdAutoAddress.GetData(rows, COL_IPV6));

						// 「IPv6のアドレス情報」が入力の場合はIPv6の割り振りを行わない
                        if (!String.IsNullOrEmpty(chkIpV6))
						{
							// 文字配列に変換する
							arrayHostAdd = SSCommon.ChangeStringv6(chkIpV6);

							// 文字配列を変数として設定する
							if (gdAutoAddress.GetCellCheck(rows, COL_SELECT) == CheckEnum.Checked)
							{
								// チェックボックスにチェックを入れている場合は、
								// その端末のIPv6は抽出せずにコードに計算時も無視する。
								// また、実際に保存する時にどのIPv6を書き換えるか確定するために後で使用する。
								addressList.Add(rows, arrayHostAdd);
							}
							else
							{
								// IPv6のアドレス昇順での並び替えをするため、下記で計算する
								arrayAssign.Add(arrayHostAdd);
							}
						}
						else
						{
							if (gdAutoAddress.GetCellCheck(rows, COL_SELECT) == CheckEnum.Checked)
							{
								// Checked rows without an address still need one, so they go in
								// with null.
								addressList.Add(rows, null);
							}
						}
					}

					// 書き換え対象の、グリッドの行を取得
					editableRows = addressList.Keys.ToArray();

					// IPv6のアドレス情報の割り振りを行うかどうかを判定
					// 入力された値が範囲外（FFFF:FFFF:FFFF:FFFF:FFFF:FFFF:FFFF:FFFF → FFFF:FFFF:FFFF:FFFF:0:0:0:0）になったら入力エラーとして、警告を表示する
					isCreateV6 = SSCommon.CreateIPv6Address(this.txtIpv6.Text, cnt, arrayAssign, ref sortedHostList, "MulticastAddressAutoAllocation");

					//falseの場合は範囲外が入力された。
					if (isCreateV6)
                    {
						// 指定した開始IPアドレスから「検索＆配置対象の数」分に ぴったりその数分のIPアドレスが存在していない場合の処理
						// 例:100台検索&配置、「::」始まりで割り振りの場合。
						//  →全部そろっている場合は99台のIPアドレスしか存在しない(0始まり)
						if (sortedHostList.Count != cnt)
						{
							// 今回足せる分以外のアドレスでの決めなおしが必要
							isShortV6 = true;

							// 重複削除をするためのリスト
							ArrayList dupl = new ArrayList();

							// リストに取得したアドレスだけの中から指定していないアドレスを抽出する作業
							for (int row = sortedHostList.Count; row < cnt; row++)
							{
								// Checked rows from index sortedHostList.Count up to cnt - 1
								// receive no new address and keep their old one. For example, cnt
								// 5 and three computed addresses leave editableRows[3] and
								// editableRows[4] unchanged, and their existing addresses go into
								// dupl.
								int focus = editableRows[row];
								if (addressList[focus] != null)
								{
									dupl.Add(addressList[focus]);
								}
							}

							// 足りないアドレスがあった場合は、あたらしいアドレスが入った
							// リストを作る。
							for (int rows = sortedHostList.Count - 1; rows >= 0; rows--)
							{

								// 今回足したアドレスの中にすでに入力されているアドレスが決定されていたら除外する
								if (SSCommon.IsOverlapIPv6(SSCommon.ChangeStringv6(sortedHostList[rows]), dupl))
								{
									// The list is walked backwards so that RemoveAt does not shift
									// entries not yet visited. A computed address that collides
									// with an address kept by another row is dropped, and the row
									// it would have gone to keeps its own address, which joins
									// dupl.
									sortedHostList.RemoveAt(rows);
									int nInfocus = editableRows[rows];
									if (addressList[nInfocus] != null)
									{
										dupl.Add(addressList[nInfocus]);
									}
								}
							}
						}

						// 元々入力があったアドレスは上書きする
						for (int cntRsp = 0; cntRsp < sortedHostList.Count; cntRsp++)
                        {
                            // The i-th computed address goes to the i-th checked row.
                            int focus = editableRows[cntRsp];
							if (addressList[focus] != null)
							{
								// The old address is turned back into text so it can be compared
								// with the computed string.
								chkIpV6 = SSCommon.TryParseIPv6(addressList[focus]);
							}
							else
							{
								chkIpV6 = string.Empty;
							}

                            // Equal text means the row already has this address, so it is neither
                            // rewritten nor flagged.
                            if (sortedHostList[cntRsp] != chkIpV6)
                            {
								// 割り振った結果が元の設定と異なるなら、チェックして計算した内容を書き換える
								this.gdAutoAddress.SetData(focus, COL_IPV6, sortedHostList[cntRsp]);

								// 割り振り対象となっているならチェックをつける
								this.gdAutoAddress.SetData(focus, COL_UPDATE, true);

								// At least one row now needs saving.
								isUpdate = true;
							}

						}
					}
					else
					{
						// No address list could be computed from the IPv6 start address, so the
						// handler stops before IPv4 allocation and nothing is saved.
						this.txtIpv6.Focus();
						this.txtIpv6.SelectAll();
						SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoNoAllocIpv6);
						return;
					}
				}

				if(InputDataNo == 0 || InputDataNo == 3)
				{
					//IPv4アドレスを算出
					int[] ipConcat = new int[4];

					int[] defaultNo = new int[] { 128, 0, 0, 0 };
					string[] ipv4 = new string[4];

					// Addresses of unchecked rows, passed as already in use; sortedIpv4Lists
					// receives the computed addresses.
					List<string> plasticIpv4Arrays = new List<string>();
					List<string> sortedIpv4Lists = new List<string>();

					// Maps each checked row to its current dotted IPv4 text, or to the empty
					// string when the first octet cell is empty.
					Dictionary<int, string> addressList = new Dictionary<int, string>();

					string chkIpv4 = string.Empty;

					// オクテッドの値を格納していく配列
					ipConcat[0] = SSCommon.TryParseInt32(this.txtIpv41.Text);
					// The start octets go to CreateIPv4Address as integers.
					ipConcat[1] = SSCommon.TryParseInt32(this.txtIpv42.Text);
					ipConcat[2] = SSCommon.TryParseInt32(this.txtIpv43.Text);
					ipConcat[3] = SSCommon.TryParseInt32(this.txtIpv44.Text);

					int[] updateRow;

					// 割り振りをする対象の数だけ検査する数を数える
					for (int rows = this.gdAutoAddress.Rows.Fixed; rows < this.gdAutoAddress.Rows.Count; rows++)
					{
						// A row counts as having an IPv4 address when its first octet cell is
						// non-empty.
						ipv4[0] = SSCommon.TryParseString(this.gdAutoAddress.GetData(rows, COL_IPV4_1));

						// 「IPv4のアドレス情報」が入力の場合はIPv4の割り振りを行わない
						if (!String.IsNullOrEmpty(ipv4[0]))
						{
							ipv4[1] = SSCommon.TryParseString(this.gdAutoAddress.GetData(rows, COL_IPV4_2));
							ipv4[2] = SSCommon.TryParseString(this.gdAutoAddress.GetData(rows, COL_IPV4_3));
							ipv4[3] = SSCommon.TryParseString(this.gdAutoAddress.GetData(rows, COL_IPV4_4));

							// 文字列配列から文字列を作成
							chkIpv4 = SSCommon.PlasticIPAddress(ipv4);

							// 文字配列を変数として設定する
							if (this.gdAutoAddress.GetCellCheck(rows, COL_SELECT) == CheckEnum.Checked)
							{
								// The old dotted address is kept for the comparison and the
								// duplicate handling below.
								addressList.Add(rows, chkIpv4);
							}
							else
							{
								// 文字列配列から文字列を作成
								plasticIpv4Arrays.Add(chkIpv4);
							}
						}
						else
						{
							if (this.gdAutoAddress.GetCellCheck(rows, COL_SELECT) == CheckEnum.Checked)
							{
								// Checked rows with no IPv4 address get an empty entry, so every
								// checked row has a key.
								addressList.Add(rows, string.Empty);
							}
						}
					}

					// 書き換え対象の、グリッドの行を取得
					updateRow = addressList.Keys.ToArray();

					// 選択された対象数分のアドレスを算出できるか？
					isCreateV4 = SSCommon.CreateIPv4Address(ipConcat, defaultNo, cnt, plasticIpv4Arrays, ref sortedIpv4Lists, "MulticastAddressAutoAllocation");
					// Same shortfall handling as for IPv6, with text addresses and IsOverlapIPv4.
					if (isCreateV4)
					{
						// 指定した開始IPアドレスから「検索＆配置対象の数」分に ぴったりその数分のIPアドレスが存在していない場合の処理
						// 例:100台検索&配置、「224.0.0.0」始まりで割り振りの場合。
						//  →全部そろっている場合は99台のIPアドレスしか存在しない(0始まり)
						if (sortedIpv4Lists.Count != cnt)
						{
							// 今回足せる分以外のアドレスでの決めなおしが必要
							isShortV4 = true;

							List<string> dupl = new List<string>();

							// リストに取得したアドレスだけの中から指定していないアドレスを抽出する作業
							for (int row = sortedIpv4Lists.Count; row < cnt; row++)
							{
								// Rows past the computed count keep their address, which is
								// recorded as taken.
								int irow = updateRow[row];
								if (!String.IsNullOrEmpty(addressList[irow]))
								{
									dupl.Add(addressList[irow]);
								}
							}

							// 足りないアドレスがあった場合は、あたらしいアドレスが入った
							// リストを作る。
							for (int rows = sortedIpv4Lists.Count - 1; rows >= 0; rows--)
							{
								// 今回足したアドレスの中にすでに入力されているアドレスが決定されていたら除外する
								if (SSCommon.IsOverlapIPv4(sortedIpv4Lists[rows], dupl))
								{
									// Reverse walk, so removals don't disturb the entries still to
									// be visited; the row that loses its address keeps its old
									// one.
									sortedIpv4Lists.RemoveAt(rows);
									int irow = updateRow[rows];
									if (!String.IsNullOrEmpty(addressList[irow]))
									{
										dupl.Add(addressList[irow]);
									}
								}
							}
						}
					}

					if(isCreateV4)
					{
						// IPv4アドレスの割り振り
						List<string> splitIp = null;
						for (int cntRsp = 0; cntRsp < sortedIpv4Lists.Count; cntRsp++)
						{
							// Pairs computed addresses with checked rows by position, as in the
							// IPv6 step.
							int row = updateRow[cntRsp];

							// 割り振った結果が元の設定と異なるなら、チェックして計算した内容を書き換える
							if (sortedIpv4Lists[cntRsp] != addressList[row])
							{
								// The dotted result is split on "." into four octet strings for
								// the hidden columns.
								splitIp = SSCommon.SubStringData(sortedIpv4Lists[cntRsp], ".");

								this.gdAutoAddress.SetData(row, COL_IPV4_1, splitIp[0]);
								this.gdAutoAddress.SetData(row, COL_IPV4_2, splitIp[1]);
								this.gdAutoAddress.SetData(row, COL_IPV4_3, splitIp[2]);
								this.gdAutoAddress.SetData(row, COL_IPV4_4, splitIp[3]);

								// 割り振り対象となっているならチェックをつける
								this.gdAutoAddress.SetData(row, COL_UPDATE, true);

								// A changed IPv4 address also marks the row for saving.
								isUpdate = true;
							}
						}
					}
					else
					{
						// 選択された対象数分のアドレスを算出できない時
						this.txtIpv41.Focus();
						// Returning here leaves any IPv6 values already written to the grid in
						// place, but nothing is saved.
						this.txtIpv41.SelectAll();
						SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoNoAllocIpv4);
						return;
					}
				}

				//変更対象の端末があるか
				if(isUpdate)
				{
					// 処理の経過件数を表示するダイアログを出力するための件数を格納する文字列
					string btnName = MessageCommon.MsgExec;
					// g_MsgForm is a shared static. The worker updates it through FormChg and
					// closes it through ThreadDialogEnd.
					string msgTitle = MessageCommon.MsgSaving;
					// The total counts every data row, not only changed ones, to match the per-row
					// counter in SaveIPAddress. For example, 25 rows give "0000/0025".
					string numFormat = (SSCommon.ZeroFillFormat(0, 4) + "/" + (SSCommon.ZeroFillFormat(this.gdAutoAddress.Rows.Count - this.gdAutoAddress.Rows.Fixed, 4)));
					string msgContents = MessageCommon.MsgComDataMake.Replace("[ReplaceString]", numFormat);

					// 処理の経過件数を表示するダイアログを生成する
					SSCommon.g_MsgForm = SSCommon.CreateCountDialog(btnName, msgTitle, msgContents);

					// The connection and the shared transaction are opened only when a row
					// changed. Both are released in the finally clause of this method, and
					// SaveIPAddress commits through the same shared transaction.
					SqlConn = SQLCommon.OpenDataBese(true);
					SQLConst.g_Sqltrans = SQLCommon.BeginTransaction(SqlConn);

					// Cleared first so an error from an earlier attempt in the same dialog is not
					// reported again.
					m_SaveError = null;
					// The connection is the worker's only argument, packed as an object array for
					// ParameterizedThreadStart.
					object[] args = new object[] { SqlConn };
					// The save runs on a worker thread while ShowDialog below blocks this handler.
					// The thread's finally block invokes ThreadDialogEnd, and that is what lets
					// ShowDialog return, so this method's finally clause closes the connection
					// only after the worker is done with it.
					m_Thread = new Thread(new ParameterizedThreadStart(SaveIPAddress));
					m_Thread.Start(args);

					// 処理の経過件数を表示するダイアログを開く
					SSCommon.g_MsgForm.ShowDialog(this);

					// 保存処理で例外が発生した場合は、ウィンドウを閉じずにエラーを表示する
					if (m_SaveError != null)
					{
						// On a failed save the dialog stays open with the computed values still in
						// the grid, and the transaction is disposed without a commit in finally.
						SSCommon.MessageError(GetType().Name, "SaveIPAddress", m_SaveError);
						return;
					}
				}

				//処理に成功した時だけ、ウィンドウを閉じて終了する。
				if (isCreateV4 || isCreateV6)
				{
					// Reached whenever an address list was computed, including runs where no row
					// changed and nothing was saved.
					this.DialogResult = DialogResult.OK;
					this.Close();
				}

				//自動割り振りでIPv4を変更しなかった端末がいるならメッセージを表示する
				if (isShortV4)
				{
					// These warnings come after Close has been called, telling the user that some
					// checked terminals kept their old address.
					SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoNoAllocTermIpv4);
				}

				//自動割り振りでIPv6を変更しなかった端末がいるならメッセージを表示する
				if (isShortV6)
				{
					SSCommon.MessageWarning(MessageCommon.MsgWarIPAutoNoAllocTermIpv6);
				}
			}
			catch (Exception ex)
			{
				// Validation failures return early with their own warnings; only unexpected
				// exceptions reach this point.
				SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
			finally
			{
				// This runs on every exit path, including the early returns; SqlConn is still null
				// on paths that never reached the save.
				if (SQLConst.g_Sqltrans != null)
				{
					// Disposes the shared transaction whether or not SaveIPAddress committed it.
					SQLCommon.TransDispose();
				}

				SQLCommon.CloseDataBese(ref SqlConn);
			}
		}

		/// <summary>
		/// 一括にチェックを入れる
		/// </summary>
		/// <param name="sender">送信オブジェクト</param>
		/// <param name="e">イベントハンドラー</param>
		private void btnAllSelect_Click(object sender, EventArgs e)
		{
			try
			{
				// The device type chosen in the combo box is passed on as a string and matched
				// against the kind column.
				String termKind = SSCommon.TryParseString(this.cmbDeviceType.SelectedItem);
				bool flg = true;
				// 6 is the index of COL_KIND, passed with the chosen device type name.
				SSCommon.btnAllSet(this.gdAutoAddress, termKind, flg, COL_SELECT, 6);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		/// <summary>
		/// 一括に選択を解除する
		/// </summary>
		/// <param name="sender">送信オブジェクト</param>
		/// <param name="e">イベントハンドラー</param>
		private void btnAllRelease_Click(object sender, EventArgs e)
		{
			try
			{
				String termKind = SSCommon.TryParseString(this.cmbDeviceType.SelectedItem);
				bool flg = false;
				// Same as the bulk select, but clears the select column for the chosen type.
				SSCommon.btnAllSet(this.gdAutoAddress, termKind, flg, COL_SELECT, 6);
			}
			catch (Exception ex)
			{
				SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		/// <summary>
		/// 画面項目より基本表示パラメーターの設定値を保存します。
		/// </summary>
		/// <param name="args">スレッド実行時引数</param>
		private void SaveIPAddress(object args)
		{
			try
			{
				// Runs on the worker thread. The connection was opened and the transaction begun
				// on the UI thread, and both are released by the caller after the progress dialog
				// closes.
				SQLiteConnection SqlConn = (SQLiteConnection)((object[])args)[0];
				string TermId = string.Empty;
				TerminalDataList wTerminalUpdateData = null;
				TerminalBaseDataList wTerminalBaseUpdateData = null;
				//NE_IPV4_ADDRのデータ格納用
				string OldIPv4 = string.Empty;
				//******************************************************
				//画面項目より基本表示パラメーターの設定値を保存します。
				//******************************************************

				string ipv41 = string.Empty;
				string ipv42 = string.Empty;
				string ipv43 = string.Empty;
				string ipv44 = string.Empty;
				string ipv6 = string.Empty;

				List<string> addressList = new List<string>();
				// A one-element list passed unchanged to ReadWriteSettingFile for every row.
				addressList.Add("NE");

				// A copy of the field list for NE_MCAST_IPV4_ADDR_1, used only when config output
				// is off.
				List<string> exceptionNoIndex = new List<string>(SQLConst.ListKey_MCAST_IPV4_ADDR_1);

				SSCommon.GCCollect();

				string disp = string.Empty;
				string msg = string.Empty;
				for (int rows = this.gdAutoAddress.Rows.Fixed; rows < this.gdAutoAddress.Rows.Count; rows++)
				{
					disp = SSCommon.ZeroFillFormat(rows - this.gdAutoAddress.Rows.Fixed + 1, 4) + "/" + (SSCommon.ZeroFillFormat(this.gdAutoAddress.Rows.Count - this.gdAutoAddress.Rows.Fixed, 4));
					msg = MessageCommon.MsgComDataMake.Replace("[ReplaceString]", disp);
					// BeginInvoke posts the progress text without waiting. The counter covers
					// every data row, including rows skipped below; for example, row 3 of 25 shows
					// "0003/0025".
					this.BeginInvoke(new SSCommon.CountDialogDelegate(SSCommon.FormChg), new object[] { msg });

					//更新欄が「●」以外の端末は更新処理をスキップ
					if (this.gdAutoAddress.GetCellCheck(rows, COL_UPDATE) != CheckEnum.Checked)
					{
						// Only rows whose update flag was set during allocation are saved; the
						// others only advance the counter.
						continue;
					}

					// COL_NUMBER is hidden but holds the terminal key that indexes
					// TerminalBaseList.
					TermId = SSCommon.TryParseString(this.gdAutoAddress.GetData(rows, COL_NUMBER));

					// Base data is shared and passed as is; the per-terminal data list is built
					// anew for each row.
					wTerminalBaseUpdateData = MainDataList.TerminalBaseList[TermId];
					wTerminalUpdateData = new TerminalDataList();

					// The new list is initialised and then filled from the database, so fields not
					// changed below keep their stored values.
					SSCommon.SettingDataInit(ref wTerminalUpdateData);

					// With config output on, the whole terminal record is read so the full file
					// can be rewritten. Otherwise only the minimum set from NE_MCAST_IPV4_ADDR_1
					// is read, and exceptionNoIndex goes to the writer below.
					if (MainDataList.SupportData.bConfigFileOutput)
					{
						SSCommon.IsDBDataAllRead(SqlConn, TermId, ref wTerminalUpdateData, false);
					}
					else
					{
						SSCommon.IsDBDataMinimumRead(SqlConn, TermId, ref wTerminalUpdateData, "NE_MCAST_IPV4_ADDR_1", false);
						// OldIPv4 is read here, and it is overwritten below when the grid row has
						// four octets.
						OldIPv4 = SSCommon.DBDataRead(SqlConn, TermId, "NE_MCAST_IPV4_ADDR");
					}

					// The values come from the grid columns written during allocation, not from
					// the database.
					ipv41 = SSCommon.TryParseString(this.gdAutoAddress.GetData(rows, COL_IPV4_1));
					ipv42 = SSCommon.TryParseString(this.gdAutoAddress.GetData(rows, COL_IPV4_2));
					ipv43 = SSCommon.TryParseString(this.gdAutoAddress.GetData(rows, COL_IPV4_3));
					ipv44 = SSCommon.TryParseString(this.gdAutoAddress.GetData(rows, COL_IPV4_4));
					ipv6 = SSCommon.TryParseString(this.gdAutoAddress.GetData(rows, COL_IPV6));

					// IPv4アドレス的なものがあるかを検査する
					if (!String.IsNullOrEmpty(ipv41) && !String.IsNullOrEmpty(ipv42) && !String.IsNullOrEmpty(ipv43) && !String.IsNullOrEmpty(ipv44))
					{
						// OldIPv4 is reused to hold the new dotted address, which is written along
						// with each octet field.
						OldIPv4 = ipv41 + "." + ipv42 + "." + ipv43 + "." + ipv44;
						SSCommon.TDataListWrite(ref wTerminalUpdateData, "NE_MCAST_IPV4_ADDR", OldIPv4);
						SSCommon.TDataListWrite(ref wTerminalUpdateData, "NE_MCAST_IPV4_ADDR_1", ipv41);
						SSCommon.TDataListWrite(ref wTerminalUpdateData, "NE_MCAST_IPV4_ADDR_2", ipv42);
						SSCommon.TDataListWrite(ref wTerminalUpdateData, "NE_MCAST_IPV4_ADDR_3", ipv43);
						SSCommon.TDataListWrite(ref wTerminalUpdateData, "NE_MCAST_IPV4_ADDR_4", ipv44);
					}

					// An empty IPv6 cell leaves the stored IPv6 address unchanged.
					if (!String.IsNullOrEmpty(ipv6))
					{
						// The IPv6 address is written only when the row has IPv6 text; it may be
						// an unchanged value when only IPv4 changed.
						SSCommon.TDataListWrite(ref wTerminalUpdateData, "NE_MCAST_IPV6_ADDR", ipv6);
					}

					//****************************
					//iconfigファイル保存処理呼び出し
					//****************************
					if (MainDataList.SupportData.bConfigFileOutput)
					{
						// With config output on, the full data is written and the setting file is
						// produced.
						SSCommon.ReadWriteSettingFile(SqlConn, TermId, wTerminalUpdateData, wTerminalBaseUpdateData, addressList, MainDataList.SupportData.bConfigFileOutput);
					}
					else
					{
						// The overload with exceptionNoIndex is used when config output is off.
						SSCommon.ReadWriteSettingFile(SqlConn, TermId, wTerminalUpdateData, wTerminalBaseUpdateData, addressList, exceptionNoIndex, MainDataList.SupportData.bConfigFileOutput);
					}
				}

				// Commit is reached only when every marked row was written without an exception.
				// Otherwise the exception is logged and kept for the caller, and the transaction stays uncommitted
				// for TransDispose in the caller's finally clause.
				SQLCommon.Commit();
			}
			catch (Exception ex)
			{
				// The error is logged here and handed to the UI thread through m_SaveError,
				// because this thread can't show it.
				SSCommon.WriteLog("Exception::MulticastAddressAutoAllocation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
				m_SaveError = ex;
			}
			finally
			{
				//進捗ダイアログを終了する
				this.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), new object[] { m_Thread });
			}
		}


		/// <summary>
		/// IPv4アドレスの入力状況を判定する
		/// </summary>
		/// <returns>0:全オクテッド入力あり 1:入力なし 2:一部のみ入力</returns>
		private int CheckInputData()
		{
			// Starts at 0 and stays 0 when all four boxes have text.
			int ret = 0;

			try
			{
				// IPv4の4オクテッドすべてが入力されている場合は0
				// IPv4が入力されていない場合は1
				// IPv4が一部のみ入力されている場合は2
				bool isInput = false;

				// Any non-empty box counts as input; only then is completeness checked.
				if (!String.IsNullOrEmpty(this.txtIpv41.Text) || !String.IsNullOrEmpty(this.txtIpv42.Text) || !String.IsNullOrEmpty(this.txtIpv43.Text) || !String.IsNullOrEmpty(this.txtIpv44.Text))
				{
					isInput = true;
				}

				if (isInput)
				{
					// This is reached only when at least one box has text, so 2 always means
					// partial input.
					if (this.txtIpv41.Text.Length <= 0 || this.txtIpv42.Text.Length <= 0 || this.txtIpv43.Text.Length <= 0 || this.txtIpv44.Text.Length <= 0)
					{
						ret = 2;
					}
				}
				else
				{
					// All four boxes are empty.
					ret = 1;
				}
			}
			catch (Exception ex)
			{
				// The error is shown and then rethrown, so the click handler's catch reports it
				// again.
				SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
				throw;
			}

			return ret;
		}

		/// <summary>
		/// IPv6アドレスの検査
		/// </summary>
		private bool IsCheckIpv6Input()
		{
			// The result is false when parsing fails, and otherwise whatever the host check
			// returns.
			bool ret = true;

			try
			{
				IPAddress outAdd = null;

				// IPAddress.TryParse also accepts some non-IPv6 text, such as a bare number, so in
				// those cases the host check below decides.
				if (!IPAddress.TryParse(this.txtIpv6.Text, out outAdd))
				{
					// IPv6のパースで落ちてきた場合は無条件に無効にする。
					ret = false;
				}
				else
				{
					ErrChkCommon errChk = new ErrChkCommon();

					// The host check uses the data type configured for NE_MCAST_IPV6_ADDR in
					// InputStyle.
					ret = errChk.IsValueHostIPv6(this.txtIpv6.Text, MainDataList.InputStyle["NE_MCAST_IPV6_ADDR"].DataType);
				}
			}
			catch (Exception)
			{
				throw;
			}

			return ret;

		}

		/// <summary>
		/// IPv4アドレスの検査
		/// </summary>
		/// <param name="errOctetNo">エラーを出したオクテッド番号</param>
		private bool IsCheckIpv4Input(ref int errOctetNo)
		{
			// errOctetNo is set only when CheckOctetData fails. Parse and range failures leave it
			// untouched, so the caller's follow-up checks find the failing box.
			bool ret = true;

			try
			{
				// errOctetNo reports only the first octet that fails; later octets are not
				// examined.
				if (!SSCommon.CheckOctetData(this.txtIpv41.Text))
				{
					errOctetNo = 1;
					ret = false;
				}
				else if (!SSCommon.CheckOctetData(this.txtIpv42.Text))
				{
					errOctetNo = 2;
					ret = false;
				}
				else if (!SSCommon.CheckOctetData(this.txtIpv43.Text))
				{
					errOctetNo = 3;
					ret = false;
				}
				else if (!SSCommon.CheckOctetData(this.txtIpv44.Text))
				{
					errOctetNo = 4;
					ret = false;
				}

				// A bad octet returns here, before the format parse and the range check.
				if (!ret)
				{
					return ret;
				}

				// IPv4アドレス形式に当てはまっていない場合は無効にする。
				if (!SSCommon.IsTryParseIPv4(this.txtIpv41.Text + "." + this.txtIpv42.Text + "." + this.txtIpv43.Text + "." + this.txtIpv44.Text))
				{
					// The four boxes are joined with dots and must also parse as an IPv4 address.
					ret = false;
				}

				if (ret)
				{
					// The first octet must lie in 224–239, the IPv4 multicast range.
					if (SSCommon.TryParseInt32(this.txtIpv41.Text) < 224)
					{
						// For example, 223 and 240 are refused and 224 and 239 accepted.
						ret = false;
					}
					else if (SSCommon.TryParseInt32(this.txtIpv41.Text) > 239)
					{
						ret = false;
					}
				}
			}
			catch (Exception)
			{
				throw;
			}

			return ret;

		}

		/// <summary>
		/// 端末リストに選択された端末があるかを判定する
		/// </summary>
		private bool IsTerminalListCheck()
		{
			// Returns true as soon as one row qualifies, and false for an empty grid.
			bool ret = false;
			try
			{

				for (int rows = this.gdAutoAddress.Rows.Fixed; rows < this.gdAutoAddress.Rows.Count; rows++)
				{

					// チェックがONになってる端末がいるか調べる
					CheckEnum chk = this.gdAutoAddress.GetCellCheck(rows, COL_SELECT);

					// 対象となる状態の端末が一つでもあるかチェックする
					if (chk == CheckEnum.Checked || chk == CheckEnum.TSUnchecked)
					{
						// A row in the TSUnchecked state also counts as selected here, unlike the
						// Checked-only count in the click handler.
						ret = true;
					}

					if (ret)
					{
						// Stops at the first selected row.
						break;
					}
				}

			}
			catch (Exception)
			{
				throw;
			}

			return ret;
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container before the base form disposes its controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. InitializeGrid later replaces the two fixed rows and the vertical
		/// scroll bar, and the constructor replaces fonts, texts, input masks and sizes.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MulticastAddressAutoAllocation));
			this.Label44 = new System.Windows.Forms.Label();
			this.btnCancel = new QuaviLin.Controls.IxButton();
			this.btnAutoAddress = new QuaviLin.Controls.IxButton();
			this.btnAllRelease = new QuaviLin.Controls.IxButton();
			this.cmbDeviceType = new SupportTool.Controls.BaseComboBoxNoEdit();
			this.lblTerList = new System.Windows.Forms.Label();
			this.lblSelect = new System.Windows.Forms.Label();
			this.lblStartAddress = new System.Windows.Forms.Label();
			this.btnAllSelect = new QuaviLin.Controls.IxButton();
			this.lblTitle = new System.Windows.Forms.Label();
			this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
			this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
			this.lblKindSelect = new System.Windows.Forms.Label();
			this.lblIpv4Dot3 = new System.Windows.Forms.Label();
			this.lblIpv4Dot2 = new System.Windows.Forms.Label();
			this.lblIpv4Dot1 = new System.Windows.Forms.Label();
			this.txtIpv44 = new SupportTool.Controls.BaseTextBoxNoEdit();
			this.txtIpv43 = new SupportTool.Controls.BaseTextBoxNoEdit();
			this.txtIpv42 = new SupportTool.Controls.BaseTextBoxNoEdit();
			this.txtIpv6 = new SupportTool.Controls.BaseTextBoxNoEdit();
			this.lblIpv6 = new System.Windows.Forms.Label();
			this.lblIpv4 = new System.Windows.Forms.Label();
			this.txtIpv41 = new SupportTool.Controls.BaseTextBoxNoEdit();
			this.gdAutoAddress = new SupportTool.Controls.BaseGrid();
			this.lblRangeWarning = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.gdAutoAddress)).BeginInit();
			this.SuspendLayout();
			// 
			// Label44
			// 
			this.Label44.Location = new System.Drawing.Point(0, 0);
			this.Label44.Name = "Label44";
			this.Label44.Size = new System.Drawing.Size(100, 23);
			this.Label44.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.Location = new System.Drawing.Point(770, 524);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(130, 40);
			this.btnCancel.TabIndex = 29;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// btnAutoAddress
			// 
			this.btnAutoAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAutoAddress.BackColor = System.Drawing.Color.Transparent;
			this.btnAutoAddress.Location = new System.Drawing.Point(634, 524);
			this.btnAutoAddress.Name = "btnAutoAddress";
			this.btnAutoAddress.Size = new System.Drawing.Size(130, 40);
			this.btnAutoAddress.TabIndex = 28;
			this.btnAutoAddress.Text = "自動割り振り実行";
			this.btnAutoAddress.UseVisualStyleBackColor = false;
			// 
			// btnAllRelease
			// 
			this.btnAllRelease.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAllRelease.BackColor = System.Drawing.Color.Transparent;
			this.btnAllRelease.Location = new System.Drawing.Point(402, 496);
			this.btnAllRelease.Name = "btnAllRelease";
			this.btnAllRelease.Size = new System.Drawing.Size(163, 23);
			this.btnAllRelease.TabIndex = 27;
			this.btnAllRelease.Text = "一括解除";
			this.btnAllRelease.UseVisualStyleBackColor = false;
			// 
			// cmbDeviceType
			// 
			this.cmbDeviceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmbDeviceType.BackColor = System.Drawing.Color.White;
			this.cmbDeviceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDeviceType.FormattingEnabled = true;
			this.cmbDeviceType.KeyName = "";
			this.cmbDeviceType.Location = new System.Drawing.Point(14, 497);
			this.cmbDeviceType.Name = "cmbDeviceType";
			this.cmbDeviceType.Size = new System.Drawing.Size(216, 20);
			this.cmbDeviceType.TabIndex = 25;
			// 
			// lblTerList
			// 
			this.lblTerList.BackColor = System.Drawing.Color.AliceBlue;
			this.lblTerList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTerList.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblTerList.Location = new System.Drawing.Point(15, 159);
			this.lblTerList.Name = "lblTerList";
			this.lblTerList.Size = new System.Drawing.Size(871, 20);
			this.lblTerList.TabIndex = 22;
			this.lblTerList.Text = "端末List";
			this.lblTerList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSelect
			// 
			this.lblSelect.AutoSize = true;
			this.lblSelect.Location = new System.Drawing.Point(12, 139);
			this.lblSelect.Name = "lblSelect";
			this.lblSelect.Size = new System.Drawing.Size(289, 12);
			this.lblSelect.TabIndex = 21;
			this.lblSelect.Text = "ﾏﾙﾁｷｬｽﾄｱﾄﾞﾚｽを自動的に割り振る端末を選択してください";
			// 
			// lblStartAddress
			// 
			this.lblStartAddress.AutoSize = true;
			this.lblStartAddress.Location = new System.Drawing.Point(13, 65);
			this.lblStartAddress.Name = "lblStartAddress";
			this.lblStartAddress.Size = new System.Drawing.Size(276, 12);
			this.lblStartAddress.TabIndex = 2;
			this.lblStartAddress.Text = "割り振るﾏﾙﾁｷｬｽﾄｱﾄﾞﾚｽの開始ｱﾄﾞﾚｽを入力してください";
			// 
			// btnAllSelect
			// 
			this.btnAllSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAllSelect.BackColor = System.Drawing.Color.Transparent;
			this.btnAllSelect.Location = new System.Drawing.Point(236, 496);
			this.btnAllSelect.Name = "btnAllSelect";
			this.btnAllSelect.Size = new System.Drawing.Size(163, 23);
			this.btnAllSelect.TabIndex = 26;
			this.btnAllSelect.Text = "一括選択";
			this.btnAllSelect.UseVisualStyleBackColor = false;
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblTitle.Location = new System.Drawing.Point(16, 10);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(886, 43);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "ﾏﾙﾁｷｬｽﾄｱﾄﾞﾚｽの自動割り振り";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// shapeContainer1
			// 
			this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
			this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
			this.shapeContainer1.Name = "shapeContainer1";
			this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
			this.rctTitle});
			this.shapeContainer1.Size = new System.Drawing.Size(924, 574);
			this.shapeContainer1.TabIndex = 0;
			this.shapeContainer1.TabStop = false;
			// 
			// rctTitle
			// 
			this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
			this.rctTitle.BorderWidth = 2;
			this.rctTitle.Location = new System.Drawing.Point(15, 9);
			this.rctTitle.Name = "rctTitle";
			this.rctTitle.Size = new System.Drawing.Size(888, 45);
			// 
			// lblKindSelect
			// 
			this.lblKindSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblKindSelect.AutoSize = true;
			this.lblKindSelect.Location = new System.Drawing.Point(15, 479);
			this.lblKindSelect.Name = "lblKindSelect";
			this.lblKindSelect.Size = new System.Drawing.Size(180, 12);
			this.lblKindSelect.TabIndex = 24;
			this.lblKindSelect.Text = "一括選択する機種を選択してください";
			// 
			// lblIpv4Dot3
			// 
			this.lblIpv4Dot3.AutoSize = true;
			this.lblIpv4Dot3.Location = new System.Drawing.Point(314, 116);
			this.lblIpv4Dot3.Name = "lblIpv4Dot3";
			this.lblIpv4Dot3.Size = new System.Drawing.Size(7, 12);
			this.lblIpv4Dot3.TabIndex = 9;
			this.lblIpv4Dot3.Text = ".";
			// 
			// lblIpv4Dot2
			// 
			this.lblIpv4Dot2.AutoSize = true;
			this.lblIpv4Dot2.Location = new System.Drawing.Point(267, 116);
			this.lblIpv4Dot2.Name = "lblIpv4Dot2";
			this.lblIpv4Dot2.Size = new System.Drawing.Size(7, 12);
			this.lblIpv4Dot2.TabIndex = 7;
			this.lblIpv4Dot2.Text = ".";
			// 
			// lblIpv4Dot1
			// 
			this.lblIpv4Dot1.AutoSize = true;
			this.lblIpv4Dot1.Location = new System.Drawing.Point(220, 116);
			this.lblIpv4Dot1.Name = "lblIpv4Dot1";
			this.lblIpv4Dot1.Size = new System.Drawing.Size(7, 12);
			this.lblIpv4Dot1.TabIndex = 5;
			this.lblIpv4Dot1.Text = ".";
			// 
			// txtIpv44
			// 
			this.txtIpv44.InputMask = "";
			this.txtIpv44.KeyName = "";
			this.txtIpv44.Location = new System.Drawing.Point(331, 111);
			this.txtIpv44.Name = "txtIpv44";
			this.txtIpv44.Size = new System.Drawing.Size(30, 19);
			this.txtIpv44.TabIndex = 10;
			// 
			// txtIpv43
			// 
			this.txtIpv43.InputMask = "";
			this.txtIpv43.KeyName = "";
			this.txtIpv43.Location = new System.Drawing.Point(284, 111);
			this.txtIpv43.Name = "txtIpv43";
			this.txtIpv43.Size = new System.Drawing.Size(30, 19);
			this.txtIpv43.TabIndex = 8;
			// 
			// txtIpv42
			// 
			this.txtIpv42.InputMask = "";
			this.txtIpv42.KeyName = "";
			this.txtIpv42.Location = new System.Drawing.Point(237, 111);
			this.txtIpv42.Name = "txtIpv42";
			this.txtIpv42.Size = new System.Drawing.Size(30, 19);
			this.txtIpv42.TabIndex = 6;
			// 
			// txtIpv6
			// 
			this.txtIpv6.InputMask = "";
			this.txtIpv6.KeyName = "";
			this.txtIpv6.Location = new System.Drawing.Point(510, 111);
			this.txtIpv6.Name = "txtIpv6";
			this.txtIpv6.Size = new System.Drawing.Size(278, 19);
			this.txtIpv6.TabIndex = 20;
			// 
			// lblIpv6
			// 
			this.lblIpv6.AutoSize = true;
			this.lblIpv6.Location = new System.Drawing.Point(389, 114);
			this.lblIpv6.Name = "lblIpv6";
			this.lblIpv6.Size = new System.Drawing.Size(58, 12);
			this.lblIpv6.TabIndex = 19;
			this.lblIpv6.Text = "IPv6ｱﾄﾞﾚｽ";
			// 
			// lblIpv4
			// 
			this.lblIpv4.AutoSize = true;
			this.lblIpv4.Location = new System.Drawing.Point(34, 114);
			this.lblIpv4.Name = "lblIpv4";
			this.lblIpv4.Size = new System.Drawing.Size(58, 12);
			this.lblIpv4.TabIndex = 3;
			this.lblIpv4.Text = "IPv4ｱﾄﾞﾚｽ";
			// 
			// txtIpv41
			// 
			this.txtIpv41.InputMask = "";
			this.txtIpv41.KeyName = "";
			this.txtIpv41.Location = new System.Drawing.Point(190, 111);
			this.txtIpv41.Name = "txtIpv41";
			this.txtIpv41.Size = new System.Drawing.Size(30, 19);
			this.txtIpv41.TabIndex = 4;
			// 
			// gdAutoAddress
			// 
			this.gdAutoAddress.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.gdAutoAddress.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
			this.gdAutoAddress.AutoClipboard = true;
			this.gdAutoAddress.ColumnInfo = "0,0,0,0,0,90,Columns:";
			this.gdAutoAddress.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.gdAutoAddress.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.gdAutoAddress.Location = new System.Drawing.Point(15, 177);
			this.gdAutoAddress.Name = "gdAutoAddress";
			this.gdAutoAddress.Rows.Count = 2;
			this.gdAutoAddress.Rows.DefaultSize = 18;
			this.gdAutoAddress.Rows.Fixed = 2;
			this.gdAutoAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gdAutoAddress.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
			this.gdAutoAddress.Size = new System.Drawing.Size(889, 265);
			this.gdAutoAddress.StyleInfo = resources.GetString("gdAutoAddress.StyleInfo");
			this.gdAutoAddress.TabIndex = 23;
			this.gdAutoAddress.UseCompatibleTextRendering = true;
			// 
			// lblRangeWarning
			// 
			this.lblRangeWarning.AutoSize = true;
			this.lblRangeWarning.Location = new System.Drawing.Point(13, 82);
			this.lblRangeWarning.Name = "lblRangeWarning";
			this.lblRangeWarning.Size = new System.Drawing.Size(450, 12);
			this.lblRangeWarning.TabIndex = 23;
			this.lblRangeWarning.Text = "224.0.0.0-239.0.0.0,239.128.0.0の範囲が設定された場合、正しく動作しない可能性があります。";
			// 
			// MulticastAddressAutoAllocation
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(924, 574);
			this.Controls.Add(this.lblRangeWarning);
			this.Controls.Add(this.lblIpv4);
			this.Controls.Add(this.txtIpv41);
			this.Controls.Add(this.lblIpv6);
			this.Controls.Add(this.txtIpv6);
			this.Controls.Add(this.txtIpv42);
			this.Controls.Add(this.txtIpv43);
			this.Controls.Add(this.txtIpv44);
			this.Controls.Add(this.lblIpv4Dot1);
			this.Controls.Add(this.lblIpv4Dot2);
			this.Controls.Add(this.lblIpv4Dot3);
			this.Controls.Add(this.lblKindSelect);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnAutoAddress);
			this.Controls.Add(this.btnAllRelease);
			this.Controls.Add(this.cmbDeviceType);
			this.Controls.Add(this.lblTerList);
			this.Controls.Add(this.lblSelect);
			this.Controls.Add(this.lblStartAddress);
			this.Controls.Add(this.btnAllSelect);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.gdAutoAddress);
			this.Controls.Add(this.shapeContainer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MulticastAddressAutoAllocation";
			this.Text = "MulticastAddressAutoAllocation";
			((System.ComponentModel.ISupportInitialize)(this.gdAutoAddress)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
