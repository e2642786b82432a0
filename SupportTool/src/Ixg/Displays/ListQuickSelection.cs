/*
 * Edits a per-terminal tree of quick-selection entries: groups that nest down to level 5, and
 * callee rows that each point at a room. A select panel picks a tou and then a terminal. Display
 * then loads that terminal's rows with a recursive query, appends them depth-first into the tree
 * grid and greys cells that must not change. Grid buttons insert callees or subgroups at the end
 * of a node's subtree, or delete a node together with its subtree. DoSave validates the grid,
 * numbers new rows and writes the grid against the snapshot in _oldQuickSelectionList, which it
 * then reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using DravoDex.Net.Application;
using DravoDex.Net.System.Collections;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Displays;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using static SupportTool.Ixg.Models.ThumbnailDataCommon;
using SupportTool.Sql;
using static SupportTool.Ixg.Dialogs.ManagementSelectDialog;
using SQLite3 = System.Data.SQLite.SQLiteConnection;

namespace SupportTool.Ixg.Displays
{
    public partial class ListQuickSelection : IxgListBase
    {
        //============================================================================
        // フィールド

        private const string ADD_BTN_DISP_TEXT = "+";

        /// <summary>
        /// Terminals whose TERM_KBN passes Device.CanQuickSelection, loaded once in the
        /// constructor. The terminal combo is filled from this list, and DispManagementSelectRoom
        /// looks up the shown terminal here with First, so _dispTermId must name one of these.
        /// </summary>
        private List<M_TERM> _oldTermList;
        /// <summary>
        /// Thumbnails of the displayed terminal, refilled by GridDataLoad; _GridDataSetup turns
        /// them into the number-to-path data map of the thumbnail column.
        /// </summary>
        private IReadOnlyList<ThumbnailInfo> _comboBoxThumbnailList;
        /// <summary>
        /// Snapshot of the displayed terminal's stored rows. DoSave passes it as the old side of
        /// OldNewUpdate and reloads it after commit, so it should match what was last read or
        /// written for _dispTermId.
        /// </summary>
        private List<T_QUICK_SELECTION> _oldQuickSelectionList;
        /// <summary>
        /// Rows of the recursive tree query, in the order the query returned them; _GridDataSetup
        /// appends them to the grid in exactly this order.
        /// </summary>
        private List<SelectQuickSqlResult> _quickList = new List<SelectQuickSqlResult>();
        /// <summary>
        /// Terminal ID of the grid being shown, held as the combo key string. It is set only after
        /// a display load completes and is read by save, preview, copy reload and callee insertion.
        /// </summary>
        private string _dispTermId;

        //============================================================================
        // データベース構造体

        private class SelectQuickSqlResult : INorveviaDbEntityLight
        {
            /// <summary>
            /// Depth after the outer query subtracts one: 0 for the synthetic root row, 1 for
            /// entries whose parent is 0, 2 for their children, and so on.
            /// </summary>
            [Column("LEVEL")] public int LEVEL { get; set; }
            /// <summary>
            /// 0 for the synthetic root; real entries carry their table ID, which DoSave reuses
            /// when it rebuilds existing rows.
            /// </summary>
            [Column("QUICK_SELECTION_ID"), Key] public long QUICK_SELECTION_ID { get; set; }
            /// <summary>
            /// 0 marks a group, 1 a callee row that points at a room; grid setup, validation and
            /// save all branch on these two values.
            /// </summary>
            [Column("QUICK_SELECTION_KBN")] public int QUICK_SELECTION_KBN { get; set; }
            /// <summary>
            /// IFNULL in the outer query turns the root's null parent into 0.
            /// </summary>
            [Column("PARENT_QUICK_SELECTION_ID")] public long PARENT_QUICK_SELECTION_ID { get; set; }
            /// <summary>
            /// For groups this is the stored name; for callees it is the room's FIRST_NM and
            /// LAST_NM joined, as built by the CASE in _createQuickSelectSql.
            /// </summary>
            [Column("NODE_NAME")] public string NODE_NAME { get; set; } = "";
            [Column("NODE_NAME_OTHER_LANGUAGES")] public string NODE_NAME_OTHER_LANGUAGES { get; set; } = "";
            [Column("TOU_NO_CD")] public string TOU_NO_CD { get; set; } = "";
            [Column("ROOM_NO_CD")] public string ROOM_NO_CD { get; set; } = "";
            [Column("ROOM_NM")] public string ROOM_NM { get; set; } = "";
            /// <summary>
            /// 0 when the entry has no thumbnail; otherwise the key into the thumbnail column's
            /// data map.
            /// </summary>
            [Column("THUMBNAIL_NO")] public int THUMBNAIL_NO { get; set; }
            [Column("THUMBNAIL_FILE_NAME_PATH")] public string THUMBNAIL_FILE_NAME_PATH { get; set; } = "";
            /// <summary>
            /// Key property used by the entity helper for this row type.
            /// </summary>
            public string[] PrimaryKeyPropertyNames { get; } = { "QUICK_SELECTION_ID" };
        }


        //============================================================================
        #region 列挙子

        // 画面グリッド
        private enum _EField
        {
            /// <summary>
            /// Each value is a grid column index, and RowsColsSetup names the columns after these
            /// members. Other methods also use bare numbers (0, 4, 5, 9, 10, 12, 13) for the same
            /// columns, so reordering members also means updating those literals.
            /// </summary>
            SG_QUICK_SELECTION_GROUP                     = 0, // グループ
            SG_QUICK_SELECTION_CALL_ADD                  = 1, // 呼出追加ボタン
            SG_QUICK_SELECTION_HIERARCHY_ADD             = 2, // グループ階層追加ボタン
            SG_QUICK_SELECTION_DELETE                    = 3, // 削除ボタン
            SG_QUICK_SELECTION_GROUP_NAME                = 4, // グループ名
            SG_QUICK_SELECTION_GROUP_NAME_OTHER_LANGUAGES= 5, // グループ名 (他言語)
            SG_QUICK_SELECTION_TOU_NO_CD                 = 6, // 棟番号
            SG_QUICK_SELECTION_ROOM_NO_CD                = 7, // 号室番号
            SG_QUICK_SELECTION_ROOM_NM                   = 8, // 号室名
            SG_QUICK_SELECTION_THUMBNAIL_FILE_NAME_PATH  = 9, // サムネイル画像ファイル名パス
            SG_QUICK_SELECTION_THUMBNAIL_PREVIEW         = 10, // サムネイルプレビュー
            SG_QUICK_SELECTION_LEVEL                     = 11, // LEVEL
            SG_QUICK_SELECTION_ID                        = 12, // QUICK_SELECTION_ID
            SG_QUICK_SELECTION_KBN                       = 13, // QUICK_SELECTION_KBN
        }

        /// <summary>
        /// Button indices as passed to SelectPanelButtonClick by the panel's ButtonClick event.
        /// </summary>
        private enum _ESelectPanelPartsButtonIndex
        {
            Display = 0,
            QuickSelectionCopy = 1,
        }

        /// <summary>
        /// Combo box indices within the select panel: the tou combo at 0 and the terminal combo at
        /// 1.
        /// </summary>
        private enum _ETouTermTypePartsComboBoxIndex
        {
            TouNo = 0,
            TermNo = 1,
        }

        #endregion

        // 呼出重複チェック用情報
        private class CallInfo
        {
            /// <summary>
            /// Grid row to colour when this callee turns out to be a duplicate; TouNoCd and
            /// RoomNoCd together form the compared key.
            /// </summary>
            public int RowIndex { get; set; }
            public string TouNoCd { get; set; }
            public string RoomNoCd { get; set; }
        }

        //============================================================================
        #region 公開メソッド

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public ListQuickSelection(SQLite3 sqlConn)
        {
            // Load order is designer controls, fonts, terminal list, select panel, grid columns,
            // then base completion. Errors are logged and shown rather than thrown, so the control
            // is still created even if the grid is only half built.
            try
            {
                InitializeComponent();
                this.FontInit();

                // システム情報データ 一覧読込
                SelectPanelDataLoad(sqlConn);

                // セレクトパネルデータ初期化・設定処理
                _SelectPanelParamInit();

                // Grid painting is suspended during setup; the finally block resumes it whether
                // setup succeeds or fails.
                gdBase.BeginUpdate();

                // 初期設定処理
                _GridSetup();

                // グリッドデータロード
                _GridSetupComplete(gdBase, null, null, null);

                // This return still runs the finally block, so EndUpdate happens on the success
                // path as well.
                return;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // 更新処理を再開
                gdBase.EndUpdate();
            }

            return;
        }

        /// <summary>
        ///  セレクトパネルデータ初期化・設定処理
        /// </summary>
        private void _SelectPanelParamInit()
        {
            // One panel part holds the tou combo, the terminal combo and two buttons; label slots
            // 0 to 4 are filled below in the part's own order.
            var panelSetting = new IxgSelectPanelPartsTwoComboBoxWithTwoActionButton();
            // ラベル設定
            panelSetting.LabelSet(0, SSConstLanguage.LanguageData.Get("PANEL_GRP_SETTING_TARGET_TERM_DISPLAY")); // 設定対象端末：表示選択
            panelSetting.LabelSet(1, SSConstLanguage.LanguageData.Get("PANEL_LBL_TOU_NO_NAME")); // 棟番号
            panelSetting.LabelSet(2, SSConstLanguage.LanguageData.Get("PANEL_LBL_TERM_NO_NAME")); // 端末番号
            panelSetting.LabelSet(3, SSConstLanguage.LanguageData.Get("PANEL_BTN_DISPLAY")); // 表示
            panelSetting.LabelSet(4, SSConstLanguage.LanguageData.Get("QUICK_SELECTION_COPY_LBL_DISPLAY_TITLE")); // クイック選択コピー
            // コンボボックス設定
            panelSetting.ComboBoxDataSourceSet((int)_ETouTermTypePartsComboBoxIndex.TouNo,
                SystemDataList.TouList.ToDictionary(x => x.TOU_ID.ToString(), x => x.FullText()));
            // The terminal combo starts empty and is filled only when a tou is chosen, through
            // _TouTermTypeFilter_OnComboBoxSelectedValueChanging. The tou combo above is keyed by
            // TOU_ID strings, which that handler compares against.
            panelSetting.ComboBoxDataSourceSet((int)_ETouTermTypePartsComboBoxIndex.TermNo,
                new Dictionary<string, string>());
            // コンボボックス変更イベント
            panelSetting.ComboBoxSelectedValueChanging += _TouTermTypeFilter_OnComboBoxSelectedValueChanging;
            // ボタン押下イベント
            panelSetting.ButtonClick += SelectPanelButtonClick;
            // The base class takes its select panel parts from this list.
            SelectPanelPartsList = new List<IxgSelectPanelPartsBase>()
            {
                panelSetting,
            };
        }


        /// <summary>
        /// 棟番号変更時の端末番号絞り込み
        /// </summary>
        private void _TouTermTypeFilter_OnComboBoxSelectedValueChanging(object sender, int index, ref bool cancel, string oldValue, string newValue)
        {
            // The handler is attached only to the part built in _SelectPanelParamInit, so the cast
            // matches that part.
            var comboSetting = (IxgSelectPanelPartsTwoComboBoxWithTwoActionButton)sender;
            // Only a change of the tou combo refills the terminal combo; a change of the terminal
            // combo passes through, and cancel is never set here.
            if (index == (int)_ETouTermTypePartsComboBoxIndex.TouNo)
            {
                // Each terminal is wrapped together with its ROOM_ID so the filter below can read
                // its Tou.
                var termList = _oldTermList.Aggregate(new List<TouRoomJoinInfo<M_TERM>>(),
                    (list, x) =>
                    {
                        list.Add(new TouRoomJoinInfo<M_TERM>(x, x.ROOM_ID));
                        return list;
                    }).ToList();
                // Keeps the terminals whose tou matches the new selection, sorted by TERM_NO_CD
                // and keyed by TERM_ID, with display text TERM_NO_CD/TERM_NM. A tou with no
                // matching terminals yields an empty terminal list.
                comboSetting.ComboBoxDataSourceSet((int)_ETouTermTypePartsComboBoxIndex.TermNo,
                    termList.Where(x => x.Tou.TOU_ID.ToString() == newValue).OrderBy(x => x.Data.TERM_NO_CD).ToDictionary(x => x.Data.TERM_ID.ToString(),
                    x => $"{x.Data.TERM_NO_CD}/{x.Data.TERM_NM}"));
                comboSetting.ReArrange();
            }
        }
        /// <summary>
        /// セレクトパネル使用可能ボタン処理
        /// </summary>
        /// <param name="sender">セレクトパネル部品</param>
        /// <param name="index">ボタンのインデックス</param>
        private void SelectPanelButtonClick(object sender, int index)
        {
            // Both combo values are read before branching, although only Display uses them;
            // _DisplayGridLoad rejects null or empty values.
            var comboSetting = (IxgSelectPanelPartsTwoComboBoxWithTwoActionButton)sender;
            var touId = comboSetting.ComboBoxValueGet((int)_ETouTermTypePartsComboBoxIndex.TouNo);
            var termId = comboSetting.ComboBoxValueGet((int)_ETouTermTypePartsComboBoxIndex.TermNo);

            // Errors from either action are logged and shown here, so they never leave the panel
            // event.
            try
            {
                // ボタンにより処理分岐
                switch (index)
                {
                    case (int)_ESelectPanelPartsButtonIndex.Display:
                        // Loads the chosen terminal; the copy action below instead works on
                        // whichever terminal is already displayed.
                        _DisplayGridLoad(touId, termId);
                        break;
                    case (int)_ESelectPanelPartsButtonIndex.QuickSelectionCopy:
                        ShowQuickSelectionCopyDialog();
                        break;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }

            return;
        }

        /// <summary>
        /// クイック選択コピーダイアログ表示
        /// </summary>
        private void ShowQuickSelectionCopyDialog()
        {
            SQLite3 sqlConn = null;
            try
            {
                // IsFinishSave below receives this connection, and the reload after the dialog
                // uses it too.
                sqlConn = SQLCommon.OpenDataBese(true);
                // 編集中の場合、DBを更新するか確認
                if (((Parent)this.ParentForm).IsFinishSave(sqlConn) == DialogResult.Cancel)
                {
                    // Cancel in the unsaved-changes prompt abandons the copy without opening the
                    // dialog.
                    return;
                }

                // クイック選択コピーダイアログ表示
                using (var dlg = new QuickSelectionCopy())
                {
                    // The dialog's result is not checked; the grid is reloaded after any close, as
                    // long as a terminal is displayed.
                    dlg.ShowDialog();
                    // If _dispTermId does not parse to a positive ID, no terminal is shown and
                    // nothing is reloaded.
                    if (_dispTermId.TryParseInt64() <= 0)
                    {
                        return;
                    }

                    this.gdBase.BeginUpdate();
                    // This reload sequence is shared with _DisplayGridLoad: refetch the data, drop
                    // every data row by cutting the count back to the fixed rows, rebuild the
                    // tree, then grey cells. _Grid_SetUnable reads the values _GridDataSetup just
                    // wrote, so the order matters.
                    GridDataLoad(sqlConn, _dispTermId);
                    gdBase.Rows.Count = gdBase.Rows.Fixed;
                    _GridDataSetup();
                    _Grid_SetUnable();
                }
            }
            finally
            {
                // Closes the connection and resumes grid painting on every exit path, including
                // the early returns.
                SQLCommon.CloseDataBese(ref sqlConn);
                gdBase.EndUpdate();
            }

            return;
        }

        /// <summary>
        /// セル変更イベント
        /// </summary>
        private void _Grid_CellChanged(object sender, RowColEventArgs e)
        {
            try
            {
                var currentCol = e.Col;

                switch (currentCol)
                {
                    // Editing a group name mirrors it into tree column 0 so the tree label follows
                    // it; the top row keeps its fixed label.
                    case (int)_EField.SG_QUICK_SELECTION_GROUP_NAME:
                        // The top row is recognised by its column 0 text equalling the language's
                        // top-group label.
                        if (!gdBase.GetData(e.Row, (int)_EField.SG_QUICK_SELECTION_GROUP).Equals(SSConstLanguage.LanguageData.SgQuickSelectionGroupTop) )
                        {
                            // 最上位以外はグループ名をツリー列に反映する
                            gdBase.SetData(e.Row, (int)_EField.SG_QUICK_SELECTION_GROUP, gdBase.GetData(e.Row, 
                                (int)_EField.SG_QUICK_SELECTION_GROUP_NAME));
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown with the class and method name and are not rethrown.
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ボタン押下イベント
        /// </summary>
        private void _Grid_OnButtonCellClick(object sender, RowColEventArgs e)
        {
            try
            {
                // エラー文字
                string errString = string.Empty;

                // Each button column maps to one action; clicks in any other column do nothing.
                switch (e.Col)
                {
                    case (int)_EField.SG_QUICK_SELECTION_THUMBNAIL_PREVIEW:
                        // Column 9 holds the thumbnail number, not the path the data map displays.
                        // 0 or a non-number means no thumbnail, and then no preview opens.
                        if (int.TryParse((gdBase.GetData(e.Row, (int)_EField.SG_QUICK_SELECTION_THUMBNAIL_FILE_NAME_PATH)).TryParseString(), out int thumbnailNo) && thumbnailNo > 0)
                        {
                            // The preview is looked up by the displayed terminal's ID and that
                            // thumbnail number.
                            using (var dlg = new ImagePreview(_dispTermId.TryParseInt64(), thumbnailNo))
                            {
                                dlg.ShowDialog();
                            }
                        }
                        break;
                    // Refused once 500 entries exist below the root. The text in row 4 of the same
                    // column is passed in to fill the message's placeholder.
                    case (int)_EField.SG_QUICK_SELECTION_CALL_ADD:
                        // 追加可能か
                        if (false == this.IsAddRow(gdBase.GetData(4, (int)_EField.SG_QUICK_SELECTION_CALL_ADD).TryParseString(), ref errString))
                        {
                            SSCommon.MessageError(errString);
                            return;
                        }
                        // Inserts the rooms chosen in the dialog as callees under this row.
                        DispManagementSelectRoom(e.Row);
                        break;
                    // The same row limit as call add is checked before a group is inserted.
                    case (int)_EField.SG_QUICK_SELECTION_HIERARCHY_ADD:
                        // 追加可能か
                        if (false == this.IsAddRow(gdBase.GetData(4, (int)_EField.SG_QUICK_SELECTION_HIERARCHY_ADD).TryParseString(), ref errString))
                        {
                            SSCommon.MessageError(errString);
                            return;
                        }
                        // Inserts one new group under this row.
                        AddHierarchy(e.Row);
                        break;
                    case (int)_EField.SG_QUICK_SELECTION_DELETE:
                        // Deletes the row, asking for confirmation only when it has children.
                        DelRow(e.Row);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the actions end up here and are shown, including those rethrown
                // by DispManagementSelectRoom.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }

            return;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        public override bool DoSave(SQLite3 sqlConn, ref string errMsg)
        {
            // Validation runs first; on an input error errMsg is set, false is returned and
            // nothing is written.
            try
            {
                // 入力チェック
                if (this._HasInputErr(ref errMsg))
                {
                    return false;
                }

                // Every data row is rebuilt into a T_QUICK_SELECTION inside one transaction, then
                // handed to OldNewUpdate together with the snapshot.
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // IDs of every stored row, read with no TERM_ID filter, so new IDs are chosen
                    // outside the IDs used by any terminal.
                    var quickIDs = sqlConn.SelectFetchToNewInstances<T_QUICK_SELECTION>().Select(x => x.QUICK_SELECTION_ID).ToList();
                    // Candidate for new IDs, climbing from 1 past taken values. With stored IDs 1,
                    // 2 and 4, the first new row gets 3 and the next gets 5.
                    long tmpQuickID = 1;
                    var newQuickSelectionList = new List<T_QUICK_SELECTION>();
                    // Starts one past the first data row, skipping the level 0 root, which is not
                    // a stored entry.
                    for (var rowIndex = this.gdBase.Rows.Fixed + 1; rowIndex < this.gdBase.Rows.Count; rowIndex++)
                    {
                        // 追加時の部屋ID取得
                        var roomIDAddStore = 0L;
                        // Callee rows (KBN 1) resolve their tou and room numbers back to a ROOM_ID
                        // through SystemDataList.TouRoomDic; groups keep ROOM_ID 0.
                        if (gdBase.GetData(rowIndex, 13).Equals(1.ToString())) // QUICK_SELECTION_KBNが1(NW-Callee)だったら
                        {
                            roomIDAddStore = SystemDataList.TouRoomDic
                                                                .Where(x => x.Key.TOU_NO_CD == (gdBase.GetData(rowIndex, (int)_EField.SG_QUICK_SELECTION_TOU_NO_CD)).ToString())
                                                                .FirstOrDefault()
                                                                .Where(x => x.ROOM_NO_CD ==  (gdBase.GetData(rowIndex, (int)_EField.SG_QUICK_SELECTION_ROOM_NO_CD)).ToString())
                                                                .FirstOrDefault()
                                                                .ROOM_ID;
                        }

                        // グループの場合のみ他言語名称を保存
                        var isGroup = (gdBase.GetData(rowIndex, 13)).ToString().Equals("0");
                        // Groups keep their other-language name and their name from column 4.
                        // Callees store empty names, because their names come from the room when
                        // the tree query reads them back.
                        var nodeNameOtherLanguages = isGroup ? (gdBase.GetData(rowIndex, (int)_EField.SG_QUICK_SELECTION_GROUP_NAME_OTHER_LANGUAGES))?.ToString() : string.Empty;
                        // PARENT_QUICK_SELECTION_ID is taken from the ID column of the row's tree
                        // parent, so children of the root get 0, matching the tree query's seed. A
                        // child of a new group gets the ID written back for that group earlier in
                        // this loop. THUMBNAIL_NO falls back to 0 when column 9 is empty.
                        var newQuickSelection = new T_QUICK_SELECTION
                        {
                            TERM_ID = this._dispTermId.TryParseInt64(),
                            QUICK_SELECTION_KBN = gdBase.GetData(rowIndex, (int)_EField.SG_QUICK_SELECTION_KBN).ToString().TryParseInt32(),
                            PARENT_QUICK_SELECTION_ID = gdBase.GetData(gdBase.Rows[rowIndex].Node.Parent.Row.Index, (int)_EField.SG_QUICK_SELECTION_ID).TryParseInt64(),
                            ROOM_ID = roomIDAddStore,
                            NODE_NAME = (gdBase.GetData(rowIndex, 13)).ToString().Equals("0") ? (gdBase.GetData(rowIndex, 4))?.ToString() : string.Empty,
                            NODE_NAME_OTHER_LANGUAGES = nodeNameOtherLanguages,
                            THUMBNAIL_NO = gdBase.GetData(rowIndex, (int)_EField.SG_QUICK_SELECTION_THUMBNAIL_FILE_NAME_PATH) != null ? gdBase.GetData(rowIndex, (int)_EField.SG_QUICK_SELECTION_THUMBNAIL_FILE_NAME_PATH).TryParseInt32() : 0,
                        };


                        // 既存行はIDを引き継ぎ、新規行は未使用のIDを採番
                        if (!string.IsNullOrEmpty(gdBase.GetData(rowIndex, 12)?.ToString()))
                        {
                            // An existing row keeps its stored ID, so it lines up with its entry
                            // in the snapshot.
                            newQuickSelection.QUICK_SELECTION_ID = gdBase.GetData(rowIndex, (int)_EField.SG_QUICK_SELECTION_ID).TryParseInt64();
                        }
                        else
                        {
                            while (quickIDs.Contains(tmpQuickID)) tmpQuickID++;
                            // Recording the new ID stops the next new row from taking it.
                            quickIDs.Add(tmpQuickID);
                            newQuickSelection.QUICK_SELECTION_ID = tmpQuickID;
                            // Writing the ID back into column 12 makes a later save treat this row
                            // as existing and lets its children read it as their parent ID.
                            gdBase.SetData(rowIndex, 12, tmpQuickID);
                        }

                        newQuickSelectionList.Add(newQuickSelection);
                    }

                    // The lambda commits or rolls back by itself; after a rollback the failure is
                    // rethrown.
                    try
                    {
                        // T_QUICK_SELECTION
                        NorveviaDbEntityLight.OldNewUpdate(sqlConn, _oldQuickSelectionList, newQuickSelectionList);
                        trans.Commit(); // コミット
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                });

                // Refreshes the snapshot from the database for the displayed terminal, so the next
                // save compares against what was just written; grid edit marks are cleared only
                // after this successful write.
                _oldQuickSelectionList = sqlConn.SelectFetchToNewInstances<T_QUICK_SELECTION>("TERM_ID = " + this._dispTermId.TryParseInt64()).ToList();
                // UI上の編集フラグクリア
                gdBase.CellsEditClear();

                // True reports a completed save; exceptions are logged and rethrown for the caller
                // to report.
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
        }

        #endregion

        //============================================================================
        #region プライベートメソッド

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private bool _HasInputErr(ref string errMsg)
        {
            // Returns true if any check fails. errMsg keeps the last message set, so a later check
            // overwrites an earlier one.
            try
            {
                var ret = false;

                // 入力必須項目を集める
                var curRowIndexMin = this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen;
                // The required check starts past the fixed and frozen rows and columns.
                var curColIndexMin = this.gdBase.Cols.Fixed + this.gdBase.Cols.Frozen;

                // エラー文字色クリア
                for (var rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; rowIndex++)
                {
                    // Rows flagged by an earlier run have the error colour on their tou cell;
                    // those three callee cells are reset before checking again.
                    CellRange r = gdBase.GetCellRange(rowIndex, (int)_EField.SG_QUICK_SELECTION_TOU_NO_CD);
                    if (r.StyleDisplay.BackColor == SSConst.m_ColorErr)
                    {
                        r = gdBase.GetCellRange(rowIndex, (int)_EField.SG_QUICK_SELECTION_TOU_NO_CD); r.StyleNew.BackColor = SSConst.m_TitleGridColor;
                        r = gdBase.GetCellRange(rowIndex, (int)_EField.SG_QUICK_SELECTION_ROOM_NO_CD); r.StyleNew.BackColor = SSConst.m_TitleGridColor;
                        r = gdBase.GetCellRange(rowIndex, (int)_EField.SG_QUICK_SELECTION_ROOM_NM); r.StyleNew.BackColor = SSConst.m_TitleGridColor;
                    }
                }

                // クイック選択件数最大値チェック
                if (gdBase.Rows.Count - gdBase.Rows.Fixed - 1 > 500)
                {
                    // More than 500 entries below the root fails: 500 entries plus the root pass,
                    // 501 do not. IsAddRow stops additions at the same limit.
                    errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_QUICK_SELECTION_QUICK_CNT_OVER");
                    ret = true;
                }

                // 必須チェック
                for (var rowIndex = curRowIndexMin; rowIndex < gdBase.Rows.Count; ++rowIndex)
                {
                    for (var colIndex = curColIndexMin; colIndex < gdBase.Cols.Count; ++colIndex)
                    {
                        var col = gdBase.Cols[colIndex];
                        // Hidden columns are not checked, such as column 5 when the language is
                        // not "1".
                        if (!col.Visible)
                        {
                            continue;
                        }
                        var range = gdBase.GetCellRange(rowIndex, colIndex);
                        var style = range.StyleNew;
                        var colName = col.Name;
                        var val = SSCommon.TryParseString(gdBase.GetData(rowIndex, colIndex));

                        // QUICK_SELECTION_KBN = 0(GROUP)の場合
                        if (gdBase.GetData(rowIndex, 13).Equals(0.ToString()))
                        {
                            // Only the two name columns of group rows are checked. They are
                            // matched by column name, which equals the _EField member name set by
                            // RowsColsSetup.
                            if (colName.Equals("SG_QUICK_SELECTION_GROUP_NAME") ||
                                colName.Equals("SG_QUICK_SELECTION_GROUP_NAME_OTHER_LANGUAGES"))
                            {
                                // 編集不可ならチェックしない
                                range = gdBase.GetCellRange(rowIndex, (int)_EField.SG_QUICK_SELECTION_GROUP_NAME);
                                // A row whose group name cell shows the uneditable colour is
                                // skipped; that one cell decides for both name columns.
                                if (range.StyleDisplay.BackColor == SSConst.m_ColorUnEditable)
                                {
                                    continue;
                                }
                                // _CheckInputItemColumn returns a message for an invalid value and
                                // null otherwise.
                                string errMsgAddValue = _CheckInputItemColumn(this.gdBase, colName, val);
                                if (errMsgAddValue != null)
                                {
                                    errMsg = errMsgAddValue;
                                    ret = true;
                                    style.BackColor = SSConst.m_ColorErr;
                                    // After the first error in a row, the rest of that row's
                                    // columns are skipped.
                                    break;
                                }
                            }
                        }
                    }
                }
                // 重複ユーザー名
                for (var rowIndex = this.gdBase.Rows.Fixed; rowIndex < this.gdBase.Rows.Count; rowIndex++)
                {
                    // QUICK_SELECTION_KBN = 0(GROUP)の場合
                    if (gdBase.GetData(rowIndex, 13).Equals(0.ToString()))
                    {
                        // Child nodes of this group. Only callee children are compared, so a room
                        // may appear once per group but under several different groups.
                        var nodes = gdBase.Rows[rowIndex].Node.Nodes;

                        // visibleなquick_selection_kbnが1のRowIndex、ユーザー名を保存
                        List<CallInfo> callInfoList = new List<CallInfo>();
                        foreach (Node node in nodes)
                        {
                            if (gdBase.GetData(node.Row.Index, 13).Equals(1.ToString()))
                            {
                                var tmpCallInfo = new CallInfo 
                                { 
                                    RowIndex = node.Row.Index,
                                    TouNoCd = gdBase.GetData(node.Row.Index, (int)_EField.SG_QUICK_SELECTION_TOU_NO_CD).ToString(),
                                    RoomNoCd = gdBase.GetData(node.Row.Index, (int)_EField.SG_QUICK_SELECTION_ROOM_NO_CD).ToString()
                                };
                                callInfoList.Add(tmpCallInfo);
                            }
                        }

                        // ユーザー名を比較
                        var duplicateIndexList = callInfoList
                                                    .GroupBy(x => new { x.TouNoCd, x.RoomNoCd })
                                                    .Where(y => y.Count() > 1)
                                                    .SelectMany(z => z).ToList();
                        // 重複行をエラー表示
                        foreach (var duplicateIndex in duplicateIndexList)
                        {
                            // Every member of a duplicate set is coloured, not only the later
                            // ones. Callees (1,101), (1,101) and (1,102) colour the first two.
                            var dulicateRowIndex = duplicateIndex.RowIndex;
                            var curRange = gdBase.GetCellRange(dulicateRowIndex, (int)_EField.SG_QUICK_SELECTION_TOU_NO_CD);
                            curRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            curRange = gdBase.GetCellRange(dulicateRowIndex, (int)_EField.SG_QUICK_SELECTION_ROOM_NO_CD);
                            curRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            curRange = gdBase.GetCellRange(dulicateRowIndex, (int)_EField.SG_QUICK_SELECTION_ROOM_NM);
                            curRange.StyleNew.BackColor = SSConst.m_ColorErr;
                        }

                        // 重複していた場合
                        if (duplicateIndexList.Any())
                        {
                            // The duplicate message replaces any earlier message.
                            errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_QUICK_SELECTION_DUPLICATE_CALLEE");
                            ret = true;
                        }
                    }
                }


                return ret;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                // Errors are logged and passed on to DoSave, which logs and rethrows them as well.
                throw;
            }
        }

        /// <summary>
        /// セレクトパネルデータ一覧読込
        /// </summary>
        private void SelectPanelDataLoad(DbConnection sqlConn)
        {
            // Only terminals whose TERM_KBN passes Device.CanQuickSelection are kept; other
            // terminals never appear in the terminal combo.
            this._oldTermList = sqlConn.SelectFetchToNewInstances<M_TERM>().Where(x => Device.CanQuickSelection((EDeviceKbn)x.TERM_KBN)).ToList();
        }

        /// <summary>
        /// グリッドデータロード
        /// </summary>
        private void GridDataLoad(DbConnection sqlConn, string termId)
        {
            // サムネイル一覧
            _comboBoxThumbnailList = sqlConn.SelectFetchToNewInstances<ThumbnailInfo>("TERM_ID = " + termId.TryParseInt64(), "THUMBNAIL_NO");
            // The snapshot is taken in the same load as the tree, so DoSave later compares against
            // what was displayed.
            _oldQuickSelectionList = sqlConn.SelectFetchToNewInstances<T_QUICK_SELECTION>("TERM_ID = " + termId.TryParseInt64()).ToList();

            // クイック選択
            var cmd = sqlConn.CreateCommand();
            // The tree query inlines termId as its parsed number.
            cmd.CommandText = _createQuickSelectSql(termId);
            // The result replaces _quickList; the grid itself is not touched here.
            _quickList = NorveviaDbEntityLight.FetchToNewInstances<SelectQuickSqlResult>(cmd).ToList();
        }

        /// <summary>
        /// 初期設定処理
        /// </summary>
        private void _GridSetup()
        {
            // 行--二行ヘッダ/列--最初だけフィックス状態
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 0, new[]
            {
                nameof(_EField.SG_QUICK_SELECTION_GROUP),
                nameof(_EField.SG_QUICK_SELECTION_TOU_NO_CD),
                nameof(_EField.SG_QUICK_SELECTION_ROOM_NO_CD),
                nameof(_EField.SG_QUICK_SELECTION_ROOM_NM),
            });

            // The other-language group name column is shown only when the support language is "1";
            // _HasInputErr skips it while it is hidden.
            if (!MainDataList.SupportData.Language.Equals("1")) // 日本語以外では表示しない
            {
                gdBase.Cols[5].Visible = false;
            }

            // Column 0 draws the tree, and its text is also what marks the top row.
            gdBase.Tree.Column = 0;
            // 操作列カラム
            Column col = gdBase.Cols[10];
            // Preview column: a button that cannot be edited, sorted or filtered.
            col.AllowEditing = false;
            col.AllowSorting = false;
            col.AllowFiltering = AllowFiltering.None;
            col.Editor = new GridButton { Text = SSConstLanguage.LanguageData.DtlCommonBtnPreview };

            // The call add and hierarchy add columns show the same "+" text; only their column
            // index tells them apart in _Grid_OnButtonCellClick.
            col = gdBase.Cols[1];
            col.AllowEditing = false;
            col.AllowSorting = false;
            col.AllowFiltering = AllowFiltering.None;
            col.Editor = new GridButton { Text = ADD_BTN_DISP_TEXT };

            col = gdBase.Cols[2];
            col.AllowEditing = false;
            col.AllowSorting = false;
            col.AllowFiltering = AllowFiltering.None;
            col.Editor = new GridButton { Text = ADD_BTN_DISP_TEXT };

            // Delete column, set up the same way with its own button text.
            col = gdBase.Cols[3];
            col.AllowEditing = false;
            col.AllowSorting = false;
            col.AllowFiltering = AllowFiltering.None;
            col.Editor = new GridButton { Text = SSConstLanguage.LanguageData.SgQuickSelectionDelete };

            // チェンジイベント
            gdBase.CellChanged += _Grid_CellChanged;
            // ボタン押下イベント
            gdBase.ButtonCellClick += _Grid_OnButtonCellClick;
        }

        /// <summary>
        /// グリッド表示処理
        /// </summary>
        private void _DisplayGridLoad(string touId, string termId)
        {
            // Both a tou and a terminal must be chosen; otherwise a warning is shown and the grid
            // is left as it was.
            if (string.IsNullOrEmpty(touId))
            {
                SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_WAR_TOU_NO_NOT_SELECT"));
                return;
            }
            if (string.IsNullOrEmpty(termId))
            {
                SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_WAR_TERM_NO_NOT_SELECT"));
                return;
            }
            SQLite3 sqlConn = null;
            try
            {
                sqlConn = SQLCommon.ROpenDataBese();
                // The reload runs inside the base switching helper. The terminal ID is stored only
                // after the load completes, so a failed load leaves the previous terminal as the
                // one DoSave writes to.
                _IxgGridDisplaySwitching(sqlConn, (sConn) =>
                {
                    GridDataLoad(sqlConn, termId);
                    // 行表示
                    gdBase.Rows.Count = gdBase.Rows.Fixed;

                    _GridDataSetup();
                    _Grid_SetUnable();

                    this._dispTermId = termId;
                });
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // The connection is closed on every path.
                SQLCommon.CloseDataBese(ref sqlConn);
            }

            return;
        }

        /// <summary>
        /// グリッドデータ設定
        /// </summary>
        private void _GridDataSetup()
        {
            // サムネイル選択肢
            var parentCheck = new Dictionary<int, string>
            {
                { 0, string.Empty },
            };
            // Data map for column 9: key 0 shows empty text and each thumbnail number shows its
            // file path. Two thumbnails with the same number make ToDictionary throw.
            parentCheck.AddRange(_comboBoxThumbnailList.ToDictionary(x => x.THUMBNAIL_NO, y => y.THUMBNAIL_FILE_NAME_PATH.ToString() ));

            gdBase.ColumnDataMapSet(gdBase.Cols[9], parentCheck, true);
            var i = 0;
            foreach (var quickSelectionData in _quickList)
            {
                // Each row is appended at the end at its query level. Because the query returns
                // depth-first order, each node lands under the nearest shallower row above it,
                // e.g. root(0), A(1), B(2), C(1) puts B under A.
                i = gdBase.Rows.Count;
                var node = gdBase.Rows.InsertNode(i, quickSelectionData.LEVEL);
                var row = gdBase.Rows[i];

                // Group and callee icons are loaded from the Images folder, relative to the
                // working directory, for every row.
                node.Image = quickSelectionData.QUICK_SELECTION_KBN == 0  ? Image.FromFile(@"Images\Group.png") : Image.FromFile(@"Images\Callee.png");

                // Only the synthetic root (LEVEL 0) gets the top-group label in column 0;
                // _Grid_SetUnable and _Grid_CellChanged recognise the top row by this text.
                if (quickSelectionData.LEVEL == 0)
                {
                    row[0] = SSConstLanguage.LanguageData.SgQuickSelectionGroupTop;
                }
                else
                {
                    row[0] = quickSelectionData.NODE_NAME;
                }

                // Column 4 holds the editable name and column 0 the tree label; both start from
                // NODE_NAME.
                row[(int)_EField.SG_QUICK_SELECTION_GROUP_NAME] = quickSelectionData.NODE_NAME;
                row[(int)_EField.SG_QUICK_SELECTION_GROUP_NAME_OTHER_LANGUAGES] = quickSelectionData.NODE_NAME_OTHER_LANGUAGES;
                row[(int)_EField.SG_QUICK_SELECTION_TOU_NO_CD] = quickSelectionData.TOU_NO_CD;
                row[(int)_EField.SG_QUICK_SELECTION_ROOM_NO_CD] = quickSelectionData.ROOM_NO_CD;
                row[(int)_EField.SG_QUICK_SELECTION_ROOM_NM] = quickSelectionData.ROOM_NM;
                row[(int)_EField.SG_QUICK_SELECTION_LEVEL] = quickSelectionData.LEVEL;
                row[(int)_EField.SG_QUICK_SELECTION_ID] = quickSelectionData.QUICK_SELECTION_ID;
                row[(int)_EField.SG_QUICK_SELECTION_KBN] = quickSelectionData.QUICK_SELECTION_KBN;
                // Column 9 gets the thumbnail number, and the data map displays its path.
                row[(int)_EField.SG_QUICK_SELECTION_THUMBNAIL_FILE_NAME_PATH] = quickSelectionData.THUMBNAIL_NO;
            }
        }

        /// <summary>
        /// グリッドの実行不可設定処理
        /// </summary>
        private void _Grid_SetUnable()
        {
            // Greys cells based on row values written by _GridDataSetup; rows added later through
            // the buttons set their own limits when inserted.
            for (int rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; rowIndex++)
            {
                // 最上位の場合
                if (gdBase.GetData(rowIndex, 0).Equals(SSConstLanguage.LanguageData.SgQuickSelectionGroupTop))
                {
                    // 最上位行はサムネイル選択不可
                    gdBase.GetCellRange(rowIndex, (int)_EField.SG_QUICK_SELECTION_THUMBNAIL_FILE_NAME_PATH).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    gdBase.GetCellRange(rowIndex, (int)_EField.SG_QUICK_SELECTION_THUMBNAIL_PREVIEW).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                // 最上位 or CALLEEは名称変更不可
                if (gdBase.GetData(rowIndex, 0).Equals(SSConstLanguage.LanguageData.SgQuickSelectionGroupTop) || gdBase.GetData(rowIndex, (int)_EField.SG_QUICK_SELECTION_KBN).Equals(1.ToString()))
                {
                    // Names of the top row and of callees are disabled; callee names are built
                    // from their room by the tree query.
                    gdBase.CellsIsEnabledSet(rowIndex, (int)_EField.SG_QUICK_SELECTION_GROUP_NAME, false);
                    gdBase.CellsIsEnabledSet(rowIndex, (int)_EField.SG_QUICK_SELECTION_GROUP_NAME_OTHER_LANGUAGES, false);
                }

                // グループ階層追加ボタン
                if (gdBase.GetData(rowIndex, (int)_EField.SG_QUICK_SELECTION_LEVEL).Equals(5.ToString()))
                {
                    // Level 5 is the deepest group level, so its hierarchy add cell is greyed;
                    // AddHierarchy applies the same rule to new groups.
                    gdBase.GetCellRange(rowIndex, (int)_EField.SG_QUICK_SELECTION_HIERARCHY_ADD).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }

                // 呼出行の場合
                if (gdBase.GetData(rowIndex, (int)_EField.SG_QUICK_SELECTION_KBN).Equals(1.ToString()))
                {
                    // Both add cells of a callee row are greyed.
                    gdBase.GetCellRange(rowIndex, (int)_EField.SG_QUICK_SELECTION_CALL_ADD).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    gdBase.GetCellRange(rowIndex, (int)_EField.SG_QUICK_SELECTION_HIERARCHY_ADD).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }

                // 最上部の場合
                if (gdBase.GetData(rowIndex, 0).Equals(SSConstLanguage.LanguageData.SgQuickSelectionGroupTop))
                {
                    // The top row's delete cell is greyed.
                    gdBase.GetCellRange(rowIndex, (int)_EField.SG_QUICK_SELECTION_DELETE).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
            }
        }

        /// <summary>
        /// クイック選択SQL作成
        /// </summary>
        /// <param name="termId"></param>
        /// <returns></returns>
        private string _createQuickSelectSql(string termId)
        {
            // Builds a recursive CTE that walks T_QUICK_SELECTION for one terminal, starting from
            // a synthetic root and following PARENT_QUICK_SELECTION_ID downward.
            var sql = new StringBuilder();

            sql.AppendLine($"WITH RECURSIVE CTE_{nameof(T_QUICK_SELECTION)}(");
            sql.AppendLine($"    {nameof(SelectQuickSqlResult.LEVEL)}");
            sql.AppendLine($"  , {nameof(T_QUICK_SELECTION.QUICK_SELECTION_ID)}");
            sql.AppendLine($"  , {nameof(T_QUICK_SELECTION.QUICK_SELECTION_KBN)}");
            sql.AppendLine($"  , {nameof(T_QUICK_SELECTION.PARENT_QUICK_SELECTION_ID)}");
            sql.AppendLine($"  , {nameof(SelectQuickSqlResult.NODE_NAME)}");
            sql.AppendLine($"  , {nameof(SelectQuickSqlResult.NODE_NAME_OTHER_LANGUAGES)}");
            sql.AppendLine($"  , {nameof(T_QUICK_SELECTION.ROOM_ID)}");
            sql.AppendLine($"  , {nameof(T_QUICK_SELECTION.THUMBNAIL_NO)}");
            sql.AppendLine($") AS (");
            sql.AppendLine($"    SELECT");
            // Seed row: LEVEL 1, ID 0, KBN 0, null parent and empty names; stored entries with
            // parent 0 attach to it.
            sql.AppendLine($"        1");
            sql.AppendLine($"      , 0");
            sql.AppendLine($"      , 0");
            sql.AppendLine($"      , null");
            sql.AppendLine($"      , ''");
            sql.AppendLine($"      , ''");
            sql.AppendLine($"      , null");
            sql.AppendLine($"      , null");
            sql.AppendLine($"    UNION ALL");
            sql.AppendLine($"    SELECT");
            // Each step adds the stored rows whose parent is a row already produced, one level
            // deeper.
            sql.AppendLine($"        LEVEL + 1");
            sql.AppendLine($"      , q.{nameof(T_QUICK_SELECTION.QUICK_SELECTION_ID)}");
            sql.AppendLine($"      , q.{nameof(T_QUICK_SELECTION.QUICK_SELECTION_KBN)}");
            sql.AppendLine($"      , q.{nameof(T_QUICK_SELECTION.PARENT_QUICK_SELECTION_ID)}");
            sql.AppendLine($"      , q.{nameof(T_QUICK_SELECTION.NODE_NAME)}");
            sql.AppendLine($"      , q.{nameof(T_QUICK_SELECTION.NODE_NAME_OTHER_LANGUAGES)}");
            sql.AppendLine($"      , q.{nameof(T_QUICK_SELECTION.ROOM_ID)}");
            sql.AppendLine($"      , q.{nameof(T_QUICK_SELECTION.THUMBNAIL_NO)}");
            sql.AppendLine($"    FROM");
            sql.AppendLine($"        {nameof(T_QUICK_SELECTION)} q");
            sql.AppendLine($"            JOIN CTE_{nameof(T_QUICK_SELECTION)} c");
            sql.AppendLine($"                 ON c.{nameof(T_QUICK_SELECTION.QUICK_SELECTION_ID)} = q.{nameof(T_QUICK_SELECTION.PARENT_QUICK_SELECTION_ID)}");
            sql.AppendLine($"    WHERE");
            // Only the given terminal's rows join in; termId is inlined as its parsed number.
            sql.AppendLine($"        {nameof(T_QUICK_SELECTION.TERM_ID)} = {termId.TryParseInt64()}");
            // In SQLite the ORDER BY of a recursive CTE chooses which queued row is expanded next,
            // and deepest level first, then ID, gives depth-first order. A(3, parent 0), C(4,
            // parent 0) and B(5, parent 3) come out as root, A, B, C.
            sql.AppendLine($"    ORDER BY");
            sql.AppendLine($"        LEVEL + 1 DESC");
            sql.AppendLine($"      , q.{nameof(T_QUICK_SELECTION.QUICK_SELECTION_ID)}");
            sql.AppendLine($")");
            sql.AppendLine($"SELECT");
            // Subtracting one makes the root LEVEL 0 and the top entries LEVEL 1.
            sql.AppendLine($"    cq.{nameof(SelectQuickSqlResult.LEVEL)} - 1 AS {nameof(SelectQuickSqlResult.LEVEL)}");
            sql.AppendLine($"  , cq.{nameof(T_QUICK_SELECTION.QUICK_SELECTION_ID)}");
            sql.AppendLine($"  , cq.{nameof(T_QUICK_SELECTION.QUICK_SELECTION_KBN)}");
            sql.AppendLine($"  , IFNULL(cq.{nameof(T_QUICK_SELECTION.PARENT_QUICK_SELECTION_ID)}, 0) AS {nameof(SelectQuickSqlResult.PARENT_QUICK_SELECTION_ID)}");
            // Groups keep their stored name; callees take their room's FIRST_NM and LAST_NM joined
            // with no separator.
            sql.AppendLine($"  , CASE cq.{nameof(T_QUICK_SELECTION.QUICK_SELECTION_KBN)}");
            sql.AppendLine($"        WHEN 0 THEN cq.{nameof(T_QUICK_SELECTION.NODE_NAME)}"); // 0:グループ
            sql.AppendLine($"        ELSE rm.{nameof(M_ROOM.FIRST_NM)} || rm.{nameof(M_ROOM.LAST_NM)}");
            sql.AppendLine($"    END AS {nameof(SelectQuickSqlResult.NODE_NAME)}");
            sql.AppendLine($"  , CASE cq.{nameof(T_QUICK_SELECTION.QUICK_SELECTION_KBN)}");
            sql.AppendLine($"        WHEN 0 THEN cq.{nameof(T_QUICK_SELECTION.NODE_NAME_OTHER_LANGUAGES)}"); // 0:グループ
            sql.AppendLine($"        ELSE rm.{nameof(M_ROOM.FIRST_NM_OTHER_LANGUAGES)} || rm.{nameof(M_ROOM.LAST_NM_OTHER_LANGUAGES)}");
            sql.AppendLine($"    END AS {nameof(SelectQuickSqlResult.NODE_NAME_OTHER_LANGUAGES)}");
            sql.AppendLine($"  , IFNULL(cq.{nameof(T_QUICK_SELECTION.THUMBNAIL_NO)}, 0) AS {nameof(SelectQuickSqlResult.THUMBNAIL_NO)}");
            sql.AppendLine($"  , tu.{nameof(M_TOU.TOU_NO_CD)}");
            sql.AppendLine($"  , rm.{nameof(M_ROOM.ROOM_NO_CD)}");
            sql.AppendLine($"  , rm.{nameof(M_ROOM.ROOM_NM)}");
            sql.AppendLine($"  , th.{nameof(M_THUMBNAIL.THUMBNAIL_FILE_NAME_PATH)}");
            sql.AppendLine($"FROM");
            sql.AppendLine($"    CTE_{nameof(T_QUICK_SELECTION)} cq");
            // Left joins keep groups, which have no room, in the result, with null tou, room and
            // path columns.
            sql.AppendLine($"        LEFT JOIN {nameof(M_ROOM)} rm");
            sql.AppendLine($"            ON rm.{nameof(M_ROOM.ROOM_ID)} = cq.{nameof(T_QUICK_SELECTION.ROOM_ID)}");
            sql.AppendLine($"        LEFT JOIN {nameof(M_TOU)} tu");
            sql.AppendLine($"            ON tu.{nameof(M_TOU.TOU_ID)} = rm.{nameof(M_ROOM.TOU_ID)}");
            // Thumbnail paths come from the same terminal's thumbnails that match the entry's
            // number.
            sql.AppendLine($"        LEFT JOIN {nameof(M_THUMBNAIL)} th");
            sql.AppendLine($"            ON th.{nameof(M_THUMBNAIL.TERM_ID)} = {termId.TryParseInt64()}");
            sql.AppendLine($"            AND th.{nameof(M_THUMBNAIL.THUMBNAIL_NO)} = cq.{nameof(T_QUICK_SELECTION.THUMBNAIL_NO)}");
            sql.AppendLine($";");

            return sql.ToString();
        }

        /// <summary>
        /// 追加可否チェック
        /// </summary>
        private bool IsAddRow(string addElement, ref string errMsg)
        {
            // 行数超過したらエラー
            if (gdBase.Rows.Count - this.gdBase.Rows.Fixed - 1 >= 500)
            {
                // Counts entries below the root, so once 500 exist any add is refused and the
                // count can reach exactly the 500 that _HasInputErr allows. [ReplaceString] in the
                // message becomes addElement.
                errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_QUICK_SELECTION_GROUP_OVER").Replace("[ReplaceString]", addElement);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 「呼出追加」ボタンが押下された場合
        /// 管理選択号室ダイアログで選択した号室を呼出として挿入する
        /// </summary>
        private void DispManagementSelectRoom(int curRowIndex)
        {
            string level = string.Empty;
            int tempNo = 0;

            try
            {
                var roomList = new List<RoomItem>();
                roomList.Add(new RoomItem(null, null));
                // TERM_NO_CD of the displayed terminal, passed to the dialog. First throws if
                // _dispTermId is not in _oldTermList, and the button handler then reports it.
                var currentTermData = _oldTermList.First(x => x.TERM_ID == this._dispTermId.TryParseInt64()).TERM_NO_CD;
                // 管理選択号室ダイアログに表示
                using (var managementSelectDialog = new ManagementSelectDialog(ManagementSelectRoomType.QUICK_CALL_ROOM,
                    roomList, currentTermData, null, null))
                {
                    // Guide help is closed before the modal dialog opens.
                    _GuideHelpClose();
                    if (managementSelectDialog.ShowDialog() == DialogResult.OK)
                    {
                        // 選択号室なしの場合は、何もしない
                        if (!managementSelectDialog.SelectItemList.Any())
                        {
                            // OK with no rooms chosen changes nothing.
                            return;
                        }

                        // レベルを取得
                        level = gdBase.GetData(curRowIndex, (int)_EField.SG_QUICK_SELECTION_LEVEL).ToString();
                        // レベル直近大の行の位置
                        for (tempNo = curRowIndex + 1; tempNo < gdBase.Rows.Count; tempNo++)
                        {
                            // Scans down to the first row at the same or a shallower level, which
                            // ends this row's subtree; the callees go there as its last children.
                            // Row 7 at level 1, rows 8 and 9 at level 2 and row 10 at level 1 give
                            // tempNo 10, and a subtree that runs to the bottom gives Rows.Count.
                            if (Int32.Parse(gdBase.GetData(tempNo, (int)_EField.SG_QUICK_SELECTION_LEVEL).ToString()) <= Int32.Parse(level))
                            {
                                break;
                            }
                        }

                        // Callees sit one level below the clicked row.
                        int newDetailRow = Int32.Parse(level) + 1;
                        // 呼出一覧から親行の直下に呼出を挿入
                        foreach (ListItem selectItem in managementSelectDialog.SelectItemList)
                        {
                            // 呼出追加
                            var selectRoom = SystemDataList.RoomList.First(x => x.TOU_ID == SystemDataList.TouList.First(y => y.TOU_NO_CD == selectItem.DS_MANAGEMENT_SELECT_TOU_NO_CD).TOU_ID &&
                                                                        x.ROOM_NO_CD == selectItem.DS_MANAGEMENT_SELECT_ROOM_NO_CD);
                            // The room was found by tou number, then room number, in
                            // SystemDataList, and First throws if none matches. Each callee is
                            // inserted at tempNo, which then advances, so several rooms keep the
                            // dialog's order.
                            var callee = gdBase.Rows.InsertNode(tempNo, newDetailRow);
                            callee.Image = Image.FromFile(@"Images\Callee.png");

                            Row newRow = gdBase.Rows[tempNo];
                            newRow[(int)_EField.SG_QUICK_SELECTION_LEVEL] = newDetailRow;
                            // Display name joined from FIRST_NM and LAST_NM, the same way the tree
                            // query builds it on reload.
                            newRow[0] = selectRoom.FIRST_NM + selectRoom.LAST_NM;
                            newRow[(int)_EField.SG_QUICK_SELECTION_GROUP_NAME] = newRow[0];
                            newRow[(int)_EField.SG_QUICK_SELECTION_GROUP_NAME_OTHER_LANGUAGES] = selectRoom.FIRST_NM_OTHER_LANGUAGES + selectRoom.LAST_NM_OTHER_LANGUAGES;
                            // KBN 1 marks a callee. The ID column stays empty, so DoSave assigns a
                            // new ID.
                            newRow[(int)_EField.SG_QUICK_SELECTION_KBN] = 1;
                            newRow[(int)_EField.SG_QUICK_SELECTION_TOU_NO_CD] = selectItem.DS_MANAGEMENT_SELECT_TOU_NO_CD;
                            newRow[(int)_EField.SG_QUICK_SELECTION_ROOM_NO_CD] = selectItem.DS_MANAGEMENT_SELECT_ROOM_NO_CD;
                            newRow[(int)_EField.SG_QUICK_SELECTION_ROOM_NM] = selectItem.DS_MANAGEMENT_SELECT_ROOM_NM;
                            newRow[(int)_EField.SG_QUICK_SELECTION_THUMBNAIL_FILE_NAME_PATH] = 0;
                            // Name and add cells of the new callee are disabled, as
                            // _Grid_SetUnable does for loaded callees.
                            gdBase.CellsIsEnabledSet(tempNo, (int)_EField.SG_QUICK_SELECTION_GROUP_NAME, false);
                            gdBase.CellsIsEnabledSet(tempNo, (int)_EField.SG_QUICK_SELECTION_GROUP_NAME_OTHER_LANGUAGES, false);
                            gdBase.CellsIsEnabledSet(tempNo, (int)_EField.SG_QUICK_SELECTION_CALL_ADD, false);
                            gdBase.CellsIsEnabledSet(tempNo, (int)_EField.SG_QUICK_SELECTION_HIERARCHY_ADD, false);
                            // The row flag and the global edit flag mark unsaved changes.
                            gdBase.SetData(tempNo, "EDIT_ROW", true);
                            SSCommon.g_EditFlag = true;
                            ++tempNo;
                        }
                        // 画面を表示
                        this.Refresh();
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                // Logged and rethrown; _Grid_OnButtonCellClick shows the message.
                SSCommon.WriteLog("Exception::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// 「グループ階層追加」ボタンが押下された場合
        /// 指定した行の直下にグループを挿入する
        /// </summary>
        private void AddHierarchy(int curRowIndex)
        {
            string level = string.Empty;
            int tempNo = 0;

            // The same subtree-end search as in DispManagementSelectRoom, so the new group becomes
            // the last child of the clicked row.
            level = gdBase.GetData(curRowIndex, (int)_EField.SG_QUICK_SELECTION_LEVEL).ToString();
            // レベル直近大の行の位置
            for (tempNo = curRowIndex + 1; tempNo < gdBase.Rows.Count; tempNo++)
            {
                if (Int32.Parse(gdBase.GetData(tempNo, (int)_EField.SG_QUICK_SELECTION_LEVEL).ToString()) <= Int32.Parse(level))
                {
                    break;
                }
            }

            int newDetailRow = Int32.Parse(level) + 1;
            var group = gdBase.Rows.InsertNode(tempNo, newDetailRow);
            group.Image = Image.FromFile(@"Images\Group.png");

            Row newRow = gdBase.Rows[tempNo];
            newRow[(int)_EField.SG_QUICK_SELECTION_LEVEL] = newDetailRow;
            // The new group gets default names from the language data, KBN 0 and thumbnail 0, and
            // no ID, so DoSave numbers it.
            newRow[0] = SSConstLanguage.LanguageData.Get("MSG_QUICK_SELECTION_NEW_GROUP");
            newRow[(int)_EField.SG_QUICK_SELECTION_GROUP_NAME] = newRow[0];
            newRow[(int)_EField.SG_QUICK_SELECTION_GROUP_NAME_OTHER_LANGUAGES] = SSConstLanguage.LanguageData.Get("SG_QUICK_SELECTION_OTHER_LANGUAGES_DEFAULT_TEXT");
            newRow[(int)_EField.SG_QUICK_SELECTION_KBN] = 0;
            newRow[(int)_EField.SG_QUICK_SELECTION_THUMBNAIL_FILE_NAME_PATH] = 0;
            // 最下層はグループ階層追加不可
            if (newDetailRow == 5)
            {
                // Greyed at level 5, the deepest group level, as _Grid_SetUnable does on reload.
                gdBase.GetCellRange(tempNo, (int)_EField.SG_QUICK_SELECTION_HIERARCHY_ADD).StyleNew.BackColor = SSConst.m_ColorUnEditable;
            }
            // フォーカスを変更
            gdBase.Focus();
            // グループ名のセルにフォーカスを当てる
            gdBase.Select(tempNo, (int)_EField.SG_QUICK_SELECTION_GROUP_NAME);
            // The new name cell is selected for immediate editing, and the row flag and global
            // edit flag are set.
            gdBase.SetData(tempNo, "EDIT_ROW", true);
            SSCommon.g_EditFlag = true;

            // 画面を表示
            this.Refresh();
        }

        /// <summary>
        /// Deletes a row together with its subtree. With row 7 at level 1, rows 8 and 9 at level 2
        /// and row 10 at level 1, deleting row 7 removes rows 9, 8 and 7 after a confirmation.
        /// </summary>
        private void DelRow(int curRowIndex)
        {
            string level = string.Empty;
            int tempNo = 0;

            // 最終行だった場合
            if (curRowIndex == gdBase.Rows.Count - 1)
            {
                // The last row has no children, so it is removed without asking.
                gdBase.Rows.Remove(curRowIndex);
                SSCommon.g_EditFlag = true;
                // 画面を表示
                this.Refresh();

                return;
            }

            // レベルを取得
            level = gdBase.GetData(curRowIndex, (int)_EField.SG_QUICK_SELECTION_LEVEL).ToString();
            // 下の行のレベルが大きくなかった場合
            if (Int32.Parse(gdBase.GetData(curRowIndex + 1, (int)_EField.SG_QUICK_SELECTION_LEVEL).ToString()) <= Int32.Parse(level))
            {
                // 指定行を削除する
                gdBase.Rows.Remove(curRowIndex);
                // When the next row is at the same or a shallower level there are no children, so
                // only this row is removed, without asking.
                SSCommon.g_EditFlag = true;
                // 画面を表示
                this.Refresh();

                return;
            }

            // 削除確認ダイアログを表示し
            if (System.Windows.Forms.DialogResult.No == SSCommon.MessageQuestion(SSConstLanguage.LanguageData.Get("MSG_QUICK_SELECTION_DELETE").Replace("[ReplaceString]", gdBase.GetData(curRowIndex, (int)_EField.SG_QUICK_SELECTION_GROUP_NAME).ToString()),
                                                                                 true, MessageBoxButtons.YesNo))
            {
                // Answering No keeps every row.
                return;
            }
            // レベル直近大の行の位置
            for (tempNo = curRowIndex + 1; tempNo < gdBase.Rows.Count; tempNo++)
            {
                // Finds the first row after the subtree, as the add buttons do.
                if (Int32.Parse(gdBase.GetData(tempNo, (int)_EField.SG_QUICK_SELECTION_LEVEL).ToString()) <= Int32.Parse(level))
                {
                    break;
                }
            }

            // 指定行と配下の行を削除する
            for (int i = tempNo - 1; i >= curRowIndex; i--)
            {
                // Removes from the bottom up so the indexes still to be removed do not shift.
                gdBase.Rows.Remove(i);
            }

            // Marks unsaved changes for the whole screen after the subtree is gone.
            SSCommon.g_EditFlag = true;
            // 画面を表示
            this.Refresh();
        }

        #endregion
    }
}
