/*
 * Maps a T_RECEPTION_CALL row whose three columns, TERM_ID, RECEPTION_ROOM_ID and CALL_ROOM_ID,
 * all form the key, so each row is one unique triple.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_RECEPTION_CALL")]
    public class T_RECEPTION_CALL : INorveviaDbEntityLight
    {
        [Column(nameof(TERM_ID))]
        [Key]
        public long TERM_ID { get; set; }
        [Column(nameof(RECEPTION_ROOM_ID))]
        [Key]
        public long RECEPTION_ROOM_ID { get; set; }
        [Column(nameof(CALL_ROOM_ID))]
        [Key]
        public long CALL_ROOM_ID { get; set; }
        /// <summary>
        /// Order follows the declared [Key] properties.
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(TERM_ID), nameof(RECEPTION_ROOM_ID), nameof(CALL_ROOM_ID) };
    }
}
