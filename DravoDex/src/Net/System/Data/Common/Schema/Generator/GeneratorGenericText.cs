/*
 * Fills a text template once per table, replacing $...$ tags with table and column details for a
 * target language, and C# is the only one defined. _TagReplace reads the template line by line and
 * replaces single tags at once through _TagReplace_OneTag. A span from a tag containing ">>>" to
 * one containing "<<<" is collected in a temporary stream and handed to the handler registered
 * under the group name, which repeats it for each field or each key field. Type names, initial
 * values and attributes come from a _LangBase subclass chosen by EOutputLang. The string overloads
 * wrap the stream-based GenerateTable, and GenerateAll joins the per-table results.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common.Schema.XlsDocument;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace DravoDex.Net.System.Data.Common.Schema.Generator
{
    /// <summary> ジェネレータ基底(テキスト系) </summary>
    public class GeneratorGenericText
    {
        /// <summary> テーブル全体生成 </summary>
        public string GenerateAll(DbData dbData, string outputTableTempalte, EOutputLang outputLang, string tableSplitter)
        {
            // Each table gets its own pass over the template, and tableSplitter goes between
            // results, not after the last; an empty table list gives an empty string.
            return string.Join(tableSplitter, dbData.Tables.Select(x => GenerateTable(x, outputTableTempalte, outputLang)));
        }
        /// <summary> 1テーブル生成 </summary>
        public string GenerateTable(TableData tableData, string outputTemplate, EOutputLang outputLang)
        {
            // The template string is encoded as UTF-8 here, matching the default encoding of the
            // StreamReader created in the stream overload.
            using (var aMemoryStream = new MemoryStream(Encoding.UTF8.GetBytes(outputTemplate)))
            {
                using (var bMemoryStream = new MemoryStream())
                {
                    // The stream overload disposes its writer, which closes bMemoryStream; ToArray
                    // still works on a closed MemoryStream, so the bytes are copied into a fresh
                    // stream for reading.
                    GenerateTable(bMemoryStream, tableData, aMemoryStream, outputLang);

                    // Byte-order detection is on, so a leading byte-order mark, if the writer
                    // emitted one, is skipped rather than returned as a character.
                    using (var aResultReader = new StreamReader(new MemoryStream(bMemoryStream.ToArray()), Encoding.UTF8, true))
                    {
                        return aResultReader.ReadToEnd();
                    }
                }
            }
        }
        /// <summary> 1テーブル生成 </summary>
        public void GenerateTable(Stream outputStream, TableData tableData, Stream outputTableTemplateStream, EOutputLang outputLang)
        {
            // Disposing the reader and writer closes both streams passed in, so callers cannot
            // reuse them afterwards.
            using (var aReader = new StreamReader(outputTableTemplateStream))
            {
                // The output takes the encoding the reader reports at this point, before anything
                // has been read.
                using (var aWriter = new StreamWriter(outputStream, aReader.CurrentEncoding))
                {
                    this._TagReplace(aWriter, tableData, aReader, outputLang);
                }
            }
        }

        #region Local Type

        /// <summary> 言語毎情報定義 基底クラス用 </summary>
        protected class _FieldVarType
        {
            /// <summary> DataBaseでのｶﾗﾑﾀｲﾌﾟ </summary>
            public readonly EFieldType FieldType;
            /// <summary> 対応東DataType </summary>
            public readonly string DataType;
            /// <summary> 変数初期値文字列 </summary>
            public readonly string InitialValue;
            /// <summary> 配列変数名prefix </summary>
            public readonly string VarPrefix;
            /// <summary> 配列ｻｲｽﾞ（0:ﾌｨｰﾙﾄﾞより取得、ｻｲｽﾞ不要:-1）※ArrayUnitSizeがｾｯﾄされているとき </summary>
            public readonly int ArraySize;
            /// <summary> ArraySizeから計算しないとき用ﾕﾆｯﾄｻｲｽﾞ※この値がｾｯﾄされたときはArraySizeは0 or -1 </summary>
            public readonly int ArrayUnitSize;
            /// <summary> EOS分ﾌﾟﾗｽ1にするか </summary>
            public readonly bool AddEos;
            /// <summary> Constructor </summary>
            public _FieldVarType(EFieldType fieldType, string dataType, string initialValue) : this(fieldType, dataType, initialValue, "") { }
            /// <summary> Constructor </summary>
            public _FieldVarType(EFieldType fieldType, string dataType, string initialValue, string varPrefix) : this(fieldType, dataType, initialValue, varPrefix, -1, 0, false) { }
            /// <summary> Constructor </summary>
            public _FieldVarType(EFieldType fieldType, string dataType, string initialValue, string varPrefix, int arraySize, int arrayUnitSize, bool addEos)
            {
                // InitialValue holds the literal source text of a default, such as
                // "DateTime.MinValue" or two double quotes, not a runtime value.
                FieldType = fieldType;
                DataType = dataType;
                InitialValue = initialValue;
                VarPrefix = varPrefix;
                ArraySize = arraySize;
                ArrayUnitSize = arrayUnitSize;
                AddEos = addEos;
            }
        }
        /// <summary> 言語出力コンバータ抽象クラス </summary>
        private abstract class _LangBase
        {
            /// <summary> 言語対応表 </summary>
            public abstract IReadOnlyList<_FieldVarType> FieldVarTypeList { get; }
            /// <summary> DB引当属性のテキスト </summary>
            public abstract string FieldAttributeTextGet(TableData tableData, FieldData fieldData);
        }
        /// <summary> C#出力コンバータ </summary>
        private class _LangCSharp : _LangBase
        {
            /// <summary>
            /// Lookups use RealType.FieldType with FirstOrDefault. A type missing from this list,
            /// SERIAL among them, gives an empty FieldDataType and no fallback initial value. INT1,
            /// INT2 and INT4 all map to int.
            /// </summary>
            public override IReadOnlyList<_FieldVarType> FieldVarTypeList { get; } = new List<_FieldVarType>() {
                new _FieldVarType(EFieldType.INT1, "int", "0"),
                new _FieldVarType(EFieldType.UINT1, "uint", "0"),
                new _FieldVarType(EFieldType.INT2, "int", "0"),
                new _FieldVarType(EFieldType.UINT2, "uint", "0"),
                new _FieldVarType(EFieldType.INT4, "int", "0"),
                new _FieldVarType(EFieldType.UINT4, "uint", "0"),
                new _FieldVarType(EFieldType.INT8, "long", "0"),
                new _FieldVarType(EFieldType.UINT8, "ulong", "0"),
                new _FieldVarType(EFieldType.BOOL, "bool", "false"),
                new _FieldVarType(EFieldType.CHAR, "char", @"'\0'", "", 0, 1, true),
                new _FieldVarType(EFieldType.JCHAR, "string", "\"\"", "", 0, 4, true),
                new _FieldVarType(EFieldType.NCHAR, "string", "\"\"", "", 0, 4, true),
                new _FieldVarType(EFieldType.VARCHAR, "string", "\"\"", "", 0, 1, true),
                new _FieldVarType(EFieldType.JVARCHAR, "string", "\"\"", "", 0, 4, true),
                new _FieldVarType(EFieldType.NVARCHAR, "string", "\"\"", "", 0, 4, true),
                new _FieldVarType(EFieldType.TEXT, "string", "\"\"", "", 10240, 4, true),
                new _FieldVarType(EFieldType.DATETIME, "DateTime", "DateTime.MinValue", "", 19, 1, true),
                new _FieldVarType(EFieldType.DATE, "DateTime", "DateTime.MinValue", "", 10, 1, true),
                new _FieldVarType(EFieldType.TIME, "DateTime", "DateTime.MinValue", "", 8, 1, true),
                new _FieldVarType(EFieldType.BLOB, "byte[]", "new byte[] { }", "", 0, 0, false),
                new _FieldVarType(EFieldType.SINGLE, "float", "0", ""),
                new _FieldVarType(EFieldType.DOUBLE, "double", "0", ""),
            };
            /// <summary>
            /// Example: a column "id" that is in the first index and has domain type SERIAL gives
            /// [Column("id"), Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]; a plain
            /// column gives [Column("id")].
            /// </summary>
            public override string FieldAttributeTextGet(TableData tableData, FieldData fieldData)
            {
                var attrList = new List<string>();
                attrList.Add(@"Column(""" + fieldData.NameEn + @""")");
                // Only the first index counts as the key. For a table without indexes the
                // null-conditional yields null and ?? false adds no Key; fields are compared with
                // ==.
                if (tableData.Indexes.FirstOrDefault()?.Fields.Any(x => x == fieldData) ?? false) attrList.Add("Key");
                // SERIAL is checked on the domain type, while the type lookups use the real type.
                if (fieldData.DomainType.FieldType == EFieldType.SERIAL) attrList.Add("DatabaseGenerated(DatabaseGeneratedOption.Identity)");

                return "[" + string.Join(", ", attrList) + "]";
            }
        }
        #endregion
        #region Data & Constructor
        /// <summary> 言語タイプ </summary>
        public enum EOutputLang
        {
            /// <summary> C# </summary>
            CSharp,
        }
        /// <summary> 置き換えタグ正規表現文(入れ子無し) </summary>
        private const string _REPLACE_TAG = @"\$.+?\$";
        /// <summary> 開始括りタグ </summary>
        private const string _GROUP_TAG_START = ">>>";
        /// <summary> 終了括りタグ </summary>
        private const string _GROUP_TAG_END = "<<<";
        #endregion
        #region Common
        /// <summary> タグ置換ハンドラ定義テーブル 括りタグ用 </summary>
        private IReadOnlyDictionary<string, TagGroupReplaceDelegate> _tagGroupReplaceHandlerDic = new Dictionary<string, TagGroupReplaceDelegate>()
        {
            { "Fields", _TagGroupReplace_Fields },
            { "PrimaryKeyFields", _TagGroupReplace_PrimaryKeyFields },
        };
        /// <summary>
        /// Handlers get the real output writer plus a reader over the collected group text, so
        /// their expansion goes straight to the final output.
        /// </summary>
        private delegate void TagGroupReplaceDelegate(StreamWriter sw, StreamReader sr, _LangBase langConv, TableData tableData);

        /// <summary> 言語変換テーブル </summary>
        private readonly IReadOnlyDictionary<EOutputLang, Type> _LangDic = new Dictionary<EOutputLang, Type>()
        {
            { EOutputLang.CSharp, typeof(_LangCSharp) },
        };
        /// <summary> タグ置換 </summary>
        private void _TagReplace(StreamWriter sw, TableData tableData, StreamReader outputTableTemplateStream, EOutputLang outputLang)
        {
            // A language missing from _LangDic makes the indexer throw KeyNotFoundException;
            // Activator needs the converter's parameterless constructor.
            var langConv = Activator.CreateInstance(_LangDic[outputLang]) as _LangBase;
            // The lazy pattern matches the shortest $...$ span, so one line can hold several tags,
            // but a tag cannot contain $ and "$$" matches nothing.
            var aRegex = new Regex(_REPLACE_TAG);
            MemoryStream groupTempStream = null; //括りタグ格納用
            try
            {
                string groupName = null; //Not null:括りループ中
                // writer is sw normally and the temporary group writer while a group is open; a
                // non-null groupName marks the open group.
                var writer = sw; //実際の出力先(括りの途中経過も_TagReplace_Implement()を通りたい
                while (!outputTableTemplateStream.EndOfStream)
                {
                    var outputLine = outputTableTemplateStream.ReadLine();
                    var resultMatches = aRegex.Matches(outputLine);
                    // Lines without tags pass through unchanged, into an open group as well.
                    if (resultMatches.Count == 0)
                    {
                        writer.WriteLine(outputLine);
                        continue;
                    }
                    // Example: the lines "$>>>Fields$", "  public $FieldDataType$ $FieldName$;"
                    // and "$<<<$" buffer a line break and the middle line with its tags untouched.
                    // At "$<<<$" the Fields handler writes that text once per field with the tags
                    // filled, and then the end line's break goes to sw.
                    int index = 0;
                    foreach (var item in resultMatches)
                    {
                        // The pattern has no capture groups, so Groups holds only the whole match
                        // and this loop runs once per match.
                        foreach (Group matched in (item as Match).Groups)
                        {
                            // Text between the previous tag and this one is copied first, to
                            // whichever writer is current.
                            writer.Write(outputLine.Substring(index, matched.Index - index));
                            index = matched.Index + matched.Length;
                            var tag = matched.Value.Substring(1, matched.Value.Length - 2);
                            if (tag.IndexOf(_GROUP_TAG_START) >= 0)
                            {
                                if (groupName != null)
                                {
                                    AppCommon.Logger.Error("Already in group: " + matched.Value);
                                    continue;
                                }
                                // The name is whatever follows the first three characters, so
                                // "$>>>Fields$" selects the Fields handler; a second start tag
                                // while a group is open is logged and dropped.
                                groupName = tag.Substring(_GROUP_TAG_START.Length);
                                groupTempStream = new MemoryStream();
                                // From here on, the rest of this line and its line break go into
                                // the group buffer, so the repeated body begins with that break.
                                writer = new StreamWriter(groupTempStream, outputTableTemplateStream.CurrentEncoding);
                            }
                            else if (tag.IndexOf(_GROUP_TAG_END) >= 0)
                            {
                                if (groupName == null)
                                {
                                    AppCommon.Logger.Error("Not in group: " + matched.Value);
                                    continue;
                                }
                                // Flushing before rewinding makes sure the buffered group text is
                                // actually in groupTempStream for the handler to read.
                                writer.Flush();
                                groupTempStream.Position = 0;
                                // Disposing the reader closes groupTempStream; in the
                                // unknown-group branch the collected text is dropped after
                                // logging.
                                using (var reader = new StreamReader(groupTempStream, outputTableTemplateStream.CurrentEncoding))
                                {
                                    //ｻﾌﾞﾒｿｯﾄﾞ実行
                                    if (_tagGroupReplaceHandlerDic.ContainsKey(groupName)) _tagGroupReplaceHandlerDic[groupName].Invoke(sw, reader, langConv, tableData);
                                    else AppCommon.Logger.Error("Unknown group: " + groupName);
                                }
                                //一時ｽﾄﾘｰﾑ後始末
                                groupTempStream = null;
                                // Resetting writer to sw sends the rest of the end-tag line and
                                // its line break to the real output.
                                groupName = null;
                                writer = sw;
                            }
                            else if (groupName == null)
                            {
                                // Outside a group each tag is replaced at once; inside one it is
                                // written back verbatim so the group handler can fill it per
                                // field.
                                this._TagReplace_OneTag(writer, tag, tableData);
                            }
                            else
                            {
                                //括り中で単ﾀｸﾞ→一時ｽﾄﾘｰﾑへそのまま書き込み
                                writer.Write(matched.Value);
                            }
                        }
                    }
                    // The tail after the last tag is copied and the line break restored, since
                    // ReadLine dropped it.
                    if (outputLine.Length > index) writer.Write(outputLine.Substring(index));
                    writer.WriteLine();
                }
            }
            finally
            {
                // If the template ends with a group still open, its buffered text is discarded
                // here and never reaches sw.
                groupTempStream?.Dispose();
            }
        }
        /// <summary> フィールド毎行出力 </summary>
        private static void _TagGroupReplace_Fields(StreamWriter sw, StreamReader sr, _LangBase langConv, TableData tableData)
        {
            var aRegex = new Regex(_REPLACE_TAG);
            // The group body is read once and copied afresh for each field, in table field order.
            var baseStr = sr.ReadToEnd();
            foreach (var fieldData in tableData.Fields)
            {
                string replaceString = baseStr;
                var resultMatches = aRegex.Matches(replaceString);
                foreach (var item in resultMatches)
                {
                    foreach (Group matched in (item as Match).Groups)
                    {
                        var tag = matched.Value.Substring(1, matched.Value.Length - 2);
                        switch (tag)
                        {
                            // String.Replace swaps every occurrence of the tag, so a tag used
                            // twice in the body is filled at its first match and later matches
                            // find nothing left to replace.
                            case "FieldName": replaceString = replaceString.Replace(matched.Value, fieldData.NameEn); break;
                            case "FieldNameDescription": replaceString = replaceString.Replace(matched.Value, fieldData.NameJp); break;
                            case "FieldDataType": replaceString = replaceString.Replace(matched.Value, langConv.FieldVarTypeList.FirstOrDefault(x => x.FieldType == fieldData.RealType.FieldType)?.DataType ?? ""); break;
                            // A column's DefaultVal wins when it is non-null; otherwise the
                            // language's initial value for the real type is used, or "" when that
                            // type has no entry.
                            case "FieldInitialValue": replaceString = replaceString.Replace(matched.Value, fieldData.DefaultVal ?? langConv.FieldVarTypeList.FirstOrDefault(x => x.FieldType == fieldData.RealType.FieldType)?.InitialValue ?? ""); break;
                            case "FieldAttributes": replaceString = replaceString.Replace(matched.Value, langConv.FieldAttributeTextGet(tableData, fieldData)); break;
                            // Unknown tags are logged and stay in the output as written.
                            default: AppCommon.Logger.Error("Unknown field tag: '" + tag + "'"); break;
                        }
                    }
                }
                sw.Write(replaceString);
            }
        }
        /// <summary> フィールド毎行出力 </summary>
        private static void _TagGroupReplace_PrimaryKeyFields(StreamWriter sw, StreamReader sr, _LangBase langConv, TableData tableData)
        {
            //ﾌﾟﾗｲﾏﾘｰｷｰ一覧
            var aRegex = new Regex(_REPLACE_TAG);
            var baseStr = sr.ReadToEnd();
            // First() throws InvalidOperationException when the table has no index; the first
            // index is taken as the key, as in FieldAttributeTextGet.
            foreach (var fieldData in tableData.Indexes.First().Fields)
            {
                string replaceString = baseStr;
                var resultMatches = aRegex.Matches(replaceString);
                foreach (var item in resultMatches)
                {
                    foreach (Group matched in (item as Match).Groups)
                    {
                        var tag = matched.Value.Substring(1, matched.Value.Length - 2);
                        switch (tag)
                        {
                            case "FieldName": replaceString = replaceString.Replace(matched.Value, fieldData.NameEn); break;
                            // Only FieldName is known here; any other tag stays in the text after
                            // being logged.
                            default: AppCommon.Logger.Error("Unknown field tag: '" + tag + "'"); break;
                        }
                    }
                }
                sw.Write(replaceString);
            }
        }

        /// <summary> 単タグ置換 </summary>
        /// <param name="sw">output先stream</param>
        /// <param name="tag">タグ文字列(ディレクティブ含む)</param>
        /// <param name="tableData">テーブル定義</param>
        private void _TagReplace_OneTag(StreamWriter sw, string tag, TableData tableData)
        {
            // An unknown tag is logged and replaced by the empty string, so it disappears from the
            // output, unlike unknown tags inside a group.
            string result = "";
            switch (tag)
            {
                case "TableNameDescription": result = tableData.NameJp; break;
                case "TableName": result = tableData.NameEn; break;
                default: AppCommon.Logger.Error("Unknown tag: '" + tag + "'"); break;
            }
            sw.Write(result);
        }
        #endregion
    }

}
