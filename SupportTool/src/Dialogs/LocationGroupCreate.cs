/*
 * Shows a dialog where the user ticks installation locations from a grid and gives each a group
 * number. The dialog then checks the choice against terminal data and the SQLite database, and on
 * success publishes a group-number-to-LocationGroupData dictionary through GroupData. The
 * constructor builds the controls, applies fonts and texts, fills the grid from LocationList.txt,
 * sizes the dialog to fit both the grid and the screen, and wires the events. The resize handlers
 * repeat that layout pass. btnOk_Click runs per-row checks, a selection-count limit, CheckGroup
 * and CreateLocationGroupData, asks before overwriting existing groups, then fills
 * m_LocationGroupData and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QuaviLin.Commons;
using QuaviLin.Controls;
using static QuaviLin.IxgConsts;
using Microsoft.VisualBasic.PowerPacks;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;

namespace SupportTool.Dialogs {
	/// <summary>設置場所グループ作成ダイアログクラス</summary>
	public class LocationGroupCreate : SizableDialogDisplay {
		#region クラス

		/// <summary>設置場所グループ作成データクラス</summary>
		public class LocationGroupData {
			#region プロパティ（アクセサ・アダプタ等）

			/// <summary>[プロパティ]設置場所</summary>
			public String strLocation { get; set; }

			/// <summary>[プロパティ]子機List</summary>
			public List<String> listTermNo { get; set; }

			/// <summary>[プロパティ]親機番号</summary>
			public String strIPTermNo { get; set; }

			#endregion

			#region メソッド

			/// <summary>[コンストラクタ]設置場所グループ作成データおクラス　コンストラクタ</summary>
			public LocationGroupData(String strLocation) {
				// Starts with no member terminals and an empty strIPTermNo;
				// CreateLocationGroupData treats an empty strIPTermNo as "no IP terminal assigned
				// yet" for this location.
				this.strLocation = strLocation;
				this.listTermNo = new List<String>();
				this.strIPTermNo = String.Empty;
			}

			/// <summary>[コンストラクタ]設置場所グループ作成データおクラス　コンストラクタ</summary>
			public LocationGroupData(LocationGroupData locGroupData) {
				// Copies the member list into a new List, so adding to or removing from the copy's
				// listTermNo leaves the source object's list unchanged.
				this.strLocation = locGroupData.strLocation;
				this.listTermNo = new List<String>(locGroupData.listTermNo);
				this.strIPTermNo = locGroupData.strIPTermNo;
			}

			#endregion
		}

		#endregion

		#region 定数

		/// <summary>グリッドの列数を示す定数</summary>
		private const int COLS_COUNT = 4;

		/// <summary>グリッドの固定列数を示す定数</summary>
		private const int COLS_FIXED = 0;

		/// <summary>グリッドの固定フリーズ列数を示す定数</summary>
		private const int COLS_FROZEN = 0;

		/// <summary>グリッドの固定行数を示す定数</summary>
		private const int ROWS_FIXED = 1;

		/// <summary>グリッドの固定フリーズ行数を示す定数</summary>
		private const int ROWS_FROZEN = 0;

		/// <summary>選択列を示す定数</summary>
		private const int COL_SELECT = 0;

		/// <summary>番号列を示す定数</summary>
		private const int COL_NUM = 1;

		/// <summary>設置場所列を示す定数</summary>
		private const int COL_LOCATION = 2;

		/// <summary>グループ列を示す定数</summary>
		private const int COL_GROUP = 3;

		/// <summary>タイトル行を示す定数</summary>
		private const int ROW_TITLE = 0;

		/// <summary>登録済組み合わせを示す記号定数</summary>
		private const String SEPARATOR_JOIN = ", ";

		/// <summary>登録済みグループ内組み合わせを示す記号定数</summary>
		private const String SEPARATOR_GRPNO = ",";

		/// <summary>タイトルを示す記号定数</summary>
		private const String SEPARATOR_TITLE = ":";

		#endregion

		#region プロパティ（アクセサ・アダプタ等）

		/// <summary>[プロパティ]設置場所グループ作成データ作成データ</summary>
		public Dictionary<String, LocationGroupData> GroupData {
			get {
				// Returns the live dictionary, not a copy. It is empty until an OK click passes
				// every check; that click first clears it and then refills it.
				return m_LocationGroupData;
			}
		}

		#endregion

		#region フィールド

		/// <summary>DB接続</summary>
		private SQLiteConnection m_SqlConn;

		/// <summary>高さ</summary>
		private int m_Height;

		/// <summary>幅</summary>
		private int m_Width;

		/// <summary>スクロールバーの幅</summary>
		private int m_ScrollBarWidth;

		/// <summary>スクロールバーの高さ</summary>
		private int m_ScrollBarHeight;

		/// <summary>エラー検知ダイアログリサイズ用</summary>
		private int m_BottomDiff;

		/// <summary>グリッドの最小行数</summary>
		private const int GRID_MIN_ROWS = 2;

		/// <summary>グリッドの幅</summary>
		private int m_GRID_WIDTH;

		/// <summary>設置場所グループ作成データ辞書</summary>
		private Dictionary<String, LocationGroupData> m_LocationGroupData = new Dictionary<String, LocationGroupData>();

		/// <summary>コンポーネント</summary>
		private IContainer components;

		/// <summary>タイトル枠</summary>
		private RectangleShape rctTitle;

		/// <summary>図形コンテナ</summary>
		private ShapeContainer shapeContainer1;

		/// <summary>タイトル</summary>
		private Label lblTitle;

		/// <summary>設置場所リスト項目名</summary>
		private Label lblLocationList;

		/// <summary>キャンセルボタン</summary>
		private IxButton btnCancel;

		/// <summary>説明文</summary>
		private Label lblLocationGroupCreate;

		/// <summary>OKボタン</summary>
		private IxButton btnOk;

		/// <summary>設置場所グリッド</summary>
		private BaseGrid gdLocation;

		#endregion
		#region メソッド

		/// <summary>設置場所グループ作成ダイアログ制御　コンストラクタ</summary>
		/// <param name="SqlConn">SQLiteConnection</param>
		public LocationGroupCreate(SQLiteConnection SqlConn) {
			// Any exception here is reported through SSCommon.MessageError and not rethrown, so
			// the constructor still returns an instance even if a later step did not run.
			// InitializeFontAndLabelText must run before the label is measured below, so that the
			// measurement uses the final font and text.
			try {
				// SQLiteConnection
				this.m_SqlConn = SqlConn;

				//コンポーネントの初期化を行います。
				InitializeComponent();

				//フォントとラベル文字列の設定
				InitializeFontAndLabelText();

				//クリックイベントのフラグ初期化
				SSCommon.g_CheckClick = false;

				//グリッド項目を設定
				InitializeGrid();

				//サイズ設定
				//スクロールバーの幅
				m_ScrollBarWidth = gdLocation.Width - gdLocation.DisplayRectangle.Width;

				//スクロールバーの高さ
				m_ScrollBarHeight = gdLocation.Height - gdLocation.DisplayRectangle.Height;

				//下ボタンの位置
				m_BottomDiff = Bottom - gdLocation.Bottom;

				//項目名文字列長
				int nLoadStringWidth = (int)lblLocationList.CreateGraphics().MeasureString(lblLocationList.Text, lblLocationList.Font).Width + 10;

				//初期設置グリッドの幅
				int nInitGridWidth = 0;

				//見やすくするためのスペース
				for (int i = 0; i < gdLocation.Cols.Count; i++) {
					//指定列が表示の場合
					if (gdLocation.Cols[i].Visible) {
						//見やすくするためのスペース(通常1)
						nInitGridWidth += gdLocation.Cols[i].Width + 1;
					}
				}

				//設置場所グループ作成グリッドの幅＋スクロールバー
				m_GRID_WIDTH = Math.Max(nInitGridWidth, nLoadStringWidth) + this.m_ScrollBarWidth;

				//項目名文字列長と比較
				if (lblLocationGroupCreate.Width > this.m_GRID_WIDTH) {
					//項目名の横幅
					base.Size = new Size(lblLocationGroupCreate.Width + 40 + gdLocation.Location.X, Height);
				}
				else {
					//設置場所リストグループ幅No+スクロールバー
					base.Size = new Size(this.m_GRID_WIDTH + 40 + gdLocation.Location.X, Height);
				}

				//表示中の画面取得	
				Screen screen = Screen.FromControl(this);

				//最大幅超過
				if (Width > screen.Bounds.Width - (Location.X - screen.Bounds.Left) ) {
					// Keeps the right edge on the current screen. For example, with screen left 0,
					// screen width 1920 and dialog X 1000, the width is capped at 920.
					Width = screen.Bounds.Width - (Location.X - screen.Bounds.Left);
				}

				//タイトル長変更時
				rctTitle.Size = new Size(Width - rctTitle.Location.X - 40, rctTitle.Size.Height);

				//タイトル長変更時
				lblTitle.Size = new Size(Width - lblTitle.Location.X - 40 - 1, lblTitle.Size.Height);

				//グリッドサイズを再設定
				gdLocation.SetGridSize(Width - gdLocation.Location.X - 40 - m_ScrollBarWidth, Height - gdLocation.Location.Y - m_BottomDiff);

				//項目名の幅再設定
				lblLocationList.Size = new Size(gdLocation.Width - m_ScrollBarWidth, lblLocationList.Height);

				// 表示文字を ini ファイルから読込み
				this.Text = SSConstLanguage.LanguageData.CmnMainCaption + SSConstLanguage.LanguageData.DlgTitleLocationGroup;

				//コールバック設定
				this.btnOk.Click += new EventHandler(this.btnOk_Click);
				// These handlers are attached only after the initial sizing above. Each one runs
				// through LocationGroupCreate_ResizeEnd or the click logic, which reads the layout
				// fields already computed here.
				this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
				// ResizeBegin stores the current size and suspends layout. ResizeEnd compares
				// against that stored size and always resumes layout, so the two are meant to run
				// as a pair around a user drag.
				this.ResizeBegin += new EventHandler(this.LocationGroupCreate_ResizeBegin);
				this.ResizeEnd += new EventHandler(this.LocationGroupCreate_ResizeEnd);
				// A column resize reuses the ResizeEnd handler. If no drag has happened yet,
				// m_Width and m_Height are still 0, so the size-changed test is true and the full
				// layout is recomputed from the new column widths.
				this.gdLocation.AfterResizeColumn += new RowColEventHandler(this.LocationGroupCreate_ResizeEnd);
				// Check-state changes are handled by the grid's own BaseGrid_CellChecked, not by
				// this dialog.
				this.gdLocation.CellChecked += new RowColEventHandler(gdLocation.BaseGrid_CellChecked);
				// The click handler toggles a row's check box when the user clicks the number or
				// location cell of that row.
				this.gdLocation.Click += new EventHandler(gdLocation_Click);

				// デザインに配置したコントロールの表示文字を ini ファイルから読込み
				SSCommon.SetControlText(this.Controls, Name);

				// Runs after all header texts and column settings are in place, so the alignment
				// applies to the final columns.
				this.gdLocation.SetColsTextAlign();
				// Cancel is the default result, so closing the window any other way reports
				// Cancel. Only a fully validated OK click sets OK.
				this.DialogResult = DialogResult.Cancel;
			}
			catch (Exception e) {
				// Errors thrown by InitializeGrid are reported a second time here after its own
				// report.
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, e);
			}
		}

		/// <summary>グリッド初期化</summary>
		private void InitializeGrid() {
			// With fewer than 100 locations the grid gets one spare data row beyond the location
			// count. For example, 5 locations give Rows.Count = 1 + 5 + 1 = 7, which is data rows
			// 1 to 6. With 100 or more locations the data rows equal the location count.
			try {
				//グリッドに項目を設定

				//行数設定
				if (MainDataList.Locations.Count < 100) {
					//行数設定([場所無しを表示]+[登録件数])
					gdLocation.Rows.Count = ROWS_FIXED + MainDataList.Locations.Count + 1;
				} else {
					//場所名称リスト件数設定
					gdLocation.Rows.Count = ROWS_FIXED + MainDataList.Locations.Count;
				}

				//列数設定
				gdLocation.Cols.Count = COLS_COUNT;

				//固定行数設定
				gdLocation.Rows.Fixed = ROWS_FIXED;

				//固定列数設定
				gdLocation.Cols.Fixed = COLS_FIXED;

				//スクロール設定
				gdLocation.ScrollBars = ScrollBars.Both;

				//表示物をInifileより設定
				gdLocation.SetData(ROW_TITLE, COL_SELECT, MainDataList.HeaderCaptions["CONS_SELECT"].Code5);
				// Header texts come from the language data. Only the select column's caption is
				// taken from MainDataList.HeaderCaptions.
				gdLocation.SetData(ROW_TITLE, COL_NUM, SSConstLanguage.LanguageData.LocLblGrid_1);
				gdLocation.SetData(ROW_TITLE, COL_LOCATION, SSConstLanguage.LanguageData.LocGroupLblGrid_1);
				gdLocation.SetData(ROW_TITLE, COL_GROUP, SSConstLanguage.LanguageData.DlgGridGroupNo);

				//表示順設定
				gdLocation.Cols[COL_SELECT].Name = "CONS_SELECT";
				// These column names match the keys used for HeaderStyles widths below.
				gdLocation.Cols[COL_NUM].Name = "CONS_NUMBER";
				gdLocation.Cols[COL_LOCATION].Name = "DLG_LOCATION_NAME";
				gdLocation.Cols[COL_GROUP].Name = "DLG_LOCATION_GROUP";

				//文字型の列にブール型を設定
				gdLocation.Cols[COL_SELECT].DataType = Type.GetType("System.Boolean");

				//セル幅設定
				gdLocation.Cols[COL_SELECT].Width = MainDataList.HeaderStyles["CONS_SELECT"].Width;
				// A key missing from HeaderStyles throws KeyNotFoundException, which is caught
				// below and rethrown to the constructor.
				gdLocation.Cols[COL_NUM].Width = MainDataList.HeaderStyles["CONS_NUMBER"].Width;
				gdLocation.Cols[COL_LOCATION].Width = MainDataList.HeaderStyles["DLG_LOCATION_NAME"].Width;
				gdLocation.Cols[COL_GROUP].Width = MainDataList.HeaderStyles["DLG_LOCATION_GROUP"].Width;

				//背景色設定
				gdLocation.Cols[COL_SELECT].StyleNew.BackColor = SSConst.m_ColorEditable;
				// Editable columns (select and group) share one color; read-only columns (number
				// and location) use the title color.
				gdLocation.Cols[COL_NUM].StyleNew.BackColor = SSConst.m_TitleGridColor;
				gdLocation.Cols[COL_LOCATION].StyleNew.BackColor = SSConst.m_TitleGridColor;
				gdLocation.Cols[COL_GROUP].StyleNew.BackColor = SSConst.m_ColorEditable;

				//背景色設定
				lblLocationList.BackColor = SSConst.m_TitleGridColor;

				//コンボボックス作成
				ComboBox comboBox = new ComboBox();
				// DropDownList keeps the group cell to the listed items: an empty entry first,
				// then 1 to 99 formatted with width 2.
				comboBox.DropDownStyle = ComboBoxStyle.DropDownList;

				//空文字列追加
				comboBox.Items.Add(String.Empty);

				//グループ作成データのコンボボックス
				for (int i = 1; i <= 99; i++) {
					// Produces exactly 99 numeric entries; the empty entry at index 0 lets a row
					// be left without a group, which btnOk_Click then flags as an error.
					comboBox.Items.Add(SSCommon.ZeroFillFormat(i, 2));
				}

				//グループ番号
				gdLocation.Cols[COL_GROUP].Editor = comboBox;

				//設置場所を取得
				String strFilePathLoc = String.Empty;

				//システムのディレクトリ指定
				strFilePathLoc += SSCommon.g_LoadSystemDirectry + @"\CommonData";

				//ファイル名
				strFilePathLoc += @"\LocationList.txt";

				//ファイル存在チェック
				if (!File.Exists(strFilePathLoc)) {
					//ログ
					SSCommon.WriteLog("Error::LocationGroupCreate::" + MethodBase.GetCurrentMethod().Name + "::FileNotFound=[" + strFilePathLoc + "]");
				}

				//ファイルチェック番号
				int nLocationCount = 0;

				//ファイル読込
				String[] strLocationData = File.ReadAllLines(strFilePathLoc, SSCommon.g_FileFormatEncoding);

				//グリッドを一行ずつ処理
				for (int j = gdLocation.Rows.Fixed; j < gdLocation.Rows.Count; j++) {
					//着信登録番号書き込み
					gdLocation.SetData(j, COL_NUM, SSCommon.ZeroFillFormat(j, SSCommon.GetMaximumNumberOfDisplayDigits(100)));

					//一定以下でなければ
					if (strLocationData.Length > nLocationCount) {
						//設置場所読込
						gdLocation.SetData(j, COL_LOCATION, strLocationData[nLocationCount]);

						//設置場所読込カウント
						nLocationCount++;
					}

					//セル範囲
					CellRange cell = gdLocation.GetCellRange(j, COL_GROUP);
					// Reads the editor the cell will actually show, which is the shared column
					// combo box; the as-cast leaves cb null if the cell has some other editor.
					ComboBox cb = cell.StyleDisplay.Editor as ComboBox;

					//空文字列設定
					if (null != cb) {
						// Clears the combo's selected text so editing starts with no preselected
						// number.
						cb.SelectedText = String.Empty;
					}
				}

				//チェック
				gdLocation.Cols[COL_SELECT].AllowEditing = true;

				//設置場所名称は変更不可能
				gdLocation.Cols[COL_NUM].AllowEditing = false;
				// The number and location cells are display-only; the user changes only the tick
				// and the group number.
				gdLocation.Cols[COL_LOCATION].AllowEditing = false;

				//グループ番号は変更可能
				gdLocation.Cols[COL_GROUP].AllowEditing = true;
			}
			catch (Exception e) {
				// Reports the error, then rethrows so the constructor's handler sees it too and
				// skips the rest of setup.
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, e);
				throw;
			}
		}

		/// <summary>フォントとラベル文字列設定</summary>
		private void InitializeFontAndLabelText() {
			// Replaces the designer fonts with SSCommon.g_DefaultFont at the same sizes, and the
			// designer texts with language-data texts. Exceptions are reported and not rethrown.
			try {
				//フォント設定
				lblTitle.Font = new Font(SSCommon.g_DefaultFont, 14.25f, System.Drawing.FontStyle.Bold);
				lblLocationGroupCreate.Font = new Font(SSCommon.g_DefaultFont, 9);
				lblLocationList.Font = new Font(SSCommon.g_DefaultFont, 11.25f, System.Drawing.FontStyle.Bold);
				gdLocation.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9);
				btnOk.Font = new Font(SSCommon.g_DefaultFont, 9);
				btnCancel.Font = new Font(SSCommon.g_DefaultFont, 9);

				//ラベル文字列設定
				lblTitle.Text = SSConstLanguage.LanguageData.LocGroupLblDisplayTitle;
				lblLocationGroupCreate.Text = SSConstLanguage.LanguageData.LocGroupLblText_1;
				lblLocationList.Text = SSConstLanguage.LanguageData.DlgCommonLblLocList;
				btnOk.Text = SSConstLanguage.LanguageData.DlgCommonBtnOK;
				btnCancel.Text = SSConstLanguage.LanguageData.DlgCommonBtnCancel;
			}
			catch (Exception e) {
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, e);
			}
		}

		/// <summary>グリッドクリック</summary>
		/// <param name="sender">SplitContainer</param>
		/// <param name="e">イベント引数</param>
		void gdLocation_Click(object sender, EventArgs e) {
			// When SSCommon.g_CheckClick is set, this click is consumed once and the flag is
			// cleared, so one combo-box interaction does not also toggle the row's check.
			try {
				//コンボボックスのクリック
				if (SSCommon.g_CheckClick) {
					//クリックイベントのフラグ初期化
					SSCommon.g_CheckClick = false;
					return;
				}

				// MouseRow and MouseCol are the cell under the pointer and are -1 outside any
				// cell; the test below rejects those values as well as the title row.
				int mouseRow = gdLocation.MouseRow;
				int mouseCol = gdLocation.MouseCol;

				//タイトル行または選択列だったら
				if (ROW_TITLE >= mouseRow || COL_SELECT > mouseCol) {
					return;
				}

				//コンボボックスがクリックされた場合
				if (COL_GROUP == mouseCol) {
					// Clicks on the group column are left to the combo editor and never change the
					// check.
					return;
				}

				// The check state is read from column 0 (COL_SELECT) and written back as the
				// negated bool, so each click flips the tick once.
				bool chkState = false;

				//グリッド行チェック
				if (gdLocation.Rows.Count > gdLocation.Rows.Fixed) {
					// 指定セルのチェック状態
					if (CheckEnum.Checked == gdLocation.GetCellCheck(mouseRow, 0)) {
						// Any state other than Checked, including an unset cell, counts as
						// unchecked and becomes checked after the flip.
						chkState = true;
					} else {
						chkState = false;
					}

					//設定がチェックされていたらチェック解除
					chkState = (!chkState) ? true : false;

					//状態セット
					gdLocation.SetData(mouseRow, 0, chkState);
				}
			}
			catch (Exception e1) {
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, e1);
			}
		}

		/// <summary>ダイアログサイズ変更開始</summary>
		/// <param name="sender">ResizeBegin</param>
		/// <param name="e">イベント引数</param>
		private void LocationGroupCreate_ResizeBegin(object sender, EventArgs e) {
			// Stores the size at drag start. ResizeEnd redoes the layout only if the width or
			// height differs from these values.
			try {
				//高さ
				this.SuspendLayout();
				//高さ
				this.m_Height = Height;
				//幅
				this.m_Width = Width;
			}
			catch (Exception ex) {
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		/// <summary>設置場所グループ作成ダイアログサイズ変更時</summary>
		/// <param name="sender">ResizeEnd</param>
		/// <param name="e">イベント引数</param>
		private void LocationGroupCreate_ResizeEnd(object sender, EventArgs e) {
			// Recomputes the minimum grid width the same way the constructor does, then clamps the
			// dialog: first up to the minimum width, then down to the screen's right edge, so the
			// screen limit wins when both apply.
			try {
				//サイズが変わってたら再描写
				if (this.m_Width != Width || this.m_Height != Height) {
					//項目名文字列長
					int nLoadStringWidth = (int)lblLocationList.CreateGraphics().MeasureString(lblLocationList.Text, lblLocationList.Font).Width + 10;

					//初期設置グリッドの幅
					int nInitGridWidth = 0;

					//見やすくするためのスペース
					for (int i = 0; i < gdLocation.Cols.Count; i++) {
						//指定列が表示の場合
						if (gdLocation.Cols[i].Visible) {
							//見やすくするためのスペース(通常1)
							nInitGridWidth += gdLocation.Cols[i].Width + 1;
						}
					}

					//設置場所リストグループ作成グリッドの幅＋スクロールバー
					m_GRID_WIDTH = Math.Max(nInitGridWidth, nLoadStringWidth) + this.m_ScrollBarWidth;

					//表示中の画面取得	
					Screen screen = Screen.FromControl(this);

					//最小幅設定
					if (Width < m_GRID_WIDTH + 40 + gdLocation.Location.X) {
						//幅変更
						Width = m_GRID_WIDTH + 40 + gdLocation.Location.X;
					}

					//最大幅超過
					if (Width > screen.Bounds.Width - (Location.X - screen.Bounds.Left)) {
						// Same clamp as in the constructor: the width is limited to the space
						// between the dialog's left edge and the screen's right edge.
						Width = screen.Bounds.Width - (Location.X - screen.Bounds.Left);
					}

					//最小高さ設定
					if (Height < gdLocation.Location.Y + 40 * (COLS_FIXED + GRID_MIN_ROWS) +
						btnOk.Height + m_ScrollBarHeight + 108) {
						//高さ変更
						Height = gdLocation.Location.Y + 40 * (COLS_FIXED + GRID_MIN_ROWS) +
						btnOk.Height + m_ScrollBarHeight + 108;

						//最大高さ超過
						if (Height > screen.Bounds.Height - (Location.Y - screen.Bounds.Top)) {
							//高さ変更
							Height = screen.Bounds.Height - (Location.Y - screen.Bounds.Top);
						}
					}

					//タイトル長変更時
					rctTitle.Size = new Size(Width - rctTitle.Location.X - 40, rctTitle.Size.Height);

					//タイトル長変更時
					lblTitle.Size = new Size(Width - lblTitle.Location.X - 40 - 1, lblTitle.Size.Height);

					//グリッドサイズを再設定
					gdLocation.SetGridSize(Width - gdLocation.Location.X - 40 - m_ScrollBarWidth, Height - gdLocation.Location.Y - m_BottomDiff);

					//項目名の幅再設定
					lblLocationList.Size = new Size(gdLocation.Width - m_ScrollBarWidth, lblLocationList.Height);

				}

				// Resumes the layout suspended in ResizeBegin. It also runs after a column resize
				// that had no matching SuspendLayout.
				this.ResumeLayout();
				rctTitle.Refresh(); // 描画クリック一回じゃ再描画されないバグ
				this.Invalidate();  // 各クラスinvalidateコールだけではリサイズ中に描画頻度が低下し不自然になるのでここで再描画も
				this.PerformLayout();
			}
			catch (Exception e1) {
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, e1);
			}
		}

		#region チェック状態

		/// <summary>設置場所チェック</summary>
		/// <param name="strLoc">設置場所</param>
		/// <param name="strMsg">エラーメッセージ</param>
		/// <returns>結果</returns>
		private bool ChkLocateTerm(String strLoc, ref String strMsg) {
			//戻り値
			bool bRet = false;

			//エラーチェックインスタンス生成
			ErrChkCommon err = new ErrChkCommon();

			//機器ID
			String strDeviceId = String.Empty;

			//子機番号付き
			String strNodeNo = String.Empty;

			// Scans every terminal that can be a group member and whose BI_LOCATION equals strLoc.
			// The first terminal whose node number fails IsRegisteredIpAddress sets the warning
			// and returns false. A location with no matching terminal passes.
			try {
				//子機IPチェック
				// ターミナル分ループ
				foreach (TerminalBaseDataList tdl in MainDataList.TerminalBaseList.Values) {
					//機器取得
					strDeviceId = SSCommon.TBDataListRead(tdl, "BI_DEVICE_TYPE");

					//グループメンバー化できない機器場合は処理を抜けます
					if (!Device.CanGroupMember(MainDataList.DeviceTypes[strDeviceId].KeyName)) {
						// A device-type ID missing from MainDataList.DeviceTypes throws here,
						// which ends in the catch below with a false result.
						continue;
					}

					//入力値が指定アドレスを指していない場合は処理を抜けます
					if (SSCommon.TBDataListRead(tdl, "BI_LOCATION").Equals(strLoc) == false) {
						// Uses exact, case-sensitive string equality against the location text
						// taken from the grid.
						continue;
					}

					//ノードを取得
					strNodeNo = SSCommon.TBDataListRead(tdl, "BI_NODE_NO");

					// 子機IP登録チェック
					if (!err.IsRegisteredIpAddress(strNodeNo)) {
						//エラーメッセージ
						strMsg = MessageCommon.MsgComWarIpAddressUnregistMulti;
						// Returns at the first unregistered node, so later terminals of the same
						// location are not checked.
						return bRet;
					}
				}

				//OK
				bRet = true;
			}
			catch (Exception e) {
				// On an exception, bRet stays false and strMsg keeps whatever value the caller
				// passed in.
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, e);
			}

			// The result is true only when the scan finished without an unregistered node.
			return bRet;
		}

		#endregion

		#region コールバック処理

		/// <summary>設置場所グループを作成する</summary>
		/// <param name="sender">btnOk</param>
		/// <param name="e">イベント引数</param>
		private void btnOk_Click(object sender, EventArgs e) {
			// Validation runs in a fixed order, and each stage returns before anything is stored:
			// per-row checks, then the selection-count limit, then CheckGroup, then
			// CreateLocationGroupData, then the overwrite confirmation. m_LocationGroupData is
			// changed only after all of these succeed.
			try {
				//ヘッダー行を含めた最初のチェック行は0行目
				int nHeaderRow = gdLocation.Rows.Fixed + gdLocation.Rows.Frozen;

				//エラーメッセージ
				String strErrMsg = String.Empty;

				//設置場所名グリッド
				HashSet<string> setLocations = new HashSet<string>();

				//グループ番号グリッド
				List<string> listGroupNo = new List<string>();

				//チェックされてるグリッド番号
				List<int> listCheckedRows = new List<int>();

				//場所-グループ名称格納用
				Dictionary<String, String> dicLocationGroupName = new Dictionary<String, String>();

				//登録済みのグループ内容
				Dictionary<String, SortedSet<String>> dicOverlapGroupNo = new Dictionary<String, SortedSet<String>>();

				//グループ登録エラー通知フラグ
				bool bErrFocusFlag = false;

				//エラーフォーカス設定用
				CellRange crSetFocus = default(CellRange);

				// エラーチェッククラスOBJ生成
				ErrChkCommon errCheckCommon = new ErrChkCommon();

				//設置場所のグループ作成データ
				Dictionary<String, LocationGroupData> dicLocGroupData;

				//グリッド行チェック
				for (int rowNo = nHeaderRow; rowNo < gdLocation.Rows.Count; rowNo++) {
					//指定セルのチェック状態
					if (CheckEnum.Checked == gdLocation.GetCellCheck(rowNo, COL_SELECT)) {
						//チェックしたグリッドに背景色を設定
						gdLocation.GetCellRange(rowNo, COL_SELECT).StyleNew.BackColor = SSConst.m_ColorEditable;
						// Each ticked row has its colors reset first, so marks from an earlier OK
						// attempt are cleared before this pass marks new errors.
						gdLocation.GetCellRange(rowNo, COL_GROUP).StyleNew.BackColor = SSConst.m_ColorEditable;

						//チェックされている行番号を保存
						listCheckedRows.Add(rowNo);

						//設置場所名グリッドを
						String strLocation = SSCommon.TryParseString(gdLocation.GetData(rowNo, COL_LOCATION));

						//着信グループ番号
						String strGroupNo = SSCommon.TryParseString(gdLocation.GetData(rowNo, COL_GROUP));

						//着信グループ番号チェック
						if (String.IsNullOrEmpty(strGroupNo)) {
							//エラー背景色設定
							gdLocation.GetCellRange(rowNo, COL_GROUP).StyleNew.BackColor = SSConst.m_ColorErr;

							//エラー通知未設定時
							if (!bErrFocusFlag) {
								//エラーメッセージ
								strErrMsg = MessageCommon.MsgWarLocGroupNotSelectGroup;

								//エラー位置
								crSetFocus = gdLocation.GetCellRange(rowNo, COL_GROUP);

								//エラー通知設定
								bErrFocusFlag = true;
							}

						}
						else {
							//着信グループ番号半角数字チェック
							if (!errCheckCommon.IsInputItem("SI_CALL_GROUP_INFO_NO", strGroupNo)) {
								//エラー背景色設定
								gdLocation.GetCellRange(rowNo, COL_GROUP).StyleNew.BackColor = SSConst.m_ColorErr;

								//エラー通知未設定時
								if (!bErrFocusFlag) {
									//エラーメッセージ
									strErrMsg = MessageCommon.MsgWarNWCamInputErr;

									//エラー位置
									crSetFocus = gdLocation.GetCellRange(rowNo, COL_GROUP);

									//エラー通知設定
									bErrFocusFlag = true;
								}

							}
							else {
								//グループ番号重複チェック
								if (listGroupNo.Contains(strGroupNo)) {
									//エラー背景色設定
									gdLocation.GetCellRange(rowNo, COL_GROUP).StyleNew.BackColor = SSConst.m_ColorErr;

									//エラー通知未設定時
									if (!bErrFocusFlag) {
										//エラーメッセージ
										strErrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.DlgGridGroupNo + strGroupNo);

										//エラー位置
										crSetFocus = gdLocation.GetCellRange(rowNo, COL_GROUP);

										//エラー通知設定
										bErrFocusFlag = true;
									}

								}
								else {
									//グループ番号登録
									listGroupNo.Add(strGroupNo);
								}
							}
						}

						//設置場所登録
						if (!setLocations.Contains(strLocation)) {
							// Several ticked rows with the same location text collapse into one
							// entry, which is the key CreateLocationGroupData uses.
							setLocations.Add(strLocation);
						}

						//設置場所の真正チェック
						if (!ChkLocateTerm(strLocation, ref strErrMsg)) {

							//エラー背景色設定
							gdLocation.GetCellRange(rowNo, COL_SELECT).StyleNew.BackColor = SSConst.m_ColorErr;

							//エラー位置
							crSetFocus = gdLocation.GetCellRange(rowNo, COL_SELECT);

							//エラー通知設定
							bErrFocusFlag = true;

						}
					}
					else {
						//チェック解除したグリッドは背景色を戻す
						gdLocation.GetCellRange(rowNo, COL_SELECT).StyleNew.BackColor = SSConst.m_ColorEditable;
					}
				}

				//エラーがある場合処理を抜けます
				if (bErrFocusFlag) {
					//エラーのあるセル選択
					gdLocation.Select(crSetFocus, true);

					//エラーメッセージ表示
					SSCommon.MessageWarning(strErrMsg);

					//処理を抜けます
					return;
				}

				//最大選択件数(IX-Gの場合は50件まで、それ以外は99件まで設定可能)
				int nMaxSel = 99;

				//機器判定用
				String strDeviceId = String.Empty;

				//拡張モード
				String strExMode = String.Empty;

				// ターミナル基本情報ディクショナリ分ループ
				foreach (TerminalBaseDataList tdl in MainDataList.TerminalBaseList.Values) {
					//機器取得
					strDeviceId = SSCommon.TBDataListRead(tdl, "BI_DEVICE_TYPE");

					//指定機器が存在する場合
					if (MainDataList.DeviceTypes.ContainsKey(strDeviceId)) {

						//ユニット機器場合
						if (MainDataList.DeviceTypes[strDeviceId].ItemFlag == "1") {

							//拡張システム編成できない機器の場合
							if (!Device.CanExpandedSystem(MainDataList.DeviceTypes[strDeviceId].KeyName)) {
								// MX(LX)とみなして、最大選択件数を50件に（50を超えた時点でチェックは抜ける）
								nMaxSel = 50;

								//処理を抜けます
								break;
							}

							//拡張モードを取得
							strExMode = SSCommon.TBDataListRead(tdl, "BI_SYSTEM_EXTEND_MODE");

							//拡張モードチェック
							if (strExMode != "1") {
								// MX(LX)拡張モード有効になっていない場合
								nMaxSel = 50;

								//処理を抜けます
								break;
							}
						}
					}
				}

				//選択したグループ数
				int nCheckedRow = listCheckedRows.Count;

				//選択したグループ数チェック
				if (nCheckedRow > nMaxSel) {
					// 「* 件を超えて選択することは出来ません。」
					strErrMsg = MessageCommon.MsgWarLocGroupOverSelect.Replace("[ReplaceString]", SSCommon.TryParseString(nMaxSel));

					//エラーメッセージ表示
					SSCommon.MessageWarning(strErrMsg);

					//処理を抜けます
					return;
				}
				else if (nCheckedRow == 0) {
					// 「着信グループが選択されていません」
					SSCommon.MessageWarning(SSConstLanguage.LanguageData.LocGroupLblText_1);
					// With nothing ticked, the instruction label text is shown as the warning.
					return;
				}
				//グループ番号チェック
				else if (!CheckGroup(listGroupNo, ref dicOverlapGroupNo, ref strErrMsg)) {
					// CheckGroup also fills dicOverlapGroupNo, which the confirmation below reads
					// to list the existing groups that would be overwritten.
					SSCommon.MessageWarning(strErrMsg);
					return;
				}
				//設置場所のグループ作成データ作成
				else if (!CreateLocationGroupData(setLocations, out dicLocGroupData, ref strErrMsg)) {
					// dicLocGroupData is assigned only when CreateLocationGroupData returns true;
					// the lookups further down rely on that result.
					SSCommon.MessageWarning(strErrMsg);
					return;
				}

				//上書き確認メッセージBOX
				if (0 < dicOverlapGroupNo.Count) {
					// Shown only when some terminal already has one of the chosen group numbers;
					// the user must answer Yes to continue.
					using (MessageBoxDialog dlg = new MessageBoxDialog()) {
						//機器情報
						StringBuilder builderInfo = new StringBuilder();

						//確認メッセージ
						builderInfo.Append(MessageCommon.MsgConfMsgBoxLocGroup.Replace("\n", Environment.NewLine));
						// Each overlapping terminal becomes one line. Its group numbers come from
						// a SortedSet joined with a comma, so a terminal holding "03" and "01"
						// shows "01,03".
						builderInfo.Append(Environment.NewLine + "----------------");

						//グループ番号連結用
						StringBuilder builderWork = new StringBuilder();

						//表示
						foreach (String strTermkey in dicOverlapGroupNo.Keys) {
							// The builder is reused for each terminal and cleared first, so group
							// numbers from one terminal never carry into the next line.
							builderWork.Clear();
							//カンマ区切りで出力
							foreach (String strGroup in dicOverlapGroupNo[strTermkey]) {
								if (0 < builderWork.Length) {
									builderWork.Append(SEPARATOR_GRPNO);
								}
								builderWork.Append(strGroup);
							}

							builderInfo.Append(Environment.NewLine);
							builderInfo.Append(SSConstLanguage.LanguageData.DlgCommonLblTermNo + SEPARATOR_TITLE + strTermkey + SEPARATOR_JOIN);
							builderInfo.Append(SSConstLanguage.LanguageData.DlgGridGroupNo + SEPARATOR_TITLE + SSCommon.TryParseString(builderWork));
						}
						DialogResult result = dlg.Show(
							SSCommon.TryParseString(builderInfo),
							MessageCommon.MsgConfMsgBoxLocGroupTitle,
							SystemIcons.Question,
							MessageBoxDialogButton.YesNo);
						// Any answer other than Yes leaves the dialog open and GroupData
						// unchanged.
						if (DialogResult.Yes != result) {
							return;
						}
					}
				}

				//チェックされているグリッド場所を設定
				foreach (Int32 nRow in listCheckedRows) {
					// Keyed by group number. Duplicate numbers were already rejected in the row
					// loop, so Add cannot hit an existing key here.
					dicLocationGroupName.Add(
						SSCommon.TryParseString(gdLocation.GetData(nRow, COL_GROUP)),
						SSCommon.TryParseString(gdLocation.GetData(nRow, COL_LOCATION))
						);
				}

				//ディクショナリクリアしてからチェックしてるグリッドから作成
				m_LocationGroupData.Clear();

				//見つからなかったらデータを新規作成
				foreach (String strGroupName in dicLocationGroupName.Keys) {
					// Every location here came from setLocations, so dicLocGroupData has a
					// matching key, including the empty-location key when one was ticked.
					String strLocation = dicLocationGroupName[strGroupName];
					if (String.IsNullOrEmpty(strLocation)) {
						// An empty location gets its own copy for each group number. Every other
						// location stores the shared instance, so two group numbers on the same
						// location point to the same object.
						m_LocationGroupData.Add(strGroupName, new LocationGroupData(dicLocGroupData[strLocation]));
					}
					else {
						//グループ名称を設定
						m_LocationGroupData.Add(strGroupName, dicLocGroupData[strLocation]);
					}
				}

				//ダイアログ画面を閉じる(切替許可)
				DialogResult = DialogResult.OK;

				//ダイアログ画面を閉じる
				this.Close();
			}
			catch (Exception e1) {
				// An exception anywhere in the OK path is reported and the dialog stays open with
				// DialogResult unchanged.
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, e1);
			}
		}

		/// <summary>キャンセル</summary>
		/// <param name="sender">Button</param>
		/// <param name="e">イベント引数</param>
		private void btnCancel_Click(object sender, EventArgs e) {
			// Closes with Cancel and does not touch m_LocationGroupData, so GroupData keeps any
			// content from an earlier successful OK.
			try {
				//ダイアログ画面を閉じる(切替許可)
				DialogResult = DialogResult.Cancel;

				//ダイアログ画面を閉じる
				this.Close();
			}
			catch (Exception e1) {
				SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, e1);
			}
		}

		/// <summary>指定したグループ作成データのチェック</summary>
		/// <param name="listGroupNo">グループ番号リスト</param>
		/// <param name="dicOverlapGroupNo">重複グループ情報</param>
		/// <param name="strMsg">エラーメッセージ</param>
		/// <returns>結果</returns>
		private bool CheckGroup(List<String> listGroupNo, ref Dictionary<String, SortedSet<String>> dicOverlapGroupNo, ref String strMsg) {
			//戻り値
			bool bRet = false;

			// Checks each terminal whose device type has ItemFlag "1". Its group capacity is 99
			// when BI_SYSTEM_EXTEND_MODE is "1" and 50 otherwise. Its existing call groups are
			// read from the database. Chosen numbers it already holds are recorded as overlaps and
			// do not need a new slot. For example, capacity 50, 45 existing and 8 chosen with 2
			// overlaps needs 6 slots against 5 free, so the check fails.
			try {
				//機器判定用
				String strDeviceId = String.Empty;

				//着信番号
				String strCallGroupNo = String.Empty;

				//拡張モード
				String strExMode = String.Empty;

				//追加可能なグループ番号数
				int nMaxAddNum = listGroupNo.Count;
				// Set again for each qualifying terminal before it is used, so a value never
				// carries over between terminals.
				int nMaxGroupSet = 0;

				// ターミナル基本情報ディクショナリ分ループ
				foreach (String strIPAddress in MainDataList.TerminalBaseList.Keys) {
					// The dictionary key is the terminal's address, which is used both for the
					// database read and as the overlap key.
					TerminalBaseDataList tdl = MainDataList.TerminalBaseList[strIPAddress];

					//機器取得
					strDeviceId = SSCommon.TBDataListRead(tdl, "BI_DEVICE_TYPE");

					//機器が一致した場合
					if (MainDataList.DeviceTypes[strDeviceId].ItemFlag == "1") {

						//拡張モードを取得
						strExMode = SSCommon.TBDataListRead(tdl, "BI_SYSTEM_EXTEND_MODE");

						//拡張モード有効場合
						if (strExMode == "1") {
							//MX(LX)拡張モード有効
							nMaxGroupSet = 99;
						}
						else {
							//MX(LX)拡張モード無効
							nMaxGroupSet = 50;
						}

						//着信グループ設定クラスインスタンス生成
						TerminalDataList termData = new TerminalDataList();

						//機器情報初期化
						SSCommon.SettingDataInit(ref termData);

						// DBより対象IPアドレスを取得（着信グループ）
						//エラー以外は読み込み
						SSCommon.IsDBDataMinimumRead(m_SqlConn, strIPAddress, ref termData, "SI_CALL_GROUP_INFO");

						//着信グループ設定分ループ
						foreach (int nRowChk in termData.CallGroupMain.Keys) {
							//登録しているグループ番号
							strCallGroupNo = SSCommon.GetArrayItem(termData.CallGroupMain[nRowChk], 0, false);

							//フォーカス番号のグループと一致する場合
							if (listGroupNo.Contains(strCallGroupNo)) {
								//初めての追加の場合
								if (!dicOverlapGroupNo.ContainsKey(strIPAddress)) {
									// The first overlap for a terminal creates its sorted set, so
									// terminals with no overlap never appear in the dictionary.
									SortedSet<String> setOverlap = new SortedSet<string>();
									setOverlap.Add(strCallGroupNo);
									dicOverlapGroupNo.Add(strIPAddress, setOverlap);
								}
								//既に機器の登録がある場合
								else {
									// SortedSet ignores a number added twice, so each overlapping
									// group is counted once per terminal.
									dicOverlapGroupNo[strIPAddress].Add(strCallGroupNo);
								}
							}
						}

						//追加可能なグループ番号数
						int nCanNotAddNum = nMaxGroupSet - termData.CallGroupMain.Count;
						// Starts from the total number of chosen groups for every terminal, then
						// subtracts only that terminal's own overlaps.
						int nAllAddNum = nMaxAddNum;

						//機器の登録がある場合
						if (dicOverlapGroupNo.ContainsKey(strIPAddress)) {
							// Overlapping groups will be overwritten and do not take new slots, so
							// they are subtracted from the number of slots needed.
							nAllAddNum -= dicOverlapGroupNo[strIPAddress].Count;
						}

						//機器に追加した場合登録済み件数を超えるか
						if (nAllAddNum > nCanNotAddNum) {
							//エラーメッセージ
							strMsg = MessageCommon.MsgWarLocGroupNoSpace;

							//エラー
							return bRet;
						}
					}
				}

				//OKじゃ
				bRet = true;
			}
			catch {
				// Passes any exception unchanged to btnOk_Click's handler, which reports it.
				throw;
			}

			// Returns true only when every qualifying terminal has room for its new groups.
			return bRet;
		}

		/// <summary>グループ作成データ作成</summary>
		/// <param name="locations">設置場所のset</param>
		/// <param name="dicLocGroupData">設置場所のグループ作成データ</param>
		/// <param name="strMsg">エラーメッセージ</param>
		/// <returns>結果</returns>
		private bool CreateLocationGroupData(HashSet<String> locations, out Dictionary<String, LocationGroupData> dicLocGroupData, ref String strMsg) {
			//戻り値
			bool bRet = false;

			// Builds one LocationGroupData per selected location. It then collects member
			// terminals and at most one IP terminal per location, and checks two limits using each
			// terminal's address book data from the database. The first limit is more than 50
			// entries per location. The second is more than 20 entries per location among
			// terminals that pass Device.CanVideoStreaming, plus the IP terminal.
			try {
				//寸法指定
				dicLocGroupData = new Dictionary<string, LocationGroupData>(locations.Count);

				//同期データキーHashSet
				Dictionary<string, List<string>> dicDoorKeyHashSet = new Dictionary<string, List<string>>();

				//場所-グループの紐づけ辞書初期化
				foreach (String strLoc in locations) {
					// The second dictionary tracks, per location, only the terminals that pass
					// Device.CanVideoStreaming plus the assigned IP terminal; it drives the limit
					// of 20.
					dicLocGroupData.Add(strLoc, new LocationGroupData(strLoc));
					dicDoorKeyHashSet.Add(strLoc, new List<string>());
				}

				//子機の登録場所辞書
				String strLocation = String.Empty;

				//機器判定用
				String strDeviceId = String.Empty;

				//子機強制仕様機器判定用
				String strKeyName = String.Empty;

				//場所-IPとしての登録があるか
				TerminalBaseDataList tbdl = null;

				//IX-DCが指定された場所に存在する場合、DBより同期データキー取得用
				List<string> listTermIpAll = new List<string>();
				// listTermIpAll holds every group-member-capable terminal from any location;
				// listTermIpHasDCs holds the subset that passes CanVideoStreaming. Both lists are
				// used as the set of terminals whose address books are read.
				List<string> listTermIpHasDCs = new List<string>();

				//IX-DCが指定された場所に存在するかを判定するフラグ
				bool bHasDC = false;

				//ターミナル基本情報ディクショナリ分ループ
				//子機収集
				foreach (string nodeNo in MainDataList.TerminalBaseList.Keys) {
					//ターミナル情報クラス取得
					tbdl = MainDataList.TerminalBaseList[nodeNo];

					//機器取得
					strDeviceId = SSCommon.TBDataListRead(tbdl, "BI_DEVICE_TYPE");

					//簡易型番取得
					strKeyName = MainDataList.DeviceTypes[strDeviceId].KeyName;

					//グループメンバー化不可能そして子機強制仕様機器場合は処理を抜けます
					if (!Device.CanGroupMember(strKeyName)) {
						// Terminals that cannot be group members are left out of both lists and
						// out of every location's member list.
						continue;
					}

					//IX-DCかどうかの判定                    
                    if (Device.CanVideoStreaming(strKeyName)) {
						//ターミナル
						listTermIpAll.Add(nodeNo);
						// bHasDC becomes true if any capable terminal anywhere passes
						// CanVideoStreaming, even outside the selected locations.
						listTermIpHasDCs.Add(nodeNo);

						//IX-DCが指定された場所に存在するフラグ
						bHasDC = true;
					} else {
						//ターミナル
						listTermIpAll.Add(nodeNo);
					}

					//場所取得
					strLocation = SSCommon.TBDataListRead(tbdl, "BI_LOCATION");

					//辞書に含まれる場合
					if (dicLocGroupData.ContainsKey(strLocation)) {
						//辞書に追加
						dicLocGroupData[strLocation].listTermNo.Add(nodeNo);

						//IX-DCの場合
						if (Device.CanVideoStreaming(strKeyName)) {
							// Only terminals in a selected location are added to that location's
							// member lists; the others stay only in the address-book scan lists.
							dicDoorKeyHashSet[strLocation].Add(nodeNo);
						}
					}
				}

				//IX-DCが指定された場所に存在するフラグ
				if (bHasDC) {
					//IP切り分け
					foreach (string strIP in MainDataList.IPTerminalList.Keys) {
						// IP terminals are assigned only when bHasDC is set; otherwise every
						// strIPTermNo stays empty.
						tbdl = MainDataList.IPTerminalList[strIP];
						strLocation = SSCommon.TBDataListRead(tbdl, "SI_IP_TERMINAL_LOC");

						//場所一致かつ登録無しの場合
						if (dicLocGroupData.ContainsKey(strLocation)) {
							// Each selected location can hold one IP terminal. A second IP
							// terminal with the same location aborts with MsgWarGroupIpMaxCnt.
							if (String.IsNullOrEmpty(dicLocGroupData[strLocation].strIPTermNo)) {
								dicLocGroupData[strLocation].strIPTermNo = strIP;

								//IX-DCの場合
								dicDoorKeyHashSet[strLocation].Add(strIP);
							} else {
								strMsg = MessageCommon.MsgWarGroupIpMaxCnt;
								return bRet;
							}
						}
					}
				}

				//ターミナル数が50件を超える場所を収集
				List<string> listCauseOverKeys = new List<string>();
				// A location's size is its member count plus 1 when an IP terminal is assigned.
				// For example, 49 members plus an IP terminal is 50 and passes, while 50 members
				// plus an IP terminal is 51 and is collected.
				foreach (String strKey in dicLocGroupData.Keys) {
					int nLocCountTemp = 0;
					if (!String.IsNullOrEmpty(dicLocGroupData[strKey].strIPTermNo)) {
						nLocCountTemp = 1;
					}

					//50を超えている場所を収集 ターミナルカウント
					if (50 < (dicLocGroupData[strKey].listTermNo.Count + nLocCountTemp)) {
						listCauseOverKeys.Add(strKey);
					}
				}

				// 上記のチェックの対象になったグループを探索
				if (0 < listCauseOverKeys.Count) {
					//50件超えたグループから、登録されているIPを探索、場所単位で存在数を減らす⇒登録済みIP分減らす
					foreach (String strIP in listTermIpAll) {
						//  DBよりすべての同期データ取得                        
						Dictionary<string, List<string>> dicSyncData = new Dictionary<string, List<string>>();

						// DBより対象IPアドレスを取得
						SSCommon.DBAddressBookDataRead(this.m_SqlConn, strIP, ref dicSyncData);

						//50件を超えているかチェック
						foreach (string key in listCauseOverKeys) {
							// The count is rebuilt from scratch for each terminal, so a reduction
							// made for one terminal never carries into another terminal's check.
							int nLocCount = dicLocGroupData[key].listTermNo.Count;
							if (!String.IsNullOrEmpty(dicLocGroupData[key].strIPTermNo)) {
								nLocCount++;
							}

							//含まれていた場合、50件分上書きできる＝＞自身のIP含む
							if (dicLocGroupData[key].listTermNo.Contains(strIP)) {
								// The terminal itself is not counted when it belongs to the
								// location.
								nLocCount--;
							}

							//50件を超えている場合
							if (50 < nLocCount) {
								//自己IP登録済みに対応
								foreach (string strLocIp in dicLocGroupData[key].listTermNo) {
									//対象自身のIP場合は無視
									if (strLocIp == strIP) {
										// The terminal's own address is skipped so it is not
										// subtracted a second time.
										continue;
									}

									//同期データなし指定IPが登録されていない場合
									if (!dicSyncData.ContainsKey(strLocIp)) {
										//50件未満になった以降は減らすことは出来ない
										nLocCount--;
										// Each member missing from this terminal's address book
										// lowers the count. The loop stops once the count reaches
										// 50. For example, 52 needs two missing members to stop at
										// 50.
										if (50 >= nLocCount) {
											break;
										}
									}
								}

								//50件を超えている場合
								if (50 < nLocCount &&
									!String.IsNullOrEmpty(dicLocGroupData[key].strIPTermNo)) {

									//指定IPが登録されていない場合
									if (!dicSyncData.ContainsKey(dicLocGroupData[key].strIPTermNo)) {
										// The IP terminal is subtracted only if the count is still
										// over 50 after the member loop.
										nLocCount--; //減らすことは出来ない
									}
								}

								//50件を超えている場合
								if (50 < nLocCount) {
									//エラーメッセージ
									strMsg = MessageCommon.MsgWarGroupMaxCnt;

									//50件以上になっているグループを探索
									for (int nRow = gdLocation.Rows.Fixed + gdLocation.Rows.Frozen; nRow < gdLocation.Rows.Count; nRow++) {
										//指定セルのチェック状態
										if (gdLocation.GetCellCheck(nRow, COL_SELECT) == CheckEnum.Checked &&
												SSCommon.TryParseString(gdLocation.GetData(nRow, COL_LOCATION)) == key) {
											//エラー背景色
											CellRange cell = gdLocation.GetCellRange(nRow, COL_SELECT);
											// Every ticked row showing the failing location is
											// marked, so all rows sharing that location turn red.
											cell.StyleNew.BackColor = SSConst.m_ColorErr;
										}
									}

									//処理を抜けます
									return bRet;
								}
							}
						}
					}
				}

				//IX-DCチェック

				//IX-DCがNGの場合、場所ごとにユニキャスト先が20件以上になるかをチェック

				//20件を超えたKeyを収集しておく
				listCauseOverKeys.Clear();
				// Reuses the same list for the second limit: locations with more than 20 entries
				// among CanVideoStreaming members plus the IP terminal.
				foreach (string key in dicDoorKeyHashSet.Keys) {
					//20件を超えている場所を収集
					if (20 < dicDoorKeyHashSet[key].Count) {
						listCauseOverKeys.Add(key);
					}
				}

				//エラー処理
				bool bFoundCauseGroup = false;
				// Records the first location found over 20, so the grid marking below targets only
				// that location's rows.
				string strCauseGroupKey = string.Empty;

				// 上記のチェックの対象になったグループを探索
				if (0 < listCauseOverKeys.Count) {
					//20件超えたグループから、all（IX-DC）が登録されているIPを探索、場所単位で存在数を減らす⇒登録済みIP分減らす
					foreach (String strIP in listTermIpHasDCs) {

						//DBよりすべてのIXデータを持つ同期データ取得                        
						Dictionary<string, List<string>> dicDoorSyncData = new Dictionary<string, List<string>>();

						// DBより対象IPアドレスを取得
						SSCommon.DBAddressBookDataRead(this.m_SqlConn, strIP, ref dicDoorSyncData);

						//20件を超えているかチェック
						foreach (string key in listCauseOverKeys) {

							// Starts from the full entry count for this location on each pass, so
							// each streaming terminal is judged on its own.
							int doorKeyNum = dicDoorKeyHashSet[key].Count;

							//含まれていた場合、20件分上書きできる＝＞自身のIP含む
							if (dicDoorKeyHashSet[key].Contains(strIP)) {
								// A terminal that is itself one of the entries is not counted
								// against itself.
								doorKeyNum--;
								if (20 >= doorKeyNum) {
									// If removing the terminal itself already brings the location
									// to 20 or fewer, the member scan is skipped for it.
									continue;
								}
							}

							//自己IP登録済みに対応
							foreach (string dcIP in dicDoorKeyHashSet[key]) {
								//対象自身のIP場合は無視
								if (dcIP == strIP) {
									// Skips the terminal's own address inside the scan so it is
									// not subtracted twice.
									continue;
								}

								//同期データなし指定IPが登録されていない場合
								if (!dicDoorSyncData.ContainsKey(dcIP)) {
									//20件未満になった以降は減らすことは出来ない
									doorKeyNum--;
									// Each entry missing from this terminal's address book lowers
									// the count by one, stopping at 20. For example, 23 after
									// self-removal needs three missing entries.
									if (20 >= doorKeyNum) {
										break;
									}
								}
							}

							//20件を超えている場合
							if (20 < doorKeyNum) {
								// The first location still over 20 for any streaming terminal ends
								// both loops.
								bFoundCauseGroup = true;
								strCauseGroupKey = key;
								// Stops checking further locations for this terminal once one
								// location has failed.
								break;
							}

						}

						//IX-DCがユニキャスト先20件を超えるグループを発見した場合
						if (bFoundCauseGroup) {
							// Leaves the outer loop too, so no more address books are read after
							// the first failure.
							break;
						}
					}
				}

				//IX-DCのグループ分けチェック結果
				if (bFoundCauseGroup) {

					//IX-DC登録の場所のチェック全探索
					for (int nRow = gdLocation.Rows.Fixed + gdLocation.Rows.Frozen; nRow < gdLocation.Rows.Count; nRow++) {

						//指定セルのチェック状態
						if (gdLocation.GetCellCheck(nRow, COL_SELECT) == CheckEnum.Checked &&
							SSCommon.TryParseString(gdLocation.GetData(nRow, COL_LOCATION)) == strCauseGroupKey) {

							//エラー背景色設定
							gdLocation.GetCellRange(nRow, COL_SELECT).StyleNew.BackColor = SSConst.m_ColorErr;

							// エラーメッセージにエラー情報を追加
							strMsg = MessageCommon.MsgWarGroupUnicastMaxCnt.Replace("[ReplaceString]",
											SSCommon.TryParseString(gdLocation.GetData(nRow, COL_GROUP)));
						}
					}

					//処理を抜けます
					return bRet;
				}

				//結果OK
				bRet = true;
			}
			catch {
				// Passes any exception unchanged to btnOk_Click's handler, which reports it.
				throw;
			}

			// Returns true only when no location exceeds either limit.
			return bRet;
		}

		#endregion

		#region デザイナ

		/// <summary>使用中のリソースを解放</summary>
		/// <param name="disposing">マネージリソースを破棄する場合はtrue</param>
		protected override void Dispose(bool disposing) {
			// Disposes the designer component container when managed resources are released,
			// before the base form disposes its controls.
			if (disposing && components != null) {
				components.Dispose();
			}
			// Always called, so the base form's cleanup runs whether disposing is true or false.
			base.Dispose(disposing);
		}

		/// <summary>コンポーネント初期化</summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LocationGroupCreate));
			this.rctTitle = new RectangleShape();
			this.shapeContainer1 = new ShapeContainer();
			this.lblTitle = new Label();
			this.lblLocationList = new Label();
			this.btnCancel = new IxButton();
			this.lblLocationGroupCreate = new Label();
			this.btnOk = new IxButton();
			this.gdLocation = new BaseGrid();
			((ISupportInitialize)(this.gdLocation)).BeginInit();
			this.SuspendLayout();
			// 
			// rctTitle
			// 
			this.rctTitle.BorderColor = Color.DarkOrange;
			this.rctTitle.BorderWidth = 2;
			this.rctTitle.Location = new Point(17, 8);
			this.rctTitle.Name = "rctTitle";
			this.rctTitle.Size = new Size(506, 62);
			// 
			// shapeContainer1
			// 
			this.shapeContainer1.Location = new Point(0, 0);
			this.shapeContainer1.Margin = new Padding(0);
			this.shapeContainer1.Name = "shapeContainer1";
			this.shapeContainer1.Shapes.AddRange(new Shape[] {
				this.rctTitle});
			this.shapeContainer1.Size = new Size(544, 433);
			this.shapeContainer1.TabIndex = 0;
			this.shapeContainer1.TabStop = false;
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
			this.lblTitle.Location = new Point(18, 9);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(504, 60);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "設置場所からｸﾞﾙｰﾌﾟを作成する";
			this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblLocationList
			// 
			this.lblLocationList.BackColor = Color.AliceBlue;
			this.lblLocationList.BorderStyle = BorderStyle.FixedSingle;
			this.lblLocationList.Font = new Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
			this.lblLocationList.Location = new Point(17, 106);
			this.lblLocationList.Name = "lblLocationList";
			this.lblLocationList.Size = new Size(485, 20);
			this.lblLocationList.TabIndex = 3;
			this.lblLocationList.Text = "設置場所List";
			this.lblLocationList.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnCancel.BackColor = Color.Transparent;
			this.btnCancel.Location = new Point(425, 377);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(95, 40);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// lblLocationGroupCreate
			// 
			this.lblLocationGroupCreate.AutoSize = true;
			this.lblLocationGroupCreate.Location = new Point(17, 80);
			this.lblLocationGroupCreate.Name = "lblLocationGroupCreate";
			this.lblLocationGroupCreate.Size = new Size(241, 12);
			this.lblLocationGroupCreate.TabIndex = 2;
			this.lblLocationGroupCreate.Text = "ｸﾞﾙｰﾌﾟとして使用する設置場所を選択してください";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnOk.BackColor = Color.Transparent;
			this.btnOk.Location = new Point(324, 377);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(95, 40);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = false;
			// 
			// gdLocation
			// 
			this.gdLocation.AccessibleRole = AccessibleRole.Equation;
			this.gdLocation.AllowDragging = AllowDraggingEnum.None;
			this.gdLocation.AllowMerging = AllowMergingEnum.Custom;
			this.gdLocation.AutoClipboard = true;
			this.gdLocation.ColumnInfo = "0,0,0,0,0,90,Columns:";
			this.gdLocation.Font = new Font("MS UI Gothic", 9F);
			this.gdLocation.KeyActionTab = KeyActionEnum.MoveAcrossOut;
			this.gdLocation.Location = new Point(17, 125);
			this.gdLocation.Name = "gdLocation";
			this.gdLocation.Rows.Count = 2;
			this.gdLocation.Rows.DefaultSize = 18;
			this.gdLocation.Rows.Fixed = 2;
			this.gdLocation.ScrollBars = ScrollBars.Vertical;
			this.gdLocation.ScrollOptions = ScrollFlags.AlwaysVisible;
			this.gdLocation.Size = new Size(505, 240);
			this.gdLocation.StyleInfo = resources.GetString("gdLocation.StyleInfo");
			this.gdLocation.TabIndex = 4;
			// 
			// LocationGroupCreate
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(544, 433);
			this.Controls.Add(this.lblLocationList);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblLocationGroupCreate);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.gdLocation);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.shapeContainer1);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "LocationGroupCreate";
			this.Text = "LocationGroupCreate";
			((ISupportInitialize)(this.gdLocation)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
		#endregion
	}
}
