/*
 * Copies thumbnail rows from one terminal to others through M_THUMBNAIL entities. It also declares
 * a lighter entity over the same table without the image column.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.SQLite;
using System.Linq;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// サムネイル共通処理
    /// </summary>
    public static class ThumbnailDataCommon
    {
        /// <summary>
        /// サムネイル情報（M_THUMBNAIL の画像データを除く列）
        /// </summary>
        [Table(M_THUMBNAIL.TABLE_NAME)]
        public class ThumbnailInfo : INorveviaDbEntityLight
        {
            [Column(nameof(THUMBNAIL_ID))]
            [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
            public long THUMBNAIL_ID { get; set; }
            [Column(nameof(TERM_ID))]
            public long TERM_ID { get; set; }
            [Column(nameof(THUMBNAIL_NO))]
            public int THUMBNAIL_NO { get; set; }
            [Column(nameof(THUMBNAIL_FILE_NAME_PATH))]
            public string THUMBNAIL_FILE_NAME_PATH { get; set; } = "";
            public string[] PrimaryKeyPropertyNames { get; } = { nameof(THUMBNAIL_ID) };
        }

        /// <summary>
        /// コピー元端末のサムネイルをコピー先端末へコピーする（コピー元にない番号のサムネイルは関連ごと削除）
        /// </summary>
        public static void ThumbnailDataCopy(SQLiteConnection sqlConn, long sourceTermId, IEnumerable<long> destinationTermIdList)
        {
            // All thumbnails, image data included, are loaded once and filtered in memory for the
            // source and for each destination.
            var thumbnailList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THUMBNAIL>(sqlConn);
            var sourceList = thumbnailList.Where(x => x.TERM_ID == sourceTermId).ToList();
            // The source is skipped even if it is listed, so it is never compared with or
            // overwritten by itself.
            foreach (var termId in destinationTermIdList.Where(x => x != sourceTermId))
            {
                var destinationList = thumbnailList.Where(x => x.TERM_ID == termId).ToList();
                // With source numbers {1, 2} and destination numbers {2, 3}, 3 is removed with its
                // relations, 2 is updated and 1 is inserted; an empty source removes every
                // destination thumbnail.
                foreach (var destination in destinationList.Where(x => sourceList.All(y => y.THUMBNAIL_NO != x.THUMBNAIL_NO)))
                {
                    destination.RelationDelete(sqlConn);
                }
                foreach (var source in sourceList)
                {
                    var destination = destinationList.FirstOrDefault(x => x.THUMBNAIL_NO == source.THUMBNAIL_NO) ?? new M_THUMBNAIL { TERM_ID = termId, THUMBNAIL_NO = source.THUMBNAIL_NO };
                    destination.THUMBNAIL_FILE_NAME_PATH = source.THUMBNAIL_FILE_NAME_PATH;
                    destination.THUMBNAIL_BIN = source.THUMBNAIL_BIN;
                    // An ID of 0 identifies the new entity created above, which is inserted;
                    // matched rows are updated.
                    if (destination.THUMBNAIL_ID == 0)
                    {
                        destination.Insert(sqlConn);
                    }
                    else
                    {
                        destination.Update(sqlConn);
                    }
                }
            }
        }
    }
}
