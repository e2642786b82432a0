using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;


namespace QuaviLin.Entities.Setting
{
    /// <summary>
    /// ﾙｰﾑﾏｽﾀ
    /// </summary>
    [Table("M_ROOM")]
    public class M_ROOM : INorveviaDbEntityLight
    {
        #region 物理テーブルと一致するプロパティ

        /// <summary>
        /// 新ﾙｰﾑID
        /// </summary>
        [Column(nameof(ROOM_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long ROOM_ID { get; set; } = default!;

        /// <summary>
        /// TOUID
        /// </summary>
        [Column(nameof(TOU_ID))]
        public long TOU_ID { get; set; } = default!;

        /// <summary>
        /// ｽﾛｰﾄ種別
        /// </summary>
        /// <remarks>
        /// 1：戸別<br />
        /// 2：連動出入<br />
        /// 3：連動出入制御された戸別
        /// </remarks>
        [Column(nameof(ROOM_KBN))]
        public int ROOM_KBN { get; set; } = default!;

        /// <summary>
        /// 携帯端末言語登録IDは、言語マスタ（M_LANGUAGE.LANGUAGE_ID）の単一のIDを指す
        /// </summary>
        [Column(nameof(MOBILE_LANGUAGE_ID))]
        public int MOBILE_LANGUAGE_ID { get; set; }

        /// <summary>
        /// 携帯電話設定使用区分
        /// </summary>
        [Column(nameof(PHONE_USE_KBN))]
        public int PHONE_USE_KBN { get; set; }

        /// <summary>
        /// ｹﾞｰﾄｳｪｲID
        /// </summary>
        /// <remarks>未設定時は 0</remarks>
        [Column(nameof(GWA_ID))]
        public long GWA_ID { get; set; }

        /// <summary>
        /// 2次GWAID(未設定時は0、設定時にはGWAIDを設定)
        /// </summary>
        [Column(nameof(SECONDARY_GWA_ID))]
        public long SECONDARY_GWA_ID { get; set; }

        /// <summary>
        /// 警備ﾓﾊﾞｲﾙ室ID
        /// </summary>
        [Column(nameof(GUARD_MOBILE_ROOM_ID))]
        public long GUARD_MOBILE_ROOM_ID { get; set; } = default!;

        /// <summary>
        /// 室番号
        /// </summary>
        [Column(nameof(ROOM_NO_CD))]
        public string ROOM_NO_CD { get; set; } = "";

        /// <summary>
        /// 室名　（姓名編集の出力用）
        /// </summary>
        [Column(nameof(ROOM_NM))]
        public string ROOM_NM { get; set; } = "";

        /// <summary>
        /// 室名カナ
        /// </summary>
        [Column(nameof(ROOM_KANA_NM))]
        public string ROOM_KANA_NM { get; set; } = "";

        /// <summary>
        /// 名
        /// </summary>
        [Column(nameof(FIRST_NM))]
        public string FIRST_NM { get; set; } = "";

        /// <summary>
        /// 姓
        /// </summary>
        [Column(nameof(LAST_NM))]
        public string LAST_NM { get; set; } = "";

        /// <summary>
        /// 名（他言語版）
        /// </summary>
        [Column(nameof(FIRST_NM_OTHER_LANGUAGES))]
        public string FIRST_NM_OTHER_LANGUAGES { get; set; } = "";

        /// <summary>
        /// 姓（他言語版）
        /// </summary>
        [Column(nameof(LAST_NM_OTHER_LANGUAGES))]
        public string LAST_NM_OTHER_LANGUAGES { get; set; } = "";

        /// <summary>
        /// 携帯e-mailｱﾄﾞﾚｽ
        /// </summary>
        [Column(nameof(MOBILE_EMAIL_TEXT))]
        public string MOBILE_EMAIL_TEXT { get; set; } = "";

        /// <summary>
        /// 連動出入使用区分
        /// </summary>
        [Column(nameof(LCA_USE_KBN))]
        public int LCA_USE_KBN { get; set; } = 0;

        /// <summary>
        /// Amazon Web Services 向け室認証ｺｰﾄﾞ
        /// </summary>
        [Column(nameof(AWS_ROOM_AUTH_CODE))]
        public string AWS_ROOM_AUTH_CODE { get; set; } = "";

        #endregion


        #region Entityフレームワークで利用するプロパティ

        /// <summary>
        /// 主キーを示すプロパティ名の配列
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(ROOM_ID) };

        #endregion
    }
}
