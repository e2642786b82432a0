/*
 * Shows a grid in which each row is a master-station communication unit and each group of three
 * columns is one network camera from the shared registration list, paged sideways by a configured
 * page size. The constructor loads the camera list into m_dicCameraList. InitializeGrid then
 * builds the four header rows and the current page's camera columns, and calls MakeGridRowsData to
 * add one row for each displayed master station read from the database. IsSaveCameraAddress runs
 * IsErrInputData first, then for each row merges the page's registrations with the unit's cameras
 * stored before and after the page and writes the result through ReadWriteSettingFile. ColPrev,
 * ColNext and ColDisp rebuild the grid at another start index. m_StartCameraIndex,
 * m_EndCameraIndex and m_dicBeforePageRegisted carry page state between loading, validation and
 * saving.
 */
#region Using

using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using static SupportTool.Ixg.ConfigFiles.SystemDataList;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QuaviLin.Commons;

#endregion Using

namespace SupportTool.Displays
{
    /// <summary>
    /// ネットワークカメラ登録リスト画面クラス
    /// </summary>
    public partial class ListNetworkCameraAddressCreate : SupportTool.Forms.ChildDisplay, IChildDisplayColPaging
    {
        #region Private Const

        /// <summary>
        /// グリッド行位置(タイトル)
        /// </summary>
        private const int ROW_TITLE = 0;

        /// <summary>
        /// グリッド行位置(カメラ番号)
        /// </summary>
        private const int ROW_NUMBER = 1;

        /// <summary>
        /// グリッド行位置(カメラ名)
        /// </summary>
        private const int ROW_NAME = 2;

        /// <summary>
        /// グリッド行位置(項目名)
        /// </summary>
        private const int ROW_SELECT = 3;

        // 最初の列のオフセット
        private const int COL_OFFSET_USE = 0;
        /// <summary>
        /// Offsets inside one camera's three-column group: the registration cell is at 0, PTZ at 1
        /// and monitor at 2. MakeGridRowsData and IsErrInputData add these to the group's first
        /// column; several loops write the literal +1 and +2 for the same cells.
        /// </summary>
        private const int COL_OFFSET_PTZ = 1;
        private const int COL_OFFSET_MONITOR = 2;

        // グリッド列数(固定部、凍結部)
        private const int COLS_FIXED = 0;
        /// <summary>
        /// COLS_FROZEN frozen columns sit in front of the camera groups, so the first camera column
        /// is index 5. Comparing Cols.Count with COLS_COUNT tells whether at least one camera
        /// column exists.
        /// </summary>
        private const int COLS_COUNT = 5;
        private const int COLS_FROZEN = 5;
        /// <summary>
        /// One camera takes three grid columns. The column loops elsewhere step by the literal 3,
        /// so changing this value alone would misalign them.
        /// </summary>
        private const int COLS_CAMERA_DATA = 3; // カメラ1台あたりの項目数

        // グリッド行数(固定部、凍結部)
        private const int ROWS_FIXED = 4;
        private const int ROWS_COUNT = 4;
        /// <summary>
        /// No frozen rows, so the first data row is ROWS_FIXED (4). Every row loop starts at
        /// Rows.Fixed + Rows.Frozen for this reason.
        /// </summary>
        private const int ROWS_FROZEN = 0;

        #endregion Private Const

        #region Variable

        /// <summary>
        /// 表示している通ユニット番号の先頭インデックス
        /// </summary>
        private int m_RowStartOffset;

        /// <summary>
        /// 表示している通ユニット番号の最後尾インデックス
        /// </summary>
        private int m_RowEndOffset;

        /// <summary>
        /// 表示しているカメラ番号の先頭インデックス
        /// </summary>
        private int m_StartCameraIndex;

        /// <summary>
        /// 表示しているカメラ番号の最後尾インデックス
        /// </summary>
        private int m_EndCameraIndex;

        /// <summary>
        /// 表示ページより前で通ユニットに登録済みのカメラ台数（通ユニット番号ごと）
        /// </summary>
        private Dictionary<string, int> m_dicBeforePageRegisted = new Dictionary<string, int>();

        #endregion Variable

        #region Deligate

        /// <summary>
        /// 登録の文言
        /// </summary>
        private string m_Use = string.Empty;

        /// <summary>
        /// ネットワークカメラ登録リスト
        /// </summary>
        private Dictionary<int, List<string>> m_dicCameraList = new Dictionary<int, List<string>>();

        #endregion Deligate

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="SqlConn">
        /// SQLiteConnection
        /// </param>
        public ListNetworkCameraAddressCreate(System.Data.SQLite.SQLiteConnection SqlConn)
        {
            // The camera list must be loaded before InitializeGrid, which reads its Count and its
            // entries by index. If loading fails, only a log line is written and construction
            // continues; an empty list yields a grid with no camera columns.
            if (!SSCommon.IsReadRegistedCamera(ref m_dicCameraList, true))
            {
                // Log lines use the "level::class::method::text" layout that every other log call
                // in this class follows.
                SSCommon.WriteLog(string.Format("{0}::{1}::{2}::{3}",
    "Error",
    this.GetType().Name,
    MethodBase.GetCurrentMethod().Name,
    "SSCommon.IsReadRegistedCamera = false"));
            }

            // InitializeComponent creates gdBase, so it has to run before anything below touches
            // the grid.
            this.InitializeComponent();
            // The first page always starts at camera list index 0.
            this.InitializeGrid(SqlConn, 0);
            // The context menu has to exist before its Opening event is hooked below, because that
            // line reads gdBase.ContextMenuStrip.
            this.gdBase.InitializeContextMenu();

            // The default font is applied after the grid has been built, so it also affects the
            // cells InitializeGrid has just filled.
            this.gdBase.Styles[CellStyleEnum.Normal].Font =
                new Font(SSCommon.g_DefaultFont, 9);
            // Replaces the designer's vertical-only scroll bars: a page of camera groups can be
            // wider than the window, so horizontal scrolling is needed.
            this.gdBase.ScrollBars = ScrollBars.Both;
            this.gdBase.ScrollOptions = ScrollFlags.AlwaysVisible;

            // グリッドのサイズを調整
            this.gdBase.Size = new System.Drawing.Size(
                this.Size.Width - 20,
                this.Size.Height - 45);

            // Every committed edit, whether a combo choice or typed text, reaches
            // gdBase_ValidateEdit and is written back through CellEditable.
            this.gdBase.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.gdBase_ValidateEdit);
            this.gdBase.KeyDown += new KeyEventHandler(this.gdBase_KeyDown);
            // Mouse clicks and key presses inside the editor are handled by BaseGrid's own
            // handlers, not by this form.
            this.gdBase.MouseClick +=
                new MouseEventHandler(this.gdBase.BaseGrid_MouseClick);
            this.gdBase.KeyDownEdit +=
                new KeyEditEventHandler(this.gdBase.BaseGrid_KeyDownEdit);
            // Selection changes update the global current unit number and the parent's device
            // label.
            this.gdBase.SelChange +=
                new EventHandler(this.gdBase_SelChange);

            // This line depends on InitializeContextMenu having run earlier; otherwise
            // ContextMenuStrip would not be there to hook.
            this.gdBase.ContextMenuStrip.Opening += new CancelEventHandler(this.gdBase.BaseGrid_ContextMenuStrip_Opening);
            this.gdBase.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.gdBase.BaseGrid_SetupEditor_Context);

            // Work that needs ParentForm, such as the paging buttons, is deferred to Shown, when
            // the form is attached to its parent.
            this.Shown += new EventHandler(this.ListNetworkCameraAddressCreate_Shown);

            // The caption is built from the screen label, a "] - [" separator, the system label
            // and the configured system name.
            this.Text = SSConstLanguage.LanguageData.SiLblAddBookBtnNwCameraList
            + "] - [" + SSConstLanguage.LanguageData.SysLblSysName +
            MainDataList.SystemData.SystemName;

            // Control texts are looked up by this form's Name, so the Name set in the designer
            // must stay as it is.
            SSCommon.SetControlText(this.Controls, this.Name);
            // 文言に対する文字寄せが効くようにデータ行の横寄せ指定を行う
            this.gdBase.SetColsTextAlign();
        }

        /// <summary>
        /// グリッド初期化処理
        /// </summary>
        private void InitializeGrid(System.Data.SQLite.SQLiteConnection SqlConn, int iColStartPos)
        {
            // Exceptions are reported and rethrown, so a failed build reaches the constructor or
            // paging caller; the finally still closes BeginUpdate.
            try
            {
                SSCommon.WriteLog(string.Format("{0}::{1}::{2}::{3}",
                    "Debug",
                    this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    "START:"));

                // Paired with EndUpdate in finally, so drawing resumes even on failure. ColPrev,
                // ColNext and ColDisp also wrap this call in their own BeginUpdate.
                this.gdBase.BeginUpdate();

                // 設定列名取得
                this.m_Use = SSConstLanguage.LanguageData.AddLblGrid_2; // 登録

                // 行数
                this.gdBase.Rows.Count = ROWS_FIXED + ROWS_FROZEN;
                // Setting Rows.Count back to the four header rows drops the data rows of any
                // previous page; MakeGridRowsData adds them again.
                this.gdBase.Rows.Fixed = ROWS_FIXED;

                // 列数
                this.gdBase.Cols.Count = COLS_FIXED + COLS_FROZEN;
                // Setting Cols.Count back to five removes the previous page's camera groups and
                // the hidden EDIT_ROW column before new ones are added.
                this.gdBase.Cols.Frozen = COLS_FROZEN;
                // Fixed-row text may spill into empty neighbouring cells, so a long title in the
                // first camera column stays readable.
                this.gdBase.AllowMergingFixed = AllowMergingEnum.Spill;

                // グリッドのヘッダー作成
                this.gdBase.MakeHeader();

                // Camera columns start right after the frozen columns, at index 5.
                int iStartCol = this.gdBase.Cols.Frozen;

                // 1ページあたりの表示カメラ台数
                int iPageMax = MainDataList.SupportData.iCols_interval_NwCamera_Registration;

                // 表示行位置
                SSCommon.g_TerminalDispColsOffset = iColStartPos;

                // 表示対象のカメラ番号
                this.m_StartCameraIndex = iColStartPos;
                // The page end is clamped to the list size. Example: page size 10 and 23 cameras:
                // start 20 gives end 23, so three cameras and nine columns. Start 30 gives end 23,
                // so no columns are added and the page is empty.
                this.m_EndCameraIndex = Math.Min(this.m_StartCameraIndex + iPageMax, m_dicCameraList.Count);

                // 表示対象分だけ列作成
                if (this.m_StartCameraIndex < this.m_EndCameraIndex)
                {
                    // Every column for the page is added at once: three per camera, placed after
                    // the frozen columns.
                    this.gdBase.Cols.Add((this.m_EndCameraIndex - this.m_StartCameraIndex) * COLS_CAMERA_DATA);
                }

                // Entries are read as m_dicCameraList[i], so the list keys must be the consecutive
                // integers 0 to Count-1.
                for (int i = this.m_StartCameraIndex; i < this.m_EndCameraIndex; i++)
                {
                    // iStartCol advances with col, so each camera's three columns are contiguous.
                    // The camera at start index gets columns 5, 6 and 7, the next one 8, 9 and 10.
                    for (int col = 0; col < COLS_CAMERA_DATA; col++, iStartCol++)
                    {
                        // The title, number and name rows repeat the same value in all three
                        // columns of a group; merging is turned on for rows 0 to 3 further down.
                        this.gdBase.SetData(ROW_TITLE, iStartCol, MainDataList.TreeMenuNodes["SI"].NodeText);
                        // ネットワークカメラ登録情報取得
                        this.gdBase.SetData(ROW_NUMBER, iStartCol, SSCommon.GetArrayItem(m_dicCameraList[i], 0, false));
                        // Item 0 of a list entry is the camera number and item 1 its name.
                        // MakeGridRowsData later reads the number back from row 1 of the grid.
                        this.gdBase.SetData(ROW_NAME, iStartCol, SSCommon.GetArrayItem(m_dicCameraList[i], 1, false));

                        // col only takes 0 to 2, so one of the three cases always matches and
                        // default is never reached.
                        switch (col)
                        {
                            case COL_OFFSET_USE:
                                // The registration column gets the selection caption and a column
                                // name. This column also holds the value that later code compares
                                // with m_Use.
                                this.gdBase.SetData(ROW_SELECT, iStartCol, MainDataList.HeaderCaptions["CONS_SELECT"].Code5);
                                this.gdBase.Cols[iStartCol].TextAlignFixed = TextAlignEnum.CenterCenter;
                                this.gdBase.Cols[iStartCol].AllowMerging = true;
                                this.gdBase.Cols[iStartCol].Name = "SI_OTHER_PRODUCT_BOOK_SELECT";
                                this.gdBase.Cols[iStartCol].Width = MainDataList.HeaderStyles["SI_OTHER_PRODUCT_BOOK_SELECT"].Width;
                                this.gdBase.Cols[iStartCol].AllowSorting = false; // ソートを無効化
                                break;
                            // PTZ column header. Whether its cells get a combo and are editable is
                            // decided per row in MakeGridRowsData.
                            case COL_OFFSET_PTZ:
                                this.gdBase.SetData(ROW_SELECT, iStartCol, SSConstLanguage.LanguageData.CamListLblGridPTZOperation);
                                this.gdBase.Cols[iStartCol].Name = "SI_OTHER_PRODUCT_BOOK_PTZ_OPERATION";
                                this.gdBase.Cols[iStartCol].Width = MainDataList.HeaderStyles["SI_OTHER_PRODUCT_BOOK_PTZ_OPERATION"].Width;
                                break;
                            // Sound-monitor column header, the third column of the group.
                            case COL_OFFSET_MONITOR:
                                this.gdBase.SetData(ROW_SELECT, iStartCol, SSConstLanguage.LanguageData.CamListLblGridSoundMonitor);
                                this.gdBase.Cols[iStartCol].Name = "SI_OTHER_PRODUCT_BOOK_SOUND_MONITOR";
                                this.gdBase.Cols[iStartCol].Width = MainDataList.HeaderStyles["SI_OTHER_PRODUCT_BOOK_SOUND_MONITOR"].Width;
                                this.gdBase.Cols[iStartCol].AllowSorting = false; // ソートを無効化
                                break;
                            default:
                                break;
                        }
                    }
                }

                // グループ化
                if (this.gdBase.Rows.Count > ROW_SELECT)
                {
                    // The loop variable is named col but it indexes rows: header rows 0 to
                    // ROW_SELECT (3) get merging.
                    for (int col = 0; col <= ROW_SELECT; col++)
                    {
                        this.gdBase.Rows[col].AllowMerging = true;
                    }
                }

                // Merging is enabled on every column, including the frozen unit columns and the
                // camera columns.
                for (int col = this.gdBase.Cols.Fixed; col < this.gdBase.Cols.Count; col++)
                {
                    this.gdBase.Cols[col].AllowMerging = true;
                }

                // 先頭フィールドの左寄せ
                if (this.gdBase.Cols.Count > COLS_COUNT)
                {
                    // Cell (0, 5) is the title cell of the first camera column. It only exists
                    // when there is at least one camera group, hence the check against COLS_COUNT.
                    this.gdBase.GetCellRange(0, 5).StyleNew.TextAlign = TextAlignEnum.LeftCenter;
                }

                // 編集行フィールド
                this.gdBase.Cols.Add();
                // EDIT_ROW is always the last column and is hidden. Loops over camera groups stop
                // at Cols.Count - 1 so that this column is never treated as a camera.
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].Visible = false;

                // A second log line is written before the data rows are built.
                SSCommon.WriteLog(string.Format("{0}::{1}::{2}::{3}",
                    "Debug",
                    this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    "START:"));

                // データ行の作成
                this.MakeGridRowsData(SqlConn);
            }
            catch (Exception ex)
            {
                // The error is shown here and then rethrown, so the caller still sees the
                // exception.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            finally
            {
                // Runs on success and on failure, ending the BeginUpdate opened above.
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// データ行設定
        /// </summary>
        /// <param name="SqlConn">SQLiteConnection</param>
        private void MakeGridRowsData(System.Data.SQLite.SQLiteConnection SqlConn)
        {
            try
            {
                // Data rows are truncated again here because RefreshTerminalRowsDisp calls this
                // method directly, without InitializeGrid.
                this.gdBase.Rows.Count = ROWS_FIXED + ROWS_FROZEN;

                // 現在行数設定
                int iRow = this.gdBase.Rows.Count;

                // iStartCol is reset to the first camera column for every unit row.
                int iStartCol = 0;

                // 通ユニットの情報取得
                TerminalBaseDataList objTbDataList = null;

                // --------------------------
                // コンボボックス作成
                // --------------------------
                // 有効コンボ
                Dictionary<string, string> dicMakeEnable = ComboBoxItems.MakeEnableOrDisable;

                // bNewixOrLater is true when Device.IsReleaseNewixOrAfter returns false for the
                // unit. Every later branch reads it that way: true means the 50-camera handling,
                // false means the PTZ/monitor handling.
                bool bNewixOrLater = false; // 新IXより前の通信ユニットか
                Dictionary<int, List<string>> dicSetting = null;

                // A single combo instance, with a blank entry and the registration word, serves as
                // the editor for every registration cell on every row. Choosing the blank entry
                // clears the registration.
                ComboBox cmbCameraEditor = new ComboBox();
                cmbCameraEditor.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbCameraEditor.Items.Add(string.Empty);
                cmbCameraEditor.Items.Add(SSConstLanguage.LanguageData.AddLblGrid_2); // 登録
                cmbCameraEditor.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9);

                // iCamNo holds the camera number parsed from header row 1 for the current group.
                int iCamNo = 0;
                // dicRegisted holds one unit's stored address book. It is replaced for each
                // master-station row and is also used by the registered-before-page count.
                Dictionary<int, List<string>> dicRegisted = null;

                // 表示列のみ、取得してGridへ張り付ける
                TermTouRoom[] arrTermList = DisplayTermFilter.TargetRowsGet(SqlConn,
                    "SI_OTHER_PRODUCT_BOOK");

                // This fills the start and end offsets of the slice of arrTermList to show; only
                // those units can become rows.
                SSCommon.GetTermDispRowsIndex(ref this.m_RowStartOffset, ref this.m_RowEndOffset, arrTermList.Length);
                for (int i = this.m_RowStartOffset; i < this.m_RowEndOffset; i++)
                {
                    // A unit number missing from TerminalBaseList or DeviceTypes makes the
                    // indexers below throw; the catch reports that and rethrows.
                    string strUnitNo = arrTermList[i].TERM_NO_CD;

                    // 通ユニットの情報を取得
                    objTbDataList = MainDataList.TerminalBaseList[strUnitNo];

                    // 通ユニット種類を取得
                    string strTbDevType = objTbDataList.TerminalData["BI_DEVICE_TYPE"];
                    // デバイス名
                    string device_name = MainDataList.DeviceTypes[strTbDevType].KeyName;

                    // Only master stations get a row. Other unit types are skipped and do not
                    // advance iRow.
                    if (Device.IsMasterStation(device_name))
                    {
                        // 新IXより前の通信ユニットか
                        bNewixOrLater = Device.IsReleaseNewixOrAfter(device_name) == false;

                        // The unit's current camera registrations are read from the database. They
                        // decide which registration cells start out showing m_Use.
                        dicRegisted = new Dictionary<int, List<string>>();
                        SSCommon.DBNwCameraAddressBookDataRead(SqlConn, strUnitNo, ref dicRegisted);

                        // 表示ページより前の登録済みカメラ台数
                        int iBeforePageRegisted = 0;
                        // Counts the list cameras in front of the page that this unit already
                        // stores. Example: start index 20, with 5 of entries 0 to 19 stored for
                        // the unit, stores 5. IsErrInputData starts its count from this number.
                        for (int k = 0; k < this.m_StartCameraIndex; k++)
                        {
                            // Matching is by camera number (item 0 of the list entry), not by
                            // dictionary key.
                            if (0 <= SSCommon.SearchNwCameraAddressBookByNo(dicRegisted, this.m_dicCameraList[k][0]))
                            {
                                iBeforePageRegisted++;
                            }
                        }
                        // Stored under the unit number and overwritten whenever the rows are
                        // rebuilt, so the count always matches the current page.
                        this.m_dicBeforePageRegisted[strUnitNo] = iBeforePageRegisted;

                        // 現在行数に加算
                        this.gdBase.Rows.Add();
                        // Rows.Add appends at index iRow, because iRow tracks Rows.Count.
                        // MakeHeaderData fills the unit's frozen columns on that row.
                        this.gdBase.MakeHeaderData(SqlConn, iRow, objTbDataList, SSCommon.TryParseInt32(objTbDataList.TerminalData["CONS_NUMBER"]));

                        // 通ユニットの情報から内通PJのカメラ表示番号の一覧を取得する
                        dicSetting = SSCommon.ReadInternalProfileList(strTbDevType);

                        // 先頭のカメラ列
                        iStartCol = this.gdBase.Cols.Fixed + this.gdBase.Cols.Frozen;

                        // Visits the first column of each camera group. Example with three
                        // cameras: Cols.Count is 5 + 9 + 1 = 15, so iStartCol takes the values 5,
                        // 8 and 11 and stops before EDIT_ROW at 14.
                        for (; iStartCol < this.gdBase.Cols.Count - 1; iStartCol += 3)
                        {
                            // Units where bNewixOrLater is false get enable/disable maps on their
                            // PTZ and monitor cells.
                            if(!bNewixOrLater)
                            {
                                // PTZ操作
                                this.gdBase.SetCellDataMap_IP(ComboBoxItems.MakeEnableOrDisable, iRow, iStartCol + COL_OFFSET_PTZ);
                                // モニター
                                this.gdBase.SetCellDataMap_IP(ComboBoxItems.MakeEnableOrDisable, iRow, iStartCol + COL_OFFSET_MONITOR);
                            }

                            // For device types that cannot do PTZ, the PTZ cell (offset 1) is made
                            // non-editable whatever the unit generation.
                            if (Device.CanNotPtzOperation(device_name))
                            {
                                // PTZ操作 セルを編集不可
                                this.gdBase.CellDisable(iRow, iStartCol + 1, false);
                            }

                            // カメラ番号
                            string strCamNo = SSCommon.TryParseString(this.gdBase.GetData(ROW_NUMBER, iStartCol));
                            // The camera number comes from header row 1 of this group. It is used
                            // both as text for the lookups and as a number for the limit and
                            // profile checks.
                            iCamNo = SSCommon.TryParseInt32(strCamNo);

                            // 新IXより前の通信ユニットの場合
                            if(bNewixOrLater)
                            {
                                // カメラ番号が50を超える場合はグレーアウト
                                if (50 < iCamNo)
                                {
                                    // On units where bNewixOrLater is true, a camera number above
                                    // 50 only gets the grey color, and continue skips the rest of
                                    // the group. Camera 51, for example, gets no editor and no
                                    // value, and the profile check further down is not reached for
                                    // it.
                                    this.gdBase.GetCellRange(iRow, iStartCol).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    // 続行
                                    continue;
                                }
                            }

                            // コンボボックスの設定
                            this.gdBase.GetCellRange(iRow, iStartCol).StyleNew.Editor = cmbCameraEditor;
                            // ネットワークカメラ登録リストから取得
                            int iDataRow = SSCommon.SearchNwCameraAddressBookByNo(this.m_dicCameraList, strCamNo);

                            // Only units where bNewixOrLater is true grey out a registration cell
                            // based on the address items of the list entry. The cell still gets
                            // the editor and its stored value.
                            if (bNewixOrLater)
                            {
                                // カメラの登録があったら色を付ける
                                if (iDataRow >= 0)
                                {
                                    // If item 5 of the entry is set, the cell is greyed when the
                                    // item for the active transmission is empty: item 6 under
                                    // IPv4, item 7 under IPv6.
                                    if (!string.IsNullOrEmpty(SSCommon.GetArrayItem(m_dicCameraList[iDataRow], 5, false)))
                                    {
                                        // IPv4で、数字が入っているとき
                                        if (MainDataList.SystemData.Transmission.Equals("IPv4"))
                                        {
                                            if (string.IsNullOrEmpty(SSCommon.GetArrayItem(m_dicCameraList[iDataRow], 6, false)))
                                            {
                                                // グレーアウトする
                                                this.gdBase.GetCellRange(iRow, iStartCol).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                            }
                                        }
                                        // IPv6で、数字が入って言うとき
                                        else if (MainDataList.SystemData.Transmission.Equals("IPv6"))
                                        {
                                            if (string.IsNullOrEmpty(SSCommon.GetArrayItem(m_dicCameraList[iDataRow], 7, false)))
                                            {
                                                // グレーアウトする
                                                this.gdBase.GetCellRange(iRow, iStartCol).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                            }
                                        }
                                        else
                                        {
                                            // A transmission value other than IPv4 or IPv6 is only
                                            // logged; the cell is not greyed.
                                            SSCommon.WriteLog(string.Format("{0}::{1}::{2}::{3}{4}{5}",
                                                "Error",
                                                this.GetType().Name,
                                                MethodBase.GetCurrentMethod().Name,
                                                "Transmission=[", MainDataList.SystemData.Transmission, "] NG"));
                                        }
                                    }
                                }
                                else
                                {
                                    // A header camera number with no matching list entry is logged
                                    // and the rest of the group is still filled.
                                    SSCommon.WriteLog(string.Format("{0}::{1}::{2}::{3}{4}{5}",
                                        "Error",
                                        this.GetType().Name,
                                        MethodBase.GetCurrentMethod().Name,
                                        "cameraNo=[", iCamNo, "] Nothing"));
                                }
                            }

                            // 通信ユニット側のアドレス帳を取得
                            iDataRow = SSCommon.SearchNwCameraAddressBookByNo(dicRegisted, strCamNo);
                            // A camera stored for the unit shows the registration word in its
                            // first cell.
                            if (iDataRow >= 0)
                            {
                                this.gdBase.SetData(iRow, iStartCol, m_Use);
                                // Where bNewixOrLater is false, the stored PTZ (item 7) and
                                // monitor (item 8) values are shown, but only if they are keys of
                                // the enable/disable map; any other value becomes "1".
                                if (!bNewixOrLater)
                                {
                                    // ここでドロップダウンの項目にない不正な値が来たら初期化する対応
                                    string strCameraInfo = SSCommon.GetArrayItem(dicRegisted[iDataRow], 7, false);
                                    if (!dicMakeEnable.ContainsKey(strCameraInfo))
                                    {
                                        strCameraInfo = "1";
                                    }
                                    // Offsets +1 and +2 are the PTZ and monitor cells of this
                                    // group.
                                    this.gdBase.SetData(iRow, iStartCol + 1, strCameraInfo);
                                    strCameraInfo = SSCommon.GetArrayItem(dicRegisted[iDataRow], 8, false);
                                    if (!dicMakeEnable.ContainsKey(strCameraInfo))
                                    {
                                        strCameraInfo = "1";
                                    }
                                    this.gdBase.SetData(iRow, iStartCol + 2, strCameraInfo);
                                }
                            }
                            else
                            {
                                // 有効
                                if(!bNewixOrLater)
                                {
                                    // An unregistered camera on those units starts with PTZ and
                                    // monitor set to "1".
                                    this.gdBase.SetData(iRow, iStartCol + 1, "1");
                                    this.gdBase.SetData(iRow, iStartCol + 2, "1");
                                }
                            }

                            // 内通PJにないカメラは登録不可
                            if (!dicSetting.ContainsKey(iCamNo))
                            {
                                // Runs last in the group, so a camera missing from the unit type's
                                // profile list ends up blank and grey even if the unit stores it.
                                this.gdBase.SetData(iRow, iStartCol, string.Empty);
                                this.gdBase.GetCellRange(iRow, iStartCol).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }
                        }

                        // iRow only advances after a master-station row is added, so it stays
                        // equal to Rows.Count.
                        iRow++;
                    }
                }

                // If no unit produced a row, iRow is still 4 and the user gets a warning. The
                // empty grid stays on screen.
                if (iRow == this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen)
                {
                    // 画面表示の行数が0件だった場合、警告メッセージを表示
                    SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
                }
            }
            catch (Exception ex)
            {
                // Reported and rethrown, so InitializeGrid sees the failure and reports it again.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        #endregion Constructor

        #region Method

        /// <summary>
        /// グリッド キー押下時のイベント処理。
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">キー情報</param>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Row/Col is the cursor corner and RowSel/ColSel the other corner of the
                // selection. They are swapped so the loops run from low to high: a drag from row 9
                // up to row 6 becomes rows 6 to 9.
                int iRowStart = this.gdBase.Row;
                int iColStart = this.gdBase.Col;
                int iRowEnd = this.gdBase.RowSel;
                int iColEnd = this.gdBase.ColSel;

                // 開始と終了を入れ替え
                if (iRowStart > iRowEnd)
                {
                    int itemp = iRowStart;
                    iRowStart = iRowEnd;
                    iRowEnd = itemp;
                }
                // 開始列と終了列を入れ替え
                if (iColStart > iColEnd)
                {
                    int itemp = iColStart;
                    iColStart = iColEnd;
                    iColEnd = itemp;
                }

                string strValue = SSCommon.TryParseString(this.gdBase.GetData(iRowStart, iColStart));

                // Delete clears every editable cell in the selection, both registration cells and
                // PTZ/monitor cells.
                if (e.KeyCode == Keys.Delete)
                {
                    // ---------------------------------
                    // ネットワークカメラ登録 削除
                    for (int col = iColStart; col <= iColEnd; col++)
                    {
                        // Frozen unit columns, index 0 to 4, are never cleared.
                        if (col < COLS_FROZEN)
                        {
                            continue;
                        }

                        CellStyle objCellStyle;
                        for (int row = iRowStart; row <= iRowEnd; row++)
                        {
                            // デフォルトの属性を含む、現在のスタイル情報を取得します
                            objCellStyle = this.gdBase.GetCellRange(row, col).StyleDisplay;

                            // グリッドの背景色とセルの背景色が異なっているときのみ編集
                            if ((objCellStyle.BackColor != SSConst.m_TitleGridColor) &&
                                (objCellStyle.BackColor != SSConst.m_ColorUnEditable))
                            {
                                // Clearing goes through CellEditable, the same call ValidateEdit
                                // uses for typed values. Cells with the title or non-editable
                                // color were skipped by the test above.
                                this.gdBase.CellEditable(row, col, string.Empty);
                            }
                        }
                    }
                }
                else if (e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    // The key is marked handled, so the grid does not act on it as well, and
                    // BaseGrid's range paste is the only paste that runs.
                    e.Handled = true;

                    this.gdBase.CellRangePaste();
                }
                else if (e.KeyData == (Keys.Control | Keys.C))
                {
                    e.Handled = true;

                    // Ctrl+C copies the selected range through BaseGrid. As with paste, the key is
                    // marked handled first.
                    this.gdBase.CellRangeCopy();
                }
            }
            catch (Exception ex)
            {
                // Key errors are shown and swallowed, so the form stays usable.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// コンボボックスのイベント
        /// </summary>
        /// <param name="sender">イベントの発信元</param>
        /// <param name="e">イベント情報</param>
        private void gdBase_ValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
        {
            try
            {
                // Whatever text the active editor holds is written through CellEditable; for a
                // combo cell that is the chosen item's text.
                this.gdBase.CellEditable(e.Row, e.Col, this.gdBase.Editor.Text);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッドの行の選択ボーダーが変更された時です
        /// </summary>
        /// <param name="sender">イベントの発行元</param>
        /// <param name="e">イベントの詳細データー</param>
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            try
            {
                // Only data rows carry a unit number in the BI_NODE_NO column. Selecting a header
                // row clears the global number and the label.
                if (this.gdBase.Row >= this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen)
                {
                    // 通信ユニットNo
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(this.gdBase.GetData(this.gdBase.Row, "BI_NODE_NO"));
                }
                else
                {
                    // The empty string makes SetDeviceTypeLabel run with no unit.
                    SSCommon.g_TerminalNumber = string.Empty;
                }

                ((Parent)this.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                // Errors are shown and not rethrown.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Runs once the form is shown and ParentForm is available. It sets the same global unit
        /// number and label as SelChange, then sets the paging buttons.
        /// </summary>
        private void ListNetworkCameraAddressCreate_Shown(object sender, EventArgs e)
        {
            try
            {
                if (this.gdBase.Row >= this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen)
                {
                    // 通ユニットNo.
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(this.gdBase.GetData(this.gdBase.Row, "BI_NODE_NO"));
                }
                else
                {
                    SSCommon.g_TerminalNumber = string.Empty;
                }

                ((Parent)this.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);

                // Paging buttons are set from the first page's start index and the list size.
                this.CheckColsDispButton();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        ///  画面の内容が設定ファイルに保存できるかチェックし、
        /// 保存する内容を設定ファイルに保存する
        /// </summary>
        /// <param name="SqlConn">
        /// SQLiteConnection
        /// </param>
        /// <returns>
        /// true：保存する
        /// false:保存しない
        /// </returns>
        public bool IsSaveCameraAddress(System.Data.SQLite.SQLiteConnection SqlConn, ref string strMsg)
        {
            // bRet stays false when validation fails or when the method leaves early; it becomes
            // true only after all rows are written.
            bool bRet = false;
            try
            {
                // --------------------------------
                // 1.入力チェックNGの場合
                if ((this.IsErrInputData(ref strMsg)))
                {
                    // 1-2.保存しないとしてリターン
                    return bRet;
                }

                // Validation passed; this line logs the start of the save.
                SSCommon.WriteLog(string.Format("{0}::{1}::{2}::{3}",
                        "Debug",
                        this.GetType().Name,
                        MethodBase.GetCurrentMethod().Name,
                        "START:"));

                // ----------------------------------------
                // 2.入力チェックOKの場合

                // 行番号
                int iRow = this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen;
                // iStartCol is the first camera column, index 5.
                int iStartCol = this.gdBase.Cols.Fixed + this.gdBase.Cols.Frozen;

                // A single TerminalDataList is reused for every row; SettingDataInit resets it
                // before each unit's data is read.
                TerminalDataList objTbDataList = new TerminalDataList();
                TerminalBaseDataList objTbBaseDataList = null;

                int iMaxCameraDeskTop = 0;
                int iMaxCamera = 0;

                string sKeyIndex = string.Empty;
                string sVal = string.Empty;
                int cellnum = 0;
                int iNoNumDesk = 0;
                int iNoNumAll = 0;
                // Width used to zero-pad camera numbers, derived from the per-unit camera cap.
                int iMaxNumaberOfDigits = 0;

                // 削除対象のカメラ登録番号のリスト
                List<int> lstDeleteCameraNo = new List<int>();
                // iDispCameraNo is first a search result and then the next key in the rebuilt
                // address book.
                int iDispCameraNo = 0;
                string strCameraNo = string.Empty;
                bool bIPv4 = false;
                // Decides which address item of a list entry goes into the first and second
                // address fields.
                if ("IPv4" == MainDataList.SystemData.Transmission)
                {
                    bIPv4 = true;
                }

                string strTermNo = string.Empty;
                string strMsgTmp = string.Empty;
                string strDispMsg = string.Empty;

                // 先頭列のカメラ番号
                int iCallStation50 = SSCommon.TryParseInt32(this.gdBase.GetData(1, this.gdBase.Cols.Fixed + this.gdBase.Cols.Frozen));

                // ネットワークカメラ登録リスト（概要）を取得
                Dictionary<int, List<string>> dicAllData = SSCommon.ReadProfileList();
                // Each unit type has its own list of camera numbers and allowed protocols, read
                // per row below.
                Dictionary<int, List<string>> dicSetting;

                int j = 0;
                int iProtocolIdx = 0;

                // The list is copied before appending, so SQLConst's list is not changed. It is
                // only used when config-file output is off.
                List<string> targetTables = new List<string>(SQLConst.ListKey_OTHER_PRODUCT_BOOK);
                targetTables.Add("SI_ADDRESS_BOOK");
                targetTables.AddRange(SQLConst.LIST_KEY_RELATION__OTHER_PRODUCT_BOOK);

                // 通ユニット数がなくなるまで
                for (int row = iRow; row < this.gdBase.Rows.Count; row++)
                {
                    // Progress is "current/total" over data rows. Example: row 5 with 12 rows
                    // gives counts 2 and 8, each passed to ZeroFillFormat with width 4.
                    strMsgTmp = SSCommon.ZeroFillFormat(row - iRow + 1, 4) + "/" + SSCommon.ZeroFillFormat(this.gdBase.Rows.Count - iRow, 4);
                    strDispMsg = MessageCommon.MsgComDataWrite.Replace("[ReplaceString]", strMsgTmp);
                    // Control.Invoke runs FormChg on the thread that owns this control, so the
                    // progress text can be updated while this method runs on another thread.
                    this.Invoke(new SSCommon.CountDialogDelegate(SSCommon.FormChg), strDispMsg);

                    // 通ユニットの情報から通ユニット種類を取得する。
                    strTermNo = SSCommon.TryParseString(this.gdBase.GetData(row, "BI_NODE_NO"));
                    objTbBaseDataList = MainDataList.TerminalBaseList[strTermNo];
                    string strTbDevType = SSCommon.TBDataListRead(objTbBaseDataList, "BI_DEVICE_TYPE");
                    string strDeviceType = MainDataList.DeviceTypes[strTbDevType].KeyName;
                    // A row is skipped and nothing is written for it when its device type has the
                    // 50-camera cap and the first displayed camera number (header row 1) is above
                    // 50. Example: a page starting at camera 51.
                    if ((!Device.CanMaxCameraTerminal(strDeviceType)) || (50 >= iCallStation50))
                    {
                        // Clears data left over from the previous row before this unit is read.
                        SSCommon.SettingDataInit(ref objTbDataList);

                        // 全項目を読む
                        if (MainDataList.SupportData.bConfigFileOutput)
                        {
                            // With config-file output on, every item of the unit is read, because
                            // the whole settings file is written back.
                            SSCommon.IsDBDataAllRead(SqlConn, strTermNo, ref objTbDataList);
                        }
                        else
                        {
                            // Otherwise only the SI_OTHER_PRODUCT_BOOK data and the address book
                            // are read, which matches the narrower table list passed to the write
                            // below.
                            SSCommon.IsDBDataMinimumRead(SqlConn, strTermNo, ref objTbDataList, "SI_OTHER_PRODUCT_BOOK");

                            Dictionary<string, List<string>> tmpAddressBook;

                            // アドレス帳をDBから読み込む
                            tmpAddressBook = new Dictionary<string, List<string>>();

                            // アドレス帳をDBから読み込む
                            SSCommon.DBAddressBookDataRead(SqlConn, strTermNo, ref tmpAddressBook);

                            // アドレス帳に設定
                            objTbDataList.AddressBook = tmpAddressBook;
                        }

                        // 最大登録台数
                        if (Device.CanMaxCameraTerminal(strDeviceType))
                        {
                            // 最大50台の通信ユニットの場合
                            iNoNumDesk = 50;
                            // 50-camera units: the address-book cap, the video-set cap and the
                            // padding basis are all 50.
                            iMaxCameraDeskTop = 50;
                            iMaxCamera = 50;
                        }
                        else
                        {
                            // Other units: the address-book cap comes from the IP camera input
                            // style maximum, the video-set cap and the padding basis are 500.
                            iNoNumDesk = MainDataList.InputStyle["SI_ADDRESS_ASSO_IPCAMERA"].MaxInput;
                            iMaxCameraDeskTop = 500;
                            iMaxCamera = 500;
                        }

                        iMaxNumaberOfDigits = SSCommon.GetMaximumNumberOfDisplayDigits(iMaxCameraDeskTop);

                        // --------------------------
                        // 編集数、削除数をカウント
                        // --------------------------
                        j = this.m_StartCameraIndex;
                        // The deletion list is per unit, so it is cleared for every row.
                        lstDeleteCameraNo.Clear();
                        // j follows the list index of the group being visited, starting at the
                        // page's first camera.
                        cellnum = iStartCol;
                        for (; cellnum < this.gdBase.Cols.Count - 1; cellnum += 3)
                        {
                            // A group not marked with m_Use but present in the unit's stored book
                            // is a deletion. Only cameras the unit actually stores are collected.
                            if (SSCommon.TryParseString(this.gdBase.GetData(row, cellnum)) != this.m_Use)
                            {
                                // 削除数
                                strCameraNo = SSCommon.GetArrayItem(m_dicCameraList[j], 0, false);
                                iDispCameraNo = SSCommon.SearchNwCameraAddressBookByNo(objTbDataList.NwCameraAddressBook, strCameraNo);
                                if (0 <= iDispCameraNo)
                                {
                                    lstDeleteCameraNo.Add(SSCommon.TryParseInt32(strCameraNo));
                                }
                            }

                            // j advances for every group, whether or not it is registered.
                            j++;
                        }

                        // ------------------------------
                        // 未表示分を保存用データに登録
                        // ------------------------------
                        Dictionary<int, List<string>> dicDesktopNwCameraAddressBook = objTbDataList.NwCameraAddressBook;
                        // The stored dictionaries are kept aside and fresh ones are built. Keys in
                        // the new ones are dense (0, 1, 2…) in camera-list order.
                        Dictionary<int, List<string>> dicDesktopNwCameraVideoSet = objTbDataList.NwCameraVideoSet;

                        objTbDataList.NwCameraAddressBook = new Dictionary<int, List<string>>();
                        objTbDataList.NwCameraVideoSet = new Dictionary<int, List<string>>();

                        // Step 1 of 3: cameras before the page that the unit stores are copied
                        // unchanged, in list order.
                        for (int i = 0; i < this.m_StartCameraIndex; i++)
                        {
                            int iIdxCamLst = SSCommon.SearchNwCameraAddressBookByNo(dicDesktopNwCameraAddressBook, this.m_dicCameraList[i][0]);
                            if (0 <= iIdxCamLst)
                            {
                                // The next key is the current Count. The video-set entry is taken
                                // under the same key as the address-book entry.
                                objTbDataList.NwCameraAddressBook.Add(objTbDataList.NwCameraAddressBook.Count, dicDesktopNwCameraAddressBook[iIdxCamLst]);
                                objTbDataList.NwCameraVideoSet.Add(objTbDataList.NwCameraVideoSet.Count, dicDesktopNwCameraVideoSet[iIdxCamLst]);
                                // Copied entries are removed from the old dictionaries, so the
                                // later lookups cannot find them again.
                                dicDesktopNwCameraAddressBook.Remove(iIdxCamLst);
                                dicDesktopNwCameraVideoSet.Remove(iIdxCamLst);
                            }
                        }

                        // 通ユニットに設定するカメラデータ番号
                        iDispCameraNo = objTbDataList.NwCameraAddressBook.Count;

                        // カメラ表示番号（リスト番号から作ったカメラ番号）
                        j = this.m_StartCameraIndex;

                        // ネットワークカメラ登録リスト（通ユニットごと）を取得
                        dicSetting = SSCommon.ReadInternalProfileList(strTbDevType);

                        // Step 2 of 3: the page's groups. Only groups marked with m_Use produce
                        // entries, using iDispCameraNo as the key.
                        cellnum = iStartCol;
                        for (; cellnum < this.gdBase.Cols.Count - 1; cellnum += 3)
                        {
                            // カメラ表示番号、カメラ詳細リストで存在してチェック
                            if (this.m_dicCameraList.ContainsKey(j))
                            {
                                // 登録の場合
                                if (SSCommon.TryParseString(this.gdBase.GetData(row, cellnum)) == this.m_Use)
                                {
                                    // カメラ情報の取得
                                    List<string> arrCameraInfo = m_dicCameraList[j];

                                    // arrSetNwCam becomes the address-book entry and
                                    // arrSetNwCamVideo the video-set entry for this camera.
                                    List<string> arrSetNwCam = new List<string>();
                                    List<string> arrSetNwCamVideo = new List<string>();

                                    // 登録上限に達していない場合
                                    if (iDispCameraNo < iNoNumDesk)
                                    {
                                        // Entry layout: padded camera number, list items 1 to 4,
                                        // two address fields, then PTZ and monitor on newer units.
                                        iNoNumAll = SSCommon.TryParseInt32(SSCommon.GetArrayItem(arrCameraInfo, 0, false));
                                        // The camera number is zero-padded to the width set for
                                        // the unit's cap.
                                        sKeyIndex = SSCommon.ZeroFillFormat(iNoNumAll, iMaxNumaberOfDigits);

                                        // 詳細カメラデータ番号
                                        arrSetNwCam.Add(sKeyIndex);

                                        sVal = SSCommon.GetArrayItem(arrCameraInfo, 1, false);
                                        sKeyIndex = sKeyIndex + "&&&" + sVal;
                                        arrSetNwCam.Add(sVal);

                                        sVal = SSCommon.GetArrayItem(arrCameraInfo, 2, false);
                                        sKeyIndex = sKeyIndex + "&&&" + sVal;
                                        arrSetNwCam.Add(sVal);

                                        sVal = SSCommon.GetArrayItem(arrCameraInfo, 3, false);
                                        sKeyIndex = sKeyIndex + "&&&" + sVal;
                                        arrSetNwCam.Add(sVal);

                                        sVal = SSCommon.GetArrayItem(arrCameraInfo, 4, false);
                                        sKeyIndex = sKeyIndex + "&&&" + sVal;
                                        arrSetNwCam.Add(sVal);
                                        // `&&` binds tighter than `||`. Under IPv4, for the two
                                        // device types named here, a non-empty item 5 replaces
                                        // item 6 as the first address field.
                                        if ((bIPv4) && ((strDeviceType == "IX-MV7") && !string.IsNullOrEmpty(SSCommon.GetArrayItem(arrCameraInfo, 5, false)))
                                            || (bIPv4) && ((strDeviceType == "IX-SOFT") && !string.IsNullOrEmpty(SSCommon.GetArrayItem(arrCameraInfo, 5, false))))
                                        {
                                            sVal = SSCommon.GetArrayItem(arrCameraInfo, 5, false);
                                        }
                                        else
                                        {
                                            sVal = SSCommon.GetArrayItem(arrCameraInfo, 6, false);
                                        }
                                        sKeyIndex = sKeyIndex + "&&&" + sVal;
                                        arrSetNwCam.Add(sVal);

                                        // The same rule for the second field: not IPv4, one of
                                        // those two device types and a non-empty item 5 makes item
                                        // 5 replace item 7.
                                        if ((!bIPv4) && ((strDeviceType == "IX-MV7") && !string.IsNullOrEmpty(SSCommon.GetArrayItem(arrCameraInfo, 5, false)))
                                            || (!bIPv4) && ((strDeviceType == "IX-SOFT") && !string.IsNullOrEmpty(SSCommon.GetArrayItem(arrCameraInfo, 5, false))))
                                        {
                                            sVal = SSCommon.GetArrayItem(arrCameraInfo, 5, false);
                                        }
                                        else
                                        {
                                            sVal = SSCommon.GetArrayItem(arrCameraInfo, 7, false);
                                        }
                                        sKeyIndex = sKeyIndex + "&&&" + sVal;
                                        arrSetNwCam.Add(sVal);

                                        // 新IX以降の通信ユニットの場合
                                        if (Device.IsReleaseNewixOrAfter(strDeviceType))
                                        {
                                            // PTZ操作
                                            sVal = SSCommon.TryParseString(this.gdBase.GetData(row, cellnum + 1));
                                            // Newer units also store the PTZ and monitor cell
                                            // values exactly as they appear in the grid.
                                            sKeyIndex = sKeyIndex + "&&&" + sVal;
                                            arrSetNwCam.Add(sVal);

                                            // モニター
                                            sVal = SSCommon.TryParseString(this.gdBase.GetData(row, cellnum + 2));
                                            sKeyIndex = sKeyIndex + "&&&" + sVal;
                                            arrSetNwCam.Add(sVal);
                                        }

                                        // Registrations at or beyond iNoNumDesk are not added to
                                        // the address book.
                                        objTbDataList.NwCameraAddressBook.Add(iDispCameraNo, arrSetNwCam);
                                    }

                                    // 映像設定
                                    if (iDispCameraNo < iMaxCamera)
                                    {
                                        // The video-set entry is padded number, name, then a
                                        // protocol.
                                        iNoNumAll = SSCommon.TryParseInt32(SSCommon.GetArrayItem(arrCameraInfo, 0, false));
                                        sKeyIndex = SSCommon.ZeroFillFormat(iNoNumAll, iMaxNumaberOfDigits);
                                        arrSetNwCamVideo.Add(sKeyIndex);
                                        arrSetNwCamVideo.Add(SSCommon.GetArrayItem(arrCameraInfo, 1, false));

                                        string strProtocol = string.Empty;
                                        // A protocol is chosen only when the camera number appears
                                        // in both the general and the unit-type profile lists and
                                        // the general list is not empty; otherwise an empty
                                        // protocol is stored.
                                        if ((dicAllData.ContainsKey(iNoNumAll))
                                            && (0 < dicAllData[iNoNumAll].Count)
                                            && (dicSetting.ContainsKey(iNoNumAll)))
                                        {
                                            // The unit's previous protocol is found through the
                                            // old video-set entry that contains the padded number;
                                            // its item 2 is kept only if both lists still allow
                                            // it.
                                            var valueData = dicDesktopNwCameraVideoSet.Where(x => x.Value.Contains(sKeyIndex)).Select(k => k.Value).FirstOrDefault();
                                            if (valueData != null)
                                            {
                                                string strTmp = valueData[2];
                                                if ((dicSetting[iNoNumAll].Contains(strTmp)) && (dicAllData[iNoNumAll].Contains(strTmp)))
                                                {
                                                    strProtocol = strTmp;
                                                }
                                            }

                                            // Otherwise the first protocol in general-list order
                                            // that the unit type also allows is used; if none
                                            // matches it stays empty.
                                            if (strProtocol.Equals(string.Empty))
                                            {
                                                iProtocolIdx = 0;
                                                for (; iProtocolIdx < dicAllData[iNoNumAll].Count; iProtocolIdx++)
                                                {
                                                    if (dicSetting[iNoNumAll].Contains(dicAllData[iNoNumAll][iProtocolIdx]))
                                                    {
                                                        strProtocol = dicAllData[iNoNumAll][iProtocolIdx];
                                                        break;
                                                    }
                                                }
                                            }
                                            arrSetNwCamVideo.Add(strProtocol);
                                        }
                                        else
                                        {
                                            arrSetNwCamVideo.Add(strProtocol);
                                        }

                                        objTbDataList.NwCameraVideoSet.Add(iDispCameraNo, arrSetNwCamVideo);
                                    }

                                    // The key advances only for registered cameras, so keys stay
                                    // consecutive.
                                    iDispCameraNo++;
                                }

                                // カメラ表示番号
                                j++;
                            }
                        }

                        // Step 3 of 3: stored cameras after the page are appended in list order,
                        // so cameras outside the page are kept.
                        for (int i = this.m_EndCameraIndex; i < this.m_dicCameraList.Count; i++)
                        {
                            int iIdxCamLst = SSCommon.SearchNwCameraAddressBookByNo(dicDesktopNwCameraAddressBook, this.m_dicCameraList[i][0]);
                            if (0 <= iIdxCamLst)
                            {
                                objTbDataList.NwCameraAddressBook.Add(objTbDataList.NwCameraAddressBook.Count, dicDesktopNwCameraAddressBook[iIdxCamLst]);
                                objTbDataList.NwCameraVideoSet.Add(objTbDataList.NwCameraVideoSet.Count, dicDesktopNwCameraVideoSet[iIdxCamLst]);
                                dicDesktopNwCameraAddressBook.Remove(iIdxCamLst);
                                dicDesktopNwCameraVideoSet.Remove(iIdxCamLst);
                            }
                        }

                        // カメラ登録削除対象を取得
                        List<string> lstRemoveCameraCandidate = new List<string>();
                        if (0 < lstDeleteCameraNo.Count)
                        {
                            // Deletions are applied to the rebuilt data. The returned names are
                            // added to the profiles to update.
                            lstRemoveCameraCandidate = SSCommon.DeleteNwCamera(objTbDataList, lstDeleteCameraNo.ToArray());
                        }

                        // 更新対象のプロファイル
                        List<string> lstSetProfile = new List<string>();
                        // SI and FU are always updated. Except removes these two and any
                        // duplicates from the names returned by the deletion.
                        lstSetProfile.Add("SI");
                        lstSetProfile.Add("FU");
                        lstSetProfile.AddRange(lstRemoveCameraCandidate.ToArray().Except(lstSetProfile).ToArray());

                        // ----------------------------
                        // 通ユニットの指定されたプロファイルを読んで、差分更新する
                        // ----------------------------
                        // 設定ファイル出力オプションが1の時は
                        if (MainDataList.SupportData.bConfigFileOutput)
                        {
                            // With config-file output on, the full data and profile list are
                            // written.
                            SSCommon.ReadWriteSettingFile(SqlConn, strTermNo, objTbDataList, objTbBaseDataList, lstSetProfile, MainDataList.SupportData.bConfigFileOutput);
                        }
                        else // 設定ファイル出力オプションが0の時は
                        {
                            // Otherwise the write is limited to targetTables.
                            SSCommon.ReadWriteSettingFile(SqlConn, strTermNo, objTbDataList, objTbBaseDataList, lstSetProfile, targetTables, MainDataList.SupportData.bConfigFileOutput);
                        }
                    }
                }

                // 入力チェックOK
                bRet = true;

                // カラーの設定
                for (int i = this.gdBase.Rows.Fixed; i < this.gdBase.Rows.Count; i++)
                {
                    // Runs through the data cells from the frozen column count onward. Cells shown
                    // neither grey nor in the title color get the editable color assigned on their
                    // StyleDisplay style.
                    for (int j2 = this.gdBase.Cols.Frozen; j2 < this.gdBase.Cols.Count; j2++)
                    {
                        // 現在の行列のセル範囲データ
                        CellRange range = this.gdBase.GetCellRange(i, j2);

                        // デフォルトの属性を含む、現在のスタイル情報を取得します
                        CellStyle cellSty = range.StyleDisplay;

                        // 入力不可でない場合
                        if ((cellSty.BackColor != SSConst.m_ColorUnEditable) &&
                            (cellSty.BackColor != SSConst.m_TitleGridColor))
                        {
                            cellSty.BackColor = SSConst.m_ColorEditable;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Save errors are reported and rethrown, so the caller can tell the save failed.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            SSCommon.WriteLog(string.Format("{0}::{1}::{2}::{3}",
                        "Debug",
                        this.GetType().Name,
                        MethodBase.GetCurrentMethod().Name,
                        "START:"));
            // The log line is written only when no exception was thrown.
            return bRet;
        }

        /// <summary>
        /// 画面の入力内容をチェックし エラーのとき true:エラー False:正常
        /// </summary>
        /// <param name="strMsg">
        /// エラーメッセージ
        /// （エラーでない場合"",Windowsエラーの場合strExceptionMsg）
        /// </param>
        /// <returns> true:エラー False:正常</returns>
        public bool IsErrInputData(ref string strMsg)
        {
            // Stays false unless some row breaks the camera-count limit or has an invalid PTZ or
            // monitor value.
            bool isERR = false;

            try
            {
                SSCommon.WriteLog(string.Format("{0}::{1}::{2}::{3}",
                        "Debug",
                        this.GetType().Name,
                        MethodBase.GetCurrentMethod().Name,
                        "START"));

                int startRow = this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen;
                int startCol = this.gdBase.Cols.Fixed + this.gdBase.Cols.Frozen;
                string strTmpTermNo = string.Empty;

                int cellRows = 0;
                int j = 0;
                string strTmp = string.Empty;

                int iCallStation50 = 0;

                CellRange rng;
                bool isRegErr = false;
                bool isCameraNumberOver = false;

                // One checker instance validates every PTZ and monitor cell, keyed by the column's
                // item name.
                ErrChkCommon objErrChk = new ErrChkCommon();

                // 通ユニット数がなくなるまで
                for (int row = startRow; row < this.gdBase.Rows.Count; row++)
                {
                    // Both flags are per unit row; isERR accumulates over all rows.
                    isRegErr = false;
                    isCameraNumberOver = false;

                    strTmpTermNo = SSCommon.TryParseString(this.gdBase.GetData(row, "BI_NODE_NO"));
                    string strTbDevType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strTmpTermNo], "BI_DEVICE_TYPE");
                    string strDeviceType = MainDataList.DeviceTypes[strTbDevType].KeyName;

                    // The cap matches the address-book cap used by the save: 50, or the IP camera
                    // input maximum.
                    if (Device.CanMaxCameraTerminal(strDeviceType))
                    {
                        // 通ユニットの収容台数が50台の場合
                        iCallStation50 = 50;
                    }
                    else
                    {
                        // 上記以外
                        iCallStation50 = MainDataList.InputStyle["SI_ADDRESS_ASSO_IPCAMERA"].MaxInput;
                    }

                    // 登録数のカウンタ
                    cellRows = 0;
                    // TryGetValue sets cellRows to 0 for a unit with no stored count. Example: 5
                    // stored before the page and 46 marked on the page with a cap of 50 gives 51,
                    // which is an error.
                    this.m_dicBeforePageRegisted.TryGetValue(strTmpTermNo, out cellRows);
                    int strColOffset = 0;

                    // 列ポインタのカウンタ
                    j = 0;
                    // j counts groups from 0, and a group is checked while m_dicCameraList has key
                    // j.
                    for (int col = startCol; col < this.gdBase.Cols.Count - 1; col += 3)
                    {
                        // カメラ表示番号、カメラ情報リストで存在してチェック
                        if (this.m_dicCameraList.ContainsKey(j))
                        {
                            strTmp = SSCommon.TryParseString(this.gdBase.GetData(row, col));

                            // 登録の場合
                            if (strTmp == this.m_Use)
                            {
                                // Every registered cell is first colored as an error. The second
                                // pass resets these colors unless the row is over its limit.
                                rng = this.gdBase.GetCellRange(row, col);
                                rng.StyleNew.BackColor = SSConst.m_ColorErr;
                                cellRows++;
                            }

                            // 新IX以降通信ユニットの場合
                            if (Device.IsReleaseNewixOrAfter(strDeviceType))
                            {
                                // For newer units the group's PTZ and monitor values are checked;
                                // a failure colors that cell and flags a format error.
                                string strData = SSCommon.TryParseString(this.gdBase.GetData(row, col + strColOffset + COL_OFFSET_PTZ));

                                // セル範囲を解決します
                                rng = this.gdBase.GetCellRange(row, col + strColOffset + COL_OFFSET_PTZ);

                                // 入力チェック
                                if (!(objErrChk.IsInputItem("SI_OTHER_PRODUCT_BOOK_PTZ_OPERATION", strData)))
                                {
                                    rng.StyleNew.BackColor = SSConst.m_ColorErr;
                                    isRegErr = true;
                                }

                                strData = SSCommon.TryParseString(this.gdBase.GetData(row, col + strColOffset + COL_OFFSET_MONITOR));

                                // セル範囲を解決します
                                rng = this.gdBase.GetCellRange(row, col + strColOffset + COL_OFFSET_MONITOR);

                                // 入力チェック
                                if (!(objErrChk.IsInputItem("SI_OTHER_PRODUCT_BOOK_SOUND_MONITOR", strData)))
                                {
                                    rng.StyleNew.BackColor = SSConst.m_ColorErr;
                                    isRegErr = true;
                                }
                            }

                            // j only advances for groups that were checked.
                            j++;
                        }
                    }

                    // Registrations on the current page and cameras the station stores before
                    // the page are counted against the per-station limit, as the save keeps
                    // those first.
                    if (cellRows > iCallStation50)
                    {
                        // strMsg keeps the first message written. A count overflow on an earlier
                        // row, or on the same row, wins over a later format error.
                        if (string.IsNullOrEmpty(strMsg))
                        {
                            strMsg = MessageCommon.MsgWarNWCamRegOver.Replace("[ReplaceString]", SSCommon.TryParseString(iCallStation50));
                        }

                        isCameraNumberOver = true;
                        isERR = true;
                    }

                    if (isRegErr)
                    {
                        // 入力書式が不正
                        if (string.IsNullOrEmpty(strMsg))
                        {
                            // The format error message is used only if no message has been set
                            // yet.
                            strMsg = MessageCommon.MsgWarNWCamInputErr;
                        }

                        // エラーフラグを立てる
                        isERR = true;
                    }

                    // カメラ登録台数がエラーを出していない場合
                    if (!isCameraNumberOver)
                    {
                        // 列ポインタのカウンタ
                        j = 0;
                        // Runs only when the row is within its limit, restoring the editable color
                        // on registration cells.
                        for (int col = startCol; col < this.gdBase.Cols.Count - 1; col += 3)
                        {
                            // カメラ表示番号、カメラ詳細リストで存在してチェック
                            if (this.m_dicCameraList.ContainsKey(j))
                            {
                                rng = this.gdBase.GetCellRange(row, col);

                                // 色設定
                                if ((rng.StyleNew.BackColor != SSConst.m_ColorUnEditable) &&
                                    (rng.StyleNew.BackColor != SSConst.m_TitleGridColor))
                                {
                                    // The test uses StyleNew, the cell's own style. Grey and title
                                    // cells keep their colors; PTZ and monitor error colors are
                                    // not touched here.
                                    rng.StyleNew.BackColor = SSConst.m_ColorEditable;
                                }

                                j++;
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

            // The caller must check strMsg alongside the result.
            return isERR;
        }

        /// <summary>
        /// データ行設定
        /// </summary>
        /// <param name="SqlConn">
        /// SQLiteConnection
        /// </param>
        public void RefreshTerminalRowsDisp(System.Data.SQLite.SQLiteConnection SqlConn)
        {
            try
            {
                // Only the data rows are rebuilt; the current page's camera columns stay as they
                // are.
                this.gdBase.BeginUpdate();
                this.MakeGridRowsData(SqlConn);
            }
            catch (Exception ex)
            {
                // An exception is reported by MakeGridRowsData, reported again here, and not
                // passed on.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// カラム表示を前ページ
        /// </summary>
        /// <param name="SqlConn">
        /// SQLiteConnection
        /// </param>
        public void ColPrev(System.Data.SQLite.SQLiteConnection SqlConn)
        {
            // Win Formの親画面
            Parent pForm = null;
            // These flags record what the finally block must undo: closing the progress dialog and
            // ending the grid update.
            bool bProgressPopup = false;
            bool bBeginUpdate = false;

            try
            {
                // This form must be hosted in a Parent form; the paging calls and the button state
                // go through it.
                pForm = (Parent)this.ParentForm;

                // ページサイズ
                int iPageMax = MainDataList.SupportData.iCols_interval_NwCamera_Registration;

                // 通ユニットNo取得
                string strTermNo = SSCommon.g_TerminalNumber;

                this.gdBase.BeginUpdate();
                bBeginUpdate = true;

                // 処理開始前に行う表示画面切り替え前処理
                if (pForm.PrepareChgDsp(SqlConn))
                {
                    // The dialog flag is set before the dialog is shown, so finally closes it even
                    // if creating the dialog throws.
                    bProgressPopup = true;
                    // 出力中ダイアログ表示
                    pForm.CreateDispChangeMessage();

                    // 行方向に表示領域をページインデックス分シフトしてグリッドを再作成する
                    if (this.m_StartCameraIndex >= iPageMax)
                    {
                        // Moves back by one page and never below 0. Example: page size 10, start
                        // 25 gives 15; start 5 gives 0.
                        this.InitializeGrid(SqlConn, this.m_StartCameraIndex - iPageMax);
                    }
                    else
                    {
                        this.InitializeGrid(SqlConn, 0);
                    }

                    // The unit number saved before the rebuild is restored, so SetRowGridCursor
                    // looks for the same unit's row.
                    SSCommon.g_TerminalNumber = strTermNo;

                    // Drawing is resumed before the cursor is placed, and the flag is cleared so
                    // finally does not call EndUpdate again.
                    this.gdBase.EndUpdate();
                    bBeginUpdate = false;

                    // 行カーソルを戻す
                    this.SetRowGridCursor(pForm);
                }
            }
            catch (Exception ex)
            {
                // Paging errors are shown and not rethrown.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                if (bProgressPopup)
                {
                    // Runs only when PrepareChgDsp succeeded and the dialog was opened.
                    pForm.EndDispChangeMessage();
                }

                if (bBeginUpdate)
                {
                    this.gdBase.EndUpdate();
                }
            }
        }

        /// <summary>
        /// カラム表示を次ページ
        /// </summary>
        /// <param name="SqlConn">
        /// SQLiteConnection
        /// </param>
        public void ColNext(System.Data.SQLite.SQLiteConnection SqlConn)
        {
            // Win Formの親画面
            Parent pForm = null;
            bool bProgressPopup = false;
            bool bBeginUpdate = false;

            try
            {
                pForm = (Parent)this.ParentForm;

                // ページサイズ
                int iPageMax = MainDataList.SupportData.iCols_interval_NwCamera_Registration;

                // 通ユニットNo取得
                string strTermNo = SSCommon.g_TerminalNumber;

                this.gdBase.BeginUpdate();
                bBeginUpdate = true;

                // 処理開始前に行う表示画面切り替え前処理
                if (pForm.PrepareChgDsp(SqlConn))
                {
                    // The start moves forward by one page without a check here. InitializeGrid
                    // clamps the end to the list size, so a start past the end gives a page with
                    // no camera columns.
                    bProgressPopup = true;
                    // 出力中ダイアログ表示
                    pForm.CreateDispChangeMessage();

                    // 行方向に表示領域をページインデックス分シフトしてグリッドを再作成する
                    this.InitializeGrid(SqlConn, this.m_StartCameraIndex + iPageMax);

                    // Same restore as in ColPrev, for SetRowGridCursor.
                    SSCommon.g_TerminalNumber = strTermNo;

                    // Same early EndUpdate and flag reset as in ColPrev.
                    this.gdBase.EndUpdate();
                    bBeginUpdate = false;

                    // 行カーソルを戻す
                    this.SetRowGridCursor(pForm);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                if (bProgressPopup)
                {
                    pForm.EndDispChangeMessage();
                }

                if (bBeginUpdate)
                {
                    this.gdBase.EndUpdate();
                }
            }
        }

        /// <summary>
        /// カラム表示
        /// </summary>
        /// <param name="SqlConn">
        /// SQLiteConnection
        /// </param>
        public void ColDisp(System.Data.SQLite.SQLiteConnection SqlConn, string strCameraNo)
        {
            // Win Formの親画面
            Parent pForm = null;
            bool bProgressPopup = false;
            bool bBeginUpdate = false;

            try
            {
                // The typed camera number must lie within the IP camera input range before it is
                // looked up.
                int iVal = SSCommon.TryParseInt32(strCameraNo);
                int iCameraMin = MainDataList.InputStyle["SI_ADDRESS_ASSO_IPCAMERA"].MinInput;
                int iCameraMax = MainDataList.InputStyle["SI_ADDRESS_ASSO_IPCAMERA"].MaxInput;
                if ((iVal < iCameraMin) || (iCameraMax < iVal))
                {
                    SSCommon.MessageWarning(MessageCommon.MsgComWarColsNotfound);
                    return;
                }

                // The page starts exactly at the found list index, not at a page boundary.
                // Example: index 37 with page size 10 shows entries 37 to 46.
                int iListNum = SSCommon.SearchNwCameraAddressBookByNo(this.m_dicCameraList, strCameraNo);

                if (0 <= iListNum)
                {
                    // Win Formの親画面
                    pForm = (Parent)this.ParentForm;

                    // 通ユニットNo取得
                    string strTermNo = SSCommon.g_TerminalNumber;

                    this.gdBase.BeginUpdate();
                    bBeginUpdate = true;

                    // 処理開始前に行う表示画面切り替え前処理
                    if (pForm.PrepareChgDsp(SqlConn))
                    {
                        bProgressPopup = true;
                        // 出力中ダイアログ表示
                        pForm.CreateDispChangeMessage();

                        // 行方向に表示領域をページインデックス分シフトしてグリッドを再作成する
                        this.InitializeGrid(SqlConn, iListNum);

                        // 行のスクロールを左端に指定
                        this.gdBase.LeftCol = this.gdBase.Cols.Fixed + this.gdBase.Cols.Frozen;

                        // Restored for SetRowGridCursor, as in the other paging methods.
                        SSCommon.g_TerminalNumber = strTermNo;

                        this.gdBase.EndUpdate();
                        bBeginUpdate = false;

                        // 行カーソルを戻す
                        this.SetRowGridCursor(pForm);
                    }
                }
                else
                {
                    // カメラ登録がなかったら
                    SSCommon.MessageWarning(MessageCommon.MsgComWarColsNotfound);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown, not rethrown; finally still closes the dialog and the update.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                if (bProgressPopup)
                {
                    pForm.EndDispChangeMessage();
                }

                if (bBeginUpdate)
                {
                    this.gdBase.EndUpdate();
                }
            }
        }

        /// <summary>
        /// 列方向の切り替えボタンの有効/無効を設定
        /// </summary>
        public void CheckColsDispButton()
        {
            try
            {
                Parent pForm = (Parent)this.ParentForm;

                // ページサイズ
                int iPageMax = MainDataList.SupportData.iCols_interval_NwCamera_Registration;

                // ◀ボタン
                if (this.m_StartCameraIndex == 0)
                {
                    // Previous is disabled only on the page that starts at index 0.
                    pForm.m_SelListPanel.m_BasePanel.btnButtonColsPrev.Enabled = false;
                }
                else
                {
                    pForm.m_SelListPanel.m_BasePanel.btnButtonColsPrev.Enabled = true;
                }

                // ▶ボタン
                if ((this.m_StartCameraIndex + iPageMax) >= this.m_dicCameraList.Count)
                {
                    // Next is disabled once the page reaches the end of the list. Example: 23
                    // cameras, page size 10, start 20: 30 >= 23.
                    pForm.m_SelListPanel.m_BasePanel.btnButtonColsNext.Enabled = false;
                }
                else
                {
                    pForm.m_SelListPanel.m_BasePanel.btnButtonColsNext.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                // Unlike the event handlers, errors here are rethrown to the caller.
                throw;
            }
        }

        /// <summary>
        /// 通ユニット情報一覧のカーソルを戻す
        /// </summary>
        /// <param name="pForm">親フォームのインスタンス</param>
        public void SetRowGridCursor(Parent pForm)
        {
            try
            {
                // Compares column 1 of each data row with the global unit number. The first match
                // is selected and scrolled into view; with no match the selection and label stay
                // as they are.
                for (int row = this.gdBase.Rows.Fixed; row < this.gdBase.Rows.Count; row++)
                {
                    // 通信ユニットナンバー
                    if (SSCommon.g_TerminalNumber == SSCommon.TryParseString(this.gdBase.GetData(row, 1)))
                    {
                        this.gdBase.Select(row, 1, true);
                        pForm.SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Cursor errors are shown and swallowed.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion
    }
}
