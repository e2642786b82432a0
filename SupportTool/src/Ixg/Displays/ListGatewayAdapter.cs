/*
 * Shows every room as a grid row with its primary and secondary gateway adapters, picked from
 * drop-downs, and writes changed rooms back to SQLite. The constructor loads the rooms from
 * SystemDataList, the GWA master and a filtered terminal list. It builds ListItem rows around
 * cloned M_ROOM objects and binds them to the grid. It also registers change handlers for the two
 * adapter columns. Edits go through ListItem into the clones, while _oldRoomList keeps the
 * untouched rooms. DoSave validates the grid, passes old and edited rooms to OldNewUpdate inside a
 * transaction, reloads the cached room list and then runs the same load and bind steps again.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Collections;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;
using SupportTool.Ixg.ConfigFiles;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// Grid control for gateway adapter settings; one row per room, with ListItem as each row's
    /// data source.
    /// </summary>
    public class ListGatewayAdapter : IxgListBase
    {
        #region "Consts/Enums"

        /// <summary>
        /// The values are grid column indices, and Enum.GetNames feeds RowsColsSetup in declaration
        /// order, so names and values must stay in step when fields are added or reordered.
        /// </summary>
        private enum _EField
        {
            /// <summary>
            /// 棟番号
            /// </summary>
            GW_GATEWAY_ADAPTER_TOU_NO_CD = 0,
            /// <summary>
            /// 室番号
            /// </summary>
            GW_GATEWAY_ADAPTER_ROOM_NO_CD = 1,
            /// <summary>
            /// 室名称
            /// </summary>
            GW_GATEWAY_ADAPTER_ROOM_NM = 2,
            /// <summary>
            /// 弊社通話アダプター設置場所番号
            /// </summary>
            GW_GATEWAY_ADAPTER_GWA_NO = 3,
            GW_GATEWAY_ADAPTER_GWA_NM = 4,
            /// <summary>
            /// その他通話アダプター設置場所サブ番号
            /// </summary>
            GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO = 5,
            GW_GATEWAY_ADAPTER_SECONDARY_GWA_NM = 6,
        }

        #endregion

        #region "Local Variables"

        /// <summary>
        /// Rooms as read from SystemDataList at load time; the rows hold clones, so this list stays
        /// the pre-edit baseline given to OldNewUpdate as the old side.
        /// </summary>
        private List<M_ROOM> _oldRoomList;
        /// <summary>
        /// GWA master sorted by GWA_NO; supplies the drop-down entries and turns a GWA_ID back into
        /// its displayed number in the IP warning.
        /// </summary>
        private IReadOnlyList<M_GWA> _comboBoxGwaList;
        /// <summary>
        /// Terminals of one TERM_KBN; used to resolve adapter names and term number codes from the
        /// ids stored on a room.
        /// </summary>
        private IReadOnlyList<M_TERM> _termList;
        private IContainer components;
        public IxgC1FlexGrid gdBase;

        #endregion

        #region "Public Properties"

        /// <summary>
        /// Rows bound to gdBase; _DataLoad replaces the whole list on each load and after each
        /// save.
        /// </summary>
        public List<ListItem> DispItemList { get; private set; }

        #endregion

        #region "Public Classes"
        /// <summary>
        /// One grid row; the two adapter number properties read and write the wrapped M_ROOM
        /// directly, so a drop-down edit changes the room that DoSave saves.
        /// </summary>
        public class ListItem : IxgListBase.ListItemBase
        {
            public string GW_GATEWAY_ADAPTER_TOU_NO_CD { get; }
            public string GW_GATEWAY_ADAPTER_ROOM_NO_CD { get; }
            public string GW_GATEWAY_ADAPTER_ROOM_NM { get; }
            public long GW_GATEWAY_ADAPTER_GWA_NO { get => Room.GWA_ID; set => Room.GWA_ID = value; }
            public string GW_GATEWAY_ADAPTER_GWA_NM { get; set; }
            public long GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO { get => Room.SECONDARY_GWA_ID; set => Room.SECONDARY_GWA_ID = value; }
            public string GW_GATEWAY_ADAPTER_SECONDARY_GWA_NM { get; set; }
            public M_ROOM Room { get; }

            /// <summary>
            /// Callers must pass non-null terms; _DataLoad substitutes an empty M_TERM when no
            /// terminal matches a room's adapter id.
            /// </summary>
            public ListItem(M_ROOM room, M_TERM term, M_TERM termSecondary)
            {
                // Finds the building code by matching the room's TOU_ID against the cached
                // building list.
                string touNoCd
                    = ConfigFiles.SystemDataList.TouList.FirstOrDefault(x => x.TOU_ID == room.TOU_ID).TOU_NO_CD;

                this.Room = room;
                GW_GATEWAY_ADAPTER_TOU_NO_CD = touNoCd;
                GW_GATEWAY_ADAPTER_ROOM_NO_CD = room.ROOM_NO_CD;
                GW_GATEWAY_ADAPTER_ROOM_NM = room.ROOM_NM;
                // Names are copied once here; later edits refresh them through the column change
                // handlers.
                GW_GATEWAY_ADAPTER_GWA_NM = term.TERM_NM;
                GW_GATEWAY_ADAPTER_SECONDARY_GWA_NM = termSecondary.TERM_NM;
            }
        }
        #endregion

        #region "Constructor"
        /// <summary>
        /// Loading must come before grid setup, because _GridSetup reads _comboBoxGwaList and
        /// _GridSetupComplete binds DispItemList. A failure is logged and shown, and the control is
        /// still created.
        /// </summary>
        public ListGatewayAdapter(SQLiteConnection sqlConn)
        {
            try
            {
                InitializeComponent();

                ControlExtensions.FontInit(this);
                _DataLoad(sqlConn);
                // Paired with EndUpdate in finally, so redrawing resumes even when loading or
                // setup throws.
                gdBase.BeginUpdate();
                _GridSetup(gdBase);
                // Maps column index to handler, so only the two adapter columns react to edits.
                _GridSetupComplete(
                    gdBase,
                    DispItemList,
                    new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>{
                        { (int)_EField.GW_GATEWAY_ADAPTER_GWA_NO , _OnGwaNoChanged },
                        { (int)_EField.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO , _OnSecondaryGwaNoChanged }
                        },
                    null);
                // Runs after binding, because it reads cell values to find rows without a primary
                // adapter.
                _Grid_Uneditable();
            }
            catch (Exception err)
            {
                AppCommon.Logger.Error(err, err.Message);
                SSCommon.MessageError(err.Message);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        #endregion

        #region "Methods"

        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // Takes a fresh snapshot on every call, so after a save the baseline matches what was
            // just written.
            _oldRoomList = SystemDataList.RoomList.ToList();

            _comboBoxGwaList = sqlConn.SelectFetchToNewInstances<M_GWA>().OrderBy(x => x.GWA_NO).ToList();

            _termList = sqlConn.SelectFetchToNewInstances<M_TERM>($"{nameof(M_TERM.TERM_KBN)}={18}");// 弊社通話アダプター設置場所

            DispItemList = _oldRoomList.Select(x => {

                // A room whose adapter id has no terminal (including id 0) gets an empty M_TERM,
                // so ListItem can still read TERM_NM.
                var tmpTerm = _termList.FirstOrDefault(y => y.TERM_ID == x.GWA_ID) ?? new M_TERM();
                var tmpTermSecondary = _termList.FirstOrDefault(y => y.TERM_ID == x.SECONDARY_GWA_ID) ?? new M_TERM();

                // Cloning keeps grid edits out of both the cached room list and _oldRoomList.
                ListItem item = new ListItem(x.Clone(), tmpTerm, tmpTermSecondary);
                return item;
            }

            ).ToList();
        }

        /// <summary>
        /// Sets up the columns; only the two adapter number columns are left out of the name list
        /// passed to RowsColsSetup.
        /// </summary>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            // ユーザーグリッド表示設定
            gdBase.RowsColsSetup(
                   Enum.GetNames(typeof(_EField)),
                   (int)_EField.GW_GATEWAY_ADAPTER_GWA_NO,
                   new List<string>()
                   {
                   "GW_GATEWAY_ADAPTER_TOU_NO_CD",
                   "GW_GATEWAY_ADAPTER_ROOM_NO_CD",
                   "GW_GATEWAY_ADAPTER_ROOM_NM",
                   "GW_GATEWAY_ADAPTER_GWA_NM",
                   "GW_GATEWAY_ADAPTER_SECONDARY_GWA_NM",
                   });

            // Key 0 maps to an empty string, so a room with no adapter shows a blank cell and
            // blank is a valid choice.
            var gwaDicNo
                = new Dictionary<long, string>{
                    { 0, string.Empty }
                };
            // Each entry shows an adapter's number for its id; for example, GWA_ID 7 with GWA_NO 3
            // appears as "3" while the room stores 7.
            gwaDicNo.AddRange(_comboBoxGwaList.ToDictionary(x => x.GWA_ID, y => y.GWA_NO.ToString()));

            // ドロップダウンリスト設定
            gdBase.ColumnDataMapSet(grid.Cols[(int)_EField.GW_GATEWAY_ADAPTER_GWA_NO], gwaDicNo, true);
            // Both columns share one map, so primary and secondary offer the same choices.
            gdBase.ColumnDataMapSet(grid.Cols[(int)_EField.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO], gwaDicNo, true);
        }

        /// <summary>
        /// Disables the secondary cell in every data row whose primary value, parsed by
        /// SSCommon.TryParseInt64, is 0; this keeps a secondary from being chosen without a
        /// primary.
        /// </summary>
        private void _Grid_Uneditable()
        {
            for (int rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; rowIndex++)
            {
                if (SSCommon.TryParseInt64(gdBase.GetData(rowIndex, (int)_EField.GW_GATEWAY_ADAPTER_GWA_NO).ToString()) == 0)
                {
                    gdBase.CellsIsEnabledSet(rowIndex, (int)_EField.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO, false);
                }
            }
        }

        /// <summary>
        /// Called after a primary adapter edit. It refreshes the name from _termList and turns the
        /// secondary cell on or off to match. Exceptions are only logged.
        /// </summary>
        private void _OnGwaNoChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            try
            {
                ListItem item = (ListItem)gdBase.Rows[rowIndex].DataSource;
                var gwaId = item.GW_GATEWAY_ADAPTER_GWA_NO;
                // An id with no terminal, such as 0, leaves the name empty.
                item.GW_GATEWAY_ADAPTER_GWA_NM = _termList.FirstOrDefault(x => x.TERM_ID == gwaId)?.TERM_NM ?? "";

                if (SSCommon.TryParseInt64(gdBase.GetData(rowIndex, (int)_EField.GW_GATEWAY_ADAPTER_GWA_NO).ToString()) == 0)
                {
                    // Clearing the primary also clears the secondary id and name on the room, so
                    // no orphan secondary is saved.
                    gdBase.CellsIsEnabledSet(rowIndex, (int)_EField.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO, false);
                    item.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO = 0;
                    item.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NM = string.Empty;
                }
                else
                {
                    // Re-enables only a cell that currently carries the uneditable colour; a null
                    // style yields null, which never equals the colour, so nothing changes.
                    Color? backColor = gdBase.GetCellRange(rowIndex, (int)_EField.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO).Style?.BackColor;
                    if (backColor == SSConst.m_ColorUnEditable)
                    {
                        gdBase.CellsIsEnabledSet(rowIndex, (int)_EField.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO, true);
                    }
                }
            }
            catch (Exception err)
            {
                AppCommon.Logger.Error(err, err.Message);
            }
        }

        /// <summary>
        /// Called after a secondary adapter edit; it only refreshes the displayed name, and
        /// exceptions are only logged.
        /// </summary>
        private void _OnSecondaryGwaNoChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            try
            {
                ListItem item = (ListItem)gdBase.Rows[rowIndex].DataSource;
                var gwaId = item.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO;
                item.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NM = _termList.FirstOrDefault(x => x.TERM_ID == gwaId)?.TERM_NM ?? "";
            }
            catch (Exception err)
            {
                AppCommon.Logger.Error(err, err.Message);
            }
        }

        /// <summary>
        /// Returns false with errMsg set when validation fails. Otherwise it saves in a
        /// transaction, refreshes caches and rows, and returns true. Other exceptions are logged
        /// and rethrown to the caller.
        /// </summary>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                // 入力エラーチェック
                if (_HasInputErr(ref errMsg))
                {
                    return false;
                }

                // 全てトランザクションにて処理
                SQLCommon.Transaction(
                    sqlConn,
                    (_, trans) =>
                    {
                        // 更新チェック＆DB更新実行
                        sqlConn.OldNewUpdate(_oldRoomList, DispItemList.Select(x => x.Room));

                        // Commit stays inside the delegate, after OldNewUpdate has written the
                        // rows that differ from the baseline.
                        trans.Commit();  // コミット
                    }
                    );

                // Must run before _DataLoad, which snapshots SystemDataList.RoomList as the next
                // baseline.
                SystemDataList.Reload(sqlConn, SystemDataList.EReloadData.Room);


                // Rebuilds rows and the baseline from saved data, then rebinds so the grid shows
                // the new row objects.
                _DataLoad(sqlConn);
                gdBase.SetDataBinding(DispItemList, string.Empty, true);

                // Clears edit marks and reapplies the disabled secondary cells to the rebound
                // rows.
                gdBase.CellsEditClear();
                _Grid_Uneditable();

                return true;
            }
            catch (Exception err)
            {
                AppCommon.Logger.Error(err, err.Message);
                throw;
            }
        }

        /// <summary>
        /// First resets error colours left by the last check, then checks each row again. Returns
        /// true when any error was found. errMsg keeps the last message set, the IP warning
        /// overrides all others, and a generic update warning fills in when nothing set one.
        /// </summary>
        private bool _HasInputErr(ref string errMsg)
        {
            bool hasError = false;

            // Includes frozen rows, so the row checks below skip frozen rows while the colour
            // reset loop does not.
            int fixRowIndex = gdBase.Rows.Fixed + gdBase.Rows.Frozen;   // 固定行数
            int fixColIndex = gdBase.Cols.Fixed + gdBase.Cols.Frozen;   // 固定列数

            List<string> tmpBodyList = new List<string>();              // エラー内容格納List
            List<int> ipSettingFieldList = new List<int>()              // IP登録チェック対象フィールドリスト
            {
                (int)_EField.GW_GATEWAY_ADAPTER_GWA_NO,
                (int)_EField.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO,
            };

            for (int rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; rowIndex++)
            {
                foreach (int colIndex in ipSettingFieldList)
                {
                    CellRange cellUnit = gdBase.GetCellRange(rowIndex, colIndex);

                    if (cellUnit.StyleDisplay.BackColor == SSConst.m_ColorErr)
                    {
                        // Cells leave the error colour for the editing colour if the row's
                        // EDIT_ROW flag is set, else the editable colour.
                        if (System.Convert.ToBoolean(gdBase.GetData(rowIndex, "EDIT_ROW")))
                        {
                            cellUnit.StyleNew.BackColor = SSConst.m_ColorEditing;
                        }
                        else
                        {
                            cellUnit.StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                    }
                }
            }

            for (int rowIndex = fixRowIndex; rowIndex < gdBase.Rows.Count; rowIndex++)
            {
                ListItem item = (ListItem)gdBase.Rows[rowIndex].DataSource;
                // Primary and secondary may not name the same adapter unless both are 0. For
                // example, 5 and 5 marks both cells, while 0 and 0 passes.
                if (item.GW_GATEWAY_ADAPTER_GWA_NO == item.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO)
                {
                    if (item.GW_GATEWAY_ADAPTER_GWA_NO != 0 || item.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO != 0)
                    {
                        errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_GATEWAY_NO_DUPLICATE");
                        hasError = true;
                        gdBase.GetCellRange(rowIndex, (int)_EField.GW_GATEWAY_ADAPTER_GWA_NO).StyleNew.BackColor = SSConst.m_ColorErr;
                        gdBase.GetCellRange(rowIndex, (int)_EField.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO).StyleNew.BackColor = SSConst.m_ColorErr;
                    }
                }

                string termNo = string.Empty;
                long gwTermId = 0;

                foreach (int fieldIndex in ipSettingFieldList)
                {
                    switch (fieldIndex)
                    {
                        case (int)_EField.GW_GATEWAY_ADAPTER_GWA_NO:
                            gwTermId= item.GW_GATEWAY_ADAPTER_GWA_NO;
                            break;
                        case (int)_EField.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO:
                            gwTermId = item.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO;
                            break;
                    }
                    // No matching terminal gives an empty termNo, which _IsIpSetChk treats as
                    // registered.
                    termNo = _termList.FirstOrDefault(x => x.TERM_ID == gwTermId)?.TERM_NO_CD ?? string.Empty;

                    if (!_IsIpSetChk(termNo))
                    {
                        // Converts the id to the GWA_NO users see for the warning text; the
                        // Contains check below lists each number once even if several rows share
                        // it.
                        int gwaNo = _comboBoxGwaList.First(x => x.GWA_ID == gwTermId).GWA_NO;
                        string outputnaiyo = gwaNo.ToString();

                        if (!tmpBodyList.Contains(outputnaiyo))
                        {
                            tmpBodyList.Add(outputnaiyo);
                        }
                        gdBase.GetCellRange(rowIndex, fieldIndex).StyleNew.BackColor = SSConst.m_ColorErr;
                    }
                }

                // Runs _CheckInputItemColumn on visible, non-fixed adapter cells that show text. A
                // non-null result is the error message, and that cell is coloured.
                for (int colIndex = fixColIndex; colIndex < gdBase.Cols.Count; colIndex++)
                {
                    Column col = gdBase.Cols[colIndex];
                    if (col.Visible)
                    {
                        CellStyle pCS = gdBase.GetCellRange(rowIndex, colIndex).StyleNew;
                        string colName = col.Name;
                        string data = gdBase.GetDataDisplay(rowIndex, colIndex);

                        if (string.IsNullOrEmpty(data))
                        {
                            continue;
                        }
                        switch (col.Index)
                        {
                            case (int)_EField.GW_GATEWAY_ADAPTER_GWA_NO:
                            case (int)_EField.GW_GATEWAY_ADAPTER_SECONDARY_GWA_NO:
                                string errFlg = _CheckInputItemColumn(gdBase, colName, data);
                                if (errFlg != null)
                                {
                                    errMsg = errFlg;
                                    hasError = true;
                                    pCS.BackColor = SSConst.m_ColorErr;
                                    continue;
                                }
                                continue;
                        }
                    }
                }
            }

            // Joins the unregistered numbers into the warning; for example, adapters 3 and 5 give
            // "3,5" in place of [ReplaceString].
            if (tmpBodyList.Count > 0)
            {
                string body = string.Join(",", tmpBodyList);
                errMsg = MessageCommon.MsgComWarIpAddressUnregist.Replace("[ReplaceString]", body);
                hasError = true;
            }

            if (!hasError)
            {
                return false;
            }
            // Used when a cell check failed without giving a message.
            if (string.IsNullOrEmpty(errMsg))
            {
                errMsg = MessageCommon.MsgWarListUpdate;
            }
            return true;
        }

        /// <summary>
        /// 端末番号がIP登録されているか否かをチェック
        /// </summary>
        /// <param name="termNo">引数：端末番号文字列</param>
        /// <returns>戻り値：IP登録有=true,
        /// IP登録無=false</returns>
        private bool _IsIpSetChk(string termNo)
        {
            // An empty term number counts as registered, so only ids that resolve to a terminal
            // are checked for a pre-registered IP address.
            ErrChkCommon errChk = new ErrChkCommon();
            if (!string.IsNullOrEmpty(termNo))
            {
                if (errChk.IsPreRegisteredIpAddress(termNo) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Disposes designer components when called from Dispose(), then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup of the docked grid. The row loops read Rows.Fixed at run time
        /// rather than relying on the count set here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ListGatewayAdapter));
            this.gdBase = new IxgC1FlexGrid();
            ((ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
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
            this.gdBase.Location = new Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
            this.gdBase.Size = new Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(300, 300);
            this.Controls.Add(this.gdBase);
            this.Name = "ListGatewayAdapter";
            this.Text = "ListElectricKeySetting";
            ((ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
