/*
 * Shows a paging grid where each row is a terminal that can receive tower paging and each term
 * column is a terminal of the selected tower that can call tower paging; every cell records
 * whether that pairing is selected and, if checked, used individually. The constructor loads every
 * terminal and every stored paging record once, sorts them into row and column lists, and shows
 * one page of each, sized by the support-data intervals. GetTotalCnt rebuilds two per-row
 * dictionaries, keyed by row terminal number: the selected column terminals and the individually
 * used subset. The grid, the check handler and the selection dialog all read and change these
 * dictionaries. Panel buttons and the tower drop-down move the pages or switch tower and rebuild
 * the grid, after asking the parent form to settle unsaved changes. DoSave validates the shown
 * rows and, for each edited row, swaps its stored records for the current tower with ones built
 * from the dictionaries.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;

using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;

using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;

using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Dialogs;
using SupportTool.Displays;
using SupportTool.Ixg.Commons;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Displays
{
	/// <summary>
	/// [鼓/無]一括登録リスト設定クラス
	/// </summary>
	public partial class ListTouPaging : IxgListBase
	{
		/// <summary>
		/// グリッドフィールド名の定数
		/// </summary>
		private enum _EField
		{
			/// <summary>塔No</summary>
			PA_TOWER_PAGING_TOU_NO_CD,
			/// <summary>号室No</summary>
			PA_TOWER_PAGING_ROOM_NO_CD,
			/// <summary>号室名</summary>
			PA_TOWER_PAGING_TERM_NM,
			/// <summary>端末No</summary>
			PA_TOWER_PAGING_TERM_NO_CD,
			/// <summary>選択時総数</summary>
			PA_TOWER_PAGING_SEL_TOTAL,
			/// <summary>選択時個別利用数</summary>
			PA_TOWER_PAGING_UNI_TOTAL,
			/// <summary>端末登録ボタン</summary>
			PA_TOWER_PAGING_SEL_BTN,
			/// <summary>選択</summary>
			PA_TOWER_PAGING_SELECT,
		}

		/// <summary>
		/// フィルタパネル内のコントロールのインデックス定数
		/// </summary>
		private enum _ESelectPanel
		{
			/// <summary>MAIN</summary>
			MAIN,
		}

		/// <summary>
		/// リストクラス
		/// </summary>
		private class ListItem : ListItemBase
		{
			/// <summary>室番情報</summary>
			public TouRoomJoinInfo<M_TERM> TouRoom { get; }

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="term">端末情報</param>
			public ListItem(M_TERM term) : base()
			{
				// The join info takes the terminal and its ROOM_ID and supplies the tower number,
				// room number and tower entity used for sorting, tower filtering and the room
				// cells.
				this.TouRoom = new TouRoomJoinInfo<M_TERM>(term, term.ROOM_ID);
				this.Term = term;
			}

			/// <summary>端末情報</summary>
			public M_TERM Term { get; }
		}

		/// <summary>列名の区切り文字</summary>
		private const string COL_NAME_SEPARATE_TEXT = "_";

		/// <summary>表示開始行番号</summary>
		private int _displayRowStartIndex;

		/// <summary>表示開始列番号</summary>
		private int _displayColStartIndex;

		/// <summary>一斉鳴動設定情報</summary>
		private List<T_TOU_PAGING> _oldTouPagingList;

		/// <summary>全端末リスト</summary>
		private List<ListItem> _allTermRowList { get; set; } = new List<ListItem>();

		/// <summary>
		/// Every terminal that can call tower paging, across all towers, sorted like the row list;
		/// the tower filter cuts it down to _touTermColList.
		/// </summary>
		private List<ListItem> _allTermColList { get; set; } = new List<ListItem>();

		/// <summary>
		/// Call-capable terminals of the current tower only; column paging, column search and
		/// DoSave all index into this list.
		/// </summary>
		private List<ListItem> _touTermColList { get; set; } = new List<ListItem>();

		/// <summary>表示端末リスト</summary>
		private List<ListItem> _dispTermRowList { get; set; } = new List<ListItem>();

		/// <summary>
		/// The page of _touTermColList currently shown as term columns, starting at
		/// _displayColStartIndex.
		/// </summary>
		private List<ListItem> _dispTermColList { get; set; } = new List<ListItem>();

		/// <summary>塔ID</summary>
		private string m_TouId = string.Empty;

		/// <summary>個別一斉利用端末番号</summary>
		private Dictionary<string, List<string>> m_PagingTermCnt = new Dictionary<string, List<string>>( );

		/// <summary>一斉利用端末番号</summary>
		private Dictionary<string, List<string>> m_PagingUnicastCnt = new Dictionary<string, List<string>>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="sqlConn">SQLiteConnection</param>
		public ListTouPaging(SQLiteConnection sqlConn)
		{
			// Order matters: SelectPanelParamInit sets m_TouId and SelectPanelPartsList before
			// _DataLoad filters columns by tower and before the button-state methods read the
			// panel.
			try
			{
				this.InitializeComponent();

				this.FontInit();

				this.SelectPanelParamInit();
				// 全リスト作成
				this._DataLoad(sqlConn);

				// Updates are suspended while columns and rows are built; the finally block
				// resumes them even when loading fails.
				this.gdBase.BeginUpdate();

				// The seven field columns are created first, then one term column per shown column
				// terminal, then the row data.
				this._GridSetup(this.gdBase);
				this._GridDataSetup(sqlConn);

				this._GridSetupComplete(this.gdBase);

				// The handlers are attached only after the first fill, so the SetCellCheck calls
				// made while building the grid do not run _Grid_CellChecked.
				this.gdBase.ButtonCellClick += new RowColEventHandler(this._Grid_OnButtonCellClick);
				this.gdBase.CellChecked += new RowColEventHandler(this._Grid_CellChecked);

				// 表示変更ボタンの有効無効を行う
				this.ChangeRowPrevNextButtonEnabled( );
				this.ChangeColPrevNextButtonEnabled( );
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
			}
			finally
			{
				// Runs on both paths, so a failure anywhere in the constructor still ends the
				// grid's update block.
				this.gdBase.EndUpdate();
			}
		}

		/// <summary>
		/// データリストを作成します。
		/// </summary>
		/// <param name="sqlConn">SQLiteConnection</param>
		private void _DataLoad(System.Data.Common.DbConnection sqlConn)
		{
			// All stored paging records for every tower are kept in memory; GetTotalCnt and DoSave
			// filter them by terminal and by m_TouId.
			this._oldTouPagingList = NorveviaDbEntityLight.SelectFetchToNewInstances< T_TOU_PAGING>( sqlConn );

			List<M_TERM> terms = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn);

			// Row candidates are only terminals whose device type can receive tower paging.
			var touPagingTerminals = terms
					.Where(x => Device.CanTouPaging(Device.EnumToTypeName((IxgConsts.EDeviceKbn?)x.TERM_KBN)))
					.ToList();

			this._allTermRowList = new List<ListItem>();

			foreach (var term in touPagingTerminals)
			{
				this._allTermRowList.Add(new ListItem( term ));
			}

			// Sorted by tower number, then room number as an integer with non-numeric or missing
			// room numbers last (int.MaxValue), then terminal number; rooms "2", "10" and "A" come
			// out as 2, 10, A.
			this._allTermRowList = this._allTermRowList
					.OrderBy(x => x.TouRoom.TOU_NO_CD)
					.ThenBy(x => int.TryParse(x.TouRoom.ROOM_NO_CD, out var num) ? num : int.MaxValue)
					.ThenBy(x => x.Term.TERM_NO_CD)
					.ToList();

			this._displayRowStartIndex = 0;

			var termDispIntervalNum = MainDataList.SupportData.iTerminal_Disp_interval;

			// First row page; Take returns the whole list when it holds fewer terminals than the
			// interval.
			this._dispTermRowList = this._allTermRowList.Take(termDispIntervalNum).ToList();

			// 一斉鳴動設定可能機器
			var touCallTerminals = terms
					.Where(x => Device.CanCallTouPaging(Device.EnumToTypeName((IxgConsts.EDeviceKbn?)x.TERM_KBN)))
					.ToList();

			this._allTermColList = new List<ListItem>();

			foreach (var term in touCallTerminals)
			{
				this._allTermColList.Add(new ListItem(term));
			}

			this._allTermColList = this._allTermColList
					.OrderBy(x => x.TouRoom.TOU_NO_CD)
					.ThenBy(x => int.TryParse(x.TouRoom.ROOM_NO_CD, out var num) ? num : int.MaxValue)
					.ThenBy(x => x.Term.TERM_NO_CD)
					.ToList();

			this._displayColStartIndex = 0;

			// ドロップダウンで選択されている塔のみ抽出
			var termDispColNum = MainDataList.SupportData.iCols_interval_Tower_Paging;

			// Tower match is a string compare of TOU_ID.ToString() against m_TouId, so m_TouId
			// must hold the tower id exactly as its ToString text.
			this._touTermColList = this._allTermColList.Where(x => x.TouRoom.Tou.TOU_ID.ToString() == m_TouId).ToList();

			this._dispTermColList = this._touTermColList.Take(termDispColNum).ToList();
		}

		/// <summary>
		/// グリッドのヘッダ設定
		/// </summary>
		/// <param name="grid">IxgC1FlexGrid</param>
		private void _GridSetup(IxgC1FlexGrid grid)
		{
			// Only the first seven _EField names become fixed field columns;
			// PA_TOWER_PAGING_SELECT is used as the prefix of the term columns added afterwards.
			grid.RowsColsSetup(Enum.GetNames(typeof(_EField)).Take(7), 7);

			this.MakeGridColsTitle();
		}

		/// <summary>
		/// 列データのタイトルを作成します。
		/// </summary>
		private void MakeGridColsTitle()
		{
			string termNo = string.Empty;

			//最大桁数を取得
			var maxDispLen = SSCommon.GetMaximumNumberOfDisplayDigits(9999);

			// Merges are cleared first because this method also runs when columns are rebuilt
			// after paging or a tower change.
			this.gdBase.MergedRanges.Clear();

			//端末データ
			int colNumber = _displayColStartIndex;

			foreach (ListItem term in this._dispTermColList)
			{
				//カラム
				Column column = this.gdBase.Cols.Add();
				// Each term column is a check column; cells with no allowed pairing are later
				// switched to string cells showing "-".
				this.gdBase.IxColumnInit(column,_EField.PA_TOWER_PAGING_SELECT.ToString(), false);

				// Header text joins room number, terminal number, terminal name and device type
				// name, e.g. room "101", terminal "12", name "Lobby" gives "101 / 12 / Lobby / "
				// followed by the type name; the DeviceTypes lookup throws if the terminal kind is
				// not a key there.
				string[] text = new string[] { term.TouRoom.ROOM_NO_CD ?? string.Empty, term.Term.TERM_NO_CD, term.Term.TERM_NM, MainDataList.DeviceTypes[term.Term.TERM_KBN.ToString()].TypeName };

				termNo = string.Join(" / ", text);

				// The column name ends with the terminal number; later code recovers it as the
				// text after the last underscore.
				column.Name = GetTermColName( term.Term.TERM_NO_CD );

				column.TextAlign = TextAlignEnum.CenterCenter;

				column.DataType = typeof(bool);

				// Row 4 is the last of the five fixed rows, so each column's title sits directly
				// above the data.
				this.gdBase.SetData(4, column.Index, termNo);

				colNumber ++;
			}

			// 列データのタイトル結合
			this.gdBase.AllowMergingFixed = AllowMergingEnum.Custom;

			// Tower number, room number and terminal name headers each span all five fixed rows.
			foreach (_EField field in new _EField[] { _EField.PA_TOWER_PAGING_TOU_NO_CD, _EField.PA_TOWER_PAGING_ROOM_NO_CD, _EField.PA_TOWER_PAGING_TERM_NM })
			{
				this.gdBase.MergedRanges.Add(0, (int)field, 4, (int)field);
			}

			//選択端末行
			CellRange cellRange = this.gdBase.GetCellRange(0, 4, 1, 5);

			cellRange.StyleNew.BackColor = SSConst.m_TitleGridColor;

			this.gdBase.MergedRanges.Add(cellRange);

			//合計件数項目
			foreach (_EField field in new _EField[] { _EField.PA_TOWER_PAGING_SEL_TOTAL, _EField.PA_TOWER_PAGING_UNI_TOTAL })
			{
				cellRange = this.gdBase.GetCellRange(2, (int)field, 4, (int)field);

				cellRange.StyleNew.BackColor = SSConst.m_TitleGridColor;

				this.gdBase.MergedRanges.Add(cellRange);
			}

			// Index of the last column; the horizontal merges below run from the button or first
			// term column to here.
			int colCount = this.gdBase.Cols.Count - 1;

			//グリッドヘッダ横方向結合
			this.gdBase.MergedRanges.Add(0, 6, 0, colCount);
			// Rows 0 and 1 are merged across the button column and every term column as shared
			// title bands.
			this.gdBase.MergedRanges.Add(1, 6, 1, colCount);
			// The button column header spans fixed rows 2 to 4.
			this.gdBase.MergedRanges.Add(2, 6, 4, 6);
			// Rows 2 and 3 are merged across the term columns, leaving row 4 for each column's own
			// title.
			this.gdBase.MergedRanges.Add(2, 7, 2, colCount);
			this.gdBase.MergedRanges.Add(3, 7, 3, colCount);
		}

		/// <summary>
		/// 端末情報をグリッドにセットする。
		/// </summary>
		/// <param name="sqlConn"></param>
		private void _GridDataSetup(SQLiteConnection sqlConn)
		{
			// 選択端末番号・一斉鳴動可能端末番号のリストを作成
			this.GetTotalCnt();

			// 入出力情報ファイルの取得
			TerminalDataList data = null;

			//アドレス情報
			Dictionary<string, List<string>> oldAddress = null;

			CellRange cellRange;

			//端末データ
			foreach (ListItem termRow in this._dispTermRowList)
			{
				// Row terminal number, used as the key into both paging dictionaries.
				string termNoRow = termRow.Term.TERM_NO_CD;

				//行
				Row row = this.gdBase.Rows.Add();
				
				row[0] = termRow.TouRoom.TOU_NO_CD;
				row[1] = termRow.TouRoom.ROOM_NO_CD;
				row[2] = termRow.Term.TERM_NM;
				row[3] = termRow.Term.TERM_NO_CD;

				// Column alignment and the button column style are set on every row pass; the
				// effect is the same as setting them once.
				this.gdBase.Cols[4].TextAlign = TextAlignEnum.CenterCenter;
				this.gdBase.Cols[5].TextAlign = TextAlignEnum.CenterCenter;

				this.gdBase.Cols[6].Style.BackColor = SSConst.m_ColorEditable;
				this.gdBase.Cols[6].Editor.Text = SSConstLanguage.LanguageData.SelTermLblDisplayTitle;

				//アドレス情報取得
				SSCommon.SettingDataInit(ref data);

				// A fresh address dictionary per row, so one row's address book never leaks into
				// the next.
				oldAddress = new Dictionary<string, List<string>>();

				// Address book of the row terminal, keyed by terminal number; element 1 of each
				// entry is compared with "1" below.
				SSCommon.DBAddressBookDataRead(sqlConn, termRow.Term.TERM_NO_CD, ref oldAddress);

				data.AddressBook = oldAddress;

				foreach (ListItem termCol in this._dispTermColList)
				{
					string termNoCol = termCol.Term.TERM_NO_CD;

					// Column found by its name, which GetTermColName built from the column
					// terminal's number.
					int colNum = this.gdBase.Cols[this.GetTermColName(termNoCol)].Index;

					//端末情報
					cellRange = this.gdBase.GetCellRange(row.Index, colNum);

					//アドレスに存在しない場合
					if (!data.AddressBook.ContainsKey(termNoCol))
					{
						// Column terminal absent from the row terminal's address book: the cell
						// becomes a grey "-" string cell and cannot be checked.
						cellRange.StyleNew.BackColor = SSConst.m_ColorUnEditable;

						cellRange.StyleNew.TextAlign = TextAlignEnum.CenterCenter;

						cellRange.StyleNew.DataType = typeof(string);

						this.gdBase.SetData(row.Index, colNum, "-");
					}
					//常にIP残留監視する場合
					else if (data.AddressBook[termNoCol][1] == "1")
					{
						// Address entry with element 1 equal to "1": also shown as a grey "-"
						// cell.
						cellRange.StyleNew.BackColor = SSConst.m_ColorUnEditable;

						cellRange.StyleNew.TextAlign = TextAlignEnum.CenterCenter;

						cellRange.StyleNew.DataType = typeof(string);

						this.gdBase.SetData(row.Index, colNum, "-");

					}
					//選択していない場合
					else if (!this.m_PagingTermCnt[termNoRow].Contains(termNoCol))
					{
						// Column terminal not in the row's selected list: grey "-" cell.
						cellRange.StyleNew.BackColor = SSConst.m_ColorUnEditable;

						cellRange.StyleNew.TextAlign = TextAlignEnum.CenterCenter;

						cellRange.StyleNew.DataType = typeof(string);

						this.gdBase.SetData(row.Index, colNum, "-");

						//一斉鳴動設定端末から突き止め端末を選択した場合、個別端末リストからプライマリー端末を削除する。
						if (this.m_PagingUnicastCnt[termNoRow].Contains(termNoCol))
						{
							// A terminal that is not selected cannot stay in the individual list,
							// so it is removed here; the count written to column 5 below reflects
							// this removal.
							this.m_PagingUnicastCnt[termNoRow].Remove(termNoCol);
						}
					}
					//突き止め端末番号に、突き止め端末番号が含まれている場合
					else if(this.m_PagingUnicastCnt[termNoRow].Contains(termNoCol))
					{
						// Selected and individually used: checked box.
						this.gdBase.SetCellCheck(row.Index, colNum, CheckEnum.Checked);
					}
					//通常のチェック
					else
					{
						// Selected but not individually used: unchecked box.
						this.gdBase.SetCellCheck(row.Index, colNum, CheckEnum.Unchecked);
					}
				}

				row.Height = 27;

				// Totals come from the dictionaries, which cover every column terminal of the
				// tower, not only the shown page.
				row[4] = this.m_PagingTermCnt[termNoRow].Count;

				row[5] = this.m_PagingUnicastCnt[termNoRow].Count;
			}
		}

		/// <summary>
		/// 列名(項目名_端末No)を返す
		/// </summary>
		/// <param name="termNo"></param>
		/// <returns></returns>
		private string GetTermColName( string termNo )
		{
			// E.g. terminal "0012" gives "PA_TOWER_PAGING_SELECT_0012"; parsing with
			// LastIndexOf("_") returns the number only when it holds no underscore.
			return _EField.PA_TOWER_PAGING_SELECT.ToString() + "_" + termNo;
		}

		/// <summary>
		/// 選択済み端末リストとプライマリ登録済み端末リストを作成する
		/// </summary>
		private void GetTotalCnt()
		{
			try
			{
				// Both dictionaries are rebuilt from stored records for the current row page and
				// tower, discarding any unsaved choices.
				this.m_PagingTermCnt.Clear();
				this.m_PagingUnicastCnt.Clear();

				foreach (var dispTerm in this._dispTermRowList)
				{
					//選択済み端末リスト
					List<string> pagingTermCnt = new List<string>( );

					//プライマリー登録済み端末リスト
					List<string> pagingUnicastCnt = new List<string>();

					//一斉鳴動設定情報
					var touPagingList = _oldTouPagingList.Where(x => x.TERM_ID == dispTerm.Term.TERM_ID && x.TOU_ID.ToString() == m_TouId).ToList();

					//一斉鳴動設定
					if (touPagingList.Any(x => x.PAGING_KBN == 1))
					{
						//選択済み端末リスト
						pagingTermCnt = this._touTermColList.Where(x => touPagingList.Any(y => x.Term.TERM_ID == y.PAGING_TERM_ID && y.PAGING_KBN == 1)).Select(x => x.Term.TERM_NO_CD).ToList();

						//個別利用
						if (touPagingList.Any(x => x.PAGING_KBN == 2))
						{
							//プライマリー利用端末リスト
							pagingUnicastCnt = this._touTermColList.Where(x => touPagingList.Any(y => x.Term.TERM_ID == y.PAGING_TERM_ID && y.PAGING_KBN == 2)).Select(x => x.Term.TERM_NO_CD).ToList();
						}
					}

					// Every shown row gets an entry in both dictionaries, even an empty list, so
					// later lookups by row terminal number find a key.
					this.m_PagingTermCnt.Add(dispTerm.Term.TERM_NO_CD, pagingTermCnt);

					this.m_PagingUnicastCnt.Add(dispTerm.Term.TERM_NO_CD, pagingUnicastCnt);
				}
			}
			catch (Exception e)
			{
				AppCommon.Logger.Error(e, e.Message);
				SSCommon.MessageError(e.Message);
			}
		}

		/// <summary>
		/// フィルターパネルの初期化
		/// </summary>
		private void SelectPanelParamInit()
		{
			// One panel holds both the row controls (terminal number box, buttons 0 to 2) and the
			// column controls (room number box, buttons 3 to 5) plus the tower drop-down.
			IxgSelectPanelPartsTouPaging parts = new IxgSelectPanelPartsTouPaging();

			//端末
			BaseTextBoxNoEdit textBoxBI = parts._textBoxList[0];

			// Both text boxes start with greyed hint text built from the input message template.
			textBoxBI.KeyName = "BI_NODE_NO";

			textBoxBI.Text = SSConstLanguage.LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", SSConstLanguage.LanguageData.DtlCommonLblTermNo);

			textBoxBI.ForeColor = SSConst.m_ColorThin;

			//号室番号
			BaseTextBoxNoEdit textBoxRoomNo = parts._textBoxList[1];

			textBoxRoomNo.KeyName = _EField.PA_TOWER_PAGING_ROOM_NO_CD.ToString();

			textBoxRoomNo.Text = SSConstLanguage.LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", SSConstLanguage.LanguageData.DtlCommonLblTermNo);

			textBoxRoomNo.ForeColor = SSConst.m_ColorThin;

			//初期値
			m_TouId = parts.ComboBoxValueGet(0);

			//フィルターパネル
			parts.ButtonClick += new IxgSelectPanelPartsBase.ButtonClickDelegate(this.FilterOnButtonClick);

			parts.ComboBoxSelectedValueChanging += new IxgSelectPanelPartsBase.ComboBoxSelectedValueChangingDelegate(this.TouTermTypeFilter_OnComboBoxSelectedValueChanging);

			// A single panel entry, reached through _ESelectPanel.MAIN by the button-state
			// methods.
			this.SelectPanelPartsList = new List<IxgSelectPanelPartsBase> { parts };
		}

		/// <summary>
		/// フィルタパネルのボタンクリックイベント
		/// </summary>
		/// <param name="sender">IxgSelectPanelPartsBase</param>
		/// <param name="index">ボタンインデックス</param>
		private void FilterOnButtonClick(object sender, int index)
		{
			SQLiteConnection sqlConn = null;

			// Search texts are read before the switch; only the Disp cases use them.
			IxgSelectPanelPartsTouPaging parts = (IxgSelectPanelPartsTouPaging)sender;

			//端末番号検索
			string searchTermNo = parts.TextBoxTextGet(0);

			//号室番号検索
			string searchRoomNo = parts.TextBoxTextGet(1);

			try
			{
				// A connection is opened for each click and closed in finally.
				sqlConn = SQLCommon.ROpenDataBese();

				// Indices 0 to 2 act on the row page, 3 to 5 on the column page; the same indices
				// are used for the buttons in the enabled-state methods.
				switch (index)
				{
					// 端末番号< ボタン
					case 0:
						this.ChangeRow( sqlConn, SSCommon.SelectButton.Prev );
						break;

					// 端末番号> ボタン
					case 1:
						this.ChangeRow( sqlConn, SSCommon.SelectButton.Next );
						break;

					//端末番号　一覧表示
					case 2:
						this.ChangeRow( sqlConn, SSCommon.SelectButton.Disp, searchTermNo );
						break;

					// 号室番号< ボタン
					case 3:
						this.ChangeCol(sqlConn, SSCommon.SelectButton.Prev);
						break;

					// 号室番号> ボタン
					case 4:
						this.ChangeCol(sqlConn, SSCommon.SelectButton.Next);
						break;

					//号室番号　一覧表示
					case 5:
						this.ChangeCol(sqlConn, SSCommon.SelectButton.Disp, searchRoomNo);
						break;
				}
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
				// After logging and showing the error, the exception still propagates to the
				// caller of the event.
				throw;
			}
			finally
			{
				SQLCommon.CloseDataBese(ref sqlConn);
			}
		}

		/// <summary>
		/// フィルタ塔ドロップダウンの選択値変更イベント
		/// </summary>
		/// <param name="sender">IxgSelectPanelPartsBase</param>
		/// <param name="index">コンボボックスインデックス</param>
		/// <param name="cancel">キャンセル</param>
		/// <param name="oldValue">変更前の値</param>
		/// <param name="newValue">変更後の値</param>
		private void TouTermTypeFilter_OnComboBoxSelectedValueChanging(object sender, int index, ref bool cancel, string oldValue, string newValue)
		{
			SQLiteConnection sqlConn = null;

			// The parent form asks whether to save pending edits and shows the busy message while
			// the grid is rebuilt.
			Parent pForm = (Parent)ParentForm;

			try
			{
				sqlConn = SQLCommon.ROpenDataBese();

				//キャンセルが押されたら処理を中断する。
				if (pForm.IsFinishSave(sqlConn) == DialogResult.Cancel)
				{
					// Setting cancel keeps the drop-down on its old tower when the user backs out
					// of the save prompt.
					cancel = true;

					return;
				}

				//初期化
				this._displayColStartIndex = 0;

				// The column page restarts at the first terminal of the new tower.
				this._touTermColList.Clear();

				this._dispTermColList.Clear();

				// 表示変更するための対象数を取得する。
				int termDispIntervalNum = MainDataList.SupportData.iCols_interval_Tower_Paging;

				// ドロップダウンで選択されている塔のみリストに追加
				this._touTermColList = this._allTermColList.Where(x => x.TouRoom.Tou.TOU_ID.ToString() == newValue).ToList();

				// Both column lists are recomputed from _allTermColList for newValue; the row page
				// stays where it was.
				this._dispTermColList = this._touTermColList.Take(termDispIntervalNum).ToList();

				// m_TouId must change before _GridDataSetup, because GetTotalCnt filters stored
				// records by it.
				this.m_TouId = newValue;

				pForm.CreateDispChangeMessage();

				this.gdBase.BeginUpdate();

				// 画面のフィルタ解除
				this.gdBase.ResetAllColFilter();

				// 画面のデータを一度すべてクリアする
				this.gdBase.Rows.Count = this.gdBase.Rows.Fixed;

				// Drops every term column, keeping the field columns up to the first term column
				// index (Cols.Frozen + 1), so MakeGridColsTitle can add the new tower's columns.
				this.gdBase.Cols.Count = this.gdBase.Cols.Frozen+1;

				this.MakeGridColsTitle();

				// 新たに表示するデータをセットする
				this._GridDataSetup(sqlConn);

				this.ChangeColPrevNextButtonEnabled();

				this.gdBase.EndUpdate();

				pForm.EndDispChangeMessage();
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
				throw;
			}
			finally
			{
				SQLCommon.CloseDataBese(ref sqlConn);
			}
		}

		/// <summary>
		/// 行を変更する
		/// </summary>
		private void ChangeRow(SQLiteConnection sqlConn, SSCommon.SelectButton kind, string searchTermNo = "")
		{
			bool res = false;

			// The page methods return false when nothing should be redrawn; only a true result
			// rebuilds the grid.
			Parent pForm = (Parent)ParentForm;

			if (SSCommon.SelectButton.Prev == kind || SSCommon.SelectButton.Next == kind)
			{
				// < or > のボタン押下時の処理
				res = ChangeRowPrevNext(sqlConn, pForm, kind);
			}
			else if (SSCommon.SelectButton.Disp == kind)
			{
				// 表示ボタン押下時の処理
				res = ChangeRowDisp(sqlConn, pForm, searchTermNo);
			}

			if (res)
			{
				pForm.CreateDispChangeMessage();

				// Row changes keep the term columns and only clear data rows before refilling
				// them.
				this.gdBase.BeginUpdate();

				// 画面のフィルタ解除
				this.gdBase.ResetAllColFilter();

				// 画面のデータを一度すべてクリアする
				this.gdBase.Rows.Count = this.gdBase.Rows.Fixed;

				// 新たに表示するデータをセットする
				this._GridDataSetup(sqlConn);

				// 表示変更ボタンの有効無効を行う
				this.ChangeRowPrevNextButtonEnabled();

				this.gdBase.EndUpdate();

				pForm.EndDispChangeMessage();
			}
		}

		/// <summary>
		/// 列を変更する
		/// </summary>
		private void ChangeCol(SQLiteConnection sqlConn, SSCommon.SelectButton kind, string searchTermNo = "")
		{
			bool res = false;

			Parent pForm = (Parent)ParentForm;

			if (SSCommon.SelectButton.Prev == kind || SSCommon.SelectButton.Next == kind)
			{
				// < or > のボタン押下時の処理
				res = ChangeColPrevNext(sqlConn, pForm, kind);
			}
			else if (SSCommon.SelectButton.Disp == kind)
			{
				// 表示ボタン押下時の処理
				res = ChangeColDisp(sqlConn, pForm, searchTermNo);
			}

			if (res)
			{
				pForm.CreateDispChangeMessage();

				this.gdBase.BeginUpdate();

				// 画面のフィルタ解除
				this.gdBase.ResetAllColFilter();

				// 画面のデータを一度すべてクリアする
				this.gdBase.Rows.Count = this.gdBase.Rows.Fixed;

				// Unlike ChangeRow, the term columns depend on the column page, so they are
				// removed and rebuilt along with their titles.
				this.gdBase.Cols.Count = this.gdBase.Cols.Frozen + 1;

				this.MakeGridColsTitle();

				// 新たに表示するデータをセットする
				this._GridDataSetup(sqlConn);

				// 表示変更ボタンの有効無効を行う
				this.ChangeColPrevNextButtonEnabled();

				this.gdBase.EndUpdate();

				pForm.EndDispChangeMessage();
			}
		}

		/// <summary>
		/// 行<,>ボタンクリック処理
		/// </summary>
		/// <param name="sqlConn">SQLiteConnection</param>
		/// <param name="pForm"></param>
		/// <param name="kind"></param>
		/// <returns></returns>
		private bool ChangeRowPrevNext(SQLiteConnection sqlConn, Parent pForm, SSCommon.SelectButton kind)
		{
			//キャンセルが押されたら処理を中断する。
			if (pForm.IsFinishSave(sqlConn) == DialogResult.Cancel)
			{
				return false;
			}

			int displayCount = MainDataList.SupportData.iTerminal_Disp_interval; // 最大数

			if (SSCommon.SelectButton.Prev == kind)
			{
				// Prev moves back a full page, clamped at zero; start 5 with interval 10 gives 0.
				this._displayRowStartIndex = this._displayRowStartIndex - displayCount < 0 ? 0 : this._displayRowStartIndex - displayCount;
			}
			else
			{
				// Next adds a full page; if the start passes the end of the list the loop below
				// adds nothing.
				this._displayRowStartIndex += displayCount;
			}

			// 端末数を最大表示数に制限
			this._dispTermRowList.Clear();

			// Copies at most displayCount terminals from the start index; the last page may be
			// shorter.
			for (int i = this._displayRowStartIndex; i < this._allTermRowList.Count; i++)
			{
				this._dispTermRowList.Add(this._allTermRowList[i]);

				if (this._dispTermRowList.Count == displayCount)
				{
					break;
				}
			}

			return true;
		}

		/// <summary>
		/// 列<,>ボタンクリック処理
		/// </summary>
		/// <param name="sqlConn">SQLiteConnection</param>
		/// <param name="pForm"></param>
		/// <param name="kind"></param>
		/// <returns></returns>
		private bool ChangeColPrevNext(SQLiteConnection sqlConn, Parent pForm, SSCommon.SelectButton kind)
		{
			//キャンセルが押されたら処理を中断する。
			if (pForm.IsFinishSave(sqlConn) == DialogResult.Cancel)
			{
				return false;
			}

			int displayCount = MainDataList.SupportData.iCols_interval_Tower_Paging; // 最大数

			if (SSCommon.SelectButton.Prev == kind)
			{
				// Same clamp as the row paging, applied to the column start within the current
				// tower's list.
				this._displayColStartIndex = this._displayColStartIndex - displayCount < 0 ? 0 : this._displayColStartIndex - displayCount;
			}
			else
			{
				this._displayColStartIndex += displayCount;
			}

			//端末数を最大表示数に制限
			this._dispTermColList.Clear();

			// Pages over _touTermColList, so only the current tower's terminals appear as columns.
			for (int i = this._displayColStartIndex; i < this._touTermColList.Count; i++)
			{
				this._dispTermColList.Add(this._touTermColList[i]);

				if (this._dispTermColList.Count == displayCount)
				{
					break;
				}
			}

			return true;
		}

		/// <summary>
		/// 行表示処理
		/// </summary>
		/// <param name="sqlConn"></param>
		/// <param name="pForm"></param>
		/// <param name="searchTermNo"></param>
		/// <returns></returns>
		private bool ChangeRowDisp(SQLiteConnection sqlConn, Parent pForm, string searchTermNo)
		{
			try
			{
				// First looks among the rows already shown; a visible match is only selected and
				// scrolled to.
				for (int i = this.gdBase.Rows.Fixed; i < this.gdBase.Rows.Count; i++)
				{
					//TERM_NO_CDが一致した場合、そのセルを選択、表示し、処理終了させる
					if (searchTermNo == SSCommon.TryParseString(this.gdBase.GetData(i, _EField.PA_TOWER_PAGING_TERM_NO_CD.ToString())))
					{
						if (this.gdBase.Rows[i].Visible)
						{
							this.gdBase.Select( i, 2, true );

							this.gdBase.TopRow = i;

							// False tells ChangeRow that the grid needs no rebuild.
							return false;
						}
					}
				}

				//DBにある場合、表示させる
				M_TERM targetTerm = M_TERM.SelectFetchByTermNo(sqlConn, searchTermNo).FirstOrDefault();

				//該当端末が見つからなかった場合
				if (targetTerm == null)
				{
					// The number matches no terminal in the database.
					SSCommon.MessageWarning(MessageCommon.MsgComWarTermNotFound);

					return false;
				}

				//対象の端末を表示リストの位置を割り出す
				int targetIndex = this._allTermRowList.FindIndex(x => x.Term.TERM_NO_CD == searchTermNo);

				//リストにあった場合
				if (targetIndex >= 0)
				{
					//検索値にして選択判定でキャンセルを押されていた場合
					if (pForm.IsFinishSave(sqlConn) == DialogResult.Cancel)
					{
						// Leaving the current page drops unsaved edits, so the save prompt is
						// shown before moving.
						return false;
					}

					//表示するリストの位置を取得したかった位置に補正
					this._displayRowStartIndex = targetIndex;

					//リストで最大表示件数
					int termDispInterval = MainDataList.SupportData.iTerminal_Disp_interval;

					//表示用リストの再構築
					this._dispTermRowList.Clear();

					//取得したかったリストの場所から、リストの数だけリストに追加する
					for (int i = targetIndex; i < this._allTermRowList.Count; i++)
					{
						// The new page starts exactly at the found terminal, so it may not line up
						// with Prev and Next page steps.
						this._dispTermRowList.Add(this._allTermRowList[i]);

						//表示用リストの配列数が表示件数になったらリスト追加処理を終わる。
						if (this._dispTermRowList.Count == termDispInterval)
						{
							break;
						}
					}
				}
				//リストにない場合
				else
				{
					// The terminal exists but is not in the row list, so its device type cannot
					// receive tower paging.
					SSCommon.MessageWarning(MessageCommon.MsgComWarTermNotPermit);

					return false;
				}
			}
			catch (Exception)
			{
				throw;
			}

			// True only when the row page was moved to the searched terminal.
			return true;
		}

		/// <summary>
		/// 列表示処理
		/// </summary>
		/// <param name="sqlConn"></param>
		/// <param name="pForm"></param>
		/// <param name="searchTermNo"></param>
		/// <returns></returns>
		private bool ChangeColDisp(SQLiteConnection sqlConn, Parent pForm, string searchTermNo)
		{
			try
			{
				// A hit among the shown columns is only selected, without rebuilding.
				ListItem searchTerm = this._dispTermColList.Find(x => x.Term.TERM_NO_CD == searchTermNo);

				if (null != searchTerm)
				{
					for (int i = this.gdBase.Cols.Frozen + 1; i < this.gdBase.Cols.Count; i++)
					{
						// Terminal number recovered from the column name after the last
						// underscore.
						string colTermNo = this.gdBase.Cols[i].Name.Substring(this.gdBase.Cols[i].Name.LastIndexOf("_") + 1);
		
						if (searchTerm.Term.TERM_NO_CD == colTermNo)
						{
							// Keeps the current grid row and moves the selection to the found
							// column.
							int rowNumber = this.gdBase.Rows.Selected.Grid.Row;
		
							this.gdBase.Select(rowNumber, i, true);
		
							return false;
						}
					}
				}

				//DBにある場合、表示させる
				M_TERM targetTerm = M_TERM.SelectFetchByTermNo(sqlConn, searchTermNo).FirstOrDefault();

				//該当端末が見つからなかった場合
				if ( null == targetTerm )
				{
					SSCommon.MessageWarning(MessageCommon.MsgComWarTermNotFound);

					return false;
				}

				//対象の端末を表示リストの位置を割り出す
				int targetIndex = this._touTermColList.FindIndex(x => x.Term.TERM_NO_CD == searchTermNo);

				//リストにあった場合
				if (targetIndex >= 0)
				{
					//検索値にして選択判定でキャンセルを押されていた場合
					if (pForm.IsFinishSave(sqlConn) == DialogResult.Cancel)
					{
						return false;
					}

					//表示するリストの位置を取得したかった位置に補正
					this._displayColStartIndex = targetIndex;

					//リストで最大表示件数
					int termDispCols = MainDataList.SupportData.iCols_interval_Tower_Paging;

					//表示用リストの再構築
					this._dispTermColList.Clear( );

					//取得したかったリストの場所から、リストの数だけリストに追加する
					for ( int i = targetIndex; i < this._touTermColList.Count; i++ )
					{
						this._dispTermColList.Add( this._touTermColList[i] );

						//表示用リストの配列数が表示件数になったらリスト追加処理を終わる。
						if (this._dispTermColList.Count == termDispCols)
						{
							break;
						}
					}
				}
				//リストにない場合
				else
				{
					// The terminal exists but is not a call-capable terminal of the current tower.
					SSCommon.MessageWarning(MessageCommon.MsgComWarTermNotPermit);

					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
				throw;
			}
		}

		/// <summary>
		/// 先頭行または終端行の場合、行選択ボタンの押下を抑止する。
		/// </summary>
		private void ChangeRowPrevNextButtonEnabled()
		{
			// Buttons 0 and 1 are the row Prev and Next buttons.
			IxgSelectPanelPartsBase panelParts = this.SelectPanelPartsList[(int)_ESelectPanel.MAIN];

			IxButton buttonPrev = panelParts._buttonList[0];

			IxButton buttonNext = panelParts._buttonList[1];

			// 表示変更するための対象数を取得する。
			int termDispIntervalNum = MainDataList.SupportData.iTerminal_Disp_interval;

			buttonPrev.Enabled = this._displayRowStartIndex > 0 ? true : false;

			// Next stays enabled only while start + interval < count; with 25 rows and interval
			// 10, start 10 gives 20 and stays enabled, start 20 gives 30 and is disabled.
			buttonNext.Enabled = this._displayRowStartIndex + termDispIntervalNum > this._allTermRowList.Count - 1 ? false : true;
		}

		/// <summary>
		/// 先頭列または終端列の場合、列選択ボタンの押下を抑止する。
		/// </summary>
		private void ChangeColPrevNextButtonEnabled()
		{
			IxgSelectPanelPartsBase panelParts = this.SelectPanelPartsList[(int)_ESelectPanel.MAIN];

			// Buttons 3 and 4 are the column Prev and Next buttons.
			IxButton buttonPrev = panelParts._buttonList[3];

			IxButton buttonNext = panelParts._buttonList[4];

			// 表示変更するための対象数を取得する。
			int colDispIntervalNum = MainDataList.SupportData.iCols_interval_Tower_Paging;

			buttonPrev.Enabled = this._displayColStartIndex > 0 ? true : false;

			// Same rule over the current tower's column list; a tower with no call-capable
			// terminals disables both buttons.
			buttonNext.Enabled = this._displayColStartIndex + colDispIntervalNum > this._touTermColList.Count - 1 ? false : true;
		}

		/// <summary>
		/// チェック値変更時
		/// </summary>
		private void _Grid_CellChecked(object sender, RowColEventArgs e)
		{
			// Column 3 holds the row terminal number.
			string termNoRow = this.gdBase.GetData(e.Row, 3).ToString();

			string termNoCol = this.gdBase.Cols[e.Col].Name.Substring(this.gdBase.Cols[e.Col].Name.LastIndexOf("_") + 1);

			//一斉鳴動設定情報にある場合処理を行う。
			if (this.m_PagingUnicastCnt.ContainsKey(termNoRow))
			{
				//一斉鳴動設定端末にプライマリー順で端末を追加
				if (this.gdBase.GetCellCheck(e.Row, e.Col) == CheckEnum.Checked)
				{
					// The individual list holds each terminal once; checking an already listed
					// terminal adds nothing.
					if (!this.m_PagingUnicastCnt[termNoRow].Contains(termNoCol))
					{
						this.m_PagingUnicastCnt[termNoRow].Add( termNoCol );
					}
				}
				//一斉鳴動設定端末からプライマリー順を削除
				else
				{
					if (this.m_PagingUnicastCnt[termNoRow].Contains(termNoCol))
					{
						this.m_PagingUnicastCnt[termNoRow].Remove(termNoCol);
					}
				}

				// The individual-use count column is refreshed after every check change.
				this.gdBase.SetData(e.Row, _EField.PA_TOWER_PAGING_UNI_TOTAL.ToString(), this.m_PagingUnicastCnt[termNoRow].Count);
			}
		}

		/// <summary>
		/// 行データクリック時
		/// </summary>
		private void _Grid_OnButtonCellClick(object sender, RowColEventArgs e)
		{
			// Only the button column opens the selection dialog; check cells are handled by
			// _Grid_CellChecked.
			int maxCol = this.gdBase.Cols[e.Col].Index;

			//クリックされた時の列番号が、選択のボタン列の時
			if (maxCol == (int)_EField.PA_TOWER_PAGING_SEL_BTN)
			{
				// e.Row identifies which row terminal's selection is edited.
				DispTerminalSelect(e.Row);
			}

			System.Console.WriteLine($"Row:{e.Row}, Col:{e.Col}");
		}

		/// <summary>
		/// 保存処理を行います。
		/// </summary>
		/// <param name="sqlConn">データベース接続</param>
		/// <param name="errMsg">エラー内容</param>
		/// <returns>true</returns>
		public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
		{
			// Validation runs first; on any error nothing is written and errMsg holds the message.
			try
			{
				//エラーがある場合は保存しない
				if (this._HasInputErr(sqlConn, ref errMsg))
				{
					return false;
				}

				// The old and new record lists are built and applied inside one transaction.
				SQLCommon.Transaction(sqlConn, delegate (SQLiteConnection _, SQLiteTransaction trans)
				{
					//保存データリスト追加
					List<T_TOU_PAGING> oldList = new List<T_TOU_PAGING>();
					List<T_TOU_PAGING> newList = new List<T_TOU_PAGING>();

					for (int i = this.gdBase.Rows.Fixed; i < this.gdBase.Rows.Count; i++)
					{
						// Only rows flagged in the EDIT_ROW column are saved; other rows keep
						// their stored records.
						if (SSCommon.TryParseBoolean(this.gdBase.GetData(i, "EDIT_ROW")))
						{
							string termNoRow = this.gdBase.GetData(i, 3).ToString();

							// Grid rows match the shown row page, so the terminal is looked up
							// there.
							var termRow = this._dispTermRowList.Find(x => x.Term.TERM_NO_CD == termNoRow);

							//端末情報リストの絞込
							oldList.AddRange(this._oldTouPagingList.Where(x => x.TOU_ID == long.Parse(this.m_TouId) && x.TERM_ID == termRow.Term.TERM_ID));

							//選択された横端末ごとに一斉鳴動設定情報を作る。
							foreach (var termCol in this._touTermColList)
							{
								// Every column terminal of the tower is written, not only the
								// shown page, because the dictionaries cover the whole tower.
								string termNoCol = termCol.Term.TERM_NO_CD;

								//選択された端末
								if (this.m_PagingTermCnt[termNoRow].Contains(termNoCol))
								{
									//一斉鳴動設定
									T_TOU_PAGING temp = new T_TOU_PAGING()
									{
										TOU_ID = long.Parse(this.m_TouId),		//塔ID
										TERM_ID = termRow.Term.TERM_ID,	//対象端末ID
										PAGING_KBN = 1,							//区分
										PAGING_TERM_ID = termCol.Term.TERM_ID,	//対象端末ID
									};

									// PAGING_KBN 1 records one selected column terminal for this
									// row terminal and tower.
									newList.Add(temp);

									//プライマリー登録端末
									if (this.m_PagingUnicastCnt[termNoRow].Contains(termNoCol))
									{
										//個別一斉鳴動対象を追加
										T_TOU_PAGING CallTemp = new T_TOU_PAGING()
										{
											TOU_ID = long.Parse(this.m_TouId),			//塔ID
											TERM_ID = termRow.Term.TERM_ID,	//対象端末ID
											PAGING_KBN = 2,                         //区分
											PAGING_TERM_ID = termCol.Term.TERM_ID,	//対象端末ID
										};

										// PAGING_KBN 2 is added only for terminals that are also
										// selected, so every kind 2 record has a matching kind 1
										// record.
										newList.Add(CallTemp);
									}
								}
							}
						}
					}

					//画面の設定値と、DBの値を比較し、更新・追加・削除を行う。
					try
					{
						// Compares the edited rows' stored records with the new lists and applies
						// the differences.
						NorveviaDbEntityLight.OldNewUpdate(sqlConn, oldList, newList);

						trans.Commit();
					}
					catch
					{
						// Any failure rolls back the whole save and is rethrown to the outer
						// handler.
						trans.Rollback();

						throw;
					}
				});

				//更新後のデータを取りなおす。
				this._oldTouPagingList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_TOU_PAGING>(sqlConn);

				// 編集フラグクリア
				this.gdBase.CellsEditClear();

				// The stored records are reloaded and edit flags cleared, so the next GetTotalCnt
				// and save start from the saved state.
				return true;
			}
			catch (Exception e)
			{
				AppCommon.Logger.Error(e, e.Message);

				throw;
			}
		}

		/// <summary>
		/// 入力にエラーがないかチェックする
		/// </summary>
		/// <param name="sqlConn">SQLiteConnection</param>
		/// <param name="errMsg">エラーメッセージ</param>
		/// <returns>エラーフラグ</returns>
		private bool _HasInputErr(SQLiteConnection sqlConn, ref string errMsg)
		{
			try
			{
				string termNoRow = string.Empty;
				string termNoCol = string.Empty;
				CellRange cellRange;
				ErrChkCommon errChk = new ErrChkCommon();
				string errMsgIpAddress = string.Empty;
				TerminalDataList oldData = new TerminalDataList();
				TerminalDataList data = new TerminalDataList();

				//入力チェック
				for (int row = this.gdBase.Rows.Fixed; row < this.gdBase.Rows.Count; row++)
				{
					termNoRow = SSCommon.TryParseString(this.gdBase.GetData(row, _EField.PA_TOWER_PAGING_TERM_NO_CD.ToString()));

					//プライマリー端末数
					if (this.m_PagingUnicastCnt[termNoRow].Count > 50)
					{
						// More than 50 individually used terminals in a row fails; the count cell
						// turns red.
						cellRange = this.gdBase.GetCellRange(row, 5);

						cellRange.StyleNew.BackColor = SSConst.m_ColorErr;

						errMsg = MessageCommon.MsgWarAllPageOverSelect;

						return true;
					}
					else
					{
						// A row that passes clears any red left by an earlier failed check.
						cellRange = this.gdBase.GetCellRange(row, 5);

						if (cellRange.StyleNew.BackColor == SSConst.m_ColorErr)
						{
							cellRange.StyleNew.BackColor = SSConst.m_TitleGridColor;
						}
					}

					//チェック項目を確認し、IPの入力値を調べ、何もない場合は飛ばす
					for (int col = this.gdBase.Cols.Frozen + 1; col < this.gdBase.Cols.Count; col++)
					{
						// Only checked term cells are tested for a registered IP address.
						if (SSCommon.TryParseBoolean(this.gdBase.GetData(row, col)).Equals(SSCommon.TryParseBoolean("True")))
						{
							termNoCol = this.gdBase.Cols[col].Name.Substring(this.gdBase.Cols[col].Name.LastIndexOf("_") + 1);

							//未登録IP
							if (!errChk.IsRegisteredIpAddress(termNoCol))
							{
								// The red mark goes on the range still held from the count check,
								// the individual-use count cell of this row.
								cellRange.StyleNew.BackColor = SSConst.m_ColorErr;

								if (!string.IsNullOrEmpty(errMsgIpAddress))
								{
									errMsgIpAddress = errMsgIpAddress + "," + termNoCol;
								}
								else
								{
									errMsgIpAddress = termNoCol;
								}
							}
						}
					}

					//エラーの場合表示
					if (!string.IsNullOrEmpty(errMsgIpAddress))
					{
						// All unregistered terminal numbers found so far are listed
						// comma-separated in one message.
						errMsg = MessageCommon.MsgComWarIpAddressUnregist.Replace("[ReplaceString]", errMsgIpAddress);

						return true;
					}

					//チェックしている数が最大値をオーバーしていたら
					cellRange = this.gdBase.GetCellRange(row, 4);

					// The selected-total cell loses red from a past failure before it is tested
					// again.
					if (cellRange.StyleNew.BackColor == SSConst.m_ColorErr)
					{
						cellRange.StyleNew.BackColor = SSConst.m_TitleGridColor;
					}

					// Limits on paging destinations apply only when a row selects more than 500
					// terminals.
					if (int.Parse(this.gdBase.GetData(row, 4).ToString()) > 500)
					{
						string text = string.Empty;

						// First throws if the row terminal is not in the shown page; grid rows are
						// built from that page.
						ListItem dispTerm = this._dispTermRowList.First(x => x.Term.TERM_NO_CD == termNoRow);

						//突き止め先一覧
						if (NorveviaDbEntityLight.SelectFetchToNewInstances<T_SPEEDDIAL_BTN>(sqlConn, string.Format("{0}={1}", "TERM_ID", dispTerm.Term.TERM_ID)).Any(x => SSCommon.TryParseString(x.TOU_PAGING_TOU_ID) == this.m_TouId && x.TOU_PAGING_KBN == 1))
						{
							// A speed-dial button of this terminal paging the current tower with
							// kind 1 conflicts with the large selection.
							ListHeaderData dstItemName = MainDataList.HeaderCaptions["DS_SPEEDDIAL_BTN_1_TPA_PAGING_TYPE"];

							text = dstItemName.Code2 + SSCommon.g_ADD_RANGE + dstItemName.Code4 + SSCommon.g_ADD_RANGE + dstItemName.Code5;

							errMsg = SSConstLanguage.LanguageData.Get(@"MSG_ERR_PEGING_DESTINATION_OVER").Replace("[ReplaceString]", text);

							cellRange.StyleNew.BackColor = SSConst.m_ColorErr;

							return true;
						}

						SSCommon.SettingDataInit(ref oldData);

						SSCommon.SettingDataInit(ref data);

						// Two partial reads of the same terminal: one for usage settings, one for
						// destination settings, read starting from the named keys.
						SSCommon.IsDBDataMinimumRead(sqlConn, termNoRow, ref oldData, "CU_CONTACT_INPUT_1_NAME", false, null);

						Dictionary<string, string> oldTerminalData = oldData.TerminalData;

						SSCommon.IsDBDataMinimumRead(sqlConn, termNoRow, ref data, "PA_CONTACT_INPUT1_DST_TARGET", false, null);

						Dictionary<string, string> termData = data.TerminalData;

						//端末種別
						string keyName = MainDataList.DeviceTypes[dispTerm.Term.TERM_KBN.ToString()].KeyName;

						//外部入力設定ループ
						for (int i = 1; i <= Device.ContactInputNum(keyName); i++)
						{
							// Key names are built by replacing "1_"; for input 10
							// "PA_CONTACT_INPUT1_DST_TARGET" becomes
							// "PA_CONTACT_INPUT10_DST_TARGET" and "CU_CONTACT_INPUT_1_USAGE_VER3"
							// becomes "CU_CONTACT_INPUT_10_USAGE_VER3".
							string conInputNo = "1_";
							string conInputNoRep = i + "_";

							//外部入力Ver3使用区分
							string CONTACT_INPUT1_USAGE = oldTerminalData[@"CU_CONTACT_INPUT_1_USAGE_VER3".Replace(conInputNo, conInputNoRep)];

							//外部入力使用区分が4または6の時
							if (!(CONTACT_INPUT1_USAGE != "4") || !(CONTACT_INPUT1_USAGE != "6"))
							{
								//送信先対象が3の時
								if (SSCommon.TryParseString(termData["PA_CONTACT_INPUT1_DST_TARGET".Replace(conInputNo, conInputNoRep)]) == "3")
								{
									//塔番
									string touNo = SSCommon.TryParseString(termData["PA_CONTACT_INPUT1_DST_TOU".Replace(conInputNo, conInputNoRep)]);

									//塔番込みの物を、現在の塔番のみの情報に加工
									var dispTou = SupportTool.Ixg.ConfigFiles.SystemDataList.TouList.FirstOrDefault(x => x.TOU_NO_CD == touNo);

									// The input's destination tower is matched by tower number;
									// unknown numbers are skipped.
									if (dispTou != null)
									{
										//現在の塔と放送設定の塔が同じ場合、エラー確認
										if (SSCommon.TryParseString(dispTou.TOU_ID) == this.m_TouId)
										{
											// Usage "4" fails only with destination paging type 1;
											// usage "6" fails for any paging type.
											if ((CONTACT_INPUT1_USAGE == "4") && int.Parse(termData["PA_CONTACT_INPUT1_DST_PAGING_TYPE".Replace(conInputNo, conInputNoRep)]) == 1)
											{
												ListHeaderData dstItemName = MainDataList.HeaderCaptions["PA_CONTACT_INPUT1_DST_PAGING_TYPE"];

												//突き止め先の値取得
												text = dstItemName.Code2 + SSCommon.g_ADD_RANGE + dstItemName.Code5;

												errMsg = SSConstLanguage.LanguageData.Get(@"MSG_ERR_PEGING_DESTINATION_OVER").Replace("[ReplaceString]", text);

												cellRange.StyleNew.BackColor = SSConst.m_ColorErr;

												return true;
											}

											if ((CONTACT_INPUT1_USAGE == "6"))
											{
												errMsg = SSConstLanguage.LanguageData.Get(@"MSG_ERR_EXTERNAL_INPUT_PAGING_DESTINATION_OVER");

												cellRange.StyleNew.BackColor = SSConst.m_ColorErr;

												return true;
											}
										}
									}
								}
							}
						}
					}
				}

				// No row broke any rule.
				return false;
			}
			catch (Exception e)
			{
				AppCommon.Logger.Error(e, e.Message);

				throw;
			}
		}

		/// <summary>
		/// 端末設定画面を表示する
		/// </summary>
		private void DispTerminalSelect(int rowIndex)
		{
			SQLiteConnection sqlConn = null;
		
			try
			{
				string TERM_NO = string.Empty;

				TERM_NO = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, _EField.PA_TOWER_PAGING_TERM_NO_CD.ToString()));

				// The row terminal number is also stored in the shared global before the dialog
				// opens.
				SSCommon.g_TerminalNumber = TERM_NO;
		
				sqlConn = SQLCommon.ROpenDataBese();

				//端末選択
				//変更可能端末でフィルタ＋複数選択可＋選択なし許可＋自分自身端末を除外＋SIP設定を除外
				TerminalSelectMode selMode = TerminalSelect.DeviceToTerminalSelectMode(Device.CanCallTouPaging)
					| TerminalSelectMode.AllowMultipleSelect | TerminalSelectMode.AllowSelectNone | TerminalSelectMode.ExcludeOwn | TerminalSelectMode.ExceptSipSetting;
		
				// 端末選択を開く
				string maxTermMessage = SSConstLanguage.LanguageData.DlgCmnSelectMaxTerm.Replace("[ReplaceString]", SSCommon.TryParseString(9999)); ;
		
				// The dialog gets the current tower id and allows choosing no terminal, several
				// terminals, and excludes the row terminal itself.
				using (TerminalSelect frmSelect = new TerminalSelect(sqlConn, selMode, maxTermMessage, true, long.Parse(this.m_TouId)))
				{
					this._GuideHelpClose( );

					//端末の最大数指定
					frmSelect.SelectMaxTerm = 9999;

					//一斉利用の最大値を指定
					frmSelect.SelectMaxUnicast = 50;

					//選択済みの端末
					Dictionary<string, string> oldDic = new Dictionary<string, string>();

					//今まで選択していた端末番号を基に、現在選択する端末を選択
					foreach (string term in this.m_PagingTermCnt[TERM_NO])
					{
						// Preselection: the key is each selected terminal, the value repeats it
						// when individually used and is empty otherwise; the dialog returns its
						// result in the same shape.
						if (this.m_PagingUnicastCnt[TERM_NO].Contains(term))
						{
							oldDic.Add(term, term);
						}
						else
						{
							oldDic.Add(term, string.Empty);
						}
					}
		
					// The dialog's limits are 9999 selected terminals and 50 individual ones, the
					// same 50 that _HasInputErr enforces.
					frmSelect.DicSelectDevices = oldDic;
		
					// 端末選択を開く
					DialogResult dialogResult = frmSelect.ShowDialog( );
		
					//OKが押されたら処理を行う
					if (DialogResult.OK == dialogResult)
					{
						string termNo = string.Empty;

						// Only the shown term columns are restyled; choices for columns on other
						// pages live only in the dictionaries until shown.
						for (int i = this.gdBase.Cols.Frozen + 1; i < this.gdBase.Cols.Count; i++)
						{
							termNo = this.gdBase.Cols[i].Name.Substring(this.gdBase.Cols[i].Name.LastIndexOf("_") + 1);
		
							if (frmSelect.DicSelectDevices.ContainsKey(termNo))
							{
								// A terminal newly selected turns from a "-" string cell into an
								// editable check cell; a terminal already individually used is
								// already a check cell.
								if (!this.m_PagingUnicastCnt[TERM_NO].Contains(termNo))
								{
									this.gdBase.SetData(rowIndex, i, string.Empty);
		
									var target = this.gdBase.GetCellRange(rowIndex, i);
		
									target.StyleNew.BackColor = SSConst.m_ColorEditable;
		
									target.StyleNew.TextAlign = TextAlignEnum.CenterCenter;
		
									target.StyleNew.DataType = typeof(bool);
								}
		
								//個別鳴動にある一覧者が選択
								if (frmSelect.DicSelectDevices.ContainsValue(termNo))
								{
									//チェックを入れる
									this.gdBase.SetCellCheck(rowIndex, i, CheckEnum.Checked);
								}
								else
								{
									//外す
									this.gdBase.SetCellCheck(rowIndex, i, CheckEnum.Unchecked);
								}
							}
							//選択していない場合はクリアEdit解除
							else
							{
								// Deselected terminals go back to grey "-" string cells.
								this.gdBase.GetCellRange(rowIndex, i).StyleNew.BackColor = SSConst.m_ColorEditing;
		
								this.gdBase.SetData(rowIndex, i, string.Empty);
		
								var target = this.gdBase.GetCellRange(rowIndex, i);
		
								target.StyleNew.BackColor = SSConst.m_ColorUnEditable;
		
								target.StyleNew.TextAlign = TextAlignEnum.CenterCenter;
		
								target.StyleNew.DataType = typeof(string);
		
								this.gdBase.SetData(rowIndex, i, "-");
							}
						}
		
						// 選択リストに保存してある適用範囲の端末番号リストと、
						// 待ち受け端末設定画面の適用範囲端末リストが変更されている場合
						List<string> dispTerm = frmSelect.DicSelectDevices.Keys.ToList();

						// Values are the individually used terminals; empty values mark
						// selected-only terminals and are dropped.
						List<string> dispUnicastTerm = frmSelect.DicSelectDevices.Values.ToList();

						List<string> nowTerm = new List<string>();

						//鳴動設定一斉利用数            
						foreach (string term in dispUnicastTerm)
						{
							//登録されていない場合は追加しない
							if (!string.IsNullOrEmpty(term))
							{
								nowTerm.Add(term);
							}
						}

						// SequenceEqual is order-sensitive, so the same terminals in another order
						// also count as a change and mark the row edited.
						if (!dispTerm.SequenceEqual(this.m_PagingTermCnt[TERM_NO]) || !nowTerm.SequenceEqual(this.m_PagingUnicastCnt[TERM_NO]))
						{
							//未保存状態に設定する 
							SSCommon.g_EditFlag = true;
		
							// EDIT_ROW tells DoSave to write this row.
							this.gdBase.SetData(rowIndex, "EDIT_ROW", true);
		
							//抜き取り端末リストの書き換え
							if (this.m_PagingTermCnt.ContainsKey(TERM_NO))
							{
								// Both dictionaries are replaced with the dialog result, which
								// DoSave and the check handler then read.
								this.m_PagingTermCnt[TERM_NO] = frmSelect.DicSelectDevices.Keys.ToList();
							}
							else
							{
								this.m_PagingTermCnt.Add(TERM_NO, frmSelect.DicSelectDevices.Keys.ToList());
							}
		
							//一斉鳴動対象端末のリストの書き換え
							if (this.m_PagingUnicastCnt.ContainsKey(TERM_NO))
							{
								this.m_PagingUnicastCnt[TERM_NO] = nowTerm;
							}
		
							else
							{
								this.m_PagingUnicastCnt.Add(TERM_NO, nowTerm);
							}
		
							//グリッドの項目にも反映させる。
							this.gdBase.SetData(rowIndex, _EField.PA_TOWER_PAGING_SEL_TOTAL.ToString(), this.m_PagingTermCnt[TERM_NO].Count);

							// Totals count every selected terminal of the tower, including ones
							// whose columns are on other pages.
							this.gdBase.SetData(rowIndex, _EField.PA_TOWER_PAGING_UNI_TOTAL.ToString(), this.m_PagingUnicastCnt[TERM_NO].Count);
						}
					}
				}
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex, ex.Message);
		
				SSCommon.MessageError(ex.Message);
			}
			finally
			{
				// The connection opened for the dialog is closed on every path.
				SQLCommon.CloseDataBese(ref sqlConn);
			}
		}
	}
}
