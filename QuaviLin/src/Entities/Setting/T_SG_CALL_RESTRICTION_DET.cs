/*
 * Maps T_SG_CALL_RESTRICTION_DET with a two-part key of RESTRICTION_ID plus RANGE_KBN, so each
 * restriction id holds at most one row per range code, and each row names a room and a thumbnail
 * number.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_SG_CALL_RESTRICTION_DET")]
    public class T_SG_CALL_RESTRICTION_DET : INorveviaDbEntityLight
    {
        [Column(nameof(RESTRICTION_ID))]
        [Key]
        public long RESTRICTION_ID { get; set; }
        [Column(nameof(RANGE_KBN))]
        [Key]
        public int RANGE_KBN { get; set; }
        [Column(nameof(ROOM_ID))]
        public long ROOM_ID { get; set; }
        [Column(nameof(THUMBNAIL_NO))]
        public int THUMBNAIL_NO { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(RESTRICTION_ID), nameof(RANGE_KBN) };
    }
}
