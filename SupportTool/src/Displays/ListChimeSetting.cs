/*
 * Builds and edits a grid of chime schedules with one row per terminal. Each row has five frozen
 * header columns, followed by hour, minute and sound columns for each enabled weekday slot and for
 * the individual slots of one calendar date. SettingGrid creates the columns from the header
 * captions and fills three parallel name lists (hour, minute, sound), which every later method
 * indexes by the same position. RedisplayGrid and IndividualSchedUpdate fill rows from each
 * terminal's stored data. On save, IsSaveChime checks each row whose hidden EDIT_ROW cell is true
 * through ErrCheckChime, then rebuilds weekly and individual records through the two Save methods
 * and writes them per terminal, while the shared calendar date in SSCommon decides which date's
 * individual slots are shown and saved.
 */
namespace SupportTool.Displays
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using SupportTool.Commons;
    using SupportTool.ConfigFiles;
    using static SupportTool.Ixg.ConfigFiles.SystemDataList;

    /// <summary>チャイム設定一覧画面を表す Form です。</summary>
    public class ListChimeSetting : SupportTool.Forms.ChildDisplay
    {
        /// <summary>
        /// Five header rows sit above the terminal rows. ROWS_COUNT equals ROWS_FIXED, so setting
        /// Rows.Count to it leaves only the header, and terminal rows are then appended one per
        /// terminal with Rows.Add. ROWS_FROZEN is zero, so no data row stays pinned while
        /// scrolling.
        /// </summary>
        private const int ROWS_COUNT = 5;
        private const int ROWS_FIXED = 5;
        private const int ROWS_FROZEN = 0;
        /// <summary>
        /// Columns 0 to 4 are the per-terminal header columns. InitializeGrid sets Cols.Fixed to 0
        /// and Cols.Frozen to COLS_FROZEN, so these five stay visible while scrolling but remain
        /// ordinary columns. Several handlers test for a column index above 4 to skip them, so
        /// those tests depend on this value staying five.
        /// </summary>
        private const int COLS_FIXED = 5;
        private const int COLS_FROZEN = 5;

        /// <summary>
        /// Prefix of weekly schedule column names. It is handed to GetWeekIndex together with a
        /// full column name to pick which day's dictionary in ChimeWeeklySched a slot belongs to.
        /// </summary>
        private const string WEEKLY_SCHED_BEFORE = "FU_CHIME_WEEKLY_SCHED_";

        /// <summary>
        /// Keys of the non-schedule columns added by the default branch of SettingGrid;
        /// MakeListData fills these columns for each terminal row.
        /// </summary>
        private List<string> m_aryMidList = null;
        /// <summary>
        /// Hour, minute and sound column names, appended together three at a time in SettingGrid,
        /// so position i in each list refers to the same slot. Every loop in this class indexes the
        /// minute and sound lists with the hour list's counter, so an entry must never be added to
        /// only one of them.
        /// </summary>
        private List<string> m_aryMidListSchH = null;
        private List<string> m_aryMidListSchM = null;
        private List<string> m_aryMidListSchS = null;
        /// <summary>
        /// Thread that shows the progress message during NextSchedule; the finally block there
        /// hands it to ThreadDialogEnd to close the dialog.
        /// </summary>
        private Thread m_Thread = null;

        private System.ComponentModel.IContainer components = null;

        public SupportTool.Controls.BaseGrid gdBase;

        /// <summary>
        /// Name of the first individual-schedule hour column, set once per SettingGrid run. Weekly
        /// and individual slots share the three name lists, and the code splits them by comparing a
        /// column's index with this column's index: lower means weekly, equal or higher means
        /// individual.
        /// </summary>
        private string m_IndividualScheduleStartColName = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="SqlConn">
        /// SqlConnection
        /// </param>
        public ListChimeSetting(SQLiteConnection SqlConn)
        {
            // The grid must exist before anything else, so InitializeComponent runs first and
            // InitializeGrid then builds columns and rows. This form's own event handlers are
            // attached only after the grid is filled, so building the rows does not trigger them.
            // Any exception is shown through MessageError instead of leaving the constructor.
            try
            {
                SupportTool.Commons.SSCommon.WriteLog("Debug::ListChimeSetting::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::START");

                // コンポーネントの初期化
                this.InitializeComponent();

                // Builds the header, the schedule columns and one row per filtered terminal; see
                // SettingGrid for the column layout.
                this.InitializeGrid(SqlConn);

                // コンテキストメニュー初期化
                this.gdBase.InitializeContextMenu();

                // Sets the font of the grid's first style. The scroll bars then change from the
                // designer's vertical-only setting to both bars, because the slot columns extend
                // far to the right.
                this.gdBase.Styles[0].Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                this.gdBase.ScrollBars = ScrollBars.Both;
                this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;

                // AfterEdit, SelChange and KeyDown go to this form's handlers, while edit-key,
                // mouse, validation and context-menu events use the grid's own BaseGrid handlers.
                this.gdBase.AfterEdit += new RowColEventHandler(this.gdBase_AfterEdit);
                this.gdBase.SelChange += new EventHandler(this.gdBase_SelChange);
                this.gdBase.KeyDown += new KeyEventHandler(this.gdBase_KeyDown);
                this.gdBase.KeyDownEdit += new KeyEditEventHandler(this.gdBase.BaseGrid_KeyDownEdit);
                this.gdBase.MouseClick += new MouseEventHandler(this.gdBase.BaseGrid_MouseClick);
                this.gdBase.ValidateEdit += new ValidateEditEventHandler(this.gdBase.BaseGrid_ValidateEdit);
                this.gdBase.ContextMenuStrip.Opening += new CancelEventHandler(this.gdBase.BaseGrid_ContextMenuStrip_Opening);

                // The window title combines the tree menu text of the Sunday weekly key with the
                // system name label and the configured system name. It indexes MainDataList
                // directly, so that data must already be loaded when this form is constructed.
                this.Text = ConfigFiles.MainDataList.TreeMenuNodes["FU_CHIME_WEEKLY_SCHED_SUN"].NodeText + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

                this.gdBase.SetColsTextAlign();

                // コントロールのテキスト取得
                SupportTool.Commons.SSCommon.SetControlText(this.Controls, this.Name);

                SupportTool.Commons.SSCommon.WriteLog("Debug::ListChimeSetting::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::END  ");
            }
            catch (Exception ex)
            {
                // Failures are reported through MessageError and swallowed, so the form is still
                // created even if grid building stopped partway.
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッドを初期化する
        /// </summary>
        private void InitializeGrid(SQLiteConnection SqlConn)
        {
            // Resets the grid to its header layout and fills it. BeginUpdate suspends repainting
            // until the finally block's EndUpdate, which runs whether SettingGrid succeeds or
            // throws.
            try
            {
                this.gdBase.BeginUpdate();
                // Merging applies to fixed cells only, so the multi-row captions made by
                // MakeHeader can span cells while terminal rows stay separate.
                this.gdBase.AllowMergingFixed = AllowMergingEnum.FixedOnly;
                this.gdBase.Cols.Count = COLS_FIXED;
                this.gdBase.Rows.Count = ROWS_COUNT;
                this.gdBase.Rows.Fixed = ROWS_FIXED;
                this.gdBase.Rows.Frozen = ROWS_FROZEN;
                this.gdBase.Cols.Count = COLS_FIXED;
                this.gdBase.Cols.Fixed = 0;
                this.gdBase.Cols.Frozen = COLS_FROZEN;

                // The shared calendar date starts at today. It supplies the individual-schedule
                // date shown in the header and the date key used when reading and saving
                // individual slots.
                SSCommon.g_dtCalendarDate = DateTime.Today;

                this.gdBase.MakeHeader();

                // The name lists must be new, empty lists before SettingGrid runs, because it
                // appends to them while creating columns.
                this.m_aryMidList = new List<string>();

                this.m_aryMidListSchH = new List<string>();
                this.m_aryMidListSchM = new List<string>();
                this.m_aryMidListSchS = new List<string>();
                this.SettingGrid(SqlConn);
            }
            catch (Exception ex)
            {
                SupportTool.Commons.SSCommon.WriteLog("Exception::ListChimeSetting::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                // Logs with the method name and rethrows, so the constructor's handler shows the
                // error.
                throw;
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// グリット CellEditable
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void gdBase_AfterEdit(object sender, RowColEventArgs e)
        {
            // After a cell edit, only columns past the five header columns are considered, and
            // only cells whose displayed background is not the uneditable color are passed to the
            // grid's CellEditable with an empty string; header and locked cells are left alone.
            // Example: an edit at column 3 does nothing, while an edit at column 5 on an editable
            // cell calls CellEditable(row, 5, "").
            try
            {
                int lngCols;                                    // 列
                int lngRows;                                    // 行

                // 列
                lngCols = e.Col;

                // 行
                lngRows = e.Row;

                // 列インデックスが4以下の場合は、スルー
                if (4 < lngCols)
                {
                    // セルの色が編集可セルのみ
                    if (this.gdBase.GetCellRange(lngRows, lngCols).StyleDisplay.BackColor != SupportTool.Commons.SSConst.m_ColorUnEditable)
                    {
                        // CellEditableへ
                        this.gdBase.CellEditable(lngRows, lngCols, string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 選択範囲が変更されました。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            // Publishes the selected terminal number to the shared SSCommon.g_TerminalNumber and
            // refreshes the parent form's device type label. Rows below Rows.Fixed plus
            // Rows.Frozen (five here) are header rows, so selecting one clears the number.
            try
            {
                // 固定行より大きい場合
                if (this.gdBase.Row >= this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen)
                {
                    // Reads the BI_NODE_NO column by name on the current row; TryParseString turns
                    // the cell value into the string stored in the shared field.
                    Commons.SSCommon.g_TerminalNumber = Commons.SSCommon.TryParseString(this.gdBase.GetData(this.gdBase.Row, "BI_NODE_NO"));
                }
                else
                {
                    Commons.SSCommon.g_TerminalNumber = string.Empty;
                }

                ((Parent)this.ParentForm).SetDeviceTypeLabel(Commons.SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// gdBaseのキー操作
        ///   Delete：削除
        ///   ペースト：範囲貼り付け
        ///   コピー：範囲コピー
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            // Handles Delete, paste and copy over the current selection. Row and RowSel, and Col
            // and ColSel, can come in either order depending on the drag direction, so they are
            // swapped into ascending pairs before looping. Example: dragging from row 9 up to row
            // 6 gives Row 9 and RowSel 6, which become 6 and 9.
            try
            {
                int lngRow = this.gdBase.Row;                              // 行
                int lngCol = this.gdBase.Col;                              // カラム
                int lngRowSel = this.gdBase.RowSel;                        // 行の終了印
                int lngColSel = this.gdBase.ColSel;                        // カラムの終了印

                // 行入替は行小さい方から大きい方に変更する
                if (lngRow > lngRowSel)
                {
                    int lngTmp = lngRow;
                    lngRow = lngRowSel;
                    lngRowSel = lngTmp;
                }

                // 列入替は列小さい方から大きい方に変更する
                if (lngCol > lngColSel)
                {
                    int lngTmp = lngCol;
                    lngCol = lngColSel;
                    lngColSel = lngTmp;
                }

                // 削除
                if (e.KeyCode == Keys.Delete)
                {
                    // Delete walks the selected columns from left to right, skipping the five
                    // header columns. In a schedule column, only names containing _START (the hour
                    // and minute columns) are cleared. The first schedule column without _START,
                    // such as a sound column, marks the key handled and returns, so selected
                    // columns to its right keep their values. Columns that are not schedule
                    // columns are cleared like start columns.
                    for (int intColCnt = lngCol; intColCnt <= lngColSel; intColCnt++)
                    {
                        // 固定列以外
                        if (4 < intColCnt)
                        {
                            // スケジュール列の場合
                            if (this.gdBase.Cols[intColCnt].Name.Contains("FU_CHIME_WEEKLY_SCHED_SUN")
                             || this.gdBase.Cols[intColCnt].Name.Contains("FU_CHIME_WEEKLY_SCHED_MON")
                             || this.gdBase.Cols[intColCnt].Name.Contains("FU_CHIME_WEEKLY_SCHED_TUE")
                             || this.gdBase.Cols[intColCnt].Name.Contains("FU_CHIME_WEEKLY_SCHED_WED")
                             || this.gdBase.Cols[intColCnt].Name.Contains("FU_CHIME_WEEKLY_SCHED_THR")
                             || this.gdBase.Cols[intColCnt].Name.Contains("FU_CHIME_WEEKLY_SCHED_FRI")
                             || this.gdBase.Cols[intColCnt].Name.Contains("FU_CHIME_WEEKLY_SCHED_SAT")
                             || this.gdBase.Cols[intColCnt].Name.Contains("FU_CHIME_INDIVIDUAL_SCHED"))
                            {
                                // 開始列以外は削除しない
                                if (!this.gdBase.Cols[intColCnt].Name.Contains("_START"))
                                {
                                    e.Handled = true;
                                    return;
                                }
                            }

                            // Each selected row's cell in this column goes through CellEditable
                            // with an empty string, but only when its displayed background is not
                            // the uneditable color, so locked cells keep their values.
                            for (int intRowCnt = lngRow; intRowCnt <= lngRowSel; intRowCnt++)
                            {
                                // 編集可セルを変更したか
                                if (this.gdBase.GetCellRange(intRowCnt, intColCnt).StyleDisplay.BackColor != SupportTool.Commons.SSConst.m_ColorUnEditable)
                                {
                                    this.gdBase.CellEditable(intRowCnt, intColCnt, string.Empty);
                                }
                            }
                        }
                    }
                }

                // ペースト
                else if (e.KeyData == (Keys.V | Keys.Control) || e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    // Shift+Insert pastes the same way as Ctrl+V. Handled is set before the range
                    // paste runs, so the key counts as consumed here.
                    e.Handled = true;
                    this.gdBase.CellRangePaste();
                }

                // コピー
                else if (e.KeyData == (Keys.C | Keys.Control))
                {
                    e.Handled = true;
                    // Ctrl+C is marked handled before CellRangeCopy runs, so the key is consumed
                    // here just as the paste keys are.
                    this.gdBase.CellRangeCopy();
                }
            }
            catch (Exception ex)
            {
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリットを再表示する
        /// </summary>
        /// <param name="SqlConn">SqlConnection</param>
        private void RedisplayGrid(SQLiteConnection SqlConn)
        {
            try
            {
                // Rebuilds the terminal rows after a display change, using the columns and name
                // lists that SettingGrid already created. Rows are written from index ROWS_FIXED
                // upward, one per terminal in the display range. DispChange cuts the grid back to
                // the header rows beforehand, so each Rows.Add creates the row that intRowCnt then
                // points at.
                string strSchdNo = null;                // スケジュール番号
                int intMaxDisp = 0;                     // スケジュール番号の表示桁数
                int intRowCnt = ROWS_FIXED;             // グリッドの行Index

                TerminalDataList TerminalData = new TerminalDataList();         // 端末情報
                TerminalBaseDataList TermBaseData = null;             // 端末基本情報
                string strDeviceType = string.Empty;                  // 機種
                string strDeviceTypeName = null;            // 機種名

                List<string> intCmbSound = null;                      // コンボボックス(サウンド)
                string strCmbSoundData = string.Empty;                // コンボボックス(サウンド)
                string strReleaseType = string.Empty;                 // 放送モード

                string strDateChk = null;                   // 日付チェック
                List<string> aryCmbSound = null;           // コンボボックス(サウンド)配列
                List<string> strData = null;               // スケジュールデータ
                List<string> strArryTime = null;           // 時,分

                // Digit count of a slot number for up to 50 slots. It is the suffix length cut
                // from column names below, so it must match the width ZeroFillFormat used when
                // SettingGrid named the columns.
                intMaxDisp = SSCommon.GetMaximumNumberOfDisplayDigits(50);

                // ディスプレイ端末番号リストから端末絞込り済みのリストを取得する。
                // 絞込みは「すべて表示」「絞込み」の2種類あり、ユーザがどちらを選択したかをリストに反映させること。
                string[] aryNodeNo = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName).Select(x => x.TERM_NO_CD).ToArray();

                // Ｇｒｉｄに表示する行の範囲を取得する。
                int begin = 0, end = 0;
                // The filtered terminal list reflects the user's show-all or filter choice.
                // GetTermDispRowsIndex narrows it to a range of indexes from begin up to but not
                // including end, matching the loop below, so only that range of terminals is
                // drawn.
                SSCommon.GetTermDispRowsIndex(ref begin, ref end, aryNodeNo.Length);

                // For each terminal: look up base data and the device type name, reload the
                // terminal's schedule data from the database into TerminalData, write the header
                // and base columns, and set up the combo lists. It then fills the weekly slots and
                // finally the individual slots for the calendar date. TerminalData is one object
                // shared by all terminals, and SettingDataInit runs on it before each read.
                for (int iTermKey = begin; iTermKey < end; iTermKey++)
                {
                    // 端末情報取得
                    TermBaseData = ConfigFiles.MainDataList.TerminalBaseList[aryNodeNo[iTermKey]];
                    strDeviceType = TermBaseData.TerminalData["BI_DEVICE_TYPE"];
                    strDeviceTypeName = ConfigFiles.MainDataList.DeviceTypes[strDeviceType].KeyName;

                    SSCommon.SettingDataInit(ref TerminalData);

                    SSCommon.IsDBDataMinimumRead(SqlConn, aryNodeNo[iTermKey], ref TerminalData, "FU_CHIME_WEEKLY_SCHED_SUN");

                    // Rows.Add appends at the end. intRowCnt tracks the same index because the
                    // grid held only header rows when the loop started.
                    this.gdBase.Rows.Add();
                    this.gdBase.MakeHeaderData(SqlConn, intRowCnt, TermBaseData, SSCommon.TryParseInt32(TermBaseData.TerminalData["CONS_NUMBER"]));
                    aryCmbSound = null;
                    aryCmbSound = SupportTool.Commons.SSCommon.CreateDefaultSoundsListVer3(strDeviceTypeName);
                    strReleaseType = SSCommon.ChkReleaseType(TermBaseData);
                    this.gdBase.MakeListData(intRowCnt, TerminalData, this.m_aryMidList, strReleaseType);

                    // Makes the row visible again, since the trailing loop may have hidden rows
                    // during an earlier display.
                    this.gdBase.Rows[intRowCnt].Visible = true;

                    // コンボボックスをセットする
                    for (int intCheck = 0; intCheck < this.m_aryMidListSchH.Count; intCheck++)
                    {
                        // コンボボックスをセット(時)
                        this.gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.HourPeriod, intRowCnt, this.gdBase.Cols[this.m_aryMidListSchH[intCheck]].Index);
                    }

                    // Hour cells get HourPeriod and minute cells get MinutePeriod as combo
                    // choices, per row, for every weekly and individual slot.
                    for (int intCheck = 0; intCheck < this.m_aryMidListSchM.Count; intCheck++)
                    {
                        // コンボボックスをセット(分)
                        this.gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.MinutePeriod, intRowCnt, this.gdBase.Cols[this.m_aryMidListSchM[intCheck]].Index);
                    }

                    // チャイム
                    for (int intCheck = 0; intCheck < this.m_aryMidListSchS.Count; intCheck++)
                    {
                        // For each sound column, MakeListDataSingle first fills the cell from
                        // TerminalData. The cell then gets a choice list that merges the
                        // terminal's user sounds with the device type's default list. If the cell
                        // now has an editor, GetComboData supplies the display text, falling back
                        // to entry 0 of DefaultSoundVer3; without an editor, the raw stored value
                        // is written, falling back to "0".
                        this.gdBase.MakeListDataSingle(intRowCnt, this.m_aryMidListSchS[intCheck], TerminalData, strReleaseType);

                        intCmbSound = SupportTool.Commons.SSCommon.CreateSoundsList(TerminalData.UserSounds, aryCmbSound);

                        // コンボボックスをセット(サウンド)
                        this.gdBase.SetCellCmbData(intCmbSound, intRowCnt, this.gdBase.Cols[this.m_aryMidListSchS[intCheck]].Index);

                        // MakeListData時に旧版をセットしているので修正
                        if (this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[this.m_aryMidListSchS[intCheck]].Index).StyleNew.Editor != null)
                        {
                            strCmbSoundData = SupportTool.Commons.SSCommon.GetComboData(TerminalData, this.m_aryMidListSchS[intCheck], this.gdBase.Cols[this.gdBase.Cols[this.m_aryMidListSchS[intCheck]].Index].Name, strReleaseType, strDeviceTypeName);

                            if (string.IsNullOrEmpty(strCmbSoundData))
                            {
                                strCmbSoundData = ConfigFiles.ComboBoxItems.DefaultSoundVer3["0"];
                            }

                            this.gdBase.SetData(intRowCnt, this.m_aryMidListSchS[intCheck], strCmbSoundData);
                        }
                        else
                        {
                            // チャイムのデータ取得(音色データを取得)
                            strCmbSoundData = SupportTool.Commons.SSCommon.TDataListRead(TerminalData, this.m_aryMidListSchS[intCheck]);
                            if (string.IsNullOrEmpty(strCmbSoundData))
                            {
                                strCmbSoundData = "0";
                            }

                            this.gdBase.SetData(intRowCnt, this.m_aryMidListSchS[intCheck], strCmbSoundData);
                        }
                    }

                    // チャイム
                    for (int intCheck = 0; intCheck < this.m_aryMidListSchH.Count; intCheck++)
                    {
                        // 個別スケジュール対象列はすべてループの対象外
                        if (this.gdBase.Cols[this.m_aryMidListSchH[intCheck]].Index >= this.gdBase.Cols[this.m_IndividualScheduleStartColName].Index)
                        {
                            // The name lists hold weekly slots first and individual slots last.
                            // The first hour column at or past the individual start column
                            // therefore ends the weekly pass, and IndividualSchedUpdate handles
                            // the rest.
                            break;
                        }

                        // The slot number comes from the column name's last intMaxDisp characters.
                        // Example: with intMaxDisp 2, FU_CHIME_WEEKLY_SCHED_MON_START_H_07 keeps
                        // 07, which is parsed to 7 and turned back into "7" for the dictionary
                        // lookup.
                        strSchdNo = SSCommon.TryParseInt32(this.m_aryMidListSchH[intCheck].Remove(0, this.m_aryMidListSchH[intCheck].Length - intMaxDisp)).ToString();
                        int intWeekIndex = SSCommon.GetWeekIndex(this.m_aryMidListSchH[intCheck], WEEKLY_SCHED_BEFORE);

                        // Only slots present in that day's ChimeWeeklySched dictionary are filled;
                        // other slots keep whatever MakeListDataSingle and the combo setup left.
                        if (TerminalData.ChimeWeeklySched[intWeekIndex].ContainsKey(int.Parse(strSchdNo)) == true)
                        {
                            strData = SupportTool.Commons.SSCommon.SubStringData(TerminalData.ChimeWeeklySched[intWeekIndex][int.Parse(strSchdNo)]);
                            // A record is split into items: item 0 is the time and items 1 and 2
                            // are the two sound parts, the order in which ChimeWeeklySchedSave
                            // joins time, sound and code with &&&. Item 0 is then split on the
                            // colon into hour and minute. Example: a record starting 08:30 gives
                            // hour 08 and minute 30.
                            strArryTime = SupportTool.Commons.SSCommon.SubStringData(SupportTool.Commons.SSCommon.GetArrayItem(strData, 0, false), ":");

                            this.gdBase.SetData(intRowCnt, this.m_aryMidListSchH[intCheck], SupportTool.Commons.SSCommon.GetArrayItem(strArryTime, 0, false));
                            // The minute goes to the minute column at the same list position. The
                            // sound column name below loses its last three characters: with a
                            // two-digit slot, FU_CHIME_WEEKLY_SCHED_MON_SOUND_NO_07 becomes
                            // FU_CHIME_WEEKLY_SCHED_MON_SOUND_NO, which is passed to
                            // GetComboDataDetail as the key.
                            this.gdBase.SetData(intRowCnt, this.m_aryMidListSchM[intCheck], SupportTool.Commons.SSCommon.GetArrayItem(strArryTime, 1, false));

                            // サウンドデータを取得して表示
                            this.gdBase.SetData(intRowCnt, this.m_aryMidListSchS[intCheck], SSCommon.GetComboDataDetail(
                                TerminalData.UserSounds,
                                this.m_aryMidListSchS[intCheck].Remove(this.m_aryMidListSchS[intCheck].Length - 3),
                                SSCommon.GetArrayItem(strData, 1, false),
                                SSCommon.GetArrayItem(strData, 2, false),
                                strReleaseType,
                                strDeviceTypeName));
                        }
                    }

                    if (strData != null)
                    {
                        strData = null;
                    }

                    if (strArryTime != null)
                    {
                        strArryTime = null;
                    }

                    // 個別スケジュール
                    strDateChk = SupportTool.Commons.SSCommon.g_dtCalendarDate.Year + "/" + SupportTool.Commons.SSCommon.ZeroFillFormat(SupportTool.Commons.SSCommon.g_dtCalendarDate.Month, 2) + "/" + SupportTool.Commons.SSCommon.ZeroFillFormat(SupportTool.Commons.SSCommon.g_dtCalendarDate.Day, 2);
                    // The date key is the calendar date as year, two-digit month and two-digit day
                    // separated by slashes, the same form ChimeIndividualSchedSave builds. The
                    // individual slots shown and saved therefore refer to the same dictionary
                    // entry.
                    IndividualSchedUpdate(SqlConn, aryNodeNo[iTermKey], intRowCnt, strDateChk, strDeviceTypeName);

                    // 表示行加算
                    intRowCnt = intRowCnt + 1;
                }

                // データが設定されなかった行は非表示に
                while (intRowCnt < this.gdBase.Rows.Count)
                {
                    // Rows after the last terminal written are hidden rather than removed.
                    this.gdBase.Rows[intRowCnt].Visible = false;

                    intRowCnt = intRowCnt + 1;
                }
            }
            catch (Exception ex)
            {
                SupportTool.Commons.SSCommon.WriteLog("Exception::ListChimeSetting::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// グリットを設定する
        /// </summary>
        private void SettingGrid(SQLiteConnection SqlConn)
        {
            // Builds the schedule columns, then one row per terminal in the display range.
            // Captions are taken from HeaderCaptions in key order, limited to keys that share the
            // Sunday weekly key's Code2 and are visible in HeaderStyles. Each key either adds a
            // base column or expands into per-slot hour, minute and sound columns. The method ends
            // by appending the hidden EDIT_ROW column after all of them.
            try
            {
                // ヘッダに存在する列を表示
                string strCode2 = null;                      // コード２
                string strKeyName = null;                   // キー名称
                string strSchdNo = null;                    // スケジュール番号
                int intMaxDisp = 0;                         // スケジュール番号の表示桁数

                strCode2 = ConfigFiles.MainDataList.HeaderCaptions["FU_CHIME_WEEKLY_SCHED_SUN"].Code2;
                // Cleared here and set by the first individual slot, so a rebuild from
                // NextSchedule records the new individual start column.
                this.m_IndividualScheduleStartColName = string.Empty;

                foreach (string strKey in ConfigFiles.MainDataList.HeaderCaptions.Keys)
                {
                    if (strCode2.Equals(ConfigFiles.MainDataList.HeaderCaptions[strKey].Code2))
                    {
                        if (ConfigFiles.MainDataList.HeaderStyles[strKey].Visible == true)
                        {
                            int intCnt = 0;
                            DateTime dtTime = SupportTool.Commons.SSCommon.g_dtCalendarDate;
                            string strTime = string.Empty;
                            int iCnt;

                            switch (strKey)
                            {
                                // 時刻(曜日)
                                case "FU_CHIME_WEEKLY_SCHED_SUN_START":
                                    // The _START captions add nothing on their own. Their hour and
                                    // minute columns are created together with the sound column by
                                    // the matching SOUND_NO case, which keeps hour, minute and
                                    // sound at the same position in the three lists.
                                    break;

                                case "FU_CHIME_WEEKLY_SCHED_MON_START":
                                    break;

                                case "FU_CHIME_WEEKLY_SCHED_TUE_START":
                                    break;

                                case "FU_CHIME_WEEKLY_SCHED_WED_START":
                                    break;

                                case "FU_CHIME_WEEKLY_SCHED_THR_START":
                                    break;

                                case "FU_CHIME_WEEKLY_SCHED_FRI_START":
                                    break;

                                case "FU_CHIME_WEEKLY_SCHED_SAT_START":
                                    break;

                                case "FU_CHIME_INDIVIDUAL_SCHED_START":
                                    break;

                                // サウンド(曜日)
                                case "FU_CHIME_WEEKLY_SCHED_SUN_SOUND_NO":
                                    // ChimeWeekly holds one enabled flag per weekday; these cases
                                    // use index 0 for Sunday through 6 for Saturday. A disabled
                                    // day adds no columns.
                                    if (ConfigFiles.MainDataList.SchedData.ChimeWeekly[0] == true)
                                    {
                                        intMaxDisp = SupportTool.Commons.SSCommon.GetMaximumNumberOfDisplayDigits(50);
                                        // Slots 1 to 50 are tried, but only those between
                                        // ChimeWeeklyStart and ChimeWeeklyEnd inclusive get
                                        // columns. Example: Start 11 and End 20 add slots 11 to
                                        // 20, which is ten slots and thirty columns for this day,
                                        // numbered by ZeroFillFormat to intMaxDisp digits.
                                        for (intCnt = 1; intCnt <= 50; intCnt++)
                                        {
                                            // スケジュールブロック確認
                                            if (intCnt >= ConfigFiles.MainDataList.SchedData.ChimeWeeklyStart && intCnt <= ConfigFiles.MainDataList.SchedData.ChimeWeeklyEnd)
                                            {
                                                strSchdNo = SupportTool.Commons.SSCommon.ZeroFillFormat(intCnt, intMaxDisp);

                                                // 時刻(時)
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_SUN_START_H_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_SUN_START", strSchdNo);
                                                // Each slot appends its hour, minute and sound names
                                                // in that order, which keeps the three lists the
                                                // same length.
                                                this.m_aryMidListSchH.Add(strKeyName);

                                                // 時刻(分)
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_SUN_START_M_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_SUN_START", strSchdNo);
                                                this.m_aryMidListSchM.Add(strKeyName);

                                                // サウンド
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_SUN_SOUND_NO_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_SUN_SOUND_NO", strSchdNo);
                                                this.m_aryMidListSchS.Add(strKeyName);
                                            }
                                        }
                                    }

                                    break;

                                case "FU_CHIME_WEEKLY_SCHED_MON_SOUND_NO":
                                    // Monday through Saturday repeat the Sunday case with their
                                    // own flag index and name prefix.
                                    if (ConfigFiles.MainDataList.SchedData.ChimeWeekly[1] == true)
                                    {
                                        intMaxDisp = SupportTool.Commons.SSCommon.GetMaximumNumberOfDisplayDigits(50);
                                        for (intCnt = 1; intCnt <= 50; intCnt++)
                                        {
                                            // スケジュールブロック確認
                                            if (intCnt >= ConfigFiles.MainDataList.SchedData.ChimeWeeklyStart && intCnt <= ConfigFiles.MainDataList.SchedData.ChimeWeeklyEnd)
                                            {
                                                strSchdNo = SupportTool.Commons.SSCommon.ZeroFillFormat(intCnt, intMaxDisp);

                                                // 時刻(時)
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_MON_START_H_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_MON_START", strSchdNo);
                                                this.m_aryMidListSchH.Add(strKeyName);

                                                // 時刻(分)
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_MON_START_M_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_MON_START", strSchdNo);
                                                this.m_aryMidListSchM.Add(strKeyName);

                                                // サウンド
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_MON_SOUND_NO_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_MON_SOUND_NO", strSchdNo);
                                                this.m_aryMidListSchS.Add(strKeyName);
                                            }
                                        }
                                    }

                                    break;

                                case "FU_CHIME_WEEKLY_SCHED_TUE_SOUND_NO":
                                    if (ConfigFiles.MainDataList.SchedData.ChimeWeekly[2] == true)
                                    {
                                        intMaxDisp = SupportTool.Commons.SSCommon.GetMaximumNumberOfDisplayDigits(50);
                                        for (intCnt = 1; intCnt <= 50; intCnt++)
                                        {
                                            // スケジュールブロック確認
                                            if (intCnt >= ConfigFiles.MainDataList.SchedData.ChimeWeeklyStart && intCnt <= ConfigFiles.MainDataList.SchedData.ChimeWeeklyEnd)
                                            {
                                                strSchdNo = SupportTool.Commons.SSCommon.ZeroFillFormat(intCnt, intMaxDisp);

                                                // 時刻(時)
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_TUE_START_H_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_TUE_START", strSchdNo);
                                                this.m_aryMidListSchH.Add(strKeyName);

                                                // 時刻(分)
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_TUE_START_M_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_TUE_START", strSchdNo);
                                                this.m_aryMidListSchM.Add(strKeyName);

                                                // サウンド
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_TUE_SOUND_NO_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_TUE_SOUND_NO", strSchdNo);
                                                this.m_aryMidListSchS.Add(strKeyName);
                                            }
                                        }
                                    }

                                    break;

                                case "FU_CHIME_WEEKLY_SCHED_WED_SOUND_NO":
                                    if (ConfigFiles.MainDataList.SchedData.ChimeWeekly[3] == true)
                                    {
                                        intMaxDisp = SupportTool.Commons.SSCommon.GetMaximumNumberOfDisplayDigits(50);
                                        for (intCnt = 1; intCnt <= 50; intCnt++)
                                        {
                                            // スケジュールブロック確認
                                            if (intCnt >= ConfigFiles.MainDataList.SchedData.ChimeWeeklyStart && intCnt <= ConfigFiles.MainDataList.SchedData.ChimeWeeklyEnd)
                                            {
                                                strSchdNo = SupportTool.Commons.SSCommon.ZeroFillFormat(intCnt, intMaxDisp);

                                                // 時刻(時)
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_WED_START_H_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_WED_START", strSchdNo);
                                                this.m_aryMidListSchH.Add(strKeyName);

                                                // 時刻(分)
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_WED_START_M_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_WED_START", strSchdNo);
                                                this.m_aryMidListSchM.Add(strKeyName);

                                                // サウンド
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_WED_SOUND_NO_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_WED_SOUND_NO", strSchdNo);
                                                this.m_aryMidListSchS.Add(strKeyName);
                                            }
                                        }
                                    }

                                    break;

                                case "FU_CHIME_WEEKLY_SCHED_THR_SOUND_NO":
                                    if (ConfigFiles.MainDataList.SchedData.ChimeWeekly[4] == true)
                                    {
                                        intMaxDisp = SupportTool.Commons.SSCommon.GetMaximumNumberOfDisplayDigits(50);
                                        for (intCnt = 1; intCnt <= 50; intCnt++)
                                        {
                                            // スケジュールブロック確認
                                            if (intCnt >= ConfigFiles.MainDataList.SchedData.ChimeWeeklyStart && intCnt <= ConfigFiles.MainDataList.SchedData.ChimeWeeklyEnd)
                                            {
                                                strSchdNo = SupportTool.Commons.SSCommon.ZeroFillFormat(intCnt, intMaxDisp);

                                                // 時刻(時)
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_THR_START_H_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_THR_START", strSchdNo);
                                                this.m_aryMidListSchH.Add(strKeyName);

                                                // 時刻(分)
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_THR_START_M_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_THR_START", strSchdNo);
                                                this.m_aryMidListSchM.Add(strKeyName);

                                                // サウンド
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_THR_SOUND_NO_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_THR_SOUND_NO", strSchdNo);
                                                this.m_aryMidListSchS.Add(strKeyName);
                                            }
                                        }
                                    }

                                    break;

                                case "FU_CHIME_WEEKLY_SCHED_FRI_SOUND_NO":
                                    if (ConfigFiles.MainDataList.SchedData.ChimeWeekly[5] == true)
                                    {
                                        intMaxDisp = SupportTool.Commons.SSCommon.GetMaximumNumberOfDisplayDigits(50);
                                        for (intCnt = 1; intCnt <= 50; intCnt++)
                                        {
                                            // スケジュールブロック確認
                                            if (intCnt >= ConfigFiles.MainDataList.SchedData.ChimeWeeklyStart && intCnt <= ConfigFiles.MainDataList.SchedData.ChimeWeeklyEnd)
                                            {
                                                strSchdNo = SupportTool.Commons.SSCommon.ZeroFillFormat(intCnt, intMaxDisp);

                                                // 時刻(時)
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_FRI_START_H_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_FRI_START", strSchdNo);
                                                this.m_aryMidListSchH.Add(strKeyName);

                                                // 時刻(分)
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_FRI_START_M_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_FRI_START", strSchdNo);
                                                this.m_aryMidListSchM.Add(strKeyName);

                                                // サウンド
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_FRI_SOUND_NO_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_FRI_SOUND_NO", strSchdNo);
                                                this.m_aryMidListSchS.Add(strKeyName);
                                            }
                                        }
                                    }

                                    break;

                                case "FU_CHIME_WEEKLY_SCHED_SAT_SOUND_NO":
                                    if (ConfigFiles.MainDataList.SchedData.ChimeWeekly[6] == true)
                                    {
                                        intMaxDisp = SupportTool.Commons.SSCommon.GetMaximumNumberOfDisplayDigits(50);
                                        for (intCnt = 1; intCnt <= 50; intCnt++)
                                        {
                                            // スケジュールブロック確認
                                            if (intCnt >= ConfigFiles.MainDataList.SchedData.ChimeWeeklyStart && intCnt <= ConfigFiles.MainDataList.SchedData.ChimeWeeklyEnd)
                                            {
                                                strSchdNo = SupportTool.Commons.SSCommon.ZeroFillFormat(intCnt, intMaxDisp);

                                                // 時刻(時)
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_SAT_START_H_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_SAT_START", strSchdNo);
                                                this.m_aryMidListSchH.Add(strKeyName);

                                                // 時刻(分)
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_SAT_START_M_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_SAT_START", strSchdNo);
                                                this.m_aryMidListSchM.Add(strKeyName);

                                                // サウンド
                                                strKeyName = "FU_CHIME_WEEKLY_SCHED_SAT_SOUND_NO_" + strSchdNo;
                                                this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_WEEKLY_SCHED_SAT_SOUND_NO", strSchdNo);
                                                this.m_aryMidListSchS.Add(strKeyName);
                                            }
                                        }
                                    }

                                    break;

                                case "FU_CHIME_INDIVIDUAL_SCHED_SOUND_NO":
                                    // Individual slots use ChimeIndiStart and ChimeIndiEnd instead
                                    // of the weekly range and are not gated by a weekday flag.
                                    // iCnt keeps the column count from before this block, so the
                                    // caption alignment below touches only the new columns.
                                    iCnt = this.gdBase.Cols.Count;
                                    intMaxDisp = SupportTool.Commons.SSCommon.GetMaximumNumberOfDisplayDigits(50);
                                    dtTime = SupportTool.Commons.SSCommon.g_dtCalendarDate;
                                    strTime = string.Empty;
                                    for (intCnt = 1; intCnt <= 50; intCnt++)
                                    {
                                        // スケジュールブロック確認
                                        if (intCnt >= ConfigFiles.MainDataList.SchedData.ChimeIndiStart && intCnt <= ConfigFiles.MainDataList.SchedData.ChimeIndiEnd)
                                        {
                                            strSchdNo = SupportTool.Commons.SSCommon.ZeroFillFormat(intCnt, intMaxDisp);

                                            // 日付を取得
                                            strTime = SupportTool.Commons.SSCommon.GetMonthDayString(dtTime) + " " + strSchdNo;

                                            // 時刻(時)
                                            strKeyName = "FU_CHIME_INDIVIDUAL_SCHED_START_H_" + strSchdNo;
                                            this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_INDIVIDUAL_SCHED_START", strSchdNo);
                                            // Header row 3 of each new column shows the calendar
                                            // date's month and day from GetMonthDayString,
                                            // followed by the zero-filled slot number.
                                            this.gdBase.SetData(3, this.gdBase.Cols.Count - 1, strTime);
                                            this.m_aryMidListSchH.Add(strKeyName);

                                            if (string.IsNullOrEmpty(this.m_IndividualScheduleStartColName))
                                            {
                                                // Only the first individual hour column is recorded;
                                                // every later split between weekly and individual
                                                // slots compares against this column's index.
                                                this.m_IndividualScheduleStartColName = strKeyName;
                                            }

                                            // 時刻(分)
                                            strKeyName = "FU_CHIME_INDIVIDUAL_SCHED_START_M_" + strSchdNo;
                                            this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_INDIVIDUAL_SCHED_START", strSchdNo);
                                            this.gdBase.SetData(3, this.gdBase.Cols.Count - 1, strTime);
                                            this.m_aryMidListSchM.Add(strKeyName);

                                            // サウンド
                                            strKeyName = "FU_CHIME_INDIVIDUAL_SCHED_SOUND_NO_" + strSchdNo;
                                            this.gdBase.AddScheduleData(strKeyName, "FU_CHIME_INDIVIDUAL_SCHED_SOUND_NO", strSchdNo);
                                            this.gdBase.SetData(3, this.gdBase.Cols.Count - 1, strTime);
                                            this.m_aryMidListSchS.Add(strKeyName);
                                        }
                                    }

                                    // Left-aligns the row-3 date captions of the individual
                                    // columns, starting from the column count saved before they
                                    // were added.
                                    for (int iCnts = iCnt; iCnts < this.gdBase.Cols.Count; iCnts++)
                                    {
                                        this.gdBase.GetCellRange(3, iCnts).StyleNew.TextAlign = TextAlignEnum.LeftCenter;
                                    }

                                    break;

                                // 基本
                                default:
                                    // Any other visible caption becomes a base column through
                                    // MakeListHeaderCode5, and its key is kept in m_aryMidList for
                                    // MakeListData.
                                    this.gdBase.MakeListHeaderCode5(strKey);
                                    this.m_aryMidList.Add(strKey);
                                    break;
                            }
                        }
                    }
                }

                // 固定行は結合可
                for (int btn = 0; btn < ROWS_FIXED; btn++)
                {
                    // Lets the five header rows and every column from Cols.Fixed onward merge, so
                    // repeated header captions can join into one cell.
                    this.gdBase.Rows[btn].AllowMerging = true;
                }

                for (int chk = this.gdBase.Cols.Fixed; chk < this.gdBase.Cols.Count; chk++)
                {
                    this.gdBase.Cols[chk].AllowMerging = true;
                }

                TerminalDataList TerminalData = new TerminalDataList();         // 端末情報
                TerminalBaseDataList TermBaseData = null;             // 端末基本情報
                string strDeviceName = string.Empty;                  // 機種
                string strDeviceTypeName = null;            // 機種名
                List<string> intCmbSound = null;                      // コンボボックス(サウンド)
                string strCmbSoundData = string.Empty;                 // コンボボックス(サウンド)
                string strReleaseType = string.Empty;                 // 放送モード
                string strDateChk = null;                   // 日付チェック

                // flg becomes true once any filled terminal row is visible, and it decides whether
                // the no-terminal warning is shown.
                bool flg = false;                           // 表示しているかチェック

                int intRowCnt = 0;                          // グリッドの行Index

                List<string> aryCmbSound = null;            // コンボボックス(サウンド)配列
                List<string> strData = null;                // スケジュールデータ
                List<string> strArryTime = null;            // 時,分

                // ディスプレイ端末番号リストから端末絞込り済みのリストを取得する。
                // 絞込みは「すべて表示」「絞込み」の2種類あり、ユーザがどちらを選択したかをリストに反映させること。
                string[] aryNodeNo = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName).Select(x => x.TERM_NO_CD).ToArray();

                // Ｇｒｉｄに表示する行の範囲を取得する。
                int begin = 0, end = 0;
                SSCommon.GetTermDispRowsIndex(ref begin, ref end, aryNodeNo.Length);

                for (int iTermKey = begin; iTermKey < end; iTermKey++)
                {
                    // 端末情報取得
                    TermBaseData = ConfigFiles.MainDataList.TerminalBaseList[aryNodeNo[iTermKey]];
                    strDeviceName = TermBaseData.TerminalData["BI_DEVICE_TYPE"];
                    strDeviceTypeName = ConfigFiles.MainDataList.DeviceTypes[strDeviceName].KeyName;

                    SSCommon.SettingDataInit(ref TerminalData);

                    SSCommon.IsDBDataMinimumRead(SqlConn, aryNodeNo[iTermKey], ref TerminalData, "FU_CHIME_WEEKLY_SCHED_SUN");

                    this.gdBase.Rows.Add();
                    // The new row is always the last one, so its index is Rows.Count minus one;
                    // with only the five header rows present, the first terminal lands on row 5.
                    intRowCnt = this.gdBase.Rows.Count - 1;
                    strReleaseType = SSCommon.ChkReleaseType(TermBaseData);
                    this.gdBase.MakeHeaderData(SqlConn, intRowCnt, TermBaseData, SupportTool.Commons.SSCommon.TryParseInt32(TermBaseData.TerminalData["CONS_NUMBER"]));
                    this.gdBase.MakeListData(intRowCnt, TerminalData, this.m_aryMidList, strReleaseType);

                    aryCmbSound = null;
                    aryCmbSound = SupportTool.Commons.SSCommon.CreateDefaultSoundsListVer3(strDeviceTypeName);

                    // コンボボックスをセットする
                    for (int intCheck = 0; intCheck < this.m_aryMidListSchH.Count; intCheck++)
                    {
                        // コンボボックスをセット(時)
                        this.gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.HourPeriod, intRowCnt, this.gdBase.Cols[this.m_aryMidListSchH[intCheck]].Index);
                    }

                    for (int intCheck = 0; intCheck < this.m_aryMidListSchM.Count; intCheck++)
                    {
                        // コンボボックスをセット(分)
                        this.gdBase.SetCellCmbData(ConfigFiles.ComboBoxItems.MinutePeriod, intRowCnt, this.gdBase.Cols[this.m_aryMidListSchM[intCheck]].Index);
                    }

                    // チャイム
                    for (int intCheck = 0; intCheck < this.m_aryMidListSchS.Count; intCheck++)
                    {
                        string strMiddleMidList = this.m_aryMidListSchS[intCheck];
                        // Fills the sound columns the same way RedisplayGrid does;
                        // strMiddleMidList holds the sound column name for this slot.
                        this.gdBase.MakeListDataSingle(intRowCnt, this.m_aryMidListSchS[intCheck], TerminalData, strReleaseType);

                        intCmbSound = SupportTool.Commons.SSCommon.CreateSoundsList(TerminalData.UserSounds, aryCmbSound);

                        // コンボボックスをセット(サウンド)
                        this.gdBase.SetCellCmbData(intCmbSound, intRowCnt, this.gdBase.Cols[this.m_aryMidListSchS[intCheck]].Index);

                        // MakeListData時に旧版をセットしているので修正
                        if (this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[strMiddleMidList].Index).StyleNew.Editor != null)
                        {
                            strCmbSoundData = SupportTool.Commons.SSCommon.GetComboData(TerminalData, strMiddleMidList, this.gdBase.Cols[this.gdBase.Cols[strMiddleMidList].Index].Name, strReleaseType, strDeviceTypeName);

                            if (string.IsNullOrEmpty(strCmbSoundData))
                            {
                                strCmbSoundData = ConfigFiles.ComboBoxItems.DefaultSoundVer3["0"];
                            }

                            this.gdBase.SetData(intRowCnt, strMiddleMidList, strCmbSoundData);
                        }
                        else
                        {
                            // チャイムのデータ取得(音色データを取得)
                            strCmbSoundData = SupportTool.Commons.SSCommon.TDataListRead(TerminalData, strMiddleMidList);
                            if (string.IsNullOrEmpty(strCmbSoundData))
                            {
                                strCmbSoundData = "0";
                            }

                            this.gdBase.SetData(intRowCnt, strMiddleMidList, strCmbSoundData);
                        }
                    }

                    // チャイム
                    for (int intCheck = 0; intCheck < this.m_aryMidListSchH.Count; intCheck++)
                    {
                        // 個別スケジュール対象列はすべてループの対象外
                        if (this.gdBase.Cols[this.m_aryMidListSchH[intCheck]].Index >= this.gdBase.Cols[this.m_IndividualScheduleStartColName].Index)
                        {
                            // The weekly pass stops at the first individual slot, as in
                            // RedisplayGrid.
                            break;
                        }

                        strSchdNo = SupportTool.Commons.SSCommon.TryParseInt32(this.m_aryMidListSchH[intCheck].Remove(0, this.m_aryMidListSchH[intCheck].Length - intMaxDisp)).ToString();
                        int intWeekIndex = SSCommon.GetWeekIndex(this.m_aryMidListSchH[intCheck], WEEKLY_SCHED_BEFORE);

                        if (TerminalData.ChimeWeeklySched[intWeekIndex].ContainsKey(int.Parse(strSchdNo)) == true)
                        {
                            strData = SupportTool.Commons.SSCommon.SubStringData(TerminalData.ChimeWeeklySched[intWeekIndex][int.Parse(strSchdNo)]);
                            strArryTime = SupportTool.Commons.SSCommon.SubStringData(SupportTool.Commons.SSCommon.GetArrayItem(strData, 0, false), ":");

                            this.gdBase.SetData(intRowCnt, this.m_aryMidListSchH[intCheck], SupportTool.Commons.SSCommon.GetArrayItem(strArryTime, 0, false));
                            this.gdBase.SetData(intRowCnt, this.m_aryMidListSchM[intCheck], SupportTool.Commons.SSCommon.GetArrayItem(strArryTime, 1, false));

                            // サウンドデータを取得して表示
                            this.gdBase.SetData(intRowCnt, this.m_aryMidListSchS[intCheck], SSCommon.GetComboDataDetail(
                                TerminalData.UserSounds,
                                this.m_aryMidListSchS[intCheck].Remove(this.m_aryMidListSchS[intCheck].Length - 3),
                                SSCommon.GetArrayItem(strData, 1, false),
                                SSCommon.GetArrayItem(strData, 2, false),
                                strReleaseType,
                                strDeviceTypeName));
                        }
                    }

                    if (strData != null)
                    {
                        strData = null;
                    }

                    if (strArryTime != null)
                    {
                        strArryTime = null;
                    }

                    // 個別スケジュール
                    strDateChk = SupportTool.Commons.SSCommon.g_dtCalendarDate.Year + "/" + SupportTool.Commons.SSCommon.ZeroFillFormat(SupportTool.Commons.SSCommon.g_dtCalendarDate.Month, 2) + "/" + SupportTool.Commons.SSCommon.ZeroFillFormat(SupportTool.Commons.SSCommon.g_dtCalendarDate.Day, 2);
                    IndividualSchedUpdate(SqlConn, aryNodeNo[iTermKey], intRowCnt, strDateChk, strDeviceTypeName);

                    // データは表示していたか
                    if (this.gdBase.Rows[intRowCnt].Visible == true)
                    {
                        // A row counts as shown if its Visible flag is true after all filling,
                        // including IndividualSchedUpdate. One such row is enough to suppress the
                        // warning.
                        flg = true;
                    }
                }

                // The warning that no target rows exist is skipped while SSCommon.g_Opening is
                // set.
                if (flg == false && !SSCommon.g_Opening)
                {
                    // 対象行が１件もありません
                    SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
                }

                // 編集行
                this.gdBase.Cols.Add();                                      // 列追加
                // EDIT_ROW is the last column and is hidden. IsSaveChime reads it with
                // TryParseBoolean to pick which rows to check and save. Because it is added after
                // the slot columns, NextSchedule's cut back to the frozen columns removes it, and
                // SettingGrid then recreates it.
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].Visible = false;
            }
            catch (Exception ex)
            {
                SupportTool.Commons.SSCommon.WriteLog("Exception::ListChimeSetting::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>LINK画面で入力された画面の移動を実行</summary>
        public void LinkMove(string strColName)
        {
            // An empty column name falls back to the first Sunday hour slot.
            if (string.IsNullOrEmpty(strColName))
            {
                strColName = "FU_CHIME_WEEKLY_SCHED_SUN_START_H_01";
            }

            // スケジュールが見えるところまで
            if (strColName == "FU_CHIME_WEEKLY_SCHED_SUN_START_H_01")
            {
                // For that first slot the view scrolls to column 5, the first column after the
                // five frozen header columns, rather than to the slot's own index; any other name
                // scrolls to that column's index.
                this.gdBase.LeftCol = 5;
            }

            // スケジュール指定なら、指定場所
            else
            {
                this.gdBase.LeftCol = this.gdBase.Cols[strColName].Index;
            }
        }

        /// <summary>表示の変更をする</summary>
        public void DispChange(SQLiteConnection SqlConn)
        {
            try
            {
                // The grid is redrawn only when the parent's PrepareChgDsp returns true. Rows are
                // cut back to the five header rows so RedisplayGrid can add fresh terminal rows
                // under the existing columns; the column layout stays as it was.
                if (((Parent)this.ParentForm).PrepareChgDsp(SqlConn) == true)
                {
                    this.gdBase.BeginUpdate();
                    this.gdBase.Rows.Count = ROWS_COUNT;
                    RedisplayGrid(SqlConn);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>リスト画面上での個別スケジュール再表示</summary>
        public void NextSchedule(SQLiteConnection SqlConn, DateTime dtDate, bool blnMsgDisp = true)
        {
            try
            {
                // Rebuilds the whole grid for another calendar date. The steps are: show an
                // optional progress dialog, set the new shared date, empty the slot name lists,
                // and cut the grid back to the five frozen columns and the header rows.
                // SettingGrid then regenerates all slot columns, the date captions and the
                // terminal rows.
                this.gdBase.BeginUpdate();

                // メッセージ画面表示
                if (blnMsgDisp == true)
                {
                    object[] objCut = new object[2];
                    objCut[0] = MessageCommon.MsgExec;
                    objCut[1] = MessageCommon.MsgExecIndividualSchedule;

                    // The message dialog runs on its own thread, started with the two message
                    // strings as its argument, so it can be shown while this thread builds the
                    // grid.
                    this.m_Thread = new Thread(SupportTool.Commons.SSCommon.MsgForm);
                    this.m_Thread.Start(objCut);
                }

                // The date must be stored before SettingGrid runs, because SettingGrid reads it
                // for the column captions and the individual-schedule key.
                SSCommon.g_dtCalendarDate = dtDate;
                this.gdBase.AllowMergingFixed = AllowMergingEnum.FixedOnly;
                // The three slot name lists are emptied because SettingGrid appends to them and
                // would otherwise repeat every slot.
                this.m_aryMidListSchH.Clear();
                this.m_aryMidListSchM.Clear();
                this.m_aryMidListSchS.Clear();

                // Dropping columns down to Cols.Frozen (five) keeps the per-terminal header
                // columns and removes every slot column and the EDIT_ROW column.
                this.gdBase.Cols.Count = this.gdBase.Cols.Frozen;
                this.gdBase.Rows.Count = ROWS_COUNT;
                this.gdBase.Rows.Fixed = ROWS_FIXED;
                this.gdBase.Rows.Frozen = ROWS_FROZEN;

                this.SettingGrid(SqlConn);

                // 個別スケジュールの先頭へ移動
                if (blnMsgDisp == true)
                {
                    // When the dialog was shown, the view scrolls to the first individual hour
                    // column of the new date.
                    this.gdBase.LeftCol = this.gdBase.Cols[this.m_IndividualScheduleStartColName].Index;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Ends the update batch, then uses Invoke on this form to have ThreadDialogEnd end
                // the message dialog thread.
                this.gdBase.EndUpdate();

                // メッセージ強制終了
                this.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), new object[] { this.m_Thread });
            }
        }

        /// <summary>
        /// 入力エラーチェック(チャイム)
        /// </summary>
        /// <returns>true/false</returns>
        public bool ErrCheckChime(string strDeviceTypeName, Dictionary<int, List<string>> dicUserSound, int iRow, ref string strMsg)
        {
            // Checks every slot of one row and returns false if any slot breaks the input rules,
            // coloring that slot's three cells with the error color. strMsg is set only by the
            // first failing slot, so a caller checking many rows keeps the first error's message
            // and selection. Slots that pass but still show the error color are reset to the
            // editing color.
            bool blnRet = true;
            try
            {
                bool blnIsErrorFlg = false;
                string strDataH = string.Empty;
                string strDataM = string.Empty;
                string strDataS = string.Empty;
                string strBasePlusM = string.Empty;

                // Each slot's hour, minute and sound text are read from the row by list position,
                // and the three values decide which of the cases below applies.
                for (int iCnt = 0; iCnt < this.m_aryMidListSchH.Count; iCnt++)
                {
                    blnIsErrorFlg = false;

                    strDataH = SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, this.m_aryMidListSchH[iCnt]));
                    strDataM = SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, this.m_aryMidListSchM[iCnt]));
                    strDataS = SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, this.m_aryMidListSchS[iCnt]));

                    if (!string.IsNullOrEmpty(strDataH) && !string.IsNullOrEmpty(strDataM) && !string.IsNullOrEmpty(strDataS))
                    {
                        // A slot with all three values filled is valid unless the sound maps to
                        // index "0".
                        blnIsErrorFlg = true;

                        if (strDeviceTypeName == "IX-EA" || strDeviceTypeName == "IX-DVM" || strDeviceTypeName == "IX-FA")
                        {
                            // GetSoundIndexFromValueVer3 turns the sound text into an index using
                            // the default sound table for the device type: one table for the three
                            // type names in the first test, another for the type name in the
                            // second test, and DefaultSoundVer3 for all others. strBasePlusM
                            // receives the second output and is not read here.
                            strDataS = SSCommon.GetSoundIndexFromValueVer3(strDataS, dicUserSound, ConfigFiles.ComboBoxItems.DefaultSoundVer3EA_FA, ref strBasePlusM);
                        }
                        else if (strDeviceTypeName == "IX-SPMIC")
                        {
                            strDataS = SSCommon.GetSoundIndexFromValueVer3(strDataS, dicUserSound, ConfigFiles.ComboBoxItems.DefaultSoundVer3SPMIC, ref strBasePlusM);
                        }
                        else
                        {
                            strDataS = SSCommon.GetSoundIndexFromValueVer3(strDataS, dicUserSound, ConfigFiles.ComboBoxItems.DefaultSoundVer3, ref strBasePlusM);
                        }

                        // 0はエラー
                        if (strDataS.Equals("0"))
                        {
                            // A complete time with sound index "0" fails with the not-updated
                            // message, which names the chime sound label and the text of default
                            // entry 0. Because strMsg is set here, the general message below is
                            // not used for this slot.
                            blnIsErrorFlg = false;

                            if (string.IsNullOrEmpty(strMsg))
                            {
                                strMsg = MessageCommon.MsgComErrNotUpdate.Replace("[strReplace1]", SSConstLanguage.LanguageData.FuLblChimeSound);
                                strMsg = strMsg.Replace("[strReplace2]", ConfigFiles.ComboBoxItems.DefaultSoundVer3["0"]);

                                this.gdBase.Select(iRow, this.gdBase.Cols[this.m_aryMidListSchH[iCnt]].Index, iRow, this.gdBase.Cols[this.m_aryMidListSchS[iCnt]].Index, true);
                            }
                        }
                    }

                    // どの入力もせず
                    else if (string.IsNullOrEmpty(strDataH) && string.IsNullOrEmpty(strDataM) && string.IsNullOrEmpty(strDataS))
                    {
                        // A fully empty slot is valid and is dropped when the row is saved.
                        blnIsErrorFlg = true;
                    }

                    // 時分はなしでサウンドだけは選択
                    else if (string.IsNullOrEmpty(strDataH) && string.IsNullOrEmpty(strDataM) && !string.IsNullOrEmpty(strDataS))
                    {
                        // A sound without hour and minute is valid only when it maps to index "0";
                        // any other index leaves the slot marked as an error. An hour without a
                        // minute, or a minute without an hour, matches none of the cases and is an
                        // error.
                        if (strDeviceTypeName == "IX-EA" || strDeviceTypeName == "IX-DVM" || strDeviceTypeName == "IX-FA")
                        {
                            strDataS = SSCommon.GetSoundIndexFromValueVer3(strDataS, dicUserSound, ConfigFiles.ComboBoxItems.DefaultSoundVer3EA_FA, ref strBasePlusM);
                        }
                        else if (strDeviceTypeName == "IX-SPMIC")
                        {
                            strDataS = SSCommon.GetSoundIndexFromValueVer3(strDataS, dicUserSound, ConfigFiles.ComboBoxItems.DefaultSoundVer3SPMIC, ref strBasePlusM);
                        }
                        else
                        {
                            strDataS = SSCommon.GetSoundIndexFromValueVer3(strDataS, dicUserSound, ConfigFiles.ComboBoxItems.DefaultSoundVer3, ref strBasePlusM);
                        }

                        // 0はOK
                        if (strDataS.Equals("0"))
                        {
                            blnIsErrorFlg = true;
                        }
                    }

                    // エラーは背景色を変更
                    if (blnIsErrorFlg.Equals(false))
                    {
                        // On the error path, all three cells get the error background and the view
                        // scrolls to the slot's hour column. If no message exists yet, the general
                        // relation message and the selection are set. Focus then goes to the grid
                        // and the result becomes false, but checking continues with the next slot.
                        this.gdBase.GetCellRange(iRow, this.gdBase.Cols[this.m_aryMidListSchH[iCnt]].Index).StyleNew.BackColor = SupportTool.Commons.SSConst.m_ColorErr;
                        this.gdBase.GetCellRange(iRow, this.gdBase.Cols[this.m_aryMidListSchM[iCnt]].Index).StyleNew.BackColor = SupportTool.Commons.SSConst.m_ColorErr;
                        this.gdBase.GetCellRange(iRow, this.gdBase.Cols[this.m_aryMidListSchS[iCnt]].Index).StyleNew.BackColor = SupportTool.Commons.SSConst.m_ColorErr;

                        this.gdBase.LeftCol = this.gdBase.Cols[this.m_aryMidListSchH[iCnt]].Index;

                        if (string.IsNullOrEmpty(strMsg))
                        {
                            strMsg = SupportTool.Commons.MessageCommon.MsgWarListUpdate_Relation;
                            this.gdBase.Select(iRow, this.gdBase.Cols[this.m_aryMidListSchH[iCnt]].Index, iRow, this.gdBase.Cols[this.m_aryMidListSchS[iCnt]].Index, true);
                        }

                        this.gdBase.Focus();
                        blnRet = false;
                    }
                    else
                    {
                        // A slot that passes loses any error color left by an earlier check and
                        // goes to the editing color; other colors are kept.
                        if (this.gdBase.GetCellRange(iRow, this.gdBase.Cols[this.m_aryMidListSchH[iCnt]].Index).StyleNew.BackColor == SupportTool.Commons.SSConst.m_ColorErr)
                        {
                            this.gdBase.GetCellRange(iRow, this.gdBase.Cols[this.m_aryMidListSchH[iCnt]].Index).StyleNew.BackColor = SupportTool.Commons.SSConst.m_ColorEditing;
                        }

                        if (this.gdBase.GetCellRange(iRow, this.gdBase.Cols[this.m_aryMidListSchM[iCnt]].Index).StyleNew.BackColor == SupportTool.Commons.SSConst.m_ColorErr)
                        {
                            this.gdBase.GetCellRange(iRow, this.gdBase.Cols[this.m_aryMidListSchM[iCnt]].Index).StyleNew.BackColor = SupportTool.Commons.SSConst.m_ColorEditing;
                        }

                        if (this.gdBase.GetCellRange(iRow, this.gdBase.Cols[this.m_aryMidListSchS[iCnt]].Index).StyleNew.BackColor == SupportTool.Commons.SSConst.m_ColorErr)
                        {
                            this.gdBase.GetCellRange(iRow, this.gdBase.Cols[this.m_aryMidListSchS[iCnt]].Index).StyleNew.BackColor = SupportTool.Commons.SSConst.m_ColorEditing;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            return blnRet;
        }

        /// <summary>個別スケジュールを更新する(チャイム)</summary>
        private void IndividualSchedUpdate(SQLiteConnection SqlConn, string strTermKey, int intRowCnt, string strKeyName_Date, string strDeviceTypeName)
        {
            try
            {
                // Fills the individual-schedule slots of one row for the given date key. The
                // terminal's data is read again from the database into a new TerminalDataList,
                // separate from the caller's object. Nothing is written when the date key is
                // absent, so those cells keep whatever the row setup left.
                TerminalDataList TerminalData = null;                           // 端末情報
                TerminalBaseDataList TermBaseData = null;                       // 端末基本情報
                int intMaxDisp = SupportTool.Commons.SSCommon.GetMaximumNumberOfDisplayDigits(50);
                int intSchdNo = 0;                          // スケジュール番号

                TerminalData = new TerminalDataList();
                SSCommon.SettingDataInit(ref TerminalData);     // 端末情報初期化
                SSCommon.IsDBDataMinimumRead(SqlConn, strTermKey, ref TerminalData, "FU_CHIME_WEEKLY_SCHED_SUN");
                TermBaseData = ConfigFiles.MainDataList.TerminalBaseList[strTermKey];

                if (TerminalData.ChimeIndividualSched.ContainsKey(strKeyName_Date))
                {
                    string strReleaseType = SSCommon.ChkReleaseType(TermBaseData);

                    // 個別スケジュール
                    for (int intCheck = 0; intCheck < this.m_aryMidListSchH.Count; intCheck++)
                    {
                        // Only slots at or past the individual start column are handled. Their
                        // slot number comes from the last intMaxDisp characters of the hour column
                        // name, as for weekly slots.
                        if (this.gdBase.Cols[this.m_aryMidListSchH[intCheck]].Index >= this.gdBase.Cols[this.m_IndividualScheduleStartColName].Index)
                        {
                            // インデックス取得
                            intSchdNo = SupportTool.Commons.SSCommon.TryParseInt32(this.m_aryMidListSchH[intCheck].Remove(0, this.m_aryMidListSchH[intCheck].Length - intMaxDisp));

                            // Slot numbers absent from that date's dictionary are skipped; present
                            // ones are split into hour, minute and sound like weekly records.
                            if (TerminalData.ChimeIndividualSched[strKeyName_Date].ContainsKey(intSchdNo))
                            {
                                var strData = SupportTool.Commons.SSCommon.SubStringData(TerminalData.ChimeIndividualSched[strKeyName_Date][intSchdNo]);
                                var strArryTime = SupportTool.Commons.SSCommon.SubStringData(SupportTool.Commons.SSCommon.GetArrayItem(strData, 0, false), ":");
                                this.gdBase.SetData(intRowCnt, this.m_aryMidListSchH[intCheck], SupportTool.Commons.SSCommon.GetArrayItem(strArryTime, 0, false));
                                this.gdBase.SetData(intRowCnt, this.m_aryMidListSchM[intCheck], SupportTool.Commons.SSCommon.GetArrayItem(strArryTime, 1, false));

                                // サウンド
                                this.gdBase.SetData(intRowCnt, this.m_aryMidListSchS[intCheck], SSCommon.GetComboDataDetail(
                                    TerminalData.UserSounds,
                                    this.m_aryMidListSchS[intCheck].Remove(this.m_aryMidListSchS[intCheck].Length - 3),
                                    SSCommon.GetArrayItem(strData, 1, false),
                                    SSCommon.GetArrayItem(strData, 2, false),
                                    strReleaseType,
                                    strDeviceTypeName));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SupportTool.Commons.SSCommon.WriteLog("Exception::ListChimeSetting::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// 保存データチェック
        /// </summary>
        /// <param name="SqlConn">SqlConnection</param>
        /// <returns>true/false</returns>
        public bool IsSaveChime(SQLiteConnection SqlConn, ref string strMsg)
        {
            // Checks all rows first, then saves. In the first pass, every row from ROWS_FIXED
            // whose hidden EDIT_ROW cell parses as true and that has a node number is checked by
            // ErrCheckChime, using that terminal's user sounds from the database. The second pass
            // writes each such terminal's chime data, recording any failure in the result while
            // continuing with later rows.
            bool blnRet = true;
            try
            {
                string strDeviceName = string.Empty;
                string strNodeNo = string.Empty;
                string strDeviceType = string.Empty;
                string strDispMsg = string.Empty;

                Dictionary<int, List<string>> dicUserSound = null;           // ユーザーサウンド

                for (int iRow = ROWS_FIXED; iRow < this.gdBase.Rows.Count; iRow++)
                {
                    // 更新対象行のみ
                    if (SupportTool.Commons.SSCommon.TryParseBoolean(this.gdBase.GetData(iRow, "EDIT_ROW")) == true)
                    {
                        strNodeNo = SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, "BI_NODE_NO"));
                        if (!string.IsNullOrEmpty(strNodeNo))
                        {
                            // A new dictionary is filled for each terminal, so the check uses only
                            // that terminal's user sounds.
                            dicUserSound = new Dictionary<int, List<string>>();
                            SupportTool.Commons.SSCommon.DBUserSoundDataRead(SqlConn, strNodeNo, ref dicUserSound);

                            strDeviceName = SupportTool.Commons.SSCommon.TBDataListRead(ConfigFiles.MainDataList.TerminalBaseList[strNodeNo], "BI_DEVICE_TYPE");
                            // The device type key read from the base terminal data is mapped to
                            // its KeyName, the name that ErrCheckChime compares against.
                            strDeviceType = ConfigFiles.MainDataList.DeviceTypes[strDeviceName].KeyName;

                            // チャイムに不正データがないことをチェック
                            if (!ErrCheckChime(strDeviceType, dicUserSound, iRow, ref strMsg)) { blnRet = false; }
                        }
                    }
                }
                // Saving starts only when every checked row passed; a single failing row blocks
                // all writes.
                if (blnRet == true)
                {
                    // 実際に保存するにはここから開始***
                    string iMaxCol = string.Empty;
                    // One TermData object serves every saved row, and SettingDataInit runs on it
                    // before each reload.
                    TerminalDataList TermData = new TerminalDataList();
                    for (int iRow = ROWS_FIXED; iRow < this.gdBase.Rows.Count; iRow++)
                    {
                        // 更新対象行のみ
                        if (SupportTool.Commons.SSCommon.TryParseBoolean(this.gdBase.GetData(iRow, "EDIT_ROW")) == true)
                        {
                            strNodeNo = SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, "BI_NODE_NO"));
                            if (!string.IsNullOrEmpty(strNodeNo))
                            {
                                // The progress text shows the row's position among the data rows
                                // and the data row count, four digits each. Example: row 7 of a
                                // grid with 15 rows gives 0003/0010. The count includes hidden
                                // rows and rows that are not being saved.
                                iMaxCol = SSCommon.ZeroFillFormat(iRow - ROWS_FIXED + 1, 4) + "/" + SSCommon.ZeroFillFormat((this.gdBase.Rows.Count - ROWS_FIXED), 4);
                                strDispMsg = MessageCommon.MsgComDataWrite.Replace("[ReplaceString]", iMaxCol);

                                // メッセージ表示(データ更新中です。)
                                this.Invoke(new SSCommon.CountDialogDelegate(SSCommon.FormChg), new object[] { strDispMsg });

                                strDeviceName = SupportTool.Commons.SSCommon.TBDataListRead(ConfigFiles.MainDataList.TerminalBaseList[strNodeNo], "BI_DEVICE_TYPE");
                                strDeviceType = ConfigFiles.MainDataList.DeviceTypes[strDeviceName].KeyName;
                                // Each terminal's data is reloaded from the database, then the
                                // weekly records and the current date's individual records are
                                // rebuilt from the grid row on top of it. Parts of TermData that
                                // the two Save methods do not touch keep their stored values.
                                SupportTool.Commons.SSCommon.SettingDataInit(ref TermData);
                                SupportTool.Commons.SSCommon.IsDBDataMinimumRead(SqlConn, strNodeNo, ref TermData, "FU_CHIME_WEEKLY_SCHED_SUN");

                                // *** 保存データ作成 開始 ***
                                ChimeWeeklySchedSave(strDeviceType, ref TermData, iRow);  // チャイム

                                // 個別
                                ChimeIndividualSchedSave(strDeviceType, ref TermData, iRow);

                                // *** 保存データ作成 終了 ***

                                // チャイムは変更が無くてもすべて書き込み
                                if (SupportTool.Commons.SSCommon.WriteScheduleDataChime(strNodeNo, TermData) == false)
                                {
                                    // A failed write makes the result false and is logged with the
                                    // node number, but the remaining rows are still written.
                                    blnRet = false;
                                    SupportTool.Commons.SSCommon.WriteLog("Error:ListChimeSetting::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::strTermKey=[" + strNodeNo + "] Not-SaveFile");
                                }

                                // セルの背景色を戻す
                                for (int intColCnt = 0; intColCnt < this.m_aryMidListSchH.Count; intColCnt++)
                                {
                                    // After writing, every slot cell of the row returns to the
                                    // editable background color, whether or not the write
                                    // succeeded.
                                    this.gdBase.GetCellRange(iRow, this.gdBase.Cols[this.m_aryMidListSchH[intColCnt]].Index).StyleNew.BackColor = SupportTool.Commons.SSConst.m_ColorEditable;
                                    this.gdBase.GetCellRange(iRow, this.gdBase.Cols[this.m_aryMidListSchM[intColCnt]].Index).StyleNew.BackColor = SupportTool.Commons.SSConst.m_ColorEditable;
                                    this.gdBase.GetCellRange(iRow, this.gdBase.Cols[this.m_aryMidListSchS[intColCnt]].Index).StyleNew.BackColor = SupportTool.Commons.SSConst.m_ColorEditable;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            return blnRet;
        }

        /// <summary>
        /// 保存用データ作成(チャイム)
        /// </summary>
        public void ChimeWeeklySchedSave(string strDeviceTypeName, ref TerminalDataList TDataList, int iRow)
        {
            // Rebuilds the weekly schedule dictionaries of TDataList from one grid row, then
            // compacts each day. For each weekly slot, it reads hour, minute and sound, converts
            // the sound to an index and code, builds the stored record, and then adds, replaces or
            // removes the slot entry. The loop stops at the individual start column, so individual
            // slots are not processed.
            try
            {
                string strHour = string.Empty;
                string strMinute = string.Empty;
                string strSound = string.Empty;
                string strSoundCode = string.Empty;
                int intSchdNum = 0;
                int intMaxDisp = SupportTool.Commons.SSCommon.GetMaximumNumberOfDisplayDigits(50);

                int intCnt = 0;
                string strHourMinute = string.Empty;
                int intWeekIndex = -1;

                for (intCnt = 0; intCnt < this.m_aryMidListSchH.Count; intCnt++)
                {
                    // 曜日を超えた場合はやめる
                    if (this.gdBase.Cols[this.m_aryMidListSchH[intCnt]].Index >= this.gdBase.Cols[this.m_IndividualScheduleStartColName].Index)
                    {
                        break;
                    }

                    // GetWeekIndex picks the day dictionary from the hour column name and the
                    // weekly prefix; ChimeWeeklySched must already hold a dictionary at that
                    // index.
                    intWeekIndex = SupportTool.Commons.SSCommon.GetWeekIndex(this.m_aryMidListSchH[intCnt], WEEKLY_SCHED_BEFORE);

                    // スケジュールNo取得
                    intSchdNum = SupportTool.Commons.SSCommon.TryParseInt32(this.m_aryMidListSchH[intCnt].Remove(0, this.m_aryMidListSchH[intCnt].Length - intMaxDisp));

                    strHour = SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, this.m_aryMidListSchH[intCnt]));
                    strMinute = SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, this.m_aryMidListSchM[intCnt]));

                    // The sound conversion uses the same device type tables as ErrCheckChime.
                    // strSoundCode receives the second output, which becomes the third part of the
                    // record.
                    if (strDeviceTypeName == "IX-EA" || strDeviceTypeName == "IX-DVM" || strDeviceTypeName == "IX-FA")
                    {
                        strSound = SupportTool.Commons.SSCommon.GetSoundIndexFromValueVer3(SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, this.m_aryMidListSchS[intCnt])), TDataList.UserSounds, ConfigFiles.ComboBoxItems.DefaultSoundVer3EA_FA, ref strSoundCode);
                    }
                    else if (strDeviceTypeName == "IX-SPMIC")
                    {
                        strSound = SupportTool.Commons.SSCommon.GetSoundIndexFromValueVer3(SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, this.m_aryMidListSchS[intCnt])), TDataList.UserSounds, ConfigFiles.ComboBoxItems.DefaultSoundVer3SPMIC, ref strSoundCode);
                    }
                    else
                    {
                        strSound = SupportTool.Commons.SSCommon.GetSoundIndexFromValueVer3(SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, this.m_aryMidListSchS[intCnt])), TDataList.UserSounds, ConfigFiles.ComboBoxItems.DefaultSoundVer3, ref strSoundCode);
                    }

                    // The record format is hour:minute&&&sound&&&code. Example: hour 08, minute 30
                    // and sound index 3 give 08:30&&&3&&& followed by the code. When hour and
                    // minute are both empty and the sound is empty or "0", the record is empty,
                    // which means remove. Otherwise the record keeps an empty time and starts with
                    // :&&&.
                    if (string.IsNullOrEmpty(strHour) && string.IsNullOrEmpty(strMinute))
                    {
                        if (string.IsNullOrEmpty(strSound) || strSound.Equals("0"))
                        {
                            strHourMinute = string.Empty;
                        }
                        else
                        {
                            strHourMinute = strHour + ":" + strMinute + "&&&" + strSound + "&&&" + strSoundCode;
                        }
                    }
                    else
                    {
                        // Any filled hour or minute produces a record even if the other part is
                        // empty, for example 08:&&& followed by sound and code.
                        strHourMinute = strHour + ":" + strMinute + "&&&" + strSound + "&&&" + strSoundCode;
                    }

                    // チャイム
                    if (TDataList.ChimeWeeklySched[intWeekIndex].ContainsKey(intSchdNum))
                    {
                        // 空データセット
                        if (string.IsNullOrEmpty(strHourMinute))
                        {
                            // An empty record removes an existing slot entry; a non-empty one
                            // replaces it.
                            TDataList.ChimeWeeklySched[intWeekIndex].Remove(intSchdNum);
                        }
                        else
                        {
                            TDataList.ChimeWeeklySched[intWeekIndex][intSchdNum] = strHourMinute;
                        }
                    }
                    else
                    {
                        // 常にすべての曜日があるという前提
                        if (!string.IsNullOrEmpty(strHourMinute))
                        {
                            // New non-empty records are added under the slot number read from the
                            // column name; empty records for absent slots are ignored.
                            TDataList.ChimeWeeklySched[intWeekIndex].Add(intSchdNum, strHourMinute);
                        }
                    }
                }

                // スケジュールを詰める
                List<string> tmpList = new List<string>();
                // Compaction sorts each non-empty day's records as strings and renumbers them from
                // 1, so stored slot numbers no longer match the grid columns. Example: slot 5
                // holding 12:00… and slot 2 holding 08:15… become slot 1 08:15… and slot 2 12:00….
                // Sorting compares the record text, so the result is in time order when hours and
                // minutes have the same digit count.
                for (int iDayIndex = 0; iDayIndex < TDataList.ChimeWeeklySched.Count; iDayIndex++)
                {
                    if (0 < TDataList.ChimeWeeklySched[iDayIndex].Count)
                    {
                        // tmpList is shared by all days, so it is cleared before each day's values
                        // are collected.
                        tmpList.Clear();
                        foreach (int key in TDataList.ChimeWeeklySched[iDayIndex].Keys)
                        {
                            tmpList.Add(TDataList.ChimeWeeklySched[iDayIndex][key]);
                        }

                        tmpList.Sort();

                        // A new dictionary replaces the day's entry instead of editing the one
                        // that was just enumerated; empty days are left as they are.
                        TDataList.ChimeWeeklySched[iDayIndex] = new Dictionary<int, string>();
                        for (int jCnt = 0; jCnt < tmpList.Count; jCnt++)
                        {
                            TDataList.ChimeWeeklySched[iDayIndex].Add(jCnt + 1, tmpList[jCnt]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 保存用データ作成(チャイム個別)
        /// </summary>
        public void ChimeIndividualSchedSave(string strDeviceTypeName, ref TerminalDataList TDataList, int iRow)
        {
            // Builds records the same way as ChimeWeeklySchedSave, but for the individual slots of
            // one row, stored in ChimeIndividualSched under the current calendar date's key.
            try
            {
                string strHour = string.Empty;
                string strMinute = string.Empty;
                string strSound = string.Empty;
                string strSoundCode = string.Empty;
                string strKeyName = string.Empty;

                int intMaxDisp = SupportTool.Commons.SSCommon.GetMaximumNumberOfDisplayDigits(50);
                int intCnt = 0;
                string strHourMinute = string.Empty;
                int intSchdNum = 0;

                // The date key uses the year/two-digit month/two-digit day form that the display
                // methods also use. It follows SSCommon.g_dtCalendarDate, so the date NextSchedule
                // last set decides where the slots are saved.
                strKeyName = SupportTool.Commons.SSCommon.g_dtCalendarDate.Year + "/" + SupportTool.Commons.SSCommon.ZeroFillFormat(SupportTool.Commons.SSCommon.g_dtCalendarDate.Month, 2) + "/" + SupportTool.Commons.SSCommon.ZeroFillFormat(SupportTool.Commons.SSCommon.g_dtCalendarDate.Day, 2);

                // The date entry is created first so the lookups below always find it. It remains,
                // possibly empty, even if no slot has data.
                if (!TDataList.ChimeIndividualSched.ContainsKey(strKeyName))
                {
                    TDataList.ChimeIndividualSched.Add(strKeyName, new Dictionary<int, string>());
                }

                // Only hour columns at or past the individual start column are handled; weekly
                // slots before it are skipped without ending the loop.
                for (intCnt = 0; intCnt < this.m_aryMidListSchH.Count; intCnt++)
                {
                    // 個別スケジュール列のみ対象とする
                    if (this.gdBase.Cols[this.m_aryMidListSchH[intCnt]].Index >= this.gdBase.Cols[this.m_IndividualScheduleStartColName].Index)
                    {
                        // スケジュールNo取得
                        intSchdNum = SupportTool.Commons.SSCommon.TryParseInt32(this.m_aryMidListSchH[intCnt].Remove(0, this.m_aryMidListSchH[intCnt].Length - intMaxDisp));

                        strHour = SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, this.m_aryMidListSchH[intCnt]));
                        strMinute = SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, this.m_aryMidListSchM[intCnt]));
                        if (strDeviceTypeName == "IX-EA" || strDeviceTypeName == "IX-DVM" || strDeviceTypeName == "IX-FA")
                        {
                            strSound = SupportTool.Commons.SSCommon.GetSoundIndexFromValueVer3(SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, this.m_aryMidListSchS[intCnt])), TDataList.UserSounds, ConfigFiles.ComboBoxItems.DefaultSoundVer3EA_FA, ref strSoundCode);
                        }
                        else if (strDeviceTypeName == "IX-SPMIC")
                        {
                            strSound = SupportTool.Commons.SSCommon.GetSoundIndexFromValueVer3(SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, this.m_aryMidListSchS[intCnt])), TDataList.UserSounds, ConfigFiles.ComboBoxItems.DefaultSoundVer3SPMIC, ref strSoundCode);
                        }
                        else
                        {
                            strSound = SupportTool.Commons.SSCommon.GetSoundIndexFromValueVer3(SupportTool.Commons.SSCommon.TryParseString(this.gdBase.GetData(iRow, this.m_aryMidListSchS[intCnt])), TDataList.UserSounds, ConfigFiles.ComboBoxItems.DefaultSoundVer3, ref strSoundCode);
                        }

                        // The empty, sound-only and full record rules are the same as for weekly
                        // slots.
                        if (string.IsNullOrEmpty(strHour) && string.IsNullOrEmpty(strMinute))
                        {
                            if (string.IsNullOrEmpty(strSound) || strSound.Equals("0"))
                            {
                                strHourMinute = string.Empty;
                            }
                            else
                            {
                                strHourMinute = strHour + ":" + strMinute + "&&&" + strSound + "&&&" + strSoundCode;
                            }
                        }
                        else
                        {
                            strHourMinute = strHour + ":" + strMinute + "&&&" + strSound + "&&&" + strSoundCode;
                        }

                        // チャイム
                        if (TDataList.ChimeIndividualSched[strKeyName].ContainsKey(intSchdNum))
                        {
                            // 空データセット
                            if (string.IsNullOrEmpty(strHourMinute))
                            {
                                // An empty record deletes the slot; a filled one overwrites it.
                                TDataList.ChimeIndividualSched[strKeyName].Remove(intSchdNum);
                            }
                            else
                            {
                                TDataList.ChimeIndividualSched[strKeyName][intSchdNum] = strHourMinute;
                            }
                        }
                        else
                        {
                            // 空データチェック
                            if (!string.IsNullOrEmpty(strHourMinute))
                            {
                                TDataList.ChimeIndividualSched[strKeyName].Add(intSchdNum, strHourMinute);
                            }
                        }
                    }
                }

                // スケジュールを詰める
                List<string> tmpList = new List<string>();
                // The date's records are sorted as text and renumbered from 1, as for weekly days.
                // Example: slots 3 and 9 with records starting 17:00 and 07:45 become slot 1
                // 07:45… and slot 2 17:00….
                if (TDataList.ChimeIndividualSched.ContainsKey(strKeyName))
                {
                    if (0 < TDataList.ChimeIndividualSched[strKeyName].Count)
                    {
                        foreach (int key in TDataList.ChimeIndividualSched[strKeyName].Keys)
                        {
                            tmpList.Add(TDataList.ChimeIndividualSched[strKeyName][key]);
                        }

                        tmpList.Sort();

                        TDataList.ChimeIndividualSched[strKeyName] = new Dictionary<int, string>();
                        for (int jCnt = 0; jCnt < tmpList.Count; jCnt++)
                        {
                            TDataList.ChimeIndividualSched[strKeyName].Add(jCnt + 1, tmpList[jCnt]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing, disposes the designer component container, then lets the base form
            // release the rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListChimeSetting));
            this.gdBase = new SupportTool.Controls.BaseGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();

            // gdBase
            this.gdBase.AllowDragging = AllowDraggingEnum.None;
            this.gdBase.AllowMerging = AllowMergingEnum.Custom;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = DockStyle.Fill;
            this.gdBase.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = ScrollBars.Vertical;
            this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
            this.gdBase.Size = new Size(1029, 670);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;

            // ListChimeSetting
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Info;
            this.ClientSize = new Size(1029, 670);
            this.Controls.Add(this.gdBase);
            this.Name = "ListChimeSetting";
            this.Text = "ListChimeSetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
