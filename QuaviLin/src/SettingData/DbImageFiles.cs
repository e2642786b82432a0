/*
 * Moves wallpaper and thumbnail images between the settings database and image files whose names
 * carry a type prefix, a number and a label, separated by underscores. ImagesGet reads both image
 * tables for one term through a single UNION query and yields ImageFileInfo rows that can name
 * themselves for transfer. The import methods go the other way: they parse such names with
 * TransferImageFileName, delete the term's existing rows and insert one row per file. Each label
 * is passed through FileNameFormatter with a byte limit, and every changed label is recorded in
 * the static rename dictionaries keyed by TERM_ID, which last for the life of the process.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using DravoDex.Net.System.IO.FileSystem;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace QuaviLin.SettingData
{
    public class DbImageFiles
    {
        /// <summary>
        /// Wallpaper rows have no number column of their own, so the select and
        /// GetTransferWelcomeWallpaperFileName both use this value as the wallpaper number, and
        /// every wallpaper transfer name carries 1.
        /// </summary>
        private const int _WALLPAPER_NO = 1;
        /// <summary>
        /// Byte limits handed to FileNameFormatter for wallpaper and thumbnail labels; thumbnails
        /// are allowed one byte less.
        /// </summary>
        private const int _WALLPAPER_FILE_NAME_MAX_BYTE = 53;
        private const int _THUMBNAIL_FILE_NAME_MAX_BYTE = 52;
        /// <summary>
        /// key: IxgConsts.EImageFileType
        /// value: SQL
        /// </summary>
        private static readonly IReadOnlyDictionary<IxgConsts.EImageFileType, string> _loadImageSelectSqlDic = new Dictionary<IxgConsts.EImageFileType, string>
        {
			{
                IxgConsts.EImageFileType.WelcomeWallpaper,
                $@"
SELECT
  '{IxgConsts.EImageFileNamePrefix.Wallpaper}'
  ,{M_WALLPAPER.PK}
  ,{nameof(M_WALLPAPER.WALLPAPER_USE_KBN)}
  ,{nameof(M_WALLPAPER.WALLPAPER_FILE_NAME_PATH)}
  ,{nameof(M_WALLPAPER.WALLPAPAER_BIN)}
  ,{_WALLPAPER_NO}
 FROM {M_WALLPAPER.TABLE_NAME}
 WHERE
  {nameof(M_WALLPAPER.TERM_ID)}=@TERM_ID"
            }
            ,{
                IxgConsts.EImageFileType.Thumbnail,
                $@"
SELECT
  '{IxgConsts.EImageFileNamePrefix.Thumbnail}'
  ,{M_THUMBNAIL.PK}
  ,1
  ,{nameof(M_THUMBNAIL.THUMBNAIL_FILE_NAME_PATH)}
  ,{nameof(M_THUMBNAIL.THUMBNAIL_BIN)}
  ,{nameof(M_THUMBNAIL.THUMBNAIL_NO)}
 FROM {M_THUMBNAIL.TABLE_NAME}
 WHERE
  {nameof(M_THUMBNAIL.TERM_ID)}=@TERM_ID"
            }
        };

        /// <summary>
        /// Folder name, combined with the archive's own directory, that
        /// _ImagesArchiveExtractAndImport uses as its temporary extraction target.
        /// </summary>
        public static readonly string EXTRACT_DIR_NAME = "_extract";

        /// <summary>
        /// サムネイルファイル名称を Q16 に対応した名称に変更した情報
        ///   Key: TERM_ID
        /// </summary>
        public static Dictionary<long, List<FileRenameInfo>> thumbnailFileRenameInfo { get; private set; }
            = new Dictionary<long, List<FileRenameInfo>>();

        /// <summary>
        /// 壁紙ファイル名称を Q16 に対応した名称に変更した情報
        ///   Key: TERM_ID
        /// </summary>
        public static Dictionary<long, List<FileRenameInfo>> wallpaperFileRenameInfo { get; private set; }
            = new Dictionary<long, List<FileRenameInfo>>();

        /// <summary>
        /// Pairs a transfer file name as received with the name rebuilt from the corrected label,
        /// so a received name can be mapped to its new one.
        /// </summary>
        public class FileRenameInfo
        {
            public string BeforeTransferImageFileName { get; set; }
            public string AfterTransferImageFileName { get; set; }
        }

        /// <summary>
        /// Runs lazily as an iterator: nothing executes, not even the empty-selection check, until
        /// the caller starts enumerating. The connection must stay open until enumeration ends,
        /// because the reader lives inside this method. Each selected type adds one SELECT with the
        /// same six columns in the same order (prefix, id, use flag, label, image bytes, number),
        /// and the reader below reads them by position.
        /// </summary>
        public static IEnumerable<ImageFileInfo> ImagesGet(SQLiteConnection dbConn, long termId, IxgConsts.EImageFileType imageTypes, bool withImageBin)
        {
            // HasFlag keeps each table entry whose bits are all present in imageTypes, so a
            // combined value selects several tables at once.
            var cmdTexts = _loadImageSelectSqlDic
                .Where(x => imageTypes.HasFlag(x.Key))
                .Select(x => x.Value)
                .ToArray();

            if (!cmdTexts.Any())
            {
                // Raised on the first MoveNext, not at the call, when imageTypes covers neither
                // key.
                throw new ArgumentOutOfRangeException("imageTypes");
            }

            using (var cmd = dbConn.CreateCommand())
            {
                // The parts are joined with UNION, which also merges rows identical in every
                // column. ORDER BY 1,2 sorts by the prefix text and then by id, so all rows of one
                // type come together.
                cmd.CommandText = String.Join(" UNION ", cmdTexts) + " ORDER BY 1,2";

                cmd.Parameters.Clear();
                // One parameter serves every SELECT in the union, because each filters on the same
                // @TERM_ID.
                cmd.Parameters.Add(new SQLiteParameter("@TERM_ID", termId));

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Column 2 is read as an integer and converted to ETrue1False2 through its
                        // text; for thumbnails the query supplies the constant 1. If parsing
                        // fails, the flag falls back to False.
                        var imageFileInfo = new ImageFileInfo()
                        {
                            ImagePrefix = reader.GetString(0),
                            Id = reader.GetInt64(1),

                            UseKbn = Enum.TryParse(reader.GetInt32(2).ToString(), out IxgConsts.ETrue1False2 useKbn) ? useKbn : IxgConsts.ETrue1False2.False,

                            No = reader.GetInt32(5),
                            FileNameWithoutExtension = reader.GetString(3),
                        };

                        if (withImageBin)
                        {
                            // GetBytes with a null buffer returns the blob length, which sizes the
                            // array; the next call then copies the whole blob.
                            imageFileInfo.ImageData = new byte[reader.GetBytes(4, 0, null, 0, 0)]; // Warning対応
                            reader.GetBytes(4, 0, imageFileInfo.ImageData, 0, imageFileInfo.ImageData.Length);
                        }
                        else
                        {
                            // Without image data, callers get only names, ids and numbers, and no
                            // blob is loaded.
                            imageFileInfo.ImageData = null;
                        }

                        yield return imageFileInfo;
                    }
                }
            }
        }

        /// <summary>
        /// Parses and rebuilds transfer file names of the form prefix_number_label; a path is
        /// accepted only if Divide recognises its file name.
        /// </summary>
        public class TransferImageFileName
        {
            /// <summary>
            /// Splits on every underscore and requires at least three parts with a known prefix.
            /// The second part is parsed as an int, and a non-numeric part makes int.Parse throw
            /// instead of returning false. The remaining parts are rejoined so underscores inside
            /// the label survive: the thumbnail prefix followed by _3_my_pic.png yields no 3 and
            /// fileName my_pic.png. On rejection the out values are All, 0 and empty.
            /// </summary>
            public static bool Divide(out IxgConsts.EImageFileType imageFileType, out int no, out string fileName, string transferFileName)
            {
                var segments = transferFileName.Split('_');
                if (segments.Length >= 3
                    && (segments[0] == IxgConsts.EImageFileNamePrefix.Thumbnail || segments[0] == IxgConsts.EImageFileNamePrefix.Wallpaper))
                {
                    imageFileType = segments[0] == IxgConsts.EImageFileNamePrefix.Thumbnail
                        ? IxgConsts.EImageFileType.Thumbnail
                        : IxgConsts.EImageFileType.WelcomeWallpaper;

                    no = int.Parse(segments[1]);
                    fileName = String.Join("_", segments.Skip(2));

                    return true;
                }

                imageFileType = IxgConsts.EImageFileType.All;
                no = 0;
                fileName = String.Empty;

                return false;
            }

            public TransferImageFileName(string transferImageFilePath)
            {
                // Only the file name part is parsed; the full path is kept in FilePath so the
                // importer can open the file later.
                var _fileName = Path.GetFileName(transferImageFilePath);

                IxgConsts.EImageFileType _imageFileType;
                int _no;
                string _fileName2ndSegment;

                if (!TransferImageFileName.Divide(out _imageFileType, out _no, out _fileName2ndSegment, _fileName))
                {
                    // Any file whose name Divide rejects stops the import that builds these
                    // objects.
                    throw new ArgumentException("transferImageFileName");
                }

                ImageFileType = _imageFileType;
                No = _no;
                FileName = _fileName2ndSegment;
                FilePath = transferImageFilePath;
            }

            public IxgConsts.EImageFileType ImageFileType { get; set; } = IxgConsts.EImageFileType.WelcomeWallpaper;
            public int No { get; set; } = 1;
            public string FileName { get; set; } = String.Empty;

            public string FilePath { get; set; } = String.Empty;

            /// <summary>
            /// Rebuilds the transfer name from the parsed parts using the literal prefixes top and
            /// thm. FileName still holds its extension, so Thumbnail, No 2, FileName a.png gives
            /// thm_2_a.png; any other type gets no prefix segment, giving 2_a.png.
            /// </summary>
            public string FullName()
            {
                var segments = new List<string>();

                switch (ImageFileType)
                {
                    case IxgConsts.EImageFileType.WelcomeWallpaper:
                        segments.Add("top");
                        break;
                    case IxgConsts.EImageFileType.Thumbnail:
                        segments.Add("thm");
                        break;
                }

                segments.Add(No.ToString());
                segments.Add(FileName);

                return String.Join("_", segments);
            }
        }

        /// <summary>
        /// One row from ImagesGet; ImageData is null when the query ran without image bytes.
        /// </summary>
        public class ImageFileInfo
        {
            public string ImagePrefix { get; set; }
            public long Id { get; set; }
            public int No { get; set; }
            public IxgConsts.ETrue1False2 UseKbn { get; set; }
            public string FileNameWithoutExtension { get; set; }
            public byte[] ImageData { get; set; }

            public string ImageFileNameForTransfer
            {
                get
                {
                    // Always ends in .png, whatever the stored label: prefix P, No 1 and label sea
                    // give P_1_sea.png.
                    return $"{ImagePrefix}_{No}_{FileNameWithoutExtension}.png";
                }
            }
        }

        /// <summary>
        /// Replaces all wallpapers of the term identified by termNo with the given files. First
        /// throws when no term has that number, and every path must parse as a transfer name. Two
        /// files whose labels match once the extension is removed make ToDictionary throw, and by
        /// then the old rows have already been deleted.
        /// </summary>
        public static void WallpapersImport(SQLiteConnection dbConn, string termNo, IEnumerable<string> imageFilesPath)
        {
            var term = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(dbConn, "TERM_NO_CD=@TERM_NO_CD", null, null,
                new SQLiteParameter[] { new SQLiteParameter("@TERM_NO_CD", termNo) }).First();

            var db = NorveviaDbEntityLight.SelectFetchToNewInstances<M_WALLPAPER>(dbConn, $"{nameof(M_WALLPAPER.TERM_ID)}={term.TERM_ID}");

            // Existing wallpaper rows are removed before inserting, so the import replaces the
            // term's wallpapers rather than adding to them.
            db.ForEach(x => x.RelationDelete(dbConn));

            var fileRenameInfo = new List<FileRenameInfo>();

            var wallpaper = new M_WALLPAPER();
            // One prepared insert command and one entity instance serve all files; the entity's
            // fields are overwritten before each execute.
            using (var cmd = wallpaper.InsertPrepare(dbConn, true))
            {
                var fileList = (from _x in imageFilesPath select new DbImageFiles.TransferImageFileName(_x)).ToList();
                // Every incoming label, without its extension, mapped to an empty string; this set
                // is handed to FileNameFormatter with each label.
                var nGwaHyokanName = fileList.ToDictionary(
                    k => System.IO.Path.GetFileNameWithoutExtension(k.FileName),
                    v => string.Empty);

                // Files are inserted in ascending transfer number order.
                foreach (var file in fileList.OrderBy(x => x.No))
                {
                    using (var fs = new FileStream(file.FilePath, FileMode.Open, FileAccess.Read))
                    {
                        var imageData = new byte[fs.Length];

                        fs.Read(imageData, 0, imageData.Length);

                        string beforeLabel = System.IO.Path.GetFileNameWithoutExtension(file.FileName);
                        string afterLabel;

                        // afterLabel is stored in the row whatever the result. Only when the call
                        // returns true is a rename entry recorded, pairing the received name with
                        // one rebuilt from afterLabel under wallpaper number 1.
                        if (FileNameFormatter.GetFileNameCorrectFormat(beforeLabel,
                            FileNameFormatter.MASK_CAN_NOT_STRING_TEXT_UPLOAD_FILE, nGwaHyokanName,
                            FileNameFormatter.FileNameCheckType.ByteSize, _WALLPAPER_FILE_NAME_MAX_BYTE, out afterLabel))
                        {
                            fileRenameInfo.Add(new FileRenameInfo()
                            {
                                BeforeTransferImageFileName = file.FullName(),
                                AfterTransferImageFileName = GetTransferWelcomeWallpaperFileName(afterLabel)
                            });
                        }

                        wallpaper.TERM_ID = term.TERM_ID;
                        // Every imported wallpaper row gets WALLPAPER_USE_KBN 2.
                        wallpaper.WALLPAPER_USE_KBN = 2;
                        wallpaper.WALLPAPER_FILE_NAME_PATH = afterLabel;
                        wallpaper.WALLPAPAER_BIN = imageData;

                        wallpaper.InsertExecute(cmd);
                    }

                    AppCommon.Logger.Debug($"Import: TermNo[{termNo}]: M_WALLPAPER: FileName[{file.FileName}]");
                }
            }

            if (fileRenameInfo.Any())
            {
                // Dictionary.Add throws if this TERM_ID already has an entry from an earlier
                // import in the same process.
                wallpaperFileRenameInfo.Add(term.TERM_ID, fileRenameInfo);
            }
        }

        /// <summary>
        /// Deletes every wallpaper and thumbnail row of the term, then imports both kinds from a
        /// gzip tar archive of transfer-named files.
        /// </summary>
        public static void ImagesArchiveImport(SQLiteConnection dbConn, M_TERM term, string archiveFilePath)
        {
            // Both tables are filtered on TERM_ID; nameof yields just the member name, so the same
            // filter text also serves M_THUMBNAIL.
            foreach (var records in new IEnumerable<INorveviaDbEntityLight>[]{
                    NorveviaDbEntityLight.SelectFetchToNewInstances<M_WALLPAPER>(dbConn, $"{nameof(M_WALLPAPER.TERM_ID)}={term.TERM_ID}"),
                    NorveviaDbEntityLight.SelectFetchToNewInstances<M_THUMBNAIL>(dbConn, $"{nameof(M_WALLPAPER.TERM_ID)}={term.TERM_ID}")
            })
            {
                foreach (var record in records)
                {
                    record.RelationDelete(dbConn);
                }
            }

            _ImagesArchiveExtractAndImport(dbConn, term, archiveFilePath);
        }

        /// <summary>
        /// Extracts into the temporary folder, reads each top-level file, corrects its label and
        /// inserts one wallpaper or thumbnail row per file, in the order Directory.GetFiles returns
        /// them. Rename entries are collected per type and published to the static dictionaries
        /// only after the temporary folder's using block ends.
        /// </summary>
        private static void _ImagesArchiveExtractAndImport(SQLiteConnection dbConn, M_TERM term, string archiveFilePath)
        {
            var fileWallpaperRenameInfo = new List<FileRenameInfo>();
            var fileThumbnailRenameInfo = new List<FileRenameInfo>();
            using (var temporaryDir = new TemporaryDirectoryWork(Path.Combine(Path.GetDirectoryName(archiveFilePath), EXTRACT_DIR_NAME), false))
            {
                // The archive is read as gzip-compressed tar and unpacked straight into the
                // temporary folder.
                DravoDex.Net.System.IO.FileSystem.Tar.ExtractToFile(archiveFilePath, new DravoDex.Net.System.IO.FileSystem.Tar.Param()
                {
                    Compression = DravoDex.Net.System.IO.FileSystem.Tar.ECompression.Gzip
                }, temporaryDir.Path);

                // Directory.GetFiles lists only the folder's top level, so files in subfolders of
                // the archive are not imported. Every listed file must have a transfer name, or
                // the constructor throws.
                var files = (from _file in Directory.GetFiles(temporaryDir.Path) select new DbImageFiles.TransferImageFileName(_file)).ToList();
                // Label sets are built per type, so a wallpaper and a thumbnail may share a label;
                // two files of the same type with the same label make ToDictionary throw.
                var wallpaperGwsHyokanName = files.Where(_x => _x.ImageFileType == IxgConsts.EImageFileType.WelcomeWallpaper).ToDictionary(
                    k => System.IO.Path.GetFileNameWithoutExtension(k.FileName),
                    v => string.Empty);
                var thumbnailRyoikiName = files.Where(_x => _x.ImageFileType == IxgConsts.EImageFileType.Thumbnail).ToDictionary(
                    k => System.IO.Path.GetFileNameWithoutExtension(k.FileName),
                    v => string.Empty);

                foreach (var file in files)
                {
                    using (var fs = new FileStream(file.FilePath, FileMode.Open))
                    {
                        var fileName = System.IO.Path.GetFileNameWithoutExtension(file.FileName);
                        var imageData = new byte[fs.Length];

                        fs.Read(imageData, 0, imageData.Length);

                        INorveviaDbEntityLight entity;
                        if (file.ImageFileType == IxgConsts.EImageFileType.WelcomeWallpaper)
                        {
                            // fileName is passed in and overwritten by the out value, so the
                            // entity below receives the corrected label.
                            if (FileNameFormatter.GetFileNameCorrectFormat(fileName, FileNameFormatter.MASK_CAN_NOT_STRING_TEXT_UPLOAD_FILE, wallpaperGwsHyokanName,
                                FileNameFormatter.FileNameCheckType.ByteSize, _WALLPAPER_FILE_NAME_MAX_BYTE, out fileName))
                            {
                                fileWallpaperRenameInfo.Add(new FileRenameInfo()
                                {
                                    BeforeTransferImageFileName = file.FullName(),
                                    AfterTransferImageFileName = GetTransferWelcomeWallpaperFileName(fileName)
                                });
                            }

                            entity = new M_WALLPAPER()
                            {
                                TERM_ID = term.TERM_ID,
                                WALLPAPER_USE_KBN = 2,
                                WALLPAPER_FILE_NAME_PATH = fileName,
                                WALLPAPAER_BIN = imageData
                            };
                        }
                        else if (file.ImageFileType == IxgConsts.EImageFileType.Thumbnail)
                        {
                            // Thumbnails use the smaller byte limit and keep their own number in
                            // the rebuilt name, while wallpapers always get number 1.
                            if (FileNameFormatter.GetFileNameCorrectFormat(fileName, FileNameFormatter.MASK_CAN_NOT_STRING_TEXT_UPLOAD_FILE, thumbnailRyoikiName,
                                FileNameFormatter.FileNameCheckType.ByteSize, _THUMBNAIL_FILE_NAME_MAX_BYTE, out fileName))
                            {
                                fileThumbnailRenameInfo.Add(new FileRenameInfo()
                                {
                                    BeforeTransferImageFileName = file.FullName(),
                                    AfterTransferImageFileName = GetTransferThumbnailFileName(fileName, file.No)
                                });
                            }

                            entity = new M_THUMBNAIL()
                            {
                                TERM_ID = term.TERM_ID,
                                THUMBNAIL_NO = file.No,
                                THUMBNAIL_FILE_NAME_PATH = fileName,
                                THUMBNAIL_BIN = imageData
                            };
                        }
                        else
                        {
                            AppCommon.Logger.Debug($"SKIP: Unknown image file[{file.FilePath}]");
                            // continue leaves the using block, so the stream is still disposed.
                            continue;
                        }

                        // Each entity is inserted on its own, without a prepared command.
                        entity.Insert(dbConn, true);
                    }
                }
            }

            if (fileWallpaperRenameInfo.Any())
            {
                // As in WallpapersImport, Add throws if the term already has an entry.
                wallpaperFileRenameInfo.Add(term.TERM_ID, fileWallpaperRenameInfo);
            }

            if (fileThumbnailRenameInfo.Any())
            {
                thumbnailFileRenameInfo.Add(term.TERM_ID, fileThumbnailRenameInfo);
            }
        }

        /// <summary>
        /// Joins the wallpaper prefix, number 1 and the label with underscores, then appends the
        /// png extension.
        /// </summary>
        private static string GetTransferWelcomeWallpaperFileName(string fileName)
        {
            return $@"{IxgConsts.EImageFileNamePrefix.Wallpaper}_{_WALLPAPER_NO}_{fileName}{IxgConsts.IMAGE_FILE_EXT_PNG}";
        }

        /// <summary>
        /// Same format as the wallpaper name, but with the caller's thumbnail number.
        /// </summary>
        private static string GetTransferThumbnailFileName(string fileName, int imageNo)
        {
            return $@"{IxgConsts.EImageFileNamePrefix.Thumbnail}_{imageNo}_{fileName}{IxgConsts.IMAGE_FILE_EXT_PNG}";
        }
    }
}
