/*
 * Maps a T_PHONE_UNLOCK_KEY row with a database-generated long key and two CONTACT_OUTPUT text
 * columns, each paired with a _CIPHER_TEXT column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("T_PHONE_UNLOCK_KEY")]
    public class T_PHONE_UNLOCK_KEY : INorveviaDbEntityLight
    {
        /// <summary>
        /// Identity key: the database assigns it on insert, and no other column here identifies the
        /// row.
        /// </summary>
        [Column(nameof(PHONE_UNLOCK_KEY_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long PHONE_UNLOCK_KEY_ID { get; set; }
        /// <summary>
        /// All four strings start empty on a new instance, so none of them starts as null.
        /// </summary>
        [Column(nameof(CONTACT_OUTPUT1_TEXT))]
        public string CONTACT_OUTPUT1_TEXT { get; set; } = "";
        [Column(nameof(CONTACT_OUTPUT1_CIPHER_TEXT))]
        public string CONTACT_OUTPUT1_CIPHER_TEXT { get; set; } = "";
        [Column(nameof(CONTACT_OUTPUT2_TEXT))]
        public string CONTACT_OUTPUT2_TEXT { get; set; } = "";
        [Column(nameof(CONTACT_OUTPUT2_CIPHER_TEXT))]
        public string CONTACT_OUTPUT2_CIPHER_TEXT { get; set; } = "";
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(PHONE_UNLOCK_KEY_ID) };
    }
}
