/*
 * Shows one of ten unlock operation groups for each terminal in a C1FlexGrid, lets the user edit
 * them, and writes the edited values back through the settings-file layer. Each data row is a
 * terminal from the current display-filter window. Each group is laid out as 20 slots of seven
 * columns: building, room, terminal number, name, type, contact and unlock key, at the offsets in
 * EItemIndex. Construction builds the headers and rows; DispChange either rebuilds the rows for
 * the group on screen or switches to another group, and m_DspGrpNo records which group the columns
 * hold for the check, save and scroll code. Edits and pastes go through gdBase_AfterEdit, which
 * colors each unlock-key cell gray, editable or changed by comparing it with the stored value.
 * IsSaveUnlock checks with IsInputErr, merges every slot into the terminal's stored dictionary as
 * contact&&&key, writes it, and resets the colors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;

namespace SupportTool.Displays
{
    /// <summary>
    /// Child display built around the single grid gdBase: five fixed header rows, leading fixed and
    /// frozen columns, a 140-column group block, and one hidden EDIT_ROW column added last. Cell
    /// back colors carry state that other methods test: m_TitleGridColor marks read-only terminal
    /// info, m_ColorUnEditable marks gray cells, m_ColorEditable and m_ColorEditing mark unchanged
    /// and changed editable cells, and m_ColorErr marks failed checks. The delete key, the save and
    /// the color reset all decide what to touch by these colors.
    /// </summary>
    public class ListUnlockSetting : ChildDisplay
    {
        #region Constructor & Field

        private const int COL_COUNT = 5;
        private const int COL_FIXED = 0;
        private const int COL_FROZEN = 9;
        /// <summary>
        /// Row count equals the fixed row count, so setting Rows.Count to ROW_COUNT leaves only the
        /// five header rows; data rows always start at index 5.
        /// </summary>
        private const int ROW_COUNT = 5;
        private const int ROW_FIXED = 5;
        /// <summary>
        /// With no frozen rows, Rows.Fixed + Rows.Frozen, used as the first data row throughout,
        /// equals 5.
        /// </summary>
        private const int ROW_FROZEN = 0;
        /// <summary>
        /// First column of the group block as assumed by the slot loop in IsSaveUnlock and the
        /// clear range in DispChange; the rest of the code finds the block through Cols.Fixed +
        /// Cols.Frozen or by column name, so these must agree.
        /// </summary>
        private const int COLS_FIXED = 9;
        /// <summary>
        /// 20 slots times 7 columns gives the 140 columns appended for the group block.
        /// </summary>
        private const int COLS_GROUP = 140;
        private const int GROUP_CNT = 10;
        private const int TERMINAL_COL = 7;

        /// <summary>表示中のグループ番号</summary>
        private int m_DspGrpNo;

        /// <summary>
        /// Disposed together with the form when non-null; InitializeComponent does not create it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The one grid of the display; BaseGrid supplies the header, copy, paste and cell helpers
        /// called throughout this class.
        /// </summary>
        public SupportTool.Controls.BaseGrid gdBase;

        /// <summary>
        /// Builds the grid, its data rows for the current filter window and its context menu from
        /// the given open connection, then wires the grid events. Any exception is shown through
        /// MessageError and not rethrown, so the display is still created even if it is only partly
        /// built.
        /// </summary>
        public ListUnlockSetting(SQLiteConnection SqlConn)
        {
            try
            {
                // START and END log entries bracket construction; END is not written when a step
                // throws.
                SSCommon.WriteLog("Debug::ListUnlockSetting::" + MethodBase.GetCurrentMethod().Name + "::START:");

                // Must run first because it creates gdBase, which every later call uses.
                InitializeComponent();
                // Loads group 1 (m_DspGrpNo 0) for every terminal in the display window, so the
                // connection has to be usable here.
                InitializeGrid(SqlConn);
                // Must come before the event wiring below, because the Opening handler is attached
                // through gdBase.ContextMenuStrip, which this call assigns.
                InitializeContextMenu();

                // Normal cells use the shared default font at 9 points.
                gdBase.Styles[CellStyleEnum.Normal].Font = new Font(SSCommon.g_DefaultFont, 9f);
                // Overrides the designer's vertical-only scroll bars so the wide group block can
                // also be scrolled sideways.
                gdBase.ScrollBars = ScrollBars.Both;
                gdBase.ScrollOptions = ScrollFlags.DelayedScroll;

                // AfterEdit recolors the unlock-key cell next to an edited contact cell; the paste
                // paths call the same handler per cell so pasted values get the same coloring.
                gdBase.AfterEdit += gdBase_AfterEdit;
                gdBase.KeyDown += gdBase_KeyDown;
                gdBase.KeyDownEdit += gdBase_KeyDownEdit;
                // Mouse click, edit validation and menu opening are handled by BaseGrid's own
                // handlers.
                gdBase.MouseClick += gdBase.BaseGrid_MouseClick;
                gdBase.ValidateEdit += gdBase.BaseGrid_ValidateEdit;
                // SelChange publishes the selected row's terminal number to the shared
                // SSCommon.g_TerminalNumber.
                gdBase.SelChange += gdBase_SelChange;
                gdBase.ContextMenuStrip.Opening += gdBase.BaseGrid_ContextMenuStrip_Opening;
                gdBase.SetupEditor += gdBase_SetupEditor;

                // Window caption joins the group-1 menu node text with the system label and the
                // system name.
                this.Text = MainDataList.TreeMenuNodes["DS_UNLOCK_OPERATION_GROUP1"].NodeText + "] - ["
                    + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

                gdBase.SetColsTextAlign();
                // Columns named DS_UNLOCK_OPERATION_GROUP1 are the 20 terminal-number columns of
                // group 1 as named by GridConnectAdd; they get left alignment after
                // SetColsTextAlign has set the defaults, and the setting stays on those columns
                // when a group switch renames them.
                for (int col = 0; col < gdBase.Cols.Count; col++)
                {
                    if (gdBase.Cols[col].Name == "DS_UNLOCK_OPERATION_GROUP1")
                    {
                        gdBase.Cols[col].TextAlign = TextAlignEnum.LeftCenter;
                    }
                }

                // Passes the child controls and this form's Name to the shared control-text
                // setter.
                SSCommon.SetControlText(Controls, Name);

                SSCommon.WriteLog("Debug::ListUnlockSetting::" + MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッドを初期化します。
        /// </summary>
        /// <param name="SqlConn">SQLiteのコネクションオブジェクト</param>
        private void InitializeGrid(SQLiteConnection SqlConn)
        {
            try
            {
                // Suspends repainting while columns and rows are built; the finally block resumes
                // it even when a step throws.
                gdBase.BeginUpdate();

                // Only fixed cells merge, so header captions with equal text in adjacent columns
                // span them while data cells stay separate.
                gdBase.AllowMergingFixed = AllowMergingEnum.FixedOnly;
                // Five rows, all fixed: the header rows that GridConnectAdd fills as rows 0 to 4.
                // Data rows are appended later by GridDataSetTitle.
                gdBase.Rows.Count = ROW_COUNT;
                gdBase.Rows.Fixed = ROW_FIXED;
                gdBase.Rows.Frozen = ROW_FROZEN;

                // The group block is appended after whatever column count MakeHeader leaves.
                gdBase.MakeHeader();

                // Appends 140 columns; GridUnlockSetTitle then titles and names them starting at
                // Cols.Fixed + Cols.Frozen, so that sum has to point at the first appended column.
                gdBase.Cols.Count = gdBase.Cols.Count + COLS_GROUP;

                // Titles the block for group 1 and sets each column's name and width and, for
                // contact columns, the int data map.
                GridUnlockSetTitle(0);

                // Header captions and the combo map for the DS_UNLOCK_LEAVE column come from the
                // UnlockLeave items.
                gdBase.MakeListHeaderCode5("DS_UNLOCK_LEAVE", null);
                gdBase.SetCellDataMap(ComboBoxItems.UnlockLeave, "DS_UNLOCK_LEAVE");

                // Enables merging on the header rows; together with the column flags set by
                // GridConnectAdd, adjacent header cells with equal text join, e.g. the seven
                // columns of one slot all carry the same slot number in row 3 and show it once.
                for (int row = 0; row < gdBase.Rows.Count; row++)
                {
                    gdBase.Rows[row].AllowMerging = true;
                }

                // Row 3 holds the slot number written by GridConnectAdd, shown left-aligned across
                // its merged span.
                gdBase.Rows[3].TextAlign = TextAlignEnum.LeftCenter;

                // Appends one data row per terminal in the current window and fills group 1; it
                // has to come after the columns exist because it writes into them by index and by
                // name.
                GridDataSetTitle(SqlConn);

                // Group 0 is what was just drawn; DispChange, IsInputErr, IsSaveUnlock and
                // LinkMove read this field to know which group the columns hold.
                m_DspGrpNo = 0;

                // Hidden EDIT_ROW goes last; the clear range in DispChange and the slot loop in
                // IsSaveUnlock stop at Cols.Count - 2 so they stay clear of it.
                gdBase.Cols.Add();
                gdBase.Cols[gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                gdBase.Cols[gdBase.Cols.Count - 1].Visible = false;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                // Rethrowing ends construction here, so the constructor does not go on to build
                // the context menu or wire the events.
                throw;
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// グリッドのコンテキストメニューを作成します。
        /// </summary>
        private void InitializeContextMenu()
        {
            try
            {
                // Grid-level menu with Copy at index 0 and Paste at index 1; the handlers below
                // address the items by those indexes, so the order must be kept.
                ContextMenuStrip cms = new ContextMenuStrip();
                cms.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                cms.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);

                cms.Items[0].Click += (menuSender, menuArgs) =>
                {
                    // セル範囲をコピーする
                    gdBase.CellRangeCopy();
                };
                // Paste writes the clipboard into the grid first, then each cell of the selection
                // is passed to gdBase_AfterEdit so unlock-key colors follow the pasted contact
                // values.
                cms.Items[1].Click += (menuSender, menuArgs) =>
                {
                    // セル範囲をペーストする
                    gdBase.CellRangePaste();

                    // Row and Col are the anchor and RowSel and ColSel the far corner, which lies
                    // above or left of it when the user selects backwards; the swaps below make
                    // both loops run from low to high, e.g. Row 9 with RowSel 6 becomes rows 6 to
                    // 9.
                    int intRowStart = gdBase.Row;
                    int intColStart = gdBase.Col;
                    int intRowEnd = gdBase.RowSel;
                    int intColEnd = gdBase.ColSel;

                    if (intRowStart > intRowEnd)
                    {
                        var temp = intRowStart;
                        intRowStart = intRowEnd;
                        intRowEnd = temp;
                    }

                    if (intColStart > intColEnd)
                    {
                        var temp2 = intColStart;
                        intColStart = intColEnd;
                        intColEnd = temp2;
                    }

                    // Every selected cell is sent, but gdBase_AfterEdit acts only on contact
                    // columns and returns for all others.
                    for (int row = intRowStart; row <= intRowEnd; row++)
                    {
                        for (int col = intColStart; col <= intColEnd; col++)
                        {
                            gdBase_AfterEdit(gdBase, new RowColEventArgs(row, col));
                        }
                    }
                };

                // Assigned here, before the constructor attaches BaseGrid_ContextMenuStrip_Opening
                // to it.
                gdBase.ContextMenuStrip = cms;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 指定された列へスクロールします。
        /// </summary>
        /// <param name="strColName">列名</param>
        public void LinkMove(string strColName)
        {
            // Null or empty means jump to the terminal-number column of the group block.
            if (string.IsNullOrEmpty(strColName))
            {
                strColName = "DS_UNLOCK_OPERATION_GROUP1";
            }

            // GridConnectAdd renames the block's columns on each group switch, so the group-1 name
            // is translated to the group on screen: m_DspGrpNo n maps to
            // DS_UNLOCK_OPERATION_GROUP(n+1), e.g. 3 becomes GROUP4. Any other column name passes
            // through unchanged.
            if (strColName.Equals("DS_UNLOCK_OPERATION_GROUP1") && m_DspGrpNo != 0)
            {
                switch (m_DspGrpNo)
                {
                    case 1:
                        strColName = "DS_UNLOCK_OPERATION_GROUP2";
                        break;
                    case 2:
                        strColName = "DS_UNLOCK_OPERATION_GROUP3";
                        break;
                    case 3:
                        strColName = "DS_UNLOCK_OPERATION_GROUP4";
                        break;
                    case 4:
                        strColName = "DS_UNLOCK_OPERATION_GROUP5";
                        break;
                    case 5:
                        strColName = "DS_UNLOCK_OPERATION_GROUP6";
                        break;
                    case 6:
                        strColName = "DS_UNLOCK_OPERATION_GROUP7";
                        break;
                    case 7:
                        strColName = "DS_UNLOCK_OPERATION_GROUP8";
                        break;
                    case 8:
                        strColName = "DS_UNLOCK_OPERATION_GROUP9";
                        break;
                    case 9:
                        strColName = "DS_UNLOCK_OPERATION_GROUP10";
                        break;
                }
            }

            // Scrolls so the named column becomes the leftmost scrollable one; a name with no
            // matching column is not handled inside this method.
            gdBase.LeftCol = gdBase.Cols[strColName].Index;
        }

        /// <summary>
        /// 表示対象の端末を読み直して画面を再表示します。
        /// </summary>
        /// <param name="SqlConn">SQLiteのコネクションオブジェクト</param>
        public void DispChange(SQLiteConnection SqlConn)
        {
            // The hosting form has to be a Parent; the cast throws otherwise.
            Parent parent = (Parent)ParentForm;
            try
            {
                // PrepareChgDsp decides whether the grid may be rebuilt; when it returns false the
                // rows are left as they are.
                if (parent.PrepareChgDsp(SqlConn))
                {
                    int intStartNo = 0;
                    int intEndNo = 0;
                    TerminalBaseDataList terminalInfo = null;
                    TerminalDataList terminalData = new TerminalDataList();

                    // Resetting to ROW_COUNT drops every data row. Rows are then re-added, one for
                    // each terminal in the window.
                    gdBase.Rows.Count = ROW_COUNT;
                    // Data rows begin at index 5 after the reset, the same Rows.Fixed +
                    // Rows.Frozen that the refill below starts from.
                    int intRow = gdBase.Rows.Count;

                    // Terminal list for the current filter selection; the loop treats intStartNo
                    // and intEndNo as a half-open range, e.g. 0 and 50 cover list indexes 0 to 49.
                    var targetNodeList = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);
                    SSCommon.GetTermDispRowsIndex(ref intStartNo, ref intEndNo, targetNodeList.Length);

                    for (int loopIndex = intStartNo; loopIndex < intEndNo; loopIndex++)
                    {
                        var nodeNo = targetNodeList[loopIndex].TERM_NO_CD;
                        // The TerminalBaseList indexer is used directly, so every filtered
                        // terminal number has to be a key there.
                        terminalInfo = MainDataList.TerminalBaseList[nodeNo];

                        SSCommon.SettingDataInit(ref terminalData);
                        SSCommon.IsDBDataMinimumRead(SqlConn, nodeNo, ref terminalData,
                            "DS_UNLOCK_OPERATION_GROUP1");

                        // The row is added before MakeHeaderData writes into index intRow, which
                        // is then the new last row.
                        gdBase.Rows.Add();
                        // The terminal's CONS_NUMBER is passed as an int through TryParseInt32.
                        gdBase.MakeHeaderData(SqlConn, intRow, terminalInfo,
                            SSCommon.TryParseInt32(terminalInfo.TerminalData["CONS_NUMBER"]));
                        intRow++;
                    }

                    // Refills the group columns for the group already on screen. It walks the same
                    // filter window from the first data row, so the values it writes line up with
                    // the rows just added only while TargetRowsGet returns the terminals in the
                    // same order both times.
                    GridDataSetTitle(SqlConn, m_DspGrpNo);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// 表示するグループを切り替えます。
        /// </summary>
        /// <param name="SqlConn">SQLiteのコネクションオブジェクト</param>
        /// <param name="intChgNo">切替先のグループ番号</param>
        /// <returns>切替結果 true=切替済み</returns>
        public bool DispChange(SQLiteConnection SqlConn, int intChgNo)
        {
            // Stays true unless PrepareChgDsp refuses the switch.
            bool bRet = true;
            Parent parent = (Parent)ParentForm;
            try
            {
                // Painting is suspended for the whole switch and resumed in finally.
                gdBase.BeginUpdate();

                if (parent.PrepareChgDsp(SqlConn))
                {
                    // Shows a progress message that the finally block closes with
                    // EndDispChangeMessage; that close also runs on the refused path.
                    parent.CreateDispChangeMessage();

                    // Wipes values and styles from the first data row to the last row and from
                    // column 9 to the column before EDIT_ROW, so colors and values from the old
                    // group cannot stay behind in slots the new group leaves empty.
                    gdBase.GetCellRange(ROW_FIXED, COLS_FIXED, gdBase.Rows.Count - 1, gdBase.Cols.Count - 2)
                        .Clear(ClearFlags.All);

                    // Rewrites the 140 column titles, names and widths for the new group before
                    // its data is filled in.
                    GridUnlockSetTitle(intChgNo);
                    GridDataSetTitle(SqlConn, intChgNo);

                    // Updated only after the grid holds the new group, so an exception during the
                    // fill leaves the field on the old group.
                    m_DspGrpNo = intChgNo;
                }
                else
                {
                    // On refusal the still-shown group number is written back to the parent's
                    // m_SelLinkPanelComboPrevIndex and false is returned.
                    parent.m_SelLinkPanelComboPrevIndex = m_DspGrpNo;
                    bRet = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                parent.EndDispChangeMessage();
                gdBase.EndUpdate();
            }

            return bRet;
        }

        /// <summary>
        /// Picks the seven column key names for group iDspNo + 1 and titles the group block from
        /// Cols.Fixed + Cols.Frozen onward; a value outside 0 to 9 leaves all seven key names
        /// empty.
        /// </summary>
        private void GridUnlockSetTitle(int iDspNo)
        {
            try
            {
                string strTouNoKey = string.Empty;
                string strRoomNoKey = string.Empty;
                string strTermNoKey = string.Empty;
                string strTermNmKey = string.Empty;
                string strTypeKey = string.Empty;
                string strContactKey = string.Empty;
                string strUnlockKey = string.Empty;

                // Contact combo map: UnlockSet keys are parsed to int and held in ascending order,
                // matching the int DataType that GridLockConnectAdd gives contact columns, so
                // cells store the number and show the text. A key that is not an integer throws
                // FormatException, and two keys parsing to the same number throw ArgumentException
                // from SortedList.Add.
                SortedList slUnlockKey = new SortedList();
                string[] strKeys1 = ComboBoxItems.UnlockSet.Keys.ToArray();

                for (int intloop = 0; intloop < strKeys1.Length; intloop++)
                {
                    slUnlockKey.Add(int.Parse(strKeys1[intloop]), ComboBoxItems.UnlockSet[strKeys1[intloop]]);
                }

                // First group column; passed by ref and advanced by one for each titled column,
                // ending 140 columns further on.
                int intCol = gdBase.Cols.Fixed + gdBase.Cols.Frozen;

                switch (iDspNo)
                {
                    case 0:
                        strTouNoKey = "DS_UNLOCK_OPERATION_GROUP1_TOU_NO_CD";
                        strRoomNoKey = "DS_UNLOCK_OPERATION_GROUP1_ROOM_NO_CD";
                        strTermNoKey = "DS_UNLOCK_OPERATION_GROUP1";
                        strTermNmKey = "DS_UNLOCK_OPERATION_GROUP1_NAME";
                        strTypeKey = "DS_UNLOCK_OPERATION_GROUP1_TYPE";
                        strContactKey = "DS_UNLOCK_OPERATION_GROUP1_CONTACT";
                        strUnlockKey = "DS_UNLOCK_OPERATION_GROUP1_UNLOCK_KEY";
                        break;

                    case 1:
                        strTouNoKey = "DS_UNLOCK_OPERATION_GROUP2_TOU_NO_CD";
                        strRoomNoKey = "DS_UNLOCK_OPERATION_GROUP2_ROOM_NO_CD";
                        strTermNoKey = "DS_UNLOCK_OPERATION_GROUP2";
                        strTermNmKey = "DS_UNLOCK_OPERATION_GROUP2_NAME";
                        strTypeKey = "DS_UNLOCK_OPERATION_GROUP2_TYPE";
                        strContactKey = "DS_UNLOCK_OPERATION_GROUP2_CONTACT";
                        strUnlockKey = "DS_UNLOCK_OPERATION_GROUP2_UNLOCK_KEY";
                        break;

                    case 2:
                        strTouNoKey = "DS_UNLOCK_OPERATION_GROUP3_TOU_NO_CD";
                        strRoomNoKey = "DS_UNLOCK_OPERATION_GROUP3_ROOM_NO_CD";
                        strTermNoKey = "DS_UNLOCK_OPERATION_GROUP3";
                        strTermNmKey = "DS_UNLOCK_OPERATION_GROUP3_NAME";
                        strTypeKey = "DS_UNLOCK_OPERATION_GROUP3_TYPE";
                        strContactKey = "DS_UNLOCK_OPERATION_GROUP3_CONTACT";
                        strUnlockKey = "DS_UNLOCK_OPERATION_GROUP3_UNLOCK_KEY";
                        break;

                    case 3:
                        strTouNoKey = "DS_UNLOCK_OPERATION_GROUP4_TOU_NO_CD";
                        strRoomNoKey = "DS_UNLOCK_OPERATION_GROUP4_ROOM_NO_CD";
                        strTermNoKey = "DS_UNLOCK_OPERATION_GROUP4";
                        strTermNmKey = "DS_UNLOCK_OPERATION_GROUP4_NAME";
                        strTypeKey = "DS_UNLOCK_OPERATION_GROUP4_TYPE";
                        strContactKey = "DS_UNLOCK_OPERATION_GROUP4_CONTACT";
                        strUnlockKey = "DS_UNLOCK_OPERATION_GROUP4_UNLOCK_KEY";
                        break;

                    case 4:
                        strTouNoKey = "DS_UNLOCK_OPERATION_GROUP5_TOU_NO_CD";
                        strRoomNoKey = "DS_UNLOCK_OPERATION_GROUP5_ROOM_NO_CD";
                        strTermNoKey = "DS_UNLOCK_OPERATION_GROUP5";
                        strTermNmKey = "DS_UNLOCK_OPERATION_GROUP5_NAME";
                        strTypeKey = "DS_UNLOCK_OPERATION_GROUP5_TYPE";
                        strContactKey = "DS_UNLOCK_OPERATION_GROUP5_CONTACT";
                        strUnlockKey = "DS_UNLOCK_OPERATION_GROUP5_UNLOCK_KEY";
                        break;

                    case 5:
                        strTouNoKey = "DS_UNLOCK_OPERATION_GROUP6_TOU_NO_CD";
                        strRoomNoKey = "DS_UNLOCK_OPERATION_GROUP6_ROOM_NO_CD";
                        strTermNoKey = "DS_UNLOCK_OPERATION_GROUP6";
                        strTermNmKey = "DS_UNLOCK_OPERATION_GROUP6_NAME";
                        strTypeKey = "DS_UNLOCK_OPERATION_GROUP6_TYPE";
                        strContactKey = "DS_UNLOCK_OPERATION_GROUP6_CONTACT";
                        strUnlockKey = "DS_UNLOCK_OPERATION_GROUP6_UNLOCK_KEY";
                        break;

                    case 6:
                        strTouNoKey = "DS_UNLOCK_OPERATION_GROUP7_TOU_NO_CD";
                        strRoomNoKey = "DS_UNLOCK_OPERATION_GROUP7_ROOM_NO_CD";
                        strTermNoKey = "DS_UNLOCK_OPERATION_GROUP7";
                        strTermNmKey = "DS_UNLOCK_OPERATION_GROUP7_NAME";
                        strTypeKey = "DS_UNLOCK_OPERATION_GROUP7_TYPE";
                        strContactKey = "DS_UNLOCK_OPERATION_GROUP7_CONTACT";
                        strUnlockKey = "DS_UNLOCK_OPERATION_GROUP7_UNLOCK_KEY";
                        break;

                    case 7:
                        strTouNoKey = "DS_UNLOCK_OPERATION_GROUP8_TOU_NO_CD";
                        strRoomNoKey = "DS_UNLOCK_OPERATION_GROUP8_ROOM_NO_CD";
                        strTermNoKey = "DS_UNLOCK_OPERATION_GROUP8";
                        strTermNmKey = "DS_UNLOCK_OPERATION_GROUP8_NAME";
                        strTypeKey = "DS_UNLOCK_OPERATION_GROUP8_TYPE";
                        strContactKey = "DS_UNLOCK_OPERATION_GROUP8_CONTACT";
                        strUnlockKey = "DS_UNLOCK_OPERATION_GROUP8_UNLOCK_KEY";
                        break;

                    case 8:
                        strTouNoKey = "DS_UNLOCK_OPERATION_GROUP9_TOU_NO_CD";
                        strRoomNoKey = "DS_UNLOCK_OPERATION_GROUP9_ROOM_NO_CD";
                        strTermNoKey = "DS_UNLOCK_OPERATION_GROUP9";
                        strTermNmKey = "DS_UNLOCK_OPERATION_GROUP9_NAME";
                        strTypeKey = "DS_UNLOCK_OPERATION_GROUP9_TYPE";
                        strContactKey = "DS_UNLOCK_OPERATION_GROUP9_CONTACT";
                        strUnlockKey = "DS_UNLOCK_OPERATION_GROUP9_UNLOCK_KEY";
                        break;

                    case 9:
                        strTouNoKey = "DS_UNLOCK_OPERATION_GROUP10_TOU_NO_CD";
                        strRoomNoKey = "DS_UNLOCK_OPERATION_GROUP10_ROOM_NO_CD";
                        strTermNoKey = "DS_UNLOCK_OPERATION_GROUP10";
                        strTermNmKey = "DS_UNLOCK_OPERATION_GROUP10_NAME";
                        strTypeKey = "DS_UNLOCK_OPERATION_GROUP10_TYPE";
                        strContactKey = "DS_UNLOCK_OPERATION_GROUP10_CONTACT";
                        strUnlockKey = "DS_UNLOCK_OPERATION_GROUP10_UNLOCK_KEY";
                        break;
                }

                // The same call serves every group; only the seven key names differ.
                GridGroupUnlockSetTitle(strTouNoKey, strRoomNoKey, strTermNoKey, strTermNmKey,
                    strTypeKey, strContactKey, strUnlockKey, slUnlockKey, ref intCol);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// グループ操作リスト設定画面のグリッドを作成します。
        /// </summary>
        /// <param name="touNoKey">棟番のキー名。</param>
        /// <param name="roomNoKey">居室番のキー名。</param>
        /// <param name="termNoKey">グループ操作リスト設定１のキー名。</param>
        /// <param name="termNmKey">表札のキー名。</param>
        /// <param name="typeKey">種別のキー名。</param>
        /// <param name="contactKey">連動内容のキー名。</param>
        /// <param name="unlockKey">錠解除鍵のキー名。</param>
        /// <param name="sortedList_unlock">連動内容のリスト。</param>
        /// <param name="iCol">グリッド列数のカウンタ。</param>
        private void GridGroupUnlockSetTitle(string touNoKey, string roomNoKey, string termNoKey,
            string termNmKey, string typeKey, string contactKey, string unlockKey, SortedList sortedList_unlock, ref int iCol)
        {
            try
            {
                // Slot numbers are zero-filled to the digit width the helper returns for a maximum
                // of 20, so all 20 slot captions share one width.
                int intDigit = SSCommon.GetMaximumNumberOfDisplayDigits(20);
                // Seven columns per slot in EItemIndex order, building at 0 through unlock key at
                // 6. GridGroupUnlockAdd, IsInputErr, IsSaveUnlock and gdBase_AfterEdit all reach
                // cells by these offsets, so the call order here has to match them; slot 3 with a
                // start column of 9, for example, covers columns 23 to 29.
                for (int intLoop = 1; intLoop <= 20; intLoop++)
                {
                    GridConnectAdd(touNoKey, SSCommon.ZeroFillFormat(intLoop, intDigit), ref iCol);
                    GridConnectAdd(roomNoKey, SSCommon.ZeroFillFormat(intLoop, intDigit), ref iCol);
                    GridConnectAdd(termNoKey, SSCommon.ZeroFillFormat(intLoop, intDigit), ref iCol);
                    GridConnectAdd(termNmKey, SSCommon.ZeroFillFormat(intLoop, intDigit), ref iCol);
                    GridConnectAdd(typeKey, SSCommon.ZeroFillFormat(intLoop, intDigit), ref iCol);
                    // Only the contact column gets the int data map.
                    GridLockConnectAdd(contactKey, SSCommon.ZeroFillFormat(intLoop, intDigit), sortedList_unlock, ref iCol);
                    GridConnectAdd(unlockKey, SSCommon.ZeroFillFormat(intLoop, intDigit), ref iCol);
                }
            }
            catch (Exception ex)
            {
                // Reports without rethrowing, so the caller goes on with whatever columns were
                // titled before the failure.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グループ操作リスト設定画面のグリッドにグループ列のデータを表示します。
        /// </summary>
        /// <param name="data">データリスト。</param>
        /// <param name="termList">端末情報リスト。</param>
        /// <param name="intRow">行位置。</param>
        /// <param name="intCol">列位置。</param>
        private void GridGroupUnlockAdd(Dictionary<string, string> data, List<M_TERM> termList, int intRow, int intCol)
        {
            try
            {
                List<string> slList = null;
                // strKeys fixes the dictionary's key order; slot k shows the k-th key, and
                // IsInputErr pairs slot k with the k-th key of a freshly read dictionary the same
                // way.
                string[] strKeys = data.Keys.ToArray();

                int intColNum = 0;
                TerminalBaseDataList terminalBase = null;
                string type = string.Empty;

                // Always 20 slots per row; dictionary entries past the 20th are not shown.
                for (int intloop = 0; intloop < 20; intloop++)
                {
                    // No entry for this slot: all seven cells are grayed and left without data,
                    // e.g. a dictionary of 3 entries grays slots 4 to 20. intColNum is advanced on
                    // this path too, so it always equals intloop.
                    if (data.Count <= intloop)
                    {
                        gdBase.GetCellRange(intRow, intCol + intColNum * 7).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow, intCol + intColNum * 7 + 1).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow, intCol + intColNum * 7 + 2).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow, intCol + intColNum * 7 + 3).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow, intCol + intColNum * 7 + 4).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow, intCol + intColNum * 7 + 5).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow, intCol + intColNum * 7 + 6).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        intColNum++;
                        continue;
                    }

                    // An entry whose key is not a known terminal keeps its slot position but stays
                    // gray and empty; IsSaveUnlock then skips the slot for its empty terminal
                    // number, and IsInputErr skips the entry by the same test.
                    if (MainDataList.TerminalBaseList.ContainsKey(strKeys[intloop]))
                    {
                        terminalBase = MainDataList.TerminalBaseList[strKeys[intloop]];

                        // Building and room numbers come from the M_TERM row with this terminal
                        // number, joined through its ROOM_ID.
                        var termdata = termList.FirstOrDefault(x => x.TERM_NO_CD == strKeys[intloop]);
                        var touroomData = new TouRoomJoinInfo<M_TERM>(termdata, termdata.ROOM_ID);

                        // The five info cells get the title color, which marks them read-only for
                        // the delete key and keeps them out of the color reset after a save.
                        gdBase.SetData(intRow, intCol + intColNum * 7,
                            touroomData.TOU_NO_CD);
                        gdBase.GetCellRange(
                            intRow, intCol + intColNum * 7).StyleNew.BackColor = SSConst.m_TitleGridColor;

                        gdBase.SetData(intRow, intCol + (intColNum * 7 + (int)EItemIndex.ROOM_NO_INDEX),
                            touroomData.ROOM_NO_CD);
                        gdBase.GetCellRange(
                            intRow, intCol + (intColNum * 7 + (int)EItemIndex.ROOM_NO_INDEX)).StyleNew.BackColor = SSConst.m_TitleGridColor;

                        gdBase.SetData(intRow, intCol + (intColNum * 7 + (int)EItemIndex.TERM_NO_INDEX),
                                        strKeys[intloop]);
                        gdBase.GetCellRange(intRow, intCol + (intColNum * 7 + (int)EItemIndex.TERM_NO_INDEX)).StyleNew.BackColor = SSConst.m_TitleGridColor;

                        gdBase.SetData(intRow, intCol + (intColNum * 7 + (int)EItemIndex.TERM_NM_INDEX),
                                        SSCommon.TBDataListRead(terminalBase, "BI_DEVICE_NAME"));
                        gdBase.GetCellRange(intRow, intCol + (intColNum * 7 + (int)EItemIndex.TERM_NM_INDEX)).StyleNew.BackColor = SSConst.m_TitleGridColor;

                        // BI_DEVICE_TYPE is the key into DeviceTypes, giving the displayed type
                        // name here and the door-release test below.
                        type = SSCommon.TBDataListRead(terminalBase, "BI_DEVICE_TYPE");
                        gdBase.SetData(intRow,
                            intCol + (intColNum * 7 + (int)EItemIndex.TYPE_INDEX),
                            MainDataList.DeviceTypes[type].TypeName);
                        gdBase.GetCellRange(intRow,
                            intCol + (intColNum * 7 + (int)EItemIndex.TYPE_INDEX)).StyleNew.BackColor = SSConst.m_TitleGridColor;

                        // The stored value splits into contact at part 0 and unlock key at part 1,
                        // the parts that IsSaveUnlock joins with &&&. With fewer than two parts
                        // the contact and key cells are left as they are.
                        slList = SSCommon.SubStringData(data[strKeys[intloop]]);
                        if (slList.Count > 1)
                        {
                            gdBase.SetData(intRow,
                                intCol + intColNum * 7 + (int)EItemIndex.CONTACT_INDEX,
                                SSCommon.GetArrayItem(slList, 0, false));
                            gdBase.SetData(intRow,
                                intCol + intColNum * 7 + (int)EItemIndex.UNLOCK_INDEX,
                                SSCommon.GetArrayItem(slList, 1, false));

                            gdBase.GetCellRange(intRow, intCol + intColNum * 7 + (int)EItemIndex.CONTACT_INDEX).StyleNew.BackColor = SSConst.m_ColorEditable;
                            gdBase.GetCellRange(intRow, intCol + intColNum * 7 + (int)EItemIndex.CONTACT_INDEX).StyleNew.BackColor = SSConst.m_ColorEditable;
                            // The unlock key stays editable only for contact 2 on a device type
                            // that can release the door; otherwise the cell is grayed and emptied,
                            // so a stored contact 1 with a key shows contact 1 beside a blank gray
                            // key.
                            if ("2".Equals(SSCommon.GetArrayItem(slList, 0, false)) &&
                                Device.CanDoorRelease(MainDataList.DeviceTypes[type].KeyName))
                            {
                                gdBase.GetCellRange(intRow, intCol + intColNum * 7 + (int)EItemIndex.UNLOCK_INDEX).StyleNew.BackColor = SSConst.m_ColorEditable;
                            }
                            else
                            {
                                gdBase.GetCellRange(intRow, intCol + intColNum * 7 + (int) EItemIndex.UNLOCK_INDEX).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                gdBase.SetData(intRow, intCol + intColNum * 7 + (int)EItemIndex.UNLOCK_INDEX, string.Empty);
                            }
                        }
                    }
                    else
                    {

                        // Terminal not known: the slot is grayed like an empty one.
                        gdBase.GetCellRange(intRow, intCol + intColNum * 7).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow, intCol + intColNum * 7 + 1).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow, intCol + intColNum * 7 + 2).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow, intCol + intColNum * 7 + 3).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow, intCol + intColNum * 7 + 4).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow, intCol + intColNum * 7 + 5).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow, intCol + intColNum * 7 + 6).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    intColNum++;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Appends one data row per terminal in the display window, writes its row header, its
        /// group-1 slots and its DS_UNLOCK_LEAVE value, and warns when no appended row is visible.
        /// Within this class only InitializeGrid calls it; DispChange refills existing rows with
        /// the other overload instead.
        /// </summary>
        private void GridDataSetTitle(SQLiteConnection SqlConn)
        {
            try
            {
                int intCol = 0;
                int intCnt = 1;
                // Rows.Count is 5 when InitializeGrid calls this, so the first appended row gets
                // index 5.
                int intRow = gdBase.Rows.Count;
                int intStartRow = gdBase.Rows.Fixed + gdBase.Rows.Frozen;

                int intStartNo = 0;
                int intEndNo = 0;
                TerminalDataList terminalData = new TerminalDataList();
                TerminalBaseDataList terminalInfo = null;
                // All M_TERM rows are loaded once and searched per slot in GridGroupUnlockAdd for
                // building and room numbers.
                List<M_TERM> termList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(SqlConn);

                var targetNodeList = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);
                SSCommon.GetTermDispRowsIndex(ref intStartNo, ref intEndNo, targetNodeList.Length);

                bool targetNodeTerm = false;
                for (int loopIndex = intStartNo; loopIndex < intEndNo; loopIndex++)
                {
                    var nodeNo = targetNodeList[loopIndex].TERM_NO_CD;
                    terminalInfo = MainDataList.TerminalBaseList[nodeNo];

                    SSCommon.SettingDataInit(ref terminalData);
                    // Reads the terminal's stored settings under the group-1 key; across this
                    // class, UnlockOperationGroup1 to 10 and DS_UNLOCK_LEAVE are all taken from
                    // reads made with this same key.
                    SSCommon.IsDBDataMinimumRead(SqlConn, nodeNo, ref terminalData,
                        "DS_UNLOCK_OPERATION_GROUP1");

                    // データ行を1行追加
                    gdBase.Rows.Add();

                    gdBase.MakeHeaderData(SqlConn, intRow, terminalInfo,
                        SSCommon.TryParseInt32(terminalInfo.TerminalData["CONS_NUMBER"]));

                    // The same group start column for every row, because GridGroupUnlockAdd takes
                    // it by value and adds its own slot offsets.
                    intCol = gdBase.Cols.Fixed + gdBase.Cols.Frozen;
                    
                    #region 操作リスト
                    GridGroupUnlockAdd(terminalData.UnlockOperationGroup1, termList, intRow, intCol);

                    #endregion

                    // DS_UNLOCK_LEAVE is written only when stored; otherwise the cell stays empty.
                    if (terminalData.TerminalData.ContainsKey("DS_UNLOCK_LEAVE"))
                    {
                        gdBase.SetData(intRow, "DS_UNLOCK_LEAVE", SSCommon.TDataListRead(terminalData, "DS_UNLOCK_LEAVE"));
                    }

                    // Data rows are 27 high, against the designer's default of 18.
                    gdBase.Rows[intRow].Height = 27;

                    intCnt++;

                    // Only visible rows count; the warning below fires when none of the appended
                    // rows is visible, which also covers an empty window.
                    if (gdBase.Rows[intRow].Visible)
                    {
                        targetNodeTerm = true;
                    }

                    intRow++;
                }

                if (targetNodeTerm != true)
                {
                    // No warning is shown while g_Opening is set.
                    if (SSCommon.g_Opening != true)
                    {
                        SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        /// <summary>
        /// グループ操作リスト設定画面のグリッドにグループ操作リスト列のデータを表示します。
        /// </summary>
        /// <param name="SqlConn">SQLiteのコネクションオブジェクト</param>
        /// <param name="iDspNo">グループ番号 0='グループ操作リスト'</param>
        private void GridDataSetTitle(SQLiteConnection SqlConn, int iDspNo)
        {
            try
            {
                int intCol = 0;
                // Writes into rows that already exist, from the first data row down, in the
                // filter-window order that created them; no rows are added here.
                intCol = gdBase.Cols.Fixed + gdBase.Cols.Frozen;

                int intRow = gdBase.Rows.Fixed + gdBase.Rows.Frozen;
                int intStartNo = 0;
                int intEndNo = 0;
                TerminalDataList terminalData = null;
                List<M_TERM> termList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(SqlConn);
                var targetNodeList = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);
                SSCommon.GetTermDispRowsIndex(ref intStartNo, ref intEndNo, targetNodeList.Length);

                for (int loopIndex = intStartNo; loopIndex < intEndNo; loopIndex++)
                {
                    var nodeNo = targetNodeList[loopIndex].TERM_NO_CD;

                    // terminalData starts as null, so SettingDataInit has to supply the object
                    // that the read and the switch below use.
                    SSCommon.SettingDataInit(ref terminalData);
                    SSCommon.IsDBDataMinimumRead(SqlConn, nodeNo, ref terminalData,
                        "DS_UNLOCK_OPERATION_GROUP1");

                    // Selects the dictionary for group iDspNo + 1; any other value writes no slots
                    // but still writes DS_UNLOCK_LEAVE.
                    switch (iDspNo)
                    {
                        case 0:
                            GridGroupUnlockAdd(terminalData.UnlockOperationGroup1, termList, intRow, intCol);
                            break;
                        case 1:
                            GridGroupUnlockAdd(terminalData.UnlockOperationGroup2, termList, intRow, intCol);
                            break;
                        case 2:
                            GridGroupUnlockAdd(terminalData.UnlockOperationGroup3, termList, intRow, intCol);
                            break;
                        case 3:
                            GridGroupUnlockAdd(terminalData.UnlockOperationGroup4, termList, intRow, intCol);
                            break;
                        case 4:
                            GridGroupUnlockAdd(terminalData.UnlockOperationGroup5, termList, intRow, intCol);
                            break;
                        case 5:
                            GridGroupUnlockAdd(terminalData.UnlockOperationGroup6, termList, intRow, intCol);
                            break;
                        case 6:
                            GridGroupUnlockAdd(terminalData.UnlockOperationGroup7, termList, intRow, intCol);
                            break;
                        case 7:
                            GridGroupUnlockAdd(terminalData.UnlockOperationGroup8, termList, intRow, intCol);
                            break;
                        case 8:
                            GridGroupUnlockAdd(terminalData.UnlockOperationGroup9, termList, intRow, intCol);
                            break;
                        case 9:
                            GridGroupUnlockAdd(terminalData.UnlockOperationGroup10, termList, intRow, intCol);
                            break;
                    }

                    if (terminalData.TerminalData.ContainsKey("DS_UNLOCK_LEAVE"))
                    {
                        gdBase.SetData(intRow, "DS_UNLOCK_LEAVE", SSCommon.TDataListRead(terminalData, "DS_UNLOCK_LEAVE"));
                    }

                    intRow++;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 項目名、キー名をグリッドにセットします。
        /// </summary>
        /// <param name="key">項目情報へアクセスするためのキー名</param>
        /// <param name="strColNo">グループ No.</param>
        /// <param name="iCol">グリッド列数のカウンタ</param>
        private void GridConnectAdd(string key, string strColNo, ref int iCol)
        {
            try
            {
                // 指定項目の、Code1〜Code5を保持したItemを用意
                ListHeaderData tmpHeader = MainDataList.HeaderCaptions[key];

                // Header rows 0 to 2 and 4 take the key's caption codes, while row 3 takes the
                // slot number; row 3 is therefore the row whose text changes from one slot to the
                // next, which splits the merged captions into one span per slot.
                gdBase[0, iCol] = tmpHeader.Code1;
                gdBase[1, iCol] = tmpHeader.Code2;
                gdBase[2, iCol] = tmpHeader.Code3;
                gdBase[3, iCol] = strColNo;
                gdBase[4, iCol] = tmpHeader.Code5;

                // Twenty columns share each key name, one per slot; the name lookups in IsInputErr
                // and LinkMove and the contact-column switches in gdBase_AfterEdit and
                // gdBase_KeyDown all depend on these names.
                gdBase.Cols[iCol].Name = key;


                // フレックスグリッド内部情報に、結合属性を設定
                gdBase.Cols[iCol].AllowMerging = true;

                // セルサイズを決定
                gdBase.Cols[iCol].Width = MainDataList.HeaderStyles[key].Width;

                // Advances the shared column counter so the caller's next call fills the next
                // column.
                iCol++;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 項目名、キー名を錠接続先情報をグリッドにセットします。
        /// </summary>
        /// <param name="key">項目情報へアクセスするためのキー名。</param>
        /// <param name="strColNo">グループ No.</param>
        /// <param name="sortedList">コンボ用キ一リスト。</param>
        /// <param name="iCol">グリッド列数のカウンタ。</param>
        private void GridLockConnectAdd(string key, string strColNo, SortedList sortedList, ref int iCol)
        {
            try
            {
                // 指定項目の、Code1〜Code5を保持したItemを用意
                ListHeaderData tmpHeader = MainDataList.HeaderCaptions[key];

                // Same header layout as GridConnectAdd; in addition the column stores int values
                // and shows them through the sorted contact map.
                gdBase[0, iCol] = tmpHeader.Code1;
                gdBase[1, iCol] = tmpHeader.Code2;
                gdBase[2, iCol] = tmpHeader.Code3;
                gdBase[3, iCol] = strColNo;
                gdBase[4, iCol] = tmpHeader.Code5;

                gdBase.Cols[iCol].Name = key;

                // フレックスグリッド内部情報に、結合属性を設定
                gdBase.Cols[iCol].AllowMerging = true;

                // 値をint型で保存
                gdBase.Cols[iCol].DataType = typeof(int);

                // 連動内容のコンボ用キ一リストを作成
                gdBase.Cols[iCol].DataMap = sortedList;

                // セルサイズを決定
                gdBase.Cols[iCol].Width = MainDataList.HeaderStyles[key].Width;

                iCol++;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region 設定ファイルへ保存

        /// <summary>
        /// 全てのグリッドの値をチェックします。
        /// </summary>
        /// <param name="SqlConn">SQLiteのコネクションオブジェクト</param>
        /// <param name="strMsg">メッセージ</param>
        /// <returns>チェック結果 true=OK</returns>
        public bool IsSaveUnlock(SQLiteConnection SqlConn, ref string strMsg)
        {
            // Returns false with strMsg set by IsInputErr when any visible row fails the check;
            // otherwise writes every visible row and returns true.
            bool bRet = false;
            string strTerminalNo = string.Empty;

            int intStartRow = gdBase.Rows.Fixed + gdBase.Rows.Frozen;
            int intStartCol = gdBase.Cols.Fixed + gdBase.Cols.Frozen;

            // 入力値チェック
            if (!IsInputErr(SqlConn, intStartRow, ref strMsg))
            {
                return bRet;
            }

            TerminalDataList termData = new TerminalDataList();
            string groupKey = string.Empty;
            string strContact = string.Empty;
            string strUnlockKey = string.Empty;
            string strLeave = string.Empty;

            // Only the DS table is written; when full config file output is off, keyList further
            // limits the write to the group key list.
            List<string> tableList = new List<string>();

            tableList.Add("DS");

            // The shared key list is copied into a new list, so nothing done to keyList reaches
            // SQLConst's list.
            List<string> keyList = new List<string>(SQLConst.ListKey_UNLOCK_OPERATION_GROUP1);

            string strCounterNo;
            string strProgress;

            for (int intloop = intStartRow; intloop < gdBase.Rows.Count; intloop++)
            {
                // Hidden rows are neither checked nor saved.
                if (gdBase.Rows[intloop].Visible)
                {
                    // Progress text current/total, both padded to four digits; the total counts
                    // all data rows, hidden ones too, so the third of 7 rows shows 0003/0007.
                    strCounterNo = SSCommon.ZeroFillFormat(
                        intloop - intStartRow + 1, 4) + "/"
                                   + SSCommon.ZeroFillFormat(
                                       gdBase.Rows.Count - intStartRow, 4);
                    strProgress = MessageCommon.MsgComDataWrite.Replace("[ReplaceString]", strCounterNo);
                    // FormChg is run through Invoke, on the thread that owns this form.
                    this.Invoke(new SSCommon.CountDialogDelegate(SSCommon.FormChg),
                        new object[] { strProgress });

                    // The terminal number comes from the BI_NODE_NO column of the row header.
                    strTerminalNo = SSCommon.TryParseString(gdBase[intloop, "BI_NODE_NO"]);

                    SSCommon.SettingDataInit(ref termData);

                    // With config file output on, all of the terminal's settings are read because
                    // the whole file is written back below; otherwise only the group-1 key set is
                    // read and written.
                    if (MainDataList.SupportData.bConfigFileOutput)
                    {
                        SSCommon.IsDBDataAllRead(SqlConn, strTerminalNo, ref termData);
                    }
                    else
                    {
                        SSCommon.IsDBDataMinimumRead(SqlConn, strTerminalNo, ref termData,
                            "DS_UNLOCK_OPERATION_GROUP1");
                    }

                    #region 操作リストグループ

                    // Walks slot start columns 9, 16, 23 and so on while below Cols.Count - 2,
                    // reading terminal number, contact and key at their EItemIndex offsets from
                    // each start.
                    for (int groupCol = COLS_FIXED;
                        groupCol < gdBase.Cols.Count - 2;
                        groupCol = groupCol + 7)
                    {
                        // Slots are read only from visible columns.
                        if (gdBase.Cols[groupCol].Visible)
                        {
                            // 端末番号を取得する
                            groupKey = SSCommon.TryParseString(
                                gdBase[intloop, groupCol + (int)EItemIndex.TERM_NO_INDEX]);
                            // A slot without a terminal number is grayed and holds nothing to
                            // save, so it is skipped and later slots are still read.
                            if (string.IsNullOrEmpty(groupKey))
                            {
                                continue;
                            }
                            // 連動内容を取得する
                            strContact = SSCommon.TryParseString(
                                gdBase[intloop, groupCol + (int)EItemIndex.CONTACT_INDEX]);

                            // 錠解除鍵を取得する
                            if (strContact == "1")
                            {
                                // Contact 1 saves no key, whatever value is still left in its gray
                                // key cell.
                                strUnlockKey = string.Empty;
                            }
                            else
                            {
                                strUnlockKey = SSCommon.TryParseString(
                                    gdBase[intloop, groupCol + (int)EItemIndex.UNLOCK_INDEX]);
                            }

                            // Stored form is contact&&&key, e.g. contact 2 with key K becomes
                            // 2&&&K and contact 1 becomes 1&&&; GridGroupUnlockAdd and
                            // gdBase_AfterEdit split it back into its parts.
                            string[] arrSetting = { strContact, strUnlockKey };
                            string strSetting = string.Join("&&&", arrSetting);

                            // Remove then Add replaces the entry for the slot's terminal, and
                            // Remove on a missing key does nothing, so new terminals are added
                            // too. Entries not shown in the grid keep the values just read from
                            // the database. m_DspGrpNo selects the dictionary, so the save always
                            // goes into the group on screen.
                            switch (m_DspGrpNo)
                            {
                                // グループ操作リスト設定
                                case 0:
                                    termData.UnlockOperationGroup1.Remove(groupKey);
                                    termData.UnlockOperationGroup1.Add(groupKey, strSetting);
                                    break;

                                case 1:
                                    termData.UnlockOperationGroup2.Remove(groupKey);
                                    termData.UnlockOperationGroup2.Add(groupKey, strSetting);
                                    break;

                                case 2:
                                    termData.UnlockOperationGroup3.Remove(groupKey);
                                    termData.UnlockOperationGroup3.Add(groupKey, strSetting);
                                    break;

                                case 3:
                                    termData.UnlockOperationGroup4.Remove(groupKey);
                                    termData.UnlockOperationGroup4.Add(groupKey, strSetting);
                                    break;

                                case 4:
                                    termData.UnlockOperationGroup5.Remove(groupKey);
                                    termData.UnlockOperationGroup5.Add(groupKey, strSetting);
                                    break;

                                case 5:
                                    termData.UnlockOperationGroup6.Remove(groupKey);
                                    termData.UnlockOperationGroup6.Add(groupKey, strSetting);
                                    break;

                                case 6:
                                    termData.UnlockOperationGroup7.Remove(groupKey);
                                    termData.UnlockOperationGroup7.Add(groupKey, strSetting);
                                    break;

                                case 7:
                                    termData.UnlockOperationGroup8.Remove(groupKey);
                                    termData.UnlockOperationGroup8.Add(groupKey, strSetting);
                                    break;

                                case 8:
                                    termData.UnlockOperationGroup9.Remove(groupKey);
                                    termData.UnlockOperationGroup9.Add(groupKey, strSetting);
                                    break;

                                case 9:
                                    termData.UnlockOperationGroup10.Remove(groupKey);
                                    termData.UnlockOperationGroup10.Add(groupKey, strSetting);
                                    break;
                            }
                        }
                    }
                    #endregion

                    // 解錠施錠状態
                    strLeave = SSCommon.TryParseString(gdBase[intloop, "DS_UNLOCK_LEAVE"]);
                    // DS_UNLOCK_LEAVE is written for every saved row, empty when its cell is
                    // blank.
                    SSCommon.TDataListWrite(ref termData, "DS_UNLOCK_LEAVE", strLeave);

                    intStartRow = gdBase.Rows.Fixed + gdBase.Rows.Frozen;
                    intStartCol = gdBase.Cols.Fixed + gdBase.Cols.Frozen;

                    // Both branches write the DS table for this terminal; the second passes
                    // keyList to restrict which keys are written.
                    if (MainDataList.SupportData.bConfigFileOutput)
                    {
                        SSCommon.ReadWriteSettingFile(SqlConn, strTerminalNo, termData, null,
                            tableList, MainDataList.SupportData.bConfigFileOutput);
                    }
                    else
                    {
                        SSCommon.ReadWriteSettingFile(SqlConn, strTerminalNo, termData, null,
                            tableList, keyList, MainDataList.SupportData.bConfigFileOutput);
                    }
                }
            }

            #region 編集済みセルの背景色を戻す

            // After all rows are written, each data cell that is neither gray nor title-colored
            // returns to the editable color, which clears the changed marks set by
            // gdBase_AfterEdit.
            for (int loopRow = gdBase.Rows.Fixed; loopRow < gdBase.Rows.Count; loopRow++)
            {
                for (int loopCol = gdBase.Cols.Frozen; loopCol < gdBase.Cols.Count; loopCol++)
                {
                    CellRange cr = gdBase.GetCellRange(loopRow, loopCol);
                    CellStyle cs = cr.StyleDisplay;
                    if (cs.BackColor.Equals(SSConst.m_ColorUnEditable))
                    {
                        continue;
                    }

                    if (cs.BackColor.Equals(SSConst.m_TitleGridColor))
                    {
                        continue;
                    }

                    cr.StyleNew.BackColor = SSConst.m_ColorEditable;
                }
            }

            #endregion

            bRet = true;

            return bRet;
        }
        #endregion

        #region エラーチェック

        /// <summary>
        /// 入力されたデータが正しいかチェックを行います。
        /// グループ操作リスト設定画面の入力値を正しくチェックを行います
        /// 全てのグリッドの値をチェックします。
        /// </summary>
        /// <param name="SqlConn">SQLiteのコネクションオブジェクト。</param>
        /// <param name="intStartRow">開始行を指定。</param>
        /// <param name="strMsg">メッセージ。</param>
        /// <returns>チェック結果 true=OK</returns>
        public bool IsInputErr(SQLiteConnection SqlConn, int intStartRow, ref string strMsg)
        {
            // Becomes true only when no checked unlock key fails.
            bool bRet = false;

            // The passed start row is replaced by the first data row, so the argument has no
            // effect.
            intStartRow = gdBase.Rows.Fixed + gdBase.Rows.Frozen;
            ErrChkCommon Err = new ErrChkCommon();

            // 文字列保持用
            Dictionary<string, string> TmpDic = null;
            string strContact = string.Empty;
            string strUnlockKey = string.Empty;
            string strTerminalNumber = string.Empty;
            string strTerminalNo = string.Empty;
            string[] strKeys = null;
            bool bChr = false;
            int limit = 0;
            int intMin = 1;
            int intDataLenCnt = 0;
            TerminalDataList terminalData = new TerminalDataList();

            // ループ対象はユーザが表示している行のみ
            for (int intloop = intStartRow; intloop < gdBase.Rows.Count; intloop++)
            {
                if (gdBase.Rows[intloop].Visible)
                {
                    // Each visible row's stored dictionary is reread so that slot positions map to
                    // the same keys GridGroupUnlockAdd used to draw them.
                    strTerminalNumber = SSCommon.TryParseString(gdBase[intloop, "BI_NODE_NO"]);
                    SSCommon.SettingDataInit(ref terminalData);
                    SSCommon.IsDBDataMinimumRead(SqlConn, strTerminalNumber, ref terminalData,
                        "DS_UNLOCK_OPERATION_GROUP1");

                    // Dictionary for the group on screen; a value outside 0 to 9 throws
                    // NotImplementedException, which this method does not catch.
                    switch (m_DspGrpNo)
                    {
                        case 0:
                            TmpDic = terminalData.UnlockOperationGroup1;
                            break;
                        case 1:
                            TmpDic = terminalData.UnlockOperationGroup2;
                            break;
                        case 2:
                            TmpDic = terminalData.UnlockOperationGroup3;
                            break;
                        case 3:
                            TmpDic = terminalData.UnlockOperationGroup4;
                            break;
                        case 4:
                            TmpDic = terminalData.UnlockOperationGroup5;
                            break;
                        case 5:
                            TmpDic = terminalData.UnlockOperationGroup6;
                            break;
                        case 6:
                            TmpDic = terminalData.UnlockOperationGroup7;
                            break;
                        case 7:
                            TmpDic = terminalData.UnlockOperationGroup8;
                            break;
                        case 8:
                            TmpDic = terminalData.UnlockOperationGroup9;
                            break;
                        case 9:
                            TmpDic = terminalData.UnlockOperationGroup10;
                            break;
                        default:
                            throw new NotImplementedException("Unknown GroupNo：" + m_DspGrpNo);
                    }
                    strKeys = TmpDic.Keys.ToArray();

                    // Start of the group block, found by the building column name for the current
                    // group, e.g. m_DspGrpNo 2 looks up DS_UNLOCK_OPERATION_GROUP3_TOU_NO_CD.
                    int intColNo = gdBase.Cols[
                        "DS_UNLOCK_OPERATION_GROUP" + SSCommon.TryParseString(m_DspGrpNo + 1) + "_TOU_NO_CD"].Index;

                    // Entry childIdx sits in slot childIdx, so its cells are at start + childIdx*7
                    // + offset; entry 2 from start 9 has its contact at column 28 and its key at
                    // column 29.
                    for (int childIdx = 0; childIdx < TmpDic.Count; childIdx++)
                    {
                        strTerminalNo = strKeys[childIdx];

                        // Entries for unknown terminals were drawn as gray empty slots and are not
                        // checked.
                        if (!MainDataList.TerminalBaseList.ContainsKey(strTerminalNo))
                        {
                            continue;
                        }

                        strContact = SSCommon.TryParseString(
                            gdBase[intloop, intColNo + (childIdx * 7) + (int)EItemIndex.CONTACT_INDEX]);

                        // Only contact 2 carries an unlock key, so every other contact skips the
                        // check.
                        if (strContact != "2")
                        {
                            continue;
                        }

                        // 錠解除鍵
                        strUnlockKey = SSCommon.TryParseString(
                            gdBase[intloop, intColNo + (childIdx * 7) + (int)EItemIndex.UNLOCK_INDEX]);

                        CellRange cr = gdBase.GetCellRange(
                            intloop, intColNo + (childIdx * 7) + (int)EItemIndex.UNLOCK_INDEX);

                        // An empty key passes.
                        if (!string.IsNullOrEmpty(strUnlockKey))
                        {
                            // Accepted length is 1 to 20, counted as ByteCount measures it rather
                            // than in characters; e.g. a 21-byte key fails.
                            limit = 20;

                            intDataLenCnt = Err.ByteCount(strUnlockKey);

                            if (intDataLenCnt > limit || intDataLenCnt < intMin)
                            {
                                // The failing cell gets the error color, the flag is set and the
                                // message names the range and the unlock-key label. Later failures
                                // overwrite strMsg, so the message describes the last failure
                                // found, while every failing cell stays marked.
                                cr.StyleNew.BackColor = SSConst.m_ColorErr;

                                bChr = true;
                                // [ERROR]項目に入力できる文字数は[位置][桁]までです。
                                strMsg = MessageCommon.MsgComWarKeyLengthOver.Replace("[strReplace1]", SSCommon.TryParseString(intMin));
                                strMsg = strMsg.Replace("[strReplace2]", SSCommon.TryParseString(limit));
                                strMsg = strMsg.Replace("[strReplace3]", SSConstLanguage.LanguageData.DlgGridUnlockKey);
                            }
                            else
                            {
                                ErrChkCommon err = new ErrChkCommon();
                                // A key within the length range must also pass IsInputItem for
                                // this column's name.
                                if (!err.IsInputItem(gdBase.Cols[intColNo + (childIdx * 7) + (int)EItemIndex.UNLOCK_INDEX].Name,
                                    strUnlockKey, false))
                                {
                                    cr.StyleNew.BackColor = SSConst.m_ColorErr;
                                    bChr = true;
                                    strMsg = MessageCommon.MsgWarListUpdate;
                                }
                            }
                        }
                    }
                }
            }

            if (!bChr)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Runs when the grid prepares a cell editor; for a TextBox editor it replaces the editor's
        /// context menu with Copy and Paste items that act on the grid selection, building a new
        /// menu on every setup.
        /// </summary>
        public void gdBase_SetupEditor(object sender, RowColEventArgs e)
        {
            try
            {
                // 入力要素がテキストボックスの場合のみ、位置を再設定
                // このチェックを行わないと、該当コントロールにアクセスした時にエラーが発生する
                var txt = gdBase.Editor as TextBox;
                if (txt != null)
                {
                    ContextMenuStrip cms = new ContextMenuStrip();
                    cms.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                    cms.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);

                    cms.Items[0].Click += (menuSender, menuArgs) =>
                    {
                        // セル範囲をコピーする
                        gdBase.FinishEditing();
                        gdBase.CellRangeCopy();
                    };
                    cms.Items[1].Click += (menuSender, menuArgs) =>
                    {
                        // セル範囲をペーストする
                        gdBase.FinishEditing();
                        gdBase.CellRangePaste();

                        // The selection corners are used as given here, so the loops run only when
                        // Row is at most RowSel and Col at most ColSel.
                        int intRowStart = gdBase.Row;
                        int intColStart = gdBase.Col;
                        int intRowEnd = gdBase.RowSel;
                        int intColEnd = gdBase.ColSel;

                        for (int col = intColStart; col <= intColEnd; col++)
                        {
                            for (int loopj = intRowStart; loopj <= intRowEnd; loopj++)
                            {
                                // チェックボックス or bool型セルが含まれている場合は、何もしない
                                if (gdBase.Cols[col].DataType != null && gdBase.Cols[col].DataType.Equals(typeof(bool)))
                                {
                                    // チェックボックスの場合は、何もしない
                                }
                                else
                                {
                                    // Bool columns are skipped; every other cell goes through
                                    // gdBase_AfterEdit with this menu's sender.
                                    gdBase_AfterEdit(sender, new RowColEventArgs(loopj, col));
                                }
                            }
                        }
                    };

                    gdBase.Editor.ContextMenuStrip = cms;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    ex);
            }
        }

        /// <summary>
        /// Handles Delete, Ctrl+X, Ctrl+V, Shift+Insert and Ctrl+C on the grid while no editor is
        /// open; other keys pass through untouched.
        /// </summary>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Selection normalized from low to high, as in the menu paste.
                int intRowStart = gdBase.Row;
                int intColStart = gdBase.Col;
                int intRowEnd = gdBase.RowSel;
                int intColEnd = gdBase.ColSel;
                if (intRowStart > intRowEnd)
                {
                    int intTempRow = intRowStart;
                    intRowStart = intRowEnd;
                    intRowEnd = intTempRow;
                }

                if (intColStart > intColEnd)
                {
                    int intTempCol = intColStart;
                    intColStart = intColEnd;
                    intColEnd = intTempCol;
                }

                var strSelectedValue = SSCommon.TryParseString(gdBase[intRowStart, intColStart]);
                // Ctrl+X clears the selection the same way as Delete.
                if (e.KeyCode == Keys.Delete || e.KeyData == (Keys.Control | Keys.X))
                {
                    #region 削除

                    for (int col = intColStart; col <= intColEnd; col++)
                    {
                        // The first five columns are never cleared.
                        if (col <= 4)
                        {
                            continue;
                        }

                        // A contact or DS_UNLOCK_LEAVE column inside the selection ends the whole
                        // key handling: columns left of it that were already cleared stay cleared,
                        // the rest are untouched, and the key is marked handled.
                        switch (gdBase.Cols[col].Name)
                        {
                            case "DS_UNLOCK_OPERATION_GROUP1_CONTACT":
                            case "DS_UNLOCK_OPERATION_GROUP2_CONTACT":
                            case "DS_UNLOCK_OPERATION_GROUP3_CONTACT":
                            case "DS_UNLOCK_OPERATION_GROUP4_CONTACT":
                            case "DS_UNLOCK_OPERATION_GROUP5_CONTACT":
                            case "DS_UNLOCK_OPERATION_GROUP6_CONTACT":
                            case "DS_UNLOCK_OPERATION_GROUP7_CONTACT":
                            case "DS_UNLOCK_OPERATION_GROUP8_CONTACT":
                            case "DS_UNLOCK_OPERATION_GROUP9_CONTACT":
                            case "DS_UNLOCK_OPERATION_GROUP10_CONTACT":
                            case "DS_UNLOCK_LEAVE":
                                e.Handled = true;
                                return;
                            default:
                                // 範囲内をループ
                                for (int j = intRowStart; j <= intRowEnd; j++)
                                {
                                    // Gray and title-colored cells are skipped, so only editable
                                    // cells are emptied.
                                    CellRange cr = gdBase.GetCellRange(j, col);
                                    CellStyle cs = cr.StyleDisplay;
                                    if (cs.BackColor.Equals(SSConst.m_ColorUnEditable))
                                    {
                                        continue;
                                    }

                                    if (cs.BackColor.Equals(SSConst.m_TitleGridColor))
                                    {
                                        continue;
                                    }

                                    // 空欄を選択できないコンボセルの場合
                                    if ((cs.DataMap as SortedList)?.ContainsValue(string.Empty) == false)
                                    {
                                        // A combo whose map has no empty entry cannot be blanked;
                                        // the rest of this column is left as it is and the loop
                                        // goes on with the next column.
                                        e.Handled = true;
                                        break;
                                    }

                                    gdBase.CellEditable(j, col, string.Empty);
                                }

                                break;
                        }
                    }

                    #endregion
                }
                else if (e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    // 貼り付けの際の標準動作をキャンセル
                    // （ペースト処理が重複しないように）
                    e.Handled = true;

                    // セル範囲をペーストする
                    gdBase.CellRangePaste();

                    // The clipboard is already written; the selection is normalized and only
                    // columns named DS_UNLOCK_OPERATION_GROUP1_CONTACT are passed to
                    // gdBase_AfterEdit, a name that exists only while group 0 is on screen.
                    int intRowStart2 = gdBase.Row;
                    int intColStart2 = gdBase.Col;
                    int intRowEnd2 = gdBase.RowSel;
                    int intColEnd2 = gdBase.ColSel;
                    if (intRowStart2 > intRowEnd2)
                    {
                        var temp = intRowStart2;
                        intRowStart2 = intRowEnd2;
                        intRowEnd2 = temp;
                    }

                    if (intColStart2 > intColEnd2)
                    {
                        var temp2 = intColStart2;
                        intColStart2 = intColEnd2;
                        intColEnd2 = temp2;
                    }

                    for (int col = intColStart2; col <= intColEnd2; col++)
                    {
                        if ("DS_UNLOCK_OPERATION_GROUP1_CONTACT" == gdBase.Cols[col].Name)
                        {
                            for (int j = intRowStart2; j <= intRowEnd2; j++)
                            {
                                gdBase_AfterEdit(sender, new RowColEventArgs(j, col));
                            }
                        }
                    }
                }
                else if (e.KeyData == (Keys.Control | Keys.C))
                {
                    // コピーの際の標準動作をキャンセル
                    // （コピー処理が重複しないように）
                    e.Handled = true;

                    // セル範囲をコピーする
                    gdBase.CellRangeCopy();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    ex);
            }
        }

        /// <summary>
        /// Handles keys while a cell editor is open.
        /// </summary>
        public void gdBase_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            try
            {
                // Backspace and Delete are left to the editor.
                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                {
                    return;
                }

                // Alt+Enter in a single-line TextBox editor is swallowed, so no line break reaches
                // the cell; Alt is taken from the current keyboard state rather than from e.
                Keys keyCode = (e.KeyData & Keys.KeyCode);
                Keys modifierKeys = Control.ModifierKeys & Keys.Alt;
                if ((gdBase.Editor as TextBox)?.Multiline == false && keyCode == Keys.Return && modifierKeys == Keys.Alt)
                {
                    e.Handled = true;
                    return;
                }

                if (e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    // 貼り付けの際の標準動作をキャンセル
                    // （ペースト処理が重複しないように）
                    e.Handled = true;

                    // Ends the edit before pasting so the paste targets the grid selection;
                    // afterwards gdBase_AfterEdit runs over the normalized range, skipping bool
                    // columns.
                    gdBase.FinishEditing();

                    // セル範囲をペーストする
                    gdBase.CellRangePaste();

                    int intRowStart = gdBase.Row;
                    int intColStart = gdBase.Col;
                    int intRowEnd = gdBase.RowSel;
                    int intColEnd = gdBase.ColSel;

                    if (intRowStart > intRowEnd)
                    {
                        var temp = intRowStart;
                        intRowStart = intRowEnd;
                        intRowEnd = temp;
                    }

                    if (intColStart > intColEnd)
                    {
                        var temp2 = intColStart;
                        intColStart = intColEnd;
                        intColEnd = temp2;
                    }

                    for (int col = intColStart; col <= intColEnd; col++)
                    {
                        for (int loopj = intRowStart; loopj <= intRowEnd; loopj++)
                        {
                            // チェックボックス or bool型セルが含まれている場合は、何もしない
                            if (gdBase.Cols[col].DataType != null && gdBase.Cols[col].DataType.Equals(typeof(bool))
                                )
                            {
                                // チェックボックスの場合は、何もしない
                            }
                            else
                            {
                                gdBase_AfterEdit(gdBase, new RowColEventArgs(loopj, col));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Reacts to a changed cell; only the ten contact columns have an effect, and that effect
        /// is always on the unlock-key cell one column to the right.
        /// </summary>
        private void gdBase_AfterEdit(object sender, RowColEventArgs e)
        {
            try
            {
                int intRow = e.Row;
                int intCol = e.Col;
                string strColName = gdBase.Cols[intCol].Name;
                var strValue = SSCommon.TryParseString(gdBase[intRow, intCol]);
                string type;

                // The first five columns are ignored.
                if (intCol <= 4)
                {
                    return;
                }

                switch (strColName)
                {
                    case "DS_UNLOCK_OPERATION_GROUP1_CONTACT":
                    case "DS_UNLOCK_OPERATION_GROUP2_CONTACT":
                    case "DS_UNLOCK_OPERATION_GROUP3_CONTACT":
                    case "DS_UNLOCK_OPERATION_GROUP4_CONTACT":
                    case "DS_UNLOCK_OPERATION_GROUP5_CONTACT":
                    case "DS_UNLOCK_OPERATION_GROUP6_CONTACT":
                    case "DS_UNLOCK_OPERATION_GROUP7_CONTACT":
                    case "DS_UNLOCK_OPERATION_GROUP8_CONTACT":
                    case "DS_UNLOCK_OPERATION_GROUP9_CONTACT":
                    case "DS_UNLOCK_OPERATION_GROUP10_CONTACT":
                        // The terminal number sits three columns left of the contact, offset 5
                        // minus offset 2; e.g. a contact at column 35 reads column 32 and recolors
                        // column 36.
                        string strTerminalNo = SSCommon.TryParseString(gdBase[intRow, intCol - 3]);
                        // Slots without a known terminal are left unchanged.
                        if (MainDataList.TerminalBaseList.ContainsKey(strTerminalNo))
                        {
                            // Contact 1 grays the key cell; its value stays in the cell, but
                            // IsSaveUnlock saves no key for contact 1.
                            if (strValue == "1")
                            {
                                gdBase.GetCellRange(intRow, intCol + 1).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                return;
                            }

                            type = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strTerminalNo],
                                "BI_DEVICE_TYPE");
                            // Device types that cannot release the door also gray the key cell.
                            if (!Device.CanDoorRelease(MainDataList.DeviceTypes[type].KeyName))
                            {
                                gdBase.GetCellRange(intRow, intCol + 1).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                return;
                            }

                            // Otherwise the stored key for this slot is read through a separate
                            // read-only connection, opened and closed here and keyed by the row's
                            // BI_NODE_NO.
                            string nodeNo =
                                SSCommon.TryParseString(gdBase[intRow, "BI_NODE_NO"]);
                            TerminalDataList terminalData = new TerminalDataList();
                            SQLiteConnection db = SQLCommon.ROpenDataBese();
                            SSCommon.SettingDataInit(ref terminalData);
                            SSCommon.IsDBDataMinimumRead(db, nodeNo, ref terminalData,
                                "DS_UNLOCK_OPERATION_GROUP1");
                            SQLCommon.CloseDataBese(ref db);

                            // The stored key is part 1 of the slot terminal's entry in the group
                            // named by the column; if that terminal has no entry, the dictionary
                            // indexer throws KeyNotFoundException and the catch reports it.
                            string gridValue = string.Empty;
                            switch (strColName)
                            {
                                case "DS_UNLOCK_OPERATION_GROUP1_CONTACT":
                                    gridValue =
                                        SSCommon.GetArrayItem(
                                            SSCommon.SubStringData(
                                                terminalData.UnlockOperationGroup1[strTerminalNo]), 1, false);
                                    break;

                                case "DS_UNLOCK_OPERATION_GROUP2_CONTACT":
                                    gridValue =
                                        SSCommon.GetArrayItem(
                                            SSCommon.SubStringData(
                                                terminalData.UnlockOperationGroup2[strTerminalNo]), 1, false);
                                    break;

                                case "DS_UNLOCK_OPERATION_GROUP3_CONTACT":
                                    gridValue =
                                        SSCommon.GetArrayItem(
                                            SSCommon.SubStringData(
                                                terminalData.UnlockOperationGroup3[strTerminalNo]), 1, false);
                                    break;

                                case "DS_UNLOCK_OPERATION_GROUP4_CONTACT":
                                    gridValue =
                                        SSCommon.GetArrayItem(
                                            SSCommon.SubStringData(
                                                terminalData.UnlockOperationGroup4[strTerminalNo]), 1, false);
                                    break;

                                case "DS_UNLOCK_OPERATION_GROUP5_CONTACT":
                                    gridValue =
                                        SSCommon.GetArrayItem(
                                            SSCommon.SubStringData(
                                                terminalData.UnlockOperationGroup5[strTerminalNo]), 1, false);
                                    break;

                                case "DS_UNLOCK_OPERATION_GROUP6_CONTACT":
                                    gridValue =
                                        SSCommon.GetArrayItem(
                                            SSCommon.SubStringData(
                                                terminalData.UnlockOperationGroup6[strTerminalNo]), 1, false);
                                    break;

                                case "DS_UNLOCK_OPERATION_GROUP7_CONTACT":
                                    gridValue =
                                        SSCommon.GetArrayItem(
                                            SSCommon.SubStringData(
                                                terminalData.UnlockOperationGroup7[strTerminalNo]), 1, false);
                                    break;

                                case "DS_UNLOCK_OPERATION_GROUP8_CONTACT":
                                    gridValue =
                                        SSCommon.GetArrayItem(
                                            SSCommon.SubStringData(
                                                terminalData.UnlockOperationGroup8[strTerminalNo]), 1, false);
                                    break;

                                case "DS_UNLOCK_OPERATION_GROUP9_CONTACT":
                                    gridValue =
                                        SSCommon.GetArrayItem(
                                            SSCommon.SubStringData(
                                                terminalData.UnlockOperationGroup9[strTerminalNo]), 1, false);
                                    break;

                                case "DS_UNLOCK_OPERATION_GROUP10_CONTACT":
                                    gridValue =
                                        SSCommon.GetArrayItem(
                                            SSCommon.SubStringData(
                                                terminalData.UnlockOperationGroup10[strTerminalNo]), 1, false);
                                    break;
                            }

                            // A grid key equal to the stored key gets the editable color and any
                            // difference gets m_ColorEditing, the changed mark that IsSaveUnlock
                            // clears after saving; the comparison is on strings, so an empty cell
                            // matches an empty stored key.
                            string stgValue = SSCommon.TryParseString(gdBase[intRow, intCol + 1]);
                            if (gridValue == stgValue)
                            {
                                gdBase.GetCellRange(intRow, intCol + 1).StyleNew.BackColor = SSConst.m_ColorEditable;
                            }
                            else
                            {
                                gdBase.GetCellRange(intRow, intCol + 1).StyleNew.BackColor = SSConst.m_ColorEditing;
                            }
                        }

                        return;

                    default:
                        return;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    ex);
            }
        }

        /// <summary>
        /// Keeps the shared SSCommon.g_TerminalNumber on the selected row's terminal, empty when a
        /// header row is selected, and has the parent refresh its device type label from it.
        /// </summary>
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            try
            {
                // 選択（フォーカスのあるセル）行の端末番号を取得する
                if (gdBase.Row < (gdBase.Rows.Fixed + gdBase.Rows.Frozen))
                {
                    SSCommon.g_TerminalNumber = string.Empty;
                }
                else
                {
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(
                        gdBase[gdBase.Row, "BI_NODE_NO"]);
                }

                ((Parent)ParentForm)
                    .SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name,
                    ex);
            }
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Disposes components when disposing and then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: five columns with the AliceBlue style, five fixed rows and vertical
        /// scrolling only; the constructor and InitializeGrid change rows, columns and scrolling
        /// afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListUnlockSetting));
            this.gdBase = new SupportTool.Controls.BaseGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue" +
    ";\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Styl" +
    "e:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // ListUnlockSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.gdBase);
            this.Name = "ListUnlockSetting";
            this.Text = "ListUnlockSetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows フォーム デザイナで生成されたコード

        // 定数

        /// <summary>グリッド列インデックス</summary>
        private enum EItemIndex
        {
            /// <summary>列インデックス：棟番</summary>
            TOU_NO_INDEX = 0,
            /// <summary>列インデックス：居室番</summary>
            ROOM_NO_INDEX = 1,
            /// <summary>列インデックス：端末番号</summary>
            TERM_NO_INDEX = 2,
            /// <summary>列インデックス：端末名称</summary>
            TERM_NM_INDEX = 3,
            /// <summary>列インデックス：種別</summary>
            TYPE_INDEX = 4,
            /// <summary>列インデックス：接点(連動内容)</summary>
            CONTACT_INDEX = 5,
            /// <summary>列インデックス：錠解除鍵</summary>
            UNLOCK_INDEX = 6,
        }
    }
}
