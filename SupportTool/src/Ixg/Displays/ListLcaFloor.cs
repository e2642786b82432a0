/*
 * Builds a grid screen for editing, per room of one building (TOU), twenty contact use flags
 * stored in T_LCA_FLOOR rows for one chosen LCA. The constructor caches M_LCA, T_LCA_FLOOR and the
 * M_TERM rows with TERM_KBN 17, builds a selection panel, and sets up the grid with the contact
 * columns hidden. Choosing a TOU fills the LCA combo from the cache. Pressing the panel button
 * reloads the cache, builds DispItemList from that TOU's rooms (reusing stored rows or creating
 * blank ones), shows the contact columns and binds the grid. DoSave writes the displayed rows
 * against the matching cached rows in one transaction, then reloads the cache.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using static QuaviLin.Entities.Setting.SettingPropertyExtensions;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// List screen whose grid rows are ListItem objects; the three cached lists act as the database
    /// baseline until the next reload.
    /// </summary>
    public class ListLcaFloor : IxgListBase
    {
        /// <summary>
        /// Hides the base member with the same name. It stays null until the display button
        /// succeeds, and DoSave skips the transaction while it is null.
        /// </summary>
        public new List<ListItem> DispItemList { get; private set; }

        /// <summary>
        /// Full M_LCA table as of the last _DataLoad call; it feeds the LCA combo and the Lca
        /// property of every ListItem.
        /// </summary>
        private List<M_LCA> _oldLcaList;
        /// <summary>
        /// Full T_LCA_FLOOR table as of the last _DataLoad call; it supplies existing rows for
        /// display and the old side of each save.
        /// </summary>
        private List<T_LCA_FLOOR> _oldLcaFloorList;

        /// <summary>
        /// Only M_TERM rows with TERM_KBN 17. An LCA's combo text uses the row whose TERM_ID equals
        /// its LCA_ID.
        /// </summary>
        private IReadOnlyList<M_TERM> _termList;

        private IContainer components = null;
        public IxgC1FlexGrid gdBase;

        public ListLcaFloor(SQLiteConnection sqlConn)
        {
            try
            {
                // Creates gdBase, so it has to run before any other step touches the grid.
                InitializeComponent();
                this.FontInit();
                // データ初期化
                _DataLoad(sqlConn);

                // Builds the panel before grid setup. The LCA combo stays empty until a TOU is
                // picked.
                _SelectLinkPanelParamInit();

                // Redraw is suspended here and resumed by EndUpdate in the finally block, so grid
                // setup paints only once.
                gdBase.BeginUpdate();
                // グリッドセットアップ
                _GridSetup(gdBase);

                // DispItemList has not been assigned yet at this point. No cell update delegates
                // are registered.
                _GridSetupComplete(gdBase, DispItemList, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>(), null);
            }
            catch (Exception ex)
            {
                // The error is logged and shown but not rethrown, so construction still completes.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// データ初期化
        /// </summary>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // Loads whole tables with no filter. ToList materialises the results so later lookups
            // don't query again.
            _oldLcaList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_LCA>(
                sqlConn).ToList();

            _oldLcaFloorList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<T_LCA_FLOOR>(
                sqlConn).ToList();

            // The interpolation produces the filter text TERM_KBN=17.
            _termList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(
                sqlConn,
                $"{"TERM_KBN"}={17}");
        }

        /// <summary>
        /// C1グリッドセットアップ
        /// </summary>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            // 行列セットアップ
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 3);

            // Enum ordinals double as column indices, so this hides columns 3 through 22
            // (CONTACT01 to CONTACT20) until an LCA is displayed.
            for (int i = (int)_EField.LC_LCA_FLOOR_CONTACT01_USE_KBN; i <= (int)_EField.LC_LCA_FLOOR_CONTACT20_USE_KBN; i++)
            {
                grid.Cols[i].Visible = false;
            }
        }


        /// <summary>
        /// SelecLinkPanel param初期化
        /// </summary>
        private void _SelectLinkPanelParamInit()
        {
            // A single panel holds two combo boxes (TOU and LCA) and one action button. It becomes
            // the only entry in SelectPanelPartsList.
            IxgSelectPanelPartsTwoComboBoxWithActionButton panelParts = new IxgSelectPanelPartsTwoComboBoxWithActionButton();
            // ラベルセット
            panelParts.LabelSet((int)_ETouLcaTypePartsComboBoxIndex.TouNo, SSConstLanguage.LanguageData.Get("PANEL_GRP_LCA_DISPLAY"));
            // Labels 0 and 1 belong to the combos through the enum. Indices 2 and 3 are literal.
            panelParts.LabelSet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo, SSConstLanguage.LanguageData.Get("PANEL_LBL_TOU_NO_NAME"));
            panelParts.LabelSet(2, SSConstLanguage.LanguageData.Get("PANEL_LBL_LCA"));
            panelParts.LabelSet(3, SSConstLanguage.LanguageData.Get("PANEL_BTN_DISPLAY"));
            // Each TOU entry is keyed by TOU_ID as a string. The change handler compares this key
            // with M_LCA.TOU_ID.ToString().
            panelParts.ComboBoxDataSourceSet((int)_ETouLcaTypePartsComboBoxIndex.TouNo, SystemDataList.TouList.ToDictionary(x => x.TOU_ID.ToString(), x => x.FullText()));
            // Starts empty. It is filled only when the TOU combo changes.
            panelParts.ComboBoxDataSourceSet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo, new Dictionary<string, string>());

            // Both handlers cast sender to the two-combo panel type, so they only work with this
            // panel.
            panelParts.ComboBoxSelectedValueChanging += _TouLcaTypeFilter_OnComboBoxSelectedValueChanging;
            panelParts.ButtonClick += _TouLcaTypeFilter_OnButtonClick;

            SelectPanelPartsList = new List<IxgSelectPanelPartsBase> { panelParts };
        }

        /// <summary>
        /// Reacts only to the TOU combo and never sets cancel. It refills the LCA combo with cached
        /// LCAs whose TOU_ID string equals newValue, ordered by LCA_NO and keyed by LCA_ID. An LCA
        /// with no matching term passes null to FullText. ToDictionary throws if two cached LCAs
        /// share an LCA_ID.
        /// </summary>
        private void _TouLcaTypeFilter_OnComboBoxSelectedValueChanging(object sender, int index, ref bool cancel, string oldValue, string newValue)
        {
            IxgSelectPanelPartsTwoComboBoxWithActionButton parts = (IxgSelectPanelPartsTwoComboBoxWithActionButton)sender;
            if (index == (int)_ETouLcaTypePartsComboBoxIndex.TouNo)
            {
                parts.ComboBoxDataSourceSet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo,
                    _oldLcaList.Where(x => x.TOU_ID.ToString() == newValue)
                        .OrderBy(x => x.LCA_NO)
                        .ToDictionary(
                            x => x.LCA_ID.ToString(),
                            x => x.FullText(_termList.FirstOrDefault(y => y.TERM_ID == x.LCA_ID))));

                // Lays the panel out again after its LCA entries change.
                parts.ReArrange();
            }
        }

        /// <summary>
        /// Redisplays the grid for the selected TOU and LCA, reading from a fresh read connection.
        /// </summary>
        private void _TouLcaTypeFilter_OnButtonClick(object sender, int index)
        {
            IxgSelectPanelPartsTwoComboBoxWithActionButton parts = (IxgSelectPanelPartsTwoComboBoxWithActionButton)sender;
            string touId = parts.ComboBoxValueGet((int)_ETouLcaTypePartsComboBoxIndex.TouNo);
            string lcaId = parts.ComboBoxValueGet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo);
            // The visible LCA text is later written into the contact column headers.
            string lcaFullName = parts.ComboBoxTextGet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo);

            //必須チェック
            if (_HasSelecPanelInputErr(touId, lcaId)) { return; }

            SQLiteConnection sqlConn = null;
            try
            {
                // Opened here and closed in finally through the ref call, even if display
                // switching throws.
                sqlConn = SQLCommon.ROpenDataBese();
                // The lambda ignores its argument and uses the sqlConn opened above.
                _IxgGridDisplaySwitching(sqlConn, _ =>
                {
                    // Reloads the cache, so the items built below and the next DoSave use current
                    // database rows.
                    _DataLoad(sqlConn);

                    // DisplayItemLst 再構築
                    DispItemList = SystemDataList.RoomList
                        .Where(x => x.TOU_ID.ToString() == touId
                                    && x.ROOM_KBN != 2
                                    && x.ROOM_KBN != 6)
                        .Select(x =>
                        {
                            // Looks for a stored row for this room and LCA. If none exists, a new
                            // T_LCA_FLOOR with only ROOM_ID and LCA_ID set is created. That row
                            // exists only in memory until DoSave. long.Parse relies on lcaId being
                            // an LCA_ID key taken from the combo.
                            T_LCA_FLOOR oldLcaFloor = _oldLcaFloorList.FirstOrDefault(y => y.ROOM_ID == x.ROOM_ID && y.LCA_ID.ToString() == lcaId);
                            return oldLcaFloor == null ? new ListItem(_oldLcaList.FirstOrDefault(y => y.LCA_ID.ToString() == lcaId), new T_LCA_FLOOR
                            {
                                ROOM_ID = x.ROOM_ID,
                                LCA_ID = long.Parse(lcaId)
                            }) : new ListItem(_oldLcaList.FirstOrDefault(y => y.LCA_ID.ToString() == lcaId), oldLcaFloor);
                        }).ToList();

                    // Walks the contiguous enum range CONTACT01 to CONTACT20. For each column 3 to
                    // 22 it writes lcaFullName into grid row 2 and makes the column visible.
                    for (_EField field = _EField.LC_LCA_FLOOR_CONTACT01_USE_KBN; field <= _EField.LC_LCA_FLOOR_CONTACT20_USE_KBN; field++)
                    {
                        gdBase.SetData(2, (int)field, lcaFullName);
                        gdBase.Cols[(int)field].Visible = true;
                    }

                    // Binds the rebuilt list after the header cells are set.
                    gdBase.SetDataBinding(DispItemList, "", true);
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
        /// Returns true after showing a warning. Both ids empty gives MSG_ERR_LCA_NOT_CONDITIONS.
        /// An empty lcaId alone gives MSG_ERR_LCA_LCA_NO_EMPTY. Any non-empty lcaId passes,
        /// whatever touId holds.
        /// </summary>
        private bool _HasSelecPanelInputErr(string touId, string lcaId)
        {
            bool err = false;
            string msg = "";

            if (string.IsNullOrEmpty(touId)
                && string.IsNullOrEmpty(lcaId))
            {
                msg = SSConstLanguage.LanguageData.Get("MSG_ERR_LCA_NOT_CONDITIONS");
                err = true;
            }
            else if (string.IsNullOrEmpty(lcaId))
            {
                msg = SSConstLanguage.LanguageData.Get("MSG_ERR_LCA_LCA_NO_EMPTY");
                err = true;
            }

            if (!err) { return false; }

            SSCommon.MessageWarning(msg);
            return true;
        }

        /// <summary>
        /// 保存処理 (今の画面 -> DB)
        /// </summary>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                // The braceless if covers only the Transaction call. The reload, the edit clear
                // and the true return run even when DispItemList is null.
                if (DispItemList != null)
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // Only cached rows matching a displayed room and LCA become the old side.
                    // Example: displayed LCA 5 with rooms 10 and 11, cached rows (10,5), (12,5)
                    // and (10,7), gives delData = [(10,5)]. Rows for other rooms or LCAs are left
                    // out.
                    List<T_LCA_FLOOR> delData =
                        _oldLcaFloorList.Where(x => DispItemList.Any(y => y.Room.ROOM_ID == x.ROOM_ID && y.Lca.LCA_ID == x.LCA_ID)).ToList();

                    // The new side includes the blank rows created for rooms that had no stored
                    // record.
                    NorveviaDbEntityLight.OldNewUpdate(sqlConn, delData, DispItemList.Select(x => x.LcaFloor));
                    // Commits inside the callback, so the commit happens only if OldNewUpdate
                    // returned without throwing.
                    trans.Commit();
                });

                // Refreshes the baseline. Without it, the next save would compare against rows
                // from before this save.
                _DataLoad(sqlConn);

                // gdBaseセルの編集管理をクリア
                gdBase.CellsEditClear();

                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                // Unlike the event handlers, this rethrows so the caller sees the failure. errMsg
                // is not assigned here.
                throw;
            }
        }

        /// <summary>
        /// Disposes the components container, then lets the base class dispose the controls.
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
        /// Designer-style setup for the grid and form. Column and row counts here are starting
        /// values that RowsColsSetup later changes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ListLcaFloor));
            gdBase = new IxgC1FlexGrid();
            ((ISupportInitialize)gdBase).BeginInit();
            SuspendLayout();
            // 
            // gdBase
            // 
            gdBase.AllowDragging = AllowDraggingEnum.None;
            gdBase.AllowEditFlagUpdate = true;
            gdBase.AllowFiltering = true;
            gdBase.AllowMerging = AllowMergingEnum.Custom;
            gdBase.AllowSorting = AllowSortingEnum.None;
            gdBase.AutoClipboard = true;
            gdBase.ClipboardCopyWithHide = false;
            gdBase.ClipboardCopyWithZeroWidth = true;
            gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            gdBase.Dock = DockStyle.Fill;
            gdBase.DrawMode = DrawModeEnum.OwnerDraw;
            gdBase.HelpEnabled = true;
            gdBase.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            gdBase.Location = new Point(0, 0);
            gdBase.Name = "gdBase";
            gdBase.NullEmptyString = ";";
            gdBase.Rows.Count = 5;
            gdBase.Rows.DefaultSize = 18;
            gdBase.Rows.Fixed = 5;
            gdBase.ScrollBars = ScrollBars.Vertical;
            gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
            gdBase.Size = new Size(300, 300);
            gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            gdBase.TabIndex = 4;
            // 
            // ListLcaFloor
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(300, 300);
            Controls.Add(gdBase);
            Name = "ListLcaFloor";
            Text = "ListElectricKeySetting";
            ((ISupportInitialize)gdBase).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// One grid row. Property names match the _EField names passed to RowsColsSetup, which
        /// lines bound values up with their columns.
        /// </summary>
        public class ListItem : IxgListBase.ListItemBase
        {
            public string LC_LCA_FLOOR_TOU_NO_CD { get; }
            public string LC_LCA_FLOOR_ROOM_NO_CD { get; }
            public string LC_LCA_FLOOR_ROOM_NM { get; }
            /// <summary>
            /// A stored value of 1 reads as true and any other value as false. Setting true stores
            /// 1 and setting false stores 2. Example: a new row holding the int default 0 shows
            /// unchecked, and writing false turns it into 2. Contacts 02 to 20 follow the same
            /// rule.
            /// </summary>
            public bool LC_LCA_FLOOR_CONTACT01_USE_KBN
            {
                get => LcaFloor.CONTACT01_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT01_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT02_USE_KBN
            {
                get => LcaFloor.CONTACT02_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT02_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT03_USE_KBN
            {
                get => LcaFloor.CONTACT03_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT03_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT04_USE_KBN
            {
                get => LcaFloor.CONTACT04_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT04_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT05_USE_KBN
            {
                get => LcaFloor.CONTACT05_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT05_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT06_USE_KBN
            {
                get => LcaFloor.CONTACT06_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT06_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT07_USE_KBN
            {
                get => LcaFloor.CONTACT07_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT07_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT08_USE_KBN
            {
                get => LcaFloor.CONTACT08_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT08_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT09_USE_KBN
            {
                get => LcaFloor.CONTACT09_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT09_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT10_USE_KBN
            {
                get => LcaFloor.CONTACT10_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT10_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT11_USE_KBN
            {
                get => LcaFloor.CONTACT11_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT11_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT12_USE_KBN
            {
                get => LcaFloor.CONTACT12_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT12_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT13_USE_KBN
            {
                get => LcaFloor.CONTACT13_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT13_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT14_USE_KBN
            {
                get => LcaFloor.CONTACT14_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT14_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT15_USE_KBN
            {
                get => LcaFloor.CONTACT15_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT15_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT16_USE_KBN
            {
                get => LcaFloor.CONTACT16_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT16_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT17_USE_KBN
            {
                get => LcaFloor.CONTACT17_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT17_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT18_USE_KBN
            {
                get => LcaFloor.CONTACT18_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT18_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            public bool LC_LCA_FLOOR_CONTACT19_USE_KBN
            {
                get => LcaFloor.CONTACT19_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT19_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            /// <summary>
            /// Last flag. Its column index, 22, is the upper bound of both contact loops.
            /// </summary>
            public bool LC_LCA_FLOOR_CONTACT20_USE_KBN
            {
                get => LcaFloor.CONTACT20_USE_KBN.ToString() == "1";
                set => LcaFloor.CONTACT20_USE_KBN = int.Parse(value
                    ? "1"
                    : "2");
            }

            /// <summary>
            /// Resolved from the floor row's ROOM_ID. DoSave matches on it.
            /// </summary>
            public M_ROOM Room { get; }

            /// <summary>
            /// Every item in one display shares this M_LCA. DoSave reads its LCA_ID, so it must be
            /// non-null when saving.
            /// </summary>
            public M_LCA Lca { get; }

            public T_LCA_FLOOR LcaFloor { get; }

            /// <summary>
            /// Takes the LCA and the floor row. The room and its codes are derived from
            /// lcaFloor.ROOM_ID.
            /// </summary>
            public ListItem(M_LCA lca, T_LCA_FLOOR lcaFloor)
            {
                // Looks up the room and its TOU and room codes by ROOM_ID. The three text columns
                // are copied once here and don't change later.
                TouRoomJoinInfo<T_LCA_FLOOR> touRoomJoinInfo = new TouRoomJoinInfo<T_LCA_FLOOR>(lcaFloor, lcaFloor.ROOM_ID);

                Room = touRoomJoinInfo.Room;
                Lca = lca;
                LcaFloor = lcaFloor;

                LC_LCA_FLOOR_TOU_NO_CD = touRoomJoinInfo.TOU_NO_CD;
                LC_LCA_FLOOR_ROOM_NO_CD = touRoomJoinInfo.ROOM_NO_CD;
                LC_LCA_FLOOR_ROOM_NM = touRoomJoinInfo.Room.ROOM_NM;
            }
        }

        /// <summary>
        /// Ordinals are grid column indices: 0 to 2 are text, 3 to 22 are contact flags. Reordering
        /// members moves columns.
        /// </summary>
        private enum _EField
        {
            LC_LCA_FLOOR_TOU_NO_CD,
            LC_LCA_FLOOR_ROOM_NO_CD,
            LC_LCA_FLOOR_ROOM_NM,

            /// <summary>
            /// The contact members must stay contiguous. Both loops step from CONTACT01 to
            /// CONTACT20 by ordinal, so a member inserted in between would be treated as a contact
            /// column.
            /// </summary>
            LC_LCA_FLOOR_CONTACT01_USE_KBN,
            LC_LCA_FLOOR_CONTACT02_USE_KBN,
            LC_LCA_FLOOR_CONTACT03_USE_KBN,
            LC_LCA_FLOOR_CONTACT04_USE_KBN,
            LC_LCA_FLOOR_CONTACT05_USE_KBN,
            LC_LCA_FLOOR_CONTACT06_USE_KBN,
            LC_LCA_FLOOR_CONTACT07_USE_KBN,
            LC_LCA_FLOOR_CONTACT08_USE_KBN,
            LC_LCA_FLOOR_CONTACT09_USE_KBN,
            LC_LCA_FLOOR_CONTACT10_USE_KBN,
            LC_LCA_FLOOR_CONTACT11_USE_KBN,
            LC_LCA_FLOOR_CONTACT12_USE_KBN,
            LC_LCA_FLOOR_CONTACT13_USE_KBN,
            LC_LCA_FLOOR_CONTACT14_USE_KBN,
            LC_LCA_FLOOR_CONTACT15_USE_KBN,
            LC_LCA_FLOOR_CONTACT16_USE_KBN,
            LC_LCA_FLOOR_CONTACT17_USE_KBN,
            LC_LCA_FLOOR_CONTACT18_USE_KBN,
            LC_LCA_FLOOR_CONTACT19_USE_KBN,
            LC_LCA_FLOOR_CONTACT20_USE_KBN,
        }

        /// <summary>
        /// Combo positions within the panel: 0 is TOU and 1 is LCA.
        /// </summary>
        private enum _ETouLcaTypePartsComboBoxIndex
        {
            TouNo,
            LcaNo,
        }
    }
}
