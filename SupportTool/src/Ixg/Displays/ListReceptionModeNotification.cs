/*
 * Shows a grid of rooms allowed to call reception-mode notifications (rows) against terminals able
 * to receive them (columns), and saves the chosen pairs as T_RECEPTION_MODE_NOTIFICATION records.
 * The constructor loads the stored pairs and the filtered room and terminal lists. It then builds
 * one column per terminal and one row per room, marks stored pairs as selected, and greys cells
 * whose column terminal is missing from the address books of the row room's sending terminals.
 * DoSave rejects rows with more than 500 selections, rebuilds the pair list from editable selected
 * cells, writes it against the loaded snapshot in one transaction and reloads that snapshot.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Displays;
using SupportTool.Ixg.Commons;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Displays
{
    public partial class ListReceptionModeNotification : IxgListBase, SupportTool.Forms.ICautionList
    {
        /// <summary>
        /// Rooms shown as grid rows, in row order; filled by _DataLoad and read by _GridDataSetup.
        /// </summary>
        private List<ListItem> _dispAllRoomList { get; set; } = new List<ListItem>();
        /// <summary>
        /// Terminals shown as selection columns, in column order;
        /// _CreateReceptionModeNotificationsTermCol adds one column per entry, so this must be
        /// loaded before _GridSetup runs.
        /// </summary>
        private List<ListItem> _dispAllTermList { get; set; } = new List<ListItem>();
        /// <summary>
        /// Pairs as stored in the database at load or last save; _GridDataSetup marks them
        /// selected, and DoSave passes them to OldNewUpdate as the old side of the comparison.
        /// </summary>
        private List<T_RECEPTION_MODE_NOTIFICATION> _oldReceptionModeNotificationList;

        /// <summary>
        /// The first three names become the fixed data columns (tou, room number, room name), and
        /// their int values are used as column indices in GetData; SELECT is the style key and name
        /// prefix of every terminal column.
        /// </summary>
        private enum _EField : int
        {
            TS_RECEPTION_NOTIFICATION_NODE_TOU_NO_CD,
            TS_RECEPTION_NOTIFICATION_NODE_ROOM_NO_CD,
            TS_RECEPTION_NOTIFICATION_NODE_ROOM_NM,
            TS_RECEPTION_NOTIFICATION_NODE_SELECT
        }

        private enum _ESelectPanel : int
        {
            MAIN,
        }

        /// <summary>
        /// Wraps either a room (for a row) or a terminal (for a column) in a TouRoomJoinInfo, so
        /// both lists sort and display through the same TOU_NO_CD and ROOM_NO_CD members.
        /// </summary>
        private class ListItem : IxgListBase.ListItemBase
        {
            public TouRoomJoinInfo<M_TERM> TouRoomTerm { get; }
            /// <summary>
            /// A room item carries no terminal (Data is null), so only the room members may be read
            /// from it.
            /// </summary>
            public ListItem(M_ROOM room)
            {
                TouRoomTerm = new TouRoomJoinInfo<M_TERM>(null, room.ROOM_ID);
            }
            /// <summary>
            /// A terminal item is joined to the room the terminal belongs to, which supplies the
            /// tou and room captions of its column.
            /// </summary>
            public ListItem(M_TERM term)
            {
                TouRoomTerm = new TouRoomJoinInfo<M_TERM>(term, term.ROOM_ID);
            }
        }

        // -------------------------------------------------------------------------------------------------------
        // Initialize
        // -------------------------------------------------------------------------------------------------------
        public ListReceptionModeNotification(SQLiteConnection sqlConn)
        {
            // The order matters: data must be loaded before columns are made from the terminal
            // list, rows and their tou/room codes must exist before _Grid_SetUnable looks them up,
            // and the selected text must be set before the combo and the stored pairs use it.
            try
            {
                // 初期化
                InitializeComponent();
                this.FontInit();

                // Sets the shared text that means "selected"; the combo items, the initial marks,
                // _HasInputErr and DoSave all compare cell data with this value.
                MethodCommon.ADDRESSCREATE_SELECTED = SSConstLanguage.LanguageData.AddLblGrid_2;

                // データの取得を行う
                _DataLoad(sqlConn);

                _SelectLinkPanelParamInit();

                // 読み込み開始
                gdBase.BeginUpdate();

                // グリッドの設定
                this._GridSetup();

                // グリッドのデータ設定
                this._GridDataSetup();

                //非活性化設定
                _Grid_SetUnable(sqlConn);

                // 読み込み終了
                this._GridSetupComplete(gdBase, null, null, null);
                // Adds the two annotation lines shown for this list.
                this._CautionListSet(new string[]
                {
                    SSConstLanguage.LanguageData.Get("TS_LBL_RECEPTION_NOTIFICATION_NODE_ANNOTATION"),
                    SSConstLanguage.LanguageData.Get("TS_LBL_RECEPTION_NOTIFICATION_NODE_NO_ANNOTATION"),
                });
            }
            catch (Exception ex)
            {
                // Load or setup failures are logged and shown to the user instead of being thrown
                // out of the constructor, so the control may open partly built.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // Runs even after an error, so the BeginUpdate above is always balanced.
                gdBase.EndUpdate();
            }
        }

        private void _DataLoad(DbConnection sqlConn)
        {
            try
            {
                // Keeps the stored pairs as the baseline for marking cells and for the old/new
                // update in DoSave.
                _oldReceptionModeNotificationList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_RECEPTION_MODE_NOTIFICATION>(sqlConn);

                // Rows are sorted by tou code, then by room number read as an integer; a
                // non-numeric room number sorts last, so "12", "101", "A1" come out in that order.
                _dispAllRoomList = SystemDataList.RoomList
                    .Where(x => Room.CanReceptionModeNotificationsCallRoom((ERoomKbn)x.ROOM_KBN))
                    .Select(x => new ListItem(x))
                    .OrderBy(x => x.TouRoomTerm.TOU_NO_CD)
                    .ThenBy(x => { int roomNo; return int.TryParse(x.TouRoomTerm.ROOM_NO_CD, out roomNo) ? roomNo : int.MaxValue; })
                    .ToList();

                // Terminals follow the same tou/room order as the rows, with the terminal number
                // as the last key, so columns of one room sit together.
                _dispAllTermList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn)
                    .Where(x => Device.CanReceiveReceptionModeNotificationsTerm((EDeviceKbn)x.TERM_KBN))
                    .Select(x => new ListItem(x))
                    .OrderBy(x => x.TouRoomTerm.TOU_NO_CD)
                    .ThenBy(x => { int roomNo; return int.TryParse(x.TouRoomTerm.ROOM_NO_CD, out roomNo) ? roomNo : int.MaxValue; })
                    .ThenBy(x => x.TouRoomTerm.Data.TERM_NO_CD)
                    .ToList();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
        }

        // -------------------------------------------------------------------------------------------------------
        // グリッド設定
        // -------------------------------------------------------------------------------------------------------
        private void _GridSetup()
        {
            // Sets up the first three enum names as the data columns; the terminal columns are
            // appended after them.
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)).Take(3), 3);
            // Header row 3 holds each terminal column's room caption; merging is switched off for
            // that row only.
            gdBase.Rows[3].AllowMerging = false;

            _CreateReceptionModeNotificationsTermCol();
        }

        private void _CreateReceptionModeNotificationsTermCol()
        {
            // Each column's name carries its TERM_ID, and header rows 2, 3 and 4 get the tou,
            // "room no / room name" and "term no / term name" captions.
            foreach (var dispTerm in _dispAllTermList)
            {
                Column newCol = gdBase.Cols.Add();

                gdBase.IxColumnInit(newCol, _EField.TS_RECEPTION_NOTIFICATION_NODE_SELECT.ToString(), false);

                newCol.Name = _GetTermColName(dispTerm.TouRoomTerm.Data.TERM_ID);
                // The tou caption is the header caption's Code1 followed by the tou number.
                gdBase.SetData(2, newCol.Index, MainDataList.HeaderCaptions["XX_TOU_NO"].Code1 + dispTerm.TouRoomTerm.TOU_NO_CD);
                gdBase.SetData(3, newCol.Index, dispTerm.TouRoomTerm.ROOM_NO_CD + " / " + dispTerm.TouRoomTerm.Room.ROOM_NM);
                gdBase.SetData(4, newCol.Index, dispTerm.TouRoomTerm.Data.TERM_NO_CD + " / " + dispTerm.TouRoomTerm.Data.TERM_NM);
            }
        }
        /// <summary>
        /// Builds the column name that _GetColTermId reverses, e.g. TERM_ID 42 gives
        /// "TS_RECEPTION_NOTIFICATION_NODE_SELECT_42".
        /// </summary>
        private string _GetTermColName(Int64 termId)
        {
            return _EField.TS_RECEPTION_NOTIFICATION_NODE_SELECT.ToString() + "_" + termId;
        }
        /// <summary>
        /// Strips the prefix from the column name and converts the rest, so
        /// "TS_RECEPTION_NOTIFICATION_NODE_SELECT_42" gives 42; a column not named by
        /// _GetTermColName fails the conversion.
        /// </summary>
        private Int64 _GetColTermId(int colIndex)
        {
            return Convert.ToInt64(gdBase.Cols[colIndex].Name.Replace(_EField.TS_RECEPTION_NOTIFICATION_NODE_SELECT.ToString() + "_", ""));
        }

        // -------------------------------------------------------------------------------------------------------
        // データ表示設定
        // -------------------------------------------------------------------------------------------------------
        private void _GridDataSetup()
        {
            try
            {
                // One drop-down instance is shared as the editor of every selection cell; its only
                // choices are empty and the selected text.
                ComboBox combo = new ComboBox();
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.Font = new Font(SSCommon.g_DefaultFont, 9);
                combo.Items.Add(string.Empty);
                combo.Items.Add(MethodCommon.ADDRESSCREATE_SELECTED);

                foreach (var dispRoom in _dispAllRoomList)
                {
                    // Columns 0 to 2 get the tou code, room number and room name that
                    // _Grid_SetUnable and DoSave later use to find the room again.
                    var newRow = gdBase.Rows.Add();
                    newRow[0] = dispRoom.TouRoomTerm.TOU_NO_CD;
                    newRow[1] = dispRoom.TouRoomTerm.ROOM_NO_CD;
                    newRow[2] = dispRoom.TouRoomTerm.Room.ROOM_NM;

                    foreach (var dispTerm in _dispAllTermList)
                    {
                        // Finds the terminal's column by name rather than by position.
                        var idx = gdBase.Cols[_GetTermColName(dispTerm.TouRoomTerm.Data.TERM_ID)].Index;
                        var editCell = gdBase.GetCellRange(newRow.Index, idx);
                        editCell.StyleNew.Editor = combo;

                        // A cell starts as selected only when a stored pair has this room and this
                        // terminal; all other cells stay empty.
                        if (_oldReceptionModeNotificationList.Any(x => x.ROOM_ID == dispRoom.TouRoomTerm.Room.ROOM_ID && x.NOTIFICATION_TERM_ID == dispTerm.TouRoomTerm.Data.TERM_ID))
                        {
                            editCell.Data = MethodCommon.ADDRESSCREATE_SELECTED;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
        }

        private void _Grid_SetUnable(SQLiteConnection sqlConn)
        {
            try
            {
                // All terminals are read here, not only the filtered receiving ones, because the
                // row room's sending terminals are picked from this list.
                var TermList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn).ToList();
                for (var rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; rowIndex++)
                {
                    //局番号からROOM_IDを取得して、親機子機のTERMリストを作成する、度数は辞書型で持つ
                    var roomId = SystemDataList.TouRoomDic.First(
                        x => x.Key.TOU_NO_CD == gdBase.GetData(rowIndex, (int)_EField.TS_RECEPTION_NOTIFICATION_NODE_TOU_NO_CD).ToString()).
                        First(x => x.ROOM_NO_CD == gdBase.GetData(rowIndex, (int)_EField.TS_RECEPTION_NOTIFICATION_NODE_ROOM_NO_CD).ToString()).
                        ROOM_ID;
                    // Collects, for the row's room, the entries of the address books of all its
                    // sending terminals; keys are terminal numbers.
                    var editTermNoDic = new Dictionary<string, List<string>>();
                    foreach (var term in TermList.Where(x => { return x.ROOM_ID == roomId && Device.CanSendReceptionModeNotificationsTerm((EDeviceKbn)x.TERM_KBN); }))
                    {
                        // Each call adds one sending terminal's address book to the same
                        // dictionary, so a column terminal listed in any of them counts as
                        // present.
                        SSCommon.DBAddressBookDataRead(sqlConn, term.TERM_NO_CD, ref editTermNoDic);
                    }
                    //列をループして登録項目がない箇所に灰色をつける。
                    for (int ColIndex = gdBase.Cols.Frozen + 1; ColIndex < gdBase.Cols.Count; ColIndex++)
                    {
                        // Splits header row 4 on space and slash characters and keeps the first
                        // piece, the terminal number, e.g. "0203 / Lobby" gives "0203".
                        var termNoCd = gdBase.GetData(
                            4, ColIndex).ToString().Split(" / ".ToCharArray())[0];
                        // A terminal that is not in the room's address books gets the uneditable
                        // colour in this row.
                        if (!editTermNoDic.ContainsKey(termNoCd))
                        {
                            gdBase.GetCellRange(rowIndex, ColIndex).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
        }

        private void _SelectLinkPanelParamInit()
        {
            // Builds the single select-panel part: a function label, a button caption, an empty
            // third label and a click handler.
            IxgSelectPanelPartsOneActionButtonWithAnnotation editParts = new IxgSelectPanelPartsOneActionButtonWithAnnotation();
            editParts.LabelSet(0, SSConstLanguage.LanguageData.SelLinkFunction);
            editParts.LabelSet(1, SSConstLanguage.LanguageData.Get("TS_BTN_RECEPTION_NOTIFICATION_NODE"));
            editParts.LabelSet(2, string.Empty);
            editParts.ButtonClick += _JumpScreenMode_OnButtonClick;
            SelectPanelPartsList = new List<IxgSelectPanelPartsBase>() { editParts };
        }

        private void _JumpScreenMode_OnButtonClick(object sender, int buttonNo)
        {
            // Takes the hosting form through the parent's parent and casts it to Parent; a
            // different host type makes the cast throw.
            Parent parentForm = (Parent)Parent.Parent.FindForm();
            // Selects the screen mode node in the tree menu and moves focus there; when the node
            // is not found, only an error is logged.
            if (parentForm.TreeMenuSelect("FU_SCREEN_MODE", false) != null)
            {
                parentForm.SysConfTreeMenu.Focus();
            }
            else
            {
                AppCommon.Logger.Error("SysConfTreeMenu[FU_SCREEN_MODE] NOT FOUND.");
            }
        }

        /// <summary>
        /// ファイル保存処理
        /// </summary>
        /// <returns></returns>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                // On a validation error, nothing is written and errMsg carries the message.
                if (_HasInputErr(ref errMsg))
                {
                    return false;
                }

                // The grid is read inside the transaction; the first callback argument is unused,
                // and writes go through sqlConn with trans.
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // Despite its name, this list collects the new pairs read from the grid.
                    var oldReceptionModeNotificationList = new List<T_RECEPTION_MODE_NOTIFICATION>();

                    for (var rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; rowIndex++)
                    {
                        var roomId = SystemDataList.TouRoomDic.First(
                            x => x.Key.TOU_NO_CD == gdBase.GetData(rowIndex, (int)_EField.TS_RECEPTION_NOTIFICATION_NODE_TOU_NO_CD).ToString()).
                            First(x => x.ROOM_NO_CD == gdBase.GetData(rowIndex, (int)_EField.TS_RECEPTION_NOTIFICATION_NODE_ROOM_NO_CD).ToString()).
                            ROOM_ID;

                        // Only columns after the frozen ones are scanned, i.e. the terminal
                        // columns.
                        for (int colIndex = gdBase.Cols.Frozen + 1; colIndex < gdBase.Cols.Count; colIndex++)
                        {
                            // A cell becomes a pair only if the grid reports it editable and it
                            // holds the selected text.
                            if (gdBase.IsCellEditable(rowIndex, colIndex) &&
                                SSCommon.TryParseString(gdBase.GetData(rowIndex, colIndex)).Equals(MethodCommon.ADDRESSCREATE_SELECTED))
                            {
                                oldReceptionModeNotificationList.Add(new T_RECEPTION_MODE_NOTIFICATION()
                                {
                                    ROOM_ID = roomId,
                                    NOTIFICATION_TERM_ID = _GetColTermId(colIndex)
                                });
                            }
                        }
                    }

                    try
                    {
                        // Gives the loaded snapshot and the new list to OldNewUpdate to bring the
                        // table in line with the grid; any failure rolls back and is rethrown.
                        NorveviaDbEntityLight.OldNewUpdate(sqlConn, _oldReceptionModeNotificationList, oldReceptionModeNotificationList);
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                });

                // Reloads the stored pairs so the next save compares against what was just
                // written.
                _oldReceptionModeNotificationList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_RECEPTION_MODE_NOTIFICATION>(sqlConn);

                // ファイル保存時にセルの編集をクリアする
                gdBase.CellsEditClear();

                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
        }

        private bool _HasInputErr(ref string errMsg)
        {
            // Checks each room row separately; one row over the limit is enough to fail.
            bool isErr = false;

            for (var rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; rowIndex++)
            {
                int callCnt = 0;
                for (int colIndex = gdBase.Cols.Frozen + 1; colIndex < gdBase.Cols.Count; colIndex++)
                {
                    if (gdBase.IsCellEditable(rowIndex, colIndex) &&
                        SSCommon.TryParseString(gdBase.GetData(rowIndex, colIndex)).Equals(MethodCommon.ADDRESSCREATE_SELECTED))
                    {
                        callCnt++;
                    }
                }

                // The limit is per row: 500 selected cells pass, 501 fail. A later failing row
                // writes the same message again.
                if (callCnt > 500)
                {
                    errMsg = SSConstLanguage.LanguageData.Get("MSG_WAR_RECEPTION_MODE_NOTIFICATION_OVER");
                    isErr = true;
                }
            }

            return isErr;
        }

        // -------------------------------------------------------------------------------------------------------
        // Dispose - Designer Code
        // -------------------------------------------------------------------------------------------------------
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, then lets the base class
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // -------------------------------------------------------------------------------------------------------
        // For Designer Code
        // -------------------------------------------------------------------------------------------------------
        #region "Designer"

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The grid control holding the room rows and terminal columns.
        /// </summary>
        public IxgC1FlexGrid gdBase;

        /// <summary>
        /// Creates the grid with five fixed rows, so data rows start at index 5 and header rows 2
        /// to 4 can hold the terminal captions.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ListReceptionModeNotification));
            this.gdBase = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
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
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue" +
    ";\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:" +
    "\"BackColor:AliceBlue;\";}\t";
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
            // ListReceptionModeNotification
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.gdBase);
            this.Name = "ListReceptionModeNotification";
            this.Text = "ListElectricKeySetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
