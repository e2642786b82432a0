/*
 * Shows and saves area settings as an editable grid. For each time band in SystemDataList.TouList
 * it builds 16 rows, one per area number, and each row pairs an M_LCA record with the M_TERM whose
 * TERM_ID equals that area's LCA_ID, or with new blank records when none is stored. The
 * constructor loads these rows into DispItemList and binds them to gdBase; a checkbox column
 * enables or disables the area name cell through the row status callback. DoSave validates the
 * grid and then, in one transaction, assigns free terminal numbers, writes the differences between
 * the loaded and edited terms, inserts matching area records and reloads. _oldTermList and
 * _oldLcaList hold the loaded state that DoSave compares against.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// エリア設定の一覧画面
    /// </summary>
    public class ListLca : IxgListBase
    {
        /// <summary>
        /// クラス：行表示項目
        /// </summary>
        public class ListItem : ListItemBase
        {
            /// <summary>Field：時間帯名</summary>
            public string LC_LCA_TOU_NO_CD { get; }

            /// <summary>Field：エリア番号</summary>
            public int LC_LCA_LCA_NO
            {
                // The area number is stored on the wrapped M_LCA, so setting this property writes
                // straight into Lca.
                get => Lca.LCA_NO;
                set => Lca.LCA_NO = value;
            }

            /// <summary>Field：エリア設定</summary>
            public bool LC_LCA_USE_KBN { get; set; }

            /// <summary>Field：エリア名称</summary>
            public string LC_LCA_LCA_NM
            {
                // The area name is stored as the wrapped M_TERM's TERM_NM;
                // _Grid_RowCellsStatusUpdate fills it in when a checked row's name is empty.
                get => Term.TERM_NM;
                set => Term.TERM_NM = value;
            }

            public M_TOU Tou { get; }

            public M_LCA Lca { get; }

            public M_TERM Term { get; }

            /// <summary>ctor</summary>
            public ListItem(M_TOU tou, M_LCA lca, M_TERM term)
            {
                Tou = tou;
                Lca = lca;
                Term = term;

                LC_LCA_TOU_NO_CD = tou.TOU_NO_CD;
                // An area shows as in use when its M_LCA has a positive LCA_ID; DoSave gives a
                // newly used area the id of its inserted term.
                LC_LCA_USE_KBN = Lca.LCA_ID > 0;
            }
        }

        /// <summary>
        /// Member order sets the grid column indices used by the int casts below and the column
        /// names passed to RowsColsSetup, so reordering members moves the columns that the checkbox
        /// callback and validation target.
        /// </summary>
        private enum _EField
        {
            /// <summary>Field：時間帯名</summary>
            LC_LCA_TOU_NO_CD,
            /// <summary>Field：エリア番号</summary>
            LC_LCA_LCA_NO,
            /// <summary>Field：エリア設定</summary>
            LC_LCA_USE_KBN,
            /// <summary>Field：エリア名称</summary>
            LC_LCA_LCA_NM,
        }

        /// <summary>表示項目一覧</summary>
        public List<ListItem> DispItemList { get; private set; } = new List<ListItem>();

        /// <summary>ctor</summary>
        public ListLca(SQLiteConnection sqlConn)
        {
            try
            {
                InitializeComponent();

                this.FontInit();

                _DataLoad(sqlConn);

                gdBase.BeginUpdate();
                {
                    _GridSetup();

                    // Registers _OnLcaUseChanged for edits in the LC_LCA_USE_KBN column and
                    // _Grid_RowCellsStatusUpdate as the per-row status handler.
                    _GridSetupComplete(
                        gdBase,
                        DispItemList,
                        new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>()
                        {
                            { (int)_EField.LC_LCA_USE_KBN, _OnLcaUseChanged }
                        },
                        _Grid_RowCellsStatusUpdate);
                }
            }
            catch (Exception ex)
            {
                // Failures during construction are logged and shown to the user, so the
                // constructor itself does not throw.
                AppCommon.Logger.Error(ex, ex.Message);

                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // EndUpdate pairs with BeginUpdate above and also runs when setup fails.
                gdBase.EndUpdate();
            }
        }

        #region データの読込み、取得

        /// <summary>
        /// State as read by the last _DataLoad. The rows work on Clone() results rather than these
        /// instances, and DoSave passes _oldTermList to OldNewUpdate as the before-state.
        /// </summary>
        private List<M_LCA> _oldLcaList;

        private List<M_TERM> _oldTermList;

        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // Only terms of kind IxgwLc are loaded, while all area records are loaded.
            _oldTermList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, $"{nameof(M_TERM.TERM_KBN)}={(int)IxgConsts.EDeviceKbn.IxgwLc}").ToList();
            _oldLcaList  = NorveviaDbEntityLight.SelectFetchToNewInstances<M_LCA>(sqlConn).ToList();

            DispItemList.Clear();

            foreach (var touListItem in SystemDataList.TouList)
            {
                // Each time band always gets 16 rows, for area numbers 1 to 16. With 3 time bands
                // DispItemList holds 48 rows, ordered by band and then by area number.
                for (int lcaNum = 1; 16 >= lcaNum; lcaNum++)
                {
                    // An area with no stored record gets a fresh M_LCA keyed by band and number.
                    // Its term is matched by TERM_ID == LCA_ID, and when nothing matches, a new
                    // M_TERM of kind IxgwLc is used.
                    var lca  = _oldLcaList.FirstOrDefault(x => x.TOU_ID == touListItem.TOU_ID && x.LCA_NO == lcaNum)?.Clone() ?? new M_LCA { TOU_ID = touListItem.TOU_ID, LCA_NO = lcaNum };
                    var term = _oldTermList.FirstOrDefault(x => x.TERM_ID == lca.LCA_ID)?.Clone()                             ?? new M_TERM { TERM_KBN = (int)IxgConsts.EDeviceKbn.IxgwLc };

                    // 行表示項目を生成して取得リストに加える
                    var dispItem = new ListItem(touListItem, lca, term);
                    DispItemList.Add(dispItem);
                }
            }
        }

        #endregion

        #region グリッド設定

        /// <summary>
        /// グリッド設定を行う
        /// </summary>
        private void _GridSetup()
        {
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 2);
        }

        #endregion

        #region グリッドイベント

        /// <summary>
        /// グリッド行のセルステータス更新業
        /// </summary>
        private void _Grid_RowCellsStatusUpdate(int rowIndex, int startColIndex)
        {
            var col        = startColIndex;
            var lcLcaUseKb = ((ListItem)gdBase.Rows[rowIndex].DataSource).LC_LCA_USE_KBN;

            // エリア名称列からステータス更新を始めるので開始位置を補正
            col = Math.Max(col, (int)_EField.LC_LCA_LCA_NM);

            // col is first raised to at least the name column, so a call starting at an earlier
            // column still refreshes the name cell, while a start beyond it matches no case.
            switch (col)
            {
                // エリア名称
                case (int)_EField.LC_LCA_LCA_NM:
                {
                    // Grid row rowIndex maps to DispItemList[rowIndex - (Fixed + Frozen)]; with 5
                    // such rows, grid row 7 is item 2.
                    var row     = gdBase.Rows.Fixed + gdBase.Rows.Frozen; // 見出し行 + 固定行
                    var isEmpty = string.IsNullOrEmpty(DispItemList[rowIndex - row].LC_LCA_LCA_NM);

                    // The default name is the LC_DEFAULT_LCA_TEXT language text followed by the
                    // area number, so area 5 gets that text plus "5".
                    if (lcLcaUseKb && isEmpty)
                    {
                        // エリア利用設定から初期値を設定
                        DispItemList[rowIndex - row].LC_LCA_LCA_NM = SSConstLanguage.LanguageData.Get("LC_DEFAULT_LCA_TEXT") + DispItemList[rowIndex - row].LC_LCA_LCA_NO;
                    }

                    // The name cell is editable only while the area is checked; unchecking keeps
                    // the name but disables the cell.
                    gdBase.CellsIsEnabledSet(rowIndex, col, lcLcaUseKb);
                    break;
                }
            }
        }

        /// <summary>
        /// チェックボックスの値が変更されたときのイベント
        /// </summary>
        private void _OnLcaUseChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            try
            {
                // Passing false lets a caller change the checkbox value without refreshing the
                // row.
                if (cellStatusUpdate)
                {
                    // 行のセル制御
                    gdBase.RowCellsStatusUpdate(rowIndex, (int)_EField.LC_LCA_LCA_NM);
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged but not shown to the user.
                AppCommon.Logger.Error(ex, ex.Message);
            }
        }

        #endregion

        #region 影響するデータを保存

        /// <summary>
        /// 影響するデータを保存
        /// </summary>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                // Validation runs before the transaction; on an error errMsg is set and nothing is
                // written.
                if (_HasInputErr(sqlConn, ref errMsg))
                {
                    return false;
                }
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // Only checked rows are written, so the terms of unchecked rows are absent
                    // from the new set passed to OldNewUpdate.
                    var newDispItems = DispItemList.Where(x => x.LC_LCA_USE_KBN == true).ToArray();
                    // Checked rows whose terminal number matches a loaded term are collected for
                    // the conversion below.
                    var updateTermList = newDispItems.Where(x => _oldTermList.Any(y => y.TERM_NO_CD == x.Term.TERM_NO_CD)).Select(x => x.Term).ToList();

                    // 利用される場合は予約されている設定ナンバーではないパターンを生成
                    var oldTermNoCds = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn).Select(x => x.TERM_NO_CD).Except(DispItemList.Where(x => x.LC_LCA_USE_KBN == false).Select(x => x.Term.TERM_NO_CD)).ToList();

                    // oldTermNoCds holds every stored terminal number of any term kind, minus
                    // those of unchecked rows, so numbers held by released areas can be reused.
                    // Each row whose term has no id yet, checked or not, gets a free number, and
                    // adding that number to the list stops two new rows from receiving the same
                    // one.
                    foreach (var item in DispItemList.Where(x => x.Term.TERM_ID == 0))
                    {
                        var termNoFreeNo = Device.TermNoLcaGetFreeNo(item.LC_LCA_TOU_NO_CD, item.LC_LCA_LCA_NO, oldTermNoCds);
                        item.Term.TERM_NO_CD = termNoFreeNo;
                        oldTermNoCds.Add(termNoFreeNo);
                    }

                    // Compares the loaded terms with the checked rows' terms. The first callback
                    // calls RelationDelete on a term, and the last one inserts the matching area
                    // record.
                    NorveviaDbEntityLight.OldNewUpdate(sqlConn, _oldTermList, newDispItems.Select(x => x.Term), (__, term) =>
                    {
                        term.RelationDelete(sqlConn);
                    }, null, (__, term) =>
                    {
                        // エリアチェンジの場合は親テーブルはターゲットIDに対し番号を持つ
                        var newLca = newDispItems.First(x => x.Term == term).Lca.Clone();

                        // LastInsertRowId is the rowid of the most recent insert on this
                        // connection, so this callback relies on the term having just been
                        // inserted. _DataLoad later pairs terms and areas through TERM_ID ==
                        // LCA_ID.
                        newLca.LCA_ID = sqlConn.LastInsertRowId;
                        NorveviaDbEntityLight.Insert(newLca, sqlConn, true);

                        updateTermList.Add(term.Clone()); // 再生成の場合は設定ナンバーが必要となる為
                    });

                    // The conversion runs before Commit, inside the same transaction as the term
                    // changes.
                    new Models.NewixDataConverter(true).ConvertIxgToNewix(sqlConn, _oldTermList, updateTermList);

                    trans.Commit();
                });

                // Reloading rebuilds every row from the database, so saved areas get their new ids
                // and the before-state lists match what was written; CellsEditClear then clears
                // the grid's edit state.
                _DataLoad(sqlConn);
                gdBase.CellsEditClear();

                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                // Save errors are logged and then rethrown for the caller to handle.
                throw;
            }
        }

        private bool _HasInputErr(SQLiteConnection sqlConn, ref string errMsg)
        {
            var hasErr = false;
            // Only data rows, and only visible columns past the fixed and frozen ones, are
            // scanned.
            int firstRow = gdBase.Rows.Fixed + gdBase.Rows.Frozen;
            int firstCol = gdBase.Cols.Fixed + gdBase.Cols.Frozen;
            for (int i = firstRow; i < gdBase.Rows.Count; i++)
            {
                for (int j = firstCol; j < gdBase.Cols.Count; j++)
                {
                    var col = gdBase.Cols[j];
                    if (!col.Visible)
                    {
                        continue;
                    }
                    var cellRange = gdBase.GetCellRange(i, j);
                    // StyleNew gives this cell its own style, so the error color applies only to
                    // this cell.
                    var style     = cellRange.StyleNew;
                    var colName   = col.Name;
                    var cellData  = gdBase.GetData(i, j).TryParseString();

                    // 入力必須チェック
                    if ((bool)gdBase.GetData(i, (int)_EField.LC_LCA_USE_KBN))
                    {
                        // Only checked rows are validated. An error in the name column colors the
                        // cell and overwrites errMsg, so the last failing cell's message is the
                        // one kept.
                        switch (col.Index)
                        {
                            // エリア名称
                            case (int)_EField.LC_LCA_LCA_NM:
                            {
                                var errMessage = _CheckInputItemColumn(gdBase, colName, cellData);
                                if (errMessage != null)
                                {
                                    errMsg  = errMessage;
                                    hasErr  = true;
                                    style.BackColor = SSConst.m_ColorErr;
                                }

                                break;
                            }
                        }
                    }
                }
            }

            // The number of checked areas across all time bands is checked against the terminal
            // limit for the LC and mobile app device kinds. A message from this check replaces any
            // cell error message.
            var termCount    = DispItemList.Count(x => x.LC_LCA_USE_KBN == true);
            var connectTypes = ((IxgConsts.EDeviceKbn[])Enum.GetValues(typeof(IxgConsts.EDeviceKbn))).Where(x => Device.IsLc(x) || Device.IsMobileApp(x)).ToArray();
            var termHasErr   = ErrChkCommon.UpperLimitCheckTermCount(sqlConn, termCount, connectTypes);
            if (termHasErr != null)
            {
                errMsg  = termHasErr;
                hasErr  = true;
            }

            // Returns true when any error was found; when no specific message was set, the generic
            // list update warning is used.
            if (!hasErr)
            {
                return false;
            }

            if (string.IsNullOrEmpty(errMsg))
            {
                errMsg = MessageCommon.MsgWarListUpdate;
            }

            return true;
        }
        #endregion

#region デザイナ管理のコード
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListLca));
            this.gdBase = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
            this.lblInputRequired = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowEditFlagUpdate = true;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdBase.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // lblInputRequired
            // 
            this.lblInputRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInputRequired.AutoSize = true;
            this.lblInputRequired.BackColor = System.Drawing.Color.Transparent;
            this.lblInputRequired.ForeColor = System.Drawing.Color.Red;
            this.lblInputRequired.Location = new System.Drawing.Point(229, 9);
            this.lblInputRequired.Name = "lblInputRequired";
            this.lblInputRequired.Size = new System.Drawing.Size(35, 12);
            this.lblInputRequired.TabIndex = 7;
            this.lblInputRequired.Text = "label1";
            // 
            // ListLca
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.lblInputRequired);
            this.Controls.Add(this.gdBase);
            this.Name = "ListLca";
            this.Text = "ListElectricKeySetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblInputRequired;
        /// <summary>
        /// The grid that every method here reads from and writes to.
        /// </summary>
        public IxgC1FlexGrid gdBase;
#endregion
    }
}
