/*
 * Maps one row of the T_UNLOCK_CARD table. Each row is keyed by an identity-generated
 * UNLOCK_CARD_SCHED_ID and holds TERM_ID, a schedule number and name, and one int column for each
 * weekday. PrimaryKeyPropertyNames lists only the identity column, so TERM_ID and
 * UNLOCK_CARD_SCHED_NO are not part of the key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting.DbVersions._0500_0020
{
    /// <summary>
    /// ユニロック用カードのスケジュール(曜日ごとの設定)が格納されている
    /// </summary>
    [Table("T_UNLOCK_CARD")]
    public class T_UNLOCK_CARD : INorveviaDbEntityLight
    {
        /// <inheritdoc />
        [Column("UNLOCK_CARD_SCHED_ID")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long UNLOCK_CARD_SCHED_ID { get; set; }
        [Column("TERM_ID")]
        public long TERM_ID { get; set; }
        [Column("UNLOCK_CARD_SCHED_NO")]
        public int UNLOCK_CARD_SCHED_NO { get; set; }
        [Column("UNLOCK_CARD_SCHED_NM")]
        public string UNLOCK_CARD_SCHED_NM { get; set; } = "";
        /// <summary>
        /// Each of the seven weekday columns, SUN through SAT, is initialized to 1, so a new row
        /// starts with the same value for every day.
        /// </summary>
        [Column("UNLOCK_CARD_SUN_KBN")]
        public int UNLOCK_CARD_SUN_KBN { get; set; } = 1;
        [Column("UNLOCK_CARD_MON_KBN")]
        public int UNLOCK_CARD_MON_KBN { get; set; } = 1;
        [Column("UNLOCK_CARD_TUE_KBN")]
        public int UNLOCK_CARD_TUE_KBN { get; set; } = 1;
        [Column("UNLOCK_CARD_WED_KBN")]
        public int UNLOCK_CARD_WED_KBN { get; set; } = 1;
        [Column("UNLOCK_CARD_THR_KBN")]
        public int UNLOCK_CARD_THR_KBN { get; set; } = 1;
        [Column("UNLOCK_CARD_FRI_KBN")]
        public int UNLOCK_CARD_FRI_KBN { get; set; } = 1;
        [Column("UNLOCK_CARD_SAT_KBN")]
        public int UNLOCK_CARD_SAT_KBN { get; set; } = 1;
        /// <summary>主キーのプロパティ名</summary>
        public string[] PrimaryKeyPropertyNames { get; } = { "UNLOCK_CARD_SCHED_ID" };
    }
}
