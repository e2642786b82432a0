/*
 * Shows 500 numbered slots in an editable grid, each pairing an M_MA record with an M_TERM record
 * of the IxwMa kind read from SQLite, and saves the user's changes back. The constructor loads
 * DispItemList, builds the columns, then binds the list to gdBase together with a change handler
 * for the use column and a per-row cell-state callback. Ticking the use box refreshes the row,
 * which fills in a default name and enables the name cell. DoSave validates, then in one
 * transaction assigns terminal numbers, diffs the new terms against the snapshot in _oldTermList,
 * runs the Newix conversion and commits. It then reloads, so the snapshot matches the database for
 * the next save.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using QuaviLin;
using SupportTool.Commons;
using SupportTool.Sql;
using SupportTool.Ixg.Controls;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;

namespace SupportTool.Ixg.Displays
{
    public class ListMa : IxgListBase
    {
        /// <summary>
        /// One entry per slot in MA number order. The grid row minus the fixed and frozen rows
        /// gives the index into this list.
        /// </summary>
        public List<ListItem> DispItemList { get; private set; } = new List<ListItem>();
        /// <summary>
        /// Snapshot from the last _DataLoad. DoSave diffs against _oldTermList and hands it to the
        /// converter, so both lists must be reloaded after every save.
        /// </summary>
        private List<M_MA> _oldMaList;
        private List<M_TERM> _oldTermList;

        /// <summary>
        /// Values double as grid column indexes, and the names become the column names in
        /// _GridSetup.
        /// </summary>
        private enum _EField
        {
            BK_MA_NO = 0,
            BK_MA_USE_KBN,
            BK_MA_NM,
        }

        public class ListItem : ListItemBase
        {
            /// <summary>
            /// Both this property and BK_MA_NM write straight through to Ma and Term, so grid edits
            /// change the objects DoSave stores.
            /// </summary>
            public int BK_MA_NO { get { return Ma.MA_NO; } set { Ma.MA_NO = value; } }
            public bool BK_MA_USE_KBN { get; set; }
            public string BK_MA_NM { get { return Term.TERM_NM; } set { Term.TERM_NM = value; } }
            public M_MA Ma { get; }
            public M_TERM Term { get; }

            public ListItem(M_MA ma, M_TERM term)
            {
                Ma = ma;
                Term = term;

                // A slot starts as used only when its MA record has a positive MA_ID, as a record
                // loaded from the table would.
                BK_MA_USE_KBN = (Ma.MA_ID > 0);
            }
        }

        public ListMa(SQLiteConnection sqlConn)
        {
            try
            {
                InitializeComponent();
                ControlExtensions.FontInit(this);

                // Data must exist before _GridSetupComplete binds DispItemList.
                this._DataLoad(sqlConn);

                gdBase.BeginUpdate();

                this._GridSetup();

                // Only the use column gets a change handler. _Grid_RowCellsStatusUpdate is the
                // per-row callback for enabling cells.
                this._GridSetupComplete(this.gdBase, DispItemList, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>
                {
                    {(int)_EField.BK_MA_USE_KBN, _OnMaUseChanged },
                }, _Grid_RowCellsStatusUpdate);
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e, e.Message);
                SSCommon.MessageError(e.Message);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        #region Data Setup

        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // Only terminals whose TERM_KBN is IxwMa are read, so terminals of other kinds never
            // appear in the diff.
            _oldTermList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn,$"{nameof(M_TERM.TERM_KBN)}={(int)IxgConsts.EDeviceKbn.IxwMa}").ToList();

            _oldMaList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_MA>(sqlConn).ToList();

            DispItemList.Clear();


            // Slots 1 to 500 always exist. A number with no stored record gets a blank M_MA
            // carrying just that number.
            for (var maNum = 1; maNum <= 500; maNum++)
            {
                var ma = _oldMaList.FirstOrDefault(x => x.MA_NO == maNum)?.Clone() ?? new M_MA() { MA_NO = maNum };
                // The term is matched by TERM_ID equal to the slot's MA_ID, which is the link
                // DoSave sets up on insert. Without a match, a new IxwMa term is made.
                var term = _oldTermList.FirstOrDefault(x => x.TERM_ID == ma.MA_ID)?.Clone() ?? new M_TERM() { TERM_KBN = (int)IxgConsts.EDeviceKbn.IxwMa };

                var item = new ListItem(ma, term);

                DispItemList.Add(item);
            }
        }

        #endregion

        #region Row/Col Setup

        private void _GridSetup()
        {
            // fixedColCnt is 1, the value of BK_MA_USE_KBN, so only the number column is fixed.
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), fixedColCnt: (int)_EField.BK_MA_USE_KBN);
        }

        #endregion

        #region Others

        private void _Grid_RowCellsStatusUpdate(int rowIndex, int startColIndex)
        {
            var colIndex = startColIndex;
            var useKbn = ((ListItem)gdBase.Rows[rowIndex].DataSource).BK_MA_USE_KBN;

            // A start column of 0 or 1 is raised to 2, so the name branch still runs. A start past
            // the name column skips it.
            colIndex = Math.Max(colIndex, (int)_EField.BK_MA_NM);

            if (colIndex == (int)_EField.BK_MA_NM)
            {
                // Converts the grid row to a list index. For example, with 1 fixed and 0 frozen
                // rows, grid row 4 is DispItemList[3].
                var dataRowFirstIndex = gdBase.Rows.Fixed + gdBase.Rows.Frozen;
                // A used row with an empty name gets the localized default text followed by its MA
                // number, so slot 12 ends in 12.
                if (useKbn && String.IsNullOrEmpty(DispItemList[rowIndex - dataRowFirstIndex].BK_MA_NM))
                    DispItemList[rowIndex - dataRowFirstIndex].BK_MA_NM = $"{SSConstLanguage.LanguageData.Get("MA_DEFAULT_TEXT")}{DispItemList[rowIndex - dataRowFirstIndex].BK_MA_NO}";
                // The name is editable only while the slot is in use.
                gdBase.CellsIsEnabledSet(rowIndex, (int)_EField.BK_MA_NM, useKbn);
            }



        }

        #endregion

        #region Event Handler

        private void _OnMaUseChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            try
            {
                // Passing false lets a caller change the flag without refreshing the row.
                if (cellStatusUpdate)
                {
                    gdBase.RowCellsStatusUpdate(rowIndex, (int)_EField.BK_MA_NM);
                }
            }
            catch (Exception e)
            {
                // Errors are only logged here; the user sees no message.
                AppCommon.Logger.Error(e, e.Message);
            }
        }

        #endregion

        #region Save

        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                // When this returns true, errMsg already holds the text to show and nothing is
                // written.
                if (this._HasInputErr(sqlConn, ref errMsg))
                {
                    return false;
                }

                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // Only used rows form the new term set, so terms of unticked rows are not in
                    // it.
                    var newDispItems = DispItemList.Where(x => x.BK_MA_USE_KBN).ToArray();
                    var updateTermList = newDispItems.Where(x => _oldTermList.Any(y => y.TERM_NO_CD == x.Term.TERM_NO_CD)).Select(x => x.Term).ToList();

                    //古い一覧にあって、新しい一覧にない、あるいは未登録の端末番号を新規に登録するのに使うリスト
                    var usedNoList =  NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn).Select(x => x.TERM_NO_CD).Except(DispItemList.Where(x => !x.BK_MA_USE_KBN).Select(x => x.Term.TERM_NO_CD)).ToList();

                    //未登録の場合未登録用の端末番号を設定
                    foreach (var term in DispItemList.Where(x => x.Term.TERM_ID == 0))
                    {
                        // Runs for every row without a stored term, used or not. Adding each new
                        // number to usedNoList stops two rows from getting the same number.
                        var newTermNo = Device.TermNoMaGetFreeNo(term.BK_MA_NO, usedNoList);

                        term.Term.TERM_NO_CD = newTermNo;
                        usedNoList.Add(newTermNo);
                    }

                    // Old and new term lists are compared. Deleted terms also remove their
                    // relations, and inserted terms are added to updateTermList for the converter.
                    NorveviaDbEntityLight.OldNewUpdate(sqlConn, _oldTermList, newDispItems.Select(x => x.Term),
                        deleteHandler: (__, term) => term.RelationDelete(sqlConn),
                        insertHandler: (__, term) =>
                        {
                            updateTermList.Add(term.Clone());

                            var ma = newDispItems.First(x => x.Term == term).Ma.Clone();
                            // Read right after the term insert, LastInsertRowId is the new term's
                            // row id. This is what lets _DataLoad match MA_ID to TERM_ID, so it
                            // must come before ma.Insert.
                            ma.MA_ID = sqlConn.LastInsertRowId;
                            ma.Insert(sqlConn);
                        });

                    // Gets the stored IxwMa terms and the kept plus newly inserted ones.
                    new SupportTool.Ixg.Models.NewixDataConverter(true).ConvertIxgToNewix(sqlConn, _oldTermList, updateTermList);

                    trans.Commit();
                });

                //保存後、画面を再表示する。
                _DataLoad(sqlConn);
                // Runs after the reload so the grid no longer shows edit marks for the saved
                // values.
                gdBase.CellsEditClear();

                return true;
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e, e.Message);
                // Rethrown after logging, so the caller decides how to report the failure.
                throw;
            }
        }

        private bool _HasInputErr(SQLiteConnection sqlConn, ref string errMsg)
        {
            var hasInputErr = false;

            // Fixed plus frozen gives the first data row and column, so header cells are never
            // checked.
            var dispRowFirstIndex = gdBase.Rows.Fixed + gdBase.Rows.Frozen;
            var dispColFirstIndex = gdBase.Cols.Fixed + gdBase.Cols.Frozen;

            //未入力チェック
            //全行回す
            for (int rowIndex = dispRowFirstIndex; rowIndex < gdBase.Rows.Count; rowIndex++)
            {
                //全てのカラムを回す
                for (int colIndex = dispColFirstIndex; colIndex < gdBase.Cols.Count; colIndex++)
                {
                    Column col = gdBase.Cols[colIndex];

                    //対象のカラムが表示対象設定で表示されていない場合入力値チェック対象外
                    if (col.Visible != true)
                        continue;

                    //対象のセルのスタイルを取得
                    var cellRange = gdBase.GetCellRange(rowIndex, colIndex);
                    var cellStyle = cellRange.StyleNew;

                    //入力値取得
                    var colName = col.Name;
                    var inputValue = SSCommon.TryParseString(gdBase.GetData(rowIndex, colIndex));

                    //対象データが不要な場合チェック対象外

                    if (!(bool)gdBase.GetData(rowIndex, (int)_EField.BK_MA_USE_KBN))
                        continue;

                    // Only the name column is validated; other columns pass.
                    switch (col.Index)
                    {
                        case (int)_EField.BK_MA_NM:
                            // null means valid. When several cells fail, errMsg keeps the message
                            // from the last one.
                            var chkResult = _CheckInputItemColumn(gdBase, colName, inputValue);
                            if (chkResult != null)
                            {
                                errMsg = chkResult;
                                hasInputErr = true;
                                // The failing cell turns the error colour, and checking still goes
                                // on through the other rows.
                                cellStyle.BackColor = SSConst.m_ColorErr; //エラーならここで赤く
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            // Used slots are checked against the limit shared by MA and mobile app device kinds.
            var maCnt = DispItemList.Count(x => x.BK_MA_USE_KBN);
            var deviceTypes = Enum.GetValues(typeof(IxgConsts.EDeviceKbn)).Cast<IxgConsts.EDeviceKbn>()
                .Where(x => Device.IsMa(x) || Device.IsMobileApp(x)).ToArray();
            //MA,モバイル台数上限チェック
            var chkMessage = ErrChkCommon.UpperLimitCheckTermCount(sqlConn, maCnt, deviceTypes);
            if (chkMessage != null)
            {
                errMsg = chkMessage;
                hasInputErr = true;
            }

            // false means no error was found.
            if (!hasInputErr)
                return false;

            // Falls back to a generic list warning when no check set a message.
            if (String.IsNullOrEmpty(errMsg))
                errMsg = MessageCommon.MsgWarListUpdate;
            return true;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListMa));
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
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}" +
    "\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackCo" +
    "lor:AliceBlue;\";}\t";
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
            // ListMa
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.lblInputRequired);
            this.Controls.Add(this.gdBase);
            this.Name = "ListMa";
            this.Text = "ListElectricKeySetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblInputRequired;
        /// <summary>
        /// Public, so code outside this class can reach the grid.
        /// </summary>
        public Controls.IxgC1FlexGrid gdBase;
    }



    #endregion
}
