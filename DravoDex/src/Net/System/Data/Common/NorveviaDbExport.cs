/*
 * Writes query results as delimited text, one line per row, with fields joined by Separater and no
 * header line. Both public entry points funnel into _ExportTable, which chooses a formatter per
 * column from the reader's reported type and accepts only Int64, string and byte[]; any other type
 * aborts the export. Strings are wrapped in StringQuateString with embedded quotes doubled, and
 * byte arrays are hex-encoded according to BinaryFormat. Nulls become empty fields, except
 * strings, where NullToEmptyString yields an empty quoted value. The stream is neither flushed nor
 * closed here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;

namespace DravoDex.Net.System.Data.Common
{
    /// <summary>
    /// DBのデータをファイルに出力するクラス。
    /// </summary>
    public class NorveviaDbExport
    {
        /// <summary>
        /// バイナリフォーマットパターン。
        /// </summary>
        public enum EBinaryFormat { NULL = 0, LARGE_HEXADECIMAL = 1, LARGE_HEXADECIMAL_WITH_ZERO_X = 2 };

        /// <summary>
        /// CSVファイルの列区切り文字。
        /// </summary>
        public string Separater { get; set; }

        /// <summary>
        /// 文字列の引用符。
        /// </summary>
        public string StringQuateString { get; set; }

        /// <summary>
        /// Null値を空文字として出力する場合はtrue。
        /// </summary>
        public bool NullToEmptyString { get; set; }

        /// <summary>
        /// バイナリフォーマット。
        /// </summary>
        public EBinaryFormat BinaryFormat { get; set; }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NorveviaDbExport()
        {
            // With these defaults a row is written like 5,'text',0x0aff, and a null string is
            // written as ''.
            Separater = ",";
            StringQuateString = "'";
            BinaryFormat = EBinaryFormat.LARGE_HEXADECIMAL_WITH_ZERO_X;
            NullToEmptyString = true;
        }

        /// <summary>
        /// DBからSELECT文で指定されたデータを取得し、CSV形式でストリームに書き込む。
        /// </summary>
        /// <param name="conn">DBコネクション。</param>
        /// <param name="sqlSelect">スキーマ情報を取得するためのSELECT文。</param>
        /// <param name="stream">書き込むストリーム。</param>
        public void ExportTableStream(NorveviaDbConnection conn, string sqlSelect, StreamWriter stream)
        {
            try
            {
                // The reader is disposed when the export ends or throws; the stream stays owned by
                // the caller.
                using (DbDataReader reader = conn.CreateDataReader(sqlSelect))
                {
                    _ExportTable(reader, stream);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 引数で受け取ったDbDataReaderから全てのデータを読みだしてCSV形式でストリームに書き込む。
        /// </summary>
        /// <param name="reader">書き込みデータを取得しているデータリーダ。</param>
        /// <param name="stream">書き込むストリーム。</param>
        public void ExportTableStream(DbDataReader reader, StreamWriter stream)
        {
            try
            {
                _ExportTable(reader, stream);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// DBからSELECT文で指定されたデータを取得し、CSV形式でストリームに書き込む。
        /// </summary>
        /// <param name="reader">書き込みデータを取得しているデータリーダ。</param>
        /// <param name="stream">書き込むストリーム。</param>
        private void _ExportTable(DbDataReader reader, StreamWriter stream)
        {
            try
            {
                int i;
                // The field count is read once and applied to every row.
                int fldCnt = reader.FieldCount;

                while (reader.Read())
                {
                    var fields = new List<string>();
                    for (i = 0; i < fldCnt; i++)
                    {
                        // The formatter is chosen by the column's reported type, not by the
                        // runtime type of the value in the current row.
                        var fieldType = reader.GetFieldType(i);
                        var strField = "";
                        if (fieldType == typeof(Int64))
                        {
                            strField = _GetFieldInt(reader, i);
                        }
                        else if (fieldType == typeof(string))
                        {
                            strField = _GetFieldString(reader, i);
                        }
                        else if (fieldType == typeof(byte[]))
                        {
                            strField = _GetFieldBinary(reader, i);
                        }
                        else
                        {
                            // An unsupported type such as double or DateTime aborts the export,
                            // naming the type; lines already written stay in the stream.
                            strField = _GetFieldNull();
                            throw new NorveviaDbException("Unknown field type:[" + fieldType.FullName + "]");
                        }

                        fields.Add(strField);
                    }

                    // E.g. the values 5, it's and bytes 0A FF are joined into 5,'it''s',0x0aff
                    // with the default settings.
                    string strLine = string.Join(Separater, fields);

                    stream.WriteLine(strLine);
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// strNullValue区切り時のNullの値を取得する。
        /// </summary>
        /// <returns>Nullフィールドの情報</returns>
        private string _GetFieldNull()
        {
            // Nulls are written as an empty field, with no marker text.
            return "";
        }

        /// <summary>
        /// strNullValue区切り時のint型の値を取得する。
        /// </summary>
        /// <param name="fieldNo">フィールドオブジェクト。</param>
        /// <returns>intフィールドの情報</returns>
        private string _GetFieldInt(DbDataReader reader, int fieldNo)
        {
            if (reader.IsDBNull(fieldNo))
            {
                return _GetFieldNull();
            }
            return reader.GetInt64(fieldNo).ToString();
        }

        /// <summary>
        /// strNullValue区切り時のstring型の値を取得する。
        /// </summary>
        /// <param name="fieldNo">フィールドオブジェクト。</param>
        /// <returns>string型フィールドの情報</returns>
        private string _GetFieldString(DbDataReader reader, int fieldNo)
        {
            if (reader.IsDBNull(fieldNo))
            {
                // With NullToEmptyString false a null becomes an unquoted empty field, so it can
                // be told apart from an empty string, which is written as ''.
                if (! NullToEmptyString)
                {
                    return _GetFieldNull();
                }
                else
                {
                    return _FormatString("");
                }
            }
            else
            {
                return _FormatString(reader.GetString(fieldNo));
            }
        }

        /// <summary>
        /// strNullValue区切り時のbyte配列型の値を取得する。
        /// </summary>
        /// <param name="fieldNo">フィールドオブジェクト。</param>
        /// <returns>byte配列型フィールドの情報</returns>
        private string _GetFieldBinary(DbDataReader reader, int fieldNo)
        {
            if (reader.IsDBNull(fieldNo))
            {
                return _GetFieldNull();
            }

            // The NULL format, and any value outside the enum, write every binary column as an
            // empty field.
            switch (BinaryFormat)
            {
                case EBinaryFormat.NULL:
                    return _GetFieldNull();

                case EBinaryFormat.LARGE_HEXADECIMAL_WITH_ZERO_X:
                    return _FormatBinary("0x", (byte[])reader[fieldNo]);

                case EBinaryFormat.LARGE_HEXADECIMAL:
                    return _FormatBinary("", (byte[])reader[fieldNo]);

                default:
                    return _GetFieldNull();
            }
        }

        /// <summary>
        /// バイナリデータ用のフォーマット整形
        /// </summary>
        /// <param name="prefix">プレフィクス</param>
        /// <param name="bytes">バイナリデータ</param>
        /// <returns>整形後の文字列</returns>
        private string _FormatBinary(string prefix, byte[] bytes)
        {
            // A zero-length array is written as an empty field without prefix, the same as a null
            // value.
            if (bytes.Length == 0)
            {
                return "";
            }

            StringBuilder sb = new StringBuilder(prefix);
            foreach (byte b in bytes)
            {
                // Each byte becomes two lowercase hex digits, e.g. 10 becomes "0a".
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// 文字列用のフォーマット整形
        /// </summary>
        /// <param name="value">文字列</param>
        /// <returns>整形後の文字列</returns>
        private string _FormatString(string value)
        {
            // An empty or null quote string disables both escaping and wrapping. With "'" the
            // value O'Neil becomes 'O''Neil'.
            var escValue = string.IsNullOrEmpty(StringQuateString)
                ? value
                : value.Replace(StringQuateString, StringQuateString + StringQuateString);

            return StringQuateString + escValue + StringQuateString;
        }
    }
}
