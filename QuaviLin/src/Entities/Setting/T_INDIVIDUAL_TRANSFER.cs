/*
 * Maps a T_INDIVIDUAL_TRANSFER row with a four-part key of TERM_ID, DATE_TEXT, RANGE_KBN and
 * TRANSFER_KBN that resolves to one ROOM_ID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_INDIVIDUAL_TRANSFER")]
    public class T_INDIVIDUAL_TRANSFER : INorveviaDbEntityLight
    {
        [Column(nameof(TERM_ID))]
        [Key]
        public long TERM_ID { get; set; }
        /// <summary>
        /// A key part stored as text rather than as a date type, starting as an empty string on a
        /// new instance.
        /// </summary>
        [Column(nameof(DATE_TEXT))]
        [Key]
        public string DATE_TEXT { get; set; } = "";
        [Column(nameof(RANGE_KBN))]
        [Key]
        public int RANGE_KBN { get; set; }
        [Column(nameof(TRANSFER_KBN))]
        [Key]
        public int TRANSFER_KBN { get; set; }
        [Column(nameof(ROOM_ID))]
        public long ROOM_ID { get; set; }
        /// <summary>
        /// Lists the four [Key] properties in declared order.
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(TERM_ID), nameof(DATE_TEXT), nameof(RANGE_KBN), nameof(TRANSFER_KBN) };
    }
}
