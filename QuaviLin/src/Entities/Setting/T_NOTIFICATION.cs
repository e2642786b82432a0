/*
 * Maps a T_NOTIFICATION row with a database-generated int key, holding SEND_KIND_KBN,
 * LANGUAGE_KBN, SEND_DATETIME as text, SUBJECT, TEXT, and an image file name together with its
 * bytes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_NOTIFICATION")]
    public class T_NOTIFICATION : INorveviaDbEntityLight
    {
        /// <summary>
        /// An int identity, unlike the long identity keys of T_CARD and T_DESTINATION_HEADER.
        /// </summary>
        [Column(nameof(NOTIFICATION_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int NOTIFICATION_ID { get; set; }
        [Column(nameof(SEND_KIND_KBN))]
        public int SEND_KIND_KBN { get; set; }
        [Column(nameof(LANGUAGE_KBN))]
        public int LANGUAGE_KBN { get; set; }
        /// <summary>
        /// Kept as text, not as a date type, and empty on a new instance.
        /// </summary>
        [Column(nameof(SEND_DATETIME))]
        public string SEND_DATETIME { get; set; } = "";
        [Column(nameof(SUBJECT))]
        public string SUBJECT { get; set; } = "";
        [Column(nameof(TEXT))]
        public string TEXT { get; set; } = "";
        [Column(nameof(IMAGE_FILE_NAME))]
        public string IMAGE_FILE_NAME { get; set; } = "";
        /// <summary>
        /// Has no initializer, so unlike the string columns it is null on a new instance.
        /// </summary>
        [Column(nameof(IMAGE_BIN))]
        public byte[] IMAGE_BIN { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(NOTIFICATION_ID) };
    }
}
