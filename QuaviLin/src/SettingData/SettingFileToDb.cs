/*
 * Helpers for turning settings data into database rows. One looks up a room row by its building
 * and room codes, one tests whether a room uses a phone or has an IxgAsp terminal, and an
 * exception reports a referenced master row that is absent. The lookup queries SQLite through
 * NorveviaDbEntityLight with bound parameters, while the check works on rows already loaded.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;

namespace QuaviLin.SettingData
{
    /// <summary>
    /// 設定ファイルからDBへの変換
    /// </summary>
    public static class SettingFileToDb
    {
        /// <summary>
        /// 変換先のマスターが見つからない
        /// </summary>
        public class MasterNotFoundException : Exception
        {
            /// <summary>
            /// The message joins its parts with colons, so ("A1", "M_ROOM", "101") reads "A1:
            /// M_ROOM: 101: Master NOT FOUND."
            /// </summary>
            public MasterNotFoundException(string id, string table, string keyText)
                : base($"{id}: {table}: {keyText}: Master NOT FOUND.")
            {
            }
        }

        /// <summary>
        /// 棟番号と部屋番号（モバイル呼出先の端末番号）から部屋を取得します
        /// </summary>
        /// <returns>見つからなければnull</returns>
        public static M_ROOM MobileCallRoomGet(SQLiteConnection dbConn, string termNo, string touNo)
        {
            // termNo is matched against ROOM_NO_CD, and touNo is matched against TOU_NO_CD through
            // a subquery on M_TOU. When several rows match, the first one returned is used, and no
            // match gives null.
            return NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(dbConn,
                "ROOM_NO_CD=@ROOM_NO_CD AND TOU_ID IN (SELECT TOU_ID FROM M_TOU WHERE TOU_NO_CD=@TOU_NO_CD)", null, null,
                new SQLiteParameter("@ROOM_NO_CD", termNo), new SQLiteParameter("@TOU_NO_CD", touNo)).FirstOrDefault();
        }

        /// <summary>
        /// 部屋にモバイル端末があるか、電話を使うかを判定します
        /// </summary>
        public static bool CheckRoomHasMobileOrPhone(IEnumerable<M_TERM> terms, M_ROOM room)
        {
            // The phone flag is checked first, so terms is enumerated only when the room does not
            // use a phone. In that case an empty terms list gives false.
            return room.PHONE_USE_KBN == (int)IxgConsts.EPhoneUseKbn.Use
                || terms.Any(x => x.ROOM_ID == room.ROOM_ID && x.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp);
        }
    }
}
