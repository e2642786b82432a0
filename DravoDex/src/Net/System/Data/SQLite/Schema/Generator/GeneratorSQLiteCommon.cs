/*
 * Maps a field's RealType to the column type written into SQLite CREATE TABLE statements;
 * GeneratorSQLiteSQL._GenFieldType delegates here, so scripts and database files share one
 * mapping.
 */
using DravoDex.Net.System.Data.Common.Schema.XlsDocument;
using System;

namespace DravoDex.Net.System.Data.SQLite.Schema.Generator
{
    public class GeneratorSQLiteCommon
    {

        /// <summary>
        /// フィールドの型からSQL型を返却します
        /// </summary>
        /// <param name="data">フィールドデータ</param>
        /// <returns>文字列</returns>
        public static string GetFieldTypeDB(FieldData data)
        {
			// Every integer width and BOOL become INTEGER whatever their sign, dates and times are
			// stored as TEXT, and SINGLE is widened to DOUBLE.
			switch (data.RealType.FieldType)
			{
				case EFieldType.INT1    : return "INTEGER";
				case EFieldType.INT2    : return "INTEGER";
				case EFieldType.INT4    : return "INTEGER";
				case EFieldType.INT8    : return "INTEGER";
				case EFieldType.UINT1   : return "INTEGER";
				case EFieldType.UINT2   : return "INTEGER";
				case EFieldType.UINT4   : return "INTEGER";
				case EFieldType.UINT8   : return "INTEGER";
				case EFieldType.BOOL    : return "INTEGER";
				case EFieldType.VARCHAR : return "TEXT";
				case EFieldType.CHAR    : return "TEXT";
				case EFieldType.JVARCHAR: return "TEXT";
				case EFieldType.JCHAR   : return "TEXT";
				case EFieldType.NVARCHAR: return "TEXT";
				case EFieldType.NCHAR   : return "TEXT";
				case EFieldType.DATE    : return "TEXT";
				case EFieldType.TIME    : return "TEXT";
				case EFieldType.DATETIME: return "TEXT";
                case EFieldType.TEXT    : return "TEXT";
				case EFieldType.BLOB    : return "BLOB";
				case EFieldType.SINGLE  : return "DOUBLE";
				case EFieldType.DOUBLE  : return "DOUBLE";
				// Any other type, SERIAL included, throws an ArgumentException without a message;
				// GeneratorSQLiteSQL's output methods wrap it with the table name.
				default: throw new ArgumentException();
			}
		}

	}
}
