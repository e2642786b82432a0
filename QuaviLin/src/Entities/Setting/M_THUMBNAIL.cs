/*
 * Maps table M_THUMBNAIL rows: an identity key, a TERM_ID, a number, a file path and raw bytes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("M_THUMBNAIL")]
    public class M_THUMBNAIL : INorveviaDbEntityLight
    {
        /// <summary>
        /// nameof yields the class and property names, so these constants equal the [Table] name
        /// and the key column only while those names stay unchanged.
        /// </summary>
        public const string TABLE_NAME = nameof(M_THUMBNAIL);
        public const string PK = nameof(THUMBNAIL_ID);
        [Column(nameof(THUMBNAIL_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long THUMBNAIL_ID { get; set; }
        [Column(nameof(TERM_ID))]
        public long TERM_ID { get; set; }
        [Column(nameof(THUMBNAIL_NO))]
        public int THUMBNAIL_NO { get; set; }
        [Column(nameof(THUMBNAIL_FILE_NAME_PATH))]
        public string THUMBNAIL_FILE_NAME_PATH { get; set; } = "";
        /// <summary>
        /// This property has no initializer, so it is null on a new instance, unlike the string
        /// columns.
        /// </summary>
        [Column(nameof(THUMBNAIL_BIN))]
        public byte[] THUMBNAIL_BIN { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(THUMBNAIL_ID) };
    }
}
