/*
 * Writes the schema straight into SQLite database files rather than scripts. For each distinct
 * table space it recreates one file and executes every statement the inherited _GenTable produces
 * for that space's tables. It then executes each view's _GenView statement and disconnects before
 * moving to the next space.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;


using Gnu.Getopt;
using DravoDex.Net.System.Data.Common.Schema.XlsDocument;
using System.Data.SQLite;

namespace DravoDex.Net.System.Data.SQLite.Schema.Generator
{
    /// <summary>
    /// SQLite3 用のSQLiteファイルの生成クラス
    /// </summary>
    public class GeneratorSQLiteDB : GeneratorSQLiteSQL
    {
        public override void Generate(DbData data, string outputPath, EEachFile eachFile = EEachFile.TableSpace)
        {
            foreach (var tablesSpace in (from table in data.Tables select table.TableSpace).Distinct())
            {
                // ビュー用保存リスト
                List<TableData> lstView = new List<TableData>();

                // テーブルスペース毎にSQLiteファイルを作り直して接続する
                NorveviaDbConnection con = new NorveviaDbConnection();
                // The file is named exactly after the table space, with no extension, under
                // outputPath. Deleting it first lets a fresh empty database replace any earlier
                // output; File.Delete does nothing when the file is absent.
                string file = Path.Combine(outputPath, tablesSpace);
                File.Delete(file);
                SQLiteConnection.CreateFile(file);
                con.Connect(file, "", false);
                {
                    // Views are held back until every table of this space exists, since a view's
                    // query may refer to them.
                    foreach (var table in from x in data.Tables where x.TableSpace == tablesSpace select x)
                    {
                        if (table.IsView)
                        {
                            // ビューは後回し
                            lstView.Add(table);
                        }
                        else
                        {
                            // テーブル生成
                            foreach (var tbl in _GenTable(table))
                            {
                                // Each list element, from the CREATE TABLE through indexes, stored
                                // procedures and additional SQL, runs as its own command.
                                con.ExecuteNonQuery(tbl);
                            }
                        }
                    }

                    // ビューを作成
                    foreach (var view in lstView)
                    {
                        con.ExecuteNonQuery(_GenView(view));
                    }
                }
                con.Disconnect();
            }
        }
    }
}
