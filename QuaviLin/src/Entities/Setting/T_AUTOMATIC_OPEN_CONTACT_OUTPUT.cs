/*
 * Maps table T_AUTOMATIC_OPEN_CONTACT_OUTPUT rows keyed by ROOM_ID and OPEN_TERM_ID. Each pair
 * holds two int values, CONTACT_OUTPUT1 and CONTACT_OUTPUT2.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_AUTOMATIC_OPEN_CONTACT_OUTPUT")]
    public class T_AUTOMATIC_OPEN_CONTACT_OUTPUT : INorveviaDbEntityLight
    {
        [Column(nameof(ROOM_ID))]
        [Key]
        public long ROOM_ID { get; set; }
        [Column(nameof(OPEN_TERM_ID))]
        [Key]
        public long OPEN_TERM_ID { get; set; }
        /// <summary>
        /// Both outputs start at 0 on a new instance.
        /// </summary>
        [Column(nameof(CONTACT_OUTPUT1))]
        public int CONTACT_OUTPUT1 { get; set; }
        [Column(nameof(CONTACT_OUTPUT2))]
        public int CONTACT_OUTPUT2 { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(ROOM_ID), nameof(OPEN_TERM_ID) };
    }
}
