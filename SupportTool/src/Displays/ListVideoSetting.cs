/*
 * Builds and maintains a grid of per-terminal video delivery settings. The constructor builds the
 * grid, its context menu and event hooks. InitializeGrid creates the header rows and column-wide
 * choice lists, and fills m_aryMidList. MakeGridRowsData then adds one row per terminal on the
 * current page, fills it from the database and colours each cell as editable, uneditable or title,
 * depending on device type and the encoder and resolution values. Edits, pastes and deletes all go
 * through gdBase_AfterEdit, which resets the touched cells and calls ParameterChange to recheck
 * dependent cells against freshly read stored values. DispChange rebuilds only the data rows.
 */
using C1.Win.C1FlexGrid;
using Ixg = SupportTool.Ixg;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Sql;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SupportTool.Displays
{
    /// <summary>
    /// ビデオ関連設定画面
    /// </summary>
    public partial class ListVideoSetting : Forms.ChildDisplay
    {
        /// <summary>
        /// Row count after a reset. It equals ROWS_FIXED, so the grid starts with header rows only,
        /// and every terminal row is appended with Rows.Add in MakeGridRowsData. Resetting
        /// Rows.Count to this value, as DispChange does, removes every terminal row.
        /// </summary>
        private const int ROWS_COUNT = 5;
        /// <summary>
        /// All five starting rows are fixed header rows, merged because AllowMergingFixed is set in
        /// InitializeGrid.
        /// </summary>
        private const int ROWS_FIXED = 5;
        /// <summary>
        /// No frozen rows, so gdBase_SelChange treats row index Fixed + Frozen = 5 + 0 = 5 as the
        /// first terminal row.
        /// </summary>
        private const int ROWS_FROZEN = 0;
        /// <summary>
        /// Column keys collected by InitializeGrid in HeaderCaptions enumeration order: visible
        /// columns whose header group matches NE_PICTURE_DELIVERY_USE. MakeGridRowsData walks this
        /// list for every row, so InitializeGrid must run before any row build. The list is only
        /// appended to and never cleared.
        /// </summary>
        List<string> m_aryMidList = new List<string>();

        /// <summary>
        /// Video1解像度変更メッセージ表示フラグ
        /// </summary>
        private bool video1ResolutionMsgFlag = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListVideoSetting(SQLiteConnection SqlConn)
        {
            // Any failure during setup is reported through SSCommon.MessageError and then
            // swallowed, so the form can still be created with a partly built grid.
            try
            {
                SSCommon.WriteLog("Debug::ListVideoSetting::" + MethodBase.GetCurrentMethod().Name + "::START:");
                // Must run first, because it creates gdBase and lblInputRequired, which every
                // later line in the constructor uses.
                InitializeComponent();
                //初期化して設定画面表示
                InitializeGrid(SqlConn);
                //コンテキストメニュー作成
                InitializeContextMenu();

                // デフォルト設定
                gdBase.Styles[0].Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9f);

                // 表のイベント設定
                gdBase.AfterEdit += gdBase_AfterEdit;
                // SelChange keeps SSCommon.g_TerminalNumber and the parent form's device-type
                // label in step with the current row.
                gdBase.SelChange += gdBase_SelChange;
                // KeyDown handles Delete and Ctrl+X (clear cells), paste and Ctrl+C. Pasted cells
                // are replayed through gdBase_AfterEdit.
                gdBase.KeyDown += new KeyEventHandler(gdBase_KeyDown);
                // Edit-time key handling and validation are handled by methods on the grid itself,
                // not on this form.
                gdBase.KeyDownEdit += new KeyEditEventHandler(gdBase.BaseGrid_KeyDownEdit);
                gdBase.ValidateEdit += new ValidateEditEventHandler(gdBase.BaseGrid_ValidateEdit);
                // Relies on InitializeContextMenu, called above, having already assigned
                // gdBase.ContextMenuStrip. Moving this line before that call would hook a
                // different strip, or none.
                gdBase.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(gdBase.BaseGrid_ContextMenuStrip_Opening);

                // The window title joins the tree menu node text, a closing bracket and separator,
                // the system-name label, and the configured system name.
                this.Text = ConfigFiles.MainDataList.TreeMenuNodes["NE_PICTURE_DELIVERY_USE"].NodeText + "] - [" +
                    SSConstLanguage.LanguageData.SysLblSysName +
                    ConfigFiles.MainDataList.SystemData.SystemName;

                // 未入力警告テキスト作成
                lblInputRequired.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9f);
                // The warning label takes the title-grid colour so it blends into the header rows
                // behind it.
                lblInputRequired.BackColor = SSConst.m_TitleGridColor;
                lblInputRequired.Text = SSConstLanguage.LanguageData.DlgGridInputRequired;
                // Runs after Text is set, so the AutoSize width already fits the new text. The
                // right edge goes 24 px inside the grid's right edge and the top 5 px below the
                // grid's top. For example, grid width 1029 and label width 100 give X = 1029 - 100
                // - 24 = 905.
                lblInputRequired.Location = new System.Drawing.Point(gdBase.Width - lblInputRequired.Width - 24, gdBase.Location.Y + 5);

                // カラムの配置をセルに対して合わせる
                gdBase.SetColsTextAlign();

                SSCommon.SetControlText(this.Controls, this.Name);

            }
            catch (Exception ex)
            {
                // Reports the error with the class name and the constructor's method name.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッド初期化処理
        /// </summary>
        private void InitializeGrid(SQLiteConnection SqlConn)
        {
            // BeginUpdate suspends redraw while columns, maps and rows are built. The finally
            // block always calls EndUpdate, even when a lookup throws; the exception itself still
            // reaches the constructor's catch.
            try
            {
                // スクロールバーを設定する。
                gdBase.BeginUpdate();
                // Overrides the designer's vertical-only scroll bars so wide rows can be scrolled
                // sideways.
                gdBase.ScrollBars = ScrollBars.Both;
                gdBase.ScrollOptions = ScrollFlags.DelayedScroll;

                // Merging fixed cells lets a caption shared by neighbouring header cells display
                // as one block.
                gdBase.AllowMergingFixed = AllowMergingEnum.Fixed;
                // Five fixed header rows and no data rows at the start. Terminal rows are appended
                // later, one per terminal.
                gdBase.Rows.Count = ROWS_COUNT;
                gdBase.Rows.Fixed = ROWS_FIXED;
                gdBase.Rows.Frozen = ROWS_FROZEN;
                // Five leading columns, none fixed and all frozen, so they stay in view while
                // scrolling. The Col > 4 checks in gdBase_KeyDown and gdBase_AfterEdit treat
                // indexes 0 to 4 as these heading columns and skip them.
                gdBase.Cols.Count = 5;
                gdBase.Cols.Fixed = 0;
                gdBase.Cols.Frozen = 5;

                //ヘッダー作成(1行目を作成)
                gdBase.MakeHeader();

                // 集約ヘッド名取得
                string parentCode = ConfigFiles.MainDataList.HeaderCaptions["NE_PICTURE_DELIVERY_USE"].Code2;
                // Every key whose header group code (Code2) equals that of
                // NE_PICTURE_DELIVERY_USE, and whose style is visible, gets a header column and an
                // entry in m_aryMidList. A hidden key in the group is left out of both the grid
                // and the per-row filling.
                foreach (string key in ConfigFiles.MainDataList.HeaderCaptions.Keys)
                {
                    if (parentCode.Equals(ConfigFiles.MainDataList.HeaderCaptions[key].Code2) &&
                        ConfigFiles.MainDataList.HeaderStyles[key].Visible)
                    {
                        //ヘッダー作成(2行目を作成)
                        gdBase.MakeListHeaderCode5(key, null);
                        // Recorded in the same order the columns were created, so the per-row loop
                        // in MakeGridRowsData visits them left to right.
                        m_aryMidList.Add(key);

                    }
                }

                // 行の結合設定を行う
                for (int i = 0; i < ROWS_COUNT; i++)
                {
                    // Lets identical captions in each of the five header rows merge horizontally.
                    gdBase.Rows[i].AllowMerging = true;
                }
                for (int i = gdBase.Cols.Fixed; i < gdBase.Cols.Count; i++)
                {
                    // Starts at Cols.Fixed, which is 0 here, so every column can merge identical
                    // header captions vertically.
                    gdBase.Cols[i].AllowMerging = true;
                }

                // A stand-alone drop-down editor, filled from OneToTen and later attached to the
                // Video2 JPEG quality column instead of a data map.
                var cmbFramerate = new System.Windows.Forms.ComboBox();
                // DropDownList stops free typing, so the column can only take listed items.
                cmbFramerate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

                //「配信設定」のパラメータをセット
                gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.MakeEnableOrDisable, "NE_PICTURE_DELIVERY_USE");
                // These overloads bind a choice list to a whole column. The per-row overloads used
                // in MakeGridRowsData replace the lists on individual device rows.
                gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.VideoEncorder, "NE_VIDEO_1_ENCODER");
                gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.EnableOrDisable, "NE_VIDEO_1_DISPLAY");
                gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.VideoH264, "NE_PICTURE_DELIVERY_H264_QUALTIY");
                // Only the editor's items are set; no display mapping is attached to the JPEG
                // quality column.
                cmbFramerate.Items.AddRange(ConfigFiles.ComboBoxItems.OneToTen.ToArray());

                gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.MakeEnableOrDisable, "NE_PICTURE_DELIVERY_ONVIF_USE");
                gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.UseEnableOrDisable, "NE_VIDEO_DUAL_STREAM");
                gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.VideoEncorder, "NE_PICTURE_DELIVERY_ONVIF_ENCODER");
                gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.VideoH264, "NE_PICTURE_DELIVERY_ONVIF_H264_QUALTIY");
                // The column must already exist, created by the header loop above, for this name
                // lookup to reach it.
                gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_JPEG_QUALTIY"].Editor = cmbFramerate;

                //行ごとにデータを作成する
                MakeGridRowsData(SqlConn);

                /* ※以下「EDIT_ROW」は表示を目的としたものでなく、選択中の端末数をLabel_Tagに引数として
                 * 渡したいときにUsingするカラムなので触る必要はない
                 */
                gdBase.Cols.Add();
                //列に名前を入れて
                gdBase.Cols[gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                //見せないようにもう一回
                gdBase.Cols[gdBase.Cols.Count - 1].Visible = false;

            }
            finally
            {
                // Always paired with the BeginUpdate at the top, so redraw resumes even after an
                // exception.
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// コンテキストメニュー初期化
        /// </summary>
        private void InitializeContextMenu()
        {
            // The strip has two items, and the handlers below are attached by index: 0 is copy and
            // 1 is paste. Changing the Add order would swap their actions.
            ContextMenuStrip conStrip = new ContextMenuStrip();
            conStrip.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
            conStrip.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);

            // Copy only; no cells change, so no post-edit processing is needed.
            conStrip.Items[0].Click += new EventHandler((object sender, EventArgs e) =>
            {
                gdBase.CellRangeCopy();
            });

            // Mirrors the Ctrl+V branch of gdBase_KeyDown, so pasting from the menu and from the
            // keyboard have the same effects.
            conStrip.Items[1].Click += new EventHandler((object sender, EventArgs e) =>
            {
                gdBase.CellRangePaste();

                // 貼り付けた範囲を編集後処理にかける
                int rowStart = gdBase.Row;
                int colStart = gdBase.Col;
                int rowEnd = gdBase.RowSel;
                int colEnd = gdBase.ColSel;
                // Row/Col is the selection anchor and RowSel/ColSel the other end, which can lie
                // above or left of the anchor. Swapping gives ascending bounds: anchor (8,12) with
                // selection end (6,10) becomes rows 6 to 8 and columns 10 to 12.
                if (rowStart > rowEnd)
                {
                    int tmp = rowStart;
                    rowStart = rowEnd;
                    rowEnd = tmp;
                }
                if (colStart > colEnd)
                {
                    int tmp = colStart;
                    colStart = colEnd;
                    colEnd = tmp;
                }
                // Each pasted cell is replayed through gdBase_AfterEdit as if edited by hand, so
                // colours and dependent choice lists update. Bool columns are skipped, and a
                // column with no DataType counts as non-bool.
                for (int r = rowStart; r <= rowEnd; r++)
                {
                    for (int c = colStart; c <= colEnd; c++)
                    {
                        if (gdBase.Cols[c].DataType == null || !gdBase.Cols[c].DataType.Equals(typeof(bool)))
                        {
                            gdBase_AfterEdit(gdBase, new RowColEventArgs(r, c));
                        }
                    }
                }
            });

            // Assigned last, after both handlers are attached, so the menu is complete when the
            // constructor hooks its Opening event.
            gdBase.ContextMenuStrip = conStrip;
        }

        #region 共通要素
        /// <summary>
        /// キー押下アクション
        /// </summary>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            // Errors in any key branch are reported and swallowed, and the key event returns
            // normally.
            try
            {
                // 選択されたセル
                CellRange KeyDownRange = gdBase.Selection;
                // DELETE or Ctrl+X
                if (e.KeyCode == Keys.Delete || e.KeyData == (Keys.Control | Keys.X))
                {
                    // For Delete or Ctrl+X, the selected columns are processed left to right.
                    // Heading columns 0 to 4 and negative indexes are skipped.
                    for (int col = KeyDownRange.c1; col <= KeyDownRange.c2; col++)
                    {
                        // 見出し列は対象外
                        if (col < 0 || col > 4)
                        {
                            // If any selected column is in this list, the rest of the key press is
                            // cancelled: e.Handled is set and the method returns, so later columns
                            // are not cleared. Cells in earlier, unlisted columns have already
                            // been passed to CellEditable.
                            switch (gdBase.Cols[col].Name)
                            {
                                case "NE_PICTURE_DELIVERY_USE":
                                case "NE_VIDEO_1_ENCODER":
                                case "NE_VIDEO_1_RESOLUTION":
                                case "NE_PICTURE_DELIVERY_FRAMERATE":
                                case "NE_PICTURE_DELIVERY_H264_QUALTIY":
                                case "NE_PICTURE_DELIVERY_BITRATE":
                                case "NE_VIDEO_DUAL_STREAM":
                                case "NE_PICTURE_DELIVERY_ONVIF_USE":
                                case "NE_PICTURE_DELIVERY_ONVIF_RESOLUTION":
                                case "NE_PICTURE_DELIVERY_ONVIF_FRAMERATE":
                                case "NE_PICTURE_DELIVERY_ONVIF_H264_QUALTIY":
                                case "NE_PICTURE_DELIVERY_ONVIF_BITRATE":
                                case "NE_PICTURE_DELIVERY_ONVIF_ENCODER":
                                case "NE_VIDEO_DISTORTION_CORRECTION":
                                    // Marking the key handled stops the grid from also processing
                                    // Delete or Ctrl+X on these columns.
                                    e.Handled = true;
                                    return;
                                default:
                                    // For other columns, each selected row's cell is passed to
                                    // CellEditable unless its displayed background is the title or
                                    // uneditable colour, so header and locked cells are left as
                                    // they are.
                                    for (int row = KeyDownRange.r1; row <= KeyDownRange.r2; row++)
                                    {
                                        CellStyle styletmp = gdBase.GetCellRange(row, col).StyleDisplay;
                                        if (styletmp.BackColor != SSConst.m_TitleGridColor &&
                                            styletmp.BackColor != SSConst.m_ColorUnEditable)
                                        {
                                            gdBase.CellEditable(row, col, string.Empty);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
                else if (e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Enter | Keys.Tab | Keys.Back | Keys.Space | Keys.Shift))
                {
                    // Marked handled before pasting so the control does not process the same key
                    // again after CellRangePaste.
                    e.Handled = true;
                    gdBase.CellRangePaste();

                    // 貼り付けた範囲を編集後処理にかける
                    int rowStart = gdBase.Row;
                    int colStart = gdBase.Col;
                    int rowEnd = gdBase.RowSel;
                    int colEnd = gdBase.ColSel;
                    // Same normalisation as in the context-menu paste handler: the anchor and the
                    // selection end are swapped into ascending row and column bounds.
                    if (rowStart > rowEnd)
                    {
                        int tmp = rowStart;
                        rowStart = rowEnd;
                        rowEnd = tmp;
                    }
                    if (colStart > colEnd)
                    {
                        int tmp = colStart;
                        colStart = colEnd;
                        colEnd = tmp;
                    }
                    // Replays every pasted non-bool cell through gdBase_AfterEdit so colours and
                    // dependent lists follow the pasted values.
                    for (int r = rowStart; r <= rowEnd; r++)
                    {
                        for (int c = colStart; c <= colEnd; c++)
                        {
                            if (gdBase.Cols[c].DataType == null || !gdBase.Cols[c].DataType.Equals(typeof(bool)))
                            {
                                gdBase_AfterEdit(gdBase, new RowColEventArgs(r, c));
                            }
                        }
                    }
                }
                else if (e.KeyData == (Keys.Control | Keys.C))
                {
                    // ハンドルしたことをマーク
                    e.Handled = true;
                    // Handled is set first so the grid's own copy does not run as well.
                    gdBase.CellRangeCopy();
                }
            }
            catch (Exception ex)
            {
                // Reported with this handler's name; the key press itself is not retried.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 編集したとき
        /// </summary>
        private void gdBase_AfterEdit(object sender, RowColEventArgs e)
        {
            try
            {
                // Row and Col from the event give the first cell to process. For a paste replay
                // these are each cell in turn.
                int Col = e.Col;
                int Row = e.Row;
                // Heading columns 0 to 4 and negative indexes are ignored entirely, including the
                // ParameterChange call.
                if (Col < 0 || Col > 4)
                {
                    CellStyle cellStyle;

                    // The loop runs from the event's cell to the current selection end. After a
                    // single edit (RowSel == Row, ColSel == Col) it touches one cell. When RowSel
                    // or ColSel lies before the event's cell, the loop body does not run.
                    int rEnd = gdBase.RowSel;
                    int cEnd = gdBase.ColSel;

                    // グリッドの編集可否設定
                    for (int r = Row; r <= rEnd; r++)
                    {
                        for (int c = Col; c <= cEnd; c++)
                        {
                            // StyleDisplay is the effective style of the cell. Its background
                            // colour is the only test of whether the cell may be reset.
                            cellStyle = gdBase.GetCellRange(r, c).StyleDisplay;
                            if (cellStyle.BackColor != SSConst.m_TitleGridColor &&
                                cellStyle.BackColor != SSConst.m_ColorUnEditable)
                            {
                                // Only cells not showing the title or uneditable colour are passed
                                // to CellEditable, so locked cells keep their colour.
                                gdBase.CellEditable(r, c, string.Empty);
                            }
                        }
                    }

                    // Runs for the event's cell only, after the colour reset, so the colours
                    // ParameterChange sets on dependent cells take precedence.
                    ParameterChange(Row, Col);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 選択項目変更
        /// </summary>
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            try
            {
                // Rows below Fixed + Frozen (5 + 0 = 5) are header rows. Selecting one clears the
                // terminal number instead of reading BI_NODE_NO from a header.
                if (gdBase.Row >= gdBase.Rows.Fixed + gdBase.Rows.Frozen)
                {
                    // The terminal number comes from the current row's BI_NODE_NO cell, converted
                    // to a string.
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(gdBase.GetData(gdBase.Row, "BI_NODE_NO"));
                }
                else
                {
                    // Cleared so the parent's device-type label shows no terminal while a header
                    // row is selected.
                    SSCommon.g_TerminalNumber = string.Empty;
                }
                ((Parent)ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                // Reported and swallowed, so a failed label update does not block the selection
                // change.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        /// <summary>
        /// グリッド行ごとのデータ作成
        /// </summary>
        private void MakeGridRowsData(SQLiteConnection SqlConn)
        {
            //Supports configuration existence flag
            bool supportsConfigFlag = false;

            // 行用の作業変数
            try
            {
                // The first and last indexes bound the page of terminals to show.
                // GetTermDispRowsIndex sets them from rows.Length, and the loop runs from
                // firTerminal (inclusive) to lastTerminal (exclusive).
                int firTerminal = 0;
                int lastTerminal = 0;
                // Grid row index of the terminal row currently being filled.
                int ixgIndex;
                // DType is the device type's KeyName and drives the DType-based branches. Ver, the
                // type's ItemFlag, is compared with "1" to decide whether the second RTP port
                // columns are filled.
                string DType = string.Empty;
                string Ver = string.Empty;

                // One instance is reused for every terminal. SettingDataInit resets it at the top
                // of each iteration so values from the previous terminal do not carry over.
                TerminalDataList terminalInfo = new TerminalDataList();
                TerminalBaseDataList aTerminalInfo = null;
                // Terminal rows from the database, filtered by the current selection name in
                // SSCommon.g_NextSelectName.
                Ixg.ConfigFiles.SystemDataList.TermTouRoom[] rows = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);
                SSCommon.GetTermDispRowsIndex(ref firTerminal, ref lastTerminal, rows.Length);

                // One grid row is added per terminal on the page. An empty page adds no rows,
                // which also leads to the not-found warning below.
                for (int i = firTerminal; i < lastTerminal; i++)
                {
                    string aNodeNo = rows[i].TERM_NO_CD;
                    // 取得データの確認
                    aTerminalInfo = MainDataList.TerminalBaseList[aNodeNo];
                    // Both values come from the device-type entry keyed by the terminal's
                    // BI_DEVICE_TYPE.
                    DType = ConfigFiles.MainDataList.DeviceTypes[aTerminalInfo.TerminalData["BI_DEVICE_TYPE"]].KeyName;
                    Ver = ConfigFiles.MainDataList.DeviceTypes[aTerminalInfo.TerminalData["BI_DEVICE_TYPE"]].ItemFlag;

                    #region グリッドにデータを入れていく
                    // 未読み込みデータ補完用の初期化
                    SSCommon.SettingDataInit(ref terminalInfo);

                    // -----グリッドへ、ローデータを設定---------------------------------------
                    // 最低限のデータを取得
                    SSCommon.IsDBDataMinimumRead(SqlConn, aNodeNo, ref terminalInfo, "NE_PICTURE_DELIVERY_USE", false, null);

                    // 行を作って、、Empty値のグリッド作成（DEFALT設定）
                    gdBase.Rows.Add();
                    // Rows.Add appends at the end, so the new row is always the last index.
                    ixgIndex = gdBase.Rows.Count - 1;
                    // Fills the row's heading cells. The terminal's CONS_NUMBER is parsed to an
                    // int first.
                    gdBase.MakeHeaderData(SqlConn, ixgIndex, aTerminalInfo, SSCommon.TryParseInt32(aTerminalInfo.TerminalData["CONS_NUMBER"]));

                    // 識別元を使用して分ける。
                    string correctDevice = QuaviLin.Commons.Device.DeviceTypeConvertAKM(DType);

                    // 機種に応じて、分ける必要があるところ
                    switch (correctDevice)
                    {
                        // Each case installs per-row choice lists that replace the column-wide
                        // maps from InitializeGrid, so the same column can offer different values
                        // on different device rows. The switch uses the converted device name, not
                        // DType.
                        case "IX-DA":
                            //Video1解像度(HD(4), VGA(5)) 
                            gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.VideoResolution, ixgIndex, "NE_VIDEO_1_RESOLUTION");
                            //Video1フレームレート(1~10)
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoFramerate, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_FRAMERATE"].Index);
                            //Video1ビットレート(1~6) 
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoBitrate, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_BITRATE"].Index);
                            //Video2解像度(1~5) 
                            gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.VideoResolution, ixgIndex, "NE_PICTURE_DELIVERY_ONVIF_RESOLUTION");
                            //Video2フレームレート(1~10) 
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoFramerate, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_FRAMERATE"].Index);
                            //Video2ビットレート(1~8)
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoBitrate, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_BITRATE"].Index);
                            break;

                        // These three converted names share one set of lists. No Video1 resolution
                        // list is set here, so that column keeps its column-wide setting on these
                        // rows.
                        case "IX-MV7":
                        case "IXG-MK":
                        case "IX-SOFT":
                            //Video1フレームレート(5,10,15,20,30,60)
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.PictureDeliveryFramerate, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_FRAMERATE"].Index);
                            //Video1ビットレート(1~6) 
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.PictureDeliveryBitrate, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_BITRATE"].Index);
                            //Video2解像度(1~5) 
                            gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.VideoResolution, ixgIndex, "NE_PICTURE_DELIVERY_ONVIF_RESOLUTION");
                            //Video2フレームレート(5,10,15,20,30,60) 
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.PictureDeliveryFramerate, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_FRAMERATE"].Index);
                            //Video2ビットレート(1~5)
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoBitrateVer3, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_BITRATE"].Index);
                            break;

                        // IX-DV and IX-EA share these lists. IX-DVM below differs in its Video2
                        // resolution list and also adds distortion correction.
                        case "IX-DV":
                        case "IX-EA":
                            //Video1解像度(HD(4), VGA(5)) 
                            gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.VideoResolution, ixgIndex, "NE_VIDEO_1_RESOLUTION");
                            //Video1フレームレート(5 ~ 20?)
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoFramerateVer3, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_FRAMERATE"].Index);
                            //Video1ビットレート(1~5) 
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.PictureDeliveryBitrate, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_BITRATE"].Index);
                            //Video2解像度(1~5) 
                            gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.VideoResolutionVer3, ixgIndex, "NE_PICTURE_DELIVERY_ONVIF_RESOLUTION");
                            //Video2フレームレート(5 ~ 20?) 
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoFramerateVer3, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_FRAMERATE"].Index);
                            //Video2ビットレート(1~6)
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoBitrateVer3, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_BITRATE"].Index);
                            break;

                        // Same Video1 lists as IX-DV, with the Mullion Video2 resolution list and
                        // a per-row map for NE_VIDEO_DISTORTION_CORRECTION.
                        case "IX-DVM":
                            //Video1解像度(HD(4), VGA(5)) 
                            gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.VideoResolution, ixgIndex, "NE_VIDEO_1_RESOLUTION");
                            //Video1フレームレート(5 ~ 20?)
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoFramerateVer3, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_FRAMERATE"].Index);
                            //Video1ビットレート(1~5) 
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.PictureDeliveryBitrate, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_BITRATE"].Index);
                            //Video2解像度(1~5) 
                            gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.VideoResolutionMullion, ixgIndex, "NE_PICTURE_DELIVERY_ONVIF_RESOLUTION");
                            //Video2フレームレート(5 ~ 20?) 
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoFramerateVer3, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_FRAMERATE"].Index);
                            //Video2ビットレート(1~6)
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoBitrateVer3, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_BITRATE"].Index);
                            //画像補正機能
                            gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.UseEnableOrDisable, ixgIndex, "NE_VIDEO_DISTORTION_CORRECTION");
                            break;

                        // No Video2 frame-rate list is set here. It may be chosen later in the
                        // column loop from the Video2 resolution, and ParameterChange chooses it
                        // again when that resolution is edited.
                        case "IXG-DM7":
                            //Video1解像度(DM7のみ6(VGA Ver5.01~)) 
                            gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.VideoResolutionDM7, ixgIndex , "NE_VIDEO_1_RESOLUTION");
                            //Video1フレームレート(5 ~ 20?)
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoFramerateVer3DM7, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_FRAMERATE"].Index);
                            //Video1ビットレート(1~5) 
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.PictureDeliveryBitrate, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_BITRATE"].Index);
                            //Video2解像度(DM7のみ6(VGA Ver5.01~)) 
                            gdBase.SetCellDataMap(ConfigFiles.ComboBoxItems.VideoResolutionDM7, ixgIndex , "NE_PICTURE_DELIVERY_ONVIF_RESOLUTION");
                            //Video2ビットレート(1~6)
                            gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoBitrateVer3, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_BITRATE"].Index);
                            break;

                        // Any other converted name keeps only the column-wide maps from
                        // InitializeGrid.
                        default:
                            break;
                    }

                    // 画像配信_180601 拡張オプション設定を追加
                    for (int cnt = 0; cnt < m_aryMidList.Count; cnt++)
                    {
                        // dicColsDiffKey maps a grid column key to a differently named stored
                        // setting. The lookup order is: the column's own key in AllSettingList,
                        // then the mapped key, and otherwise the cell is greyed as uneditable.
                        if (SSConst.dicColsDiffKey.ContainsKey(m_aryMidList[cnt]))
                        {
                            // Preferred case: the setting is stored under the column's own key, so
                            // it is copied straight in.
                            if (terminalInfo.AllSettingList.Contains(m_aryMidList[cnt]))
                            {
                                gdBase.SetData(ixgIndex, m_aryMidList[cnt], SSCommon.TDataListRead(terminalInfo, m_aryMidList[cnt]));
                            }
                            else if (terminalInfo.AllSettingList.Contains(SSConst.dicColsDiffKey[m_aryMidList[cnt]]))
                            {
                                // Compares DType itself rather than the converted name. The Video2
                                // frame-rate list depends on the Video2 resolution already written
                                // in this row: 2 selects VideoFramerateVer3DM7 and any other value
                                // selects VideoFramerateDM7HD. This relies on the resolution
                                // column appearing earlier in m_aryMidList.
                                if ("IXG-DM7" == DType &&
                                    "NE_PICTURE_DELIVERY_ONVIF_FRAMERATE" == m_aryMidList[cnt])
                                {
                                    if (2 == SSCommon.TryParseInt32(gdBase.GetData(ixgIndex, "NE_PICTURE_DELIVERY_ONVIF_RESOLUTION")))
                                    {
                                        gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoFramerateVer3DM7, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_FRAMERATE"].Index);
                                    }
                                    else
                                    {
                                        gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.VideoFramerateDM7HD, ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_FRAMERATE"].Index);
                                    }
                                }
                                // チョット変則的かな…
                                if ("1" == Ver &&
                                    ("NE_VIDEO_RTP_START_PORT_2" == SSConst.dicColsDiffKey[m_aryMidList[cnt]] ||
                                    "NE_VIDEO_RTP_END_PORT_2" == SSConst.dicColsDiffKey[m_aryMidList[cnt]]))
                                {

                                }
                                else
                                {
                                    // Copies the value stored under the mapped key into the column
                                    // named by m_aryMidList.
                                    gdBase.SetData(ixgIndex, m_aryMidList[cnt], SSCommon.TDataListRead(terminalInfo, SSConst.dicColsDiffKey[m_aryMidList[cnt]]));
                                }
                            }
                            else
                            {
                                // The setting exists under neither key, so the cell is greyed to
                                // show it cannot be edited for this terminal.
                                gdBase.GetCellRange(ixgIndex, gdBase.Cols[m_aryMidList[cnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }

                        }
                        else
                        {
                            // Columns with no mapped key are handled by name. Every unlisted
                            // column falls through to SetTermData.
                            switch (m_aryMidList[cnt])
                            {
                                // For every device except IXG-2C7 the encoder cell is set to the
                                // first key of VideoEncorder, which must therefore hold at least
                                // one key. The cell is greyed in all cases, and after the loop it
                                // is recoloured with the title colour.
                                case "NE_VIDEO_1_ENCODER":
                                    if ("IXG-2C7" != DType)
                                    {
                                        string[] tmpkeys = ConfigFiles.ComboBoxItems.VideoEncorder.Keys.ToArray();
                                        if (ConfigFiles.ComboBoxItems.VideoEncorder.ContainsKey(tmpkeys[0]))
                                        {
                                            gdBase.SetData(ixgIndex, m_aryMidList[cnt], tmpkeys[0]);
                                        }

                                    }
                                    gdBase.GetCellRange(ixgIndex, gdBase.Cols[m_aryMidList[cnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    break;
                                // IXG-DM7 reads its Video1 resolution from the
                                // NE_VIDEO_1_RESOLUTION_VER5 setting. Other devices go through
                                // SetTermData with the terminal's release type.
                                case "NE_VIDEO_1_RESOLUTION":
                                    if ("IXG-DM7" == DType)
                                    {
                                        gdBase.SetData(ixgIndex, m_aryMidList[cnt], SSCommon.TDataListRead(terminalInfo, "NE_VIDEO_1_RESOLUTION_VER5"));
                                    }
                                    else
                                    {
                                        gdBase.SetTermData(ixgIndex, m_aryMidList[cnt], terminalInfo, SSCommon.ChkReleaseType(aTerminalInfo));
                                    }
                                    break;
                                // The second RTP port columns are filled only when the device
                                // type's ItemFlag is "1". Otherwise they are greyed.
                                case "NE_VIDEO_RTP_START_PORT_2":
                                case "NE_VIDEO_RTP_END_PORT_2":
                                    if ("1" == Ver)
                                    {
                                        gdBase.SetTermData(ixgIndex, m_aryMidList[cnt], terminalInfo, SSCommon.ChkReleaseType(aTerminalInfo));
                                    }
                                    else
                                    {
                                        gdBase.GetCellRange(ixgIndex, gdBase.Cols[m_aryMidList[cnt]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    }
                                    break;

                                // Default path: SetTermData fills the cell from terminalInfo,
                                // using the release type from ChkReleaseType.
                                default:
                                    gdBase.SetTermData(ixgIndex, m_aryMidList[cnt], terminalInfo, SSCommon.ChkReleaseType(aTerminalInfo));
                                    break;
                            }
                        }
                    }

                    // 配信設定の「Video1符号化」「Video2符号化」がH264だった場合は詳細設定も編集不可にする
                    CellRange tmpCellRange = gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_VIDEO_1_ENCODER"].Index);
                    // A Video1 encoder value of "1" makes H264 quality, I-picture interval and bit
                    // rate editable, and any other non-null value greys them. A null cell leaves
                    // them as the column loop coloured them.
                    if (tmpCellRange.Data != null)
                    {
                        if (SSCommon.TryParseString(tmpCellRange.Data) == "1")
                        {
                            gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_H264_QUALTIY"].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_I_PICTURE_INTERVAL"].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_BITRATE"].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                        else
                        {
                            gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_H264_QUALTIY"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_I_PICTURE_INTERVAL"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_BITRATE"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                    }

                    // タイトル色に
                    CellRange tmpRange = gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_VIDEO_1_ENCODER"].Index);
                    // Applied after the encoder check, so the encoder cell always ends in the
                    // title colour. KeyDown and AfterEdit treat that colour as not editable.
                    tmpRange.StyleNew.BackColor = SSConst.m_TitleGridColor;

                    // Video1解像度に応じて表示設定の編集可否を切り替える
                    tmpRange = gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_VIDEO_1_RESOLUTION"].Index);
                    // NE_VIDEO_1_DISPLAY is editable only when the device allows it and the Video1
                    // resolution is "2". For devices that fail the check, the display cell keeps
                    // the colour it already had.
                    if (tmpRange.Data != null && QuaviLin.Commons.Device.CanEditVideo1Display(DType))
                    {
                        gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_VIDEO_1_DISPLAY"].Index).StyleNew.BackColor
                            = tmpRange.Data.ToString() == "2"
                            ? SSConst.m_ColorEditable
                            : SSConst.m_ColorUnEditable;
                    }

                    // Video1のRTPポートを編集できない機種は編集不可にする
                    if (QuaviLin.Commons.Device.CanEditVideo1RtpPort(DType) == false)
                    {
                        // Both Video1 RTP port cells are greyed when the device cannot edit them,
                        // overriding any colour set in the column loop.
                        gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_VIDEO_RTP_START_PORT_1"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_VIDEO_RTP_END_PORT_1"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }

                    // Video2符号化に応じて詳細設定の編集可否を切り替える
                    tmpRange = gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_ENCODER"].Index);
                    // A null Video2 encoder cell skips both the display check and the H264/JPEG
                    // colouring for this row.
                    if (tmpRange.Data != null)
                    {
                        // For devices that can edit Video2 display, the terminal's M_TERM row (by
                        // TERM_NO_CD) and then its M_SG row (by TERM_ID) are read. First() throws
                        // if either query returns nothing; the outer catch reports it, and no
                        // further rows are filled.
                        if (QuaviLin.Commons.Device.CanEditVideo2Display(DType))
                        {
                            M_TERM term = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(SqlConn, "TERM_NO_CD=@TERM_NO_CD", null, null,
                                new System.Data.Common.DbParameter[] { new SQLiteParameter("@TERM_NO_CD", aNodeNo) }).First();
                            M_SG sg = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_SG>(SqlConn, $"{nameof(M_SG.TERM_ID)}=@TERM_ID", null, null,
                                new System.Data.Common.DbParameter[] { new SQLiteParameter("@TERM_ID", term.TERM_ID) }).First();
                            // VIDEO_DISPLAY_KBN 3 greys the Video2 encoder cell. The "1" check
                            // below still runs on the encoder's value.
                            if (sg.VIDEO_DISPLAY_KBN == 3)
                            {
                                // 編集できないセルに設定
                                tmpRange.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }
                        }

                        // 配信設定の「Video1符号化」「Video2符号化」がH264だった場合は詳細設定も編集不可にする
                        if (SSCommon.TryParseString(tmpRange.Data) == "1")
                        {
                            // Encoder "1" makes H264 quality, I-picture interval and bit rate
                            // editable and greys JPEG quality. The else branch does the reverse.
                            gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_H264_QUALTIY"].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_I_PICTURE_INTERVAL"].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_BITRATE"].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_JPEG_QUALTIY"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                        else
                        {
                            gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_H264_QUALTIY"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_I_PICTURE_INTERVAL"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_BITRATE"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            gdBase.GetCellRange(ixgIndex, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_JPEG_QUALTIY"].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }

                    }

                    // 対応機種ではない場合編集不可に設定
                    if (!QuaviLin.Commons.Device.CanUseOnvifDistribution(DType))
                    {
                        // For devices without ONVIF distribution, every Video2/ONVIF column is
                        // passed to CellDisable. This runs after the colouring above, so it is
                        // applied last.
                        string[] keys = new string[]
                        {
                            "NE_PICTURE_DELIVERY_ONVIF_USE",
                            "NE_PICTURE_DELIVERY_ONVIF_ENCODER",
                            "NE_PICTURE_DELIVERY_ONVIF_RESOLUTION",
                            "NE_PICTURE_DELIVERY_ONVIF_FRAMERATE",
                            "NE_PICTURE_DELIVERY_ONVIF_H264_QUALTIY",
                            "NE_PICTURE_DELIVERY_ONVIF_I_PICTURE_INTERVAL",
                            "NE_PICTURE_DELIVERY_ONVIF_BITRATE",
                            "NE_PICTURE_DELIVERY_ONVIF_JPEG_QUALTIY",
                            "NE_VIDEO_RTP_START_PORT_ONVIF",
                            "NE_VIDEO_RTP_END_PORT_ONVIF"
                        };
                        foreach (string key in keys)
                        {
                            // The key is passed by name, so each one must be an existing grid
                            // column.
                            gdBase.CellDisable(ixgIndex, key, false);
                        }
                    }

                    // 端末が全部読み機種対象外の場合、メッセージを出力する
                    if (gdBase.Rows[ixgIndex].Visible)
                    {
                        // One visible row is enough to suppress the warning. This method never
                        // sets Visible itself, so visibility comes from calls made earlier for
                        // this row.
                        supportsConfigFlag = true;
                    }
                    #endregion □ グリッドにデータを入れていく
                }

                // メッセージの表示
                if (supportsConfigFlag == false && SSCommon.g_Opening == false)
                {
                    // Warns only when no row ended up visible, which includes a page with no
                    // terminals, and SSCommon.g_Opening is false.
                    SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the build. Rows already added stay in the grid.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッドのパラメータ変更時の色が違うよ～
        /// </summary>
        /// <param name="intRow"></param>
        /// <param name="intCol"></param>
        public void ParameterChange(int intRow, int intCol)
        {
            SQLiteConnection sqlConn = null;
            // A local copy refilled from the database on every call, so the comparisons below use
            // current stored values, not those loaded when the grid was built.
            TerminalDataList terminalInfo = new TerminalDataList();

            String value = string.Empty;
            String gridValue = string.Empty;
            String lColumn = string.Empty;

            // 対象行より端末番号を取得する。
            string nodeNo = SSCommon.TryParseString(gdBase.GetData(intRow, "BI_NODE_NO"));

            #region 双方の値が違うなら色変え処理
            // DBのデータ作成------------------------------------------------
            sqlConn = SQLCommon.ROpenDataBese();

            // 未読み込みデータ補完用の初期化
            SSCommon.SettingDataInit(ref terminalInfo);

            // -----DB情報取得---------------------------------------
            // 必要最低限設定データ取得
            SSCommon.IsDBDataMinimumRead(sqlConn, nodeNo, ref terminalInfo, "NE_PICTURE_DELIVERY_USE", false, null);
            // Closed right after the minimum read. The comparisons below use only terminalInfo and
            // the grid, so no open connection is needed.
            SQLCommon.CloseDataBese(ref sqlConn);

            // -----ここが前処理-------------------------------------
            string key = SSCommon.TBDataListRead(ConfigFiles.MainDataList.TerminalBaseList[nodeNo], "BI_DEVICE_TYPE");
            // The device type is looked up again from TerminalBaseList using the row's node
            // number, independent of MakeGridRowsData.
            string DType = ConfigFiles.MainDataList.DeviceTypes[key].KeyName;
            // The edited cell's column name chooses which of the three branches below runs.
            lColumn = gdBase.Cols[intCol].Name;
            #endregion

            // Only these three columns lead to further work. For any other column the method
            // returns after the database read.
            switch (lColumn)
            {
                // 色をかえる必要あり
                case "NE_VIDEO_1_RESOLUTION":
                case "NE_PICTURE_DELIVERY_ONVIF_ENCODER":
                case "NE_PICTURE_DELIVERY_ONVIF_RESOLUTION":
                    break;

                default:
                    return;
            }

            if (lColumn == "NE_VIDEO_1_RESOLUTION")
            {
                CellRange dr = gdBase.GetCellRange(intRow, intCol);
                // For IXG-DM7, resolution "2" makes NE_VIDEO_1_DISPLAY editable: the editable
                // colour if the grid matches the stored value, the editing colour if it differs.
                // Any other resolution greys it.
                if (DType == "IXG-DM7")
                {
                    if (dr.Data.ToString() == "2")
                    {
                        value = SSCommon.TDataListRead(terminalInfo, "NE_VIDEO_1_DISPLAY");
                        gridValue = SSCommon.TryParseString(gdBase.GetData(intRow, "NE_VIDEO_1_DISPLAY"));
                        gdBase.GetCellRange(intRow, gdBase.Cols["NE_VIDEO_1_DISPLAY"].Index).StyleNew.BackColor = value
                            == gridValue ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                    }
                    else
                    {
                        gdBase.GetCellRange(intRow, gdBase.Cols["NE_VIDEO_1_DISPLAY"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                }

                // The message is shown at most once per screen instance. It needs IXG-DM7, the
                // flag still true, resolution "4", and the stored NE_VIDEO_1_RESOLUTION_VER5
                // differing from the grid.
                switch (DType)
                {
                    // Video1の解像度が変更されたときのみメッセージを表示
                    // VVGAフラグを使って表示するか決める
                    case var strDType when video1ResolutionMsgFlag &&
                    strDType == "IXG-DM7":
                        if (dr.Data.ToString() == "4")
                        {
                            value = SSCommon.TDataListRead(terminalInfo, "NE_VIDEO_1_RESOLUTION_VER5");
                            gridValue = SSCommon.TryParseString(gdBase.GetData(intRow, "NE_VIDEO_1_RESOLUTION"));
                            // A grid value equal to the stored one means the resolution was not
                            // actually changed, so no message is shown.
                            if (value != gridValue)
                            {
                                // Cleared before the message is shown, so later resolution edits
                                // on any row of this form stay silent.
                                video1ResolutionMsgFlag = false;
                                SSCommon.MessageComplete(SSConstLanguage.LanguageData.Get("MSG_CONF_VIDEO_RESOLUTION_CHG_HD"));
                            }
                        }
                        break;

                    default:
                        break;
                }
            }

            // 配信設定の「Video2符号化」がH264かJPEG化のみ色が変わる
            else if (lColumn == "NE_PICTURE_DELIVERY_ONVIF_ENCODER")
            {
                // ここが色帰る処理
                CellRange tmpcell = gdBase.GetCellRange(intRow, intCol);
                // A null Video2 encoder cell leaves every dependent colour unchanged.
                if (tmpcell.Data != null)
                {
                    // For encoder "1", each H264 detail column is compared with its stored
                    // NE_VIDEO_2_* value: the editable colour when equal, the editing colour when
                    // changed. For example, stored bit rate "3" with grid "3" gives editable, and
                    // grid "5" gives editing.
                    if (SSCommon.TryParseString(tmpcell.Data) == "1")
                    {
                        value = SSCommon.TDataListRead(terminalInfo, "NE_VIDEO_2_H264_QUALTIY");
                        gridValue = SSCommon.TryParseString(gdBase.GetData(intRow, "NE_PICTURE_DELIVERY_ONVIF_H264_QUALTIY"));
                        if (value == gridValue)
                        {
                            gdBase.GetCellRange(intRow, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_H264_QUALTIY"].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                        else
                        {
                            gdBase.GetCellRange(intRow, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_H264_QUALTIY"].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                        }

                        value = SSCommon.TDataListRead(terminalInfo, "NE_VIDEO_2_I_PICTURE_INTERVAL");
                        gridValue = SSCommon.TryParseString(gdBase.GetData(intRow, "NE_PICTURE_DELIVERY_ONVIF_I_PICTURE_INTERVAL"));
                        if (value == gridValue)
                        {
                            gdBase.GetCellRange(intRow, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_I_PICTURE_INTERVAL"].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                        else
                        {
                            gdBase.GetCellRange(intRow, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_I_PICTURE_INTERVAL"].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                        }

                        value = SSCommon.TDataListRead(terminalInfo, "NE_VIDEO_2_BITRATE");
                        gridValue = SSCommon.TryParseString(gdBase.GetData(intRow, "NE_PICTURE_DELIVERY_ONVIF_BITRATE"));
                        if (value == gridValue)
                        {
                            gdBase.GetCellRange(intRow, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_BITRATE"].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                        else
                        {
                            gdBase.GetCellRange(intRow, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_BITRATE"].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                        }

                        // JPEG quality does not apply when the encoder is "1", so it is greyed.
                        gdBase.GetCellRange(intRow, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_JPEG_QUALTIY"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    else
                    {
                        // 配信設定の「Video2符号化」がJPEG化のみの項目設定
                        gdBase.GetCellRange(intRow, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_H264_QUALTIY"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        // Any other encoder value greys all three H264 detail columns.
                        gdBase.GetCellRange(intRow, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_I_PICTURE_INTERVAL"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_BITRATE"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;

                        // Only JPEG quality is compared with its stored NE_VIDEO_2_JPEG_QUALTIY
                        // value: editable colour when equal, editing colour when changed.
                        value = SSCommon.TDataListRead(terminalInfo, "NE_VIDEO_2_JPEG_QUALTIY");
                        gridValue = SSCommon.TryParseString(gdBase.GetData(intRow, "NE_PICTURE_DELIVERY_ONVIF_JPEG_QUALTIY"));
                        if (value == gridValue)
                        {
                            gdBase.GetCellRange(intRow, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_JPEG_QUALTIY"].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                        else
                        {
                            gdBase.GetCellRange(intRow, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_JPEG_QUALTIY"].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                        }
                    }
                }
            }

            // Video2解像度に応じてフレームレートの選択肢を切り替える
            else
            {
                // This else branch handles only the Video2 resolution column. Only IXG-DM7
                // rebuilds the Video2 frame-rate list: resolution 2 selects VideoFramerateVer3DM7,
                // 4 selects VideoFramerateDM7HD, and any other value leaves the list empty.
                if ("IXG-DM7" == DType)
                {
                    List<string> framerates = new List<string>();
                    if (2 == SSCommon.TryParseInt32(gdBase.GetData(intRow, intCol)))
                    {
                        framerates = new List<string>(ConfigFiles.ComboBoxItems.VideoFramerateVer3DM7);
                    }
                    else if (4 == SSCommon.TryParseInt32(gdBase.GetData(intRow, intCol)))
                    {
                        framerates = new List<string>(ConfigFiles.ComboBoxItems.VideoFramerateDM7HD);
                    }
                    // The new list replaces the row's frame-rate choices before the current value
                    // is checked against it.
                    gdBase.SetCellCmbData(framerates, intRow, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_FRAMERATE"].Index);

                    // 選択肢にない値はテンプレートの初期値に戻す
                    string framerate = SSCommon.TryParseString(gdBase.GetData(intRow, "NE_PICTURE_DELIVERY_ONVIF_FRAMERATE"));
                    // If the current frame rate is not in the new list, which is always true for
                    // an empty list, it is replaced by NE_VIDEO_2_FRAMERATE from the device's
                    // template setting file. For example, switching from 2 to 4 with a rate absent
                    // from the HD list resets it to the template value.
                    if (framerates.IndexOf(framerate) < 0)
                    {
                        string[] readKeys = new string[0];
                        string templateFile = SSCommon.GetTemplateSettingFile(DType);
                        TerminalDataList templateInfo = new TerminalDataList();
                        // The template file is read into a fresh TerminalDataList. readKeys
                        // receives the keys read but is not used afterwards.
                        TemplateSetting.DataRead(templateFile, ref templateInfo, ref readKeys);
                        framerate = SSCommon.TDataListRead(templateInfo, "NE_VIDEO_2_FRAMERATE");
                    }
                    // Written back in both cases, even when the current value was kept, so the
                    // cell always holds a value that is valid for the list.
                    gdBase.SetData(intRow, gdBase.Cols["NE_PICTURE_DELIVERY_ONVIF_FRAMERATE"].Index, framerate);
                }
            }
        }

        /// <summary>
        /// 警告対象に移動する処理
        /// </summary>
        /// <param name="strColName">移動先のカラム名</param>
        public void LinkMove(string strColName)
        {
            // A null or empty name means no target column was given. The first visible column from
            // Cols.Frozen (5) up to, but not including, the last column is used instead; the last
            // column is the hidden EDIT_ROW.
            if (strColName == null || strColName == string.Empty)
            {
                for (int i = gdBase.Cols.Frozen; i < gdBase.Cols.Count - 1; i++)
                {
                    if (gdBase.Cols[i].Visible)
                    {
                        strColName = gdBase.Cols[i].Name;
                        break;
                    }
                }
            }
            // LeftCol scrolls the grid so this column becomes the leftmost scrollable column, next
            // to the frozen heading columns.
            gdBase.LeftCol = gdBase.Cols[strColName].Index;
        }

        /// <summary>
        /// 画面切替時初期化
        /// </summary>
        public void DispChange(SQLiteConnection SqlConn)
        {
            // Parent is the concrete parent form type. PrepareChgDsp on it decides whether the
            // rebuild happens.
            Parent parent = (Parent)ParentForm;

            // 画面切替の前処理を実行
            try
            {
                // The grid is rebuilt only when the parent's pre-switch step returns true.
                // EndUpdate in the finally block runs either way.
                if (parent.PrepareChgDsp(SqlConn))
                {
                    gdBase.BeginUpdate();
                    // Setting the count back to five drops every terminal row and keeps the header
                    // rows before MakeGridRowsData appends the current page. Columns, m_aryMidList
                    // and the column-wide maps from InitializeGrid are reused as they are.
                    gdBase.Rows.Count = ROWS_COUNT;
                    MakeGridRowsData(SqlConn); // 行データ作成
                }
            }
            finally
            {
                // Resumes redraw after a rebuild or a skipped one, including when
                // MakeGridRowsData's own catch has already reported an error.
                gdBase.EndUpdate();
            }
        }
    }
}
