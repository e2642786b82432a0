/*
 * Base for schema generators that turn a DbData model into text and write it to disk. A subclass
 * implements Generate, builds text from the protected hooks for views, field types, table bodies
 * and indexes, and passes the finished buffer to _WriteFile. The header, footer and separator
 * strings and DropSQL are settings a caller sets beforehand.
 */
using System.Collections.Generic;
using System.Text;

using DravoDex.Net.System.Data.Common.Schema.XlsDocument;

namespace DravoDex.Net.System.Data.Common.Schema.Generator
{
    public abstract class GeneratorBase
    {
        /// <summary>
        /// How Generate splits its output across files; the default argument to Generate is
        /// TableSpace.
        /// </summary>
        public enum EEachFile
        {
            AllInOne,
            TableSpace,
            Each
        }

        protected const int _SQL_FIELD_START = 4;
        protected const int _SQL_FIELD_NAME_LEN = 40;
        protected const int _SQL_FIELD_TYPE_LEN = 16;
        protected const int _SQL_FIELD_ISNULL_LEN = 10;

        /* GenerateFile */
        public abstract void Generate(DbData data, string outputPath, EEachFile eachFile = EEachFile.TableSpace);

        /* GenerateBuff */
        protected abstract string _GenView(TableData data);
        protected abstract string _GenFieldType(FieldData data);
        protected abstract List<string> _GenTable(TableData data);
        protected abstract List<string> _GenTable_Indexes(TableData data);

        /* Param */
        public bool DropSQL
        {
            get; set;
        }

        public string FileHeader
        {
            get; set;
        }
        public string FileFooter
        {
            get; set;
        }

        public string TableHeader
        {
            get; set;
        }
        public string TableFooter
        {
            get; set;
        }
        public string TableSeparator
        {
            get; set;
        }

        /// <summary>
        /// Empty strings rather than null let subclasses concatenate these settings without null
        /// checks.
        /// </summary>
        public GeneratorBase()
        {
            FileHeader = "";
            FileFooter = "";
            TableHeader = "";
            TableFooter = "";
            TableSeparator = "";
        }

        /// <summary>
        /// Replaces any existing file at outputPath; with Encoding.UTF8, StreamWriter writes a
        /// byte-order mark before the text.
        /// </summary>
        protected void _WriteFile(string outputPath, string buff)
        {
            global::System.IO.StreamWriter sw = new global::System.IO.StreamWriter(outputPath, false, global::System.Text.Encoding.UTF8);
            sw.Write(buff);

            sw.Close();
            sw.Dispose();
        }
    }
}
