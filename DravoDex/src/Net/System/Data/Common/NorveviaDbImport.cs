/*
 * Loads a text file into the database. The first line is an SQL statement using positional
 * parameters :1, :2 and so on. Each following line is split on commas, its values are bound in
 * order, and the statement is executed once per line. A value starting with FILE_MARKER names a
 * file whose bytes are bound as binary; every other value is bound as a string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace DravoDex.Net.System.Data.Common
{
    /// <summary>
    /// Import DB.
    /// </summary>
    public class NorveviaDbImport
    {
        /// <summary>
        /// Marker of whether or not it is a file.
        /// </summary>
        public const string FILE_MARKER = "@@";
        /// <summary>
        /// Marker of whether or not it is a date type.
        /// </summary>
        public const string DATE_MARKER = "@D";

        /// <summary>
        /// DB connection.
        /// </summary>
        private readonly NorveviaDbConnection _conn;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="conn"></param>
        public NorveviaDbImport(NorveviaDbConnection conn)
        {
            // Import creates its command through this connection, so the statement runs on it.
            _conn = conn;
        }

        /// <summary>
        /// CSVファイルの内容をDBにインポートする
        /// </summary>
        /// <param name="filePath">CSVファイルパス</param>
        /// <param name="dataPath">ファイル展開先のパス</param>
        public void Import(string filePath, string dataPath)
        {
            try
            {
                using (var reader = new StreamReader(filePath))
                {
                    // A blank or whitespace-only first line ends the import without reading
                    // further.
                    string sql;
                    {
                        // SQLの取出し
                        sql = (reader.ReadLine() ?? "").Trim();

                        // Check SQL
                        if (sql.Length == 0) { return; }
                    }

                    var cmd = _conn.CreateCommand(sql);
                    using (cmd)
                    {
                        // Peek returns -1 at end of stream, so the loop consumes every remaining
                        // line.
                        while (reader.Peek() > -1)
                        {
                            // A plain split with no quoting: a value cannot contain a comma, and
                            // quote characters stay part of the value. An empty line yields one
                            // empty value, bound as :1 = "".
                            var vals = reader.ReadLine().Split(',');

                            cmd.Parameters.Clear();
                            // Numbering restarts at 1 for each line, so the line "1,abc" binds :1
                            // = "1" and :2 = "abc".
                            int no = 1;
                            foreach (var val in vals)
                            {
                                // More than two characters are required, so a bare "@@" is bound
                                // as an ordinary string.
                                if (val.Length > 2 && val.Substring(0, FILE_MARKER.Length).Equals(FILE_MARKER))
                                {
                                    // ファイル名が入っている場合はファイルを開いてバイナリデータを取得
                                    string path;
                                    // "@@/data/a.bin" gives "/data/a.bin"; "@@C:\a.bin" matches
                                    // the colon test below and gives "C:\a.bin"; "@@img.png" with
                                    // dataPath "out" gives "out/img.png".
                                    if (val.Substring(2, 1) == "\\" || val.Substring(2, 1) == "/")
                                    {
                                        // @@から始まっていて\\か／から始まっている場合は絶対パス
                                        path = val.Substring(FILE_MARKER.Length);
                                    }
                                    else if (val.Length > 3 && val.Substring(3, 1) == ":")
                                    {
                                        // @@から始まって:が変えてくる場合はフォルダ付の絶対パス
                                        path = val.Substring(FILE_MARKER.Length);
                                    }
                                    else
                                    {
                                        // aaaだった場合はdataPath + "\"からの相対パスとする
                                        path = dataPath + "/" + val.Substring(FILE_MARKER.Length);
                                    }

                                    using (var mem = new MemoryStream())
                                    {
                                        // The whole file is read into memory. A missing file
                                        // throws and stops the import, and lines executed earlier
                                        // are not undone by this method.
                                        using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                                        {
                                            // バイナリデータのコピー
                                            fs.CopyTo(mem);

                                            // パラメータ追加
                                            var param = new SQLiteParameter(":" + no.ToString(), DbType.Binary);
                                            // The file contents are bound as binary under the same
                                            // positional name a string would have had.
                                            param.Value = mem.ToArray();
                                            cmd.Parameters.Add(param);
                                        }
                                    }

                                    no++;
                                }
                                else
                                {
                                    // 通常はそのまま文字列でパラメータ設定
                                    cmd.Parameters.Add(new SQLiteParameter(":" + no.ToString(), val));
                                    no++;
                                }
                            }

                            // Executes once per data line. A failure throws out of Import after
                            // the earlier lines have already run, since no transaction is opened
                            // here.
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
