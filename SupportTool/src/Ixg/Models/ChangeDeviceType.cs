/*
 * Changes a terminal's device type in two places: its in-memory terminal data in MainDataList and
 * its M_TERM row in SQLite. The public method turns the type name into a code with
 * SSCommon.GetKeyNo. It then writes memory first and the database second, so an exception in the
 * database step comes after the memory value has already changed.
 */
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;
using System.Linq;
using System.Data.SQLite;
using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Ixg.Models
{
    public static class ChangeDeviceType
    {
        /// <summary>
        /// 受け取った情報を元に端末機器区分を更新するメソッド
        /// </summary>
        /// <param name="sqlConn">SQLite 接続</param>
        /// <param name="termNo">端末機器番号</param>
        /// <param name="changeDeviceTypeName">変更後の端末機器区分名</param>
        public static void ChangeDeviceTypeKbn(SQLiteConnection sqlConn, string termNo, string changeDeviceTypeName)
        {
            // 変更後の設定コードを取得
            string changeDeviceKbn = SSCommon.GetKeyNo(changeDeviceTypeName);

            // 取得できなかったら処理を終了
            if (string.IsNullOrEmpty(changeDeviceKbn))
            {
                // A null or empty code ends the call here, leaving both memory and the database
                // unchanged.
                return;
            }

            // メモリ上のTBDataListを端末機器区分のみ変更する
            _TBDataListWriteDeviceType(termNo, changeDeviceKbn);


            /* 端末機器区分更新 */
            _ChangeTermDeviceTypeKbn_Ixg(sqlConn, termNo, changeDeviceKbn);
        }

        /// <summary>
        /// 受け取った端末機器番号と変更後の端末機器区分を
        /// メモリ上のTBDataListに書き込むメソッド
        /// </summary>
        /// <param name="termNo">端末機器番号</param>
        /// <param name="changeDeviceKbn">変更後の端末機器区分</param>
        private static void _TBDataListWriteDeviceType(string termNo, string changeDeviceKbn)
        {
            MainDataList.TerminalBaseList[termNo].TerminalData["BI_DEVICE_TYPE"] = changeDeviceKbn;
        }


        /// <summary>
        /// 受け取った端末機器番号で端末機器区分を更新するメソッド
        /// </summary>
        /// <param name="sqlConn">SQLite 接続</param>
        /// <param name="termNo">端末機器番号</param>
        /// <param name="changeDeviceKbn">変更後の端末機器区分</param>
        /// <exception cref="NorveviaDbException">更新件数が 1 件でない場合</exception>
        private static void _ChangeTermDeviceTypeKbn_Ixg(SQLiteConnection sqlConn, string termNo , string changeDeviceKbn)
        {
            // First() throws InvalidOperationException when no row matches termNo, so the NOT
            // FOUND exception below only handles an update count other than one.
            var term = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(
                    sqlConn, "TERM_NO_CD=@TERM_NO_CD", null, null,
                    new SQLiteParameter("@TERM_NO_CD", termNo))
                .First();
            // int.Parse throws FormatException if the code is not numeric; for example, "3"
            // becomes 3.
            int iChangeDeviceKbn = int.Parse(changeDeviceKbn);
            // Both the terminal type and the detail type get the same value.
            term.TERM_KBN = iChangeDeviceKbn;
            term.TERM_DETAIL_KBN = iChangeDeviceKbn;
            // Update's result is compared with 1, so both zero and several affected rows raise the
            // exception.
            if (term.Update(sqlConn) != 1)
            {
                throw new NorveviaDbException("M_TERM: NOT FOUND(TERM_NO_CD=" + termNo + ")");
            }
        }
    }
}
