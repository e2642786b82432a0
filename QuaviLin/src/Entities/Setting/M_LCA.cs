using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;


namespace QuaviLin.Entities.Setting
{
    /// <summary>
    /// 連動出入ﾏｽﾀ
    /// </summary>
    [Table("M_LCA")]
    public class M_LCA : INorveviaDbEntityLight
    {
        #region 物理テーブルと一致するプロパティ

        /// <summary>
        /// 連動出入ID
        /// </summary>
        [Column(nameof(LCA_ID))]
        [Key]
        public long LCA_ID { get; set; } = default!;

        /// <summary>
        /// TOUID
        /// </summary>
        [Column(nameof(TOU_ID))]
        public long TOU_ID { get; set; } = default!;

        /// <summary>
        /// 連動出入番号
        /// </summary>
        [Column(nameof(LCA_NO))]
        public int LCA_NO { get; set; } = default!;

        #endregion


        #region Entityフレームワークで利用するプロパティ

        /// <summary>
        /// 主キーを示すプロパティ名の配列
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = new[] { nameof(LCA_ID) };

        #endregion
    }
}
