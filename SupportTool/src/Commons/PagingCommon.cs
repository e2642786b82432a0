/*
 * Decides whether an external-input paging call (type 1) would reach more than 500 callees. For
 * the whole-building target the callees come from the terminal's all-paging selection setting, and
 * for a single building they come from that building's paging rows in the database.
 */
using System.Data.SQLite;
using System.Linq;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;

namespace SupportTool.Commons
{
    /// <summary>
    /// 一斉放送の共通処理
    /// </summary>
    public static class PagingCommon
    {
        /// <summary>外部入力の一斉放送(放送種別1)で呼べる相手の最大数</summary>
        private const int _EXTERNAL_INPUT_PAGING_MAX = 500;

        /// <summary>
        /// 外部入力の放送先 (target 1:全館 3:棟 tou) の相手数が最大を超えるか
        /// </summary>
        public static bool IsOverMaxExternalInputPagingCnt(SQLiteConnection sqlConn, M_TERM term, string target, string tou)
        {
            // The count stays 0 for any target other than "1" or "3", so those targets never count
            // as over the limit.
            int count = 0;
            if (target == "1")
            {
                // The setting key depends on the device's key name. DeviceTypes is indexed by
                // TERM_KBN as a string, so that type must already be loaded.
                string key = Device.CanAllPagingSelectKeyNameVer5(MainDataList.DeviceTypes[term.TERM_KBN.ToString()].KeyName) ? "PA_ALL_PAGING_SELECT_VER5" : "PA_ALL_PAGING_SELECT";
                // Blank entries in the stored selection are not counted.
                count = SSCommon.SubStringData(SSCommon.DBDataRead(sqlConn, term.TERM_NO_CD, key)).Count(x => x != string.Empty);
            }
            else if (target == "3")
            {
                // An unknown building number falls back to id 0, and the query still runs with it.
                long touId = SystemDataList.TouList.FirstOrDefault(x => x.TOU_NO_CD == tou)?.TOU_ID ?? 0;
                count = sqlConn.SelectFetchToNewInstances<T_TOU_PAGING>("TERM_ID=@TermId AND TOU_ID=@TouId AND PAGING_KBN=1", null, null,
                    new SQLiteParameter("@TermId", term.TERM_ID), new SQLiteParameter("@TouId", touId)).Count;
            }
            // The test is strictly greater, so exactly 500 callees is allowed and 501 returns
            // true.
            return count > _EXTERNAL_INPUT_PAGING_MAX;
        }
    }
}
