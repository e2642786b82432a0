/*
 * Maps table T_ADDRESS_BOOK rows keyed by three longs: TERM_ID, BOOK_TERM_ID and BOOK_ROOM_ID.
 * Each triple appears once and carries a COMM_METHOD_KBN and a MOBILE_UNLOCK_USE_KBN.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_ADDRESS_BOOK")]
    public class T_ADDRESS_BOOK : INorveviaDbEntityLight
    {
        [Column(nameof(TERM_ID))]
        [Key]
        public long TERM_ID { get; set; }
        [Column(nameof(BOOK_TERM_ID))]
        [Key]
        public long BOOK_TERM_ID { get; set; }
        [Column(nameof(BOOK_ROOM_ID))]
        [Key]
        public long BOOK_ROOM_ID { get; set; }
        [Column(nameof(COMM_METHOD_KBN))]
        public int COMM_METHOD_KBN { get; set; }
        [Column(nameof(MOBILE_UNLOCK_USE_KBN))]
        public int MOBILE_UNLOCK_USE_KBN { get; set; }
        /// <summary>
        /// Lists all three [Key] properties in their declaration order.
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(TERM_ID), nameof(BOOK_TERM_ID), nameof(BOOK_ROOM_ID) };
    }
}
