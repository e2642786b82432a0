using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace DravoDex.Net.System.Data.Common
{
    /// <summary>
    /// DB schema information.
    /// </summary>
    public class NorveviaDbPatch
    {
        /// <summary>
        /// Version file name.
        /// </summary>
        public const string VERSION_FILE_NAME = "Version";
        /// <summary>
        /// Schema file name.
        /// </summary>
        public const string SCHEMA_FILE_NAME = "Schema.sql";
        /// <summary>
        /// Update file name.
        /// </summary>
        public const string UPDATE_FILE_NAME = "Update.sql";
        /// <summary>
        /// SQL separator default.
        /// </summary>
        public const string SQL_SEPARATOR_DEFAULT = ";";

        /// <summary>
        /// Version.
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// SQL list to create schema.
        /// </summary>
        public List<string> SchemaSqlList { get; set; }
        /// <summary>
        /// SQL list to update schema.
        /// </summary>
        public List<string> UpdateSqlList { get; set; }

        /// <summary>
        /// Save the schema to the specified directory.
        /// </summary>
        /// <param name="dir">directory name</param>
        /// <param name="sqlSeparator">SQL file separator</param>
        public void SaveToDirectory(string dir, string sqlSeparator = SQL_SEPARATOR_DEFAULT)
        {
            // Create directory
            if (!Directory.Exists(dir))
            {
                // CreateDirectory is only reached when the directory is missing; an existing
                // directory is reused and its three files are overwritten in place.
                Directory.CreateDirectory(dir);
            }

            // Create version file
            _SaveToFile(Path.Combine(dir, VERSION_FILE_NAME), Version);

            // Create schema file
            _SaveToFile(Path.Combine(dir, SCHEMA_FILE_NAME), SchemaSqlList, sqlSeparator);

            // Create update file
            _SaveToFile(Path.Combine(dir, UPDATE_FILE_NAME), UpdateSqlList, sqlSeparator);
        }

        /// <summary>
        /// Save SQL list to file
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="sqlList">SQL list</param>
        /// <param name="sqlSeparator">SQL separator</param>
        private void _SaveToFile(string filePath, IEnumerable<string> sqlList, string sqlSeparator)
        {
            // Joining with the separator means an empty list writes an empty file, and a one-item
            // list writes that item with no separator at all.
            _SaveToFile(filePath, string.Join(sqlSeparator, sqlList));
        }

        /// <summary>
        /// Save text to file
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="text">Text</param>
        private void _SaveToFile(string filePath, string text)
        {
            // The file is deleted first, and the writer below is opened with append set to false,
            // so no text from an older, longer file can remain after the new content.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            // The UTF-8 encoding used here must match the reader in _LoadFromFile, so that saved
            // text loads back unchanged.
            using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                sw.Write(text);
            }
        }

        /// <summary>
        /// Create a new instance from the specified directory.
        /// </summary>
        /// <param name="dir">directory name</param>
        /// <param name="sqlSeparator">SQL file separator</param>
        /// <returns>new instance</returns>
        public static NorveviaDbPatch CreateFromDirectory(string dir, string sqlSeparator = SQL_SEPARATOR_DEFAULT)
        {
            // This is the non-generic shortcut; subclasses should call CreateFromDirectory<T> so
            // that the object built is their own type.
            return CreateFromDirectory<NorveviaDbPatch>(dir, sqlSeparator);
        }

        /// <summary>
        /// Create a new instance from the specified directory.
        /// </summary>
        /// <typeparam name="T">Object type</typeparam>
        /// <param name="dir">directory name</param>
        /// <param name="sqlSeparator">SQL file separator</param>
        /// <returns>new instance</returns>
        public static T CreateFromDirectory<T>(string dir, string sqlSeparator = SQL_SEPARATOR_DEFAULT) where T : NorveviaDbPatch
        {
            // T needs a public parameterless constructor, because Activator.CreateInstance<T>
            // throws when T has none.
            var ret = Activator.CreateInstance<T>();

            // Load version file
            ret.Version = _LoadFromFile(Path.Combine(dir, NorveviaDbPatch.VERSION_FILE_NAME))
                .Split(new[] { Environment.NewLine }, StringSplitOptions.None).First();

            // Load schema file
            ret.SchemaSqlList = _LoadFromFile(Path.Combine(dir, NorveviaDbPatch.SCHEMA_FILE_NAME), sqlSeparator);

            // Load update file
            ret.UpdateSqlList = _LoadFromFile(Path.Combine(dir, NorveviaDbPatch.UPDATE_FILE_NAME), sqlSeparator);

            // Only the first line of the Version file is kept, so any text after the first newline
            // is dropped.
            return ret;
        }

        /// <summary>
        /// Load SQL list from file
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="sqlSeparator">SQL separator</param>
        /// <returns>SQL list</returns>
        private static List<string> _LoadFromFile(string filePath, string sqlSeparator)
        {
            // The split keeps empty entries. For example, "A;B;" loads as three items: "A", "B"
            // and "". An empty file loads as one empty string, not as an empty list.
            return _LoadFromFile(filePath).Split(new[] { sqlSeparator }, StringSplitOptions.None).ToList();
        }

        /// <summary>
        /// Load text from file.
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <returns>Text</returns>
        private static string _LoadFromFile(string filePath)
        {
            using (StreamReader sr = new StreamReader(filePath, Encoding.UTF8))
            {
                // A missing file throws here, so a directory without all three files cannot be
                // loaded.
                return sr.ReadToEnd();
            }
        }
    }
}
