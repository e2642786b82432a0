/*
 * Generates one C header that declares a struct for each entry in data.Tables, with views labelled
 * "View". Generate builds the whole text in memory and writes it to dbTableDef.h. _GenHeader
 * supplies a comment banner, an include guard and a version define. An extern "C" block wraps one
 * struct per table from _GenTable, and _GenFooter closes the guard. Each struct member comes from
 * _GetFieldDefine, which looks up the column type in the table from _GetFieldVarTypeList and pads
 * type, name and array size into fixed-width columns; subclasses can replace that table or the
 * array text through the two virtual methods.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common.Schema.XlsDocument;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DravoDex.Net.System.Data.Common.Schema.Generator
{
    /// <summary> ジェネレータ基底 </summary>
    public abstract class GeneratorCBase : GeneratorBase
    {
        /// <summary> 数値型TypeNameで使用する最大長定義 </summary>
        protected const int _C_FIELD_TYPE_LEN = 24;
        /// <summary> 数値型変数名称で使用する最大長定義 </summary>
        protected const int _C_FIELD_NAME_LEN = 28;
        /// <summary> 数値型配列宣言で使用するｻｲｽﾞ桁数 </summary>
        protected const int _C_FIELD_ARRAY_SIZE_LEN = 6;
        /// <summary> 数値型配列宣言で使用する最大長定義 </summary>
        protected const int _C_FIELD_ARRAY_LEN = 14;
        /// <summary> ヘッダ内容領域の幅 </summary>
        protected static readonly int _HEADER_CONTENT_LEN = 84;
        /// <summary> 改行文字列 </summary>
        public string EOL { get; set; }

        #region Constructors
        /// <summary> 言語毎情報定義 基底クラス用 </summary>
        protected class _FieldVarType
        {
            /// <summary> DataBaseでのｶﾗﾑﾀｲﾌﾟ </summary>
            public readonly EFieldType FieldType;
            /// <summary> C言語のvartype記述 </summary>
            public readonly string CTypeName;
            /// <summary> C言語の変数名prefix </summary>
            public readonly string VarPrefix;
            /// <summary> ｻｲｽﾞ（0:ﾌｨｰﾙﾄﾞより取得、ｻｲｽﾞ不要:-1）※TypeSizeがｾｯﾄされているとき </summary>
            public readonly int ArraySize;
            /// <summary> ArraySizeから計算しないとき用ﾕﾆｯﾄｻｲｽﾞ※この値がｾｯﾄされたときはArraySizeは0 or -1 </summary>
            public readonly int ArrayUnitSize;
            /// <summary> EOS分ﾌﾟﾗｽ1にするか </summary>
            public readonly bool AddEos;
            /// <summary> Constructor </summary>
            public _FieldVarType(EFieldType fieldType, string cTypeName, string varPrefix) : this(fieldType, cTypeName, varPrefix, -1, 0, false) { }
            /// <summary> Constructor </summary>
            public _FieldVarType(EFieldType fieldType, string cTypeName, string varPrefix, int arraySize, int arrayUnitSize, bool addEos)
            {
                // ArraySize and ArrayUnitSize decide the array suffix together. ArraySize -1 or
                // ArrayUnitSize 0 means no array, ArraySize 0 takes the column's declared size,
                // and any other ArraySize is a fixed length.
                FieldType = fieldType;
                CTypeName = cTypeName;
                VarPrefix = varPrefix;
                ArraySize = arraySize;
                ArrayUnitSize = arrayUnitSize;
                AddEos = addEos;
            }
        }
        /// <summary> 言語変換表 </summary>
        protected _FieldVarType[] _FieldTypeList { get; set; }
        /// <summary> Constructor </summary>
        public GeneratorCBase()
        {
            // EOL is set before anything is generated, so every line ends in CR LF unless a caller
            // changes EOL afterwards.
            this.EOL = "\r\n";
            if (_FieldTypeList == null)
            {
                // _GetFieldVarTypeList is virtual, so a subclass override runs here, from the base
                // constructor, before the subclass constructor body has run. An override must not
                // depend on state set there.
                _FieldTypeList = _GetFieldVarTypeList();
            }
        }
        /// <summary>
        /// 言語変換表
        /// ※TypeNameに関しては比較検討
        /// ※変数名は、camel caseに統一
        /// </summary>
        protected virtual _FieldVarType[] _GetFieldVarTypeList()
        {
            // Each EFieldType appears once, which _GetFieldDefine relies on when it expects a
            // single match. Numeric and boolean types get no array, CHAR and the string types take
            // their length from the column, and TEXT, DATETIME, DATE and TIME use fixed lengths.
            // The J/N string types and TEXT reserve 4 units per character, and BLOB becomes a
            // pointer with no array.
            return new _FieldVarType[] {
                new _FieldVarType(EFieldType.INT1,       "signed char"         , "c"),
                new _FieldVarType(EFieldType.UINT1,      "unsigned char"       , "uc"),
                new _FieldVarType(EFieldType.INT2,       "signed short"        , "s"),
                new _FieldVarType(EFieldType.UINT2,      "unsigned short"      , "us"),
                new _FieldVarType(EFieldType.INT4,       "signed long int"     , "i"),
                new _FieldVarType(EFieldType.UINT4,      "unsigned long int"   , "ui"),
                new _FieldVarType(EFieldType.INT8,       "signed long long int", "ll"),
                new _FieldVarType(EFieldType.UINT8,      "unsigned long long int", "ull"),
                new _FieldVarType(EFieldType.BOOL,       "char"                 , "b"),
                new _FieldVarType(EFieldType.CHAR,       "char"                 , "c"  , 0       , 1, true),
                new _FieldVarType(EFieldType.JCHAR,      "unsigned char"        , "str", 0       , 4, true),
                new _FieldVarType(EFieldType.NCHAR,      "unsigned char"        , "str", 0       , 4, true),
                new _FieldVarType(EFieldType.VARCHAR,    "char"                 , "str", 0       , 1, true),
                new _FieldVarType(EFieldType.JVARCHAR,   "unsigned char"        , "str", 0       , 4, true),
                new _FieldVarType(EFieldType.NVARCHAR,   "unsigned char"        , "str", 0       , 4, true),
                new _FieldVarType(EFieldType.TEXT,       "unsigned char"        , "str", 10240   , 4, true),
                new _FieldVarType(EFieldType.DATETIME,   "char"                 , "str", 19      , 1, true),
                new _FieldVarType(EFieldType.DATE,       "char"                 , "str", 10      , 1, true),
                new _FieldVarType(EFieldType.TIME,       "char"                 , "str", 8       , 1, true),
                new _FieldVarType(EFieldType.BLOB,       "unsigned char *"      , "pauc", 0      , 0, false),
                new _FieldVarType(EFieldType.SINGLE,     "float"                , "f"),
                new _FieldVarType(EFieldType.DOUBLE,     "double"               , "d"),
                };
        }
        #endregion
        #region Common
        /// <summary> 出力実行 </summary>
        public override void Generate(DbData data, string outputPath, EEachFile eachFile = EEachFile.TableSpace)
        {
            // 先に全体を作る
            var s = new StringBuilder();
            // The header opens the include guard that _GenFooter closes, so the two must be
            // emitted as a pair around the body.
            s.Append(_GenHeader(data));
            s.Append(EOL);

            // The extern "C" block is active only when the header is compiled as C++; its closing
            // half is emitted after the tables.
            s.Append("#ifdef __cplusplus" + EOL);
            s.Append("extern \"C\"" + EOL);
            s.Append("{" + EOL);
            s.Append("#endif /* __cplusplus */" + EOL);
            s.Append(EOL);
            s.Append(EOL);
            s.Append(EOL);

            // Only element [0] of _GenTable's result, the struct text, is appended for each table,
            // in data.Tables order.
            foreach (var tableData in data.Tables)
            {
                s.Append(_GenTable(tableData)[0]);
            }
            s.Append(EOL);

            s.Append("#ifdef __cplusplus" + EOL);
            s.Append("}" + EOL);
            s.Append("#endif /* __cplusplus */" + EOL);

            s.Append(_GenFooter(data));

            // outputPath is joined to the file name by plain concatenation, so a directory path
            // needs its trailing separator; every table goes into this one file.
            _WriteFile(outputPath + "dbTableDef.h", s.ToString());
        }

        /// <summary> テーブル作成 </summary>
        /// <returns>[0] テーブル</returns>
        protected override List<string> _GenTable(TableData data)
        {
            int i;
            var result = new List<string>();
            var tableBuffer = new StringBuilder();
            // Example: NameEn "patient_info" gives "typedef struct T_DB_PATIENT_INFO" here and "}
            // t_db_patient_info;" at the end, the struct tag upper-cased and the typedef name
            // lower-cased.
            tableBuffer.Append("/* " + (data.IsView ? "View" : "Table") + ": " + data.NameJp + "[" + data.NameEn + "] */" + EOL);
            tableBuffer.Append("typedef struct T_DB_" + data.NameEn.ToUpper() + EOL);
            tableBuffer.Append("{" + EOL);
            for (i = 0; i < data.Fields.Count; i++)
            {
                // Members follow data.Fields order, one per line with a leading tab.
                tableBuffer.Append("\t" + _GetFieldDefine(data.Fields[i]) + EOL);
            }
            tableBuffer.Append("} t_db_" + data.NameEn.ToLower() + ";" + EOL);
            tableBuffer.Append(EOL);
            result.Add(tableBuffer.ToString());
            return result;
        }
        /// <summary> public overrideのためのProtectedに記述する </summary>
        protected sealed override string _GenFieldType(FieldData data)
        {
            // Sealed and empty because C member text is built by _GetFieldDefine, so subclasses
            // cannot supply field types through this hook.
            return "";
        }
        /// <summary> フィールド定義出力 </summary>
        protected string _GetFieldDefine(FieldData data)
        {
            // The domain type is tried first; when it yields no entry or more than one, the lookup
            // falls back to the real type, and ElementAt(0) throws if that also finds nothing.
            var query = _FieldTypeList.Where(fieldType => fieldType.FieldType == data.DomainType.FieldType);
            if (query.Count() != 1) query = _FieldTypeList.Where(fieldType => fieldType.FieldType == data.RealType.FieldType);
            var typeDef = query.ElementAt(0);

            string arraySize = this._GetFieldDefine_ArraySize(data, typeDef);

            var format = new StringBuilder();
            format.Append(typeDef.CTypeName.PadRight(_C_FIELD_TYPE_LEN, ' '));
            // PadRight applies only to the converted name, so this column is the prefix length
            // plus 28 wide. Example: prefix "str" with a name that converts to "Name" gives
            // "strName" followed by 24 spaces.
            format.Append(typeDef.VarPrefix + StringExtensions.Capitalize(data.NameEn, '_').PadRight(_C_FIELD_NAME_LEN, ' '));
            // The array text is padded to 14 before the semicolon so semicolons and comments line
            // up; parts longer than their widths push the columns right rather than being cut.
            format.Append(arraySize.PadRight(_C_FIELD_ARRAY_LEN, ' ') + ";");
            format.Append("\t/* " + data.NameJp + " */");
            return format.ToString();
        }
        /// <summary> 配列部宣言部 </summary>
        protected virtual string _GetFieldDefine_ArraySize(FieldData data, _FieldVarType varType)
        {
            var result = "";
            // No array for scalar entries (ArraySize -1) or for entries with unit size 0, such as
            // BLOB, which is declared as a pointer.
            if (varType.ArraySize < 0 || varType.ArrayUnitSize == 0)
            {
                result = "";
            }
            else
            {
                // ArraySize 0 means the column's DomainType.Size is used; the count is
                // right-aligned in 6 columns.
                result = (varType.ArraySize == 0 ? data.DomainType.Size : varType.ArraySize).ToString().PadLeft(_C_FIELD_ARRAY_SIZE_LEN, ' ');
                result += @"*" + varType.ArrayUnitSize;

                // Example: VARCHAR of size 20 gives "[    20*1+1]" and TEXT gives "[ 10240*4+1]".
                // Without AddEos two spaces replace "+1" so the bracket keeps the same width.
                if (varType.AddEos)
                    result = @"[" + result + @"+1]";
                else
                    result = @"[" + result + @"  ]";
            }
            return result;
        }
        #endregion
        #region Header & Footer
        /// <summary> ヘッダ用・行 </summary>
        protected string _GenHeaderBorder()
        {
            // A border is an empty content line filled with dashes, 88 characters wide before EOL.
            return _GenHeaderContent("", '-');
        }
        /// <summary> ヘッダ用・行単位 </summary>
        /// <param name="data">表示内容</param>
        /// <param name="paddingChar">左詰め時の余白文字('-'を指定すると、ダッシュ列になる)</param>
        protected string _GenHeaderContent(string data, char paddingChar = ' ')
        {
            return @"/*" + data.PadRight(_HEADER_CONTENT_LEN, paddingChar) + @"*/" + EOL;
        }
        /// <summary> ヘッダ </summary>
        protected string _GenHeader(DbData data)
        {
            var result = new StringBuilder();
            int version;
            try
            {
                // Example: "0.12" gives 12. Text that cannot be parsed gives 0. Parsing follows
                // the current culture, so a comma decimal separator changes the result, and the
                // product is rounded to the nearest whole number before the cast.
                version = (int)Math.Round(double.Parse(data.Version) * 100);
            }
            catch (Exception)
            {
                version = 0;
            }
            result.Append(_GenHeaderBorder());
            result.Append(_GenHeaderContent(@" 次世代ﾅｰｽｺｰﾙ(仮)ｼｽﾃﾑ"));
            result.Append(_GenHeaderContent(@" DB Table/View定義ﾌｧｲﾙ"));
            result.Append(_GenHeaderBorder());
            result.Append(_GenHeaderContent(@" 修正日   不伝番号    修正者    修正内容"));
            // The date is the local generation time, two-digit year first.
            result.Append(_GenHeaderContent(@" " + DateTime.Now.ToString("yy/MM/dd") + "             ***       Generatorにより生成"));
            result.Append(_GenHeaderContent(@" LastUpdateNo: " + data.LastUpdateNo.ToString()));
            result.Append(_GenHeaderBorder());

            result.Append("#ifndef ___CLDB_TABLE_DEF_H___" + EOL);
            result.Append("#define ___CLDB_TABLE_DEF_H___" + EOL);
            result.Append(EOL);
            // The define carries the parsed version, or 0 when Version could not be parsed.
            result.Append(string.Format("#define DB_TABLE_DEF ({0})  /* TableDefﾊﾞｰｼﾞｮﾝ (12 = v0.12) */", version) + EOL);
            result.Append(EOL);
            result.Append(EOL);
            return result.ToString();
        }
        /// <summary> フッタ </summary>
        protected string _GenFooter(DbData data)
        {
            var result = new StringBuilder();
            result.Append(EOL);
            result.Append(EOL);
            result.Append(EOL);
            result.Append("#endif /* ___CLDB_TABLE_DEF_H___ */" + EOL);
            result.Append("/*--- ＥＮＤ　ＯＦ　ＦＩＬＥ -----------------------------------------------------------*/" + EOL);
            return result.ToString();
        }
        #endregion
        #region Stubs
        /// <summary> viewはテーブルと同様に出力 </summary>
        protected override string _GenView(TableData data)
        {
            // _GenTable returns a single element, so the join adds no separator and a view comes
            // out exactly like a table apart from its "View" label.
            return string.Join("\n", _GenTable(data));
        }
        /// <summary> indexを出すときにvirtual overrideで上書きしてください。(デフォルトはstub) </summary>
        protected override List<string> _GenTable_Indexes(TableData data)
        {
            // An empty list means no index text; a subclass overrides this to emit some.
            return new List<string>();
        }
        #endregion
    }

}
