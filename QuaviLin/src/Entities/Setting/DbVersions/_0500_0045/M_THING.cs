/*
 * Maps M_THING rows in the 0500_0045 variant: the generated key THING_ID and a system password
 * stored as plain text and as a _CIPHER_TEXT column, both starting as "".
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting.DbVersions._0500_0045
{
    [Table("M_THING")]
    public class M_THING : INorveviaDbEntityLight
    {
        [Column(nameof(THING_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long THING_ID { get; set; }
        [Column(nameof(SYSTEM_PASSWORD))]
        public string SYSTEM_PASSWORD { get; set; } = "";
        [Column(nameof(SYSTEM_PASSWORD_CIPHER_TEXT))]
        public string SYSTEM_PASSWORD_CIPHER_TEXT { get; set; } = "";
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(THING_ID) };
    }
}
