/*
 * Maps a T_QUICK_SELECTION row with a single long key. Besides TERM_ID and ROOM_ID, it holds
 * PARENT_QUICK_SELECTION_ID, QUICK_SELECTION_KBN, NODE_NAME with NODE_NAME_OTHER_LANGUAGES, and
 * THUMBNAIL_NO.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_QUICK_SELECTION")]
    public class T_QUICK_SELECTION : INorveviaDbEntityLight
    {
        /// <summary>
        /// Sole key, marked [Key] but, unlike T_CARD.CARD_ID, carrying no DatabaseGenerated
        /// attribute.
        /// </summary>
        [Column(nameof(QUICK_SELECTION_ID))]
        [Key]
        public long QUICK_SELECTION_ID { get; set; }
        [Column(nameof(TERM_ID))]
        public long TERM_ID { get; set; }
        /// <summary>
        /// Same type as QUICK_SELECTION_ID and 0 on a new instance; no attribute here links it to
        /// another row.
        /// </summary>
        [Column(nameof(PARENT_QUICK_SELECTION_ID))]
        public long PARENT_QUICK_SELECTION_ID { get; set; }
        [Column(nameof(QUICK_SELECTION_KBN))]
        public int QUICK_SELECTION_KBN { get; set; }
        [Column(nameof(ROOM_ID))]
        public long ROOM_ID { get; set; }
        [Column(nameof(NODE_NAME))]
        public string NODE_NAME { get; set; } = "";
        /// <summary>
        /// Separate text column from NODE_NAME, and empty on a new instance.
        /// </summary>
        [Column(nameof(NODE_NAME_OTHER_LANGUAGES))]
        public string NODE_NAME_OTHER_LANGUAGES { get; set; } = "";
        [Column(nameof(THUMBNAIL_NO))]
        public int THUMBNAIL_NO { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(QUICK_SELECTION_ID) };
    }
}
