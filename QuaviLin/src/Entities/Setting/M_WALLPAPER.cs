/*
 * Maps table M_WALLPAPER rows: an identity key, a TERM_ID, a use flag, a file path and raw bytes,
 * plus name constants.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    [Table("M_WALLPAPER")]
    public class M_WALLPAPER : INorveviaDbEntityLight
    {
        public const string TABLE_NAME = nameof(M_WALLPAPER);
        public const string PK = nameof(WALLPAPER_ID);
        [Column(nameof(WALLPAPER_ID))]
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long WALLPAPER_ID { get; set; }
        [Column(nameof(TERM_ID))]
        public long TERM_ID { get; set; }
        /// <summary>
        /// This starts at 0, whereas M_SG's column of the same name defaults to 1.
        /// </summary>
        [Column(nameof(WALLPAPER_USE_KBN))]
        public int WALLPAPER_USE_KBN { get; set; }
        [Column(nameof(WALLPAPER_FILE_NAME_PATH))]
        public string WALLPAPER_FILE_NAME_PATH { get; set; } = "";
        /// <summary>
        /// The column name comes from nameof, so renaming this property renames its mapped column.
        /// It is null on a new instance.
        /// </summary>
        [Column(nameof(WALLPAPAER_BIN))]
        public byte[] WALLPAPAER_BIN { get; set; }
        public string[] PrimaryKeyPropertyNames { get; } = { nameof(WALLPAPER_ID) };
    }
}
