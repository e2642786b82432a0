/*
 * Builds and drives a grid that shows one row per terminal, with a maximum monitoring time
 * setting, a page of numbered scan-monitoring entries and several single monitoring settings, and
 * colours the cells a terminal cannot edit. The constructor builds the header columns for the
 * current page of monitoring numbers (MakeGridColsTitle) and then fills the terminal rows from
 * SQLite (MakeGridRowsData). ColPrev, ColNext and ColDisp move that page and rebuild both;
 * RefreshTerminalRowsDisp rebuilds only the rows. The page bounds m_Cols_Start_Offset and
 * m_Cols_End_Offset are shared by every method that builds, colours or looks up numbered columns,
 * so they must be set before the columns are rebuilt. Typed edits and pasted cells go through
 * gdBase_AfterEdit, which recolours dependent cells, and grid-level pastes then go through
 * ChangeColorEdit to mark the changed cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using QuaviLin.Commons;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;

namespace SupportTool.Displays
{
    /// <summary>
    /// Child display whose paging methods ColPrev, ColNext, ColDisp, CheckColsDispButton and
    /// gdBase_SelChange all cast ParentForm to Parent, so these methods only work while the display
    /// is hosted by that form type.
    /// </summary>
    public class ListMonitoring : ChildDisplay, IChildDisplayColPaging
    {
        /// <summary>
        /// ROW_COUNT equals ROW_FIXED, so setting Rows.Count back to ROW_COUNT removes every
        /// terminal row and keeps the five header rows; the first terminal row therefore always
        /// sits at grid index 5.
        /// </summary>
        private const int ROW_COUNT = 5;
        private const int ROW_FIXED = 5;
        private const int ROW_FROZEN = 0;
        //--
        private int m_Rows_Start_Offset;
        /// <summary>
        /// Together with m_Rows_Start_Offset, this is the slice of the filtered terminal list that
        /// MakeGridRowsData shows, set by reference through SSCommon.GetTermDispRowsIndex; the
        /// start is inclusive and the end exclusive, since the row loop uses a less-than test.
        /// </summary>
        private int m_Rows_End_Offset;
        /// <summary>
        /// Together with m_Cols_End_Offset, this is the current page of monitoring numbers,
        /// inclusive at both ends and kept within m_MonitoringNo_Min..m_MonitorMaxCnt. With a page
        /// width of 50 the first page is 1..50. Numbered columns exist only for numbers inside this
        /// page, so any lookup by a number must stay within it.
        /// </summary>
        private int m_Cols_Start_Offset;
        private int m_Cols_End_Offset;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblInputRequired;
        public SupportTool.Controls.BaseGrid gdBase;
        /// <summary>
        /// These two values are the lowest and highest monitoring numbers. Paging clamps the page
        /// to them, and CheckColsDispButton compares the page ends with them by exact equality.
        /// </summary>
        private int m_MonitoringNo_Min = 1;
        private int m_MonitorMaxCnt = 1000;
        /// <summary>
        /// 
        /// </summary>
        /// <param name="SqlConn"></param>
        public ListMonitoring(SQLiteConnection SqlConn)
        {
            // The order matters. InitializeGrid builds columns and rows before any handler is
            // wired. InitializeContextMenu must run before the Opening subscription below, because
            // that subscription attaches to whatever strip is assigned at that moment.
            try
            {
                SSCommon.WriteLog("Debug::" + GetType().Name + "::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::START:");
                //----------------------------
                InitializeComponent();
                InitializeGrid(SqlConn);
                InitializeContextMenu();
                //--
                gdBase.Styles[0].Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9);
                // Both scroll bars replace the vertical-only setting from InitializeComponent, so
                // the wide pages of numbered columns can be scrolled horizontally.
                gdBase.ScrollBars = ScrollBars.Both;
                gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
                // AfterEdit recolours dependent cells. KeyDown, KeyDownEdit and SetupEditor add
                // clipboard and delete handling. MouseClick, ValidateEdit and the menu Opening
                // event go to BaseGrid's own handlers.
                gdBase.AfterEdit += new RowColEventHandler(gdBase_AfterEdit);
                gdBase.KeyDown += new KeyEventHandler(gdBase_KeyDown);
                gdBase.SelChange += new EventHandler(gdBase_SelChange);
                gdBase.KeyDownEdit += new KeyEditEventHandler(gdBase_KeyDownEdit);
                gdBase.MouseClick += gdBase.BaseGrid_MouseClick;
                gdBase.ValidateEdit += gdBase.BaseGrid_ValidateEdit;
                gdBase.ContextMenuStrip.Opening += gdBase.BaseGrid_ContextMenuStrip_Opening;
                //--
                gdBase.SetupEditor += gdBase_SetupEditor;
                //--
                this.Text = MainDataList.TreeMenuNodes["DS_MAX_MONITOR_TIME"].NodeText + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;
                lblInputRequired.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblInputRequired.BackColor = SSConst.m_TitleGridColor;
                lblInputRequired.Text = SSConstLanguage.LanguageData.DlgGridInputRequired;
                // Pins the required-input label near the grid's top right: x is the grid width
                // minus the label width minus 24, and y is the grid top plus 5. For example, a
                // 496-pixel grid and a 35-pixel label give x = 437.
                lblInputRequired.Location = new Point(gdBase.Width - lblInputRequired.Width - 24, gdBase.Location.Y + 5);
                gdBase.SetColsTextAlign();
                //--
                SSCommon.SetControlText(Controls, Name);
                //--
                SSCommon.WriteLog("Debug::" + GetType().Name + "::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception ex)
            {
                // Errors rethrown by InitializeGrid or InitializeContextMenu end up here and are
                // reported, and the display object is still returned, possibly with a partly built
                // grid.
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #region Initialize Grid
        /// <summary>
        /// 
        /// </summary>
        /// <param name="SqlConn"></param>
        private void InitializeGrid(SQLiteConnection SqlConn)
        {
            // The whole build runs between BeginUpdate and EndUpdate, with EndUpdate in finally so
            // painting resumes even when a step throws. Exceptions are reported and then rethrown
            // to the constructor.
            try
            {
                gdBase.BeginUpdate();
                //--GRID
                gdBase.AllowMergingFixed = AllowMergingEnum.FixedOnly;
                // The grid starts with five rows, all fixed and none frozen: header rows only,
                // which MakeHeader then fills.
                gdBase.Rows.Count = ROW_COUNT;
                gdBase.Rows.Fixed = ROW_FIXED;
                gdBase.Rows.Frozen = ROW_FROZEN;
                gdBase.MakeHeader();
                //---
                m_Cols_Start_Offset = m_MonitoringNo_Min;
                m_Cols_End_Offset = Math.Min(m_MonitorMaxCnt, MainDataList.SupportData.iCols_interval_Monitoring);
                // Columns must exist before rows are filled, because MakeGridRowsData finds every
                // cell by column name.
                MakeGridColsTitle();
                MakeGridRowsData(SqlConn);
                return;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }
        /// <summary>
        /// 
        /// </summary>
        private void InitializeContextMenu()
        {
            // Builds the grid's right-click menu. The handlers are attached by item index, so copy
            // must stay at index 0 and paste at index 1.
            try
            {
                var menu = new ContextMenuStrip();
                menu.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                menu.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);
                //---
                menu.Items[0].Click += delegate
                {
                    this.gdBase.CellRangeCopy();
                };
                menu.Items[1].Click += delegate
                {
                    this.gdBase.CellRangePaste();
                    // The range is read from the current selection. Row and Col can be larger than
                    // RowSel and ColSel when the user selected upward or leftward, so the corners
                    // are swapped into ascending order; Row 9 with RowSel 6 gives a loop over
                    // 6..9.
                    int Row = gdBase.Row;
                    int Col = gdBase.Col;
                    int RowSel = gdBase.RowSel;
                    int ColSel = gdBase.ColSel;
                    if (Row > RowSel) { var value = Row; Row = RowSel; RowSel = value; }
                    if (Col > ColSel) { var value = Col; Col = ColSel; ColSel = value; }
                    //--
                    for (int rows = Row; rows <= RowSel; rows++)
                    {
                        for (int cols = Col; cols <= ColSel; cols++)
                        {
                            // Replays gdBase_AfterEdit for each cell in the range, so pasted
                            // values get the same recolouring as a typed edit.
                            this.gdBase_AfterEdit(this.gdBase, new RowColEventArgs(rows, cols));
                        }
                    }
                    // ChangeColorEdit runs after the replay, so it sees the editable and
                    // uneditable colours that CheckMonitoringType has just set.
                    ChangeColorEdit(Row, RowSel, Col, ColSel);
                };
                //---
                gdBase.ContextMenuStrip = menu;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #endregion
        /// <summary>
        /// 
        /// </summary>
        /// <param name="strColName"></param>
        public void LinkMove(string strColName)
        {
            // Scrolls so that the named setting's column becomes the leftmost column. A null or
            // empty name leaves the view unchanged.
            if (string.IsNullOrEmpty(strColName)) { return; }
            // These four columns exist on every page, so their index is taken directly by name.
            if (strColName == "DS_MAX_MONITOR_TIME_SELECT" ||
                strColName == "DS_MONITORING_REFUSE_SET" ||
                strColName == "DS_MONITORING_NOTICE_TONE_KIND_NO" ||
                strColName == "DS_MONITORING_RECEIVE_LED")
            {
                gdBase.LeftCol = gdBase.Cols[strColName].Index;
                return;
            }
            else if (strColName == "DS_SCAN_MONITORING_TYPE")
            {
                // Numbered columns exist only for the current page, so the link targets the first
                // monitoring number shown; with page 51..100 the key becomes
                // DS_SCAN_MONITORING_TYPE_51. If that column is missing, control falls through to
                // the DS_MAX_MONITOR_TIME_SELECT fallback at the end.
                string key = strColName + "_" + SSCommon.TryParseString(m_Cols_Start_Offset);
                if (gdBase.Cols.Contains(key))
                {
                    gdBase.LeftCol = gdBase.Cols[key].Index;
                    return;
                }
            }
            else
            {
                // Any other name leaves the scroll position unchanged.
                return;
            }
            //--
            gdBase.LeftCol = gdBase.Cols["DS_MAX_MONITOR_TIME_SELECT"].Index;
            return;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="SqlConn"></param>
        public void ColPrev(SQLiteConnection SqlConn)
        {
            // Moves the page back by one width and rebuilds columns and rows. Nothing moves when
            // parent.PrepareChgDsp returns false. EndDispChangeMessage and EndUpdate run in
            // finally on every path, including when PrepareChgDsp declines.
            Parent parent = (Parent)ParentForm;
            try
            {
                gdBase.BeginUpdate();
                if (parent.PrepareChgDsp(SqlConn))
                {
                    //--表示変更御開始メッセージ表示
                    parent.CreateDispChangeMessage();
                    //--
                    int intOffset = MainDataList.SupportData.iCols_interval_Monitoring;
                    // Steps back a full width when there is room, otherwise snaps to the first
                    // page. With width 50, start 101 gives 51..100, and start 30 (reachable after
                    // ColDisp) gives 1..50. With width 300, the short last page 901..1000 steps
                    // back to 601..900.
                    if (m_Cols_Start_Offset > intOffset)
                    {
                        m_Cols_Start_Offset -= intOffset;
                        m_Cols_End_Offset = m_Cols_Start_Offset + intOffset - 1;
                    }
                    else
                    {
                        m_Cols_Start_Offset = m_MonitoringNo_Min;
                        m_Cols_End_Offset = Math.Min(m_MonitorMaxCnt, intOffset);
                    }
                    // The button states are computed from the new bounds before the rebuild, so
                    // they already match the page being built.
                    CheckColsDispButton();
                    //--
                    MakeGridColsTitle();
                    MakeGridRowsData(SqlConn);
                }
            }
            catch (Exception)
            {
                // Exceptions are not reported here. They reach the caller after the finally block
                // has closed the message and ended the update.
                throw;
            }
            finally
            {
                parent.EndDispChangeMessage();
                gdBase.EndUpdate();
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="SqlConn"></param>
        public void ColNext(SQLiteConnection SqlConn)
        {
            Parent parent = (Parent)ParentForm;
            try
            {
                gdBase.BeginUpdate();
                if (parent.PrepareChgDsp(SqlConn))
                {
                    //--表示変更御開始メッセージ表示
                    parent.CreateDispChangeMessage();
                    //--
                    int intOffset = MainDataList.SupportData.iCols_interval_Monitoring;
                    // When a full step would pass 1000, the new page runs from the old end plus
                    // one up to 1000 and can be shorter than the width; with width 300, page
                    // 601..900 becomes 901..1000. With width 50, page 901..950 takes the else
                    // branch to 951..1000. After that, CheckColsDispButton disables Next because
                    // the end equals m_MonitorMaxCnt.
                    if (m_Cols_End_Offset + intOffset > m_MonitorMaxCnt)
                    {
                        m_Cols_Start_Offset = m_Cols_End_Offset + 1;
                        m_Cols_End_Offset = m_MonitorMaxCnt;
                    }
                    else
                    {
                        m_Cols_Start_Offset += intOffset;
                        m_Cols_End_Offset += intOffset;
                    }
                    CheckColsDispButton();
                    //--
                    MakeGridColsTitle();
                    MakeGridRowsData(SqlConn);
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
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="strNo"></param>
        public void ColDisp(SQLiteConnection SqlConn, string strNo)
        {
            Parent parent = (Parent)ParentForm;
            try
            {
                gdBase.BeginUpdate();
                // Jumps to a typed monitoring number. A number outside 1..1000 shows a warning and
                // returns, and the finally block still closes the message and ends the update.
                int targetNumber = SSCommon.TryParseInt32(strNo);
                if ((targetNumber < m_MonitoringNo_Min) || 1000 < targetNumber)
                {
                    SSCommon.MessageWarning(MessageCommon.MsgComWarColsNotfound);
                    return;
                }
                // A number already on the current page is only scrolled to, without any reload.
                if ((m_Cols_Start_Offset <= targetNumber && targetNumber <= m_Cols_End_Offset))
                {
                    gdBase.LeftCol = gdBase.Cols["DS_SCAN_MONITORING_TYPE_" + targetNumber.ToString()].Index;
                }
                else
                {
                    if (parent.PrepareChgDsp(SqlConn))
                    {
                        //--表示変更御開始メッセージ表示
                        parent.CreateDispChangeMessage();
                        //--
                        int intOffset = MainDataList.SupportData.iCols_interval_Monitoring;
                        // Otherwise the requested number becomes the first column of a full-width
                        // page, or, if that would pass 1000, the page becomes the last full width
                        // ending at 1000. With width 50, target 120 gives 120..169 and target 980
                        // gives 951..1000. Pages set here need not line up with ColNext steps;
                        // 120..169 followed by ColNext becomes 170..219.
                        if (targetNumber + intOffset > m_MonitorMaxCnt)
                        {
                            m_Cols_Start_Offset = m_MonitorMaxCnt - intOffset + 1;
                            m_Cols_End_Offset = m_MonitorMaxCnt;
                        }
                        else
                        {
                            m_Cols_Start_Offset = targetNumber;
                            m_Cols_End_Offset = targetNumber + intOffset - 1;
                        }
                        CheckColsDispButton();
                        //--
                        MakeGridColsTitle();
                        MakeGridRowsData(SqlConn);
                        //--
                        gdBase.LeftCol = gdBase.Cols["DS_SCAN_MONITORING_TYPE_" + targetNumber.ToString()].Index;
                    }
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
        }
        /// <summary>
        /// 
        /// </summary>
        public void CheckColsDispButton()
        {
            try
            {
                // Enables Prev unless the page starts exactly at m_MonitoringNo_Min, and enables
                // Next unless it ends exactly at m_MonitorMaxCnt. Both buttons live on the
                // parent's link panel.
                Parent parent = (Parent)ParentForm;
                if (m_Cols_Start_Offset == m_MonitoringNo_Min)
                {
                    parent.m_SelLinkPanel.m_BasePanel.btnButtonColsPrev.Enabled = false;
                }
                else
                {
                    parent.m_SelLinkPanel.m_BasePanel.btnButtonColsPrev.Enabled = true;
                }
                if (m_Cols_End_Offset == m_MonitorMaxCnt)
                {
                    parent.m_SelLinkPanel.m_BasePanel.btnButtonColsNext.Enabled = false;
                }
                else
                {
                    parent.m_SelLinkPanel.m_BasePanel.btnButtonColsNext.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        private void MakeGridColsTitle()
        {
            // Rebuilds every non-fixed column for the current page in a fixed left-to-right order:
            // the two maximum-time columns, then five columns per monitoring number, then the
            // single settings, then a hidden EDIT_ROW column. Errors are reported and not
            // rethrown, so a partly built column set can remain.
            try
            {
                // Truncating to the fixed and frozen columns drops every column of the previous
                // page, so a rebuild never leaves duplicate names behind.
                gdBase.Cols.Count = gdBase.Cols.Fixed + gdBase.Cols.Frozen;
                //--
                gdBase.MakeListHeaderCode5("DS_MAX_MONITOR_TIME_SELECT");
                gdBase.MakeListHeaderCode5("DS_MAX_MONITOR_TIME");
                //---
                int max_digit = SSCommon.GetMaximumNumberOfDisplayDigits(1000 - (1 - 1));
                string col_name = string.Empty;
                for (int i = m_Cols_Start_Offset; i <= m_Cols_End_Offset; i++)
                {
                    //--監視スキャン種別
                    gdBase.MakeListHeaderCode4("DS_SCAN_MONITORING_TYPE", SSCommon.TryParseString(i));
                    col_name = "DS_SCAN_MONITORING_TYPE_" + SSCommon.TryParseString(i);
                    gdBase.Cols["DS_SCAN_MONITORING_TYPE" + SSCommon.TryParseString(i)].Name = col_name;
                    // Header row 3 shows the zero-padded monitoring number above each of the five
                    // columns for that number; fixed-row merging is enabled, so equal neighbouring
                    // header texts can merge.
                    gdBase.SetData(3, col_name, SSCommon.ZeroFillFormat(i, max_digit));
                    //--監視スキャン＿端末ＮＯ
                    gdBase.MakeListHeaderCode4("DS_SCAN_MONITORING_TNO", SSCommon.TryParseString(i));
                    col_name = "DS_SCAN_MONITORING_TNO_" + SSCommon.TryParseString(i);
                    gdBase.Cols["DS_SCAN_MONITORING_TNO" + SSCommon.TryParseString(i)].Name = col_name;
                    gdBase.SetData(3, col_name, SSCommon.ZeroFillFormat(i, max_digit));
                    //--対象端末選択
                    gdBase.MakeListHeaderCode4("DS_SCAN_MONITORING_SELECT", SSCommon.TryParseString(i));
                    col_name = "DS_SCAN_MONITORING_SELECT_" + SSCommon.TryParseString(i);
                    gdBase.Cols["DS_SCAN_MONITORING_SELECT" + SSCommon.TryParseString(i)].Name = col_name;
                    gdBase.SetData(3, col_name, SSCommon.ZeroFillFormat(i, max_digit));
                    // The selection column is not typed into; MakeGridRowsData turns it into a
                    // terminal-select button column.
                    gdBase.Cols[col_name].AllowEditing = false;
                    //--監視スキャン＿カメラ編集data
                    gdBase.MakeListHeaderCode4("DS_SCAN_MONITORING_CAMERA", SSCommon.TryParseString(i));
                    col_name = "DS_SCAN_MONITORING_CAMERA_" + SSCommon.TryParseString(i);
                    gdBase.Cols["DS_SCAN_MONITORING_CAMERA" + SSCommon.TryParseString(i)].Name = col_name;
                    gdBase.SetData(3, col_name, SSCommon.ZeroFillFormat(i, max_digit));
                    //--対象ネットワークカメラ選択
                    gdBase.MakeListHeaderCode4("DS_SCAN_MONITORING_CAMERA_LIST", SSCommon.TryParseString(i));
                    col_name = "DS_SCAN_MONITORING_CAMERA_LIST_" + SSCommon.TryParseString(i);
                    gdBase.Cols["DS_SCAN_MONITORING_CAMERA_LIST" + SSCommon.TryParseString(i)].Name = col_name;
                    gdBase.SetData(3, col_name, SSCommon.ZeroFillFormat(i, max_digit));
                    // The camera-list column is likewise read-only and becomes a
                    // network-camera-select button column in MakeGridRowsData.
                    gdBase.Cols[col_name].AllowEditing = false;
                    //--comboBox items setting
                    gdBase.SetCellDataMap(ComboBoxItems.ScanMonitoringType, "DS_SCAN_MONITORING_TYPE_" + SSCommon.TryParseString(i));
                }
                //--監視スキャン変更周期(秒)
                gdBase.MakeListHeaderCode5("DS_SCAN_MONITORING_CHG_SINK");
                //--受付通話参照／使用
                gdBase.MakeListHeaderCode5("DS_MONITORING_REFUSE_SET");
                //--通知音種類番号
                gdBase.MakeListHeaderCode5("DS_MONITORING_NOTICE_TONE_KIND_NO");
                gdBase.MakeListHeaderCode5("DS_MONITORING_NOTICE_TONE_KIND_CUSTOM");
                // The custom notice-tone column is built so it can be looked up by name, but it
                // stays hidden.
                gdBase.Cols["DS_MONITORING_NOTICE_TONE_KIND_CUSTOM"].Visible = false;
                //--LED接続
                gdBase.MakeListHeaderCode5("DS_MONITORING_RECEIVE_LED");
                //--List item Setting
                gdBase.SetCellDataMap(ComboBoxItems.MonitoringChangeInterval, "DS_SCAN_MONITORING_CHG_SINK");
                gdBase.SetCellDataMap(ComboBoxItems.MonitoringRefUseSet, "DS_MONITORING_REFUSE_SET");
                gdBase.SetCellDataMap(ComboBoxItems.MonitoringLEDDisplay, "DS_MONITORING_RECEIVE_LED");
                //---
                for (int i = 0; i < gdBase.Rows.Count; i++)
                {
                    // Merging is switched on for the rows that exist at this moment. During paging
                    // these include the old terminal rows, which MakeGridRowsData then replaces.
                    gdBase.Rows[i].AllowMerging = true;
                }
                gdBase.Rows[3].TextAlign = TextAlignEnum.LeftCenter;
                //--
                gdBase.Cols.Add();
                gdBase.Cols[gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                gdBase.Cols[gdBase.Cols.Count - 1].Visible = false;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="SqlConn"></param>
        private void MakeGridRowsData(SQLiteConnection SqlConn)
        {
            try
            {
                // Clears all terminal rows and adds one row per terminal in the current slice, in
                // list order. Each row reads that terminal's settings afresh, fills the values and
                // greys the cells the terminal or its device type cannot use. Errors are reported
                // and swallowed, which leaves the rows filled up to the failing terminal.
                gdBase.Rows.Count = ROW_COUNT;
                //--
                TerminalDataList TData = null;
                TerminalBaseDataList TmpBaseData = null;
                string strDVType = string.Empty;
                List<string> ss = null;
                bool bExistData = false;
                string ReleaseType = string.Empty;
                List<string> targetSound = null;
                //--
                int row = gdBase.Rows.Count;
                //--端末横並び欄数を取得
                SystemDataList.TermTouRoom[] termTouInfoList = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);
                //--1画面に表示する端末数は横並び欄数*ROW_ITEMS_MAX分の端末データ取得件数が取得されている前提で処理開始行数と処理終了行数を取得
                SSCommon.GetTermDispRowsIndex(ref m_Rows_Start_Offset, ref m_Rows_End_Offset, termTouInfoList.Length);
                // The slice bounds come from GetTermDispRowsIndex applied to the filtered terminal
                // list; the end index is excluded.
                for (int num = m_Rows_Start_Offset; num < m_Rows_End_Offset; num++)
                {
                    string termNumber = termTouInfoList[num].TERM_NO_CD;
                    // Terminal base data is found by terminal number, and the device type key name
                    // comes from its BI_DEVICE_TYPE entry; strDVType drives every Device
                    // capability check below.
                    TmpBaseData = MainDataList.TerminalBaseList[termNumber];
                    strDVType = MainDataList.DeviceTypes[TmpBaseData.TerminalData["BI_DEVICE_TYPE"]].KeyName;
                    // TData is reset before each read, so no values from the previous terminal
                    // carry into this row.
                    SSCommon.SettingDataInit(ref TData);
                    SSCommon.IsDBDataMinimumRead(SqlConn, termNumber, ref TData, "DS_MAX_MONITOR_TIME", false);
                    // A ReleaseType of "IX" selects the DS_MAX_MONITOR_TIME key and the default
                    // sound list; any other value selects the DS_MAX_MONITOR_TIME_VER3 key and the
                    // device-specific sound list.
                    ReleaseType = SSCommon.ChkReleaseType(TmpBaseData);
                    gdBase.Rows.Add();
                    //--Header Row
                    gdBase.MakeHeaderData(SqlConn, row, TmpBaseData, SSCommon.TryParseInt32(TmpBaseData.TerminalData["CONS_NUMBER"]));
                    //--0x143
                    if (
                        !TData.AllSettingList.Contains("DS_MAX_MONITOR_TIME")
                        && !TData.AllSettingList.Contains("DS_MAX_MONITOR_TIME_VER3")
                    )
                    {
                        //--対象外
                        gdBase.GetCellRange(row, gdBase.Cols["DS_MAX_MONITOR_TIME_SELECT"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        // A terminal that has neither maximum-time setting gets both maximum-time
                        // cells greyed and left empty.
                        gdBase.GetCellRange(row, gdBase.Cols["DS_MAX_MONITOR_TIME"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    else if (ReleaseType == "IX")
                    {
                        // For IX the selector is greyed and forced to the "0" entry of
                        // CallMonitoringTime, and the time shown is read from DS_MAX_MONITOR_TIME.
                        gdBase.GetCellRange(row, gdBase.Cols["DS_MAX_MONITOR_TIME_SELECT"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.SetData(row, "DS_MAX_MONITOR_TIME_SELECT", ComboBoxItems.CallMonitoringTime["0"]);
                        gdBase.SetData(row, "DS_MAX_MONITOR_TIME", SSCommon.TDataListRead(TData, "DS_MAX_MONITOR_TIME"));
                    }
                    else
                    {
                        //--0x143 Ver3
                        gdBase.SetCellDataMap(ComboBoxItems.CallMonitoringTime, row, "DS_MAX_MONITOR_TIME_SELECT");
                        // Other releases get a per-cell selector list, the selector value from
                        // TData, and the time from DS_MAX_MONITOR_TIME_VER3.
                        gdBase.SetTermData(row, "DS_MAX_MONITOR_TIME_SELECT", TData, ReleaseType);
                        gdBase.SetData(row, "DS_MAX_MONITOR_TIME", SSCommon.TDataListRead(TData, "DS_MAX_MONITOR_TIME_VER3"));
                        if (
                            SSCommon.TryParseString(gdBase.GetData(row, gdBase.Cols["DS_MAX_MONITOR_TIME_SELECT"].Index)) == "-1"
                        )
                        {
                            // A selector value of "-1" greys and blanks the time cell;
                            // gdBase_AfterEdit applies the same rule when the selector is edited
                            // later.
                            gdBase.GetCellRange(row, gdBase.Cols["DS_MAX_MONITOR_TIME"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            gdBase.SetData(row, "DS_MAX_MONITOR_TIME", string.Empty);
                        }
                        if (!Device.CanSetMonitorTimeUnlimited(strDVType))
                        {
                            // Devices that fail Device.CanSetMonitorTimeUnlimited get a greyed
                            // selector, while the value already written stays visible.
                            gdBase.GetCellRange(row, gdBase.Cols["DS_MAX_MONITOR_TIME_SELECT"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                    }

                    // Scan-monitoring cells are filled only when the terminal has
                    // DS_SCAN_MONITORING and the device passes CanScanMonitoring. Otherwise the
                    // else branch greys all five columns of every number on the page and the
                    // change-interval cell.
                    if (
                        TData.AllSettingList.Contains("DS_SCAN_MONITORING")
                        && Device.CanScanMonitoring(strDVType)
                    )
                    {
                        //--監視スキャン種別（複数 可）
                        for (int i = m_Cols_Start_Offset; i <= m_Cols_End_Offset; i++)
                        {
                            // Monitoring number i maps to ScanMonitoring entry i-1. Numbers beyond
                            // the list's count keep empty cells; with three entries on page 1..50,
                            // only numbers 1..3 are filled.
                            if (TData.ScanMonitoring.Count >= i)
                            {
                                // SubStringData splits the entry: item 0 is the type, and item 1
                                // goes to the terminal-number column for type "1" or to the camera
                                // column for type "2". Type "1" greys both camera columns, and
                                // type "2" greys the terminal-number and selection columns. Any
                                // other type greys nothing.
                                ss = SSCommon.SubStringData(SSCommon.GetArrayItem(TData.ScanMonitoring, i - 1));
                                gdBase.SetData(row, "DS_SCAN_MONITORING_TYPE_" + i.ToString(), SSCommon.GetArrayItem(ss, 0));
                                if (SSCommon.GetArrayItem(ss, 0) == "1")
                                {
                                    //--端末番号
                                    gdBase.SetData(row, "DS_SCAN_MONITORING_TNO_" + i.ToString(), SSCommon.GetArrayItem(ss, 1));
                                    //--監視カメラスキャン対象
                                    gdBase.GetCellRange(row, gdBase.Cols["DS_SCAN_MONITORING_CAMERA_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    gdBase.GetCellRange(row, gdBase.Cols["DS_SCAN_MONITORING_CAMERA_LIST_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                }
                                else if (SSCommon.GetArrayItem(ss, 0) == "2")
                                {
                                    //--監視カメラスキャン対象
                                    gdBase.SetData(row, "DS_SCAN_MONITORING_CAMERA_" + i.ToString(), SSCommon.GetArrayItem(ss, 1));
                                    //--端末番号
                                    gdBase.GetCellRange(row, gdBase.Cols["DS_SCAN_MONITORING_TNO_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    gdBase.GetCellRange(row, gdBase.Cols["DS_SCAN_MONITORING_SELECT_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                }
                            }
                            //--button
                            gdBase.ColumnSetToTermSelectButton("DS_SCAN_MONITORING_SELECT_" + i.ToString());
                            // The selection and camera-list columns are turned into button columns
                            // for every number on the page, whether or not an entry exists for it.
                            gdBase.ColumnSetToNetworkCameraSelectButton("DS_SCAN_MONITORING_CAMERA_LIST_" + i.ToString());
                        }
                        // The change-interval value is written only on this supported path; on the
                        // unsupported path the cell stays empty and greyed.
                        gdBase.SetTermData(row, "DS_SCAN_MONITORING_CHG_SINK", TData, ReleaseType);
                    }
                    else
                    {
                        //--対象外
                        for (int i = m_Cols_Start_Offset; i <= m_Cols_End_Offset; i++)
                        {
                            gdBase.GetCellRange(row, gdBase.Cols["DS_SCAN_MONITORING_TYPE_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            gdBase.GetCellRange(row, gdBase.Cols["DS_SCAN_MONITORING_TNO_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            gdBase.GetCellRange(row, gdBase.Cols["DS_SCAN_MONITORING_SELECT_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            gdBase.GetCellRange(row, gdBase.Cols["DS_SCAN_MONITORING_CAMERA_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            gdBase.GetCellRange(row, gdBase.Cols["DS_SCAN_MONITORING_CAMERA_LIST_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                        gdBase.GetCellRange(row, gdBase.Cols["DS_SCAN_MONITORING_CHG_SINK"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    //--受付通話参照／使用
                    gdBase.SetTermData(row, "DS_MONITORING_REFUSE_SET", TData, ReleaseType);
                    //--通知音種類番号
                    if (ReleaseType == "IX")
                    {
                        // IX terminals use the default sound list; other releases use the
                        // device-specific Ver3 list.
                        targetSound = SSCommon.CreateDefaultSoundsList();
                    }
                    else
                    {
                        targetSound = SSCommon.CreateDefaultSoundsListVer3(strDVType);
                    }
                    // The terminal's user sounds are merged with the chosen defaults into this
                    // cell's list, and the list is attached before SetTermData writes the value.
                    gdBase.SetCellCmbData(SSCommon.CreateSoundsList(TData.UserSounds, targetSound), row, gdBase.Cols["DS_MONITORING_NOTICE_TONE_KIND_NO"].Index);
                    gdBase.SetTermData(row, "DS_MONITORING_NOTICE_TONE_KIND_NO", TData, ReleaseType);
                    //--
                    if (Device.CanNotMonitoringNotice(strDVType))
                    {
                        // Devices that match CanNotMonitoringNotice keep their value but get the
                        // tone cell greyed.
                        gdBase.GetCellRange(row, gdBase.Cols["DS_MONITORING_NOTICE_TONE_KIND_NO"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    //--LED接続
                    gdBase.SetTermData(row, "DS_MONITORING_RECEIVE_LED", TData, ReleaseType);
                    if (Device.CanNotMonitoringReceiveLed(strDVType))
                    {
                        // The LED cell follows the same pattern: the value is written first, then
                        // greyed when the device matches CanNotMonitoringReceiveLed.
                        gdBase.GetCellRange(row, gdBase.Cols["DS_MONITORING_RECEIVE_LED"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    //--
                    gdBase.Rows[row].Height = 27;
                    // A row counts as shown only if it is visible after MakeHeaderData and the
                    // fills above.
                    if (gdBase.Rows[row].Visible) { bExistData = true; }
                    row++;
                }
                // When no visible terminal row was added, a not-found message appears, except
                // while SSCommon.g_Opening is set.
                if (!bExistData && !SSCommon.g_Opening)
                {
                    SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="SqlConn"></param>
        public void RefreshTerminalRowsDisp(SQLiteConnection SqlConn)
        {
            try
            {
                // Rebuilds only the terminal rows. The columns and page bounds are kept, so the
                // same monitoring numbers stay on screen.
                gdBase.Rows.Count = ROW_COUNT;
                MakeGridRowsData(SqlConn);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="intRow"></param>
        /// <param name="intCol"></param>
        private void CheckMonitoringType(int intRow, int intCol)
        {
            // Recolours the four companion columns of one monitoring number after its type cell
            // changes. It scans the page to find the number whose type column is intCol; for any
            // other column the loop ends with nothing changed.
            try
            {
                string strValue = string.Empty;
                for (int i = m_Cols_Start_Offset; i <= m_Cols_End_Offset; i++)
                {
                    if (intCol == gdBase.Cols["DS_SCAN_MONITORING_TYPE_" + i.ToString()].Index)
                    {
                        //--端末
                        strValue = SSCommon.TryParseString(gdBase.GetData(intRow, intCol));
                        // An empty type counts as "0", so clearing a type makes all four companion
                        // columns editable again.
                        if (string.IsNullOrEmpty(strValue)) { strValue = "0"; }
                        //--
                        switch (strValue)
                        {
                            // Type "0" makes all four columns editable, "1" makes terminal number
                            // and selection editable and greys both camera columns, and "2" does
                            // the reverse. Unknown values leave the colours unchanged. The editing
                            // colour is applied afterwards by ChangeColorEdit, not here.
                            case "0":
                                gdBase.GetCellRange(intRow, gdBase.Cols["DS_SCAN_MONITORING_TNO_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                gdBase.GetCellRange(intRow, gdBase.Cols["DS_SCAN_MONITORING_SELECT_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                gdBase.GetCellRange(intRow, gdBase.Cols["DS_SCAN_MONITORING_CAMERA_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                gdBase.GetCellRange(intRow, gdBase.Cols["DS_SCAN_MONITORING_CAMERA_LIST_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                break;
                            case "1":
                                gdBase.GetCellRange(intRow, gdBase.Cols["DS_SCAN_MONITORING_TNO_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                gdBase.GetCellRange(intRow, gdBase.Cols["DS_SCAN_MONITORING_SELECT_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                gdBase.GetCellRange(intRow, gdBase.Cols["DS_SCAN_MONITORING_CAMERA_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                gdBase.GetCellRange(intRow, gdBase.Cols["DS_SCAN_MONITORING_CAMERA_LIST_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                break;
                            case "2":
                                gdBase.GetCellRange(intRow, gdBase.Cols["DS_SCAN_MONITORING_TNO_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                gdBase.GetCellRange(intRow, gdBase.Cols["DS_SCAN_MONITORING_SELECT_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                gdBase.GetCellRange(intRow, gdBase.Cols["DS_SCAN_MONITORING_CAMERA_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                gdBase.GetCellRange(intRow, gdBase.Cols["DS_SCAN_MONITORING_CAMERA_LIST_" + i.ToString()].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                break;
                            default:
                                break;
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        private void ChangeColorEdit(int topRow, int btmRow, int topCol, int btmCol)
        {
            // Marks pasted terminal-number and camera cells with the editing colour for each
            // monitoring number on the page, skipping greyed cells. Every cell in the range is
            // tested against every numbered column, so the cost grows with rows times page width
            // times selected columns.
            try
            {
                var target = "";
                for (int rows = topRow; rows <= btmRow; rows++)
                {
                    for (int i = m_Cols_Start_Offset; i <= m_Cols_End_Offset; i++)
                    {
                        // target holds the type of the current number in this row and is reset per
                        // number. Because MakeGridColsTitle puts each type column before its
                        // terminal-number and camera columns, a type column inside the range is
                        // read first, with empty counted as "0".
                        target = "";
                        for (int cols = topCol; cols <= btmCol; cols++)
                        {
                            if (gdBase.GetCellRange(rows, cols).StyleNew.BackColor == SSConst.m_ColorUnEditable)
                            {
                                continue;
                            }
                            if (cols == gdBase.Cols["DS_SCAN_MONITORING_TYPE_" + i.ToString()].Index)
                            {
                                target = SSCommon.TryParseString(gdBase.GetData(rows, cols));
                                if (string.IsNullOrEmpty(target))
                                {
                                    target = "0";
                                }
                            }
                            if (cols == gdBase.Cols["DS_SCAN_MONITORING_TNO_" + i.ToString()].Index)
                            {
                                if (string.IsNullOrEmpty(target))
                                {
                                    // When the type column lies outside the pasted range or is
                                    // greyed, the type is read straight from the grid without the
                                    // "0" default, so an empty type marks both the terminal-number
                                    // and camera cells.
                                    target = SSCommon.TryParseString(gdBase.GetData(rows, gdBase.Cols["DS_SCAN_MONITORING_TYPE_" + i.ToString()].Index));
                                }
                                // The terminal-number cell is marked unless the type is "2"; for
                                // type "1" it is marked and the camera cell is not.
                                if (target != "2")
                                {
                                    var range = gdBase.GetCellRange(rows, cols);
                                    range.StyleNew.BackColor = SSConst.m_ColorEditing;
                                }
                            }
                            if (cols == gdBase.Cols["DS_SCAN_MONITORING_CAMERA_" + i.ToString()].Index)
                            {
                                if (string.IsNullOrEmpty(target))
                                {
                                    target = SSCommon.TryParseString(gdBase.GetData(rows, gdBase.Cols["DS_SCAN_MONITORING_TYPE_" + i.ToString()].Index));
                                }
                                // The camera cell is marked unless the type is "1". The selection
                                // and camera-list columns are never recoloured here.
                                if (target != "1")
                                {
                                    var range = gdBase.GetCellRange(rows, cols);
                                    range.StyleNew.BackColor = SSConst.m_ColorEditing;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void gdBase_SetupEditor(object sender, RowColEventArgs e)
        {
            try
            {
                // For text editors, attaches a new copy/paste menu each time an editor is set up.
                // Both items first call FinishEditing so the editor's text is committed before the
                // range operation. Paste replays gdBase_AfterEdit over the selection, skipping
                // bool-typed columns, and does not call ChangeColorEdit.
                if (gdBase.Editor is TextBox)
                {
                    ContextMenuStrip menu = new ContextMenuStrip();
                    menu.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                    menu.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);
                    menu.Items[0].Click += delegate
                    {
                        this.gdBase.FinishEditing();
                        this.gdBase.CellRangeCopy();
                    };
                    menu.Items[1].Click += delegate
                    {
                        this.gdBase.FinishEditing();
                        this.gdBase.CellRangePaste();
                        int rowFrom = gdBase.Row;
                        int colFrom = gdBase.Col;
                        int rowTo = gdBase.RowSel;
                        int colTo = gdBase.ColSel;
                        //--
                        for (int cols = colFrom; cols <= colTo; cols++)
                        {
                            for (int rows = rowFrom; rows <= rowTo; rows++)
                            {
                                if (this.gdBase.Cols[cols].DataType == null || !this.gdBase.Cols[cols].DataType.Equals(typeof(bool)))
                                {
                                    gdBase_AfterEdit(sender, new RowColEventArgs(rows, cols));
                                }
                            }
                        }
                    };
                    //--
                    gdBase.Editor.ContextMenuStrip = menu;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            // Handles Delete and Ctrl+X clearing, plus Ctrl+V, Shift+Insert and Ctrl+C, while the
            // grid is not editing. The selection corners are first put into ascending order, as in
            // the grid menu's paste.
            try
            {
                //--target cell
                int Row = gdBase.Row;
                int Col = gdBase.Col;
                int RowSel = gdBase.RowSel;
                int ColSel = gdBase.ColSel;
                if (Row > RowSel) { var value = Row; Row = RowSel; RowSel = value; }
                if (Col > ColSel) { var value = Col; Col = ColSel; ColSel = value; }
                //--data
                string targetValue = SSCommon.TryParseString(gdBase.GetData(Row, Col));
                //--
                if (e.KeyCode == Keys.Delete || e.KeyData == (Keys.Control | Keys.X))
                {
                    for (int cols = Col; cols <= ColSel; cols++)
                    {
                        // Columns 0..4 are the fixed header columns and are never cleared.
                        if (cols <= 4)
                        {
                            continue;
                        }
                        var colName = gdBase.Cols[cols].Name;
                        // A selection that includes a list-selector column ends the key handling
                        // as handled. Because the check runs column by column, selected columns to
                        // its left have already been cleared by then.
                        if (
                            colName == "DS_MAX_MONITOR_TIME_SELECT"
                            || colName == "DS_SCAN_MONITORING_CHG_SINK"
                            || colName == "DS_MONITORING_REFUSE_SET"
                            || colName == "DS_MONITORING_NOTICE_TONE_KIND_NO"
                            || colName == "DS_MONITORING_RECEIVE_LED"
                        )
                        {
                            e.Handled = true;
                            return;
                        }
                        for (int rows = Row; rows <= RowSel; rows++)
                        {
                            // Greyed cells are skipped, judged by the displayed back colour, and
                            // every other cell is set to an empty string through CellEditable.
                            if (gdBase.GetCellRange(rows, cols).StyleDisplay.BackColor != SSConst.m_ColorUnEditable)
                            {
                                gdBase.CellEditable(rows, cols, "");
                            }
                        }
                    }
                }
                else if (e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    // The key is marked handled, and the paste goes through CellRangePaste
                    // followed by the same AfterEdit replay and ChangeColorEdit call as the grid
                    // menu's paste item.
                    e.Handled = true;
                    gdBase.CellRangePaste();
                    int Row2 = gdBase.Row;
                    int Col2 = gdBase.Col;
                    int RowSel2 = gdBase.RowSel;
                    int ColSel2 = gdBase.ColSel;
                    if (Row2 > RowSel2) { var value = Row2; Row2 = RowSel2; RowSel2 = value; }
                    if (Col2 > ColSel2) { var value = Col2; Col2 = ColSel2; ColSel2 = value; }
                    //--
                    for (int cols = Col2; cols <= ColSel2; cols++)
                    {
                        for (int rows = Row2; rows <= RowSel2; rows++)
                        {
                            gdBase_AfterEdit(sender, new RowColEventArgs(rows, cols));
                        }
                    }
                    ChangeColorEdit(Row2, RowSel2, Col2, ColSel2);
                }
                else if (e.KeyData == (Keys.Control | Keys.C))
                {
                    e.Handled = true;
                    gdBase.CellRangeCopy();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void gdBase_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            try
            {
                // Delete and Backspace return at once, so the editor deletes text normally.
                if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                {
                    return;
                }
                Keys key = e.KeyData & Keys.KeyCode;
                Keys mod = Control.ModifierKeys & Keys.Alt;
                // Alt+Enter is swallowed in a single-line TextBox editor. For other editors the
                // null-conditional gives null, which is not false, so the key passes through.
                if ((gdBase.Editor as TextBox)?.Multiline == false && key == Keys.Enter && mod == Keys.Alt)
                {
                    e.Handled = true;
                    return;
                }
                //--Paste event
                if ((e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Shift | Keys.Insert)))
                {
                    // A paste typed inside the editor commits the edit, pastes the clipboard
                    // range, sorts the corners and replays AfterEdit for non-bool columns;
                    // ChangeColorEdit is not called on this path.
                    e.Handled = true;
                    gdBase.FinishEditing();
                    gdBase.CellRangePaste();
                    //--
                    int rowFrom = gdBase.Row;
                    int colFrom = gdBase.Col;
                    int rowTo = gdBase.RowSel;
                    int colTo = gdBase.ColSel;
                    if (rowFrom > rowTo) { var value = rowFrom; rowFrom = rowTo; rowTo = value; }
                    if (colFrom > colTo) { var value = colFrom; colFrom = colTo; colTo = value; }
                    //--
                    for (int cols = colFrom; cols <= colTo; cols++)
                    {
                        for (int rows = rowFrom; rows <= rowTo; rows++)
                        {
                            if (this.gdBase.Cols[cols].DataType == null || !this.gdBase.Cols[cols].DataType.Equals(typeof(bool)))
                            {
                                gdBase_AfterEdit(gdBase, new RowColEventArgs(rows, cols));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gdBase_AfterEdit(object sender, RowColEventArgs e)
        {
            // Runs after each typed edit and is replayed for every pasted cell. Fixed columns
            // (index 4 or less) and greyed cells are ignored. A read connection is opened only for
            // cells that pass both tests, and finally closes it on every path; SqlConn is still
            // null when nothing was opened.
            SQLiteConnection SqlConn = null;
            try
            {
                int intRow = e.Row;
                int intCol = e.Col;
                string value = SSCommon.TryParseString(gdBase.GetData(intRow, intCol));
                TerminalBaseDataList target = null;
                //--
                if (intCol > 4)
                {
                    if (!(gdBase.GetCellRange(intRow, intCol).StyleNew.BackColor == SSConst.m_ColorUnEditable))
                    {
                        //-- 変更されている端末
                        SqlConn = SQLCommon.ROpenDataBese();
                        // The edited terminal is identified by the BI_NODE_NO value in the same
                        // row.
                        var tnumber = SSCommon.TryParseString(gdBase.GetData(intRow, "BI_NODE_NO"));
                        target = MainDataList.TerminalBaseList[tnumber];
                        if (intCol == gdBase.Cols["DS_MAX_MONITOR_TIME_SELECT"].Index)
                        {
                            var colRange = gdBase.GetCellRange(intRow, gdBase.Cols["DS_MAX_MONITOR_TIME"].Index);
                            // Selector "-1" greys the time cell, and "0" compares the stored time
                            // with the grid's time. Other selector values leave the time cell's
                            // colour as it is.
                            switch (value)
                            {
                                case "-1":
                                    colRange.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    break;
                                case "0":
                                    var data = string.Empty;
                                    // The stored value is read under the same IX or VER3 key that
                                    // MakeGridRowsData used, and a stored "-1" counts as empty.
                                    if (SSCommon.ChkReleaseType(target) == "IX")
                                    {
                                        data = SSCommon.DBDataRead(SqlConn, tnumber, "DS_MAX_MONITOR_TIME");
                                        if (data == "-1")
                                        {
                                            data = string.Empty;
                                        }
                                    }
                                    else
                                    {
                                        data = SSCommon.DBDataRead(SqlConn, tnumber, "DS_MAX_MONITOR_TIME_VER3");
                                        if (data == "-1")
                                        {
                                            data = string.Empty;
                                        }
                                    }
                                    var newData = SSCommon.TryParseString(gdBase.GetData(intRow, "DS_MAX_MONITOR_TIME"));
                                    // Equal values restore the editable colour, and different
                                    // values get the editing colour. A stored "-1" with a blank
                                    // grid time compares as equal, while a stored "30" against a
                                    // grid value of "60" is marked as edited.
                                    if (data == newData)
                                    {
                                        colRange.StyleNew.BackColor = SSConst.m_ColorEditable;
                                    }
                                    else
                                    {
                                        colRange.StyleNew.BackColor = SSConst.m_ColorEditing;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        // Called for every accepted column, but it only changes colours when
                        // intCol is a monitoring-type column.
                        CheckMonitoringType(intRow, intCol);
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return;
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            try
            {
                // Publishes the selected terminal's number into the shared
                // SSCommon.g_TerminalNumber whenever the selection moves. Header rows, below Fixed
                // plus Frozen (5), clear it, and the parent then refreshes its device-type label
                // from the value.
                if (gdBase.Row >= gdBase.Rows.Fixed + gdBase.Rows.Frozen)
                {
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(gdBase.GetData(gdBase.Row, "BI_NODE_NO"));
                }
                else
                {
                    SSCommon.g_TerminalNumber = string.Empty;
                }
                //--端末選択更新
                ((Parent)ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose, then calls the base
            // class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListMonitoring));
            this.gdBase = new SupportTool.Controls.BaseGrid();
            this.lblInputRequired = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            //--gdBase
            this.gdBase.AllowDragging = AllowDraggingEnum.None;
            this.gdBase.AllowMerging = AllowMergingEnum.Custom;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdBase.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.gdBase.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(496, 396);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            //--lblInputRequired
            this.lblInputRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInputRequired.AutoSize = true;
            this.lblInputRequired.BackColor = System.Drawing.Color.Transparent;
            this.lblInputRequired.ForeColor = System.Drawing.Color.Red;
            this.lblInputRequired.Location = new System.Drawing.Point(404, 9);
            this.lblInputRequired.Name = "lblInputRequired";
            this.lblInputRequired.Size = new System.Drawing.Size(35, 12);
            this.lblInputRequired.TabIndex = 7;
            this.lblInputRequired.Text = "label1";
            //--ListMonitoring
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(496, 396);
            this.Controls.Add(this.lblInputRequired);
            this.Controls.Add(this.gdBase);
            this.Name = "ListMonitoring";
            this.Text = "ListMonitoring";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
