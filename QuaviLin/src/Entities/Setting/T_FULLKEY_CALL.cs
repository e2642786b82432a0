/*
 * Maps a T_FULLKEY_CALL row: for each TERM_ID and DISP_POS_NO pair, one ROOM_ID and one
 * THUMBNAIL_NO.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_FULLKEY_CALL")]
    public class T_FULLKEY_CALL : INorveviaDbEntityLight
    {
        [Column(nameof(TERM_ID))]
        [Key]
        public long TERM_ID { get; set; }
        /// <summary>
        /// Second key part; one TERM_ID can hold many rows, one per distinct DISP_POS_NO.
        /// </summary>
        [Column(nameof(DISP_POS_NO))]
        [Key]
        public int DISP_POS_NO { get; set; }
        [Column(nameof(ROOM_ID))]
        public long ROOM_ID { get; set; }
        [Column(nameof(THUMBNAIL_NO))]
        public int THUMBNAIL_NO { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(TERM_ID), nameof(DISP_POS_NO) };
    }
}
