/*
 * Defines how ManagementSelectDialog is configured: one enum picks which rooms it offers, another
 * picks which terminals it offers, and two delegates let a caller supply the rows to show and an
 * extra input check. The row-reading delegate gets an open SQLite connection and a terminal
 * number. The check delegate returns true on error and passes the message back through errMsg.
 */
using System.Collections.Generic;
using System.Data.SQLite;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// 部屋選択モード（ManagementSelectDialog）
    /// </summary>
    public enum ManagementSelectRoomType
    {
        /// <summary>
        /// These members have no explicit values, so they number from 0 in declaration order, and
        /// inserting one shifts the value of every later member.
        /// </summary>
        MANAGEMENT_ONLY,
        OTHER_THAN_ENTRANCE_SAME_TOU,
        MOBILE_ROOM_DOORPHONE_CONTACT,
        MOBILE_ROOM_GROUP_CONTACT,
        MOBILE_ROOM_TRANSFER_CONTACT,
        ROOM_TRANSFER_CONTACT,
        ROOM_DOORPHONE_CONTACT,
        CALL_SEND_ROOM,
        FULLKEY_CALL_ROOM,
        SPEEDDIAL_BTN_CALL_ROOM,
        QUICK_CALL_ROOM,
        CALL_RESTRICTION_CALL_ROOM,
        RECEPTION_CALL_ROOM,
        RECEPTION_CALL_ALL_SETTING_CALLEE_ROOM,
        RECEPTION_CALL_ALL_SETTING_RECEPTION_ROOM
    }

    /// <summary>
    /// 端末選択モード（ManagementSelectDialog）
    /// </summary>
    public enum ManagementSelectTermType
    {
        /// <summary>
        /// Also numbered from 0 in declaration order, so a new member belongs at the end if stored
        /// values must stay the same.
        /// </summary>
        GUARD_BTN,
        CARD_INFO_COPY,
        FULLKEY_COPY,
        QUICK_SELECTION_COPY,
        RECEPTION_CALL_ALL_SETTING,
        UNLOCK_CARD_REGISTRATION,
        UNLOCK_CARD_READ
    }

    /// <summary>
    /// 表示行の読込（指定時は既定の読込に代わる）
    /// </summary>
    public delegate List<ManagementSelectDialog.ListItem> ManegementDataReadDelegate(SQLiteConnection con, string termNo);

    /// <summary>
    /// 入力チェック（エラー時は true を返し errMsg を設定する）
    /// </summary>
    public delegate bool ManegementInputCheckDelegate(ref string errMsg, string termNo, List<ManagementSelectDialog.ListItem> itemList);
}
