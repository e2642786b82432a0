/*
 * Reads and writes key/value rows in a SQLite table whose name the caller passes on every call.
 * The table name is quoted as an identifier by _TableName, while keys and values always travel as
 * parameters. InsertPrepare and InsertExecute form a pair: prepare one command, call InsertExecute
 * for each row, then dispose the command.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace QuaviLin.Entities.Setting
{
    /// <summary>
    /// 端末ごとの設定テーブル（KEYNAME, VALUE）の1行です。テーブル名は端末ごとに変わります。
    /// </summary>
    public class NewixTermTable
    {
        public string KEYNAME { get; set; }

        public string VALUE { get; set; }

        public NewixTermTable()
        {
        }

        public NewixTermTable(string keyName, string value)
        {
            KEYNAME = keyName;
            VALUE = value;
        }

        /// <summary>
        /// Wraps the name in double quotes and doubles any inner quote, so ab"c becomes "ab""c".
        /// </summary>
        private static string _TableName(string termTable) => $"\"{termTable?.Replace("\"", "\"\"")}\"";

        /// <summary>
        /// INSERTコマンドを準備します。値は<see cref="InsertExecute"/>で設定します。
        /// </summary>
        public static DbCommand InsertPrepare(SQLiteConnection dbConn, string termTable)
        {
            // Not disposed here: the returned command belongs to the caller.
            var cmd = dbConn.CreateCommand();
            cmd.CommandText = $"INSERT INTO {_TableName(termTable)} (KEYNAME, VALUE) VALUES (@KEYNAME, @VALUE)";
            cmd.Parameters.Add(new SQLiteParameter("@KEYNAME"));
            cmd.Parameters.Add(new SQLiteParameter("@VALUE"));
            return cmd;
        }

        /// <summary>
        /// Finds the parameters by name, so it works only with a command from InsertPrepare. It
        /// returns the number of affected rows.
        /// </summary>
        public static int InsertExecute(DbCommand cmd, string keyName, string value)
        {
            cmd.Parameters["@KEYNAME"].Value = keyName;
            cmd.Parameters["@VALUE"].Value = value;
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes every row with that key and returns how many were deleted, 0 if none.
        /// </summary>
        public static int DeleteByKeyName(SQLiteConnection dbConn, string termTable, string keyName)
        {
            using (var cmd = dbConn.CreateCommand())
            {
                cmd.CommandText = $"DELETE FROM {_TableName(termTable)} WHERE KEYNAME=@KEYNAME";
                cmd.Parameters.Add(new SQLiteParameter("@KEYNAME", keyName));
                return cmd.ExecuteNonQuery();
            }
        }

        public static List<NewixTermTable> SelectFetchByKeyName(SQLiteConnection dbConn, string termTable, params string[] keyNames)
        {
            var list = new List<NewixTermTable>();
            using (var cmd = dbConn.CreateCommand())
            {
                // Two keys give "WHERE KEYNAME IN (@K0,@K1)", and the parameters below are
                // numbered the same way. A null keyNames throws from Select.
                cmd.CommandText = $"SELECT KEYNAME, VALUE FROM {_TableName(termTable)} WHERE KEYNAME IN ({string.Join(",", keyNames.Select((x, i) => "@K" + i))})";
                cmd.Parameters.AddRange(keyNames.Select((x, i) => new SQLiteParameter("@K" + i, x)).ToArray());
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // One entry per matching row, in the order SQLite returns them. A NULL
                        // VALUE becomes null; KEYNAME is read with GetString, which throws on
                        // NULL.
                        list.Add(new NewixTermTable(reader.GetString(0), reader.IsDBNull(1) ? null : reader.GetString(1)));
                    }
                }
            }
            return list;
        }
    }
}
