/*
 * Shows one grid row for each room of kind 4 or 2 that has a terminal of kind 14, 15 or 19. For
 * each row the user can pick up to eight callee terminals and one mobile call room; the entries
 * are checked and then written back to T_GUARD and M_ROOM. Loading builds ListItem rows whose slot
 * properties forward into CallManagement objects, and the grid's column names are built to match
 * those property names while column indexes are read as _EField ordinals, so all three must stay
 * aligned. Typed edits reach the slots through the cell-update delegates registered in the
 * constructor, while the two select buttons open ManagementSelectDialog and overwrite a row in
 * place. DoSave runs _HasInputErr first, writes only rows flagged EDIT_ROW inside one transaction,
 * then reloads the cached rooms and rebuilds DispItemList from the database.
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
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using SupportTool.Ixg.Models;
using SupportTool.Sql;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// Keeps the loaded snapshots (the _old* fields) apart from DispItemList, the editable copy
    /// bound to gdBase; cell colors and save decisions compare the two.
    /// </summary>
    public class ListGuardBtnList : IxgListBase
    {
        /// <summary>
        /// Rows shown in gdBase, one ListItem per room, in grid order. _DataLoad replaces the whole
        /// list, so a grid row maps to the list index found by subtracting the fixed and frozen row
        /// count.
        /// </summary>
        public List<ListItem> DispItemList { get; private set; }
        /// <summary>
        /// Cached room rows of kind 4 or 2 as loaded. ListItem rows hold clones, so these keep the
        /// stored GUARD_MOBILE_ROOM_ID that DispManagementSelectRoom compares against.
        /// </summary>
        private List<M_ROOM> _oldRoomResidenceList;
        /// <summary>
        /// Every T_GUARD row as loaded. DoSave compares edited rows against it, and
        /// DispManagementSelectTerminal uses it to tell unchanged slots from changed ones.
        /// </summary>
        private List<T_GUARD> _oldGuardBtnList;
        /// <summary>
        /// Selectable terminals joined with their tou and room codes; SetTermInfo resolves typed
        /// terminal numbers against this list.
        /// </summary>
        private List<TouRoomJoinInfo<M_TERM>> _oldTermManagementList;
        /// <summary>
        /// Rooms selectable as mobile call targets, joined with their codes; SetRoomInfo resolves
        /// typed tou and room codes against this list.
        /// </summary>
        private List<TouRoomJoinInfo<M_ROOM>> _oldRoomManagementList;
        /// <summary>
        /// Number of callee slots per room. It also sets the minimum slot-array length in ListItem
        /// and the suffix length that ColumnNameChange strips.
        /// </summary>
        private const int _TERM_NUM = 8;
        /// <summary>
        /// Columns per slot (terminal number, tou code, room code, terminal name), which is the
        /// stride between one slot's columns and the next in _EField.
        /// </summary>
        private const int _TERM_COL_NUM = 4;

        private IContainer components;
        /// <summary>
        /// The single grid on this display; its column indexes are used as _EField values
        /// throughout.
        /// </summary>
        public IxgC1FlexGrid gdBase;

        /// <summary>
        /// Data must be loaded before _GridSetupComplete receives DispItemList, and the columns
        /// must exist before the cell handlers are attached. Errors are logged and shown rather
        /// than thrown, so a failed load leaves a partial display instead of failing construction.
        /// </summary>
        public ListGuardBtnList(SQLiteConnection sqlConn)
        {
            try
            {
                InitializeComponent();
                this.FontInit();

                _DataLoad(sqlConn);

                this.gdBase.BeginUpdate();
                _GridSetup();
                // The keys are _EField ordinals written as literals: 4, 8 … 32 are
                // TERM_NO_CD_CALL_1 to _8 (4 + (n - 1) * 4), and 37 and 38 are the mobile tou and
                // room columns. They must be kept in step with the enum by hand.
                _GridSetupComplete(this.gdBase, this.DispItemList, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>
                {
                    { 4,  _OnTermNoChanged1 },
                    { 8,  _OnTermNoChanged2 },
                    { 12, _OnTermNoChanged3 },
                    { 16, _OnTermNoChanged4 },
                    { 20, _OnTermNoChanged5 },
                    { 24, _OnTermNoChanged6 },
                    { 28, _OnTermNoChanged7 },
                    { 32, _OnTermNoChanged8 },
                    { 37, _OnMobileCallTouNoChanged },
                    { 38, _OnMobileCallRoomNoChanged },
                });

                // Button cells in the two select columns open the pickers through this handler.
                this.gdBase.ButtonCellClick += this._grid_OnButtonCellClick;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // Runs even when setup throws, so the update batch is always closed.
                this.gdBase.EndUpdate();
            }
        }
        /// <summary>
        /// Rebuilds every snapshot and DispItemList from the database and SystemDataList. DoSave
        /// calls it again after a save, so SystemDataList must already be reloaded by then for the
        /// rebuilt rows to show saved room data.
        /// </summary>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            var selectableTermList = SelectableTermsGet(sqlConn).ToList();
            var selectableRoomList = SelectableRoomsGet(sqlConn).ToList();

            // Only decides which rooms get a row: a room appears only when at least one terminal
            // of kind 14, 15 or 19 is assigned to it.
            var oldTermResidenceList = sqlConn.SelectFetchToNewInstances<M_TERM>(
                sqlWhere: $"{nameof(M_TERM.TERM_KBN)} IN (14, 15, 19)"
            ).ToList();

            this._oldRoomResidenceList = SystemDataList.RoomList.Where(x =>
                x.ROOM_KBN == 4 || x.ROOM_KBN == 2
            ).ToList();
            // Aggregate only appends each item, the same as a Select; each entry is joined through
            // the item's own ROOM_ID to get its tou and room codes.
            this._oldTermManagementList = selectableTermList.Aggregate(new List<TouRoomJoinInfo<M_TERM>>(), (list, x) =>
            {
                list.Add(new TouRoomJoinInfo<M_TERM>(x, x.ROOM_ID));
                return list;
            }).ToList();
            this._oldRoomManagementList = selectableRoomList.Aggregate(new List<TouRoomJoinInfo<M_ROOM>>(), (list, x) =>
            {
                list.Add(new TouRoomJoinInfo<M_ROOM>(x, x.ROOM_ID));
                return list;
            }).ToList();
            // All guard rows, unfiltered; each ListItem picks out its own room's rows.
            this._oldGuardBtnList = sqlConn.SelectFetchToNewInstances<T_GUARD>();

            // Each row gets a clone of its room, so edits never touch _oldRoomResidenceList. It
            // also gets that room's guard rows and the full selectable terminal list used to
            // resolve guard TERM_IDs. Rows sort by tou code as text, then by room code as a
            // number, with non-numeric room codes last: room codes "10", "2", "A" come out as 2,
            // 10, A.
            this.DispItemList = this._oldRoomResidenceList
                .Where(x => oldTermResidenceList.Any(y => y.ROOM_ID == x.ROOM_ID))
                .Select(x => new ListItem(
                    roomResidence: x.Clone(),
                    callManagementArray: this._oldGuardBtnList
                        .Where(y => y.ROOM_ID == x.ROOM_ID)
                        .ToArray(),
                    termManagement: selectableTermList
                ))
                .OrderBy(x => x.DS_GUARD_BTN_LIST_TOU_NO_CD)
                .ThenBy(x => int.TryParse(x.DS_GUARD_BTN_LIST_ROOM_NO_CD, out int roomNo) ? roomNo : int.MaxValue)
                .ToList();
        }
        /// <summary>
        /// Builds columns in exactly _EField order, because the rest of the class indexes
        /// gdBase.Cols by casting _EField values. Reordering any call here shifts every index after
        /// it.
        /// </summary>
        private void _GridSetup()
        {
            // Take keeps the four leading fields (tou, room, name, device select button), because
            // TERM_NO_CD_CALL_1 has ordinal 4.
            string[] fieldNames = Enum.GetNames(typeof(_EField)).Take((int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_1).ToArray();
            this.gdBase.RowsColsSetup(fieldNames, 3);
            // Adds four columns per slot. The _CALL_1 names lose their suffix in ColumnNameChange
            // and _AddDetailColumn appends _i, giving names such as
            // DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_3 that match the enum and the ListItem properties.
            // Only the terminal number column stays editable; the other three are filled by
            // lookup.
            for (int i = 1; i <= _TERM_NUM; i++)
            {
                this._AddDetailColumn(this.ColumnNameChange(_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_1.ToString()), i, true).StyleDisplay.BackColor = SSConst.m_ColorEditable;
                Column touCol = this._AddDetailColumn(this.ColumnNameChange(_EField.DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_1.ToString()), i, true);
                touCol.AllowEditing = false;
                touCol.StyleDisplay.BackColor = SSConst.m_TitleGridColor;
                Column roomCol = this._AddDetailColumn(this.ColumnNameChange(_EField.DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_1.ToString()), i, true);
                roomCol.AllowEditing = false;
                roomCol.StyleDisplay.BackColor = SSConst.m_TitleGridColor;
                Column termNmCol = this._AddDetailColumn(this.ColumnNameChange(_EField.DS_GUARD_BTN_LIST_TERM_NM_CALL_1.ToString()), i, true);
                termNmCol.AllowEditing = false;
                termNmCol.StyleDisplay.BackColor = SSConst.m_TitleGridColor;
            }

            // Mobile call columns take no suffix (flag false, number 0), so their names are the
            // enum names as they stand.
            this._AddDetailColumn(_EField.DS_GUARD_BTN_LIST_ROOM_SELECT_BTN.ToString(), 0, false);
            this._AddDetailColumn(_EField.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL.ToString(), 0, false);
            this._AddDetailColumn(_EField.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL.ToString(), 0, false);
            this._AddDetailColumn(_EField.DS_GUARD_BTN_LIST_ROOM_NM_MOBILE_CALL.ToString(), 0, false);

            // Every non-fixed column, including the new detail columns, takes part in merging.
            for (int i = this.gdBase.Cols.Fixed; i < this.gdBase.Cols.Count; i++)
                this.gdBase.Cols[i].AllowMerging = true;

            // The device select column only hosts a button; clicks go through
            // _grid_OnButtonCellClick rather than the editor.
            this.gdBase.Cols[(int)_EField.DS_GUARD_BTN_LIST_DEVICE_SELECT_BTN].AllowEditing = false;
            this.gdBase.Cols[(int)_EField.DS_GUARD_BTN_LIST_DEVICE_SELECT_BTN].Editor = new GridButton();
            this.gdBase.Cols[(int)_EField.DS_GUARD_BTN_LIST_DEVICE_SELECT_BTN].Editor.Text
                = SSConstLanguage.LanguageData.Get("BTN_SELECT");

            // The room select button column is also kept out of sorting and filtering.
            this.gdBase.Cols[(int)_EField.DS_GUARD_BTN_LIST_ROOM_SELECT_BTN].AllowEditing = false;
            this.gdBase.Cols[(int)_EField.DS_GUARD_BTN_LIST_ROOM_SELECT_BTN].AllowSorting = false;
            this.gdBase.Cols[(int)_EField.DS_GUARD_BTN_LIST_ROOM_SELECT_BTN].AllowFiltering = C1.Win.C1FlexGrid.AllowFiltering.None;
            this.gdBase.Cols[(int)_EField.DS_GUARD_BTN_LIST_ROOM_SELECT_BTN].Editor = new GridButton();
            this.gdBase.Cols[(int)_EField.DS_GUARD_BTN_LIST_ROOM_SELECT_BTN].Editor.Text
                = SSConstLanguage.LanguageData.Get("BTN_SELECT");
            // The mobile room name is filled by SetRoomInfo or the room dialog, so it gets the
            // read-only header color.
            this.gdBase.Cols[(int)_EField.DS_GUARD_BTN_LIST_ROOM_NM_MOBILE_CALL].StyleDisplay.BackColor = SSConst.m_TitleGridColor;
        }
        /// <summary>
        /// Inserts each column just before the current last column, so whatever column ends the
        /// grid stays last and new columns line up in call order. Header text and style come from
        /// MainDataList keyed by the base name, so strBaseXmlKeyName must be the unsuffixed key.
        /// With flg true the name gets an _N suffix; a nonzero intConnectNo appends N to the Code3
        /// header text, for example Code3 plus 3.
        /// </summary>
        private Column _AddDetailColumn(string strBaseXmlKeyName, int intConnectNo, bool flg)
        {
            Column col = this.gdBase.Cols.Insert(this.gdBase.Cols.Count - 1);
            ListHeaderData hd = MainDataList.HeaderCaptions[strBaseXmlKeyName];
            ListHeaderStyle hs = MainDataList.HeaderStyles[strBaseXmlKeyName];
            if (flg == true)
            {
                col.Name = strBaseXmlKeyName + "_" + intConnectNo.ToString("D1");
            }
            else
            {
                col.Name = strBaseXmlKeyName;
            }

            string strHeaderIndex3;
            if (intConnectNo == 0)
            {
                strHeaderIndex3 = hd.Code3;
            }
            else
            {
                strHeaderIndex3 = hd.Code3 + intConnectNo.ToString();
            }

            // Fills header rows 0 to 4, matching the five fixed rows set in InitializeComponent.
            this.gdBase.SetData(0, col.Index, hd.Code1);
            this.gdBase.SetData(1, col.Index, hd.Code2);
            this.gdBase.SetData(2, col.Index, strHeaderIndex3);
            this.gdBase.SetData(3, col.Index, hd.Code4);
            this.gdBase.SetData(4, col.Index, hd.Code5);
            col.Width = hs.Width;
            // A CHECKBOX style makes a centered bool column; every other style gives a string
            // column.
            switch (hs.SetControl)
            {
                case "CHECKBOX":
                    col.DataType = typeof(bool);
                    col.ImageAlign = ImageAlignEnum.CenterCenter;
                    break;
                default:
                    col.DataType = typeof(string);
                    col.TextAlignFixed = TextAlignEnum.LeftCenter;
                    break;
            }
            return col;
        }
        /// <summary>
        /// Cols[e.Col].Index equals e.Col. Only the two select-button columns react, and button
        /// cells in any other column are ignored.
        /// </summary>
        private void _grid_OnButtonCellClick(object sender, RowColEventArgs e)
        {
            switch (this.gdBase.Cols[e.Col].Index)
            {
                case (int)_EField.DS_GUARD_BTN_LIST_DEVICE_SELECT_BTN:
                    DispManagementSelectTerminal(e.Row);
                    break;
                case (int)_EField.DS_GUARD_BTN_LIST_ROOM_SELECT_BTN:
                    DispManagementSelectRoom(e.Row);
                    break;
            }
            //デバッグ確認用
            Console.WriteLine($"Row:{e.Row}, Col:{e.Col}");
        }

        /// <summary>
        /// Registered for TERM_NO_CD_CALL_1; the seven handlers below differ only in the column
        /// they pass. When cellStatusUpdate is false nothing happens, so the slot keeps its
        /// previous lookup data.
        /// </summary>
        private void _OnTermNoChanged1(int rowIndex, bool cellStatusUpdate = true)
        {
            if (cellStatusUpdate)
            {
                _CallManagementDevice(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_1);
            }
        }
        private void _OnTermNoChanged2(int rowIndex, bool cellStatusUpdate = true)
        {
            if (cellStatusUpdate)
            {
                _CallManagementDevice(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_2);
            }
        }
        private void _OnTermNoChanged3(int rowIndex, bool cellStatusUpdate = true)
        {
            if (cellStatusUpdate)
            {
                _CallManagementDevice(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_3);
            }
        }
        private void _OnTermNoChanged4(int rowIndex, bool cellStatusUpdate = true)
        {
            if (cellStatusUpdate)
            {
                _CallManagementDevice(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_4);
            }
        }
        private void _OnTermNoChanged5(int rowIndex, bool cellStatusUpdate = true)
        {
            if (cellStatusUpdate)
            {
                _CallManagementDevice(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_5);
            }
        }
        private void _OnTermNoChanged6(int rowIndex, bool cellStatusUpdate = true)
        {
            if (cellStatusUpdate)
            {
                _CallManagementDevice(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_6);
            }
        }
        private void _OnTermNoChanged7(int rowIndex, bool cellStatusUpdate = true)
        {
            if (cellStatusUpdate)
            {
                _CallManagementDevice(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_7);
            }
        }
        private void _OnTermNoChanged8(int rowIndex, bool cellStatusUpdate = true)
        {
            if (cellStatusUpdate)
            {
                _CallManagementDevice(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_8);
            }
        }

        /// <summary>
        /// Registered for the mobile tou code column; the next handler covers the room code column,
        /// and both run the same refresh.
        /// </summary>
        private void _OnMobileCallTouNoChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            if (cellStatusUpdate)
            {
                _CallManagementRoom(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL);
            }
        }
        private void _OnMobileCallRoomNoChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            if (cellStatusUpdate)
            {
                _CallManagementRoom(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL);
            }
        }

        /// <summary>
        /// The existence result of SetTermInfo is dropped here. A number that matches nothing
        /// leaves the slot blank apart from the number, and the error only shows when _HasInputErr
        /// runs at save time.
        /// </summary>
        private void _CallManagementDevice(int rowIndex, int colIndex)
        {
            SetTermInfo(rowIndex, colIndex);
        }

        /// <summary>
        /// Marks the tou and room cells as being edited only when both hold text; with either one
        /// empty, the colors stay as they were. SetRoomInfo then refreshes the room name from the
        /// two codes.
        /// </summary>
        private void _CallManagementRoom(int rowIndex, int colIndex)
        {
            var cs = this.gdBase.GetCellRange(rowIndex, colIndex - 1).StyleNew;

            // 戸コード・部屋コードが入力された場合は背景色を編集中の色に変更
            var touNoCd = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL));
            var roomNoCd = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL));
            if (!string.IsNullOrEmpty(touNoCd) && !string.IsNullOrEmpty(roomNoCd))
            {
                this.gdBase.GetCellRange(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL).StyleNew.BackColor = SSConst.m_ColorEditing;
                this.gdBase.GetCellRange(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL).StyleNew.BackColor = SSConst.m_ColorEditing;
            }

            SetRoomInfo(rowIndex);
        }

        /// <summary>
        /// Returns false with errMsg set when validation fails, leaving red cells on screen.
        /// Otherwise it writes in one transaction and returns true. Exceptions are logged and
        /// rethrown to the caller.
        /// </summary>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                if (this._HasInputErr(sqlConn, ref errMsg))
                {
                    return false;
                }

                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // Only rows flagged EDIT_ROW are written; unflagged rows are skipped even if
                    // their cells hold other values.
                    var editGuardBtnList = this.DispItemList.Where((x) => x.EDIT_ROW).ToArray();

                    // Current cached rooms form the old side of the room update, and their clones
                    // form the new side, so GUARD_MOBILE_ROOM_ID is the only field changed.
                    var currentRooms = SystemDataList.RoomList
                        .Where(x => editGuardBtnList.Any(y => y.RoomResidence.ROOM_ID == x.ROOM_ID))
                        .ToList();
                    var updateRooms = new List<M_ROOM>();
                    foreach (var oldRoom in currentRooms)
                    {
                        var editGuardBtn = editGuardBtnList.First(x => x.RoomResidence.ROOM_ID == oldRoom.ROOM_ID);
                        // An empty tou code stores 0. Otherwise the room is found through
                        // TouRoomDic by tou code and then room code; First throws when either is
                        // missing, and that exception leaves the transaction callback and reaches
                        // the catch below.
                        var newRoom = oldRoom.Clone();

                        /* モバイル呼出部屋IDは 戸NO-部屋NO をキーに検索し、戸NOが未入力なら0 */
                        newRoom.GUARD_MOBILE_ROOM_ID = string.IsNullOrEmpty(editGuardBtn.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL)
                            ? 0
                            : SystemDataList.TouRoomDic.First(x => x.Key.TOU_NO_CD == editGuardBtn.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL)
                                .First(x => x.ROOM_NO_CD == editGuardBtn.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL)
                                .ROOM_ID;

                        updateRooms.Add(newRoom);
                    }

                    // Stored guard rows of the edited rooms only; rows of rooms that were not
                    // edited are never passed to the update.
                    var oldGuardBtnList = this._oldGuardBtnList.Where(x => editGuardBtnList.Any(y => y.RoomResidence.ROOM_ID == x.ROOM_ID)).ToList();
                    // IsNew holds for every slot with a fully resolved terminal, whether unchanged
                    // or newly chosen. This list is therefore the complete desired set for each
                    // edited room.
                    var newGuardBtnList = editGuardBtnList
                        .SelectMany(x => x.CallManagementArray.Where(y => y.IsNew))
                        .ToList();
                    var existGuardBtnList = new List<T_GUARD>();
                    var insertGuardBtnList = new List<T_GUARD>();
                    foreach (var guardBtnListItem in newGuardBtnList)
                    {
                        var newRow = new T_GUARD()
                        {
                            ROOM_ID = guardBtnListItem.RoomId,
                            TERM_ID = guardBtnListItem.Term.TERM_ID,
                        };

                        // A room and terminal pair that is already stored goes to
                        // existGuardBtnList and is left out of both sides of the update; every
                        // other pair is an insert. Example: stored {A, B} and desired {B, C} give
                        // exist {B}, insert {C} and an old side of {A}.
                        if (this._oldGuardBtnList.Any(x => x.ROOM_ID == guardBtnListItem.RoomId && x.TERM_ID == guardBtnListItem.Term.TERM_ID))
                        {
                            existGuardBtnList.Add(newRow);
                        }
                        else
                        {
                            insertGuardBtnList.Add(newRow);
                        }
                    }


                    // 更新
                    sqlConn.OldNewUpdate(oldEntities: currentRooms, newEntities: updateRooms);
                    // The old side holds the stored rows that were not kept, and the new side
                    // holds the pairs not yet stored, so only the difference is handed to
                    // OldNewUpdate.
                    sqlConn.OldNewUpdate(
                        oldEntities: oldGuardBtnList.Where(x => !existGuardBtnList.Any(y => y.TERM_ID == x.TERM_ID && y.ROOM_ID == x.ROOM_ID)).ToList(),
                        newEntities: insertGuardBtnList
                    );
                    trans.Commit();
                });

                // The room cache must be reloaded before _DataLoad, which reads
                // SystemDataList.RoomList for row selection and mobile call IDs; otherwise the
                // rebuilt rows would show pre-save values.
                SystemDataList.Reload(sqlConn, SystemDataList.EReloadData.Room);
                _DataLoad(sqlConn);
                // Rebinds to the fresh list and then clears the grid's edit marks so the display
                // starts unedited.
                this.gdBase.SetDataBinding(this.DispItemList, string.Empty, true);

                this.gdBase.CellsEditClear();
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Walks every data row and visible column, recoloring cells and recording errors. errMsg
        /// keeps only the last error found, while blnBeforeErr records that any error occurred; the
        /// method returns true when there is at least one.
        /// </summary>
        private bool _HasInputErr(SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                bool blnBeforeErr = false;

                // Assumes grid rows follow DispItemList one to one, starting at the first
                // non-fixed, non-frozen row, with listIndex advancing in step with the row index.
                int minrow = this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen;
                int mincol = this.gdBase.Cols.Fixed + this.gdBase.Cols.Frozen;
                int listIndex = -1;

                // Terminals of kind 14 and 15 are read once; for each row, those assigned to its
                // room supply the address books used in the IP phone check.
                var oldManagementTerms = sqlConn.SelectFetchToNewInstances<M_TERM>(
                    sqlWhere: $"{nameof(M_TERM.TERM_KBN)} IN (14, 15)"
                ).ToList();

                for (int intRowIndex = minrow; intRowIndex < this.gdBase.Rows.Count; intRowIndex++)
                {
                    listIndex++;
                    // Terminal columns in this row whose callee counts toward the limit checked
                    // after the column loop.
                    List<int> doubleIpPhoneCheckList = new List<int>();

                    var room = DispItemList[listIndex];

                    var oldRoomManagementTerms = oldManagementTerms.Where(x => x.ROOM_ID == room.RoomResidence.ROOM_ID).ToList();
                    // Address books of the room's kind 14 and 15 terminals, keyed by TERM_NO_CD
                    // and read anew for each row.
                    var oldAddressBookDic = new Dictionary<string, Dictionary<string, List<string>>>();
                    foreach (var managementTerm in oldRoomManagementTerms)
                    {
                        var oldAddressBook = new Dictionary<string, List<string>>();
                        SSCommon.DBAddressBookDataRead(sqlConn, managementTerm.TERM_NO_CD, ref oldAddressBook);
                        oldAddressBookDic.Add(managementTerm.TERM_NO_CD, oldAddressBook);
                    }

                    for (int intColIndex = mincol; intColIndex < this.gdBase.Cols.Count; intColIndex++)
                    {
                        Column col = this.gdBase.Cols[intColIndex];
                        // Hidden columns are skipped entirely, even when they hold data.
                        if (col.Visible == true)
                        {
                            var cs = this.gdBase.GetCellRange(intRowIndex, intColIndex).StyleNew;

                            string headerName = col.Name;
                            string cellData = SSCommon.TryParseString(this.gdBase.GetData(intRowIndex, intColIndex));

                            switch (col.Index)
                            {
                                case (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_1:
                                case (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_2:
                                case (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_3:
                                case (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_4:
                                case (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_5:
                                case (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_6:
                                case (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_7:
                                case (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_8:
                                    //所属端末NO　非入力可能セルからの変更の場合、元に戻す
                                    if (this.gdBase.GetCellRange(intRowIndex, intColIndex).Style.BackColor == SSConst.m_ColorErr)
                                    {
                                        // Turns a red mark from an earlier attempt back to the
                                        // editing color, so a corrected cell stops showing an
                                        // error unless a check below marks it again.
                                        this.gdBase.GetCellRange(intRowIndex, intColIndex).StyleNew.BackColor = SSConst.m_ColorEditing;
                                    }

                                    // The cell's text. Only non-empty numbers go through
                                    // _CallInputCheck, but every slot, empty or not, reaches the
                                    // IP phone test below.
                                    var termNoCD = this.gdBase[intRowIndex, intColIndex].ToString();
                                    if (!string.IsNullOrEmpty(termNoCD))
                                    {
                                        var checkCall = _CallInputCheck(intRowIndex, intColIndex, room.RoomResidence);
                                        if (checkCall != "")
                                        {
                                            errMsg = checkCall;
                                            blnBeforeErr = true;
                                        }
                                    }

                                    // IPハンドセットで重複呼出をチェック
                                    if (IpPhoneManager.IsIpPhone(termNoCD))
                                    {
                                        doubleIpPhoneCheckList.Add(intColIndex);
                                    }
                                    else
                                    {
                                        // A terminal that is not itself an IP phone still counts
                                        // when any of the room's address books lists its number
                                        // with "1" in the entry's second field.
                                        foreach (var termManagement in oldRoomManagementTerms)
                                        {
                                            var addressBook = oldAddressBookDic[termManagement.TERM_NO_CD];
                                            if (addressBook.ContainsKey(termNoCD) && addressBook[termNoCD][1] == "1")
                                            {
                                                doubleIpPhoneCheckList.Add(intColIndex);
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                // Both mobile columns lead here, so the same check runs twice per
                                // row with the same result.
                                case (int)_EField.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL:
                                case (int)_EField.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL:
                                    string touCD = SSCommon.TryParseString(this.gdBase.GetData(intRowIndex, (int)_EField.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL));
                                    string roomCD = SSCommon.TryParseString(this.gdBase.GetData(intRowIndex, (int)_EField.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL));
                                    string roomNM = SSCommon.TryParseString(this.gdBase.GetData(intRowIndex, (int)_EField.DS_GUARD_BTN_LIST_ROOM_NM_MOBILE_CALL));

                                    // 戸コードもしくは部屋コードが設定されている場合、
                                    // 戸・部屋存在エラー又は戸コードもしくは部屋コードどちらかが未入力の場合はエラー
                                    if (!string.IsNullOrEmpty(touCD) || !string.IsNullOrEmpty(roomCD) || !string.IsNullOrEmpty(roomNM))
                                    {
                                        // The lookup runs only when some but not all of tou code,
                                        // room code and room name are filled. All empty means no
                                        // mobile call, and all filled is accepted as it stands.
                                        // Example: tou "1" and room "101" with an empty name, left
                                        // by a failed lookup, are checked and marked red.
                                        if (string.IsNullOrEmpty(touCD) || string.IsNullOrEmpty(roomCD) || string.IsNullOrEmpty(roomNM))
                                        {
                                            var checkCall = _CallMobileInputCheck(intRowIndex);
                                            if (checkCall != "")
                                            {
                                                errMsg = checkCall;
                                                blnBeforeErr = true;
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    // Two or more such callees in one row mark each of them red and set the
                    // multiple-IP message, replacing any earlier message.
                    if (doubleIpPhoneCheckList.Count >= 2)
                    {
                        foreach (var index in doubleIpPhoneCheckList)
                        {
                            this.gdBase.GetCellRange(intRowIndex, index).StyleNew.BackColor = SSConst.m_ColorErr;
                        }
                        errMsg = MessageCommon.MsgWarSelectTerNotIpMultiple;
                        blnBeforeErr = true;
                    }
                }

                // エラーなし
                if (blnBeforeErr == false) { return false; }

                // エラーあり
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
        }
        // 入力チェック処理
        private string _CallInputCheck(int rowIndex, int colIndex, M_ROOM roomData)
        {
            // Three checks run in order: existence, duplicate number, and IP phone compatibility.
            // Each failure overwrites the message, so the last failing check is returned, and ""
            // means no error.
            string strRetErrMessage = "";
            string termNoCD = this.gdBase[rowIndex, colIndex].ToString();

            var cs = this.gdBase.GetCellRange(rowIndex, colIndex).StyleNew;
            // The row's bound ListItem, so the slots here are the same objects the grid edits.
            var device = (ListItem)this.gdBase.Rows[rowIndex].DataSource;

            // 存在チェック
            bool existFlag = SetTermInfo(rowIndex, colIndex);
            if (!existFlag)
            {
                strRetErrMessage = SSConstLanguage.LanguageData.Get("MSG_ERR_GUARD_BTN_LIST_TERM_NOT");
                this.gdBase.GetCellRange(rowIndex, colIndex).StyleNew.BackColor = SSConst.m_ColorErr;
            }

            // 同端末が重複チェック
            var sameTermKbnList = device.CallManagementArray.Where(x => x.TERM_NO_CD == termNoCD).ToList();
            // Counts the slots in this row holding the same number. A number typed into two slots
            // marks the cell being checked; the other copy is marked when its own column is
            // checked.
            var sameTermKbnCount = sameTermKbnList.Count;
            if (sameTermKbnCount > 1)
            {
                strRetErrMessage = SSConstLanguage.LanguageData.Get("MSG_ERR_GUARD_BTN_LIST_OVERLAP_TERM");
                cs.BackColor = SSConst.m_ColorErr;
            }

            // IPハンドセットチェック
            // 宅内機がIPハンドセットではない
            //IPハンドセットの場合は構内呼出しできない

            if (!Room.CanGuardCalleeIpPhone((ERoomKbn)roomData.ROOM_KBN))
            {
                // The slot index comes from the column name suffix:
                // DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_3 splits to a last part of "3", giving index
                // 2.
                string[] colNameArray = this.gdBase.Cols[colIndex].Name.Split(Convert.ToChar("_"));
                int index = Convert.ToInt32(colNameArray[colNameArray.Length - 1]) - 1;
                if (!Device.CanGuardCalleeTerm((EDeviceKbn)device.CallManagementArray[index].Term.TERM_KBN))
                {
                    strRetErrMessage = MessageCommon.MsgWarTermNotEntryIP;
                    this.gdBase.GetCellRange(rowIndex, colIndex).StyleNew.BackColor = SSConst.m_ColorErr;
                }
            }

            return strRetErrMessage;
        }
        /// <summary>
        /// Writes the lookup result into the row's slot and returns whether the typed number is a
        /// selectable terminal. On a miss the typed number stays, tou, room and name are blanked
        /// and Term is a fresh M_TERM; the empty codes keep IsNew false, so DoSave will not store
        /// that slot.
        /// </summary>
        private bool SetTermInfo(int rowIndex, int colIndex)
        {
            bool retFlag = false;
            string termNoCD = SSCommon.TryParseString(this.gdBase[rowIndex, colIndex]);

            // 部屋情報
            string colName = this.gdBase.Cols[colIndex].Name;
            // Recovers the slot number from the column name. ColumnNameChange drops the last two
            // characters, so for "…_CALL_3" the text "…_CALL_" is removed and "3" remains. This
            // only works for terminal number columns.
            int index = int.Parse(colName.Replace($"{ColumnNameChange(colName)}_", ""));
            var device = (ListItem)this.gdBase.Rows[rowIndex].DataSource;
            var guardBtnListItem = device.CallManagementArray[index - 1];

            // Matches on TERM_NO_CD alone; when several terminals share a number, the first in
            // list order wins.
            var oldTermInfo = this._oldTermManagementList.FirstOrDefault(x => x.Data.TERM_NO_CD == termNoCD);
            if (oldTermInfo != null)
            {
                guardBtnListItem.TERM_NO_CD = termNoCD;
                guardBtnListItem.TOU_NO_CD = oldTermInfo.TOU_NO_CD;
                guardBtnListItem.ROOM_NO_CD = oldTermInfo.ROOM_NO_CD;
                guardBtnListItem.TERM_NM = oldTermInfo.Data.TERM_NM;
                guardBtnListItem.Term = oldTermInfo.Data;
                retFlag = true;
            }
            else
            {
                guardBtnListItem.Term = new M_TERM();
                guardBtnListItem.TERM_NO_CD = termNoCD;
                guardBtnListItem.TOU_NO_CD = "";
                guardBtnListItem.ROOM_NO_CD = "";
                guardBtnListItem.TERM_NM = "";
            }
            return retFlag;
        }

        // モバイル呼出の入力チェック処理
        private string _CallMobileInputCheck(int rowIndex)
        {
            // Reuses SetRoomInfo, so running the check also refreshes the room name. On success
            // only the tou cell goes back to the editing color; on failure both the tou and room
            // cells turn red.
            string strRetErrMessage = "";

            var touInput = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL));
            var roomInput = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL));

            var csTou = this.gdBase.GetCellRange(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL).StyleNew;
            var csRoom = this.gdBase.GetCellRange(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL).StyleNew;

            // 存在チェック(戸・部屋)
            if (SetRoomInfo(rowIndex))
            {
                csTou.BackColor = SSConst.m_ColorEditing;
            }
            else
            {
                strRetErrMessage = SSConstLanguage.LanguageData.Get("MSG_ERR_GUARD_BTN_LIST_ROOM_NOT");
                csTou.BackColor = SSConst.m_ColorErr;
                csRoom.BackColor = SSConst.m_ColorErr;
            }

            return strRetErrMessage;
        }

        // 戸・部屋情報存在設定
        private bool SetRoomInfo(int rowIndex)
        {
            // Both tou and room code must match one selectable room. A match writes its name to
            // the row item; a miss clears the name, which _HasInputErr later treats as an
            // incomplete entry.
            bool retFlag = false;
            string touCD = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL));
            string roomCD = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL));

            var device = (ListItem)this.gdBase.Rows[rowIndex].DataSource;

            var oldRoomInfo = this._oldRoomManagementList.FirstOrDefault(x => x.TOU_NO_CD == touCD && x.ROOM_NO_CD == roomCD);
            if (oldRoomInfo != null)
            {
                device.DS_GUARD_BTN_LIST_ROOM_NM_MOBILE_CALL = oldRoomInfo.Data.ROOM_NM;
                retFlag = true;
            }
            else
            {
                device.DS_GUARD_BTN_LIST_ROOM_NM_MOBILE_CALL = "";
            }
            return retFlag;
        }

        /// <summary>
        /// Opens the terminal picker for one row, seeded with the current slot numbers, and on OK
        /// rewrites all eight slots from the selection in order. Anything thrown is logged and
        /// shown, not rethrown.
        /// </summary>
        private void DispManagementSelectTerminal(int rowIndex)
        {
            try
            {
                int minRow = this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen;

                // Converts the grid row to a DispItemList index by removing the fixed and frozen
                // rows.
                var roomData = this.DispItemList[rowIndex - minRow];

                // Empty slots are passed too, one entry per slot.
                var prevSelect = roomData.CallManagementArray.Select(x => new ManagementSelectDialog.TerminalItem(x.TERM_NO_CD)).ToList();

                using (var dialog = new ManagementSelectDialog(ManagementSelectTermType.GUARD_BTN, prevSelect, roomData.RoomResidence))
                {
                    _GuideHelpClose();
                    if ((dialog.ShowDialog() == DialogResult.OK))
                    {
                        // Stored terminal IDs for this room, used only to choose cell colors.
                        var oldGuardTerminals = this._oldGuardBtnList
                            .Where(x => x.ROOM_ID == roomData.RoomResidence.ROOM_ID)
                            .Select(x => x.TERM_ID)
                            .ToArray();

                        // Each slot is cleared first and then filled only when the selection
                        // reaches that position, so selections beyond the eighth are ignored.
                        for (int i = 1; i <= _TERM_NUM; i++)
                        {
                            var index = i - 1;
                            var backColorEditable = SSConst.m_GridBackColor;
                            
                            roomData.CallManagementArray[index].Term = new M_TERM();
                            roomData.CallManagementArray[index].TERM_NO_CD = "";
                            roomData.CallManagementArray[index].TOU_NO_CD = "";
                            roomData.CallManagementArray[index].ROOM_NO_CD = "";
                            roomData.CallManagementArray[index].TERM_NM = "";
                            if (i <= dialog.SelectItemList.Count)
                            {
                                // A chosen terminal counts as unchanged when it is among the
                                // stored ones at any position, so reordering alone does not mark
                                // the slot as edited.
                                var data = dialog.SelectItemList[index];

                                roomData.CallManagementArray[index].Term = data.Term;
                                roomData.CallManagementArray[index].TERM_NO_CD = data.Term.TERM_NO_CD;
                                roomData.CallManagementArray[index].TOU_NO_CD = data.DS_MANAGEMENT_SELECT_TOU_NO_CD;
                                roomData.CallManagementArray[index].ROOM_NO_CD = data.DS_MANAGEMENT_SELECT_ROOM_NO_CD;
                                roomData.CallManagementArray[index].TERM_NM = data.DS_MANAGEMENT_SELECT_TERM_NM;

                                backColorEditable = oldGuardTerminals.Contains(data.Term.TERM_ID)
                                    ? SSConst.m_ColorEditable // 変更前と比較し、差分がなければ編集可能
                                    : SSConst.m_ColorEditing; // 差分があれば編集状態
                            }
                            else
                            {
                                // An emptied slot counts as changed when a stored terminal
                                // occupied that position; stored slots fill from the front, so
                                // position i had one if i is at most the stored count. Example: 3
                                // stored and 2 chosen leave slots 1 and 2 colored by membership,
                                // slot 3 editing, and slots 4 to 8 editable.
                                backColorEditable = i <= oldGuardTerminals.Count()
                                    ? SSConst.m_ColorEditing  // 削除時、変更前に選択されている場合は編集状態
                                    : SSConst.m_ColorEditable;
                            }

                            // Terminal number column of slot i is 4 + (i - 1) * 4, so slot 3 is
                            // column 12.
                            var colIndex = (int)_EField.DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_1 + ((i - 1) * _TERM_COL_NUM);
                            this.gdBase.GetCellRange(rowIndex, colIndex).StyleNew.BackColor = backColorEditable;
                        }

                        // Flags the row so DoSave writes it, and raises the global edit flag.
                        this.gdBase.SetData(rowIndex, nameof(ListItem.EDIT_ROW), true);
                        SSCommon.g_EditFlag = true;
                        this.gdBase.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }
        /// <summary>
        /// Applies the same steps to the single mobile call room: seed the picker with the current
        /// codes, then on OK overwrite codes and name from the first selection, or clear them.
        /// </summary>
        private void DispManagementSelectRoom(int rowIndex)
        {
            try
            {
                var minRow = this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen;

                var roomData = this.DispItemList[rowIndex - minRow];

                // Passes the current codes even when they are empty.
                var prevSelect = new List<ManagementSelectDialog.RoomItem>()
                {
                    new ManagementSelectDialog.RoomItem(
                        roomData.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL,
                        roomData.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL
                    ),
                };

                using (var dialog = new ManagementSelectDialog(ManagementSelectRoomType.MANAGEMENT_ONLY, prevSelect))
                {
                    _GuideHelpClose();
                    if ((dialog.ShowDialog() == DialogResult.OK))
                    {
                        // The stored mobile room ID comes from the loaded snapshot, not the edited
                        // clone, so it reflects the database. First throws if the row's room is
                        // missing, and the catch below handles that.
                        var oldGuardRoomId = this._oldRoomResidenceList.First(x => x.ROOM_ID == roomData.RoomResidence.ROOM_ID).GUARD_MOBILE_ROOM_ID;
                        var backColorEditable = SSConst.m_GridBackColor;

                        roomData.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL = "";
                        roomData.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL = "";
                        roomData.DS_GUARD_BTN_LIST_ROOM_NM_MOBILE_CALL = "";
                        if (dialog.SelectItemList.Count > 0)
                        {
                            var selectRoom = dialog.SelectItemList[0];

                            roomData.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL = selectRoom.DS_MANAGEMENT_SELECT_TOU_NO_CD;
                            roomData.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL = selectRoom.DS_MANAGEMENT_SELECT_ROOM_NO_CD;
                            roomData.DS_GUARD_BTN_LIST_ROOM_NM_MOBILE_CALL = selectRoom.DS_MANAGEMENT_SELECT_ROOM_NM;

                            // Resolves the selected codes to a ROOM_ID through the cached tou and
                            // room lists, so it can be compared with the stored ID.
                            var selecttouId = SystemDataList.TouList.First(y => y.TOU_NO_CD == selectRoom.DS_MANAGEMENT_SELECT_TOU_NO_CD).TOU_ID;
                            var selectRoomId = SystemDataList.RoomList.First(x => x.TOU_ID == selecttouId && x.ROOM_NO_CD == selectRoom.DS_MANAGEMENT_SELECT_ROOM_NO_CD).ROOM_ID;
                            // 変更前と比較し、差分がなければ編集可能
                            backColorEditable = oldGuardRoomId == selectRoomId
                                ? SSConst.m_ColorEditable
                                : SSConst.m_ColorEditing;
                        }
                        else
                        {
                            // 削除時、変更前に選択されている場合は編集状態
                            backColorEditable = oldGuardRoomId != 0
                                ? SSConst.m_ColorEditing
                                : SSConst.m_ColorEditable;
                        }

                        this.gdBase.GetCellRange(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL).StyleNew.BackColor = backColorEditable;
                        this.gdBase.GetCellRange(rowIndex, (int)_EField.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL).StyleNew.BackColor = backColorEditable;

                        this.gdBase.SetData(rowIndex, nameof(ListItem.EDIT_ROW), true);
                        SSCommon.g_EditFlag = true;
                        this.gdBase.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// XML用カラム文字列の整形
        /// 文字列の末尾からアンダーバーと連番の数字を除去する
        /// </summary>
        /// <param name="_beforeName"></param>
        /// <returns></returns>
        private string ColumnNameChange(string _beforeName)
        {
            //指定数字文字数分（+1はアンダーバー分）文字列から取り除く
            return _beforeName.Substring(0, _beforeName.Length - ((_TERM_NUM.ToString().Length) + 1));
        }

        /// <summary>
        /// 呼出先として選択可能な部屋の取得
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<M_ROOM> GuardCallRoomsGet()
        {
            // A deferred query over the cached room list that excludes kind 4; it is evaluated at
            // each enumeration, against whatever SystemDataList holds at that moment.
            return SystemDataList.RoomList.Where(x =>
                x.ROOM_KBN != 4
            );
        }

        /// <summary>
        /// Terminals whose kind Device.CanGuardCallTerm accepts and whose room is a guard call
        /// room. The M_TERM fetch happens at call time, the filter when the result is enumerated,
        /// which _DataLoad does at once with ToList.
        /// </summary>
        public static IEnumerable<M_TERM> SelectableTermsGet(SQLiteConnection sqlConn)
        {
            long[] masterRoomIds = GuardCallRoomsGet().Select(x => x.ROOM_ID).ToArray();
            return sqlConn.SelectFetchToNewInstances<M_TERM>().Where(x =>
                Device.CanGuardCallTerm((EDeviceKbn)x.TERM_KBN)
                && masterRoomIds.Any(y => y == x.ROOM_ID));
        }

        public static IEnumerable<M_ROOM> SelectableRoomsGet(SQLiteConnection sqlConn)
        {
            var rooms = GuardCallRoomsGet().ToList();

            // Every EDeviceKbn value that Device.IsMobileApp accepts, later joined as integers
            // into the SQL IN list.
            var mobileAppList = Enum.GetValues(typeof(EDeviceKbn))
                .Cast<EDeviceKbn>()
                .Where(Device.IsMobileApp)
                .ToArray();
            // IDs of the rooms that have at least one mobile-app terminal, each listed once.
            var mobileAppExistRoomIds = sqlConn
                .SelectFetchToNewInstances<M_TERM>(
                    sqlWhere: $"{nameof(M_TERM.TERM_KBN)} IN ({string.Join(",", mobileAppList.Cast<int>())})"
                )
                .Select(x => x.ROOM_ID)
                .Distinct()
                .ToArray();
            // A guard call room qualifies when it has a mobile-app terminal or when its
            // PHONE_USE_KBN equals 1.
            var selectableRoomIds = rooms
                .Where(x => mobileAppExistRoomIds.Contains(x.ROOM_ID) || x.PHONE_USE_KBN == 1)     // モバイルアプリを被呼可能な部屋か、モバイルアプリ未設定のハンドセット子機のみの部屋
                .Select(x => x.ROOM_ID)
                .ToArray();
            // Returns fresh M_ROOM rows from the database rather than the cached ones, filtered to
            // the qualifying IDs.
            return sqlConn.SelectFetchToNewInstances<M_ROOM>().Where(x => selectableRoomIds.Any(y => y == x.ROOM_ID));
        }

        /// <summary>
        /// Disposes the component container only on explicit disposal, then lets the base class
        /// release the rest.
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
        /// Five fixed rows hold the headers written by _AddDetailColumn, and sorting is off, so
        /// grid rows stay in DispItemList order as _HasInputErr expects.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ListGuardBtnList));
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
            this.gdBase.ScrollOptions = ScrollFlags.AlwaysVisible;
            this.gdBase.Size = new Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // ListGuardBtnList
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(300, 300);
            this.Controls.Add(this.gdBase);
            this.Name = "ListGuardBtnList";
            this.Text = "ListElectricKeySetting";
            ((ISupportInitialize)this.gdBase).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Ordinals equal grid column indexes, and names equal column names and ListItem property
        /// names. Slot n's terminal number column is 4 + (n - 1) * 4, and the room select and
        /// mobile columns follow at 36 to 39. Adding or moving a member shifts every later index,
        /// including the literal keys in the constructor.
        /// </summary>
        private enum _EField
        {
            DS_GUARD_BTN_LIST_TOU_NO_CD,
            DS_GUARD_BTN_LIST_ROOM_NO_CD,
            DS_GUARD_BTN_LIST_ROOM_NM,
            DS_GUARD_BTN_LIST_DEVICE_SELECT_BTN,
            DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_1,
            DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_1,
            DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_1,
            DS_GUARD_BTN_LIST_TERM_NM_CALL_1,
            DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_2,
            DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_2,
            DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_2,
            DS_GUARD_BTN_LIST_TERM_NM_CALL_2,
            DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_3,
            DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_3,
            DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_3,
            DS_GUARD_BTN_LIST_TERM_NM_CALL_3,
            DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_4,
            DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_4,
            DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_4,
            DS_GUARD_BTN_LIST_TERM_NM_CALL_4,
            DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_5,
            DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_5,
            DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_5,
            DS_GUARD_BTN_LIST_TERM_NM_CALL_5,
            DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_6,
            DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_6,
            DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_6,
            DS_GUARD_BTN_LIST_TERM_NM_CALL_6,
            DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_7,
            DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_7,
            DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_7,
            DS_GUARD_BTN_LIST_TERM_NM_CALL_7,
            DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_8,
            DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_8,
            DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_8,
            DS_GUARD_BTN_LIST_TERM_NM_CALL_8,
            DS_GUARD_BTN_LIST_ROOM_SELECT_BTN,
            DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL,
            DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL,
            DS_GUARD_BTN_LIST_ROOM_NM_MOBILE_CALL,
        }

        /// <summary>
        /// One grid row: the room's fixed identity columns, eight slot groups that forward into
        /// CallManagementArray, and the mobile call columns. Properties without setters, such as
        /// the two button columns, stay null and only give those cells a binding name.
        /// </summary>
        public class ListItem : ListItemBase
        {
            public string DS_GUARD_BTN_LIST_TOU_NO_CD { get; }
            public string DS_GUARD_BTN_LIST_ROOM_NO_CD { get; }
            public string DS_GUARD_BTN_LIST_ROOM_NM { get; }
            public string DS_GUARD_BTN_LIST_DEVICE_SELECT_BTN { get; }
            /// <summary>
            /// Getters and setters forward to the slot object, so a grid edit lands directly in
            /// CallManagementArray[0], where SetTermInfo and DoSave read it.
            /// </summary>
            public string DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_1 { get => CallManagementArray[0].TERM_NO_CD; set => CallManagementArray[0].TERM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_1 { get => CallManagementArray[0].TOU_NO_CD; set => CallManagementArray[0].TOU_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_1 { get => CallManagementArray[0].ROOM_NO_CD; set => CallManagementArray[0].ROOM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TERM_NM_CALL_1 { get => CallManagementArray[0].TERM_NM; set => CallManagementArray[0].TERM_NM = value; }
            public string DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_2 { get => CallManagementArray[1].TERM_NO_CD; set => CallManagementArray[1].TERM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_2 { get => CallManagementArray[1].TOU_NO_CD; set => CallManagementArray[1].TOU_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_2 { get => CallManagementArray[1].ROOM_NO_CD; set => CallManagementArray[1].ROOM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TERM_NM_CALL_2 { get => CallManagementArray[1].TERM_NM; set => CallManagementArray[1].TERM_NM = value; }
            public string DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_3 { get => CallManagementArray[2].TERM_NO_CD; set => CallManagementArray[2].TERM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_3 { get => CallManagementArray[2].TOU_NO_CD; set => CallManagementArray[2].TOU_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_3 { get => CallManagementArray[2].ROOM_NO_CD; set => CallManagementArray[2].ROOM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TERM_NM_CALL_3 { get => CallManagementArray[2].TERM_NM; set => CallManagementArray[2].TERM_NM = value; }
            public string DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_4 { get => CallManagementArray[3].TERM_NO_CD; set => CallManagementArray[3].TERM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_4 { get => CallManagementArray[3].TOU_NO_CD; set => CallManagementArray[3].TOU_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_4 { get => CallManagementArray[3].ROOM_NO_CD; set => CallManagementArray[3].ROOM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TERM_NM_CALL_4 { get => CallManagementArray[3].TERM_NM; set => CallManagementArray[3].TERM_NM = value; }
            public string DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_5 { get => CallManagementArray[4].TERM_NO_CD; set => CallManagementArray[4].TERM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_5 { get => CallManagementArray[4].TOU_NO_CD; set => CallManagementArray[4].TOU_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_5 { get => CallManagementArray[4].ROOM_NO_CD; set => CallManagementArray[4].ROOM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TERM_NM_CALL_5 { get => CallManagementArray[4].TERM_NM; set => CallManagementArray[4].TERM_NM = value; }
            public string DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_6 { get => CallManagementArray[5].TERM_NO_CD; set => CallManagementArray[5].TERM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_6 { get => CallManagementArray[5].TOU_NO_CD; set => CallManagementArray[5].TOU_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_6 { get => CallManagementArray[5].ROOM_NO_CD; set => CallManagementArray[5].ROOM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TERM_NM_CALL_6 { get => CallManagementArray[5].TERM_NM; set => CallManagementArray[5].TERM_NM = value; }
            public string DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_7 { get => CallManagementArray[6].TERM_NO_CD; set => CallManagementArray[6].TERM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_7 { get => CallManagementArray[6].TOU_NO_CD; set => CallManagementArray[6].TOU_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_7 { get => CallManagementArray[6].ROOM_NO_CD; set => CallManagementArray[6].ROOM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TERM_NM_CALL_7 { get => CallManagementArray[6].TERM_NM; set => CallManagementArray[6].TERM_NM = value; }
            public string DS_GUARD_BTN_LIST_TERM_NO_CD_CALL_8 { get => CallManagementArray[7].TERM_NO_CD; set => CallManagementArray[7].TERM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TOU_NO_CD_CALL_8 { get => CallManagementArray[7].TOU_NO_CD; set => CallManagementArray[7].TOU_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_ROOM_NO_CD_CALL_8 { get => CallManagementArray[7].ROOM_NO_CD; set => CallManagementArray[7].ROOM_NO_CD = value; }
            public string DS_GUARD_BTN_LIST_TERM_NM_CALL_8 { get => CallManagementArray[7].TERM_NM; set => CallManagementArray[7].TERM_NM = value; }
            public string DS_GUARD_BTN_LIST_ROOM_SELECT_BTN { get; }
            public string DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL { get; set; }
            public string DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL { get; set; }
            public string DS_GUARD_BTN_LIST_ROOM_NM_MOBILE_CALL { get; set; }

            /// <summary>
            /// The cloned room this row belongs to; its ROOM_ID links the row to guard rows and to
            /// the cached room list.
            /// </summary>
            public M_ROOM RoomResidence { get; }
            /// <summary>
            /// Padded to at least _TERM_NUM entries by the constructor, because the slot properties
            /// index positions 0 to 7 directly.
            /// </summary>
            public CallManagement[] CallManagementArray { get; set; }

            public ListItem(M_ROOM roomResidence, T_GUARD[] callManagementArray, List<M_TERM> termManagement)
            {
                var roomResidenceIdInfo = new TouRoomJoinInfo<M_ROOM>(roomResidence, roomResidence.ROOM_ID);
                // The mobile columns are filled only when the room stores a nonzero
                // GUARD_MOBILE_ROOM_ID; zero leaves them as empty strings.
                var roomMobileCallIdInfo = roomResidence.GUARD_MOBILE_ROOM_ID != 0
                    ? new TouRoomJoinInfo<M_ROOM>(roomResidence, roomResidence.GUARD_MOBILE_ROOM_ID)
                    : null;

                // Turns this room's stored guard rows into slots ordered by their terminals'
                // TERM_NO_CD as text, so "100" sorts before "20", numbered from 0. Empty slots
                // then pad the array to maxNum.
                Func<T_GUARD[], int, CallManagement[]> getCallManagementArray = (guard, maxNum) =>
                {
                    List<CallManagement> newRes = guard.Where(x => x.ROOM_ID == roomResidence.ROOM_ID)
                        .OrderBy(x => termManagement.FirstOrDefault(y => y.TERM_ID == x.TERM_ID).TERM_NO_CD)
                        .Select((x, index) => new CallManagement(
                                index: index,
                                roomID: roomResidence.ROOM_ID,
                                term: termManagement.FirstOrDefault(y => y.TERM_ID == x.TERM_ID)
                            )
                        )
                        .ToList();

                    for (var i = newRes.Count; i < maxNum; i++)
                    {
                        newRes.Add(new CallManagement(index: i, roomID: roomResidence.ROOM_ID));
                    }
                    return newRes.ToArray();
                };

                // A null guard array is treated as empty, which gives eight empty slots.
                if (callManagementArray == null)
                    callManagementArray = new T_GUARD[0];

                this.RoomResidence = roomResidence;
                // The row's own tou and room codes come from joining the room with its own
                // ROOM_ID.
                this.DS_GUARD_BTN_LIST_TOU_NO_CD = roomResidenceIdInfo.TOU_NO_CD;
                this.DS_GUARD_BTN_LIST_ROOM_NO_CD = roomResidenceIdInfo.ROOM_NO_CD;
                this.DS_GUARD_BTN_LIST_ROOM_NM = roomResidenceIdInfo.Room.ROOM_NM;
                this.CallManagementArray = getCallManagementArray(callManagementArray, _TERM_NUM);
                if (roomMobileCallIdInfo != null)
                {
                    this.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL = roomMobileCallIdInfo.TOU_NO_CD;
                    this.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL = roomMobileCallIdInfo.ROOM_NO_CD;
                    this.DS_GUARD_BTN_LIST_ROOM_NM_MOBILE_CALL = roomMobileCallIdInfo.Room.ROOM_NM;
                }
                else
                {
                    this.DS_GUARD_BTN_LIST_TOU_NO_CD_MOBILE_CALL = "";
                    this.DS_GUARD_BTN_LIST_ROOM_NO_CD_MOBILE_CALL = "";
                    this.DS_GUARD_BTN_LIST_ROOM_NM_MOBILE_CALL = "";
                }
            }

            /// <summary>
            /// One callee slot: the resolved terminal and its display codes. RoomId is the owning
            /// row's room, not the terminal's room.
            /// </summary>
            public class CallManagement
            {
                public long RoomId { get; }
                public M_TERM Term { get; set; }
                public int Index { get; }
                public string TERM_NO_CD { get; set; }
                public string TOU_NO_CD { get; set; }
                public string ROOM_NO_CD { get; set; }
                public string TERM_NM { get; set; }

                /// <summary>
                /// An empty slot with blank strings and a fresh M_TERM, so IsNew is false until a
                /// terminal is resolved into it.
                /// </summary>
                public CallManagement(int index, long roomID)
                {
                    this.Index = index;
                    this.RoomId = roomID;
                    this.Term = new M_TERM();
                    this.TERM_NO_CD = "";
                    this.TOU_NO_CD = "";
                    this.ROOM_NO_CD = "";
                    this.TERM_NM = "";
                }

                /// <summary>
                /// The tou and room codes are those of the terminal's own room, found by joining on
                /// term.ROOM_ID.
                /// </summary>
                public CallManagement(int index, long roomID, M_TERM term)
                {
                    var termInfo = new TouRoomJoinInfo<M_TERM>(term, term.ROOM_ID);
                    this.Index = index;
                    this.RoomId = roomID;
                    this.Term = term;
                    this.TERM_NO_CD = term.TERM_NO_CD;
                    this.TOU_NO_CD = termInfo.TOU_NO_CD;
                    this.ROOM_NO_CD = termInfo.ROOM_NO_CD;
                    this.TERM_NM = term.TERM_NM;
                }

                /// <summary>
                /// True only when number, codes and name are all non-empty and the terminal has a
                /// nonzero ID, meaning the slot holds a resolved terminal. Stored, unchanged slots
                /// qualify as well, and DoSave relies on that.
                /// </summary>
                public bool IsNew => this.TERM_NO_CD != "" && this.TOU_NO_CD != "" && this.ROOM_NO_CD != "" && this.TERM_NM != "" && this.Term.TERM_ID != 0;
            }
        }
    }
}
