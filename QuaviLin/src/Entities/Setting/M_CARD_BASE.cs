/*
 * Maps M_CARD_BASE rows: a database-generated key CARD_BASE_ID, a room id, a group number and
 * name, ten card numbers and their ten _CIPHER_TEXT counterparts. Compared with the 0500_0047
 * variant it adds CARD_BASE_ROOM_ID, CARD_BASE_GROUP_NO and CARD_BASE_GROUP_NM. Since Column uses
 * nameof, renaming a property renames the column it reads and writes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("M_CARD_BASE")]
    public class M_CARD_BASE : INorveviaDbEntityLight
    {
        [Column(nameof(CARD_BASE_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CARD_BASE_ID { get; set; }
        /// <summary>
        /// A plain long that defaults to 0; nothing in this class links it to a room table.
        /// </summary>
        [Column(nameof(CARD_BASE_ROOM_ID))]
        public long CARD_BASE_ROOM_ID { get; set; }
        [Column(nameof(CARD_BASE_GROUP_NO))]
        public int CARD_BASE_GROUP_NO { get; set; }
        /// <summary>
        /// The group name starts as "", while the group number above starts as 0.
        /// </summary>
        [Column(nameof(CARD_BASE_GROUP_NM))]
        public string CARD_BASE_GROUP_NM { get; set; } = "";
        /// <summary>
        /// Card numbers fill slots NO1 to NO10; an unused slot holds "".
        /// </summary>
        [Column(nameof(CARD_BASE_NO1))]
        public string CARD_BASE_NO1 { get; set; } = "";
        [Column(nameof(CARD_BASE_NO2))]
        public string CARD_BASE_NO2 { get; set; } = "";
        [Column(nameof(CARD_BASE_NO3))]
        public string CARD_BASE_NO3 { get; set; } = "";
        [Column(nameof(CARD_BASE_NO4))]
        public string CARD_BASE_NO4 { get; set; } = "";
        [Column(nameof(CARD_BASE_NO5))]
        public string CARD_BASE_NO5 { get; set; } = "";
        [Column(nameof(CARD_BASE_NO6))]
        public string CARD_BASE_NO6 { get; set; } = "";
        [Column(nameof(CARD_BASE_NO7))]
        public string CARD_BASE_NO7 { get; set; } = "";
        [Column(nameof(CARD_BASE_NO8))]
        public string CARD_BASE_NO8 { get; set; } = "";
        [Column(nameof(CARD_BASE_NO9))]
        public string CARD_BASE_NO9 { get; set; } = "";
        [Column(nameof(CARD_BASE_NO10))]
        public string CARD_BASE_NO10 { get; set; } = "";
        /// <summary>
        /// Cipher columns match the card number columns by number, from NO1_CIPHER_TEXT to
        /// NO10_CIPHER_TEXT.
        /// </summary>
        [Column(nameof(CARD_BASE_NO1_CIPHER_TEXT))]
        public string CARD_BASE_NO1_CIPHER_TEXT { get; set; } = "";
        [Column(nameof(CARD_BASE_NO2_CIPHER_TEXT))]
        public string CARD_BASE_NO2_CIPHER_TEXT { get; set; } = "";
        [Column(nameof(CARD_BASE_NO3_CIPHER_TEXT))]
        public string CARD_BASE_NO3_CIPHER_TEXT { get; set; } = "";
        [Column(nameof(CARD_BASE_NO4_CIPHER_TEXT))]
        public string CARD_BASE_NO4_CIPHER_TEXT { get; set; } = "";
        [Column(nameof(CARD_BASE_NO5_CIPHER_TEXT))]
        public string CARD_BASE_NO5_CIPHER_TEXT { get; set; } = "";
        [Column(nameof(CARD_BASE_NO6_CIPHER_TEXT))]
        public string CARD_BASE_NO6_CIPHER_TEXT { get; set; } = "";
        [Column(nameof(CARD_BASE_NO7_CIPHER_TEXT))]
        public string CARD_BASE_NO7_CIPHER_TEXT { get; set; } = "";
        [Column(nameof(CARD_BASE_NO8_CIPHER_TEXT))]
        public string CARD_BASE_NO8_CIPHER_TEXT { get; set; } = "";
        [Column(nameof(CARD_BASE_NO9_CIPHER_TEXT))]
        public string CARD_BASE_NO9_CIPHER_TEXT { get; set; } = "";
        [Column(nameof(CARD_BASE_NO10_CIPHER_TEXT))]
        public string CARD_BASE_NO10_CIPHER_TEXT { get; set; } = "";
        /// <summary>
        /// CARD_BASE_ID is the only key column, as in the 0500_0047 variant.
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(CARD_BASE_ID) };
    }
}
