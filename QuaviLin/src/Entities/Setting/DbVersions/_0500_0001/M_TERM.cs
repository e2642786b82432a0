/*
 * Maps M_TERM rows in the 0500_0001 variant. Column attributes take the property names, TERM_ID is
 * a database-generated key listed in PrimaryKeyPropertyNames, and TERM_NO_CD starts as "" rather
 * than null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting.DbVersions._0500_0001
{
    [Table("M_TERM")]
    public class M_TERM : INorveviaDbEntityLight
    {
        [Column(nameof(TERM_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TERM_ID { get; set; }
        [Column(nameof(TERM_NO_CD))]
        public string TERM_NO_CD { get; set; } = "";
        [Column(nameof(TERM_KBN))]
        public int TERM_KBN { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(TERM_ID) };
    }
}
