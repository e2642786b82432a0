/*
 * Maps a T_DESTINATION_HEADER row with a single database-generated key, tying a NOTIFICATION_ID
 * and a ROOM_ID to the four MOBILE_* values.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_DESTINATION_HEADER")]
    public class T_DESTINATION_HEADER : INorveviaDbEntityLight
    {
        /// <summary>
        /// Marked Identity, so the database assigns the value on insert; a new instance holds 0
        /// before that.
        /// </summary>
        [Column(nameof(DESTINATION_HEADER_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long DESTINATION_HEADER_ID { get; set; }
        /// <summary>
        /// An int, matching the type of the identity key of T_NOTIFICATION; no foreign-key
        /// attribute is declared here.
        /// </summary>
        [Column(nameof(NOTIFICATION_ID))]
        public int NOTIFICATION_ID { get; set; }
        [Column(nameof(ROOM_ID))]
        public long ROOM_ID { get; set; }
        [Column(nameof(MOBILE_KBN))]
        public int MOBILE_KBN { get; set; }
        [Column(nameof(MOBILE_DELETE_KBN))]
        public int MOBILE_DELETE_KBN { get; set; }
        [Column(nameof(MOBILE_SEND_KBN))]
        public int MOBILE_SEND_KBN { get; set; }
        [Column(nameof(MOBILE_READ_KBN))]
        public int MOBILE_READ_KBN { get; set; }
        /// <summary>
        /// Text column that starts as an empty string on a new instance.
        /// </summary>
        [Column(nameof(MOBILE_READ_DATETIME))]
        public string MOBILE_READ_DATETIME { get; set; } = "";
        /// <summary>
        /// Names only the single [Key] property.
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(DESTINATION_HEADER_ID) };
    }
}
