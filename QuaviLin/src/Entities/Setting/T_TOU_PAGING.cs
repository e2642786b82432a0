/*
 * Maps T_TOU_PAGING, where all four columns form the key and there is no other data, so a row only
 * records one combination of term, TOU id, paging term and code, and each combination can be
 * stored once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_TOU_PAGING")]
    public class T_TOU_PAGING : INorveviaDbEntityLight
    {
        [Column(nameof(TERM_ID))]
        [Key]
        public long TERM_ID { get; set; }
        [Column(nameof(TOU_ID))]
        [Key]
        public long TOU_ID { get; set; }
        [Column(nameof(PAGING_TERM_ID))]
        [Key]
        public long PAGING_TERM_ID { get; set; }
        [Column(nameof(PAGING_KBN))]
        [Key]
        public int PAGING_KBN { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(TERM_ID), nameof(TOU_ID), nameof(PAGING_TERM_ID), nameof(PAGING_KBN) };
    }
}
