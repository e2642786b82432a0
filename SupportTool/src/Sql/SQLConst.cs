#pragma warning disable 1591

using System.Data.SQLite;
using System.Linq;

namespace SupportTool.Sql
{
    /// <summary>
    /// The generated lists hold 99 contact group keys from "CA_DP_CONTACT_GROUP01_VER3" to
    /// "CA_DP_CONTACT_GROUP99_VER3", and 10 unlock operation keys without zero padding. They also
    /// hold 250 speed dial keys ordered per button: "DS_SPEEDDIAL_BTN_1", "DS_SPEEDDIAL_BTN_1_VER3"
    /// through "DS_SPEEDDIAL_BTN_1_DEVICE_LIST", then button 2.
    /// </summary>
    public class SQLConst
    {
        /// <summary>開いている DB 接続 (SQLCommon.OpenDataBese で設定)</summary>
        public static SQLiteConnection g_SqlConn = null;
        /// <summary>保存処理中のトランザクション</summary>
        public static SQLiteTransaction g_Sqltrans = null;

        // 項目ごとに部分読込・部分書込する Tbl<TermNo> の KEYNAME 一覧

        /// <summary>SIPプライマリアドレス</summary>
        public static readonly string[] ListKey_IPV4_PRIMARY_SIP_ADDR = { "NE_IPV4_PRIMARY_SIP_ADDR", "NE_IPV6_PRIMARY_SIP_ADDR" };
        /// <summary>マルチキャストアドレス</summary>
        public static readonly string[] ListKey_MCAST_IPV4_ADDR_1 = { "NE_MCAST_IPV4_ADDR", "NE_MCAST_IPV6_ADDR" };
        /// <summary>全館一斉ページング</summary>
        public static readonly string[] ListKey_PA_ALL_PAGING_DST = { "CA_ALL_PAGING_DST", "PA_ALL_PAGING_SELECT", "PA_ALL_PAGING_SELECT_VER5" };
        /// <summary>解錠音</summary>
        public static readonly string[] ListKey_UNLOCK_SOUND = { "FU_UNLOCK_SOUND", "FU_UNLOCK_SOUND_VER2" };
        /// <summary>他社製品アドレス帳</summary>
        public static readonly string[] ListKey_OTHER_PRODUCT_BOOK = { "SI_OTHER_PRODUCT_BOOK", "SI_OTHER_PRODUCT_BOOK_VER3", "SI_OTHER_PRODUCT_BOOK_VER3_ENC" };
        /// <summary>他社製品アドレス帳を参照するアドレス帳 (SI_ADDRESS_BOOK は含まない)</summary>
        public static readonly string[] LIST_KEY_RELATION__OTHER_PRODUCT_BOOK = { "SI_ADDRESS_BOOK_VER3", "SI_ADDRESS_BOOK_VER4", "SI_ADDRESS_BOOK_VER5" };
        /// <summary>ドアホン呼出先グループ 01～99</summary>
        public static readonly string[] ListKey_DP_CONTACT_GROUP01_VER3 = Enumerable.Range(1, 99).Select(x => $"CA_DP_CONTACT_GROUP{x:00}_VER3").ToArray();
        /// <summary>解錠操作グループ 1～10</summary>
        public static readonly string[] ListKey_UNLOCK_OPERATION_GROUP1 = Enumerable.Range(1, 10).Select(x => $"DS_UNLOCK_OPERATION_GROUP{x}").ToArray();
        /// <summary>短縮ボタン 1～50</summary>
        public static readonly string[] ListKey_SPEEDDIAL_BTN_1_MODE = Enumerable.Range(1, 50)
            .SelectMany(x => new[] { "", "_VER3", "_VER4", "_VER5", "_DEVICE_LIST" }.Select(y => $"DS_SPEEDDIAL_BTN_{x}{y}")).ToArray();
    }
}
