/*
 * Maps table T_ABSENCE_TRANSFER rows keyed by the pair TERM_ID and TRANSFER_KBN, so each pair
 * holds exactly one ROOM_ID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_ABSENCE_TRANSFER")]
    public class T_ABSENCE_TRANSFER : INorveviaDbEntityLight
    {
        [Column(nameof(TERM_ID))]
        [Key]
        public long TERM_ID { get; set; }
        [Column(nameof(TRANSFER_KBN))]
        [Key]
        public int TRANSFER_KBN { get; set; }
        [Column(nameof(ROOM_ID))]
        public long ROOM_ID { get; set; }
        /// <summary>
        /// The key order here is TERM_ID, then TRANSFER_KBN.
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(TERM_ID), nameof(TRANSFER_KBN) };
    }
}
