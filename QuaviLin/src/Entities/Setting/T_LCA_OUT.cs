/*
 * Maps a T_LCA_OUT row keyed by ROOM_ID and LCA_ID that holds twenty integer columns,
 * CONTACT01_USE_KBN through CONTACT20_USE_KBN. Its columns and defaults match T_LCA_FLOOR and
 * differ only in the table name, but the two classes are separate, so a change to the contact
 * columns of one is not picked up by the other.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_LCA_OUT")]
    public class T_LCA_OUT : INorveviaDbEntityLight
    {
        /// <summary>
        /// First key part; the same ROOM_ID may appear once for each LCA_ID.
        /// </summary>
        [Column(nameof(ROOM_ID))]
        [Key]
        public long ROOM_ID { get; set; }
        [Column(nameof(LCA_ID))]
        [Key]
        public long LCA_ID { get; set; }
        /// <summary>
        /// Each contact column starts at 2 rather than 0, so a new instance carries 2 in all twenty
        /// columns unless they are set.
        /// </summary>
        [Column(nameof(CONTACT01_USE_KBN))]
        public int CONTACT01_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT02_USE_KBN))]
        public int CONTACT02_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT03_USE_KBN))]
        public int CONTACT03_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT04_USE_KBN))]
        public int CONTACT04_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT05_USE_KBN))]
        public int CONTACT05_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT06_USE_KBN))]
        public int CONTACT06_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT07_USE_KBN))]
        public int CONTACT07_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT08_USE_KBN))]
        public int CONTACT08_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT09_USE_KBN))]
        public int CONTACT09_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT10_USE_KBN))]
        public int CONTACT10_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT11_USE_KBN))]
        public int CONTACT11_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT12_USE_KBN))]
        public int CONTACT12_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT13_USE_KBN))]
        public int CONTACT13_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT14_USE_KBN))]
        public int CONTACT14_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT15_USE_KBN))]
        public int CONTACT15_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT16_USE_KBN))]
        public int CONTACT16_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT17_USE_KBN))]
        public int CONTACT17_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT18_USE_KBN))]
        public int CONTACT18_USE_KBN { get; set; } = 2;
        [Column(nameof(CONTACT19_USE_KBN))]
        public int CONTACT19_USE_KBN { get; set; } = 2;
        /// <summary>
        /// Last of the twenty; the names are zero-padded to two digits, so the columns are
        /// CONTACT01 to CONTACT20, not CONTACT1.
        /// </summary>
        [Column(nameof(CONTACT20_USE_KBN))]
        public int CONTACT20_USE_KBN { get; set; } = 2;
        /// <summary>
        /// Names the two [Key] properties; ROOM_ID 10 with LCA_ID 1 and with LCA_ID 2 are distinct
        /// rows.
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(ROOM_ID), nameof(LCA_ID) };
    }
}
