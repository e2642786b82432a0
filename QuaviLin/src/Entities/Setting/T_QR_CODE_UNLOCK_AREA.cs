/*
 * Maps a T_QR_CODE_UNLOCK_AREA row made only of its two-part key, ROOM_ID with SCAN_TERM_ID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_QR_CODE_UNLOCK_AREA")]
    public class T_QR_CODE_UNLOCK_AREA : INorveviaDbEntityLight
    {
        [Column(nameof(ROOM_ID))]
        [Key]
        public long ROOM_ID { get; set; }
        /// <summary>
        /// Because both columns are in the key, one ROOM_ID can be paired with many SCAN_TERM_ID
        /// values, each only once.
        /// </summary>
        [Column(nameof(SCAN_TERM_ID))]
        [Key]
        public long SCAN_TERM_ID { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(ROOM_ID), nameof(SCAN_TERM_ID) };
    }
}
