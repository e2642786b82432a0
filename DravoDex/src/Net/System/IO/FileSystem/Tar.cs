using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

namespace DravoDex.Net.System.IO.FileSystem
{
    /// <summary>
    /// Tar archives, plain or gzip-compressed.
    /// </summary>
    public static class Tar
    {
        public enum ECompression
        {
            None,
            Gzip,
        }

        public class Param
        {
            public ECompression Compression { get; set; } = ECompression.None;
        }

        /// <summary>
        /// Extracts every entry of the archive into outputDirectory; entries that would land
        /// outside it are refused.
        /// </summary>
        public static void ExtractToFile(string archiveFilePath, Param param, string outputDirectory)
        {
            using (global::System.IO.Stream file = File.OpenRead(archiveFilePath))
            using (global::System.IO.Stream input = param.Compression == ECompression.Gzip ? new GZipInputStream(file) : file)
            using (var archive = TarArchive.CreateInputTarArchive(input, Encoding.UTF8))
            {
                archive.ExtractContents(outputDirectory);
            }
        }

        /// <summary>
        /// Writes the files into a new archive, each under its own file name.
        /// </summary>
        public static void CreateFromFiles(string archiveFilePath, Param param, IEnumerable<string> filePaths)
        {
            using (global::System.IO.Stream file = File.Create(archiveFilePath))
            using (global::System.IO.Stream output = param.Compression == ECompression.Gzip ? new GZipOutputStream(file) : file)
            using (var archive = new TarOutputStream(output, Encoding.UTF8))
            {
                foreach (var path in filePaths)
                {
                    var data = File.ReadAllBytes(path);
                    var entry = TarEntry.CreateTarEntry(Path.GetFileName(path));
                    entry.Size = data.Length;
                    archive.PutNextEntry(entry);
                    archive.Write(data, 0, data.Length);
                    archive.CloseEntry();
                }
            }
        }
    }
}
