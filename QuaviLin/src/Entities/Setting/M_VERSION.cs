/*
 * Maps table M_VERSION rows that pair a SERIES_CD key with a VERSION_CD string. The database does
 * not generate the key, so the caller supplies SERIES_CD.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("M_VERSION")]
    public class M_VERSION : INorveviaDbEntityLight
    {
        [Column(nameof(SERIES_CD))]
        [Key]
        public string SERIES_CD { get; set; } = "";
        [Column(nameof(VERSION_CD))]
        public string VERSION_CD { get; set; } = "";
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(SERIES_CD) };
    }
}
