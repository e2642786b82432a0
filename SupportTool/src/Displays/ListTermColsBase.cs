/*
 * Base for screens that show terminals as rows against a paged set of item columns. Subclasses
 * supply the item list, page size, captions, editability, combo choices, and how each cell reads
 * from and writes to a TerminalDataList. A load goes in a fixed order: terminal data for the
 * displayed range, then the header columns for the current page, then the rows filled through
 * CellGet. Edits color the cell and set a hidden EDIT_ROW mark. IsSaveEditRows writes back only
 * marked rows through CellSet and ReadWriteSettingFile. Paging moves m_ColStart and reruns the
 * load after the parent form's PrepareChgDsp; the global g_EditFlag and g_TerminalNumber are
 * shared with other screens.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;

namespace SupportTool.Displays
{
    /// <summary>
    /// 端末一覧（行）× 項目（列、列送りあり）の設定画面の共通部分
    /// (ListAddressCreate, ListCallToneRegist, ListGroupCreate, ListNwCameraEvent)
    /// </summary>
    public abstract class ListTermColsBase : ChildDisplay, IChildDisplayColPaging
    {
        /// <summary> 固定行数(ヘッダー) </summary>
        protected const int ROWS_FIXED = 5;
        /// <summary> 凍結列数(端末情報) </summary>
        protected int COLS_FROZEN { get { return gdBase.Cols.Frozen; } }

        public BaseGrid gdBase;

        /// <summary> 画面のツリーキー(端末の絞り込み、タイトル) </summary>
        protected readonly string m_TreeKey;
        /// <summary> 表示している列項目の範囲(開始位置, 件数) </summary>
        protected int m_ColStart;
        /// <summary>
        /// Page size, fixed once in the constructor.
        /// </summary>
        protected int m_ColCount;
        /// <summary> 表示している端末番号 → 設定データ </summary>
        protected readonly Dictionary<string, TerminalDataList> m_TermData = new Dictionary<string, TerminalDataList>();

        // ====== 画面ごとの定義 ======

        /// <summary> 列項目(列送りの対象)の一覧 </summary>
        protected abstract List<string> ColItems();
        /// <summary> 1画面の列項目数 </summary>
        protected abstract int ColsInterval { get; }
        /// <summary> 列項目のヘッダー文字 </summary>
        protected virtual string ColCaption(string item) { return item; }
        /// <summary> 列項目のセル値 </summary>
        protected abstract string CellGet(string termNo, TerminalDataList td, string item);
        /// <summary> 列項目のセル値を設定データに反映する </summary>
        protected abstract void CellSet(string termNo, TerminalDataList td, string item, string value);
        /// <summary> セルを編集できるか(できないセルはグレー) </summary>
        protected virtual bool IsCellEditable(string termNo, string item) { return true; }
        /// <summary> 列のコンボボックス項目(nullのとき自由入力) </summary>
        protected virtual List<string> ColComboItems(string item) { return null; }
        /// <summary> 保存する設定の区分 </summary>
        protected virtual List<string> SaveCategories { get { return new List<string> { "SI" }; } }

        protected ListTermColsBase(SQLiteConnection SqlConn, string strTreeKey)
        {
            m_TreeKey = strTreeKey;
            try
            {
                SSCommon.WriteLog("Debug::" + GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::START:");
                gdBase = new BaseGrid
                {
                    Name = "gdBase", Dock = DockStyle.Fill, AllowDragging = AllowDraggingEnum.None,
                    AllowMerging = AllowMergingEnum.Custom, AutoClipboard = true, KeyActionTab = KeyActionEnum.MoveAcrossOut,
                };
                ((System.ComponentModel.ISupportInitialize)gdBase).BeginInit();
                SuspendLayout();
                BackColor = SystemColors.Info;
                ClientSize = new Size(1029, 670);
                Controls.Add(gdBase);
                Name = GetType().Name;
                ((System.ComponentModel.ISupportInitialize)gdBase).EndInit();
                ResumeLayout(false);

                // A ColsInterval of zero or less puts up to 1000 items on one page.
                m_ColCount = ColsInterval > 0 ? ColsInterval : 1000;
                // Must follow setting m_ColCount, because building the columns takes a page of
                // that size.
                InitializeGrid(SqlConn);
                gdBase.InitializeContextMenu();
                gdBase.Styles.Normal.Font = new Font(SSCommon.g_DefaultFont, 9);

                // Cancels edits of item cells the subclass marks as not editable, reading the
                // terminal number from the BI_NODE_NO column; header rows and frozen columns are
                // not affected.
                gdBase.BeforeEdit += (s, e) => e.Cancel = e.Row >= gdBase.Rows.Fixed && e.Col >= COLS_FROZEN && !IsCellEditable(SSCommon.TryParseString(gdBase.GetData(e.Row, "BI_NODE_NO")), gdBase.Cols[e.Col].Name);
                gdBase.AfterEdit += gdBase_AfterEdit;
                gdBase.SelChange += gdBase_SelChange;
                gdBase.KeyDown += gdBase_KeyDown;
                gdBase.KeyDownEdit += gdBase.BaseGrid_KeyDownEdit;
                gdBase.ContextMenuStrip.Opening += gdBase.BaseGrid_ContextMenuStrip_Opening;

                // The title uses the tree node text for this screen's key.
                Text = MainDataList.TreeMenuNodes[m_TreeKey].NodeText + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;
                gdBase.SetColsTextAlign();
                SSCommon.SetControlText(Controls, Name);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Gridの初期化
        /// </summary>
        private void InitializeGrid(SQLiteConnection SqlConn)
        {
            try
            {
                // EndUpdate is in finally so redrawing resumes even if loading throws; the
                // exception reaches the constructor's catch.
                gdBase.BeginUpdate();
                gdBase.ScrollBars = ScrollBars.Both;
                gdBase.AllowMergingFixed = AllowMergingEnum.FixedOnly;
                gdBase.Rows.Count = ROWS_FIXED;
                gdBase.Rows.Fixed = ROWS_FIXED;
                // COLS_FROZEN reads Cols.Frozen, so later steps use whatever frozen count the grid
                // has after MakeHeader.
                gdBase.MakeHeader();
                // Data is loaded before columns and rows because rows read m_TermData, and columns
                // come before rows because rows iterate the columns.
                LoadTermData(SqlConn);
                MakeGridColsTitle();
                MakeGridRowsData(SqlConn);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// 列項目のヘッダーを作成(表示範囲分)
        /// </summary>
        protected void MakeGridColsTitle()
        {
            List<string> items = ColItems();
            // Clamps the start into 0 to count-1. With 25 items a start of 30 becomes 24; with no
            // items, -1 becomes 0.
            m_ColStart = Math.Max(0, Math.Min(m_ColStart, items.Count - 1));
            // Cuts back to the frozen columns, dropping the previous page's item columns and
            // EDIT_ROW.
            gdBase.Cols.Count = COLS_FROZEN;
            foreach (string item in items.Skip(m_ColStart).Take(m_ColCount))
            {
                Column col = gdBase.Cols.Add();
                col.Name = item;
                col.Width = 90;
                col.AllowMerging = true;
                for (int r = 0; r < ROWS_FIXED; r++)
                {
                    // The upper header rows all get the screen's node text so they can merge
                    // across item columns, and the last header row gets the item caption.
                    gdBase.SetData(r, col.Index, r < ROWS_FIXED - 1 ? MainDataList.TreeMenuNodes[m_TreeKey].NodeText : ColCaption(item));
                }
                List<string> combo = ColComboItems(item);
                if (combo != null)
                {
                    // DropDownList limits the cell to the listed values.
                    ComboBox cmb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                    cmb.Items.AddRange(combo.Cast<object>().ToArray());
                    col.Editor = cmb;
                }
            }
            for (int r = 0; r < ROWS_FIXED; r++)
            {
                gdBase.Rows[r].AllowMerging = true;
            }
            // 編集行の印(非表示、最後の列)
            gdBase.Cols.Add().Name = "EDIT_ROW";
            gdBase.Cols["EDIT_ROW"].Visible = false;
        }

        /// <summary>
        /// 表示範囲の端末の設定データを読む
        /// </summary>
        protected void LoadTermData(SQLiteConnection SqlConn)
        {
            // Cleared so terminals outside the new range are dropped.
            m_TermData.Clear();
            int wkStart = 0, wkEnd = 0;
            SystemDataList.TermTouRoom[] termNoCds = DisplayTermFilter.TargetRowsGet(SqlConn, m_TreeKey);
            // Sets the range of filtered terminals to show; the loop treats wkEnd as exclusive.
            SSCommon.GetTermDispRowsIndex(ref wkStart, ref wkEnd, termNoCds.Length);
            for (int j = wkStart; j < wkEnd; j++)
            {
                TerminalDataList td = null;
                // Each terminal gets its own freshly initialized data object.
                SSCommon.SettingDataInit(ref td);
                SSCommon.IsDBDataMinimumRead(SqlConn, termNoCds[j].TERM_NO_CD, ref td, m_TreeKey, false);
                // Keyed by terminal number; a repeated number would keep only the last data read.
                m_TermData[termNoCds[j].TERM_NO_CD] = td;
            }
        }

        /// <summary>
        /// 端末行を作成(読み込んだ設定データから)
        /// </summary>
        protected void MakeGridRowsData(SQLiteConnection SqlConn)
        {
            try
            {
                gdBase.Rows.Count = ROWS_FIXED;
                foreach (var term in m_TermData)
                {
                    // The indexer throws if the terminal is missing from TerminalBaseList; the
                    // catch below then shows the error.
                    TerminalBaseDataList tb = MainDataList.TerminalBaseList[term.Key];
                    int i = gdBase.Rows.Add().Index;
                    // Fills the frozen terminal-info columns of the new row.
                    gdBase.MakeHeaderData(SqlConn, i, tb, SSCommon.TryParseInt32(tb.TerminalData["CONS_NUMBER"]));
                    for (int c = COLS_FROZEN; c < gdBase.Cols.Count - 1; c++)
                    {
                        string item = gdBase.Cols[c].Name;
                        gdBase.SetData(i, c, CellGet(term.Key, term.Value, item));
                        // Editable and non-editable cells get different colors, matching the
                        // BeforeEdit check.
                        gdBase.GetCellRange(i, c).StyleNew.BackColor = IsCellEditable(term.Key, item) ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;
                    }
                }
                // The "no terminal" message is skipped while g_Opening is set.
                if (m_TermData.Count == 0 && !SSCommon.g_Opening)
                {
                    SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 編集した行を設定データに反映し、DBと設定ファイルに保存する
        /// </summary>
        public bool IsSaveEditRows(SQLiteConnection SqlConn, ref string strMsg)
        {
            bool blnRet = true;
            for (int r = gdBase.Rows.Fixed; r < gdBase.Rows.Count; r++)
            {
                // Only rows carrying the edit mark are written.
                if (!SSCommon.TryParseBoolean(gdBase.GetData(r, "EDIT_ROW"))) continue;
                string termNo = SSCommon.TryParseString(gdBase.GetData(r, "BI_NODE_NO"));
                TerminalDataList td = m_TermData[termNo];
                for (int c = COLS_FROZEN; c < gdBase.Cols.Count - 1; c++)
                {
                    // Every item cell on the page is passed to CellSet, not only the edited ones.
                    CellSet(termNo, td, gdBase.Cols[c].Name, SSCommon.TryParseString(gdBase.GetData(r, c)));
                }
                // &= lets the remaining rows save after a failure while still returning false.
                blnRet &= SSCommon.ReadWriteSettingFile(SqlConn, termNo, td, MainDataList.TerminalBaseList[termNo], SaveCategories, MainDataList.SupportData.bConfigFileOutput);
                // Clearing the mark keeps the next save from writing this row again.
                gdBase.SetData(r, "EDIT_ROW", false);
            }
            return blnRet;
        }

        /// <summary>
        /// GridのHScrollBar移動
        /// </summary>
        public void LinkMove(string strColName)
        {
            // Scrolls to the named column if it is on the page, otherwise to the first item column
            // when at least one exists besides EDIT_ROW.
            if (!string.IsNullOrEmpty(strColName) && gdBase.Cols.Contains(strColName))
            {
                gdBase.LeftCol = gdBase.Cols[strColName].Index;
            }
            else if (gdBase.Cols.Count > COLS_FROZEN + 1)
            {
                gdBase.LeftCol = COLS_FROZEN;
            }
        }

        /// <summary>
        /// 端末行の再表示
        /// </summary>
        public void RefreshTerminalRowsDisp(SQLiteConnection SqlConn)
        {
            try
            {
                gdBase.BeginUpdate();
                LoadTermData(SqlConn);
                MakeGridColsTitle();
                MakeGridRowsData(SqlConn);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// 表示切替(保存確認のうえ再表示)
        /// </summary>
        public bool DispChange(SQLiteConnection SqlConn)
        {
            // If the parent's preparation returns false, nothing is reloaded and false is
            // returned.
            if (!((Parent)ParentForm).PrepareChgDsp(SqlConn)) return false;
            RefreshTerminalRowsDisp(SqlConn);
            return true;
        }

        #region 列送り
        /// <summary>
        /// The start may go negative, for example 5 - 10 = -5, and _ColMove raises it to 0.
        /// </summary>
        public void ColPrev(SQLiteConnection SqlConn) { _ColMove(SqlConn, m_ColStart - m_ColCount); }

        /// <summary>
        /// A start past the end is pulled back by the clamp in MakeGridColsTitle.
        /// </summary>
        public void ColNext(SQLiteConnection SqlConn) { _ColMove(SqlConn, m_ColStart + m_ColCount); }

        /// <summary>
        /// 指定した列項目を表示する(表示範囲外なら範囲を移す)
        /// </summary>
        public void ColDisp(SQLiteConnection SqlConn, string strNo)
        {
            // Matches either the item itself or its caption.
            int index = ColItems().FindIndex(x => x == strNo || ColCaption(x) == strNo);
            if (index < 0)
            {
                SSCommon.MessageWarning(MessageCommon.MsgComWarColsNotfound);
                return;
            }
            // Moves only when the item is off the current page; the new page then starts at that
            // item.
            if (index < m_ColStart || index >= m_ColStart + m_ColCount)
            {
                _ColMove(SqlConn, index);
            }
            LinkMove(ColItems()[index]);
        }

        private void _ColMove(SQLiteConnection SqlConn, int start)
        {
            Parent parent = (Parent)ParentForm;
            try
            {
                gdBase.BeginUpdate();
                // If preparation fails nothing changes, but finally still ends the message and the
                // update.
                if (parent.PrepareChgDsp(SqlConn))
                {
                    parent.CreateDispChangeMessage();
                    // Only the lower bound is applied here; the upper bound is applied by
                    // MakeGridColsTitle.
                    m_ColStart = Math.Max(0, start);
                    LoadTermData(SqlConn);
                    MakeGridColsTitle();
                    MakeGridRowsData(SqlConn);
                    // Button states are refreshed only after a successful move.
                    CheckColsDispButton();
                }
            }
            finally
            {
                parent.EndDispChangeMessage();
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// 列送りボタンの状態
        /// </summary>
        public void CheckColsDispButton()
        {
            // The link panel is preferred over the list panel; with neither, nothing is updated.
            BasePanel panel = ((Parent)ParentForm).m_SelLinkPanel?.m_BasePanel ?? ((Parent)ParentForm).m_SelListPanel?.m_BasePanel;
            if (panel == null) return;
            panel.btnButtonColsPrev.Enabled = m_ColStart > 0;
            // Next stays enabled while items remain after this page; for example, with start 20,
            // page 10 and 25 items it is disabled.
            panel.btnButtonColsNext.Enabled = m_ColStart + m_ColCount < ColItems().Count;
        }
        #endregion

        #region Gridイベント
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                CellRange rng = gdBase.Selection;
                // Delete and Ctrl+X only mark the selected cells as edited.
                if (e.KeyCode == Keys.Delete || e.KeyData == (Keys.Control | Keys.X))
                {
                    // Starting at the first item column skips the frozen terminal-info columns in
                    // the selection.
                    for (int c = Math.Max(rng.c1, COLS_FROZEN); c <= rng.c2; c++)
                    {
                        for (int r = rng.r1; r <= rng.r2; r++)
                        {
                            _CellEdit(r, c);
                        }
                    }
                }
                else if (e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    // Handled stops the grid's default key handling so the grid's own paste
                    // routine is used.
                    e.Handled = true;
                    gdBase.CellRangePaste();
                }
                else if (e.KeyData == (Keys.Control | Keys.C))
                {
                    e.Handled = true;
                    gdBase.CellRangeCopy();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void gdBase_AfterEdit(object sender, RowColEventArgs e)
        {
            try
            {
                // Edits in frozen columns are not marked.
                if (e.Col >= COLS_FROZEN)
                {
                    _CellEdit(e.Row, e.Col);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary> 編集中の色と編集行の印 </summary>
        private void _CellEdit(int row, int col)
        {
            // Header rows and cells the subclass marks not editable get no mark.
            if (row < gdBase.Rows.Fixed || !IsCellEditable(SSCommon.TryParseString(gdBase.GetData(row, "BI_NODE_NO")), gdBase.Cols[col].Name)) return;
            gdBase.GetCellRange(row, col).StyleNew.BackColor = SSConst.m_ColorEditing;
            // This row-level mark is what IsSaveEditRows checks.
            gdBase.SetData(row, "EDIT_ROW", true);
            SSCommon.g_EditFlag = true;
        }

        private void gdBase_SelChange(object sender, EventArgs e)
        {
            try
            {
                // Header rows give an empty terminal number.
                SSCommon.g_TerminalNumber = gdBase.Row >= gdBase.Rows.Fixed ? SSCommon.TryParseString(gdBase.GetData(gdBase.Row, "BI_NODE_NO")) : string.Empty;
                ((Parent)ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
    }
}
