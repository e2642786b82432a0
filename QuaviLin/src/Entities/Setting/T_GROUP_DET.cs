/*
 * Maps a T_GROUP_DET row keyed by TERM_ID, GROUP_NO and MEMBER_ROOM_ID, with the two
 * COMMU_METHOD_*_KBN values as its only non-key data.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_GROUP_DET")]
    public class T_GROUP_DET : INorveviaDbEntityLight
    {
        [Column(nameof(TERM_ID))]
        [Key]
        public long TERM_ID { get; set; }
        [Column(nameof(GROUP_NO))]
        [Key]
        public int GROUP_NO { get; set; }
        /// <summary>
        /// Because it is in the key, one MEMBER_ROOM_ID appears at most once per TERM_ID and
        /// GROUP_NO pair but may appear under many GROUP_NO values.
        /// </summary>
        [Column(nameof(MEMBER_ROOM_ID))]
        [Key]
        public long MEMBER_ROOM_ID { get; set; }
        [Column(nameof(COMMU_METHOD_SOUND_KBN))]
        public int COMMU_METHOD_SOUND_KBN { get; set; }
        [Column(nameof(COMMU_METHOD_VIDEO_KBN))]
        public int COMMU_METHOD_VIDEO_KBN { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(TERM_ID), nameof(GROUP_NO), nameof(MEMBER_ROOM_ID) };
    }
}
