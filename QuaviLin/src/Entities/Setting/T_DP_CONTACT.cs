/*
 * Maps a T_DP_CONTACT row whose four columns all belong to the key, so a row only records that one
 * combination of TERM_ID, GROUP_NO, BOOK_TERM_ID and BOOK_ROOM_ID exists.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_DP_CONTACT")]
    public class T_DP_CONTACT : INorveviaDbEntityLight
    {
        [Column(nameof(TERM_ID))]
        [Key]
        public long TERM_ID { get; set; }
        [Column(nameof(GROUP_NO))]
        [Key]
        public int GROUP_NO { get; set; }
        [Column(nameof(BOOK_TERM_ID))]
        [Key]
        public long BOOK_TERM_ID { get; set; }
        [Column(nameof(BOOK_ROOM_ID))]
        [Key]
        public long BOOK_ROOM_ID { get; set; }
        /// <summary>
        /// Lists the four [Key] properties in declared order.
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(TERM_ID), nameof(GROUP_NO), nameof(BOOK_TERM_ID), nameof(BOOK_ROOM_ID) };
    }
}
