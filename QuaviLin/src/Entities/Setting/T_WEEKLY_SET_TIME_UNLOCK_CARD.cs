/*
 * Maps T_WEEKLY_SET_TIME_UNLOCK_CARD, keyed by schedule id, day code and range code, so each
 * schedule holds at most one time span per day and range. UNLOCK_CARD_SCHED_ID has the same name
 * as the identity key of T_UNLOCK_CARD.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_WEEKLY_SET_TIME_UNLOCK_CARD")]
    public class T_WEEKLY_SET_TIME_UNLOCK_CARD : INorveviaDbEntityLight
    {
        [Column(nameof(UNLOCK_CARD_SCHED_ID))]
        [Key]
        public long UNLOCK_CARD_SCHED_ID { get; set; }
        [Column(nameof(DAY_KBN))]
        [Key]
        public int DAY_KBN { get; set; }
        [Column(nameof(RANGE_KBN))]
        [Key]
        public int RANGE_KBN { get; set; }
        /// <summary>
        /// Start and end times are plain strings, empty by default, and no format is checked here.
        /// </summary>
        [Column(nameof(START_TIME))]
        public string START_TIME { get; set; } = "";
        [Column(nameof(END_TIME))]
        public string END_TIME { get; set; } = "";
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(UNLOCK_CARD_SCHED_ID), nameof(DAY_KBN), nameof(RANGE_KBN) };
    }
}
