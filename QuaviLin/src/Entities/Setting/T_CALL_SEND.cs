/*
 * Maps one T_CALL_SEND row, keyed by the pair TERM_ID and CONTACT_INPUT_NO, to the single
 * CALL_ROOM_ID it holds.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_CALL_SEND")]
    public class T_CALL_SEND : INorveviaDbEntityLight
    {
        [Column(nameof(TERM_ID))]
        [Key]
        public long TERM_ID { get; set; }
        [Column(nameof(CONTACT_INPUT_NO))]
        [Key]
        public int CONTACT_INPUT_NO { get; set; }
        [Column(nameof(CALL_ROOM_ID))]
        public long CALL_ROOM_ID { get; set; }
        /// <summary>
        /// Names the same two properties marked [Key], so a second row with an equal pair would be
        /// a duplicate key.
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(TERM_ID), nameof(CONTACT_INPUT_NO) };
    }
}
