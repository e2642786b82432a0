/*
 * Runs after an upload finishes: in one SQLite transaction it finds the rooms of the uploaded
 * terminal, and for each of their phone number rows copies the cipher text into the terminal-side
 * column and sets UPLOAD_KBN to 0.
 */
using SupportTool.Ixg.ConfigFiles;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace SupportTool.Ixg.Models
{
    public static class UploadSuccessful
    {
        /// <summary>
        /// アップロード(CognitoUpload or WebUpload)終了直後に呼ぶ後処理
        /// </summary>
        public static void AfterUploadSuccessful(
            System.Data.SQLite.SQLiteConnection sqlConn,
            string deviceTypeName, string termNo)
        {
            // Commit is called only after the whole update loop returns.
            SupportTool.Sql.SQLCommon.Transaction(sqlConn, (_, trans) =>
            {
                PhoneNumberUpdate(sqlConn, deviceTypeName, termNo);
                trans.Commit();
            });
        }

        static void PhoneNumberUpdate(System.Data.SQLite.SQLiteConnection sqlConn,
            string deviceTypeName, string termNo)
        {
            // Device types that cannot hold phone numbers skip every update, and the transaction
            // still commits with nothing changed.
            if (!Device.CanHoldPhoneNo(deviceTypeName))
            {
                return; // 管B側が電話番号を持たないため。
            }
            // First throws when no M_TERM row matches termNo, so no phone row is changed.
            M_TERM term = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn,
                "TERM_NO_CD=@termNo", null, null,
                new System.Data.SQLite.SQLiteParameter("@termNo", termNo)
            ).First();
            // All phone rows are read once, then filtered in memory for each room.
            List<T_PHONE_NUMBER> phones = NorveviaDbEntityLight.SelectFetchToNewInstances<T_PHONE_NUMBER>(sqlConn);
            // A room belongs to the terminal when its GWA_ID equals the term's TERM_ID.
            foreach (M_ROOM room in SystemDataList.RoomList.Where(x => x.GWA_ID == term.TERM_ID))
            {
                foreach (T_PHONE_NUMBER phone1 in phones.Where(x => x.ROOM_ID == room.ROOM_ID))
                {
                    phone1.TERM_PHONE_NUMBER_CIPHER_TEXT = phone1.PHONE_NUMBER_CIPHER_TEXT;
                    phone1.UPLOAD_KBN = 0;
                    phone1.Update(sqlConn);
                }
            }
        }
    }
}
