using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;


namespace QuaviLin.Entities.Setting.DbVersions._0500_0047
{
    /// <summary>
    /// 子機解錠ﾃﾝｷｰ
    /// </summary>
    [Table("T_UNLOCK_TENKEY")]
    public class T_UNLOCK_TENKEY : INorveviaDbEntityLight
    {
        #region 物理テーブルと一致するプロパティ

        /// <summary>
        /// 解錠ﾃﾝｷｰID
        /// </summary>
        [Column(nameof(UNLOCK_TENKEY_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long UNLOCK_TENKEY_ID { get; set; }

        /// <summary>
        /// 子機ID
        /// </summary>
        [Column(nameof(TERM_ID))]
        public long TERM_ID { get; set; }

        /// <summary>
        /// 新ﾙｰﾑID
        /// </summary>
        [Column(nameof(ROOM_ID))]
        public long ROOM_ID { get; set; }

        /// <summary>
        /// ELOCK_KEY_TEXT
        /// </summary>
        [Column(nameof(ELOCK_KEY_TEXT))]
        public string ELOCK_KEY_TEXT { get; set; } = "";

        /// <summary>
        /// ELOCK_KEY_CIPHER_TEXT
        /// </summary>
        [Column(nameof(ELOCK_KEY_CIPHER_TEXT))]
        public string ELOCK_KEY_CIPHER_TEXT { get; set; } = "";

        #endregion


        #region Entityフレームワークで利用するプロパティ

        /// <summary>
        /// 主キーを示すプロパティ名の配列
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = new[] { nameof(UNLOCK_TENKEY_ID) };

        #endregion
    }
}
