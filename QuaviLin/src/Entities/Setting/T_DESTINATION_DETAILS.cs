/*
 * Maps a T_DESTINATION_DETAILS row, one per DESTINATION_HEADER_ID and TERM_ID pair, holding
 * TERM_NO_CD, the SEND_KBN, READ_KBN and DELETE_KBN values, and READ_DATETIME.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_DESTINATION_DETAILS")]
    public class T_DESTINATION_DETAILS : INorveviaDbEntityLight
    {
        /// <summary>
        /// Has the same name and type as the identity key of T_DESTINATION_HEADER, but no attribute
        /// here declares that link.
        /// </summary>
        [Column(nameof(DESTINATION_HEADER_ID))]
        [Key]
        public long DESTINATION_HEADER_ID { get; set; }
        [Column(nameof(TERM_ID))]
        [Key]
        public long TERM_ID { get; set; }
        [Column(nameof(TERM_NO_CD))]
        public string TERM_NO_CD { get; set; } = "";
        [Column(nameof(SEND_KBN))]
        public int SEND_KBN { get; set; }
        [Column(nameof(READ_KBN))]
        public int READ_KBN { get; set; }
        /// <summary>
        /// Kept as text, not as a date type; a new instance starts with an empty string rather than
        /// null.
        /// </summary>
        [Column(nameof(READ_DATETIME))]
        public string READ_DATETIME { get; set; } = "";
        [Column(nameof(DELETE_KBN))]
        public int DELETE_KBN { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(DESTINATION_HEADER_ID), nameof(TERM_ID) };
    }
}
