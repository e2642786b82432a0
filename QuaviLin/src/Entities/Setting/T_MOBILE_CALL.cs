/*
 * Maps a T_MOBILE_CALL row: each TERM_ID and BOOK_ROOM_ID pair is unique and points to one
 * ROOM_ID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_MOBILE_CALL")]
    public class T_MOBILE_CALL : INorveviaDbEntityLight
    {
        [Column(nameof(TERM_ID))]
        [Key]
        public long TERM_ID { get; set; }
        [Column(nameof(BOOK_ROOM_ID))]
        [Key]
        public long BOOK_ROOM_ID { get; set; }
        /// <summary>
        /// Not part of the key, so rows with different BOOK_ROOM_ID values may hold the same
        /// ROOM_ID.
        /// </summary>
        [Column(nameof(ROOM_ID))]
        public long ROOM_ID { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(TERM_ID), nameof(BOOK_ROOM_ID) };
    }
}
