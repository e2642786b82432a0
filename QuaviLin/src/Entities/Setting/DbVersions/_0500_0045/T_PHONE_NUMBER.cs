/*
 * Maps T_PHONE_NUMBER rows, one per ROOM_ID, holding a phone number and a terminal phone number,
 * each as a plain column and a _CIPHER_TEXT column. ROOM_ID is a key not generated by the
 * database, so callers supply it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting.DbVersions._0500_0045
{
    [Table("T_PHONE_NUMBER")]
    public class T_PHONE_NUMBER : INorveviaDbEntityLight
    {
        [Column(nameof(ROOM_ID))]
        [Key]
        public long ROOM_ID { get; set; }
        [Column(nameof(PHONE_NUMBER_TEXT))]
        public string PHONE_NUMBER_TEXT { get; set; } = "";
        [Column(nameof(PHONE_NUMBER_CIPHER_TEXT))]
        public string PHONE_NUMBER_CIPHER_TEXT { get; set; } = "";
        [Column(nameof(TERM_PHONE_NUMBER_TEXT))]
        public string TERM_PHONE_NUMBER_TEXT { get; set; } = "";
        [Column(nameof(TERM_PHONE_NUMBER_CIPHER_TEXT))]
        public string TERM_PHONE_NUMBER_CIPHER_TEXT { get; set; } = "";
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(ROOM_ID) };
    }
}
