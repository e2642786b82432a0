/*
 * Shows, for one chosen building and one chosen LCA, a grid row per residence room with that
 * room's LCA usage flag and twenty contact flags, and saves the edits back to SQLite. The
 * constructor loads the M_LCA, T_LCA_OUT and M_TERM lists, builds the two-combo selection panel
 * and prepares the grid. Picking a building refills the LCA combo. The display button then reloads
 * the lists, builds ListItem rows and binds them. DoSave compares the loaded lists (old) with the
 * bound rows (new) inside one transaction, then reloads so later saves compare against the stored
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

using DravoDex.Net.Application;

using QuaviLin.Entities.Setting;

using DravoDex.Net.System.Data.Common;

using C1.Win.C1FlexGrid;

using SupportTool.Commons;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;
using SupportTool.ConfigFiles;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// Grid screen built on IxgListBase; its rows exist only after the display button has run, so
    /// DispItemList is null until then.
    /// </summary>
    public class ListLcaOut : IxgListBase
    {
        #region Fields

        /// <summary>
        /// Every M_LCA row. _DataLoad replaces it; it feeds the LCA combo and the M_LCA attached to
        /// each row.
        /// </summary>
        private List<M_LCA> _oldLcaList;
        /// <summary>
        /// Every T_LCA_OUT row as last loaded. DoSave uses it as the old side of the comparison, so
        /// it must be reloaded after each save.
        /// </summary>
        private List<T_LCA_OUT> _oldLcaOutList;
        /// <summary>
        /// M_TERM rows with TERM_KBN 17. The LCA combo text is looked up here by matching TERM_ID
        /// to LCA_ID.
        /// </summary>
        private IReadOnlyList<M_TERM> _termList;

        private IContainer components;
        public IxgC1FlexGrid gdBase;

        /// <summary>
        /// The member names become the grid column names and their values become column indices.
        /// They must match the ListItem property names. CONTACT01 to CONTACT20 must stay
        /// contiguous, because the loops below walk that range by integer.
        /// </summary>
        private enum _EField
        {
            LC_LCA_OUT_TOU_NO_CD,
            LC_LCA_OUT_ROOM_NO_CD,
            LC_LCA_OUT_ROOM_NM,
            LC_LCA_OUT_USE_KBN,
            LC_LCA_OUT_CONTACT01_USE_KBN,
            LC_LCA_OUT_CONTACT02_USE_KBN,
            LC_LCA_OUT_CONTACT03_USE_KBN,
            LC_LCA_OUT_CONTACT04_USE_KBN,
            LC_LCA_OUT_CONTACT05_USE_KBN,
            LC_LCA_OUT_CONTACT06_USE_KBN,
            LC_LCA_OUT_CONTACT07_USE_KBN,
            LC_LCA_OUT_CONTACT08_USE_KBN,
            LC_LCA_OUT_CONTACT09_USE_KBN,
            LC_LCA_OUT_CONTACT10_USE_KBN,
            LC_LCA_OUT_CONTACT11_USE_KBN,
            LC_LCA_OUT_CONTACT12_USE_KBN,
            LC_LCA_OUT_CONTACT13_USE_KBN,
            LC_LCA_OUT_CONTACT14_USE_KBN,
            LC_LCA_OUT_CONTACT15_USE_KBN,
            LC_LCA_OUT_CONTACT16_USE_KBN,
            LC_LCA_OUT_CONTACT17_USE_KBN,
            LC_LCA_OUT_CONTACT18_USE_KBN,
            LC_LCA_OUT_CONTACT19_USE_KBN,
            LC_LCA_OUT_CONTACT20_USE_KBN,
        }

        /// <summary>
        /// Combo positions inside the selection panel. TouNo being 0 is what the value-changing
        /// handler tests with index == 0.
        /// </summary>
        private enum _ETouLcaTypePartsComboBoxIndex
        { 
            TouNo,
            LcaNo,
        }

        #endregion


        #region Properties

        /// <summary>
        /// Grid表示用アイテム一覧取得
        /// </summary>
        public List<ListItem> DispItemList { get; private set; }

        #endregion

        #region Constracta
        
        /// <param name="sqlConn"></param>
        public ListLcaOut(SQLiteConnection sqlConn)
        {
            // Errors are logged and shown but not rethrown, so a failure leaves a form that is
            // only partly set up instead of an exception for the caller.
            try
            {
                InitializeComponent();

                this.FontInit();

                // The lists are loaded before the panel is wired, because the building combo's
                // change handler reads _oldLcaList and _termList.
                _DataLoad(sqlConn);


                _SelectLinkPanelParamInit();

                // Paired with EndUpdate in finally, so redrawing resumes even when setup throws.
                gdBase.BeginUpdate();

                _GridSetup(gdBase);
                
                // Edits to the LCA usage column call _OnLcaUseChanged. _Grid_RowCellsStatusUpdate
                // is the per-row callback that enables or disables cells. DispItemList is still
                // null here.
                _GridSetupComplete(gdBase, DispItemList, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate> 
                {
                    {(int)_EField.LC_LCA_OUT_USE_KBN, _OnLcaUseChanged},
                }, _Grid_RowCellsStatusUpdate);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        #endregion

        #region Data

        /// <summary>
        /// Each call replaces all three lists with new instances. It runs at construction, on every
        /// display and after every save.
        /// </summary>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            _oldLcaList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_LCA>(sqlConn).ToList();
            _oldLcaOutList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_LCA_OUT>(sqlConn).ToList();
            // The interpolated filter comes out as the text TERM_KBN=17.
            _termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, $"TERM_KBN={17}");
        }

        #endregion


        #region Grid Setup

        /// <summary>
        /// Sets up the columns from the _EField names. The usage column gets a combo map whose keys
        /// are parsed with int.Parse, so a key that is not an integer throws here.
        /// </summary>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            // グリッド行、列カウント設定
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 3);

            //  画面列の初期化
            grid.ColumnDataMapSet(grid.Cols["LC_LCA_OUT_USE_KBN"],
                ComboBoxItems.UseEnableOrDisable.ToDictionary(
                x => int.Parse(x.Key),
                x => x.Value
            ), true);

            // The contact columns stay hidden until a display writes the LCA name into their
            // header and shows them.
            for (int i = (int)_EField.LC_LCA_OUT_CONTACT01_USE_KBN; i <= (int)_EField.LC_LCA_OUT_CONTACT20_USE_KBN; i++)
            {
                grid.Cols[i].Visible = false;
            }
        }

        /// <summary>
        /// The panel has a group label, building and LCA labels and a display button. The building
        /// combo is keyed by TOU_ID as a string. The LCA combo starts empty and is filled only
        /// after a building is picked. The panel becomes the only entry in SelectPanelPartsList.
        /// </summary>
        private void _SelectLinkPanelParamInit()
        {
            var conditionPnl = new IxgSelectPanelPartsTwoComboBoxWithActionButton();
            conditionPnl.LabelSet(0, SSConstLanguage.LanguageData.Get("PANEL_GRP_LCA_DISPLAY"));
            conditionPnl.LabelSet(1, SSConstLanguage.LanguageData.Get("PANEL_LBL_TOU_NO_NAME"));
            conditionPnl.LabelSet(2, SSConstLanguage.LanguageData.Get("PANEL_LBL_LCA"));
            conditionPnl.LabelSet(3, SSConstLanguage.LanguageData.Get("PANEL_BTN_DISPLAY"));
            conditionPnl.ComboBoxDataSourceSet((int)_ETouLcaTypePartsComboBoxIndex.TouNo, SystemDataList.TouList.ToDictionary(
                x => x.TOU_ID.ToString(), x => x.FullText()
            ));
            conditionPnl.ComboBoxDataSourceSet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo, new Dictionary<string, string>());

            conditionPnl.ComboBoxSelectedValueChanging += _TouLcaTypeFilter_OnComboBoxSelectedValueChanging;
            conditionPnl.ButtonClick += _TouLcaTypeFilter_OnButtonClick;

            SelectPanelPartsList = new List<IxgSelectPanelPartsBase>() { conditionPnl };
        }

        /// <summary>
        /// TOU_NO_コンボボックスの値が変わるたびSELECTパネルの追加部分書き換え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="index"></param>
        /// <param name="cancel"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        private void _TouLcaTypeFilter_OnComboBoxSelectedValueChanging(object sender, int index, ref bool cancel, string oldValue, string newValue)
        {
            // Only the building combo (index 0) triggers a refill. Changes to the LCA combo are
            // ignored here.
            var conditionPnl = (IxgSelectPanelPartsTwoComboBoxWithActionButton)sender;
            if (index == 0)
            {
                // Lists the LCAs of the new building ordered by LCA_NO, keyed by LCA_ID as a
                // string. When no term matches, FullText receives null. A duplicate LCA_ID would
                // make ToDictionary throw.
                conditionPnl.ComboBoxDataSourceSet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo, _oldLcaList.Where(x => x.TOU_ID.ToString() == newValue).OrderBy(x => x.LCA_NO).ToDictionary(
                    x => x.LCA_ID.ToString(), x => x.FullText(_termList.FirstOrDefault(y => y.TERM_ID == x.LCA_ID)))
                );
                // Lays the panel out again after its combo contents change.
                conditionPnl.ReArrange();
            }
        }

        /// <summary>
        /// LcaNoコンボボックスチェックの値によりフィルタした内容に対する表示ボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="index"></param>
        private void _TouLcaTypeFilter_OnButtonClick(object sender, int index)
        {
            var conditionPnl = (IxgSelectPanelPartsTwoComboBoxWithActionButton)sender;

            // These are the combo keys, so touId is a TOU_ID and lcaId is an LCA_ID, both as
            // strings. The LCA text is only used as the column header.
            string touId = conditionPnl.ComboBoxValueGet((int)_ETouLcaTypePartsComboBoxIndex.TouNo);
            string lcaId = conditionPnl.ComboBoxValueGet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo);
            string lcaFullName = conditionPnl.ComboBoxTextGet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo);

            // A missing selection has already been reported as a warning, so the method just
            // stops.
            if (_HasSelecPanelInputErr(touId, lcaId))
            {
                return;
            }

            // A connection is opened for each display and closed in finally even when loading or
            // binding throws.
            SQLiteConnection sqlConn = null;
            try
            {
                sqlConn = SQLCommon.ROpenDataBese();

                _IxgGridDisplaySwitching(sqlConn, _ =>
                {
                    // Reloads first, so the rows and the old side used by DoSave reflect the
                    // current database.
                    _DataLoad(sqlConn);

                    // Only rooms in the selected building whose ROOM_KBN is Residence
                    // become rows.
                    DispItemList = SystemDataList.RoomList.Where(x => x.TOU_ID.ToString() == touId && x.ROOM_KBN == (int)QuaviLin.IxgConsts.ERoomKbn.Residence)
                        .Select(x => 
                    {
                        // Finds the stored setting for this room and LCA. Example: a building with
                        // three residence rooms where only one has a T_LCA_OUT row gives three
                        // rows, two of them built on new models.
                        var conf = _oldLcaOutList.FirstOrDefault(y => y.ROOM_ID == x.ROOM_ID && y.LCA_ID.ToString() == lcaId);
                        if (conf == null)
                        {
                            // A new model with only ROOM_ID and LCA_ID set. It is not in
                            // _oldLcaOutList, so saving may add it as a new row. long.Parse is
                            // safe from empty input because validation demands an lcaId.
                            T_LCA_OUT model = new T_LCA_OUT
                            {
                                ROOM_ID = x.ROOM_ID,
                                LCA_ID = long.Parse(lcaId),
                            };
                            // Every row receives the same M_LCA, found by the selected LCA_ID.
                            return new ListItem(_oldLcaList.FirstOrDefault(y => y.LCA_ID.ToString() == lcaId), model);
                        }

                        return new ListItem(_oldLcaList.FirstOrDefault(y => y.LCA_ID.ToString() == lcaId), conf);
                    }).ToList();

                    //画面列の変更
                    for (_EField i = _EField.LC_LCA_OUT_CONTACT01_USE_KBN; i <= _EField.LC_LCA_OUT_CONTACT20_USE_KBN; ++i)
                    {
                        // Header row 2 of each contact column shows the chosen LCA's full name.
                        gdBase.SetData(2, (int)i, lcaFullName);
                        gdBase.Cols[(int)i].Visible = true;
                    }

                    // フィルタ結果のデータ割り当て
                    gdBase.SetDataBinding(DispItemList, "", true);

                    // セルステータス更新を、グリッドの1行目～最大行
                    for (int rowIndex = gdBase.Rows.Fixed; rowIndex <= gdBase.Rows.Count - 1; rowIndex++)
                    {
                        // Starts at the first non-fixed row, so header rows are skipped. Each data
                        // row's contact cells are enabled or disabled according to its usage flag.
                        gdBase.RowCellsStatusUpdate(rowIndex, (int)_EField.LC_LCA_OUT_CONTACT01_USE_KBN);
                    }
                });
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>
        /// 選択条件入力エラー確認
        /// </summary>
        /// <returns></returns>
        private bool _HasSelecPanelInputErr(string touId, string lcaId)
        {
            // Both values empty gives the no-conditions message. Only the LCA empty gives the
            // LCA-empty message. A building left empty with an LCA set passes.
            bool hasErr = false;
            var msg = "";
            if (string.IsNullOrEmpty(touId) && string.IsNullOrEmpty(lcaId))
            {
                msg = SSConstLanguage.LanguageData.Get("MSG_ERR_LCA_NOT_CONDITIONS");
                hasErr = true;
            }
            else if(string.IsNullOrEmpty(lcaId))
            {
                msg = SSConstLanguage.LanguageData.Get("MSG_ERR_LCA_LCA_NO_EMPTY");
                hasErr = true;
            }

            if (hasErr)
            {
                SSCommon.MessageWarning(msg);
                return true;
            }

            return false;
        }

        /// <summary>
        /// セルステータス更新
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="startColIndex"></param>
        private void _Grid_RowCellsStatusUpdate(int rowIndex, int startColIndex)
        {
            // 開始列インデックス
            var colIndex = startColIndex;

            //「LCA使用区分」が[1.使用可]の場合のみ入力させる
            bool canUse = ((ListItem)gdBase.Rows[rowIndex].DataSource).LC_LCA_OUT_USE_KBN == (int)QuaviLin.IxgConsts.EUseKbn.Use;

            // 接点01～20のセルを対象とする
            for (; (int)_EField.LC_LCA_OUT_CONTACT01_USE_KBN <= colIndex && colIndex <= (int)_EField.LC_LCA_OUT_CONTACT20_USE_KBN; ++colIndex)
            {
                // Starts at startColIndex and continues while inside the CONTACT01 to CONTACT20
                // range. A start before CONTACT01 runs no iterations. Cells are enabled only when
                // the row's usage flag equals EUseKbn.Use.
                gdBase.CellsIsEnabledSet(rowIndex, colIndex, canUse);
            }
        }

        /// <summary>
        /// LCA使用区分変更後の処理
        /// </summary>
        /// <param name="rowIndex"></param>
        private void _OnLcaUseChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            // Runs after a usage cell edit so the contact cells of that row follow the new value.
            // Errors are only logged, so the edit itself stands.
            try
            {
                if (cellStatusUpdate)
                {
                    // 編集フィールド更新
                    gdBase.RowCellsStatusUpdate(rowIndex, (int)_EField.LC_LCA_OUT_CONTACT01_USE_KBN);
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
            }
        }

        #endregion


        /// <summary>
        /// グリッド表示アイテム
        /// </summary>
        public class ListItem : ListItemBase
        {
            /// <summary>
            /// Building, room code and room name are set once in the constructor and are read-only
            /// in the grid.
            /// </summary>
            public string LC_LCA_OUT_TOU_NO_CD { get; }

            public string LC_LCA_OUT_ROOM_NO_CD { get; }

            public string LC_LCA_OUT_ROOM_NM { get; }

            /// <summary>
            /// The usage flag is read from and written to Room, not LcaOut, so it is saved by the
            /// second OldNewUpdate in DoSave.
            /// </summary>
            public int LC_LCA_OUT_USE_KBN { get => Room.LCA_USE_KBN; set => Room.LCA_USE_KBN = value; }

            /// <summary>
            /// A stored 1 reads as checked and any other value reads as unchecked. Writing stores 1
            /// for true and 2 for false, so a new model whose cell is ticked and then unticked is
            /// saved with 2. The same rule holds for every contact column below.
            /// </summary>
            public bool LC_LCA_OUT_CONTACT01_USE_KBN { get => LcaOut.CONTACT01_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT01_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT02_USE_KBN { get => LcaOut.CONTACT02_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT02_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT03_USE_KBN { get => LcaOut.CONTACT03_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT03_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT04_USE_KBN { get => LcaOut.CONTACT04_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT04_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT05_USE_KBN { get => LcaOut.CONTACT05_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT05_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT06_USE_KBN { get => LcaOut.CONTACT06_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT06_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT07_USE_KBN { get => LcaOut.CONTACT07_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT07_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT08_USE_KBN { get => LcaOut.CONTACT08_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT08_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT09_USE_KBN { get => LcaOut.CONTACT09_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT09_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT10_USE_KBN { get => LcaOut.CONTACT10_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT10_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT11_USE_KBN { get => LcaOut.CONTACT11_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT11_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT12_USE_KBN { get => LcaOut.CONTACT12_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT12_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT13_USE_KBN { get => LcaOut.CONTACT13_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT13_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT14_USE_KBN { get => LcaOut.CONTACT14_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT14_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT15_USE_KBN { get => LcaOut.CONTACT15_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT15_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT16_USE_KBN { get => LcaOut.CONTACT16_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT16_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT17_USE_KBN { get => LcaOut.CONTACT17_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT17_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT18_USE_KBN { get => LcaOut.CONTACT18_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT18_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT19_USE_KBN { get => LcaOut.CONTACT19_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT19_USE_KBN = int.Parse(value ? "1" : "2"); }

            public bool LC_LCA_OUT_CONTACT20_USE_KBN { get => LcaOut.CONTACT20_USE_KBN.ToString() == "1"; set => LcaOut.CONTACT20_USE_KBN = int.Parse(value ? "1" : "2"); }


            /// <summary>
            /// The object returned by Clone. DoSave uses the SystemDataList.RoomList entries as the
            /// old side and these Room objects as the new side.
            /// </summary>
            public M_ROOM Room { get; }

            public M_LCA Lca { get; }

            public T_LCA_OUT LcaOut { get; }


            /// <summary>
            /// lcaOut must not be null, because its ROOM_ID is read straight away.
            /// </summary>
            public ListItem(M_LCA lca, T_LCA_OUT lcaOut)
            {
                // Looks up the building and room for ROOM_ID to supply the display codes and the
                // room name.
                var jn = new TouRoomJoinInfo<T_LCA_OUT>(lcaOut, lcaOut.ROOM_ID);
                this.Room = jn.Room.Clone();
                this.Lca = lca;
                this.LcaOut = lcaOut;

                this.LC_LCA_OUT_TOU_NO_CD = jn.TOU_NO_CD;
                this.LC_LCA_OUT_ROOM_NO_CD = jn.ROOM_NO_CD;
                this.LC_LCA_OUT_ROOM_NM = jn.Room.ROOM_NM;
            }
        }

        /// <summary>
        /// Saving happens only when rows have been displayed. Without them the transaction is
        /// skipped, but the reload still runs and true is returned.
        /// </summary>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                // This if governs only the Transaction call. The reload lines after it always run.
                if (DispItemList != null)
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // 表示中の行に対応する既存データ
                    var oldItems = _oldLcaOutList.Where(x => DispItemList.Any(y => y.Room.ROOM_ID == x.ROOM_ID && y.Lca.LCA_ID == x.LCA_ID)).ToList();

                    // The old side holds only the stored T_LCA_OUT rows whose room and LCA match a
                    // displayed row, so settings of other buildings and LCAs are not compared.
                    NorveviaDbEntityLight.OldNewUpdate(sqlConn, oldItems, DispItemList.Select(x => x.LcaOut));
                    // The old side holds only the rooms that are displayed, each compared with its
                    // row's Room.
                    NorveviaDbEntityLight.OldNewUpdate(sqlConn, 
                        SystemDataList.RoomList.Where(x => DispItemList.Any(y => y.Room.ROOM_ID == x.ROOM_ID )),
                        DispItemList.Select(x => x.Room));

                    // Committed inside the callback after both updates. An exception before this
                    // point skips the commit.
                    trans.Commit();
                });

                // Room data is reloaded before _DataLoad, so the usage flags and the T_LCA_OUT
                // list both match what was just written.
                SystemDataList.Reload(sqlConn, SystemDataList.EReloadData.Room);
                _DataLoad(sqlConn);
                // Clears the grid's edit marks once the data is stored.
                gdBase.CellsEditClear();

                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                // Logs and rethrows so the caller can handle the failure.
                throw;
            }
        }

        #region Designer

        /// <summary>
        /// Disposes the designer container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: the grid fills the form and starts with five fixed rows and five
        /// columns, before _GridSetup sets the columns from _EField.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ListLcaOut));
            this.gdBase = new IxgC1FlexGrid();
            ((ISupportInitialize)this.gdBase).BeginInit();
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
            this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdBase.DrawMode = DrawModeEnum.OwnerDraw;
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // ListLcaOut
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.gdBase);
            this.Name = "ListLcaOut";
            this.Text = "ListElectricKeySetting";
            ((ISupportInitialize)this.gdBase).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
