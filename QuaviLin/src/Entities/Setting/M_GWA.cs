/*
 * Maps M_GWA rows keyed by GWA_ID, which is not database-generated, so callers supply it. The
 * other columns are int settings: number, communication method, channel count, disconnect seconds,
 * busy priority, IVR timeout, the initial IVR language and one flag per IVR language.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("M_GWA")]
    public class M_GWA : INorveviaDbEntityLight
    {
        /// <summary>
        /// Gives the key column name "GWA_ID" as a compile-time constant. It repeats the entry in
        /// PrimaryKeyPropertyNames, so both must change together.
        /// </summary>
        public const string PK = nameof(GWA_ID);
        [Column(nameof(GWA_ID))]
        [Key]
        public long GWA_ID { get; set; }
        [Column(nameof(GWA_NO))]
        public int GWA_NO { get; set; }
        [Column(nameof(COMMUNICATION_METHOD_KBN))]
        public int COMMUNICATION_METHOD_KBN { get; set; }
        [Column(nameof(TALK_CH_NUM))]
        public int TALK_CH_NUM { get; set; }
        [Column(nameof(CALL_DISCONN_SEC_NUM))]
        public int CALL_DISCONN_SEC_NUM { get; set; }
        [Column(nameof(TALK_DISCONN_SEC_NUM))]
        public int TALK_DISCONN_SEC_NUM { get; set; }
        [Column(nameof(BUSY_PRIORYTY_KBN))]
        public int BUSY_PRIORYTY_KBN { get; set; }
        [Column(nameof(IVR_TIMEOUT_NUM))]
        public int IVR_TIMEOUT_NUM { get; set; }
        /// <summary>
        /// Defaults to the English value of IxgConsts.ELanguageKbn stored as an int, while every
        /// other int column here defaults to 0.
        /// </summary>
        [Column(nameof(IVR_INITIAL_LANGUAGE_KBN))]
        public int IVR_INITIAL_LANGUAGE_KBN { get; set; } = (int)IxgConsts.ELanguageKbn.English;
        /// <summary>
        /// One column per IVR language; each defaults to 0 unless set.
        /// </summary>
        [Column(nameof(IVR_LANGUAGE_JPN_KBN))]
        public int IVR_LANGUAGE_JPN_KBN { get; set; }
        [Column(nameof(IVR_LANGUAGE_ENG_KBN))]
        public int IVR_LANGUAGE_ENG_KBN { get; set; }
        [Column(nameof(IVR_LANGUAGE_FRE_KBN))]
        public int IVR_LANGUAGE_FRE_KBN { get; set; }
        [Column(nameof(IVR_LANGUAGE_SPA_KBN))]
        public int IVR_LANGUAGE_SPA_KBN { get; set; }
        [Column(nameof(IVR_LANGUAGE_DUT_KBN))]
        public int IVR_LANGUAGE_DUT_KBN { get; set; }
        [Column(nameof(IVR_LANGUAGE_GER_KBN))]
        public int IVR_LANGUAGE_GER_KBN { get; set; }
        [Column(nameof(IVR_LANGUAGE_ITA_KBN))]
        public int IVR_LANGUAGE_ITA_KBN { get; set; }
        [Column(nameof(IVR_LANGUAGE_NOR_KBN))]
        public int IVR_LANGUAGE_NOR_KBN { get; set; }
        [Column(nameof(IVR_LANGUAGE_FIN_KBN))]
        public int IVR_LANGUAGE_FIN_KBN { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(GWA_ID) };
    }
}
