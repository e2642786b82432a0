/*
 * Maps one row of the T_SG_CALL_RESTRICTION table. The database assigns RESTRICTION_ID. Each row
 * carries a term, two int codes, and a start and end time kept as strings that default to empty.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_SG_CALL_RESTRICTION")]
    public class T_SG_CALL_RESTRICTION : INorveviaDbEntityLight
    {
        [Column(nameof(RESTRICTION_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RESTRICTION_ID { get; set; }
        [Column(nameof(TERM_ID))]
        public long TERM_ID { get; set; }
        [Column(nameof(DAY_KBN))]
        public int DAY_KBN { get; set; }
        [Column(nameof(RANGE_KBN))]
        public int RANGE_KBN { get; set; }
        [Column(nameof(START_TIME))]
        public string START_TIME { get; set; } = "";
        [Column(nameof(END_TIME))]
        public string END_TIME { get; set; } = "";
        /// <summary>
        /// Names the same single key as the [Key] attribute on RESTRICTION_ID.
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(RESTRICTION_ID) };
    }
}
