/*
 * Shows one grid row for each terminal that SystemDataList.TouRoomInfoGet returns for the IxgDm7
 * device kind, and lets the user edit that terminal's full-key call slots. Each row has five fixed
 * columns followed by 500 blocks of five columns, one block per slot: callee building, callee
 * room, room-select button, thumbnail choice and preview button. _DataLoad reads thumbnails, SG
 * rows and full-key call rows into fields and wraps them in ListItem and FullkeyItem objects.
 * _GridSetup builds the columns once, and _GridDataSetup fills the rows from those objects. Grid
 * events change the in-memory items and the row's thumbnail-use value, and DoSave validates the
 * marked rows, writes old/new differences in one transaction, then reloads and redraws.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Collections;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Displays;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using static SupportTool.Ixg.Models.ThumbnailDataCommon;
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
    /// 一覧画面 - Fullkey通話呼出設定
    /// </summary>
    public class ListFullkey : IxgListBase
    {
        #region [private メンバ]

        #region [定数]
        /// <summary>
        /// Fullkey通話設定 フルキー個数
        /// </summary>
        private const int _Fullkey_NUM = 500;

        /// <summary>
        /// ベースとなる固定の列数
        /// </summary>
        private const int _CALLEE_COl_NUM = 5;
        #endregion

        #region [メンバ変数]
        /// <summary>
        /// Number of fixed header rows, captured in _GridSetup. Every row loop, DoSave's row
        /// removal and its redraw start at this index.
        /// </summary>
        private int fixedRowIndex;
        /// <summary>
        /// Frozen column count captured in _GridSetup. Merging is enabled from this column on, and
        /// the row status update starts no earlier than this column.
        /// </summary>
        private int frozenColIndex;
        /// <summary>
        /// Thumbnail options for all terminals, filtered by TERM_ID to build each row's drop-down
        /// data map. Only _DataLoad replaces it, so DoSave's redraw reuses the list loaded earlier.
        /// </summary>
        private IReadOnlyList<ThumbnailInfo> _comboBoxThumbnailList;
        /// <summary>
        /// Source of the grid rows. _GridDataSetup adds exactly one row per entry, and DoSave
        /// removes that same count. Only _DataLoad refreshes it.
        /// </summary>
        private List<SystemDataList.TermTouRoom> _termTouRoomList;

        /// <summary>変更前SG情報</summary>
        private List<M_SG> _oldSgList;
        /// <summary>変更前フルキー情報</summary>
        private List<T_FULLKEY_CALL> _oldFullkeyList;
        #endregion

        #region [プロパティ]

        /// <summary>
        /// 表示グリッド1行情報リスト
        /// </summary>
        private List<ListItem> _dispItemList { get; set; }

        #endregion

        /// <summary>
        /// [物理列名] 列挙定義  BASE画面の列に足りない列番は空白とする
        /// </summary>
        private enum _EField
        {
            /// <summary>棟番号</summary>
            SG_FULLKEY_TOU_NO_CD = 0,
            /// <summary>部屋番号</summary>
            SG_FULLKEY_ROOM_CD,
            /// <summary>端末名称</summary>
            SG_FULLKEY_TERM_NM,
            /// <summary>端末ID</summary>
            SG_FULLKEY_TERM_ID,
            /// <summary>サムネイル利用区分</summary>
            SG_FULLKEY_THUMBNAIL_USE_KBN,
            /// <summary>棟部屋呼出 棟</summary>
            SG_FULLKEY_TOU_NO_CD_CALL,
            /// <summary>棟部屋呼出 部屋No</summary>
            SG_FULLKEY_ROOM_CD_CALL,
            /// <summary>棟部屋呼出 部屋名称ボタン</summary>
            SG_FULLKEY_ROOM_ROOM_NM_BTN_CALL,
            /// <summary>棟部屋呼出 サムネイルファイル名</summary>
            SG_FULLKEY_THUMBNAIL_FILE_NAME_PATH_CALL,
            /// <summary>プレビューボタン枠</summary>
            SG_FULLKEY_THUMBNAIL_PREVIEW,
        }
        #endregion



        #region [クラス]
        /// <summary>
        /// 表示グリッド 1行情報
        /// </summary>
        private class ListItem
        {
            public M_TERM Term { get; }
            public List<FullkeyItem> FullkeyList { get; }
            /// <summary>
            /// Holds the USE or NON_USE value. _Grid_RowCellsStatusUpdate rewrites it from the
            /// row's checkbox, and DoSave and _HasInputErr read it from here, not from the grid.
            /// </summary>
            public int ThumbnailUseKbn { get; set; }
            /// <summary>
            /// Building and room of the terminal itself, shown in the first two columns. The callee
            /// building and room live in each FullkeyItem.
            /// </summary>
            public string TouNo { get; set; }
            public string RoomNo { get; set; }

            /// <summary>
            /// Takes only the full-key rows whose TERM_ID matches this terminal, sorted by
            /// DISP_POS_NO. It reads the thumbnail-use value from the first SG row with the same
            /// TERM_ID.
            /// </summary>
            public ListItem(SystemDataList.TermTouRoom termTouRoom, List<T_FULLKEY_CALL> fullkeyList, List<M_SG> sgList)
            {
                // 端末情報
                Term = termTouRoom.Term;
                // 現在設定されている呼出先棟・部屋No
                TouNo = termTouRoom.TOU_NO_CD;
                RoomNo = termTouRoom.ROOM_NO_CD;

                // フルキー情報
                FullkeyList = fullkeyList.Where(x => x.TERM_ID == Term.TERM_ID)
                                         .Select(y => new FullkeyItem(y))
                                         .OrderBy(z => z.Fullkey.DISP_POS_NO)
                                         .ToList();

                // SG情報
                var m_sg = sgList.FirstOrDefault(x => x.TERM_ID == Term.TERM_ID);
                // Every terminal needs an SG row. A missing one is logged and thrown, and because
                // _DataLoad builds all rows in one Select, that single terminal stops the whole
                // load.
                if (m_sg == null)
                {
                    AppCommon.Logger.Error(string.Format("TermId[{0}]: NOT FOUND.", Term.TERM_ID));
                    throw new InvalidOperationException();
                }
                // サムネイル利用区分
                ThumbnailUseKbn = m_sg.THUMBNAIL_USE_KBN;
            }
        }

        /// <summary>
        /// フルキー情報
        /// </summary>
        private class FullkeyItem
        {
            /// <summary>
            /// The object returned by Clone, which the grid handlers edit and DoSave sends as the
            /// new value. The matching entries of _oldFullkeyList are sent as the old value.
            /// </summary>
            public T_FULLKEY_CALL Fullkey { get; }
            /// <summary>
            /// Set when this slot's thumbnail changed in this session. _Grid_RowCellsStatusUpdate
            /// then colors the cell as editing instead of editable.
            /// </summary>
            public bool ThumbnailEditFlag { get; set; }
            /// <summary>
            /// Callee building and room numbers used for display and by _HasInputErr. They stay
            /// empty when ROOM_ID is not a key of SystemDataList.RoomDic, for example ROOM_ID 0 for
            /// a slot that only has a thumbnail.
            /// </summary>
            public string TouNo { get; set; } = "";
            public string RoomNo { get; set; } = "";

            public FullkeyItem(T_FULLKEY_CALL fullkey, bool thumbnailEditFlag = false)
            {
                // Any is checked before the dictionary indexer, so an unknown ROOM_ID leaves TouNo
                // and RoomNo empty instead of failing. The building number comes through the
                // room's TOU_ID in TouDic.
                if (SystemDataList.RoomDic.Any(x => x.Key == fullkey.ROOM_ID))
                {
                    // 登録済み情報
                    var m_room = SystemDataList.RoomDic[fullkey.ROOM_ID];
                    TouNo = SystemDataList.TouDic[m_room.TOU_ID].TOU_NO_CD.ToString();
                    RoomNo = m_room.ROOM_NO_CD;
                }

                Fullkey = fullkey.Clone();
                ThumbnailEditFlag = thumbnailEditFlag;
            }
        }
        #endregion

        #region [コンストラクタ]
        /// <summary>
        /// The order matters: the layout must exist before data is loaded, data before rows are
        /// filled, and rows before _GridSetupComplete and the event handlers are attached.
        /// </summary>
        public ListFullkey(SQLiteConnection sqlConn)
        {
            try
            {
                InitializeComponent();

                //フォント設定
                this.FontInit();

                // Must run before _GridDataSetup, which reads _dispItemList and
                // _comboBoxThumbnailList.
                _DataLoad(sqlConn);

                InitializeSelectPanel();

                // Suspends redrawing while roughly 2500 detail columns and all rows are built. The
                // finally block always ends it.
                gdBase.BeginUpdate();

                // 表示初期化
                _GridSetup();
                _GridDataSetup();

                // Registers the callback for the thumbnail-use column and the row status updater,
                // once all columns and rows exist.
                _GridSetupComplete(gdBase, null, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>
                {
                    {(int)_EField.SG_FULLKEY_THUMBNAIL_USE_KBN, _OnFullkeyUseKbnChanged}
                },
                _Grid_RowCellsStatusUpdate);

                // イベント登録
                gdBase.ButtonCellClick += _Grid_OnButtonCellClick;
                // CellChanged drives _Grid_AfterEdit, which keeps the thumbnail choices in the
                // FullkeyItem objects in step with the grid.
                gdBase.CellChanged += _Grid_AfterEdit;

            }
            catch (Exception ex)
            {
                // A failure here is logged and shown, but the form is still constructed with
                // whatever rows were built before the failure.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // Runs even when setup failed, so the grid is not left in update mode.
                gdBase.EndUpdate();
            }
        }
        #endregion

        #region 情報読込み
        /// <summary>
        /// 情報読み込み
        /// </summary>
        /// <param name="sqlConn"></param>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // サムネイル情報
            _comboBoxThumbnailList = NorveviaDbEntityLight.SelectFetchToNewInstances<ThumbnailInfo>(sqlConn);

            // SG情報
            _oldSgList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_SG>(sqlConn);

            // 部屋情報
            _termTouRoomList = SystemDataList.TouRoomInfoGet(sqlConn, QuaviLin.IxgConsts.EDeviceKbn.IxgDm7).ToList();

            // フルキー情報
            _oldFullkeyList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_FULLKEY_CALL>(sqlConn);

            // 表示情報
            _dispItemList = _termTouRoomList.Select(x => new ListItem(x, _oldFullkeyList, _oldSgList)).ToList();
        }
        #endregion

        #region 初期設定
        /// <summary>
        /// グリッド基本設定
        /// </summary>
        private void _GridSetup()
        {
            // Creates the first five columns from the first five _EField names. The remaining enum
            // names are not columns of their own; they serve as name prefixes for the per-slot
            // columns.
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)).Take(_CALLEE_COl_NUM), 3);

            // Adds one block of five columns per slot in a fixed order: building, room, select
            // button, thumbnail, preview. _GridDataSetup relies on this order when it steps from
            // one thumbnail column to the next by five.
            for (var fullKeyConnectNo = 1; fullKeyConnectNo <= _Fullkey_NUM; fullKeyConnectNo++)
            {
                C1.Win.C1FlexGrid.Column colDstTeouNo = _AddDetailColumn(_EField.SG_FULLKEY_TOU_NO_CD_CALL.ToString(), fullKeyConnectNo);
                // Building and room cells are read-only. Only the room-select dialog in
                // _DispFullkeySelectRoom writes them.
                colDstTeouNo.AllowEditing = false;
                colDstTeouNo.StyleDisplay.BackColor = SSConst.m_TitleGridColor;

                C1.Win.C1FlexGrid.Column colDstRoomNo = _AddDetailColumn(_EField.SG_FULLKEY_ROOM_CD_CALL.ToString(), fullKeyConnectNo);
                colDstRoomNo.AllowEditing = false;
                colDstRoomNo.StyleDisplay.BackColor = SSConst.m_TitleGridColor;

                C1.Win.C1FlexGrid.Column colDstRoomBtn = _AddDetailColumn(_EField.SG_FULLKEY_ROOM_ROOM_NM_BTN_CALL.ToString(), fullKeyConnectNo);
                colDstRoomBtn.AllowEditing = false;
                colDstRoomBtn.AllowFiltering = AllowFiltering.None;
                // The select button opens the room dialog through _Grid_OnButtonCellClick, which
                // recognizes it by column name.
                colDstRoomBtn.Editor = new GridButton() { Text = SupportTool.Commons.SSConstLanguage.LanguageData.Get("BTN_SELECT") };

                // thumbnail file name path
                var colFileNameTextBox = _AddDetailColumn(_EField.SG_FULLKEY_THUMBNAIL_FILE_NAME_PATH_CALL.ToString(), fullKeyConnectNo);
                // The thumbnail column is the only editable per-slot column. Its value is a key of
                // the row's data map, handled in _Grid_AfterEdit.
                colFileNameTextBox.AllowEditing = true;

                var colPreviewBtn = _AddDetailColumn(_EField.SG_FULLKEY_THUMBNAIL_PREVIEW.ToString(), fullKeyConnectNo);
                colPreviewBtn.AllowEditing = false;
                // Preview buttons are enabled or disabled per row by the thumbnail-use checkbox.
                colPreviewBtn.Editor = new GridButton() { Text = SSConstLanguage.LanguageData.DtlCommonBtnPreview };
            }

            // Captured after every column exists, so the frozen index reflects the final layout.
            fixedRowIndex = gdBase.Rows.Fixed;
            frozenColIndex = gdBase.Cols.Frozen;
            // Allows custom merging on every column that is not frozen, including all per-slot
            // columns.
            for (int col = frozenColIndex; col < gdBase.Cols.Count; col++)
            {
                gdBase.Cols[col].AllowMerging = true;
            }
        }

        /// <summary>
        /// グリッドデータ設定
        /// </summary>
        private void _GridDataSetup()
        {
            // Appends one grid row per ListItem in _dispItemList order. GetRowTermInfo later finds
            // the item through the row's TERM_ID cell, not through its position.
            foreach (var dispItem in _dispItemList)
            {
                // 行追加
                C1.Win.C1FlexGrid.Row drow = gdBase.Rows.Add();

                // 固定情報設定
                //--棟番号
                drow[(int)_EField.SG_FULLKEY_TOU_NO_CD] = dispItem.TouNo;
                //--部屋No
                drow[(int)_EField.SG_FULLKEY_ROOM_CD] = dispItem.RoomNo;
                //--端末名称
                drow[(int)_EField.SG_FULLKEY_TERM_NM] = dispItem.Term.TERM_NM;
                //--端末ID
                drow[(int)_EField.SG_FULLKEY_TERM_ID] = dispItem.Term.TERM_ID;
                //--サムネイル利用区分
                var checkEnum = dispItem.ThumbnailUseKbn.ToString() == ((int)QuaviLin.IxgConsts.EThumbnailUseKbn.USE).ToString()
                                ? CheckEnum.Checked : CheckEnum.Unchecked;
                // The checkbox is checked only when the SG value equals USE; any other value shows
                // unchecked.
                gdBase.SetCellCheck(drow.Index, (int)_EField.SG_FULLKEY_THUMBNAIL_USE_KBN, checkEnum);

                // 初期設定
                gdBase.RowCellsStatusUpdate(drow.Index, (int)_EField.SG_FULLKEY_TOU_NO_CD_CALL);

                // サムネイル列の選択肢を設定
                int targetCol = (int)_EField.SG_FULLKEY_THUMBNAIL_FILE_NAME_PATH_CALL;
                // Key 0 maps to an empty string, so a slot with THUMBNAIL_NO 0 shows blank. One
                // dictionary instance serves all 500 thumbnail cells of the row.
                var emptyFileDic = new Dictionary<int, string> { { 0, string.Empty } };
                // ToDictionary throws ArgumentException if one terminal has two thumbnails with
                // the same THUMBNAIL_NO, which stops the row build.
                var fileDic = _comboBoxThumbnailList
                              .Where(x => x.TERM_ID == dispItem.Term.TERM_ID)
                              .OrderBy(x => x.THUMBNAIL_NO).ToDictionary(
                                  x => x.THUMBNAIL_NO,
                                  y => y.THUMBNAIL_FILE_NAME_PATH);
                emptyFileDic.AddRange(fileDic);
                // targetCol starts at the enum value of the thumbnail column (8) and grows by five
                // per slot. The data maps therefore go to columns 8, 13, 18 and so on, matching
                // the five columns each slot adds in _GridSetup.
                for (var fullkeyConnectNo = 1; fullkeyConnectNo <= _Fullkey_NUM; fullkeyConnectNo++)
                {
                    gdBase.CellDataMapSet(gdBase.GetCellRange(drow.Index, targetCol), emptyFileDic, true);

                    // 次の通話呼出設定の列へ
                    targetCol += _CALLEE_COl_NUM;

                    // データセット
                    if (dispItem.FullkeyList.Count >= fullkeyConnectNo)
                    {
                        int colIndex = 0;
                        var fullkeyItem = dispItem.FullkeyList[fullkeyConnectNo - 1];
                        //--棟
                        colIndex = gdBase.Cols[_GetColName(_EField.SG_FULLKEY_TOU_NO_CD_CALL.ToString(), fullkeyConnectNo)].Index;
                        gdBase.SetData(drow.Index, colIndex, fullkeyItem.TouNo);
                        //--部屋
                        colIndex = gdBase.Cols[_GetColName(_EField.SG_FULLKEY_ROOM_CD_CALL.ToString(), fullkeyConnectNo)].Index;
                        gdBase.SetData(drow.Index, colIndex, fullkeyItem.RoomNo);
                        //--サムネイル
                        colIndex = gdBase.Cols[_GetColName(_EField.SG_FULLKEY_THUMBNAIL_FILE_NAME_PATH_CALL.ToString(), fullkeyConnectNo)].Index;
                        // Stores the thumbnail number; the cell's data map shows it as the file
                        // path, or blank for 0.
                        gdBase.SetData(drow.Index, colIndex, fullkeyItem.Fullkey.THUMBNAIL_NO);
                    }
                }
            }
        }

        /// <summary>
        /// 列追加処理
        /// </summary>
        /// <param name="strBaseXmlKeyName">列定義のキー名</param>
        /// <param name="fullKeyConnectNo">フルキー連結番号</param>
        private C1.Win.C1FlexGrid.Column _AddDetailColumn(string strBaseXmlKeyName, int fullKeyConnectNo)
        {
            // Inserting before the current last column keeps the slot blocks in creation order and
            // leaves that last column at the end.
            C1.Win.C1FlexGrid.Column col = gdBase.Cols.Insert(gdBase.Cols.Count - 1);
            // Caption and style are looked up by the enum name, so every slot of one kind shares a
            // single definition.
            ListHeaderData headerCaption = MainDataList.HeaderCaptions[strBaseXmlKeyName];
            ListHeaderStyle headerStyle = MainDataList.HeaderStyles[strBaseXmlKeyName];

            // 列初期設定
            col.Name = _GetColName(strBaseXmlKeyName, fullKeyConnectNo); // 追加列の物理名
            // Writes five header lines, matching the grid's five fixed rows. Only the third line
            // gets the slot number appended, so slot 12 shows its Code3 text followed by 12.
            gdBase.SetData(0, col.Index, headerCaption.Code1);
            gdBase.SetData(1, col.Index, headerCaption.Code2);
            gdBase.SetData(2, col.Index, headerCaption.Code3 + fullKeyConnectNo); // フルキー連結番号
            gdBase.SetData(3, col.Index, headerCaption.Code4);
            gdBase.SetData(4, col.Index, headerCaption.Code5);
            col.Width = headerStyle.Width;

            string strControlSelect = headerStyle.SetControl;
            // A CHECKBOX style makes a bool column with a centered image; every other style makes
            // a string column whose header text is left-aligned.
            if (strControlSelect == "CHECKBOX")
            {
                col.DataType = typeof(bool);
                col.ImageAlign = ImageAlignEnum.CenterCenter;
            }
            else
            {
                col.DataType = typeof(string);
                col.TextAlignFixed = TextAlignEnum.LeftCenter;
            }

            return col;
        }


        /// <summary>
        /// 対象列名取得
        /// <para>フルキー通話設定部分の列名</para>
        /// </summary>
        /// <returns></returns>
        private string _GetColName(string strBaseXmlKeyName, int fullkeyConnectNo)
        {
            // For example, SG_FULLKEY_ROOM_CD_CALL and 3 give SG_FULLKEY_ROOM_CD_CALL_3. The
            // handlers recover the slot number by removing the name plus the underscore and
            // parsing the rest.
            return strBaseXmlKeyName + "_" + fullkeyConnectNo;
        }
        #endregion

        #region 選択パネル
        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeSelectPanel()
        {
            // The panel holds this one button, which opens the full-key copy dialog.
            var copyBtn = new IxgSelectPanelOneActionButton();
            copyBtn.LabelSet(3, SSConstLanguage.LanguageData.Get("FULLKEY_COPY_LBL_DISPLAY_TITLE"));
            copyBtn.ButtonClick += ThumbnailBulkRegisterClick;

            SelectPanelPartsList = new List<IxgSelectPanelPartsBase> { copyBtn };
        }

        /// <summary>
        /// Opens its own connection and asks the parent form whether pending edits are finished;
        /// Cancel stops here. Otherwise it shows the copy dialog and then reloads everything and
        /// rebuilds the rows, whatever the dialog returned.
        /// </summary>
        private void ThumbnailBulkRegisterClick(object sender, int index)
        {
            SQLiteConnection sqlConn = null;
            try
            {
                sqlConn = SQLCommon.OpenDataBese(true);
                // The cast needs ParentForm to be SupportTool.Displays.Parent. Any other form
                // raises InvalidCastException, which the catch below shows.
                if (((SupportTool.Displays.Parent)ParentForm).IsFinishSave(sqlConn) == DialogResult.Cancel)
                {
                    return;
                }

                // ダイアログ表示
                using (var dialog = new FullkeyCopy())
                {
                    // The dialog's result is not checked; the reload below always follows.
                    dialog.ShowDialog();

                    // 読込み直し
                    _DataLoad(sqlConn);

                    gdBase.BeginUpdate();
                    // Drops all data rows but keeps the header rows and columns, so _GridDataSetup
                    // can append fresh rows without rebuilding the detail columns.
                    gdBase.Rows.Count = gdBase.Rows.Fixed;
                    _GridDataSetup();
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // Closes the connection this handler opened and ends the grid update on every
                // path.
                SQLCommon.CloseDataBese(ref sqlConn);
                gdBase.EndUpdate();
            }
        }
        #endregion

        #region _Grid_RowCellsStatusUpdate
        /// <summary>
        /// 行セルの進捗状況の更新
        /// </summary>
        private void _Grid_RowCellsStatusUpdate(int rowIndex, int startcolIndex)
        {
            // Recolors or enables the thumbnail and preview cells of one row from the row's
            // thumbnail-use checkbox. It is passed to the grid as the row status updater.
            try
            {
                // 対象行の情報取得
                var listItem = GetRowTermInfo(rowIndex);

                // Copies the checkbox into the row's ListItem, so DoSave and _HasInputErr see the
                // current thumbnail-use value.
                bool isUse = gdBase.GetCellCheck(rowIndex, (int)_EField.SG_FULLKEY_THUMBNAIL_USE_KBN) == CheckEnum.Checked;
                listItem.ThumbnailUseKbn = isUse ? ((int)QuaviLin.IxgConsts.EThumbnailUseKbn.USE) : ((int)QuaviLin.IxgConsts.EThumbnailUseKbn.NON_USE);
                // Starts after the thumbnail-use column, or at the first non-frozen column if that
                // comes later. Building, room and button columns are skipped by the name checks
                // below.
                for (int col = Math.Max((int)_EField.SG_FULLKEY_THUMBNAIL_USE_KBN + 1, frozenColIndex); col < gdBase.Cols.Count; col++)
                {
                    var colName = gdBase.Cols[col].Name;
                    if (colName.StartsWith(_EField.SG_FULLKEY_THUMBNAIL_FILE_NAME_PATH_CALL.ToString()))
                    {
                        // Strips the column-name prefix and underscore, so
                        // SG_FULLKEY_THUMBNAIL_FILE_NAME_PATH_CALL_7 gives slot 7.
                        var colNo = int.Parse(colName.Replace(_EField.SG_FULLKEY_THUMBNAIL_FILE_NAME_PATH_CALL.ToString() + "_", ""));
                        var fullkeyItem = listItem.FullkeyList.FirstOrDefault(x => x.Fullkey.DISP_POS_NO == colNo);

                        // When thumbnails are in use and the slot has an item, the cell gets the
                        // editing color if its thumbnail changed and the editable color otherwise.
                        // Empty slots, and every slot when thumbnails are off, are enabled or
                        // disabled by isUse.
                        if (isUse && fullkeyItem != null)
                        {
                            gdBase.GetCellRange(rowIndex, col).StyleNew.BackColor = fullkeyItem.ThumbnailEditFlag
                                                                    ? SSConst.m_ColorEditing
                                                                    : SSConst.m_ColorEditable;
                        }
                        else
                        {
                            gdBase.CellsIsEnabledSet(rowIndex, col, isUse);
                        }
                    }
                    else
                    if (colName.StartsWith(_EField.SG_FULLKEY_THUMBNAIL_PREVIEW.ToString()))
                    {
                        // Preview buttons follow the checkbox alone, whether or not the slot has
                        // an item.
                        gdBase.CellsIsEnabledSet(rowIndex, col, isUse);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, and the rest of the row is left as it was.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }
        #endregion


        #region _OnFullkeyUseKbnChanged
        /// <summary>
        /// サムネイル利用区分変更時の処理
        /// </summary>
        /// <param name="rowIndex"></param>
        private void _OnFullkeyUseKbnChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            // Runs when the thumbnail-use checkbox changes and redraws the row's slot cells
            // through the grid's row status update. Errors here are only logged, not shown.
            try
            {
                if (cellStatusUpdate)
                {
                    // セルが非活性であることがわかる色にする
                    gdBase.RowCellsStatusUpdate(rowIndex, (int)_EField.SG_FULLKEY_TOU_NO_CD_CALL);
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
            }
        }
        #endregion

        #region _Grid_OnButtonCellClick
        /// <summary>
        /// 選択ボタン押下時処理
        /// </summary>
        private void _Grid_OnButtonCellClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            try
            {
                // Chooses the action by the clicked column's name prefix; clicks in any other
                // column do nothing.
                string colName = gdBase.Cols[e.Col].Name;
                if (colName.Contains(_EField.SG_FULLKEY_ROOM_ROOM_NM_BTN_CALL.ToString()))
                {
                    _DispFullkeySelectRoom(e.Row, e.Col);
                }
                else
                if (colName.Contains(_EField.SG_FULLKEY_THUMBNAIL_PREVIEW.ToString()))
                {
                    var listItem = GetRowTermInfo(e.Row);
                    // The preview column's suffix is the slot number, matched against DISP_POS_NO,
                    // not against list position.
                    var colNo = int.Parse(colName.Replace(_EField.SG_FULLKEY_THUMBNAIL_PREVIEW.ToString() + "_", ""));
                    var termFullkeyCall = listItem.FullkeyList.FirstOrDefault(x => x.Fullkey.DISP_POS_NO == colNo)?.Fullkey;
                    // Opens a preview only for a slot whose item has a nonzero thumbnail number;
                    // otherwise the click does nothing.
                    if (termFullkeyCall != null && termFullkeyCall.THUMBNAIL_NO != 0)
                    {
                        //プレビュー ダイアログ
                        using (var dialog = new ImagePreview(termFullkeyCall.TERM_ID, termFullkeyCall.THUMBNAIL_NO))
                        {
                            dialog.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }
        #endregion

        #region _Grid_AfterEdit
        /// <summary>
        /// グリッド編集終了後の処理
        /// </summary>
        private void _Grid_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            try
            {
                // Only thumbnail cells are handled. Building and room cells are read-only, and
                // other edits pass through untouched.
                var colName = gdBase.Cols[e.Col].Name;
                if (!colName.Contains(_EField.SG_FULLKEY_THUMBNAIL_FILE_NAME_PATH_CALL.ToString()))
                {
                    return;
                }

                var thumbnailStr = gdBase.GetData(e.Row, e.Col).TryParseString();
                // A value that does not parse as an integer counts as 0, the empty choice.
                int thumbnailNo = int.TryParse(thumbnailStr, out int temp) ? temp : 0;
                var listItem = GetRowTermInfo(e.Row);
                var colNo = int.Parse(colName.Replace(_EField.SG_FULLKEY_THUMBNAIL_FILE_NAME_PATH_CALL.ToString() + "_", ""));
                var fullkeyItem = listItem.FullkeyList.FirstOrDefault(x => x.Fullkey.DISP_POS_NO == colNo);
                // A slot without an item gets a new one with ROOM_ID 0 and the edit flag set.
                // DoSave drops items whose ROOM_ID is still 0, and _HasInputErr reports a
                // thumbnail with no building or room when thumbnails are in use.
                if (fullkeyItem == null)
                {
                    listItem.FullkeyList.Add(new FullkeyItem(new T_FULLKEY_CALL
                    {
                        TERM_ID = listItem.Term.TERM_ID,
                        ROOM_ID = 0,
                        DISP_POS_NO = colNo,
                        THUMBNAIL_NO = thumbnailNo,
                    },
                    true));
                }
                else
                {
                    // Only a real change sets the edit flag, so choosing the same thumbnail again
                    // leaves the cell color unchanged.
                    if (fullkeyItem.Fullkey.THUMBNAIL_NO != thumbnailNo)
                    {
                        // サムネ情報が変わった場合
                        fullkeyItem.Fullkey.THUMBNAIL_NO = thumbnailNo;
                        fullkeyItem.ThumbnailEditFlag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }
        #endregion

        #region _DispFullkeySelectRoom
        /// <summary>
        /// 呼出先部屋選択ダイアログ表示
        /// </summary>
        private void _DispFullkeySelectRoom(int rowIndex, int colIndex)
        {
            try
            {
                // Derives the slot number from the button column's name and builds the names of
                // that slot's building and room columns, for example SG_FULLKEY_TOU_NO_CD_CALL_4
                // for slot 4.
                string colName = gdBase.Cols[colIndex].Name;
                var colNo = int.Parse(colName.Replace(_EField.SG_FULLKEY_ROOM_ROOM_NM_BTN_CALL.ToString() + "_", ""));
                var teOuNoColName = _GetColName(_EField.SG_FULLKEY_TOU_NO_CD_CALL.ToString(), colNo);
                var roomNoColName = _GetColName(_EField.SG_FULLKEY_ROOM_CD_CALL.ToString(), colNo);

                // 現在設定されている呼出先
                var totuRoomItems = new List<ManagementSelectDialog.RoomItem>
                    {
                        new ManagementSelectDialog.RoomItem(
                            (string)gdBase.GetData(rowIndex, teOuNoColName),
                            (string)gdBase.GetData(rowIndex, roomNoColName)),
                    };

                //部屋選択
                using (var manSelect = new ManagementSelectDialog(ManagementSelectRoomType.FULLKEY_CALL_ROOM, totuRoomItems, "", null, null))
                {
                    // Closes the guide help before the modal dialog opens.
                    _GuideHelpClose();

                    // Everything below happens only on OK; Cancel leaves the cells and items
                    // untouched.
                    if (manSelect.ShowDialog() == DialogResult.OK)
                    {
                        // SG呼出先のセル内容を一度空にする
                        gdBase.SetData(rowIndex, teOuNoColName, "");
                        gdBase.SetData(rowIndex, roomNoColName, "");

                        var listItem = GetRowTermInfo(rowIndex);
                        var fullkeyItem = listItem.FullkeyList.FirstOrDefault(x => x.Fullkey.DISP_POS_NO == colNo);
                        // The slot is cleared before the selection is read. OK with an empty
                        // selection therefore removes the room, and the item, left with ROOM_ID 0,
                        // is dropped in DoSave.
                        if (fullkeyItem != null)
                        {
                            // 登録済みの場合はクリアのみ(データ削除)
                            fullkeyItem.Fullkey.ROOM_ID = 0;
                            fullkeyItem.TouNo = "";
                            fullkeyItem.RoomNo = "";
                        }

                        //判定はかならず行う
                        if (manSelect.SelectItemList.Count > 0)
                        {
                            // 選択された部屋のセルにセットしなおす
                            var touNo = manSelect.SelectItemList[0].DS_MANAGEMENT_SELECT_TOU_NO_CD;
                            var roomNo = manSelect.SelectItemList[0].DS_MANAGEMENT_SELECT_ROOM_NO_CD;
                            //--セル
                            gdBase.SetData(rowIndex, teOuNoColName, touNo);
                            gdBase.SetData(rowIndex, roomNoColName, roomNo);
                            //--Entity
                            var touData = SystemDataList.TouList.FirstOrDefault(x => x.TOU_NO_CD == touNo);
                            // The chosen building and room must both exist in SystemDataList. A
                            // miss is logged and thrown, and the catch below shows the message
                            // after the cells were already written.
                            if (touData == null)
                            {
                                AppCommon.Logger.Error("touNoCd[" + touNo + "]: NOT FOUND.");
                                throw new InvalidOperationException();
                            }
                            var roomData = SystemDataList.RoomList.FirstOrDefault(x => x.ROOM_NO_CD == roomNo
                                                                                    && x.TOU_ID == touData.TOU_ID);
                            if (roomData == null)
                            {
                                AppCommon.Logger.Error(string.Format("touId[{0}],roomNoCd[{1}]: NOT FOUND.", touData.TOU_ID, roomNo));
                                throw new InvalidOperationException();
                            }
                            var roomId = roomData.ROOM_ID;

                            // A new item starts with thumbnail 0 and no edit flag. Its constructor
                            // fills TouNo and RoomNo from SystemDataList.RoomDic using the room
                            // ID.
                            if (fullkeyItem == null)
                            {
                                listItem.FullkeyList.Add(new FullkeyItem(new T_FULLKEY_CALL
                                {
                                    TERM_ID = listItem.Term.TERM_ID,
                                    ROOM_ID = roomId,
                                    DISP_POS_NO = colNo,
                                    THUMBNAIL_NO = 0,
                                }, 
                                false));
                            }
                            else
                            {
                                // 更新
                                fullkeyItem.Fullkey.ROOM_ID = roomId;
                                fullkeyItem.TouNo = touNo;
                                fullkeyItem.RoomNo = roomNo;
                            }
                        }

                        // 明細編集フラグをONにする
                        gdBase.SetData(rowIndex, "EDIT_ROW", true);
                        // 編集フラグをONにする
                        SSCommon.g_EditFlag = true;
                        // Repaints after the row's EDIT_ROW cell and the shared edit flag were
                        // set. DoSave and _HasInputErr only look at rows whose EDIT_ROW cell is
                        // true.
                        this.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 端末情報取得
        /// </summary>
        private ListItem GetRowTermInfo(int rowIndex)
        {
            // First throws InvalidOperationException when no ListItem has the row's TERM_ID. The
            // grid handlers catch it; in DoSave and _HasInputErr it passes to the caller.
            var data = _dispItemList
                        .First(x => x.Term.TERM_ID == gdBase.GetData(rowIndex, (int)_EField.SG_FULLKEY_TERM_ID).TryParseInt64());
            return data;
        }

        /// <summary>
        /// 登録処理
        /// </summary>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            // 入力判定
            if (_HasInputErr(ref errMsg))
            {
                // Validation runs first. On error nothing is written, and errMsg holds the last
                // message _HasInputErr set.
                return false;
            }

            // Old/new pairs collected from every marked row and written together in one
            // transaction below.
            var oldSgList = new List<M_SG>();
            var newSgList = new List<M_SG>();
            var updateFullkeyList = new List<T_FULLKEY_CALL>();
            var oldFullkeyList = new List<T_FULLKEY_CALL>();

            // 指定のあった端末を更新する
            for (int rowIndex = fixedRowIndex;
                      rowIndex < gdBase.Rows.Count;
                      rowIndex++)
            {
                // Only rows whose EDIT_ROW cell is true are saved; other rows keep their database
                // state.
                if (gdBase.GetData(rowIndex, "EDIT_ROW").TryParseBoolean())
                {
                    var listItem = GetRowTermInfo(rowIndex);

                    //--SG
                    var thumbnailUseKbn = listItem.ThumbnailUseKbn;

                    // Compares with the SG row as loaded. On a change, the old values are cloned,
                    // and the loaded instance itself is updated and sent as the new row.
                    var oldSg = _oldSgList.FirstOrDefault(x => x.TERM_ID == listItem.Term.TERM_ID);
                    if (oldSg == null)
                    {
                        AppCommon.Logger.Error(string.Format("termId[{0}]: NOT FOUND.", listItem.Term.TERM_ID));
                        throw new InvalidOperationException();
                    }
                    if (oldSg.THUMBNAIL_USE_KBN != thumbnailUseKbn)
                    {
                        //変更前
                        oldSgList.Add(oldSg.Clone());
                        //変更後
                        oldSg.THUMBNAIL_USE_KBN = thumbnailUseKbn;
                        newSgList.Add(oldSg);
                    }

                    //--フルキー
                    // 部屋が登録されていないは削除
                    listItem.FullkeyList.RemoveAll(x => x.Fullkey.ROOM_ID == 0);
                    // 更新前の明細
                    oldFullkeyList.AddRange(_oldFullkeyList.Where(x => x.TERM_ID == listItem.Term.TERM_ID));
                    // 変更後
                    var fullkeys = listItem.FullkeyList.Select(x => x.Fullkey).OrderBy(y => y.DISP_POS_NO).ToList();
                    // Items without a room have already been removed, and the rest are renumbered
                    // from 1 in DISP_POS_NO order. For example, items at positions 2, 5 and 9 are
                    // saved as 1, 2 and 3, and after the redraw they appear in slots 1 to 3. All
                    // loaded rows of the terminal are passed as the old side.
                    for (int i = 1; fullkeys.Count >= i; i++)
                    {
                        fullkeys[i - 1].DISP_POS_NO = i;
                        updateFullkeyList.Add(fullkeys[i - 1]);
                    }
                }
            }

            // Both updates run in one transaction. The full-key update runs on every save, even
            // with empty lists, while the SG update runs only when some thumbnail-use value
            // changed.
            SQLCommon.Transaction(sqlConn, (_, trans) =>
            {
                if (oldSgList.Any())
                {
                    // M_SG
                    NorveviaDbEntityLight.OldNewUpdate(sqlConn, oldSgList, newSgList);
                }

                // T_FULLKEY_CALL
                NorveviaDbEntityLight.OldNewUpdate(sqlConn, oldFullkeyList, updateFullkeyList);

                // Commits both updates together.
                trans.Commit();
            });

            //再表示
            try
            {
                gdBase.BeginUpdate();
                // Removes as many rows as _termTouRoomList has, which is the count _GridDataSetup
                // added; the terminal list is not reloaded here.
                gdBase.Rows.RemoveRange(fixedRowIndex, _termTouRoomList.Count);

                // Reloads only SG and full-key rows, so the next save compares against what was
                // just written. Thumbnails and terminals stay as loaded.
                _oldSgList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_SG>(sqlConn);
                _oldFullkeyList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_FULLKEY_CALL>(sqlConn);
                _dispItemList = _termTouRoomList.Select(x => new ListItem(x, _oldFullkeyList, _oldSgList)).ToList();

                _GridDataSetup();
                // Scrolls back to the first data row's thumbnail-use cell.
                gdBase.ShowCell(fixedRowIndex, (int)_EField.SG_FULLKEY_THUMBNAIL_USE_KBN);
            }
            finally
            {
                gdBase.EndUpdate();
            }

            // Returned only after a successful write and redraw. A database failure propagates to
            // the caller instead.
            return true;
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        private bool _HasInputErr(ref string errMsg)
        {
            // Returns true if any marked row has an error, and marks the building and room cells
            // of each offending slot. errMsg keeps the message of the last error found.
            bool isErr = false;
            // Clears the marks from the previous check, so only current errors stay highlighted.
            gdBase.ClearCellErrorState();
            for (int rowIndex = fixedRowIndex;
                      rowIndex < gdBase.Rows.Count;
                      rowIndex++)
            {
                if (gdBase.GetData(rowIndex, "EDIT_ROW").TryParseBoolean())
                {
                    var listItem = GetRowTermInfo(rowIndex);

                    foreach (var fullkeyItem in listItem.FullkeyList)
                    {
                        var thumbnailNo = fullkeyItem.Fullkey.THUMBNAIL_NO;
                        var fullkeyId = fullkeyItem.Fullkey.DISP_POS_NO;
                        // サムネイル
                        if (listItem.ThumbnailUseKbn == ((int)QuaviLin.IxgConsts.EThumbnailUseKbn.USE) && thumbnailNo > 0)
                        {
                            if (string.IsNullOrEmpty(fullkeyItem.TouNo) || string.IsNullOrEmpty(fullkeyItem.RoomNo))
                            {
                                errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_FULLKEY_TOUORROOM_EMPTY");
                                isErr = true;
                                gdBase.SetCellErrorState(rowIndex, _GetColName(_EField.SG_FULLKEY_TOU_NO_CD_CALL.ToString(), fullkeyId));
                                gdBase.SetCellErrorState(rowIndex, _GetColName(_EField.SG_FULLKEY_ROOM_CD_CALL.ToString(), fullkeyId));
                            }
                        }

                        // 部屋重複
                        var eqCount = listItem.FullkeyList.Count(x => x.Fullkey.ROOM_ID == fullkeyItem.Fullkey.ROOM_ID);
                        // eqCount includes the item itself, so 2 or more means another slot of the
                        // same terminal uses this room. For example, two slots with ROOM_ID 42 are
                        // both marked. Slots with ROOM_ID 0 are never counted as duplicates.
                        if (fullkeyItem.Fullkey.ROOM_ID != 0 && eqCount >= 2)
                        {
                            errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_FULLKEY_ROOM_OVERLAP");
                            isErr = true;
                            gdBase.SetCellErrorState(rowIndex, _GetColName(_EField.SG_FULLKEY_TOU_NO_CD_CALL.ToString(), fullkeyId));
                            gdBase.SetCellErrorState(rowIndex, _GetColName(_EField.SG_FULLKEY_ROOM_CD_CALL.ToString(), fullkeyId));
                        }
                    }
                }
            }

            // Both checks run for every item, so all offending cells are marked before the result
            // is returned.
            if (isErr)
            {
                return true;
            }
            return false;
        }

        #region [デザイナー]
        /// <summary>
        /// Component container released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The single grid of this form, created in InitializeComponent with five fixed rows for
        /// the header lines.
        /// </summary>
        public IxgC1FlexGrid gdBase;

        /// <summary>
        /// 使用中のリソースを解放する
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base class releases its own resources in both cases.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面レイアウト初期化
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ListFullkey));
            this.gdBase = new IxgC1FlexGrid();
            ((ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = AllowDraggingEnum.None;
            this.gdBase.AllowEditFlagUpdate = true;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = AllowMergingEnum.Custom;
            this.gdBase.AllowSorting = AllowSortingEnum.None;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = DockStyle.Fill;
            this.gdBase.DrawMode = DrawModeEnum.OwnerDraw;
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = ScrollBars.Vertical;
            this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // ListFullkey
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.gdBase);
            this.Name = "ListFullkey";
            this.Text = "ListElectricKeySetting";
            ((ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
