/*
 * Maps M_CARD_FORMAT_BASE rows: the generated key BASE_UNLCOK_CARD_FORMAT_ID, a format kind and a
 * facility code as plain and _CIPHER_TEXT columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("M_CARD_FORMAT_BASE")]
    public class M_CARD_FORMAT_BASE : INorveviaDbEntityLight
    {
        [Column(nameof(BASE_UNLCOK_CARD_FORMAT_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long BASE_UNLCOK_CARD_FORMAT_ID { get; set; }
        /// <summary>
        /// Starts as 1, not 0, so a new row gets 1 unless it is set. The 0500_0047 variant has no
        /// such column.
        /// </summary>
        [Column(nameof(BASE_UNLCOK_CARD_FORMAT_KBN))]
        public int BASE_UNLCOK_CARD_FORMAT_KBN { get; set; } = 1;
        [Column(nameof(BASE_UNLOCK_CARD_FACILITY_CD))]
        public string BASE_UNLOCK_CARD_FACILITY_CD { get; set; } = "";
        [Column(nameof(BASE_UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT))]
        public string BASE_UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT { get; set; } = "";
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(BASE_UNLCOK_CARD_FORMAT_ID) };
    }
}
