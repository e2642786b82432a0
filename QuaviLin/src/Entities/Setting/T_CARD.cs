using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;


namespace QuaviLin.Entities.Setting
{
    /// <summary>
    /// 子機解錠ｶｰﾄﾞ
    /// </summary>
    [Table("T_CARD")]
    public class T_CARD : INorveviaDbEntityLight
    {
        #region 物理テーブルと一致するプロパティ

        /// <summary>
        /// ｶｰﾄﾞID
        /// </summary>
        [Column(nameof(CARD_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CARD_ID { get; set; }

        /// <summary>
        /// 子機ID
        /// </summary>
        [Column(nameof(TERM_ID))]
        public long TERM_ID { get; set; }

        /// <summary>
        /// ｶｰﾄﾞ新ﾙｰﾑID
        /// </summary>
        [Column(nameof(CARD_ROOM_ID))]
        public long CARD_ROOM_ID { get; set; }

        /// <summary>
        /// ｶｰﾄﾞｸﾞﾙｰﾌﾟ番号
        /// </summary>
        [Column(nameof(CARD_GROUP_NO))]
        public int CARD_GROUP_NO { get; set; }

        /// <summary>
        /// 解錠ｶｰﾄﾞｽｹｼﾞｭｰﾙID
        /// </summary>
        [Column(nameof(UNLOCK_CARD_SCHED_ID))]
        public long UNLOCK_CARD_SCHED_ID { get; set; }

        /// <summary>
        /// ｶｰﾄﾞｸﾞﾙｰﾌﾟ名
        /// </summary>
        [Column(nameof(CARD_GROUP_NM))]
        public string CARD_GROUP_NM { get; set; } = "";

        /// <summary>
        /// 解錠ｶｰﾄﾞ解錠方法区分
        /// </summary>
        [Column(nameof(UNLOCK_CARD_MODE_KBN))]
        public int UNLOCK_CARD_MODE_KBN { get; set; } = 1;

        /// <summary>
        /// ｶｰﾄﾞ情報1
        /// </summary>
        [Column(nameof(CARD_NO1))]
        public string CARD_NO1 { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報2
        /// </summary>
        [Column(nameof(CARD_NO2))]
        public string CARD_NO2 { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報3
        /// </summary>
        [Column(nameof(CARD_NO3))]
        public string CARD_NO3 { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報4
        /// </summary>
        [Column(nameof(CARD_NO4))]
        public string CARD_NO4 { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報5
        /// </summary>
        [Column(nameof(CARD_NO5))]
        public string CARD_NO5 { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報6
        /// </summary>
        [Column(nameof(CARD_NO6))]
        public string CARD_NO6 { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報7
        /// </summary>
        [Column(nameof(CARD_NO7))]
        public string CARD_NO7 { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報8
        /// </summary>
        [Column(nameof(CARD_NO8))]
        public string CARD_NO8 { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報9
        /// </summary>
        [Column(nameof(CARD_NO9))]
        public string CARD_NO9 { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報10
        /// </summary>
        [Column(nameof(CARD_NO10))]
        public string CARD_NO10 { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報1（暗号化文字列）
        /// </summary>
        [Column(nameof(CARD_NO1_CIPHER_TEXT))]
        public string CARD_NO1_CIPHER_TEXT { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報2（暗号化文字列）
        /// </summary>
        [Column(nameof(CARD_NO2_CIPHER_TEXT))]
        public string CARD_NO2_CIPHER_TEXT { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報3（暗号化文字列）
        /// </summary>
        [Column(nameof(CARD_NO3_CIPHER_TEXT))]
        public string CARD_NO3_CIPHER_TEXT { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報4（暗号化文字列）
        /// </summary>
        [Column(nameof(CARD_NO4_CIPHER_TEXT))]
        public string CARD_NO4_CIPHER_TEXT { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報5（暗号化文字列）
        /// </summary>
        [Column(nameof(CARD_NO5_CIPHER_TEXT))]
        public string CARD_NO5_CIPHER_TEXT { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報6（暗号化文字列）
        /// </summary>
        [Column(nameof(CARD_NO6_CIPHER_TEXT))]
        public string CARD_NO6_CIPHER_TEXT { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報7（暗号化文字列）
        /// </summary>
        [Column(nameof(CARD_NO7_CIPHER_TEXT))]
        public string CARD_NO7_CIPHER_TEXT { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報8（暗号化文字列）
        /// </summary>
        [Column(nameof(CARD_NO8_CIPHER_TEXT))]
        public string CARD_NO8_CIPHER_TEXT { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報9（暗号化文字列）
        /// </summary>
        [Column(nameof(CARD_NO9_CIPHER_TEXT))]
        public string CARD_NO9_CIPHER_TEXT { get; set; } = "";

        /// <summary>
        /// ｶｰﾄﾞ情報10（暗号化文字列）
        /// </summary>
        [Column(nameof(CARD_NO10_CIPHER_TEXT))]
        public string CARD_NO10_CIPHER_TEXT { get; set; } = "";

        /// <summary>
        /// 接点出力1内容
        /// </summary>
        [Column(nameof(CONTACT_OUTPUT1))]
        public int CONTACT_OUTPUT1 { get; set; } = 1;

        /// <summary>
        /// 接点出力2内容
        /// </summary>
        [Column(nameof(CONTACT_OUTPUT2))]
        public int CONTACT_OUTPUT2 { get; set; } = 2;

        #endregion


        #region Entityフレームワークで利用するプロパティ

        /// <summary>
        /// 主キーを示すプロパティ名の配列
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = new[] { nameof(CARD_ID) };

        #endregion
    }
}
