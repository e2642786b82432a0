/*
 * Handles row-level edits in the room settings grid. Each grid row is bound to a
 * ListRoom.ListItem. The handlers update that item and then call gdBase.RowCellsStatusUpdate so
 * the grid refreshes which cells can be shown or edited. Cells changed here are painted
 * SSConst.m_ColorEditing so they stay marked as edited. Room-kind changes flow from
 * _RoomTypeSelect, paste or the Enter-key auto-fill into _OnRoomTypeChanged. That method rebuilds
 * the device combos, resets device data, fills default names and finally sets the phone-use
 * default. Cut, paste and building-code edits are confirmed with the user first, and Enter on an
 * empty room-number cell numbers it from the row above.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using QuaviLin.Commons;
using QuaviLin.Controls;
using static QuaviLin.IxgConsts;
using Newtonsoft.Json;
using SupportTool.ConfigFiles;
using SupportTool.Commons;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// 居室設定の表示コントローラクラスです。
    /// </summary>
    public partial class ListRoom : IxgListBase
    {
        /// <summary>
        ///
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="cellStatusUpdate"></param>
        void _OnRoomUseChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            // Callers pass false when the row's cell status must not be refreshed; nothing is
            // recomputed in that case.
            if (!cellStatusUpdate) return;

            var changeRow = gdBase.Rows[rowIndex].DataSource as ListRoom.ListItem;
            // The current back colors are read before the default fill and status refresh, so
            // cells already in the editing color can be given it again afterward.
            var oldRoomKindColor = gdBase.GetCellRange(rowIndex, (int)_EField.BK_ROOM_ROOM_KBN).StyleDisplay.BackColor;
            var oldRoomNmColor = gdBase.GetCellRange(rowIndex, (int)_EField.BK_ROOM_ROOM_NM).StyleDisplay.BackColor;
            var oldRoomKanaNmColor = gdBase.GetCellRange(rowIndex, (int)_EField.BK_ROOM_ROOM_KANA_NM).StyleDisplay.BackColor;
            // Fill default names before the status refresh, so the refresh sees the filled names.
            _RoomNameDefaultSet(rowIndex);
            gdBase.RowCellsStatusUpdate(rowIndex, (int)_EField.BK_ROOM_ROOM_KBN); //居室名の表示/入力可否を更新させるため

            //空でない時だけ編集中色処理
            if (!string.IsNullOrWhiteSpace(changeRow.BK_ROOM_TOU_NO_CD_CMB) && !string.IsNullOrWhiteSpace(changeRow.BK_ROOM_ROOM_NO_CD))
            {
                //一時保存時にEditFlagが立たないので強制的に編集状態色にする
                if (oldRoomKindColor == SSConst.m_ColorEditing)
                {
                    gdBase.GetCellRange(rowIndex, (int)_EField.BK_ROOM_ROOM_KBN).StyleNew.BackColor = SSConst.m_ColorEditing;
                }
                if (oldRoomNmColor == SSConst.m_ColorEditing)
                {
                    gdBase.GetCellRange(rowIndex, (int)_EField.BK_ROOM_ROOM_NM).StyleNew.BackColor = SSConst.m_ColorEditing;
                }
                if (oldRoomKanaNmColor == SSConst.m_ColorEditing)
                {
                    gdBase.GetCellRange(rowIndex, (int)_EField.BK_ROOM_ROOM_KANA_NM).StyleNew.BackColor = SSConst.m_ColorEditing;
                }
            }

            // Runs last, so the phone-use default is based on the room kind as it stands after the
            // name defaults.
            _PhoneUseKbneDefaultSet(rowIndex);
        }

        /// <summary>
        /// 「居室区分」に変更があった時
        /// </summary>
        void _OnRoomTypeChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            // Most steps below read and write this bound item directly; grid cells are touched
            // only for combos, styles and the status refresh.
            var roomItem = gdBase.Rows[rowIndex].DataSource as ListRoom.ListItem;

            //親機
            {
                // Room kinds with no entry in the dictionary get a one-item list {0, ""}, so the
                // combo setter always receives a non-null list.
                var collection = _masterTermItemsDic.ContainsKey((ERoomKbn)roomItem.Room.ROOM_KBN)
                    ? _masterTermItemsDic[(ERoomKbn)roomItem.Room.ROOM_KBN]
                    : new Dictionary<int, string> { { 0, "" } }; //必ずNot Nullにする

                // The loop walks the enum values from MASTER1_DEVICE_TYPE through
                // MASTER8_DEVICE_TYPE_BTN. It relies on those columns being declared contiguously
                // in _EField.
                for (var col = _EField.BK_ROOM_MASTER1_DEVICE_TYPE; col <= _EField.BK_ROOM_MASTER8_DEVICE_TYPE_BTN; col++)
                {
                    // The button columns in that range are skipped by their enum name ending in
                    // "_BTN"; only the device-type value columns get a combo list.
                    if (col.ToString().EndsWith("_BTN")) continue;
                    _Grid_CellComboBoxSet(rowIndex, (int)col, collection, roomItem.IsRoomTypeChanged);
                }
            }
            //子機
            {
                var collection = _childTermItemsDic.ContainsKey((ERoomKbn)roomItem.Room.ROOM_KBN)
                    ? _childTermItemsDic[(ERoomKbn)roomItem.Room.ROOM_KBN]
                    : new Dictionary<int, string> { { 0, "" } }; //必ずNot Nullにする

                // Same walk for the ten doorphone-or-SG columns, using the child-terminal list for
                // the room kind.
                for (var col = _EField.BK_ROOM_DOORPHONE_OR_SG1_DEVICE_TYPE; col <= _EField.BK_ROOM_DOORPHONE_OR_SG10_DEVICE_TYPE_BTN; col++)
                {
                    if (col.ToString().EndsWith("_BTN")) continue;
                    _Grid_CellComboBoxSet(rowIndex, (int)col, collection, roomItem.IsRoomTypeChanged);
                }
            }

            // Changed > Reset
            if (roomItem.IsRoomTypeChanged)
            {
                // When the room type has changed, the room id is cleared to 0 and the mobile
                // device count and sub kinds are reset to defaults.
                roomItem.Room.ROOM_ID = 0;

                roomItem.BK_ROOM_MOBILE_DEVICE_TYPE_COUNT = 0;
                roomItem.MobileTermArray.ToList().ForEach(x => x.TERM_SUB_KBN = (int)EDeviceSubKbn.Default);
            }

            // The relation kinds are reassigned on every call, whether or not the type changed.
            // Master terminals become Master and mobiles become Mobile. Doorphone-or-SG terminals
            // become SG for an Entrance room and DoorPhone for any other kind.
            roomItem.MasterTermArray.ToList().ForEach(x => x.RELATION_DEVICE_TYPE_KBN = (int)ERoomDeviceKbn.Master);
            roomItem.DoorphoneOrSgTermArray.ToList().ForEach(x => x.RELATION_DEVICE_TYPE_KBN =
                roomItem.Room.ROOM_KBN == (int)ERoomKbn.Entrance ? (int)ERoomDeviceKbn.SG : (int)ERoomDeviceKbn.DoorPhone);
            roomItem.MobileTermArray.ToList().ForEach(x => x.RELATION_DEVICE_TYPE_KBN = (int)ERoomDeviceKbn.Mobile);

            // When cellStatusUpdate is false, the names, the NoRoom clearing and the phone-use
            // default below are all left untouched.
            if (cellStatusUpdate)
            {
                //親機系統の表示/入力可否および値を更新させるため

                var oldRoomName = roomItem.BK_ROOM_ROOM_NM;
                // The name values and colors are captured before _RoomNameDefaultSet. If it fills
                // a blank name, the changed value makes that cell turn the editing color.
                var oldRoomNameColor = gdBase.GetCellRange(rowIndex, (int)_EField.BK_ROOM_ROOM_NM).StyleDisplay.BackColor;
                var oldRoomKanaName = roomItem.BK_ROOM_ROOM_KANA_NM;
                var oldRoomKanaColor = gdBase.GetCellRange(rowIndex, (int)_EField.BK_ROOM_ROOM_KANA_NM).StyleDisplay.BackColor;

                _RoomNameDefaultSet(rowIndex);
                // The refresh is keyed on the room-kind button column here, while the room-use
                // handler uses the room-kind column itself.
                gdBase.RowCellsStatusUpdate(rowIndex, (int)_EField.BK_ROOM_ROOM_KBN_BTN);

                //一時保存時にEditFlagが立たないので強制的に編集状態色にする
                if (oldRoomName != roomItem.BK_ROOM_ROOM_NM || oldRoomNameColor == SSConst.m_ColorEditing)
                {
                    gdBase.GetCellRange(rowIndex, (int)_EField.BK_ROOM_ROOM_NM).StyleNew.BackColor = SSConst.m_ColorEditing;
                }
                if (oldRoomKanaName != roomItem.BK_ROOM_ROOM_KANA_NM || oldRoomKanaColor == SSConst.m_ColorEditing)
                {
                    gdBase.GetCellRange(rowIndex, (int)_EField.BK_ROOM_ROOM_KANA_NM).StyleNew.BackColor = SSConst.m_ColorEditing;
                }

                // Choosing NoRoom clears the building and room number from the row and paints both
                // cells as edited.
                if (Enum.IsDefined(typeof(ERoomKbn), roomItem.Room.ROOM_KBN) && roomItem.Room.ROOM_KBN == (int)ERoomKbn.NoRoom)
                {
                    roomItem.BK_ROOM_TOU_NO_CD_CMB = "";
                    roomItem.BK_ROOM_ROOM_NO_CD = "";

                    // The status is refreshed again because the building and room number have just
                    // been emptied.
                    gdBase.RowCellsStatusUpdate(rowIndex, (int)_EField.BK_ROOM_ROOM_KBN);

                    gdBase.GetCellRange(rowIndex, (int)_EField.BK_ROOM_TOU_NO_CD_CMB).StyleNew.BackColor = SSConst.m_ColorEditing;
                    gdBase.GetCellRange(rowIndex, (int)_EField.BK_ROOM_ROOM_NO_CD).StyleNew.BackColor = SSConst.m_ColorEditing;
                }

                // Phone use is reset to NotUse when the kind cannot use a phone or the type
                // changed; otherwise it is kept.
                _PhoneUseKbneDefaultSet(rowIndex);
            }
        }

        /// <summary>
        /// 居室名のデフォルト値をセットする。
        /// </summary>
        /// <remarks>居室区分が対象</remarks>
        void _RoomNameDefaultSet(int rowIndex)
        {
            // Writes only to the bound item; the caller is responsible for refreshing the row's
            // cell status afterward.
            var row = gdBase.Rows[rowIndex].DataSource as ListRoom.ListItem;

            // An undefined room kind, such as a value outside ERoomKbn, clears all six name fields
            // in the else branch.
            if (Enum.IsDefined(typeof(ERoomKbn), row.Room.ROOM_KBN))
            {
                // Defaults are filled only when both building and room number are non-blank and
                // the kind is not NoRoom; otherwise the names stay as they are.
                if (!string.IsNullOrWhiteSpace(row.BK_ROOM_TOU_NO_CD_CMB) && !string.IsNullOrWhiteSpace(row.BK_ROOM_ROOM_NO_CD) && row.Room.ROOM_KBN != (int)ERoomKbn.NoRoom)
                {
                    string defaultStr = SSConstLanguage.RoomNameDefaultGet((ERoomKbn)row.Room.ROOM_KBN);

                    // An existing room name is never overwritten; all the defaults, including
                    // kana, first and last name, are set only when the room name is blank.
                    if (string.IsNullOrWhiteSpace(row.BK_ROOM_ROOM_NM))
                    {
                        // The room name is the kind's default text followed by the room number.
                        // For example, a room number of "101" gives the default text plus "101".
                        row.BK_ROOM_ROOM_NM = defaultStr + row.BK_ROOM_ROOM_NO_CD;

                        // A kana default is added only when the language setting equals "1" and
                        // the kana name is still blank.
                        if (MainDataList.SupportData.Language.Equals("1") && string.IsNullOrWhiteSpace(row.BK_ROOM_ROOM_KANA_NM))
                        {
                            row.BK_ROOM_ROOM_KANA_NM = SSConstLanguage.RoomKanaNameDefaultGet((ERoomKbn)row.Room.ROOM_KBN) + row.BK_ROOM_ROOM_NO_CD;
                        }

                        // For other kinds, the first name takes the default text and the last name
                        // takes the room number.
                        if (row.Room.ROOM_KBN != (int)ERoomKbn.MasterRoom)
                        {
                            // 夜間管理人室の場合は姓と名が使われていないので、設定しない
                            row.BK_ROOM_FIRST_NM = defaultStr;
                            row.BK_ROOM_LAST_NM = row.BK_ROOM_ROOM_NO_CD;
                        }
                    }
                }
            }
            else
            {
                row.BK_ROOM_ROOM_NM = string.Empty;
                row.BK_ROOM_ROOM_KANA_NM = string.Empty;
                row.BK_ROOM_FIRST_NM = string.Empty;
                row.BK_ROOM_LAST_NM = string.Empty;
                row.BK_ROOM_FIRST_NM_OTHER_LANGUAGES = string.Empty;
                row.BK_ROOM_LAST_NM_OTHER_LANGUAGES = string.Empty;
            }
        }

        /// <summary>
        /// 「居室名」に変更があったとき、姓と名の表示/入力可否を更新させるため、再度表示処理を実行させる。
        /// </summary>
        /// <remarks>居室名（全角）が対象</remarks>
        void _OnRoomNmChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            // Nothing is done on a call without status refresh, or when the room-name cell is not
            // in the editing color.
            if (!cellStatusUpdate) return;

            var style = gdBase.GetCellRange(rowIndex, (int)_EField.BK_ROOM_ROOM_NM).Style;
            // スタイルが編集色でない場合は何もしない
            if (style?.BackColor != SSConst.m_ColorEditing) return;

            var changeRow = gdBase.Rows[rowIndex].DataSource as ListRoom.ListItem;
            // For NoRoom, the first and last names are cleared. For MasterRoom the method returns
            // before the status refresh. Every other kind copies the room name into the first
            // name.
            switch ((ERoomKbn)changeRow.Room.ROOM_KBN)
            {
                case ERoomKbn.NoRoom:
                    changeRow.BK_ROOM_FIRST_NM = string.Empty;
                    changeRow.BK_ROOM_LAST_NM = string.Empty;
                    break;
                case ERoomKbn.MasterRoom:
                    return;
                default:
                    {
                        var style1 = MainDataList.InputStyle[_EField.BK_ROOM_FIRST_NM.ToString()];
                        // The room name is cut with SubstringByte using UTF-8 and the MaxLength of
                        // the first-name input style, so the first name fits that field's limit.
                        var name = DravoDex.Net.System.StringExtensions.SubstringByte(changeRow.BK_ROOM_ROOM_NM, System.Text.Encoding.UTF8, style1.MaxLength);
                        changeRow.BK_ROOM_FIRST_NM = name;
                        // If the cut result differs from the full room name, the last name becomes
                        // "..."; if the name fit unchanged, the last name is emptied.
                        changeRow.BK_ROOM_LAST_NM = changeRow.BK_ROOM_ROOM_NM == changeRow.BK_ROOM_FIRST_NM ? string.Empty : "...";
                    }
                    break;
            }
            // The refresh is keyed on the first-name column, so the name cells' shown and editable
            // state follows the new values.
            gdBase.RowCellsStatusUpdate(rowIndex, (int)_EField.BK_ROOM_FIRST_NM);
        }

        /// <summary>
        /// 電話使用区分の初期化
        /// </summary>
        /// <param name="rowIndex"></param>
        void _PhoneUseKbneDefaultSet(int rowIndex)
        {
            var row = gdBase.Rows[rowIndex].DataSource as ListRoom.ListItem;
            // Phone use is forced to NotUse for an undefined kind, a kind that
            // Room.CanUsePhoneRoom rejects, or a row whose type changed. The existing value is
            // kept in every other case.
            if (!Enum.IsDefined(typeof(ERoomKbn), row.Room.ROOM_KBN) || !Room.CanUsePhoneRoom((ERoomKbn)row.Room.ROOM_KBN) || row.IsRoomTypeChanged)
            {
                row.Room.PHONE_USE_KBN = (int)EPhoneUseKbn.NotUse;
            }
        }

        /// <summary>
        /// ボタンセルのクリック時
        /// </summary>
        void _Grid_OnButtonCellClick(object sender, RowColEventArgs e)
        {
            // The room-kind button opens the room-kind selector. Every other button column is
            // treated as a device-type button and passed its column.
            switch (e.Col)
            {
                case (int)_EField.BK_ROOM_ROOM_KBN_BTN:
                    _RoomTypeSelect(e.Row);
                    break;

                default:
                    _DeviceTypeSelect(e.Row, e.Col);
                    break;
            }
        }

        /// <summary>
        /// [Ctrl+V/X]のキー押下処理前に呼ばれる
        /// </summary>
        void OnCellRangeCutPasteBefore(
            object sender,
            IxgC1FlexGrid.ECutPasteAction cutPasteAction,
            IReadOnlyCollection<NorveviaC1FlexGridBase.PasteCell> cells,
            ref bool cancel)
        {
            // A true result cancels the whole cut or paste, and the grid is left unchanged.
            cancel = _CutOrPasteExecConfirm(cells);
        }

        /// <summary>
        /// 貼り付け or 切り取り実行の確認
        /// </summary>
        /// <param name="cells">貼り付けの場合はコピー後の状態</param>
        /// <returns>true:実行不許可, false:実行許可</returns>
        bool _CutOrPasteExecConfirm(IReadOnlyCollection<NorveviaC1FlexGridBase.PasteCell> cells)
        {
            // 居室区分が貼り付け先に含まれているとき確認する
            if (cells.Any(x => x.Col == (int)_EField.BK_ROOM_ROOM_KBN && gdBase.CellIsEditable(x.Row, x.Col) && gdBase.GetDataDisplay(x.Row, x.Col) != string.Empty))
            {
                // The room-kind check comes first. Once it is confirmed, the method returns false
                // without asking about device types or the building.
                if (MessageBox.Show(this, SSConstLanguage.LanguageData.Get(MSG_CONF_ROOM_CHANGE), SSConstLanguage.LanguageData.Get("GENERIC_SELECTOR_BUTTON_DIALOG_ROOM_CHANGE"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return true;
                }

                // 変更前の居室区分を保持する
                foreach (var item in cells.Where(x => x.Col == (int)_EField.BK_ROOM_ROOM_KBN))
                {
                    // This runs before the cut or paste changes the grid, so each room-kind cell
                    // still holds the kind that is stored as OldRoomKbn.
                    var row = gdBase.Rows[item.Row].DataSource as ListRoom.ListItem;
                    row.OldRoomKbn = (ERoomKbn)gdBase[item.Row, (int)_EField.BK_ROOM_ROOM_KBN];
                }

                return false;
            }

            // 系統が貼り付け先に含まれているとき確認する
            var deviceTypeCols = _deviceTypeCols.Cast<int>().ToArray();
            // Only editable device-type cells that already show a value trigger the confirmation;
            // pasting into empty cells goes ahead without asking.
            if (cells.Any(x => deviceTypeCols.Contains(x.Col) && gdBase.CellIsEditable(x.Row, x.Col) && gdBase.GetDataDisplay(x.Row, x.Col) != string.Empty))
            {
                // The result is true, meaning cancel, unless the user presses OK. The building
                // check below is then skipped.
                return MessageBox.Show(this, SSConstLanguage.LanguageData.Get(MSG_CONF_TERM_CHANGE), SSConstLanguage.LanguageData.Get(DEVICE_TYPE_SELECT_DIALOG_TERM_CHANGE), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK;
            }

            // 棟が貼り付け先に含まれているとき確認する
            if (cells.Any(x =>
                x.Col == (int)_EField.BK_ROOM_TOU_NO_CD_CMB
                && gdBase.CellIsEditable(x.Row, x.Col)
                && gdBase.GetDataDisplay(x.Row, x.Col) != string.Empty
                && ((ListRoom.ListItem)gdBase.Rows[x.Row].DataSource).BeforeTouId != 0))
            {
                // A building change needs confirmation only for rows whose BeforeTouId is
                // non-zero.
                if (MessageBox.Show(this, SSConstLanguage.LanguageData.Get(MSG_CONF_TOU_CHANGE), SSConstLanguage.LanguageData.Get(GENERIC_SELECTOR_BUTTON_DIALOG_TOU_CHANGE), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return true;
                }
            }

            // No confirmation was needed, or the building change was accepted.
            return false;
        }

        /// <summary>
        /// 「居室番号」セルで[Enter]キー押下時の処理
        /// </summary>
        void _Grid_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // [Enter]キー以外は対象外とする
            if (e.KeyChar != '\r') return;

            // 先頭行, 居室番号以外のカラムは対象外
            if (gdBase.Row < gdBase.Rows.Fixed + gdBase.Rows.Frozen + 1) return;
            // The first data row is skipped because there is no row above it to copy from. Only
            // the room-number column of an editable, empty cell continues.
            if (gdBase.Col != (int)_EField.BK_ROOM_ROOM_NO_CD) return;

            // 編集不可の行は対象外
            if (!gdBase.CellIsEditable(gdBase.Row, gdBase.Col)) return;

            // 値が入っている場合は対象外
            if (!string.IsNullOrWhiteSpace(((ListItem)gdBase.Rows[gdBase.Row].DataSource).BK_ROOM_ROOM_NO_CD)) return;

            // The row above must already have a room number to number from.
            var preRow = (ListItem)gdBase.Rows[gdBase.Row - 1].DataSource;
            if (string.IsNullOrWhiteSpace(preRow.BK_ROOM_ROOM_NO_CD)) return;

            // 居室番号
            var preRoomNo = preRow.BK_ROOM_ROOM_NO_CD;

            // The length of the previous room number is kept so zero padding survives. For
            // example, "0103" gives 4 digits, long.Parse gives 103, and the next number 104 is
            // written as "0104".
            var preRoomNoDigits = preRoomNo.Length; //桁数
            // long.Parse requires the previous room number to be numeric.
            var nextRoomNo = _GetNextRoomNo(long.Parse(preRoomNo));
            // A result of -1 means no usable number remains up to the maximum, and the key press
            // is left as is.
            if (nextRoomNo < 0L) return;

            // 次の行の棟と居室区分で値が空のものを取得
            var nextRow = (ListItem)gdBase.Rows[gdBase.Row].DataSource;

            //棟
            if (string.IsNullOrWhiteSpace(nextRow.BK_ROOM_TOU_NO_CD_CMB))
            {
                // An empty building is copied from the row above; a building already set on this
                // row is kept.
                gdBase[gdBase.Row, (int)_EField.BK_ROOM_TOU_NO_CD_CMB] = preRow.BK_ROOM_TOU_NO_CD_CMB;
            }

            //居室番号
            gdBase[gdBase.Row, gdBase.Col] = nextRoomNo.ToString($"D{preRoomNoDigits}");
            // The status refresh after the room-number write lets the room-kind cell become
            // editable before it is filled.
            gdBase.RowCellsStatusUpdate(gdBase.Row, (int)_EField.BK_ROOM_ROOM_KBN);

            // The previous row's room kind is copied only when this row has a building and its
            // kind is still NoRoom.
            if (!string.IsNullOrWhiteSpace(nextRow.BK_ROOM_TOU_NO_CD_CMB) && nextRow.BK_ROOM_ROOM_KBN == (int)ERoomKbn.NoRoom)
            {
                // 居室区分が未設定の場合は前の行の居室区分をセットする
                gdBase[gdBase.Row, (int)_EField.BK_ROOM_ROOM_KBN] = preRow.BK_ROOM_ROOM_KBN;
                // The row item is read again after the cell write. _OnRoomTypeChanged runs only if
                // the copied kind is something other than NoRoom.
                if (nextRow.BK_ROOM_ROOM_KBN != (int)ERoomKbn.NoRoom)
                {
                    _OnRoomTypeChanged(gdBase.Row);
                }
            }
            
            //棟で色を上書き
            if (!string.IsNullOrWhiteSpace(nextRow.BK_ROOM_TOU_NO_CD_CMB))
            {
                // The changed cells are painted the editing color. The room-kind cell is included
                // only when it now holds a kind other than NoRoom.
                gdBase.GetCellRange(gdBase.Row, (int)_EField.BK_ROOM_TOU_NO_CD_CMB).StyleNew.BackColor = SSConst.m_ColorEditing;
            }
            // 居室番号
            gdBase.GetCellRange(gdBase.Row, (int)_EField.BK_ROOM_ROOM_NO_CD).StyleNew.BackColor = SSConst.m_ColorEditing;
            //居室区分
            if (!string.IsNullOrWhiteSpace(nextRow.BK_ROOM_TOU_NO_CD_CMB) && nextRow.BK_ROOM_ROOM_KBN != (int)ERoomKbn.NoRoom)
            {
                gdBase.GetCellRange(gdBase.Row, (int)_EField.BK_ROOM_ROOM_KBN).StyleNew.BackColor = SSConst.m_ColorEditing;
            }
            // 編集フラグをON
            nextRow.EDIT_ROW = true;
            // Both the row flag and the global edit flag are set, because these changes are made
            // in code rather than typed by the user.
            SSCommon.g_EditFlag = true;

            // 処理済みのため、残存させない
            e.Handled = true;

            // 最下行でない場合、（次の行に）移動
            if (gdBase.Row < gdBase.Rows.Count - 1) gdBase.Row++;
        }

        /// <summary>
        /// Only the building combo column is validated. An exception is logged and shown as an
        /// error message instead of being thrown out of the grid event.
        /// </summary>
        void Grid_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            try
            {
                switch (e.Col)
                {
                    case (int)_EField.BK_ROOM_TOU_NO_CD_CMB:

                        // Rows with BeforeTouId 0 can change building without confirmation.
                        if (((ListItem)gdBase.Rows[e.Row].DataSource).BeforeTouId == 0) return;

                        // The committed cell value is compared with the editor text. A blank old
                        // value or an unchanged value needs no confirmation.
                        var val = SSCommon.TryParseString(gdBase[e.Row, e.Col]);
                        var newVal = gdBase.Editor.Text;
                        if (!string.IsNullOrEmpty(val) && !val.Equals(newVal))
                        {
                            if (MessageBox.Show(this, SSConstLanguage.LanguageData.Get(MSG_CONF_TOU_CHANGE), SSConstLanguage.LanguageData.Get(GENERIC_SELECTOR_BUTTON_DIALOG_TOU_CHANGE), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                            {
                                // If the user cancels, the editor text is put back to the old
                                // value, so the old building is what gets committed.
                                gdBase.Editor.Text = val;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);

                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 次の使用可能な居室番号を採番して返します。
        /// </summary>
        /// <param name="beforeRoomNo">検索の起点とする1つ前の居室番号</param>
        /// <returns>次の使用可能な居室番号（使用可能な居室番号が存在しない場合は-1）</returns>
        long _GetNextRoomNo(long beforeRoomNo)
        {
            // The upper limit is all nines over the room-number MaxLength. For example, MaxLength
            // 4 gives 9999.
            var maxRoomNo = long.Parse(new string('9', MainDataList.InputStyle[_EField.BK_ROOM_ROOM_NO_CD.ToString()].MaxLength));
            // Each checked box on the first select panel adds an excluded ending: "4", "9" or
            // NOT_USE_NO_THIRTEEN.
            var notUseNoArray = Enum.GetValues(typeof(_ENotUseNoPartsCheckBoxIndex)).Cast<_ENotUseNoPartsCheckBoxIndex>()
                .Where(x => SelectPanelPartsList[0].CheckBoxCheckedGet((int)x))
                .Select(x => x switch
                {
                    _ENotUseNoPartsCheckBoxIndex.Four => "4",
                    _ENotUseNoPartsCheckBoxIndex.Nine => "9",
                    _ENotUseNoPartsCheckBoxIndex.Thirteen => NOT_USE_NO_THIRTEEN,
                    _ => throw new NotImplementedException($"{nameof(_ENotUseNoPartsCheckBoxIndex)}[{x}]")
                }).ToArray();

            // Numbers are tried upward from beforeRoomNo + 1. If beforeRoomNo is already at the
            // maximum, the loop never runs and -1 is returned.
            for (long nextRoomNo = beforeRoomNo + 1; nextRoomNo <= maxRoomNo; nextRoomNo++)
            {
                var nextRoomNoStr = nextRoomNo.ToString();
                // Exclusion is by decimal suffix, so with "4" checked, 14, 104 and 114 are all
                // skipped. For example, from 103 the next number is 105.
                if (notUseNoArray.Any(nextRoomNoStr.EndsWith))
                {
                    continue;
                }

                return nextRoomNo;
            }

            // Every number up to the maximum ended in an excluded suffix.
            return -1;
        }

        /// <summary>
        /// 居室区分の選択（ボタンクリック時のダイアログ表示処理）
        /// </summary>
        /// <param name="rowIndex">対象の行</param>
        void _RoomTypeSelect(int rowIndex)
        {
            var col = (int)_EField.BK_ROOM_ROOM_KBN;
            var row = (ListRoom.ListItem)gdBase.Rows[rowIndex].DataSource;
            // The current cell value is kept both as the dialog's starting selection and as
            // OldRoomKbn if a new kind is chosen.
            var oldRoomKind = gdBase[rowIndex, col];

            var dataMap = gdBase.Cols[col].DataMap;
            // NoRoom is filtered out of the column's DataMap and then added back with its own
            // label, so it appears last in the selector. Keys that do not parse as an int are
            // kept.
            var roomKind = dataMap.Keys.Cast<object>()
                .Where(x => (int.TryParse(x?.ToString() ?? string.Empty, out int x1) ? x1 : -1) != (int)ERoomKbn.NoRoom)
                .ToDictionary(roomKbn => roomKbn, roomKbn => (string)dataMap[roomKbn]);
            roomKind.Add((int)ERoomKbn.NoRoom, SSConstLanguage.LanguageData.Get("GENERIC_SELECTOR_BUTTON_DIALOG_ROOM_DEL")); //未設定

            // The dialog shows the building number, room number and room name as context and
            // starts on the current kind.
            var selectedRoomKind = _GenericSelectorDialogShow(
                new[] { row.TouNo, row.BK_ROOM_ROOM_NO_CD, (string)gdBase[rowIndex, (int)_EField.BK_ROOM_ROOM_NM] },
                roomKind,
                oldRoomKind,
                (selectorOldValue, selectorNewValue) =>
                {
                    // The change-confirmation prompt appears only when moving from a set kind to a
                    // different non-null kind. Choosing from NoRoom or keeping the same kind
                    // passes without asking.
                    if ((int)selectorOldValue != (int)ERoomKbn.NoRoom && selectorNewValue != null && (int)selectorOldValue != (int)selectorNewValue)
                    {
                        // 棟and居室番号が割り当てられている行を変更しようとした時
                        return MessageBox.Show(this, SSConstLanguage.LanguageData.Get(MSG_CONF_ROOM_CHANGE), SSConstLanguage.LanguageData.Get("GENERIC_SELECTOR_BUTTON_DIALOG_ROOM_CHANGE"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
                    }

                    return true;
                }
                );

            // Cancelling, or picking the kind already set, leaves the row untouched.
            if (selectedRoomKind == null || oldRoomKind.Equals(selectedRoomKind))
            {
                // 選択をキャンセルして出ていった場合は、何もしない
                return;
            }

            // CellComboBox変更時に行状態を更新する処理を実行させるためにCellを更新する
            gdBase[rowIndex, col] = (int)selectedRoomKind;
            // The room-kind cell is marked as edited, and the row and global edit flags are set
            // because the value came from the dialog.
            gdBase.GetCellRange(rowIndex, col).StyleNew.BackColor = SSConst.m_ColorEditing;

            row.EDIT_ROW = true; //行編集フラグをON
            SSCommon.g_EditFlag = true;
            row.OldRoomKbn = (ERoomKbn)oldRoomKind;

            // Runs with the default status refresh, so device combos, names and phone use all
            // follow the new kind.
            _OnRoomTypeChanged(rowIndex);
        }
    }
}
