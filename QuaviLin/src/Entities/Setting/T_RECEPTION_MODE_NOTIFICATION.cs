/*
 * Maps a T_RECEPTION_MODE_NOTIFICATION row made only of its key, a ROOM_ID with a
 * NOTIFICATION_TERM_ID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_RECEPTION_MODE_NOTIFICATION")]
    public class T_RECEPTION_MODE_NOTIFICATION : INorveviaDbEntityLight
    {
        [Column(nameof(ROOM_ID))]
        [Key]
        public long ROOM_ID { get; set; }
        /// <summary>
        /// Second key part; one ROOM_ID may be listed with several NOTIFICATION_TERM_ID values.
        /// </summary>
        [Column(nameof(NOTIFICATION_TERM_ID))]
        [Key]
        public long NOTIFICATION_TERM_ID { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(ROOM_ID), nameof(NOTIFICATION_TERM_ID) };
    }
}
