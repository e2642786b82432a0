/*
 * Maps M_SG rows keyed by TERM_ID. Each PIN code has a plain column and a _CIPHER_TEXT column; the
 * 26-bit code is an int and the 4-8 bit code a string.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting.DbVersions._0500_0045
{
    [Table("M_SG")]
    public class M_SG : INorveviaDbEntityLight
    {
        /// <summary>
        /// Marked Key but not DatabaseGenerated, so the caller must set the value before insert.
        /// </summary>
        [Column(nameof(TERM_ID))]
        [Key]
        public long TERM_ID { get; set; }
        [Column(nameof(PIN_26BIT_WIEGAND_CD))]
        public int PIN_26BIT_WIEGAND_CD { get; set; }
        [Column(nameof(PIN_26BIT_WIEGAND_CD_CIPHER_TEXT))]
        public string PIN_26BIT_WIEGAND_CD_CIPHER_TEXT { get; set; } = "";
        [Column(nameof(PIN_4_8BIT_CD))]
        public string PIN_4_8BIT_CD { get; set; } = "";
        [Column(nameof(PIN_4_8BIT_CD_CIPHER_TEXT))]
        public string PIN_4_8BIT_CD_CIPHER_TEXT { get; set; } = "";
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(TERM_ID) };
    }
}
