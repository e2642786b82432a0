/*
 * Maps rows of table M_THING to objects. Each row has an identity key, a name, a country code, six
 * address lines, two phone numbers, a note, a system ID with a plain and a cipher-text password,
 * an AWS_PROPERTY_ID, and two groups of four columns prefixed CONT_ and MNG_.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("M_THING")]
    public class M_THING : INorveviaDbEntityLight
    {
        /// <summary>
        /// The database generates the key, so a new row's THING_ID is assigned on insert rather
        /// than by the caller.
        /// </summary>
        [Column(nameof(THING_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long THING_ID { get; set; }
        /// <summary>
        /// Every string column here starts as an empty string, so a new instance holds no null in
        /// them until a caller sets one.
        /// </summary>
        [Column(nameof(THING_NM))]
        public string THING_NM { get; set; } = "";
        [Column(nameof(THING_COUNTRY_CD))]
        public string THING_COUNTRY_CD { get; set; } = "";
        [Column(nameof(THING_ADDRESS_TEXT))]
        public string THING_ADDRESS_TEXT { get; set; } = "";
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
        [Column(nameof(THING_PHONE_NO_1_TEXT))]
        public string THING_PHONE_NO_1_TEXT { get; set; } = "";
        [Column(nameof(THING_PHONE_NO_2_TEXT))]
        public string THING_PHONE_NO_2_TEXT { get; set; } = "";
        [Column(nameof(THING_NOTE_TEXT))]
        public string THING_NOTE_TEXT { get; set; } = "";
        /// <summary>
        /// The int columns start at 0 when no value is set.
        /// </summary>
        [Column(nameof(MULTI_TOU_KBN))]
        public int MULTI_TOU_KBN { get; set; }
        [Column(nameof(SYSTEM_ID))]
        public string SYSTEM_ID { get; set; } = "";
        /// <summary>
        /// The plain and cipher-text password columns are separate properties. Nothing in this
        /// class derives one from the other, so a caller that changes one must set the other
        /// itself.
        /// </summary>
        [Column(nameof(SYSTEM_PASSWORD))]
        public string SYSTEM_PASSWORD { get; set; } = "";
        [Column(nameof(SYSTEM_PASSWORD_CIPHER_TEXT))]
        public string SYSTEM_PASSWORD_CIPHER_TEXT { get; set; } = "";
        [Column(nameof(AWS_PROPERTY_ID))]
        public int AWS_PROPERTY_ID { get; set; }
        [Column(nameof(CONT_CORP_NM))]
        public string CONT_CORP_NM { get; set; } = "";
        [Column(nameof(CONT_PIC_NM))]
        public string CONT_PIC_NM { get; set; } = "";
        [Column(nameof(CONT_TEL_CD))]
        public string CONT_TEL_CD { get; set; } = "";
        [Column(nameof(CONT_EMAIL_TEXT))]
        public string CONT_EMAIL_TEXT { get; set; } = "";
        [Column(nameof(MNG_CORP_NM))]
        public string MNG_CORP_NM { get; set; } = "";
        [Column(nameof(MNG_PIC_NM))]
        public string MNG_PIC_NM { get; set; } = "";
        [Column(nameof(MNG_TEL_CD))]
        public string MNG_TEL_CD { get; set; } = "";
        [Column(nameof(MNG_EMAIL_TEXT))]
        public string MNG_EMAIL_TEXT { get; set; } = "";
        /// <summary>
        /// Lists the same single property that carries the [Key] attribute.
        /// </summary>
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(THING_ID) };
    }
}
