/*
 * Maps the TermNoList table, keyed by the TERMNO string, with one TABLENAME string per row.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("TermNoList")]
    public class TermNoList : INorveviaDbEntityLight
    {
        /// <summary>
        /// Hands the given connection to NorveviaDbEntityLight.SelectFetchToNewInstances and
        /// returns the list of new TermNoList objects that call builds.
        /// </summary>
        public static List<TermNoList> SelectFetchAll(DbConnection dbConnection) => NorveviaDbEntityLight.SelectFetchToNewInstances<TermNoList>(dbConnection);
        [Column(nameof(TERMNO))]
        [Key]
        public string TERMNO { get; set; } = "";
        [Column(nameof(TABLENAME))]
        public string TABLENAME { get; set; } = "";
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(TERMNO) };
    }
}
