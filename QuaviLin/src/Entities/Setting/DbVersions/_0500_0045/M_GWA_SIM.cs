using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;


namespace QuaviLin.Entities.Setting.DbVersions._0500_0045
{
    /// <summary>
    /// ｹﾞｰﾄｳｪｲ親機SIM情報
    /// </summary>
    [Table("M_GWA_SIM")]
    public class M_GWA_SIM : INorveviaDbEntityLight
    {
        #region 物理テーブルと一致するプロパティ

        /// <summary>
        /// SIM ID
        /// </summary>
        [Column(nameof(SIM_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long SIM_ID { get; set; } = default!;

        /// <summary>
        /// 新ゲートウェイ親機IDは、ゲートウェイマスタテーブル（M_GWA.GWA_ID）の単一のIDを指す
        /// </summary>
        [Column(nameof(GWA_ID))]
        public long GWA_ID { get; set; } = default!;

        /// <summary>
        /// APN文字列
        /// </summary>
        [Column(nameof(APN_TEXT))]
        public string APN_TEXT { get; set; } = "";

        /// <summary>
        /// APNﾕｰｻﾞ名
        /// </summary>
        [Column(nameof(APN_USER_NM))]
        public string APN_USER_NM { get; set; } = "";

        /// <summary>
        /// APNﾊﾟｽﾜｰﾄﾞ
        /// </summary>
        [Column(nameof(APN_PASSWORD))]
        public string APN_PASSWORD { get; set; } = "";

        /// <summary>
        /// APNﾊﾟｽﾜｰﾄﾞ（暗号化文字列）
        /// </summary>
        [Column(nameof(APN_PASSWORD_CIPHER_TEXT))]
        public string APN_PASSWORD_CIPHER_TEXT { get; set; } = "";

        /// <summary>
        /// APN認証方式区分
        /// </summary>
        [Column(nameof(APN_AUTHENTICATION_METHOD_KBN))]
        public int APN_AUTHENTICATION_METHOD_KBN { get; set; } = 1;

        /// <summary>
        /// APN接続方式区分
        /// </summary>
        [Column(nameof(APN_CONNECTION_METHOD_KBN))]
        public int APN_CONNECTION_METHOD_KBN { get; set; } = 3;

        /// <summary>
        /// APN通信方式区分
        /// </summary>
        [Column(nameof(APN_COMMUNICATION_METHOD_KBN))]
        public int APN_COMMUNICATION_METHOD_KBN { get; set; } = 1;

        /// <summary>
        /// APN_MCC/MNC設定方式区分
        /// </summary>
        [Column(nameof(APN_MCC_MNC_SETTING_METHOD_KBN))]
        public int APN_MCC_MNC_SETTING_METHOD_KBN { get; set; } = 1;

        /// <summary>
        /// APN_MCC
        /// </summary>
        [Column(nameof(APN_MCC_TEXT))]
        public string APN_MCC_TEXT { get; set; } = "";

        /// <summary>
        /// APN_MNC
        /// </summary>
        [Column(nameof(APN_MNC_TEXT))]
        public string APN_MNC_TEXT { get; set; } = "";

        /// <summary>
        /// PIN設定区分
        /// </summary>
        [Column(nameof(PIN_SETTING_KBN))]
        public int PIN_SETTING_KBN { get; set; } = 2;

        /// <summary>
        /// PINｺｰﾄﾞ
        /// </summary>
        [Column(nameof(PIN_CD))]
        public string PIN_CD { get; set; } = "";

        /// <summary>
        /// PINｺｰﾄﾞ（暗号化文字列）
        /// </summary>
        [Column(nameof(PIN_CD_CIPHER_TEXT))]
        public string PIN_CD_CIPHER_TEXT { get; set; } = "";

        #endregion


        #region Entityフレームワークで利用するプロパティ

        /// <summary>
        /// 主キーを示すプロパティ名の配列
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = new[] { nameof(SIM_ID) };

        #endregion
    }
}
