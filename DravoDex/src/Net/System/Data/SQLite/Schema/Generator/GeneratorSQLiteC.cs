/*
 * Overrides two hooks of GeneratorCBase for SQLite's C output. One is a table pairing each handled
 * EFieldType with a C type name, a short tag string and, for the character and binary types,
 * sizing values. The other turns a field and its matched table entry into either a bracketed
 * array-length suffix or an empty string.
 */
using DravoDex.Net.System.Data.Common.Schema.Generator;
using DravoDex.Net.System.Data.Common.Schema.XlsDocument;

namespace DravoDex.Net.System.Data.SQLite.Schema.Generator
{
    /// <summary>
    /// SQLite3 用のSQLの生成クラス
    /// </summary>
    public class GeneratorSQLiteC : GeneratorCBase
    {
        /// <summary>
        /// インスタンスを生成します
        /// </summary>
        public GeneratorSQLiteC() { }

        /// <summary>
        /// 変数の型情報を返します
        /// </summary>
        /// <returns>変数型定義</returns>
        protected override _FieldVarType[] _GetFieldVarTypeList()
        {
            // Integer widths share C types: INT1 and INT2 both become signed int, and BOOL becomes
            // char. DATE, TIME and DATETIME are held as signed long long int, the same as INT8.
            // Only the character types, TEXT and BLOB pass the three extra arguments. There is no
            // entry for SERIAL.
            return new _FieldVarType[] {
                new _FieldVarType(EFieldType.INT1    , "signed int"          , "i"                                   ), 
                new _FieldVarType(EFieldType.UINT1   , "unsigned int"        , "ui"                                  ),
                new _FieldVarType(EFieldType.INT2    , "signed int"          , "i"                                   ), 
                new _FieldVarType(EFieldType.UINT2   , "unsigned int"        , "ui"                                  ),
                new _FieldVarType(EFieldType.INT4    , "signed long int"     , "i"                                   ), 
                new _FieldVarType(EFieldType.UINT4   , "unsigned long int"   , "ui"                                  ),
                new _FieldVarType(EFieldType.INT8    , "signed long long int", "ll"                                  ), 
                new _FieldVarType(EFieldType.UINT8   , "unsigned long long int", "ull"                               ),
                new _FieldVarType(EFieldType.BOOL    , "char"                , "b"                                   ),
                new _FieldVarType(EFieldType.CHAR    , "char"                , "str", 0    , 1, true                  ),
                new _FieldVarType(EFieldType.JCHAR   , "unsigned char"       , "str", 0    , 4, true                  ),
                new _FieldVarType(EFieldType.NCHAR   , "unsigned char"       , "str", 0    , 4, true                  ),
                new _FieldVarType(EFieldType.VARCHAR , "char"                , "str", 0    , 1, true                  ),
                new _FieldVarType(EFieldType.JVARCHAR, "unsigned char"       , "str", 0    , 4, true                  ),
                new _FieldVarType(EFieldType.NVARCHAR, "unsigned char"       , "str", 0    , 4, true                  ),
                new _FieldVarType(EFieldType.TEXT    , "unsigned char"       , "str", 10240, 4, true                  ),
                new _FieldVarType(EFieldType.DATETIME, "signed long long int", "ll"                                  ),
                new _FieldVarType(EFieldType.DATE    , "signed long long int", "ll"                                  ),
                new _FieldVarType(EFieldType.TIME    , "signed long long int", "ll"                                  ),
                new _FieldVarType(EFieldType.BLOB    , "unsigned char *"     , "pauc", 0    , 0, false                 ),
                new _FieldVarType(EFieldType.SINGLE  , "float"               , "f"                                   ),
                new _FieldVarType(EFieldType.DOUBLE  , "double"              , "d"                                   ),
                };
        }

        /// <summary>
        /// フィールドの構造体要素の定義から、配列に該当する部分を得ます
        /// </summary>
        /// <param name="data">対象フィールド</param>
        /// <param name="varType">マッチした型情報</param>
        /// <returns>構造体定義</returns>
        protected override string _GetFieldDefine_ArraySize(FieldData data, _FieldVarType varType)
        {
            // For entries other than TEXT, an ArraySize of 0 means the length comes from the
            // field's DomainType.Size. For example, an entry with ArraySize 0, unit 1 and AddEos,
            // on a field with domain size 32, pads "32" to "    32" and yields "[    32*1+1]".
            // PadLeft never truncates, so lengths above six digits simply widen the suffix.
            string strArraySize = "";
            // No suffix is produced when ArraySize is negative or ArrayUnitSize is zero, so scalar
            // types and any entry with unit size 0 stay plain declarations.
            if (varType.ArraySize < 0 || varType.ArrayUnitSize == 0)
            {
                // サイズ指定がない場合
                strArraySize = "";
            }
            else
            {
                // 配列サイズは半角スペースで6桁に充填
                // 外部から指定された配列サイズが有る場合は、それで充填、無ければレコードで充填
                if (varType.FieldType == EFieldType.TEXT) strArraySize = (data.DomainType.Size > 0 ? data.DomainType.Size : varType.ArraySize).ToString().PadLeft(6, ' ');
                else strArraySize = (varType.ArraySize == 0 ? data.DomainType.Size : varType.ArraySize).ToString().PadLeft(6, ' ');

                // 配列要素のパーツの後ろに、終端文字列を入れる分を加算する
                strArraySize = strArraySize + "*" + varType.ArrayUnitSize.ToString();
                // For TEXT the field's own size, when set, wins over the table value; e.g. size 20,
                // unit 4 gives "[    20*4+1]", while without a terminator two spaces keep the
                // closing bracket aligned.
                if (varType.AddEos) strArraySize = "[" + strArraySize + "+1]";
                else                strArraySize = "[" + strArraySize + "  ]";
            }

            // The result is either empty or one bracketed expression whose multiplication and
            // addition are left in the text unevaluated.
            return strArraySize;
        }
    }
}
