/*
 * Maps a T_NAME_SEARCH row made only of its two-part key, TERM_ID and ROOM_ID, so a row records
 * just that pairing.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_NAME_SEARCH")]
    public class T_NAME_SEARCH : INorveviaDbEntityLight
    {
        [Column(nameof(TERM_ID))]
        [Key]
        public long TERM_ID { get; set; }
        [Column(nameof(ROOM_ID))]
        [Key]
        public long ROOM_ID { get; set; }
        /// <summary>
        /// Names the same two properties as the [Key] attributes.
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(TERM_ID), nameof(ROOM_ID) };
    }
}
