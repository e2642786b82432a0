/*
 * Turns the parsed schema into SQLite DDL script files. Generate picks one of three layouts: one
 * script for everything, one per table space, or one per table or view. Each layout builds text in
 * a StringBuilder, and the multi-object layouts put every table before any view. Any failure is
 * wrapped in an exception naming the table or view. _GenTable returns the CREATE TABLE with its
 * primary key, then index, stored procedure and additional SQL pieces as a list, with column types
 * taken from GeneratorSQLiteCommon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DravoDex.Net.System.Data.Common.Schema.Generator;
using DravoDex.Net.System.Data.Common.Schema.XlsDocument;

namespace DravoDex.Net.System.Data.SQLite.Schema.Generator
{
    /// <summary>
    /// SQLite3 用のSQLの生成クラス
    /// </summary>
    public class GeneratorSQLiteSQL : GeneratorSQLBase
    {
        //----------------------------------------------
        #region メソッド
        //----------------------------------------------

        public override void Generate(DbData data, string outputPath, EEachFile eachFile = EEachFile.TableSpace)
        {
            // An eachFile value outside the three cases writes nothing and raises no error.
            switch (eachFile)
            {
                case EEachFile.AllInOne: _Generate_AllInOne(data, outputPath); break;
                case EEachFile.TableSpace: _Generate_TableSpace(data, outputPath); break;
                case EEachFile.Each: _Generate_Each(data, outputPath); break;
                default: break;
            }
        }

	    /// <summary>
        /// 出力オプションに従って、ファイルを生成します 【ALL IN ONE】
	    /// </summary>
	    /// <param name="data">生成元のデータ</param>
        /// <param name="outputPath">出力先のパス</param>
	    private void _Generate_AllInOne(DbData data, string outputPath)
	    {
            // 文字列バッファ
            StringBuilder buff = new StringBuilder();

            // ビュー用保存リスト
            List<TableData> lstView = new List<TableData>();

            // スクリプト
            buff.Clear();
            // The header is written once; all tables and then all views are appended to this same
            // buffer.
            buff.Append("/******\n");
            buff.Append(" * Schema for SQLite3\n");
            buff.Append(" *\n");
            buff.Append(" ******/\n");
            buff.Append("\n\n");
			foreach (var table in from table in data.Tables select table)
			{
				try
				{
                    // ビューは後回し
                    if (table.IsView) lstView.Add(table);
                    else              buff.Append(string.Join("\n", _GenTable(table)));
                    // The whole buffer accumulated so far is passed to _WriteFile after every
                    // table and view, under outputPath plus ".sql", so the last call carries the
                    // complete script.
                    _WriteFile(outputPath + ".sql", buff.ToString());
				}
				catch (Exception ex)
				{
					// The original exception is kept as the inner exception; only the table's
					// English name is added.
					throw new Exception(string.Format("Table:[{0}]", table.NameEn), ex);
				}
			}

            // ビュー生成
            foreach (var view in lstView)
            {
                try
                {
                    buff.Append(_GenView(view));
                    _WriteFile(outputPath + ".sql", buff.ToString());
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("View:[{0}]", view.NameEn), ex);
                }
            }
        }

        /// <summary>
        /// 出力オプションに従って、ファイルを生成します 【TABELS SPACE】
        /// </summary>
        /// <param name="data">生成元のデータ</param>
        /// <param name="outputPath">出力先のパス</param>
        private void _Generate_TableSpace(DbData data, string outputPath)
        {
            // 文字列バッファ
            StringBuilder buff = new StringBuilder();

            // Each distinct TableSpace value yields one script; the buffer and view list are reset
            // per space so no content crosses between files.
            foreach (var tablesSpace in (from table in data.Tables select table.TableSpace).Distinct())
            {
                // ビュー用保存リスト
                List<TableData> lstView = new List<TableData>();

                // スクリプト
                buff.Clear();
                buff.Append("/******\n");
                buff.Append(" * Schema for SQLite3\n");
                buff.Append(" *\n");
                buff.Append(" *   Table space : " + tablesSpace + "\n");
                buff.Append(" ******/\n");
                buff.Append("\n\n");

                // テーブルとビュー作成
                foreach (var table in from table in data.Tables where table.TableSpace.Equals(tablesSpace) select table)
                {
                    try
                    {
                        // ビューは後回し
                        if (table.IsView) lstView.Add(table);
                        else              buff.Append(string.Join("\n", _GenTable(table)));
                        // The path is plain concatenation, not Path.Combine: outputPath "out/"
                        // with table space "main" gives "out/main.sql", so a directory path must
                        // already end in a separator.
                        _WriteFile(outputPath + tablesSpace + ".sql", buff.ToString());
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(string.Format("Table:[{0}]", table.NameEn), ex);
                    }
                }

                // ビュー作成
                foreach (var view in lstView)
                {
                    try
                    {
                        buff.Append(_GenView(view));
                        _WriteFile(outputPath + tablesSpace + ".sql", buff.ToString());
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(string.Format("View:[{0}]", view.NameEn), ex);
                    }
                }
            }
        }

        /// <summary>
        /// 出力オプションに従って、ファイルを生成します 【EACH】
        /// </summary>
        /// <param name="data">生成元のデータ</param>
        /// <param name="outputPath">出力先のパス</param>
        private void _Generate_Each(DbData data, string outputPath)
        {
            // 文字列バッファ
            StringBuilder buff = new StringBuilder();

            // テーブルとビュー作成
            foreach (var table in data.Tables)
            {
                // スクリプト
                buff.Clear();
                buff.Append("/******\n");
                buff.Append(" * Schema for SQLite3\n");
                buff.Append(" *\n");
                buff.Append(" *   Table space : " + table.TableSpace + "\n");
                buff.Append(" ******/\n");
                buff.Append("\n\n");
                try
                {
                    // テーブルかビューで、処理を分ける
                    if (table.IsView) buff.Append(string.Join("\n", new[] { _GenView(table) }));
                    else              buff.Append(string.Join("\n", _GenTable(table)));
                    // Each table or view gets its own file made of outputPath, the table space, a
                    // dot and NameEn, for example "out/main.t_user.sql".
                    _WriteFile(outputPath + table.TableSpace + "." + table.NameEn + ".sql", buff.ToString());
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Table/View:[{0}]", table.NameEn), ex);
                }
            }
        }

        /// <summary>
        /// テーブル情報から、SQL文を生成し返却します
        /// </summary>
        /// <param name="data">生成元のデータ</param>
        /// <returns>SQLステートメント</returns>
        protected override List<string> _GenTable(TableData data)
        {
            /*
                create table t_hoge_001
                (
                    〜フィールド情報〜
                )
                vvvvv テーブルインデックスDDLは後回し vvvvv
            */
            List<string> lstSql = new List<string>();
            // buff collects the CREATE TABLE statement and is reused later for the trailing
            // pieces; buffRow holds one column or key line at a time.
            StringBuilder buff = new StringBuilder();
            StringBuilder buffRow = new StringBuilder();

            // 先頭にコメント
            buff.Append("\n");
            buff.Append($"/* ↓↓↓ {data.NameJp} ↓↓↓ */\n");

            // 前半戦
            buff.Append($"CREATE TABLE {data.NameEn}\n");
            buff.Append( "(\n");
            // Each column is one fixed-width line: a four-character prefix, the name padded to 40,
            // the type to 16 and NOT NULL to 10, then the Japanese name as a comment. PadRight
            // never truncates, so longer values push later parts to the right.
            for (int i = 0; i < data.Fields.Count; i++)
            {
                // フィールド分を記載
                buffRow.Clear();
                var fld = data.Fields[i];
                // The first column gets four spaces and later ones three spaces plus a comma,
                // keeping the leading commas in one aligned column.
                buffRow.Append((i == 0 ? "" : ",").PadLeft(4, ' '));
                buffRow.Append(($"{fld.NameEn}").PadRight(40, ' '));
                buffRow.Append(($"{_GenFieldType(fld)}").PadRight(16, ' '));
                buffRow.Append(($"{(fld.NotNull ? "NOT NULL" : "")}").PadRight(10, ' '));
                buffRow.Append($"/* {fld.NameJp} */");
                buffRow.Append("\n");
                buff.Append(buffRow.ToString());
            }
            // 主キーはインデックス情報から取得する
            var idx = data.Indexes[0];
            // Indexes[0] is read as the primary key and must exist; if it lists no fields, the
            // table gets no PRIMARY KEY clause.
            if (idx.Fields.Count > 0)
            {
                buffRow.Clear();
                buffRow.Append($",".PadLeft(4, ' '));
                buffRow.Append($"PRIMARY KEY (");
                // Key columns are sorted by each field's Indexes[0] value rather than by column
                // order, and joined with " ,", for example "PRIMARY KEY (id ,seq)".
                buffRow.Append(string.Join(" ,", (from f in idx.Fields orderby f.Indexes[0] select f.NameEn)));
                // 主キーの項目で、SERIAL型がある場合は、設定が正しくないので失敗させる
                switch (idx.Fields[0].DomainType.FieldType)
                {
                    // Only the first key field's DomainType is checked, while the column's SQL
                    // type comes from its RealType.
                    case EFieldType.SERIAL:
                        // With a single SERIAL key the clause becomes "PRIMARY KEY (id
                        // AUTOINCREMENT)"; a composite key whose first field is SERIAL throws, and
                        // the callers wrap that with the table name.
                        if (idx.Fields.Count != 1) throw new Exception("Serial型は、主ｷｰが1つので構成される場合 にのみ利用できます");
                        buffRow.Append($" AUTOINCREMENT");
                        break;
                }
                buffRow.Append(")\n");
                buff.Append(buffRow.ToString());
            }
            // The closing parenthesis is added only here, after the last column or key line, which
            // is why rows carry leading rather than trailing commas.
            lstSql.Add($"{buff.ToString()}" + ");\n");

            // テーブルインデックス
            foreach (string sqlIdx in _GenTable_Indexes(data))
            {
                // Index statements become separate elements so GeneratorSQLiteDB can execute them
                // one at a time.
                lstSql.Add($"{sqlIdx}");
            }

            // ストアドプロシージャ
            if (data.SPL.Length > 0)
            {
                // The first element was already converted to a string, so clearing buff here does
                // not alter it.
                buff.Clear();
                buff.Append("\n");
                buff.Append("/* Stored procedures */\n");
                buff.Append($"{data.SPL}");
                // A semicolon is always appended after the SPL text, as it is after the additional
                // SQL below.
                buff.Append(";\n");
                lstSql.Add($"{buff.ToString()}");
            }

            // 追加ＳＱＬ
            if (data.SQL.Length > 0)
            {
                buff.Clear();
                buff.Append("\n");
                buff.Append("/* Additional SQLs */\n");
                buff.Append($"{data.SQL}");
                buff.Append(";\n");
                lstSql.Add($"{buff.ToString()}");
            }

            // 末尾にコメント
            buff.Clear();
            buff.Append($"/* ↑↑↑ {data.NameJp} ↑↑↑ */\n");
            // The closing comment is its own element, so every list ends with it whether or not
            // SPL or SQL was added.
            lstSql.Add($"{buff.ToString()}");

            return lstSql;
        }

        /// <summary>
        /// フィールドの型からSQL型を返却します
        /// </summary>
        /// <param name="data">フィールドデータ</param>
        /// <returns>文字列</returns>
        protected override string _GenFieldType(FieldData data)
        {
            // GeneratorSQLiteDB inherits this override, so database files and scripts get
            // identical column types.
            return GeneratorSQLiteCommon.GetFieldTypeDB(data);
        }


        #endregion
    }
}
