/*
 * Maps rows of table M_TERM to objects and adds one query helper that loads every row whose
 * TERM_NO_CD equals a given string. The helper builds a named parameter and a matching where
 * clause, then hands both to NorveviaDbEntityLight.SelectFetchToNewInstances, which returns the
 * matching rows as new M_TERM instances.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    /// <summary>端子</summary>
    [Table("M_TERM")]
    public class M_TERM : INorveviaDbEntityLight
    {
        public static List<M_TERM> SelectFetchByTermNo(DbConnection dbConnection, string termNo)
        {
            // The command is never executed here. It only supplies a parameter object of the
            // connection's own provider type, and it is disposed once the fetch returns.
            using (var cmd = dbConnection.CreateCommand())
            {
                var prm = cmd.CreateParameter();
                // This name must match the placeholder in the where text below. Both are built
                // from nameof(TERM_NO_CD), so a rename keeps them aligned.
                prm.ParameterName = "@" + nameof(TERM_NO_CD);
                prm.Value = termNo;
                return NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(dbConnection, $"{nameof(TERM_NO_CD)}=@{nameof(TERM_NO_CD)}", null, null, prm);
            }
        }
        /// <inheritdoc />
        [Column("TERM_ID")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TERM_ID { get; set; }
        /// <summary>コードブック内の番号(01-65)</summary>
        [Column("TERM_NO_CD")]
        public string TERM_NO_CD { get; set; } = "";
        /// <summary>端子種別</summary>
        [Column("TERM_KBN")]
        public int TERM_KBN { get; set; }
        /// <summary>端子詳細種別</summary>
        [Column("TERM_DETAIL_KBN")]
        public int TERM_DETAIL_KBN { get; set; }
        /// <summary>端子名称</summary>
        [Column("TERM_NM")]
        public string TERM_NM { get; set; } = "";
        /// <summary>端子かな名称</summary>
        [Column("TERM_KANA_NM")]
        public string TERM_KANA_NM { get; set; } = "";
        /// <summary>
        /// Column names here are string literals, so renaming a property does not change its
        /// column. The PHONE_MOBILE_CONNECTION_CHECK_KBN mapping uses nameof and would follow a
        /// rename.
        /// </summary>
        [Column("ROOM_ID")]
        public long ROOM_ID { get; set; }
        [Column("RELATION_DEVICE_TYPE_KBN")]
        public int RELATION_DEVICE_TYPE_KBN { get; set; }
        [Column("BKLIGHT_COMPENSATION_KBN")]
        public int BKLIGHT_COMPENSATION_KBN { get; set; }
        [Column("NIGHT_SENSITIVITY_KBN")]
        public int NIGHT_SENSITIVITY_KBN { get; set; }
        [Column("TALKING_LED_KBN")]
        public int TALKING_LED_KBN { get; set; }
        [Column("MONITORING_LED_KBN")]
        public int MONITORING_LED_KBN { get; set; }
        [Column("FLICKER_KBN")]
        public int FLICKER_KBN { get; set; }
        /// <summary>
        /// New instances start with 4 here, while the other int columns start at 0.
        /// </summary>
        [Column("TENKEY_UNLOCK_DIGIT_NUM")]
        public int TENKEY_UNLOCK_DIGIT_NUM { get; set; } = 4;
        /// <summary>
        /// 反映したAWSの認証コード (ユニロックのテンキー解放用)
        /// テンキー解放する必要がある場合(=ユニロック端子)にしか使わない
        /// </summary>
        [Column("REFECTED_AWS_ROOM_AUTH_CODE")]
        public string REFECTED_AWS_ROOM_AUTH_CODE { get; set; } = "";
        [Column(nameof(PHONE_MOBILE_CONNECTION_CHECK_KBN))]
        public int PHONE_MOBILE_CONNECTION_CHECK_KBN { get; set; }
        /// <summary>主キーのプロパティ名</summary>
        public string[] PrimaryKeyPropertyNames { get; } = { "TERM_ID" };
    }
}
