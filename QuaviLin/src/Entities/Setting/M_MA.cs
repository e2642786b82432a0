/*
 * Maps rows of table M_MA to objects with a long key MA_ID and an int MA_NO, and reports MA_ID as
 * its only primary key property.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("M_MA")]
    public class M_MA : INorveviaDbEntityLight
    {
        [Column(nameof(MA_ID))]
        [Key]
        public long MA_ID { get; set; }
        [Column(nameof(MA_NO))]
        public int MA_NO { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(MA_ID) };
    }
}
