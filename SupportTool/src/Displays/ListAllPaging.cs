/*
 * Builds and runs a grid screen for all-paging destinations. Each data row is a terminal picked by
 * DisplayTermFilter, and each column past the frozen block is a destination terminal, shown in
 * windows of iCols_interval_All_Paging columns at a time. The constructor loads the tou/room
 * dictionary, then InitializeGrid builds the columns (MakeGridColsTitle) and fills
 * m_PagingCheckCnt and m_PagingSelectCnt from the database (GetAllPagingTermNoInfo) before drawing
 * rows (MakeGridRowsData), which read those dictionaries. Clicks, pastes and the selection dialog
 * all go through gdBase_AfterEdit, which updates the dictionaries and adds the row terminal to
 * m_ChangeTermNo. IsSaveAllPaging then validates with IsInputErr and writes only those changed
 * terminals. Column paging keeps the local offsets in step with the shared
 * SSCommon.g_TerminalDispColsOffset and g_ColNumberList.
 */
namespace SupportTool.Displays
{
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using DravoDex.Net.System.Data.Common;
    using QuaviLin.Commons;
    using QuaviLin.Entities.Setting;
    using SupportTool.Commons;
    using SupportTool.ConfigFiles;
    using Forms = SupportTool.Forms;
    using Sql = SupportTool.Sql;
    using Ixg = SupportTool.Ixg;
    using Dialogs = SupportTool.Dialogs;

    /// <summary>
    /// 全同報/ページング設定表示クラス
    /// </summary>
    public partial class ListAllPaging : Forms.ChildDisplay, Displays.IChildDisplayColPaging
    {
        #region 定数定義

        /// <summary>固定の列数</summary>
        private const int COLS_FIXED = 9;

        /// <summary>全体の行数</summary>
        private const int ROWS_COUNT = 5;

        /// <summary>固定の行数</summary>
        private const int ROWS_FIXED = 5;

        /// <summary>固定(フリーズ)の行数</summary>
        private const int ROWS_FROZEN = 0;

        /// <summary>カラム単位の列の項目表示の列名称。</summary>
        private enum _EColTermInfo : int
        {
            /// <summary>局番を意味する列番号。</summary>
            TOU_NO,

            /// <summary>部屋番号を意味する列番号。</summary>
            ROOM_NO,

            /// <summary>親機番号を意味する列番号。</summary>
            TERM_NO,

            /// <summary>親機名称を意味する列番号。</summary>
            TERM_NM,

            /// <summary>親機区分を意味する列番号。</summary>
            TERM_KBN,
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 固定列数を取得する。
        /// </summary>
        /// <value>グリッドの固定列数。</value>
        /// <remarks>
        /// 現実モデル準拠のため、「-1」を戻す。
        /// </remarks>
        // ReSharper disable once InconsistentNaming
        private int gdBaseFixed => this.gdBase.Cols.Frozen - 1;

        #endregion

        #region フィールド

        // ReSharper disable once InconsistentNaming
        private int m_Cols_Sel_Total;
        // ReSharper disable once InconsistentNaming
        private int m_Cols_Uni_Total;

        ///<summary>グリッド行数オフセット</summary>
        private int m_Rows_Start_Offset;

        ///<summary>グリッド行数オフセット</summary>
        private int m_Rows_End_Offset;

        ///<summary>グリッド列数オフセット</summary>
        private int m_Cols_Start_Offset;

        ///<summary>グリッド列数オフセット</summary>
        private int m_Cols_End_Offset;

        ///<summary>全同報/ページング先のデータ(局)</summary>
        private Dictionary<string, List<string>> m_PagingSelectCnt = new Dictionary<string, List<string>>();

        ///<summary>全同報/ページング元 設定値重複チェック用</summary>
        private Dictionary<string, List<string>> m_PagingCheckCnt = new Dictionary<string, List<string>>();

        ///<summary>変更した端末</summary>
        private List<string> m_ChangeTermNo = new List<string>();

        /// <summary>再生先端末番号が示す（呼出先リスト用の）親機情報、部屋情報を提供する辞書。</summary>
        private IReadOnlyDictionary<string, Ixg.ConfigFiles.SystemDataList.TermTouRoom> _termTouRoomDic;

        /// <summary>画面に表示されている端末番号一覧。</summary>
        private string[] _dispColTerm; 

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 全同報設定クラスのコンストラクタ
        /// </summary>
        public ListAllPaging(SQLiteConnection SqlConn)
        {
            // Any exception in setup is reported through MessageError and not rethrown, so the
            // caller still receives a form object even when the grid was only partly built.
            try
            {
                SSCommon.WriteLog("Debug:ListAllPaging::" + MethodBase.GetCurrentMethod().Name + "::START:");

                // Must run before InitializeGrid, because MakeGridColsTitle looks up
                // _termTouRoomDic for every destination column title and would fail on an unloaded
                // dictionary.
                this._DataLoad(SqlConn);

                // The designer code creates gdBase, so every grid call below depends on this line
                // coming first.
                this.InitializeComponent();
                this.InitializeGrid(SqlConn);
                // InitializeContextMenu replaces the grid's ContextMenuStrip. The Opening handler
                // further down is therefore attached to this new menu and not to any earlier one.
                this.InitializeContextMenu();
                
                this.gdBase.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9);
                // Overrides the designer setting of vertical-only scroll bars, because destination
                // columns can run past the visible width.
                this.gdBase.ScrollBars = ScrollBars.Both;
                this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
                this.gdBase.KeyDown += this.gdBase_KeyDown;
                // AfterEdit is also called directly from gdBase_Click, from the keyboard paste and
                // from the context-menu paste. In each case the same check-state bookkeeping runs.
                this.gdBase.AfterEdit += this.gdBase_AfterEdit;
                this.gdBase.SelChange += this.gdBase_SelChange;
                this.gdBase.MouseClick += this.gdBase.BaseGrid_MouseClick;
                this.gdBase.ValidateEdit += this.gdBase.BaseGrid_ValidateEdit;
                this.gdBase.Click += this.gdBase_Click;
                this.gdBase.CellChecked += this.gdBase.BaseGrid_CellChecked;
                this.gdBase.ContextMenuStrip.Opening += this.gdBase.BaseGrid_ContextMenuStrip_Opening;
                // The title is assembled from the tree node text and the system name, with the
                // bracket pieces joined as literal text between them.
                Text = MainDataList.TreeMenuNodes["PA_ALL_PAGING_DST"].NodeText + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;
                
                gdBase.SetColsTextAlign();
                // Only the total columns that MakeGridColsTitle created for the current mode are
                // centred: a single DST total normally, or the SEL and UNI totals when the extend
                // mode exists.
                if (!SSCommon.IsExistExtendMode())
                {
                    gdBase.Cols["PA_ALL_PAGING_DST_TOTAL"].TextAlign = TextAlignEnum.CenterCenter;
                }
                else
                {
                    gdBase.Cols["PA_ALL_PAGING_SEL_TOTAL"].TextAlign = TextAlignEnum.CenterCenter;
                    gdBase.Cols["PA_ALL_PAGING_UNI_TOTAL"].TextAlign = TextAlignEnum.CenterCenter;
                }
                
                // Applies the localized control texts keyed by this form's Name after all columns
                // exist.
                SSCommon.SetControlText(this.Controls, this.Name);
                // Load is hooked last, so the parent's column-navigation buttons are refreshed
                // only when the form is actually shown.
                this.Load += this.ListAllPaging_Load;

                SSCommon.WriteLog("Debug:ListAllPaging::" + MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion

        #region 登録されたイベントのイベントハンドラ

        #region 既存処理

        /// <summary>
        /// グリッドの初期化を行う。
        /// </summary>
        /// <param name="SqlConn">DB接続のインスタンス</param>
        private void InitializeGrid(SQLiteConnection SqlConn)
        {

            // Any failure is reported and then rethrown, so the constructor's catch also receives
            // it and skips the remaining setup.
            try
            {
                // BeginUpdate is paired with EndUpdate in the finally block, so redrawing resumes
                // even when an exception escapes.
                this.gdBase.BeginUpdate();

                // Resets the grid to five header rows and no data rows; data rows are appended
                // later by MakeGridRowsData starting at index 5.
                this.gdBase.Rows.Count = ROWS_COUNT;
                this.gdBase.Rows.Fixed = ROWS_FIXED;
                this.gdBase.Rows.Frozen = ROWS_FROZEN;

                // These build the leading fixed columns. MakeGridColsTitle later sets Cols.Count
                // back to COLS_FIXED (9), so only the first nine columns made here are kept.
                this.gdBase.MakeHeader();
                this.gdBase.IxgTouRoomTermNmColumnsInit(SqlConn);

                //親機情報列を挿入
                this.m_ChangeTermNo.Clear();
                // g_ColNumberList is shared state. Its Count is the upper bound that every
                // column-window calculation (ExecColDisp, ExecColPrev, ExecColNext) clamps
                // against.
                SSCommon.g_ColNumberList.Clear();

                // The same list is kept in _dispColTerm, and MakeGridColsTitle indexes it by the
                // window offsets.
                this._dispColTerm = _ColumnTargetTermNosGet(SqlConn);
                SSCommon.g_ColNumberList.AddRange(this._dispColTerm);
                // The column window always starts at the first terminal when the grid is built.
                SSCommon.g_TerminalDispColsOffset = 0;
                this.m_Cols_Start_Offset = 0;

                // The window end is the smaller of the terminal count and the interval. With 23
                // terminals and an interval of 10 it becomes 10; with 7 terminals it becomes 7.
                if (SSCommon.g_ColNumberList.Count > MainDataList.SupportData.iCols_interval_All_Paging)
                {
                    this.m_Cols_End_Offset = MainDataList.SupportData.iCols_interval_All_Paging;
                }
                else
                {
                    this.m_Cols_End_Offset = SSCommon.g_ColNumberList.Count;
                }

                // Columns have to exist before the rows are drawn, because MakeGridRowsData walks
                // Cols from Frozen and takes each column's name suffix as the destination key.
                this.MakeGridColsTitle();

                //global変数に保存する。
                GetAllPagingTermNoInfo(SqlConn);

                // Runs after GetAllPagingTermNoInfo, because it indexes m_PagingCheckCnt and
                // m_PagingSelectCnt by each row's terminal number.
                this.MakeGridRowsData(SqlConn);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                // Rethrown so the constructor does not go on to wire events on a grid whose build
                // failed.
                throw;
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// カラム追加処理対象とする端末番号一覧を取得する。
        /// </summary>
        /// <param name="sqlConn">DBへの接続。</param>
        /// <returns>呼出先一覧表示画面に表示する呼出先端末の端末番号一覧。</returns>
        private static string[] _ColumnTargetTermNosGet(SQLiteConnection sqlConn)
        {
            // Snapshot of the terminals known to the base list, used below for the membership
            // test.
            var strBaseKeys = MainDataList.TerminalBaseList.Keys.ToArray();

            // Keeps only terminals that are in TerminalBaseList and whose device type passes
            // CanCallAddressBookTerm. The result follows the order TouRoomInfoGet returns, and
            // that order becomes the left-to-right order of destination columns.
            var retArray = Ixg.ConfigFiles.SystemDataList.TouRoomInfoGet(sqlConn)
                .Where(x =>
                {
                    // 基本構成UI対象
                    if (!strBaseKeys.Contains(x.TERM_NO_CD)) return false;

                    // 呼出先リスト対象
                    if (!Device.CanCallAddressBookTerm(Device.EnumToTypeName((QuaviLin.IxgConsts.EDeviceKbn?)x.Term.TERM_KBN))) return false;
                    return true;
                })
                .Select(x => x.TERM_NO_CD)
                .ToArray();
            // May be empty, in which case MakeGridColsTitle adds no destination columns at all.
            return retArray;
        }

        /// <summary>
        /// 右クリックのイベントハンドラを登録する。
        /// </summary>
        private void InitializeContextMenu()
        {
            try
            {
                // Items are added copy first and paste second; the Click handlers below depend on
                // those indexes 0 and 1.
                ContextMenuStrip contextMenu = new ContextMenuStrip();
                contextMenu.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                contextMenu.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);
                contextMenu.Items[0].Click += (s, e) =>
                {
                    this.gdBase.CellRangeCopy();
                };

                contextMenu.Items[1].Click += (s, e) =>
                {
                    // After pasting, every cell in the selection is passed through
                    // gdBase_AfterEdit. This is how pasted check states reach m_PagingCheckCnt and
                    // how the rows get marked as changed.
                    this.gdBase.CellRangePaste();
                    int MinRowIndex = this.gdBase.Row;
                    int MinColIndex = this.gdBase.Col;
                    int MaxRowIndex = this.gdBase.RowSel;
                    int MaxColIndex = this.gdBase.ColSel;

                    // The selection can be dragged upward or leftward. For example, Row=8 and
                    // RowSel=5 are swapped so that the loop runs over rows 5 to 8.
                    if(MinRowIndex > MaxRowIndex)
                    {
                        int temp = MinRowIndex;
                        MinRowIndex = MaxRowIndex;
                        MaxRowIndex = temp;
                    }

                    if(MinColIndex > MaxColIndex)
                    {
                        int temp = MinColIndex;
                        MinColIndex = MaxColIndex;
                        MaxColIndex = temp;
                    }

                    for(int i = MinRowIndex; i <= MaxRowIndex; i++)
                    {
                        for(int j = MinColIndex; j <= MaxColIndex; j++)
                        {
                            //編集行をONにする
                            this.gdBase_AfterEdit(this.gdBase, new RowColEventArgs(i, j));
                        }
                    }
                };

                this.gdBase.ContextMenuStrip = contextMenu;
            }
            catch(Exception)
            {
                // A bare rethrow; the exception goes on to the constructor's handler.
                throw;
            }
        } 
        #endregion

        /// <summary>
        /// 端末番号をキーとした親機情報、部屋情報の辞書を読み込む。
        /// </summary>
        /// <param name="SqlConn">DB接続のインスタンス</param>
        private void _DataLoad(SQLiteConnection SqlConn)
        {
            // The key is each row's Term.TERM_NO_CD. ToDictionary throws if two rows share a
            // terminal number, which would make the constructor fail at its first step.
            this._termTouRoomDic = Ixg.ConfigFiles.SystemDataList.TouRoomInfoGet(SqlConn)
                .ToDictionary(k => k.Term.TERM_NO_CD, v => v);
        }

        /// <summary>
        /// 保存する。
        /// </summary>
        /// <param name="SqlConn">呼出先DBのSqlConn</param>
        public bool IsSaveAllPaging(SQLiteConnection SqlConn, ref string strMsg)
        {
            // Stays false unless validation passes and every changed row is written.
            bool isFinish = false;

            try
            {
                // The first data row is Fixed+Frozen, which is 5 with ROWS_FIXED=5 and
                // ROWS_FROZEN=0.
                int intTopRow = this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen;
                int intLeftCol = this.gdBase.Cols.Fixed + this.gdBase.Cols.Frozen;

                //入力チェック
                if (IsInputErr(SqlConn, intTopRow, intLeftCol, ref strMsg) == false)
                {
                    //戻り値をFalseにする。
                    return isFinish;
                }

                //Grid上の任意の行を取得する
                int iRowCount = this.gdBase.Rows.Count;
                string strNode = string.Empty;
                string strTerm = string.Empty;

                //データ親機情報定義あり
                TerminalDataList TermValueList = new TerminalDataList();
                TerminalBaseDataList TBData = null;

                //LOOP用の項目として使用
                int iColIndex = 0;
                // Reused for each row and cleared before a single category code is added.
                List<string> changeList = new List<string>();

                string strUpdateMsg = string.Empty;
                string strUpTargetCol = string.Empty;

                List<String> strUpTargetColList = new List<string>();
                // The list of columns to update is taken from the PA_ALL_PAGING_DST key list and
                // passed unchanged to every write.
                strUpTargetColList.AddRange(Sql.SQLConst.ListKey_PA_ALL_PAGING_DST);

                //行単位のGridデータ読込
                for (int i = intTopRow; i < iRowCount; i++)
                {
                    //使用端末定義を読み込む
                    strNode = SSCommon.TryParseString(this.gdBase.GetData(i, "BI_NODE_NO"));

                    // Only rows whose terminal was recorded by gdBase_AfterEdit are written;
                    // unchanged rows are skipped entirely.
                    if (this.m_ChangeTermNo.Contains(strNode) == true)
                    {
                        // Progress is the row's position among the data rows over the number of
                        // data rows, each passed to ZeroFillFormat with width 4. Row 7 with top
                        // row 5 in a 20-row grid gives 3 and 15.
                        strUpdateMsg = SSCommon.ZeroFillFormat(i - intTopRow + 1, 4) + "/" + SSCommon.ZeroFillFormat(iRowCount - intTopRow, 4);

                        //画面の情報を書き換え
                        string strReplaceMsg = MessageCommon.MsgComDataWrite.Replace("[ReplaceString]", strUpdateMsg);
                        // Invoke runs CountFormChg on the thread that owns this control, so the
                        // progress dialog can be updated from whatever thread calls the save.
                        this.Invoke(new SSCommon.CountDialogDelegate(SSCommon.CountFormChg), strReplaceMsg);

                        // TerminalBaseList is indexed directly, so a row terminal missing from it
                        // throws and ends the save.
                        TBData = MainDataList.TerminalBaseList[strNode];
                        changeList.Clear();
                        // The change category is "CA" when ChkReleaseType returns "IX", and "PA"
                        // in every other case.
                        if (SSCommon.ChkReleaseType(TBData) == "IX")
                        {
                            changeList.Add("CA");
                        }
                        else
                        {
                            changeList.Add("PA");
                        }

                        //ページング以外を読込
                        SSCommon.SettingDataInit(ref TermValueList);
                        // Loads the terminal's stored settings first, so the write below starts
                        // from them and only the two paging lists are replaced.
                        SSCommon.IsDBDataMinimumRead(SqlConn, strNode, ref TermValueList, "PA_ALL_PAGING_DST", false);

                        //覚えておいた全同報先を移す
                        TermValueList.AllPagingSelect.Clear();
                        // Both lists are sorted ascending before they are written. The
                        // dictionaries must hold the row terminal, or the indexer throws.
                        TermValueList.AllPagingSelect.AddRange(this.m_PagingSelectCnt[strNode].OrderBy(x => x));

                        TermValueList.AllPagingDst.Clear();
                        TermValueList.AllPagingDst.AddRange(this.m_PagingCheckCnt[strNode].OrderBy(x => x));

                        // バイナリ設定ファイルへの保存
                        SSCommon.ReadWriteSettingFile(SqlConn, strNode, TermValueList, TBData, changeList, strUpTargetColList, false);

                        //セルの編集フラグをOFFにする。
                        this.gdBase.SetData(i, "EDIT_ROW", false);
                    }
                }

                //画面上の編集中のセルを編集可能の表示に戻す
                for (int i = this.gdBase.Rows.Fixed; i < this.gdBase.Rows.Count; i++)
                {
                    //ページング情報
                    for (int j = this.gdBase.Cols.Frozen; j < this.gdBase.Cols.Count; j++)
                    {
                        // After saving, every cell from the frozen boundary onward is restyled.
                        // Cells in the editing colour go back to the editable colour, while
                        // unEditable and title cells keep their colours.
                        CellRange rgCell = this.gdBase.GetCellRange(i, j);
                        CellStyle cs = rgCell.StyleDisplay;

                        // 入力不可のセルは、スタイルセット対象外とする。
                        if (cs.BackColor != SSConst.m_ColorUnEditable && cs.BackColor != SSConst.m_TitleGridColor)
                        {
                            rgCell.StyleNew.DataType = typeof(bool);
                            rgCell.StyleNew.TextAlign = TextAlignEnum.CenterCenter;
                            rgCell.StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                    }
                }

                // Reached only when validation passed and the loop finished without throwing.
                isFinish = true;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

            // False here only when IsInputErr rejected the input; strMsg then holds the reason.
            return isFinish;
        }

        /// <summary>エラーの存在チェック処理</summary>
        /// <param name="intTopRow">行数</param>
        /// <param name="intLeftCol">列数</param>
        /// <param name="strMsg">メッセージ</param>
        /// <returns>true:エラーなし false:エラー</returns>
        private bool IsInputErr(SQLiteConnection SqlConn, int intTopRow, int intLeftCol, ref string strMsg)
        {
            // The naming is inverted: true means no error was found, and false means strMsg was
            // set and a cell was coloured as an error.
            bool isErr = true;

            try
            {
                // Update is suspended while the error colours change, and resumed in finally on
                // every return path.
                this.gdBase.BeginUpdate();
                int iColCount = this.gdBase.Cols.Count;
                int iRowCount = this.gdBase.Rows.Count;

                string strNode = string.Empty;
                string strTerm = string.Empty;

                Commons.ErrChkCommon ecComm = new Commons.ErrChkCommon();

                string strNoRegTerm = string.Empty;
                string strRegTerm = string.Empty;

                CellRange rgCell;

                var termCa = new TerminalDataList();
                var termPa2 = new TerminalDataList();

                // All speed-dial rows are loaded once and filtered per terminal inside the loop.
                var speedDialTerms = SqlConn.SelectFetchToNewInstances<T_SPEEDDIAL_BTN>();

                //登録数チェック
                for (int i = intTopRow; i < this.gdBase.Rows.Count; i++)
                {
                    // 対象となる呼出先端末切り替わりから処理する。
                    strNode = SSCommon.TryParseString(this.gdBase.GetData(i, "BI_NODE_NO"));

                    // A row with more than 50 checked destinations fails at once. Its unique-total
                    // cell is coloured as an error and later rows are not checked. In non-extended
                    // mode m_Cols_Uni_Total is the single DST total column.
                    if (this.m_PagingCheckCnt[strNode].Count > 50)
                    {
                        rgCell = this.gdBase.GetCellRange(i, this.m_Cols_Uni_Total);
                        rgCell.StyleNew.BackColor = SSConst.m_ColorErr;
                        strMsg = MessageCommon.MsgWarAllPageOverSelect;

                        isErr = false;
                        return isErr;
                    }
                    else
                    {
                        //選択数OKの場合はエラー表示を戻す
                        rgCell = this.gdBase.GetCellRange(i, this.m_Cols_Uni_Total);
                        // A row that passes has any earlier error colour on its total cell reset
                        // to the title colour.
                        if (rgCell.StyleNew.BackColor == SSConst.m_ColorErr)
                        {
                            rgCell.StyleNew.BackColor = SSConst.m_TitleGridColor;
                        }
                    }

                    //設定を含む項目の存在チェック
                    for (int j = intLeftCol; j < this.gdBase.Cols.Count - 1; j++)
                    {
                        // CheckBox部分でのみエラーチェック処理を行う
                        if (SSCommon.TryParseBoolean(this.gdBase.GetData(i, j)).Equals(SSCommon.TryParseBoolean("True")))
                        {
                            // The destination's terminal number comes from the column's header
                            // title, the third '/' piece in row 4.
                            strTerm = GetGridTermNo(j);
                            // A checked destination without a registered IP address is collected.
                            // The colouring goes to rgCell, which at this point still refers to
                            // the row's total cell. For example, two failing columns give
                            // "0012,0031".
                            if (!ecComm.IsRegisteredIpAddress(strTerm))
                            {
                                rgCell.StyleNew.BackColor = SSConst.m_ColorErr;

                                if (!string.IsNullOrEmpty(strNoRegTerm))
                                {
                                    strNoRegTerm = strNoRegTerm + "," + strTerm;
                                }
                                else
                                {
                                    strNoRegTerm = strTerm;
                                }
                            }
                        }
                    }

                    // The first row that collects any unregistered terminal ends validation with
                    // the list put into the message.
                    if (!string.IsNullOrEmpty(strNoRegTerm))
                    {
                        strMsg = MessageCommon.MsgComWarIpAddressUnregist.Replace("[ReplaceString]", strNoRegTerm);

                        isErr = false;
                        return isErr;
                    }

                    // 全同報先の選択数をチェック
                    rgCell = this.gdBase.GetCellRange(i, m_Cols_Sel_Total);
                    if (rgCell.StyleNew.BackColor == SSConst.m_ColorErr)
                    {
                        rgCell.StyleNew.BackColor = SSConst.m_TitleGridColor;
                    }

                    // The selected-total cell is parsed as an integer; only rows above 500 go
                    // through the speed-dial and contact-input checks below.
                    if (int.Parse(this.gdBase.GetData(i, this.m_Cols_Sel_Total).ToString()) > 500)
                    {
                        // 全同報先が 500 を超えた場合は、短縮ボタン・接点入力のページング設定を確認する。
                        var message = string.Empty;
                        // The device key is found by matching the row's displayed type name. First
                        // throws if no device type has that name.
                        var strDeviceType = MainDataList.DeviceTypes.Values
                            .First(x => x.TypeName == this.gdBase.GetData(i, "BI_DEVICE_TYPE")?.ToString())
                            .KeyName;

                        var termTargetValueList=new TerminalDataList();
                        SSCommon.SettingDataInit(ref termTargetValueList);
                        SSCommon.IsDBDataMinimumRead(SqlConn, strNode, ref termTargetValueList, "DS_SPEEDDIAL_BTN_1_MODE", false);

                        // Each button's key is made by replacing "1" in the template. Button 2
                        // gives DS_SPEEDDIAL_BTN_2_MODE, and button 10 gives
                        // DS_SPEEDDIAL_BTN_10_MODE.
                        for(int speedDialNum = 1; speedDialNum <= Device.SpeedDialNum(strDeviceType); speedDialNum++)
                        {
                            string speedDialNumstr = speedDialNum.ToString();
                            
                            if(termTargetValueList.TerminalData["DS_SPEEDDIAL_BTN_1_MODE".Replace("1", speedDialNumstr)] == "4")
                            {
                                // For a button whose mode is "4", the speed-dial row for this
                                // terminal and button number must exist (First throws otherwise),
                                // and ALL_PAGING_KBN equal to 1 fails validation.
                                if(speedDialTerms.Where(x => x.TERM_ID == this._termTouRoomDic[strNode].Term.TERM_ID).
                                        Where(x => x.SPEEDDIAL_BTN_NO == speedDialNum).First().ALL_PAGING_KBN == 1)
                                {
                                    var headerData = MainDataList.HeaderCaptions["DS_SPEEDDIAL_BTN_1_APA_PAGING_TYPE"];
                                    // The message lists the caption codes Code2, Code4 and Code5
                                    // joined by g_ADD_RANGE, so the user can see which setting
                                    // conflicts.
                                    message = headerData.Code2 + 
                                        SSCommon.g_ADD_RANGE + 
                                        headerData.Code4 + 
                                        SSCommon.g_ADD_RANGE + 
                                        headerData.Code5;

                                    strMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_PEGING_DESTINATION_OVER").Replace("[ReplaceString]", message);
                                    rgCell.StyleNew.BackColor = SSConst.m_ColorErr;

                                    isErr = false;
                                    return isErr;
                                }
                            }
                        }

                        // Two separate setting sets are loaded, one for contact-input usage and
                        // one for contact-input paging targets, because their keys are read from
                        // different groups.
                        SSCommon.SettingDataInit(ref termCa);
                        SSCommon.SettingDataInit(ref termPa2);
                        SSCommon.IsDBDataMinimumRead(SqlConn, strNode, ref termCa, "CU_CONTACT_INPUT_1_NAME", false);
                        SSCommon.IsDBDataMinimumRead(SqlConn, strNode, ref termPa2, "PA_CONTACT_INPUT1_DST_TARGET", false);

                        var dicCa = termCa.TerminalData;
                        var dicPa2 = termPa2.TerminalData;

                        // Each contact input's keys are made in the same way as the speed-dial
                        // keys: input 3 reads CU_CONTACT_INPUT_3_USAGE_VER3 and
                        // PA_CONTACT_INPUT3_DST_TARGET.
                        for(int contactNum = 1; contactNum <= Device.ContactInputNum(strDeviceType); contactNum++)
                        {
                            string contactNumStr = contactNum.ToString();
                            var strUsage = dicCa["CU_CONTACT_INPUT_1_USAGE_VER3".Replace(
                                "1", contactNumStr)];
                            if (dicPa2["PA_CONTACT_INPUT1_DST_TARGET".Replace(
                                "1", contactNumStr)] == "1")
                            {
                                // Only inputs with DST_TARGET "1" are checked. Usage "4" with
                                // paging type 1 fails with the caption-based message, and usage
                                // "6" fails with a separate fixed message.
                                if (strUsage == "4" &&
                                    int.Parse(dicPa2["PA_CONTACT_INPUT1_DST_PAGING_TYPE".Replace(
                                        "1", contactNumStr)]) == 1)
                                {
                                    var headerData = MainDataList.HeaderCaptions["PA_CONTACT_INPUT1_DST_PAGING_TYPE"];
                                    message = headerData.Code2 +
                                              SSCommon.g_ADD_RANGE + 
                                              headerData.Code5;

                                    strMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_PEGING_DESTINATION_OVER").Replace("[ReplaceString]", message);
                                    rgCell.StyleNew.BackColor = SSConst.m_ColorErr;

                                    isErr = false;
                                    return isErr;
                                }
                                else if (strUsage == "6")
                                {
                                    strMsg = SSConstLanguage.LanguageData.Get(
                                        "MSG_ERR_EXTERNAL_INPUT_PAGING_DESTINATION_OVER");
                                    rgCell.StyleNew.BackColor = SSConst.m_ColorErr;

                                    isErr = false;
                                    return isErr;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            finally
            {
                this.gdBase.EndUpdate();
            }

            // Reached with true only when every data row passed all checks.
            return isErr;
        }

        /// <summary>
        /// グリッドヘッダー部の親機情報列を作成する
        /// </summary>
        public void MakeGridColsTitle()
        {
            // Failures are reported but not rethrown, so callers go on to draw rows against
            // whatever columns exist.
            try
            {
                //現在の列数の取得
                int iColsCount = 0;

                TerminalBaseDataList TBData = null;

                ListHeaderData headerData = null;

                string strTitle4 = string.Empty;
                string strTitle5 = string.Empty;

                // 結合セル情報は、行・列ともに全て削除する
                this.gdBase.MergedRanges.Clear();

                // 固定列数に戻す
                this.gdBase.Cols.Count = COLS_FIXED;

                // Non-extended mode makes one total column and points both m_Cols_Sel_Total and
                // m_Cols_Uni_Total at it. IsInputErr relies on both indexes being valid in either
                // mode.
                if (!SSCommon.IsExistExtendMode())
                {
                    // 登録数合計列作成
                    this.gdBase.MakeListHeaderCode3("PA_ALL_PAGING_DST_TOTAL", string.Empty);

                    //末尾を取得
                    iColsCount = this.gdBase.Cols.Count - 1;

                    //先頭行をセンタリング
                    Column colHeader = this.gdBase.Cols[iColsCount];
                    colHeader.TextAlign = TextAlignEnum.CenterCenter;

                    //背景色をチェンジ
                    colHeader.StyleNew.BackColor = SSConst.m_TitleGridColor;

                    // Records the index just created, which is Cols.Count-1 right after
                    // MakeListHeaderCode3 adds the column.
                    this.m_Cols_Sel_Total = iColsCount;
                    this.m_Cols_Uni_Total = iColsCount;

                    //ここまでを固定列にする
                    this.gdBase.Cols.Frozen = this.gdBase.Cols.Count; 
                }
                else
                {
                    // 選択数合計列作成
                    this.gdBase.MakeListHeaderCode3("PA_ALL_PAGING_SEL_TOTAL", string.Empty);

                    //末尾を取得
                    iColsCount = this.gdBase.Cols.Count - 1;

                    //先頭行をセンタリング
                    Column DstTotal = this.gdBase.Cols[iColsCount];
                    // Extended mode adds three columns in order: the selected total, the unique
                    // total and the select-button column. Frozen then covers all of them, so
                    // destination columns start just after the button.
                    DstTotal.TextAlign = TextAlignEnum.CenterCenter;

                    DstTotal.StyleNew.BackColor = SSConst.m_TitleGridColor;

                    DstTotal.AllowSorting = true;

                    this.m_Cols_Sel_Total = iColsCount;

                    // 登録数合計列作成
                    this.gdBase.MakeListHeaderCode3("PA_ALL_PAGING_UNI_TOTAL", string.Empty);

                    //末尾を取得
                    iColsCount = this.gdBase.Cols.Count - 1;

                    //先頭行をセンタリング
                    Column UseDstTotal = this.gdBase.Cols[iColsCount];
                    UseDstTotal.TextAlign = TextAlignEnum.CenterCenter;

                    UseDstTotal.StyleNew.BackColor = SSConst.m_TitleGridColor;

                    UseDstTotal.AllowSorting = true;

                    this.m_Cols_Uni_Total = iColsCount;

                    // 全同報先選択ボタン 列作成
                    this.gdBase.MakeListHeaderCode3("PA_ALL_PAGING_SEL_BTN", string.Empty);
                    // The select-button column cannot be sorted or filtered, unlike the two total
                    // columns.
                    this.gdBase.Cols[this.gdBase.Cols.Count -1].AllowSorting = false;
                    this.gdBase.Cols[this.gdBase.Cols.Count - 1].AllowFiltering = AllowFiltering.None;

                    //ここまでを固定列にする
                    this.gdBase.Cols.Frozen = this.gdBase.Cols.Count;
                }

                //設定を含む項目と設定情報の列作成
                string strTemp = string.Empty;
                // The next destination column is placed at the current count, just after the
                // frozen block.
                iColsCount = this.gdBase.Cols.Count;
                // Only the window [m_Cols_Start_Offset, m_Cols_End_Offset) of _dispColTerm is
                // built. Terminals that fail CanCallAllPaging are skipped, so a window of 10 can
                // produce fewer than 10 columns.
                for (int i = m_Cols_Start_Offset; i < m_Cols_End_Offset; i++)
                {
                    //種別判定
                    TBData = MainDataList.TerminalBaseList[this._dispColTerm[i]];
                    strTemp = TBData.TerminalData["BI_DEVICE_TYPE"];
                    if(!Device.CanCallAllPaging(MainDataList.DeviceTypes[strTemp].KeyName))
                    {
                        continue;
                    }

                    headerData = MainDataList.HeaderCaptions["PA_ALL_PAGING_DST"];
                    // The tou/room entry is looked up by the terminal's BI_NODE_NO, so every
                    // displayed terminal must be in _termTouRoomDic.
                    var termTouRoom = _termTouRoomDic[SSCommon.TBDataListRead(TBData, "BI_NODE_NO")];
                    // Header row 4 reads "tou / room / node / name / type", with null tou or room
                    // shown empty. GetGridTermNo relies on the node being the third '/' piece.
                    strTitle5 = string.Join(
                        " / ",
                        new[]
                        {
                            termTouRoom.TOU_NO_CD ?? string.Empty,              // XX_TOU_NO
                            termTouRoom.ROOM_NO_CD ?? string.Empty,             // XX_ROOM_NO
                            SSCommon.TBDataListRead(TBData, "BI_NODE_NO"),// XX_TERM_NO
                            SSCommon.TBDataListRead(TBData, "BI_DEVICE_NAME"),// XX_TERM_NM
                            MainDataList.DeviceTypes[SSCommon.TBDataListRead(TBData, "BI_DEVICE_TYPE")].TypeName,  // XX_TERM_KBN
                        });

                    // ヘッダー列の追加を行う。
                    this.gdBase.Cols.Add();
                    // Rows 0–3 take the shared caption codes, so they are identical across every
                    // destination column; row 4 holds the per-terminal title.
                    this.gdBase.SetData(
                        0,
                        iColsCount,
                        headerData.Code1);
                    this.gdBase.SetData(
                        1,
                        iColsCount,
                        headerData.Code2);
                    this.gdBase.SetData(
                        2,
                        iColsCount,
                        headerData.Code3);
                    this.gdBase.SetData(
                        3,
                        iColsCount,
                        headerData.Code4);
                    this.gdBase.SetData(
                        4,
                        iColsCount,
                        strTitle5);

                    //行結合を有効にする。
                    this.gdBase.Rows[0].AllowMerging = true;
                    this.gdBase.Rows[1].AllowMerging = true;
                    this.gdBase.Rows[2].AllowMerging = true;
                    this.gdBase.Rows[3].AllowMerging = true;

                    // The column name ends with the node number after the last '_'.
                    // MakeGridRowsData and gdBase_AfterEdit take that suffix as the destination
                    // key, so "PA_ALL_PAGING_DST_0005" yields "0005".
                    this.gdBase.Cols[iColsCount].Name = "PA_ALL_PAGING_DST_" + SSCommon.TBDataListRead(TBData, "BI_NODE_NO");
                    this.gdBase.Cols[iColsCount].Width = MainDataList.HeaderStyles["PA_ALL_PAGING_DST"].Width;
                    this.gdBase.Cols[iColsCount].TextAlign = TextAlignEnum.CenterCenter;

                    // A bool data type makes each destination cell a check box. MakeGridRowsData
                    // switches unavailable cells to string so that they can show "-".
                    this.gdBase.Cols[iColsCount].DataType = typeof(bool);
                    iColsCount += 1;
                }

                // 行情報列を付けて、非表示にする。
                this.gdBase.Cols.Add();
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].Visible = false;

                // In non-extended mode only header rows 0–1 of the single total column are merged.
                if (!SSCommon.IsExistExtendMode())
                {
                    // ヘッダー部の結合処理
                    this.gdBase.MergedRanges.Add(0, this.gdBase.Cols["PA_ALL_PAGING_DST_TOTAL"].Index, 1, this.gdBase.Cols["PA_ALL_PAGING_DST_TOTAL"].Index);
                }
                else
                {
                    // Custom merging on fixed cells means only the ranges added to MergedRanges
                    // below are merged.
                    this.gdBase.AllowMergingFixed = AllowMergingEnum.Custom;

                    // ヘッダーセルの結合
                    string[] strHeaderItems = new[]
                    {
                        "XX_TOU_NO",
                        "XX_ROOM_NO",
                        "XX_TERM_NM"
                    };

                    foreach (var headerItem in strHeaderItems)
                    {
                        int intCol = this.gdBase.Cols[headerItem].Index;
                        // The tou, room and name columns each span all five header rows (0 to 4).
                        this.gdBase.MergedRanges.Add(0, intCol, 4, intCol);
                    }

                    //セルを規定の色で結合
                    CellRange rgCell = this.gdBase.GetCellRange(0, this.gdBase.Cols["PA_ALL_PAGING_SEL_TOTAL"].Index,
                        1, this.gdBase.Cols["PA_ALL_PAGING_UNI_TOTAL"].Index);

                    rgCell.StyleNew.BackColor = SSConst.m_TitleGridColor;
                    this.gdBase.MergedRanges.Add(rgCell);

                    string[] strCombineHeaderItem = new[]
                    {
                        "PA_ALL_PAGING_SEL_TOTAL",
                        "PA_ALL_PAGING_UNI_TOTAL"
                    };
                    foreach (var strHeaderItem in strCombineHeaderItem)
                    {
                        int intCol = this.gdBase.Cols[strHeaderItem].Index;
                        rgCell = this.gdBase.GetCellRange(
                            2,
                            intCol,
                            4,
                            intCol);

                        rgCell.StyleNew.BackColor = SSConst.m_TitleGridColor;
                        this.gdBase.MergedRanges.Add(rgCell);
                    }

                    // From the select-button column to the last column, header rows 0 and 1 each
                    // become one merged strip. The button spans rows 2–4, and rows 2 and 3 merge
                    // over the destination columns. Row 4 stays per column so each terminal title
                    // remains visible.
                    int iSelBtnCol = this.gdBase.Cols["PA_ALL_PAGING_SEL_BTN"].Index;
                    int iColLastIndex = this.gdBase.Cols.Count - 1;
                    this.gdBase.MergedRanges.Add(0, iSelBtnCol, 0, iColLastIndex);
                    this.gdBase.MergedRanges.Add(1, iSelBtnCol, 1, iColLastIndex);
                    this.gdBase.MergedRanges.Add(2, this.gdBase.Cols["PA_ALL_PAGING_SEL_BTN"].Index, 4, this.gdBase.Cols["PA_ALL_PAGING_SEL_BTN"].Index);

                    this.gdBase.MergedRanges.Add(2, iSelBtnCol + 1, 2, iColLastIndex);
                    this.gdBase.MergedRanges.Add(3, iSelBtnCol + 1, 3, iColLastIndex);
                }

            }
            catch (Exception ex)
            {
                // Errors are reported and swallowed; the grid may be left with a partial column
                // set.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッドの進行データ行部の作成
        /// </summary>
        /// <param name="SqlConn">呼出先DBのSqlConn</param>
        public void MakeGridRowsData(SQLiteConnection SqlConn)
        {
            try
            {
                //次に作成する行は必ず5行目からとする
                this.gdBase.Rows.Count = ROWS_COUNT;

                //現在の行数の取得
                int iRowsCount = this.gdBase.Rows.Count;

                //現在の固定列数の取得。
                int iCol = this.gdBase.Cols.Frozen;

                string strDeviceKeyName = string.Empty;
                int iLoop = 0;
                string strTemp = string.Empty;

                CellRange rgCell;

                TerminalBaseDataList TBData = null;
                TerminalDataList TermValueList = null;

                var selectedPagingTarget = string.Empty;

                //初期状態では、描画設定されていない。
                bool bVisibleFlag = false;

                Dictionary<string, List<string>> DBAddressBookData = null;

                var isCa10 = SSCommon.IsExistExtendMode();

                // The row filter and offsets must match GetAllPagingTermNoInfo, because each added
                // row indexes the dictionaries that method fills.
                var targetRows = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);
                SSCommon.GetTermDispRowsIndex(ref m_Rows_Start_Offset, ref m_Rows_End_Offset, targetRows.Length);

                //スクロール部：表示対象の呼出先親機情報と各設定値を行単位で作成する。
                for (int index = m_Rows_Start_Offset; index < m_Rows_End_Offset; index++)
                {
                    var terminalNoCol = targetRows[index].TERM_NO_CD;

                    //端末基本情報定義を読み込む
                    TBData = MainDataList.TerminalBaseList[terminalNoCol];
                    strTemp = TBData.TerminalData["BI_DEVICE_TYPE"];
                    // Uses the same device rule as GetAllPagingTermNoInfo. New-style devices read
                    // PA_ALL_PAGING_DST, "IX-MV" reads CA_ALL_PAGING_DST, and all other types are
                    // skipped with no row. This keeps every drawn row backed by dictionary
                    // entries.
                    if (Device.CanAllPagingNewixOrAfter(MainDataList.DeviceTypes[strTemp].KeyName))
                    {
                        selectedPagingTarget = SSCommon.DBDataRead(SqlConn, terminalNoCol, "PA_ALL_PAGING_DST");
                    }
                    else if (MainDataList.DeviceTypes[strTemp].KeyName == "IX-MV")
                    {
                        selectedPagingTarget = SSCommon.DBDataRead(SqlConn, terminalNoCol, "CA_ALL_PAGING_DST");
                    }
                    else
                    {
                        continue;
                    }

                    //行追加
                    this.gdBase.Rows.Add();

                    // Settings are loaded and the address book is attached, so each destination
                    // column can be tested for presence and its flag.
                    SSCommon.SettingDataInit(ref TermValueList);
                    SSCommon.IsDBDataMinimumRead(SqlConn, terminalNoCol, ref TermValueList, "PA_ALL_PAGING_DST", false);

                    //T_ADDRESS_BOOK情報形式に整形
                    DBAddressBookData = new Dictionary<string, List<string>>();
                    SSCommon.DBAddressBookDataRead(SqlConn, terminalNoCol, ref DBAddressBookData);

                    TermValueList.AddressBook = DBAddressBookData;

                    var strSelectTerms = SSCommon.SubStringData(selectedPagingTarget).Select(x => SSCommon.DBGetNodeNo(SqlConn, SSCommon.TryParseString(x))).ToArray();

                    //ヘッダー部のデータへの情報登録
                    this.gdBase.MakeHeaderData(SqlConn, iRowsCount, TBData, SSCommon.TryParseInt32(TBData.TerminalData["CONS_NUMBER"]));

                    // In extended mode the row gets a select-button cell in the editable colour.
                    // The selected total is written here and then overwritten with the list count
                    // at the end of the row.
                    if (isCa10)
                    {
                        //全同報先表示セルの作成
                        this.gdBase.ColumnSetToTermSelectButton("PA_ALL_PAGING_SEL_BTN");

                        this.gdBase.SetData(iRowsCount, "PA_ALL_PAGING_SEL_TOTAL", m_PagingSelectCnt[terminalNoCol]);

                        //セルのスタイルを編集可能に切り替える
                        rgCell = this.gdBase.GetCellRange(iRowsCount, this.gdBase.Cols["PA_ALL_PAGING_SEL_BTN"].Index);
                        rgCell.StyleNew.BackColor = SSConst.m_ColorEditable;
                    }

                    //連続作成
                    iCol = this.gdBase.Cols.Frozen;
                    // Loops over all columns from the frozen boundary onward. Each one except the
                    // select button is keyed by its name suffix after the last '_'.
                    for (iLoop = iCol; iLoop < this.gdBase.Cols.Count; iLoop++)
                    {
                        // 全同報先列は除外する。
                        if (!this.gdBase.Cols[iLoop].Name.Equals("PA_ALL_PAGING_SEL_BTN"))
                        {
                            //接頭語を取り除く
                            string keyItem = this.gdBase.Cols[iLoop].Name.Substring(
                                this.gdBase.Cols[iLoop].Name.LastIndexOf('_') + 1);

                            //アドレス帳に存在しない場合、編集不可の青色にしてハイフンを記入する
                            if(!TermValueList.AddressBook.ContainsKey(keyItem))
                            {
                                rgCell = this.gdBase.GetCellRange(iRowsCount, iLoop);//行列
                                rgCell.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                rgCell.StyleNew.TextAlign = TextAlignEnum.CenterCenter;
                                rgCell.StyleNew.DataType = typeof(string);
                                this.gdBase.SetData(iRowsCount, iLoop, "-");
                            }
                            // アドレス帳の設定値が「1」なら編集不可の青色にしてハイフンを記入する
                            else if (TermValueList.AddressBook[keyItem][1] == "1")
                            {
                                rgCell = this.gdBase.GetCellRange(iRowsCount, iLoop);//行列
                                rgCell.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                rgCell.StyleNew.TextAlign = TextAlignEnum.CenterCenter;
                                rgCell.StyleNew.DataType = typeof(string);
                                this.gdBase.SetData(iRowsCount, iLoop, "-");
                            }
                            else
                            {
                                //全同報先ではない子機の場合、編集不可で入力されているデータ削除する
                                if (isCa10)
                                {
                                    // In extended mode a destination outside the selected list is
                                    // locked, and it is also removed from the check list. The
                                    // stored checks therefore shrink to what can still be chosen,
                                    // which changes the totals and any later save.
                                    if (!this.m_PagingSelectCnt[terminalNoCol].Contains(keyItem))
                                    {
                                        rgCell = this.gdBase.GetCellRange(iRowsCount, iLoop);//行列
                                        rgCell.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                        rgCell.StyleNew.TextAlign = TextAlignEnum.CenterCenter;
                                        rgCell.StyleNew.DataType = typeof(string);
                                        this.gdBase.SetData(iRowsCount, iLoop, "-");

                                        //再生選択局番リストから編集不可になった分を削除する
                                        if (this.m_PagingCheckCnt[terminalNoCol].Contains(keyItem))
                                        {
                                            this.m_PagingCheckCnt[terminalNoCol].Remove(keyItem);
                                        }
                                    }
                                    else
                                    {
                                        //チェックマークを付ける
                                        if (this.m_PagingCheckCnt[terminalNoCol].Contains(keyItem))
                                        {
                                            // Otherwise the check box mirrors whether the
                                            // destination is in m_PagingCheckCnt.
                                            this.gdBase.SetCellCheck(iRowsCount, iLoop, CheckEnum.Checked);//行列
                                        }
                                        else
                                        {
                                            this.gdBase.SetCellCheck(iRowsCount, iLoop, CheckEnum.Unchecked);//行列
                                        }
                                    }
                                }
                                else
                                {
                                    //チェックマークを付ける
                                    if (this.m_PagingCheckCnt[terminalNoCol].Contains(keyItem))
                                    {
                                        this.gdBase.SetCellCheck(iRowsCount, iLoop, CheckEnum.Checked);//行列
                                    }
                                    else
                                    {
                                        this.gdBase.SetCellCheck(iRowsCount, iLoop, CheckEnum.Unchecked);//行列
                                    }
                                }
                            }
                        }
                    }

                    //＊＊＊行の高さ調節＊＊＊
                    this.gdBase.Rows[iRowsCount].Height = 27;

                    //テキスト表示した場合は初期状態が解除される
                    if (this.gdBase.Rows[iRowsCount].Visible)
                    {
                        // Any visible row clears the "no terminals" state, so the warning below
                        // appears only when no row was shown.
                        bVisibleFlag = true;
                    }

                    //選択されたセルの個数を合計に
                    if(!isCa10)
                    {
                        // Totals come from the dictionary counts, not from counting checked cells.
                        // They include entries whose columns are outside the current window.
                        this.gdBase.SetData(iRowsCount, "PA_ALL_PAGING_DST_TOTAL", m_PagingCheckCnt[terminalNoCol].Count);
                    }
                    else
                    {
                        this.gdBase.SetData(iRowsCount, "PA_ALL_PAGING_UNI_TOTAL", m_PagingCheckCnt[terminalNoCol].Count);
                        this.gdBase.SetData(iRowsCount, "PA_ALL_PAGING_SEL_TOTAL", m_PagingSelectCnt[terminalNoCol].Count);
                    }

                    // Incremented only for added rows, so skipped device types leave no gaps.
                    iRowsCount++;
                }

                //親機情報が見つからなかった場合
                if (!bVisibleFlag)
                {
                    // The not-found warning is suppressed while g_Opening is set.
                    if (!SSCommon.g_Opening)
                    {
                        SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported and swallowed, so a partially filled grid may remain.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #region IChildDisplayColPagingによるメソッド
        /// <summary>
        /// 呼出先情報を更新する。
        /// </summary>
        /// <param name="SqlConn">呼出先DBのSqlConn</param>
        public void RefreshTerminalColsDisp(SQLiteConnection SqlConn)
        {
            try
            {
                // Rebuilds the columns and then reloads both dictionaries from the database, which
                // replaces any unsaved check changes held in memory. The public callers in this
                // document run PrepareChgDsp before reaching it.
                this.MakeGridColsTitle();
                this.GetAllPagingTermNoInfo(SqlConn);
                this.MakeGridRowsData(SqlConn);

                //親機送りボタンの状態を更新
                ((Parent)this.ParentForm).CheckColsDispButton(SSConst.MainPanel.ListAllPaging);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 最初から呼出先を更新する。
        /// </summary>
        /// <param name="SqlConn">呼出先DBのSqlConn</param>
        public void RefreshTerminalRowsDisp(SQLiteConnection SqlConn)
        {
            try
            {
                //行数をリセット
                this.gdBase.Rows.Count = ROWS_COUNT;

                //呼出論理端末番号リストを作る
                this.m_ChangeTermNo.Clear();
                this.GetAllPagingTermNoInfo(SqlConn);

                //端末情報取得
                this.MakeGridRowsData(SqlConn);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 指定列のヘッダーから端末番号を取得する
        /// </summary>
        /// <param name="col">グリッドの列番号</param>
        /// <returns>端末番号　取得できない場合は空文字</returns>
        private string GetGridTermNo(int col)  //col：基本端末情報グリッドの列番号
        {
            //ヘッダー5行目の表示から端末番号を取り出す
            string[] strTerm = SSCommon.TryParseString(this.gdBase.GetData(4, col)).Split('/');
            // Splits the row-4 title on '/' and trims the third piece. "A / 101 / 0005 / Name /
            // Type" gives "0005". Titles with fewer than three pieces, such as empty headers, give
            // an empty string.
            if (strTerm.Length > 2)
            {
                return strTerm[2].Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// 指定した端末の列の位置を見つける
        /// </summary>
        /// <param name="termColsNo">端末番号</param>
        /// <returns>列番号　-1:なし</returns>
        private int SearchCol(string termColsNo)
        {
            // Scans only the built destination columns and returns the first match. A terminal
            // outside the current window gives -1.
            for (int j = this.gdBase.Cols.Frozen; j < this.gdBase.Cols.Count; j++)
            {
                if (termColsNo == GetGridTermNo(j))
                {
                    return j;
                }
            }
            return -1;
        }

        /// <summary>
        /// 「親機」ボタン処理
        /// </summary>
        /// <param name="SqlConn">SqlConn</param>
        /// <param name="termColsNo">親機番号</param>
        public void ColDisp(SQLiteConnection SqlConn, string termColsNo)
        {
            var iColNo = -1;

            try
            {
                iColNo = this.SearchCol(termColsNo);
                // A terminal already in the window is only scrolled into view; no rebuild happens.
                if (iColNo != -1)
                {
                    this.gdBase.LeftCol = iColNo;
                }
                else
                {
                    //DBに保存されていない場合
                    var m_Term = M_TERM.SelectFetchByTermNo(SqlConn, termColsNo)
                        .FirstOrDefault();
                    // A terminal missing from M_TERM, or one whose type fails CanCallAllPaging, is
                    // rejected with a warning before any view change.
                    if (m_Term == null)
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgComWarTermNotFound);
                        return;
                    }

                    if (!QuaviLin.Commons.Device
                        .CanCallAllPaging(
                            MainDataList.DeviceTypes[m_Term.TERM_KBN.ToString()].KeyName))
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgComWarTermNotPermit);
                        return;
                    }

                    // ExecColDisp runs only if the parent allows leaving the current view
                    // (PrepareChgDsp returns true).
                    if (((Parent)this.ParentForm).PrepareChgDsp(SqlConn))
                    {
                        this.ExecColDisp(SqlConn, termColsNo);
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 親機の前へボタン
        /// </summary>
        /// <param name="SqlConn">SqlConn</param>
        public void ColPrev(SQLiteConnection SqlConn)
        {
            Parent ParentWin = (Parent)this.ParentForm;
            try
            {
                // The parent's PrepareChgDsp gates the page change; a false result leaves the
                // window unchanged.
                if (ParentWin.PrepareChgDsp(SqlConn))
                {
                    ExecColPrev(SqlConn);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 親機の次へボタン
        /// </summary>
        /// <param name="SqlConn">SqlConn</param>
        public void ColNext(SQLiteConnection SqlConn)
        {
            Parent ParentWin = (Parent)this.ParentForm;
            try
            {
                // Gated in the same way as ColPrev before the window moves forward.
                if (ParentWin.PrepareChgDsp(SqlConn))
                {
                    ExecColNext(SqlConn);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 親機情報ボタン押下時、選択した親機情報を表示する
        /// </summary>
        /// <param name="SqlConn">SqlConn</param>
        /// <param name="termColsNo">親機番号</param>
        public void ExecColDisp(SQLiteConnection SqlConn, string termColsNo)
        {
            Parent ParentWin = (Parent)this.ParentForm;
            try
            {
                //メッセージ表示
                ParentWin.CreateDispChangeMessage();

                // The window width used for every column page.
                int iColCount = MainDataList.SupportData.iCols_interval_All_Paging;

                //呼出先リストの対象外の端末を拾ってくる。
                string[] TerminalKeys = SqlConn.SelectFetchToNewInstances<M_TERM>()
                    .Where(x => !Device.CanCallAddressBookTerm(Device.EnumToTypeName((QuaviLin.IxgConsts.EDeviceKbn?)x.TERM_KBN)))
                    .Select(x => x.TERM_NO_CD)
                    .ToArray();

                // 表示対象外の端末を除いた列一覧から、指定端末の位置を毎回ここで求める。
                string[] strDispColTerm = this._dispColTerm
                    .Except(TerminalKeys)
                    .ToArray();
                // Finds the terminal's position in the filtered column list and starts the window
                // there. The end is clamped to g_ColNumberList.Count: position 12 with width 10
                // and 18 terminals gives 12–18, and position 3 gives 3–13. A terminal that is not
                // found leaves everything unchanged.
                for (int i = 0; i < strDispColTerm.Count(); i++)
                {
                    if (termColsNo == strDispColTerm[i])
                    {
                        SSCommon.g_TerminalDispColsOffset = i;
                        m_Cols_Start_Offset = i;

                        if (m_Cols_Start_Offset + iColCount > SSCommon.g_ColNumberList.Count)
                        {
                            m_Cols_End_Offset = SSCommon.g_ColNumberList.Count;
                        }
                        else
                        {
                            m_Cols_End_Offset = m_Cols_Start_Offset + iColCount;
                        }

                        // The window is redrawn inside the loop, right after the match.
                        RefreshTerminalColsDisp(SqlConn);
                        SSCommon.SetRowGridCursor(this.gdBase);
                    }
                }

            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //メッセージ削除
                ParentWin.EndDispChangeMessage();
            }
        }

        /// <summary>
        /// 前へボタン押下時、親機情報を表示する
        /// </summary>
        /// <param name="SqlConn">SqlConn</param>
        public void ExecColPrev(SQLiteConnection SqlConn)
        {
            Parent ParentWin = (Parent)this.ParentForm;
            try
            {
                // Update is suspended for the whole page change and resumed in finally, including
                // on the early warning return.
                this.gdBase.BeginUpdate();

                //呼出先詳細設定画面に存在して、使用している端末を拾ってくる。
                string[] TerminalKeys = MainDataList.TerminalBaseList.Keys.ToArray();
                
                // Terminals whose type fails CanCallAddressBookTerm are removed from the base-list
                // keys before the backward search.
                string[] TerminalNoUsed = SqlConn.SelectFetchToNewInstances<M_TERM>()
                    .Where(x => !Device.CanCallAddressBookTerm(Device.EnumToTypeName((QuaviLin.IxgConsts.EDeviceKbn?)x.TERM_KBN)))
                    .Select(x => x.TERM_NO_CD)
                    .ToArray();

                //呼出先リストの対象外を除く端末
                TerminalKeys = TerminalKeys.Except(TerminalNoUsed).ToArray();

                int iColCount = MainDataList.SupportData.iCols_interval_All_Paging;

                string strTerm = string.Empty;
                string strDeviceKeyName = string.Empty;


                bool blDsp = false;
                // Searches backward from just before the current offset for a terminal that passes
                // CanCallAddressBookTerm. If none is found, a warning is shown and the window
                // stays put.
                for (int i = SSCommon.g_TerminalDispColsOffset - 1; i >= 0; i--)
                {
                    strDeviceKeyName = MainDataList.TerminalBaseList[TerminalKeys[i]].TerminalData["BI_DEVICE_TYPE"];
                    if (Device.CanCallAddressBookTerm(MainDataList.DeviceTypes[strDeviceKeyName].KeyName))
                    {
                        blDsp = true;               // 表示できる端末がある
                        break;
                    }
                }

                if (!blDsp)
                {
                    //前の親機がない時に、メッセージを表示
                    SSCommon.MessageWarning(MessageCommon.MsgComWarPrevNotFound);
                    return;
                }

                //マウス表示変更
                ParentWin.CreateDispChangeMessage();

                // The start moves back by one window width, clamped at 0. Offset 7 with width 10
                // goes to 0, and offset 20 goes to 10.
                if (SSCommon.g_TerminalDispColsOffset - iColCount < 0)
                {
                    SSCommon.g_TerminalDispColsOffset = 0;
                    m_Cols_Start_Offset = 0;
                }
                else
                {
                    SSCommon.g_TerminalDispColsOffset -= iColCount;
                    m_Cols_Start_Offset -= iColCount;
                }

                // The end becomes start+width unless that would pass the list count. Start 10 with
                // width 10 and 25 terminals gives 20.
                if (m_Cols_Start_Offset + iColCount > SSCommon.g_ColNumberList.Count)
                {
                    m_Cols_End_Offset = SSCommon.g_ColNumberList.Count - 1;
                }
                else
                {
                    m_Cols_End_Offset = m_Cols_Start_Offset + iColCount;
                }

                // Both offsets are already updated when the columns are rebuilt.
                RefreshTerminalColsDisp(SqlConn);
                SSCommon.SetRowGridCursor(this.gdBase);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                this.gdBase.EndUpdate();
                ParentWin.EndDispChangeMessage();
            }
        }

        /// <summary>
        /// 次へボタン押下時、親機情報を表示する
        /// </summary>
        /// <param name="SqlConn">SqlConn</param>
        public void ExecColNext(SQLiteConnection SqlConn)
        {
            Parent ParentWin = (Parent)this.ParentForm;
            try
            {
                this.gdBase.BeginUpdate();

                int iColCount = MainDataList.SupportData.iCols_interval_All_Paging;

                string strTerm = string.Empty;
                string strDeviceKeyName = string.Empty;

                //呼出先リストの対象外の端末を拾ってくる。
                string[] TerminalNoUsed = SqlConn.SelectFetchToNewInstances<M_TERM>()
                    .Where(x => !Device.CanCallAddressBookTerm(Device.EnumToTypeName((QuaviLin.IxgConsts.EDeviceKbn?)x.TERM_KBN)))
                    .Select(x => x.TERM_NO_CD)
                    .ToArray();

                //呼出先リストの対象外を除く端末
                string[] strDispColTerm = this._dispColTerm.Except(TerminalNoUsed).ToArray();

                // No next page exists when offset+width reaches the filtered count. Offset 10 with
                // width 10 and 18 terminals gives 20 ≥ 18, so the method warns.
                if ((SSCommon.g_TerminalDispColsOffset + iColCount) >= strDispColTerm.Length)
                {
                    //次の親機がない時に、メッセージを表示
                    SSCommon.MessageWarning(MessageCommon.MsgComWarNextNotFound);
                    return;
                }

                bool blDsp = false;
                // A next page is shown only if some terminal from the next window onward passes
                // CanCallAddressBookTerm.
                for (int i = SSCommon.g_TerminalDispColsOffset + iColCount; i < strDispColTerm.Length; i++)
                {
                    strDeviceKeyName = MainDataList.TerminalBaseList[strDispColTerm[i]].TerminalData["BI_DEVICE_TYPE"];
                    if (Device.CanCallAddressBookTerm(MainDataList.DeviceTypes[strDeviceKeyName].KeyName))
                    {
                        blDsp = true;               // 表示できる端末がある
                        break;
                    }
                }

                if (!blDsp)
                {
                    //次の親機がない時に、メッセージを表示
                    SSCommon.MessageWarning(MessageCommon.MsgComWarNextNotFound);
                    return;
                }

                //マウス表示変更
                ParentWin.CreateDispChangeMessage();

                // The shared and local start offsets advance together, so ColDisp, Prev and Next
                // stay consistent.
                SSCommon.g_TerminalDispColsOffset += iColCount;
                m_Cols_Start_Offset += iColCount;

                // The end grows by one width while more terminals lie beyond it; otherwise it is
                // clamped to the count. With 25 terminals and width 10, a start of 10 gives end 20
                // and a start of 20 gives end 25.
                if (SSCommon.g_ColNumberList.Count > (m_Cols_Start_Offset + iColCount))
                {
                    m_Cols_End_Offset += MainDataList.SupportData.iCols_interval_All_Paging;
                }
                else
                {
                    m_Cols_End_Offset = SSCommon.g_ColNumberList.Count;
                }

                RefreshTerminalColsDisp(SqlConn);
                SSCommon.SetRowGridCursor(this.gdBase);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                this.gdBase.EndUpdate();
                ParentWin.EndDispChangeMessage();
            }
        }
        #endregion

        #region 採取した値の整形
        /// <summary>
        /// 親機と全同報先を変数格納する。
        /// </summary>
        /// <param name="SqlConn">SqlConn</param>
        private void GetAllPagingTermNoInfo(SQLiteConnection SqlConn)
        {
            try
            {
                // Both dictionaries are rebuilt from the database for the current row window only,
                // so terminals outside it have no entries.
                m_PagingCheckCnt.Clear();
                m_PagingSelectCnt.Clear();

                //使用端末定義あり
                TerminalBaseDataList TBData;

                var targetRows = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);
                SSCommon.GetTermDispRowsIndex(ref m_Rows_Start_Offset, ref m_Rows_End_Offset, targetRows.Length);
                //行単位のGridデータ読込
                for (int index = m_Rows_Start_Offset; index < m_Rows_End_Offset; index++)
                {
                    //使用端末定義を読み込む
                    var terminalNoCol = targetRows[index].TERM_NO_CD;
                    TBData = MainDataList.TerminalBaseList[terminalNoCol];

                    string strTemp = TBData.TerminalData["BI_DEVICE_TYPE"];

                    string strTarget;
                    // Uses the same device rule and skip as MakeGridRowsData, which keeps the
                    // dictionary keys identical to the rows that will be drawn.
                    if(Device.CanAllPagingNewixOrAfter(MainDataList.DeviceTypes[strTemp].KeyName))
                    {
                        strTarget = SSCommon.DBDataRead(SqlConn, terminalNoCol, "PA_ALL_PAGING_DST");
                    }
                    else if(MainDataList.DeviceTypes[strTemp].KeyName == "IX-MV")
                    {
                        strTarget = SSCommon.DBDataRead(SqlConn, terminalNoCol, "CA_ALL_PAGING_DST");
                    }
                    else
                    {
                        continue;
                    }

                    // The stored destination value is split by SubStringData, and each piece is
                    // converted with DBGetNodeNo. The checked list keeps the stored order.
                    var asArrayElements = SSCommon.SubStringData(strTarget);
                    m_PagingCheckCnt.Add(terminalNoCol, asArrayElements.Select(x => SSCommon.DBGetNodeNo(SqlConn, x)).ToList());

                    // Devices that pass CanAllPagingSelectKeyNameVer5 read the selected list from
                    // PA_ALL_PAGING_SELECT_VER5; all others read PA_ALL_PAGING_SELECT.
                    if (Device.CanAllPagingSelectKeyNameVer5(MainDataList.DeviceTypes[strTemp].KeyName))
                    {
                        strTarget = SSCommon.DBDataRead(SqlConn, terminalNoCol, "PA_ALL_PAGING_SELECT_VER5");
                    }
                    else
                    {
                        strTarget = SSCommon.DBDataRead(SqlConn, terminalNoCol, "PA_ALL_PAGING_SELECT");
                    }

                    // Add throws on a duplicate terminal. That cannot happen here because both
                    // dictionaries were cleared above and each row terminal is added once.
                    m_PagingSelectCnt.Add(terminalNoCol, SSCommon.SubStringData(strTarget).Select(x => SSCommon.DBGetNodeNo(SqlConn, x)).ToList());
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region その他イベントハンドラ定義

        /// <summary>
        /// 表示された
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">引数</param>
        private void ListAllPaging_Load(object sender, EventArgs e)
        {
            // Runs when the form first loads, so the parent's navigation buttons reflect the
            // initial column window.
            try
            {
                //親機送りボタンの状態を更新
                ((Parent)this.ParentForm).CheckColsDispButton(SSConst.MainPanel.ListAllPaging);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッドのクリック処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">引数</param>
        public void gdBase_Click(object sender, EventArgs e)
        {
            // Writes the background colours of the selected-total header to the console. This
            // happens only when that column exists, and runs before the try block.
            var gotTerm = this.gdBase.Cols["PA_ALL_PAGING_SEL_TOTAL"];
            if (gotTerm != null)
            {
                var seldCells = this.gdBase.GetMergedRange(0, gotTerm.Index);
                Console.WriteLine($"MergedRange:BackColor[{seldCells.StyleDisplay.BackColor}]");
                Console.WriteLine($"Cols:BackColor[{gotTerm.StyleDisplay.BackColor}]");
            }

            try
            {
                //現在のマウス位置の行情報
                int iRow = this.gdBase.MouseRow;

                //現在のマウス位置の列情報
                int iCol = this.gdBase.MouseCol;

                // Clicks outside any cell report -1 and are ignored.
                if (iRow < 0 || iCol < 0)
                {
                    return;
                }

                //先頭行と先頭列の選択をキャンセルする。
                if (iRow < this.gdBase.Rows.Fixed || iCol < this.gdBaseFixed)
                {
                    return;
                }
                else
                {
                    // The base click runs first, and then the clicked cell is sent through
                    // gdBase_AfterEdit so that the new check state is recorded.
                    this.gdBase.BaseGrid_Click(sender, e);
                    this.gdBase_AfterEdit(sender, new RowColEventArgs(iRow, iCol));
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// フレックスキー処理
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">引数</param>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //現在の選択の始めと終わりの位置を取得し、小さい方からより大きい方へ削除or貼り付けを行う
                var MinRowIndex = this.gdBase.Row;
                var MinColIndex = this.gdBase.Col;
                var MaxRowIndex = this.gdBase.RowSel;
                var MaxColIndex = this.gdBase.ColSel;
                var targetString = string.Empty;

                //選択開始位置の方が大きい場合は入れ替える。
                if(MinRowIndex > MaxRowIndex)
                {
                    int temp = MinRowIndex;
                    MinRowIndex = MaxRowIndex;
                    MaxRowIndex = temp;
                }

                if(MinColIndex > MaxColIndex)
                {
                    int temp = MinColIndex;
                    MinColIndex = MaxColIndex;
                    MaxColIndex = temp;
                }

                //Delete：削除操作を行う
                if(e.KeyCode == Keys.Delete ||
                    e.KeyData == (Keys.X | Keys.Control))
                {
                    //対象は固定列以降
                    for(int j = Math.Max(MinColIndex, this.gdBase.Cols.Frozen); j <= MaxColIndex; j++)
                    {
                        for(int i = MinRowIndex;i <= MaxRowIndex; i++)
                        {
                            CellStyle cs = this.gdBase.GetCellRange(i, j).StyleDisplay;

                            // 入力不可のセルは、処理対象外とする。
                            if (cs.BackColor != SSConst.m_ColorUnEditable && cs.BackColor != SSConst.m_TitleGridColor)
                            {
                                this.gdBase.CellEditable(i, j, "");
                            }
                        }
                    }
                }
                //貼り付け操作を行う
                else if(e.KeyData == (Keys.V | Keys.Control) ||
                            e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    // Handled stops the grid's own paste handling, so the paste happens only once,
                    // through CellRangePaste.
                    e.Handled = true;
                    this.gdBase.CellRangePaste();

                    // The selection end is read again after pasting, because the paste may have
                    // changed it. Every cell in the resulting range is then sent through
                    // gdBase_AfterEdit.
                    MaxRowIndex = this.gdBase.RowSel;
                    MaxColIndex = this.gdBase.ColSel;
                    if(MinRowIndex > MaxRowIndex)
                    {
                        int temp = MinRowIndex;
                        MinRowIndex = MaxRowIndex;
                        MaxRowIndex = temp;
                    }

                    if(MinColIndex > MaxColIndex)
                    {
                        int temp = MinColIndex;
                        MinColIndex = MaxColIndex;
                        MaxColIndex = temp;
                    }

                    for(int i = MinRowIndex; i <= MaxRowIndex; i++)
                    {
                        for(int j = MinColIndex; j <= MaxColIndex; j++)
                        {
                            //編集行をONにする
                            this.gdBase_AfterEdit(sender, new RowColEventArgs(i, j));
                        }
                    }
                }
                //コピー操作を行う
                else if (e.KeyData == (Keys.C | Keys.Control))
                {
                    // Handled stops the default copy; CellRangeCopy does the copy instead.
                    e.Handled = true;
                    this.gdBase.CellRangeCopy();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// GridEditEvent
        /// </summary>
        /// <param name="sender">イベント更新元</param>
        /// <param name="e">イベント値</param>
        private void gdBase_AfterEdit(object sender, RowColEventArgs e)
        {
            // Uses the shared connection if there is one. bChkOpen records whether it was null at
            // the start, and only in that case is the connection closed in finally.
            SQLiteConnection TempSqlConn = Sql.SQLConst.g_SqlConn;
            bool bChkOpen = TempSqlConn == null;

            try
            {
                // 編集された列位置
                int iCol = e.Col;
                int intRow = e.Row;

                CellRange rgCell;

                string strRowTerm = string.Empty;
                // The row's terminal number is the key into both dictionaries and into
                // m_ChangeTermNo.
                strRowTerm = SSCommon.TryParseString(this.gdBase.GetData(intRow, "BI_NODE_NO"));

                //全同報先の専用エディッタ
                var isCa10 = SSCommon.IsExistExtendMode();
                if (isCa10)
                {
                    if(TempSqlConn == null)
                    {
                        // In extended mode a read connection is opened when there is no shared
                        // one, because the selection dialog needs a connection.
                        TempSqlConn = Sql.SQLCommon.ROpenDataBese();
                    }

                    //全同報先ボタン
                    if (this.gdBase.Cols[iCol].Name.Equals("PA_ALL_PAGING_SEL_BTN"))
                    {
                        // The dialog lists terminals that pass CanCallAllPaging, allows multiple
                        // selection, excludes the row's own terminal, and applies the
                        // ExceptSipSetting filter.
                        var terminalSelectMode = Dialogs.TerminalSelect.DeviceToTerminalSelectMode(Device.CanCallAllPaging) |
                                                 Dialogs.TerminalSelectMode.AllowMultipleSelect |
                                                 Dialogs.TerminalSelectMode.ExcludeOwn |
                                                 Dialogs.TerminalSelectMode.ExceptSipSetting;
                        
                        // The selection limit is 9999 for devices that pass
                        // CanAllPagingSelectKeyNameVer5 and 500 for the rest. It appears in the
                        // dialog message and is also set on the dialog.
                        int iMaxSel = Device.CanAllPagingSelectKeyNameVer5(
                            MainDataList.DeviceTypes.Values
                                .First(x => x.TypeName == this.gdBase.GetData(intRow, "BI_DEVICE_TYPE")?.ToString())
                                .KeyName)
                            ? 9999
                            : 500;
                        
                        string strMsg = SSConstLanguage.LanguageData.DlgCmnSelectMaxTerm.Replace("[ReplaceString]", SSCommon.TryParseString(iMaxSel));

                        using(var terminalSelect = new Dialogs.TerminalSelect(TempSqlConn, terminalSelectMode, strMsg, true))
                        {
                            if(SSCommon.frmHelp != null)
                            {
                                SSCommon.frmHelp.Close();
                            }

                            //端末選択画面の選択上限を設定する
                            terminalSelect.SelectMaxTerm = iMaxSel;
                            // The dialog caps unicast picks at 50, the same limit IsInputErr
                            // enforces on the check list.
                            terminalSelect.SelectMaxUnicast = 50;

                            //全同報先の呼出先の端末一覧を作成して画面を初期化する
                            var allPagingTerminals = new Dictionary<string, string>();
                            // Each selected terminal maps to itself if it is checked, or to an
                            // empty string if not. Selected {A,B} with checked {B} gives {A:"",
                            // B:"B"}. Add throws if the selected list holds a duplicate.
                            foreach(var pagingSelect in this.m_PagingSelectCnt[strRowTerm])
                            {
                                //今までのデータを表示
                                if(this.m_PagingCheckCnt[strRowTerm].Contains(pagingSelect))
                                {
                                    allPagingTerminals.Add(pagingSelect, pagingSelect);
                                }
                                else
                                {
                                    allPagingTerminals.Add(pagingSelect, string.Empty);
                                }
                            }

                            terminalSelect.DicSelectDevices = allPagingTerminals;

                            //全同報先のデータ設定
                            DialogResult ResultCode = terminalSelect.ShowDialog();

                            //***OK（選択終了）＊＊＊
                            if (DialogResult.OK == ResultCode)
                            {
                                string strTermNo = string.Empty;

                                //カラム数のループを行う。
                                for (int colIndex = this.gdBase.Cols.Frozen;
                                    colIndex < this.gdBase.Cols.Count;
                                    colIndex++)
                                {
                                    //＊＊＊対象の端末No記憶＊＊＊
                                    strTermNo = GetGridTermNo(colIndex);

                                    //＊＊＊選択された端末＊＊＊
                                    if (terminalSelect.DicSelectDevices.ContainsKey(strTermNo))
                                    {
                                        //これまでチェックされていない端末は編集可能の表示にする
                                        if (!this.m_PagingCheckCnt[strRowTerm].Contains(strTermNo))
                                        {
                                            this.gdBase.SetData(intRow, colIndex, "");//行列
                                            rgCell = this.gdBase.GetCellRange(intRow, colIndex);
                                            rgCell.StyleNew.BackColor = SSConst.m_ColorEditable;
                                            rgCell.StyleNew.TextAlign = TextAlignEnum.CenterCenter;
                                            rgCell.StyleNew.DataType = typeof(bool);
                                        }

                                        //チェックされた端末にはチェックマークを記入する
                                        if(terminalSelect.DicSelectDevices.ContainsValue(strTermNo))
                                        {
                                            this.gdBase.SetCellCheck(intRow, colIndex, CheckEnum.Checked);//行列
                                        }
                                        else
                                        {
                                            this.gdBase.SetCellCheck(intRow, colIndex, CheckEnum.Unchecked);//行列
                                        }
                                    }
                                    else
                                    {
                                        this.gdBase.GetCellRange(intRow, colIndex).StyleNew.BackColor = SSConst.m_ColorEditing;

                                        //選択外はデータクリアを行う。
                                        this.gdBase.SetData(intRow, colIndex, "");//行列
                                        rgCell = this.gdBase.GetCellRange(intRow, colIndex);
                                        rgCell.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                        rgCell.StyleNew.TextAlign = TextAlignEnum.CenterCenter;
                                        rgCell.StyleNew.DataType = typeof(string);
                                        this.gdBase.SetData(intRow, colIndex, "-");
                                    }
                                }

                                //＊＊＊変更の検知＊＊＊
                                List<String> allSel = terminalSelect.DicSelectDevices.Keys.ToList();
                                List<String> strAllData = terminalSelect.DicSelectDevices.Values.ToList();
                                List<String> strAllData2 = new List<String>();
                                foreach(var strAllData3 in strAllData)
                                {
                                    // Empty values stand for selected-but-unchecked entries, so
                                    // only non-empty values become the new check list.
                                    if(!String.IsNullOrEmpty(strAllData3))
                                    {
                                        strAllData2.Add(strAllData3);
                                    }
                                }
                                if(!allSel.SequenceEqual(this.m_PagingSelectCnt[strRowTerm]) ||
                                    !(strAllData2.SequenceEqual(this.m_PagingCheckCnt[strRowTerm])))
                                {
                                    SSCommon.g_EditFlag = true;
                                    this.gdBase.SetData(intRow, "EDIT_ROW", true);

                                    //変更更新キー
                                    if(!this.m_ChangeTermNo.Contains(strRowTerm))
                                    {
                                        this.m_ChangeTermNo.Add(strRowTerm);
                                    }

                                    //＊＊＊専用Dictionaryへの登録＊＊＊
                                    if(this.m_PagingSelectCnt.ContainsKey(strRowTerm))
                                    {
                                        // Both dictionaries are overwritten with the dialog's
                                        // result for this row, and the totals are then recomputed
                                        // from them.
                                        this.m_PagingSelectCnt[strRowTerm] = terminalSelect.DicSelectDevices.Keys.ToList();
                                    }
                                    else
                                    {
                                        m_PagingSelectCnt.Add(
                                            strRowTerm,
                                            terminalSelect.DicSelectDevices.Keys.ToList());
                                    }

                                    if(this.m_PagingCheckCnt.ContainsKey(strRowTerm))
                                    {
                                        this.m_PagingCheckCnt[strRowTerm] = strAllData2;
                                    }
                                    else
                                    {
                                        m_PagingCheckCnt.Add(
                                            strRowTerm,
                                            strAllData2);
                                    }

                                    //変更後の登録数を再度算出して、その結果を登録する。
                                    this.gdBase.SetData(intRow, "PA_ALL_PAGING_UNI_TOTAL", this.m_PagingCheckCnt[strRowTerm].Count);
                                    this.gdBase.SetData(intRow, "PA_ALL_PAGING_SEL_TOTAL", this.m_PagingSelectCnt[strRowTerm].Count);
                                }
                            }
                        }
                    }
                }

                //全同報先ボタン以外
                if (!this.gdBase.Cols[iCol].Name.Equals("PA_ALL_PAGING_SEL_BTN"))
                {
                    //接頭語を取り除く
                    string strKeyGetItem = this.gdBase.Cols[iCol].Name.Substring(
                        this.gdBase.Cols[iCol].Name.LastIndexOf('_') + 1);

                    //＊＊＊チェック状態を登録内容に反映＊＊＊
                    if (m_PagingCheckCnt.ContainsKey(strRowTerm))
                    {
                        //チェックを入れるとチェックされた値を登録するようにする。
                        if (this.gdBase.GetCellCheck(intRow, iCol) == CheckEnum.Checked)
                        {
                            if(!this.m_PagingCheckCnt[strRowTerm].Contains(strKeyGetItem))
                            {
                                this.m_PagingCheckCnt[strRowTerm].Add(strKeyGetItem);
                            }
                        }
                        else
                        {
                            if(this.m_PagingCheckCnt[strRowTerm].Contains(strKeyGetItem))
                            {
                                this.m_PagingCheckCnt[strRowTerm].Remove(strKeyGetItem);
                            }
                        }
                        
                        //登録数の表示
                        if (!isCa10)
                        {
                            this.gdBase.SetData(intRow, "PA_ALL_PAGING_DST_TOTAL", this.m_PagingCheckCnt[strRowTerm].Count);
                        }
                        else
                        {
                            this.gdBase.SetData(intRow, "PA_ALL_PAGING_UNI_TOTAL", this.m_PagingCheckCnt[strRowTerm].Count);
                        }
                    }
                    else
                    {
                        // A row whose terminal has no dictionary entry is only logged, and its
                        // check state is not stored.
                        SSCommon.WriteLog("Debug:ListAllPaging::" + MethodBase.GetCurrentMethod().Name + "::strRowTerm=[" + strRowTerm + "] Nothing");
                    }

                    // Only editable cells take the editing colour and mark the row as changed.
                    // Clicks on "-" cells or title-coloured cells change nothing that gets saved.
                    rgCell = this.gdBase.GetCellRange(intRow, iCol);
                    if (rgCell.StyleDisplay.BackColor != SSConst.m_ColorUnEditable && rgCell.StyleDisplay.BackColor != SSConst.m_TitleGridColor)
                    {
                        rgCell.StyleNew.BackColor = SSConst.m_ColorEditing;
                        SSCommon.g_EditFlag = true;
                        this.gdBase.SetData(intRow, "EDIT_ROW", true);

                        //変更更新キー
                        if(!this.m_ChangeTermNo.Contains(strRowTerm))
                        {
                            this.m_ChangeTermNo.Add(strRowTerm);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // The connection is closed only when the shared one was null at the start, so a
                // shared connection is never closed here.
                if (bChkOpen)
                {
                    Sql.SQLCommon.CloseDataBese(ref TempSqlConn);
                }
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// 選択項目が変更され場合の処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">引数</param>
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            try
            {
                //先頭行の選択を除外する。
                if (this.gdBase.Row >= (this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen))
                {
                    if (!string.IsNullOrEmpty(SSCommon.TryParseString(this.gdBase.GetData(this.gdBase.Row, "BI_NODE_NO"))))
                    {
                        SSCommon.g_TerminalNumber = SSCommon.TryParseString(this.gdBase.GetData(this.gdBase.Row, "BI_NODE_NO"));
                    }
                }

                // 選択端末の端末種別を表示する
                ((Parent)this.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
    }
}
