/*
 * Edits which QR-card unlock terminals serve which rooms, as a grid of room rows by terminal
 * columns, and saves the choices to the QR unlock area table. The constructor loads the stored
 * area rows, the rooms and the IxgDm7 terminals. It then builds the header and term columns, and
 * fills each room-by-terminal cell with a two-item combo. Stored pairs start out showing the
 * selected text. DoSave reads every editable cell showing that text back into room/terminal pairs,
 * applies them against the last loaded rows in one transaction, and then reloads those rows as the
 * next baseline.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static SupportTool.Controls.IxC1FlexGridExtensions;
using static SupportTool.Ixg.Controls.ControlExtensions;
using static SupportTool.Ixg.Controls.IxgC1FlexGridExtensions;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// QRカード解錠端末エリア画面
    /// </summary>
    public class ListQRUnlockArea : IxgListBase
    {
        /// <summary>
        /// One grid entry: a room row (Term null, TouRoom built from the room ID) or a terminal
        /// column (TouRoom built from the terminal's room ID). TouRoom supplies the codes used for
        /// sorting and captions.
        /// </summary>
        private class ListItem : ListItemBase
        {
            public TouRoomJoinInfo<M_TERM> TouRoom { get; }
            public M_TERM Term { get; }
            public ListItem(M_ROOM room)
                : base()
            {
                TouRoom = new TouRoomJoinInfo<M_TERM>(null, room.ROOM_ID);
                Term = null;
            }
            public ListItem(M_TERM term)
                : base()
            {
                TouRoom = new TouRoomJoinInfo<M_TERM>(term, term.ROOM_ID);
                Term = term;
            }
        }

        /// <summary>
        /// Rows as last read from the table; DoSave diffs the grid against them and then replaces
        /// them with a fresh read.
        /// </summary>
        private List<T_QR_CODE_UNLOCK_AREA> _oldQRUnlockAreaList;
        private List<ListItem> _allRoomList { get; set; } = new List<ListItem>();
        private List<ListItem> _allTermList { get; set; } = new List<ListItem>();
        /// <summary>
        /// Joins the column prefix and the terminal ID in term column names, which GetColTermId
        /// splits apart again.
        /// </summary>
        private const string COL_NAME_SEPARATE_TEXT = "_";

        private IContainer components;
        public IxgC1FlexGrid gdBase;

        /// <summary>
        ///  _EField 位置固定
        /// </summary>
        private enum _EField
        {
            /// <summary>
            /// The first three names become the left-hand room columns through Take(3) in
            /// _GridSetup; the fourth is only the key and name prefix of the terminal columns.
            /// </summary>
            FU_QR_UNLOCK_AREA_TOU_NO_CD,
            FU_QR_UNLOCK_AREA_ROOM_NO_CD,
            FU_QR_UNLOCK_AREA_ROOM_NM,

            FU_QR_UNLOCK_AREA_SELECT,
        }

        #region public メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListQRUnlockArea(SQLiteConnection sqlConn)
        {
            try
            {
                this.InitializeComponent();
                this.FontInit();
                // Set before the grid is filled, because the combo items, the preselection and
                // DoSave all compare against this shared text.
                MethodCommon.ADDRESSCREATE_SELECTED = SSConstLanguage.LanguageData.AddLblGrid_2;
                this._DataLoad(sqlConn);
                // Any failure is logged and shown here rather than rethrown, and EndUpdate in
                // finally always runs.
                this.gdBase.BeginUpdate();
                this._GridSetup();
                this._GridDataSetup();
                _GridSetupComplete(this.gdBase, null, null, null);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// データ読込
        /// </summary>
        /// <param name="sqlConn"></param>
        private void _DataLoad(DbConnection sqlConn)
        {
            this._oldQRUnlockAreaList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_QR_CODE_UNLOCK_AREA>(sqlConn);
            // Only rooms of the room kinds that can hold a QR unlock area become rows.
            this._allRoomList = SystemDataList.RoomList
                .Where(x => x.ROOM_KBN == (int)QuaviLin.IxgConsts.ERoomKbn.MasterRoom || x.ROOM_KBN == (int)QuaviLin.IxgConsts.ERoomKbn.Tenant || x.ROOM_KBN == (int)QuaviLin.IxgConsts.ERoomKbn.Residence)
                .Select(x => new ListItem(x))
                .ToList()
                .OrderBy(x => x.TouRoom.TOU_NO_CD)
                .ThenBy(x => int.TryParse(x.TouRoom.ROOM_NO_CD, out int int_RoomNo) ? int_RoomNo : int.MaxValue)
                .ToList();

            // Only IxgDm7 terminals are fetched, so each gets its own column; ties on building and
            // room fall back to the terminal number.
            this._allTermList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn,
                $"{nameof(M_TERM.TERM_KBN)} IN ({(int)QuaviLin.IxgConsts.EDeviceKbn.IxgDm7})")
                .Select(x => new ListItem(x))
                .ToList()
                .OrderBy(x => x.TouRoom.TOU_NO_CD)
                .ThenBy(x => int.TryParse(x.TouRoom.ROOM_NO_CD, out int int_RoomNo) ? int_RoomNo : int.MaxValue)
                .ThenBy(x => x.Term.TERM_NO_CD)
                .ToList();
        }

        /// <summary>
        /// グリッド設定
        /// </summary>
        private void _GridSetup()
        {
            this.gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)).Take(3), 3);
            // Keeps row 4 from merging, since it holds a distinct name and device-type caption per
            // terminal column.
            this.gdBase.Rows[4].AllowMerging = false;
            this.CreateQRUnlockTermCol();
        }

        /// <summary>
        /// QRカード解錠端末別の列作成
        /// </summary>
        private void CreateQRUnlockTermCol()
        {
            foreach (var listItem in this._allTermList)
            {
                var newCol = gdBase.Cols.Add();
                gdBase.IxColumnInit(newCol, _EField.FU_QR_UNLOCK_AREA_SELECT.ToString(), false);
                newCol.Name = GetTermColName(listItem.Term.TERM_ID);

                // Header rows 2–4 of each terminal column show, in order, the building caption
                // plus number, "room / terminal number", and "terminal name / device type".
                string touNoCap = MainDataList.HeaderCaptions["XX_TOU_NO"].Code1;
                this.gdBase.SetData(2, newCol.Index, touNoCap + listItem.TouRoom.TOU_NO_CD);
                this.gdBase.SetData(3, newCol.Index, listItem.TouRoom.ROOM_NO_CD + " / " + listItem.Term.TERM_NO_CD);
                this.gdBase.SetData(4, newCol.Index, listItem.Term.TERM_NM + " / " + MainDataList.DeviceTypes[listItem.Term.TERM_KBN.ToString()].KeyName);
            }
        }

        /// <summary>
        /// グリッド左側のデータセットアップ
        /// </summary>
        private void _GridDataSetup()
        {
            // A single combo instance is shared as the editor of every terminal cell; its items
            // are blank (not assigned) and the selected text.
            ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Font = new Font(SSCommon.g_DefaultFont, 9.0f) };
            comboBox.Items.Add(string.Empty);
            comboBox.Items.Add(MethodCommon.ADDRESSCREATE_SELECTED);

            foreach (ListItem dispRoom in this._allRoomList)
            {
                Row row = this.gdBase.Rows.Add();
                row[0] = dispRoom.TouRoom.TOU_NO_CD;
                row[1] = dispRoom.TouRoom.ROOM_NO_CD;
                row[2] = dispRoom.TouRoom.Room.ROOM_NM;

                foreach (ListItem dispTerm in this._allTermList)
                {
                    // The column is found by name rather than by position, so the terminal-to-cell
                    // mapping does not depend on column order.
                    int colIdx = gdBase.Cols[GetTermColName(dispTerm.Term.TERM_ID)].Index;
                    CellRange cell = this.gdBase.GetCellRange(row.Index, colIdx);
                    cell.StyleNew.Editor = comboBox;

                    // 部屋IDと端末IDが同じなら、選択済みフラグを立てる
                    if (this._oldQRUnlockAreaList.Any(x => x.ROOM_ID == (dispRoom.TouRoom.Room.ROOM_ID)
                        && x.SCAN_TERM_ID == dispTerm.Term.TERM_ID))
                        cell.Data = MethodCommon.ADDRESSCREATE_SELECTED;
                }
            }
        }

        /// <summary>
        /// 端末idから端末列名文字列作成
        /// </summary>
        /// <param name="termId"></param>
        /// <returns></returns>
        private string GetTermColName(long termId)
            => _EField.FU_QR_UNLOCK_AREA_SELECT.ToString() + COL_NAME_SEPARATE_TEXT + termId;

        /// <summary>
        /// 端末列インデックスから端末IDを取得
        /// </summary>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        private long GetColTermId(int colIndex)
            => Convert.ToInt64(gdBase.Cols[colIndex].Name.Replace(_EField.FU_QR_UNLOCK_AREA_SELECT.ToString() + COL_NAME_SEPARATE_TEXT, ""));

        /// <summary>
        /// データ保存
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                SQLCommon.Transaction(sqlConn, (_conn, _trans) =>
                {
                    List<T_QR_CODE_UNLOCK_AREA> inputQRUnlockAreaList = new List<T_QR_CODE_UNLOCK_AREA>();
                    // Walks only the data rows below the fixed header rows. A cell counts only if
                    // it is editable and shows the selected text; blank cells produce no pair.
                    for (int r = this.gdBase.Rows.Fixed; r < this.gdBase.Rows.Count; r++)
                    {
                        for (int c = this.gdBase.Cols.Frozen + 1; c < this.gdBase.Cols.Count; c++)
                        {
                            if (!this.gdBase.IsCellEditable(r, c)) continue;
                            if (SSCommon.TryParseString(this.gdBase.GetData(r, c)) != MethodCommon.ADDRESSCREATE_SELECTED) continue;

                            // The room is recovered by matching the building and room codes shown
                            // in columns 0 and 1 against the loaded room list; the first match
                            // wins.
                            long roomId = this._allRoomList.Find(x => x.TouRoom.TOU_NO_CD == gdBase.GetData(r, 0).ToString()
                                && x.TouRoom.ROOM_NO_CD == gdBase.GetData(r, 1).ToString()).TouRoom.Room.ROOM_ID;

                            inputQRUnlockAreaList.Add(new T_QR_CODE_UNLOCK_AREA()
                            {
                                ROOM_ID = roomId,
                                SCAN_TERM_ID = GetColTermId(c),
                            });
                        }
                    }

                    try
                    {
                        // Inserts and deletes are worked out from the old list versus the grid
                        // pairs. On any failure the transaction is rolled back and the exception
                        // is rethrown to the outer handler.
                        NorveviaDbEntityLight.OldNewUpdate(sqlConn, this._oldQRUnlockAreaList, inputQRUnlockAreaList);
                        _trans.Commit();
                    }
                    catch
                    {
                        _trans.Rollback();
                        throw;
                    }
                });

                // Reloaded after commit so that a second save diffs against what is now stored,
                // not the pre-save rows.
                this._oldQRUnlockAreaList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_QR_CODE_UNLOCK_AREA>(sqlConn);
                this.gdBase.CellsEditClear();

                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                // The error is logged and rethrown to the caller, so a failed save never returns
                // false from here.
                throw;
            }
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

        /// <summary>
        /// Starts the grid with five rows, all fixed as headers; room rows are added later by
        /// _GridDataSetup.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ListQRUnlockArea));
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
            this.gdBase.Location = new Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = ScrollBars.Vertical;
            this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
            this.gdBase.Size = new Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // ListQRUnlockArea
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(300, 300);
            this.Controls.Add(this.gdBase);
            this.Name = "ListQRUnlockArea";
            this.Text = "ListElectricKeySetting";
            ((ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
