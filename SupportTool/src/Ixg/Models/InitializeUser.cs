/*
 * Clears a terminal's user data in the database after the device itself was reset. The terminal is
 * looked up by number, and only kinds that can send notifications get their sent destination
 * details flagged.
 */
using System.Data.SQLite;
using System.Linq;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// 端末の初期化 (ユーザ初期化・解約) 後に、端末が持っていた利用者の情報をDB上も初期化する
    /// </summary>
    public static class InitializeUser
    {
        /// <summary>
        /// 端末の利用者情報を初期化する (お知らせを受信する端末なら、受信済みのお知らせを削除済みにする)
        /// </summary>
        /// <param name="sqlConn">sql接続。</param>
        /// <param name="termNo">端末番号。</param>
        public static void InitializeUserData(SQLiteConnection sqlConn, string termNo)
        {
            // An unknown terminal number yields null and the method does nothing.
            var term = M_TERM.SelectFetchByTermNo(sqlConn, termNo).FirstOrDefault();
            if (term != null && Device.CanSendNotification((EDeviceKbn)term.TERM_KBN))
            {
                UpdateDestinationDetailsInfo(sqlConn, term.TERM_ID);
            }
        }

        /// <summary>
        /// 端末側から送信済みのお知らせを削除 (送信先明細を削除済みにする)
        /// </summary>
        /// <param name="sqlConn">sql接続。</param>
        /// <param name="termId">端末ID。</param>
        public static void UpdateDestinationDetailsInfo(SQLiteConnection sqlConn, long termId)
        {
            // Rows are flagged through DELETE_KBN rather than removed, and only this terminal's
            // rows with SEND_KBN=1 change.
            sqlConn.ExecuteNonQuery("UPDATE T_DESTINATION_DETAILS SET DELETE_KBN=1 WHERE TERM_ID=@TermId AND SEND_KBN=1",
                new SQLiteParameter("@TermId", termId));
        }
    }
}
