using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    /// <summary>TOU</summary>
    [Table("M_TOU")]
    public class M_TOU : INorveviaDbEntityLight
    {
        /// <inheritdoc/>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("TOU_ID")]
        public long TOU_ID { get; set; }

        /// <summary>番号(コードブック)</summary>
        [Column("TOU_NO_CD")]
        public string TOU_NO_CD { get; set; } = "";

        /// <summary>TOU名称</summary>
        [Column("TOU_NM")]
        public string TOU_NM { get; set; } = "";
        /// <summary>TOU名称(多言語対応)</summary>
        [Column("TOU_NM_OTHER_LANGUAGES")]
        public string TOU_NM_OTHER_LANGUAGES { get; set; } = "";

        /// <summary>TOUかな名称</summary>
        [Column("TOU_KANA_NM")]
        public string TOU_KANA_NM { get; set; } = "";

        /// <summary>主キーのプロパティ名</summary>
        public string[] PrimaryKeyPropertyNames { get; } = { "TOU_ID" };
    }
}
