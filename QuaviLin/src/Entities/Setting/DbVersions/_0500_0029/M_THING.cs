/*
 * Maps M_THING rows in the 0500_0029 variant: a database-generated key THING_ID, a country code
 * and six address text columns. All string columns start as "", so a new object has no null
 * values. Because Column uses nameof, renaming a property renames the database column it maps to.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting.DbVersions._0500_0029
{
    [Table("M_THING")]
    public class M_THING : INorveviaDbEntityLight
    {
        [Column(nameof(THING_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long THING_ID { get; set; }
        [Column(nameof(THING_COUNTRY_CD))]
        public string THING_COUNTRY_CD { get; set; } = "";
        [Column(nameof(THING_ADDRESS_TEXT))]
        public string THING_ADDRESS_TEXT { get; set; } = "";
        /// <summary>
        /// The numbered address columns run from 2 to 6; the first one has no number.
        /// </summary>
        [Column(nameof(THING_ADDRESS_2_TEXT))]
        public string THING_ADDRESS_2_TEXT { get; set; } = "";
        [Column(nameof(THING_ADDRESS_3_TEXT))]
        public string THING_ADDRESS_3_TEXT { get; set; } = "";
        [Column(nameof(THING_ADDRESS_4_TEXT))]
        public string THING_ADDRESS_4_TEXT { get; set; } = "";
        [Column(nameof(THING_ADDRESS_5_TEXT))]
        public string THING_ADDRESS_5_TEXT { get; set; } = "";
        [Column(nameof(THING_ADDRESS_6_TEXT))]
        public string THING_ADDRESS_6_TEXT { get; set; } = "";
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(THING_ID) };
    }
}
