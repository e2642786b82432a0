using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;


namespace QuaviLin.Entities.Setting
{
    /// <summary>
    /// 基準階情報
    /// </summary>
    [Table("T_LCA_FLOOR")]
    public class T_LCA_FLOOR : INorveviaDbEntityLight
    {
        #region 物理テーブルと一致するプロパティ

        /// <summary>
        /// 室ID
        /// </summary>
        [Column(nameof(ROOM_ID))]
        [Key]
        public long ROOM_ID { get; set; } = default!;

        /// <summary>
        /// 連動出入ID
        /// </summary>
        [Column(nameof(LCA_ID))]
        [Key]
        public long LCA_ID { get; set; } = default!;

        /// <summary>
        /// 接点01ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT01_USE_KBN))]
        public int CONTACT01_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点02ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT02_USE_KBN))]
        public int CONTACT02_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点03ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT03_USE_KBN))]
        public int CONTACT03_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点04ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT04_USE_KBN))]
        public int CONTACT04_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点05ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT05_USE_KBN))]
        public int CONTACT05_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点06ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT06_USE_KBN))]
        public int CONTACT06_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点07ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT07_USE_KBN))]
        public int CONTACT07_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点08ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT08_USE_KBN))]
        public int CONTACT08_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点09ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT09_USE_KBN))]
        public int CONTACT09_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点10ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT10_USE_KBN))]
        public int CONTACT10_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点11ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT11_USE_KBN))]
        public int CONTACT11_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点12ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT12_USE_KBN))]
        public int CONTACT12_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点13ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT13_USE_KBN))]
        public int CONTACT13_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点14ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT14_USE_KBN))]
        public int CONTACT14_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点15ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT15_USE_KBN))]
        public int CONTACT15_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点16ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT16_USE_KBN))]
        public int CONTACT16_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点17ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT17_USE_KBN))]
        public int CONTACT17_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点18ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT18_USE_KBN))]
        public int CONTACT18_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点19ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT19_USE_KBN))]
        public int CONTACT19_USE_KBN { get; set; } = 2;

        /// <summary>
        /// 接点20ﾄﾘｶﾞｰ時の出力使用区分
        /// </summary>
        [Column(nameof(CONTACT20_USE_KBN))]
        public int CONTACT20_USE_KBN { get; set; } = 2;

        #endregion


        #region Entityフレームワークで利用するプロパティ

        /// <summary>
        /// 主キーを示すプロパティ名の配列
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = new[] { nameof(ROOM_ID), nameof(LCA_ID) };

        #endregion
    }
}
