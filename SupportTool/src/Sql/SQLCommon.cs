/*
 * Creates, opens and queries SQLite database files named NewIXSystem plus a name, kept in the
 * SystemData folder under the program data path, whose terminal tables are named Tbl plus a
 * terminal number and hold KEYNAME/VALUE text rows. Connections come from Open, OpenReadOnly and
 * Create, or from OpenDataBese and ROpenDataBese, which also publish the connection in
 * SQLConst.g_SqlConn. Most executing methods take the static lock m_lockListTerminalObject. Many
 * of them run in a transaction of their own unless SQLConst.g_Sqltrans already holds one opened by
 * the caller. Commit, TransDispose and Rollback end that shared transaction and clear g_Sqltrans,
 * and Rollback also rebuilds the MainDataList terminal maps from the tables left in the database.
 */
#pragma warning disable 1591

using DravoDex.Net.Application;
using DravoDex.Net.System;
using DravoDex.Net.System.Data.Common;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;


namespace SupportTool.Sql
{
    /// <summary>
    /// Every member is static and the constructor is empty, so the only state is the shared lock
    /// below and the SQLConst globals that several methods read and write.
    /// </summary>
    public class SQLCommon
    {
        #region new
        /// <summary>
        /// Builds the full database path for a name, for example thingName "A" gives the program
        /// data path followed by \SystemData\NewIXSystemA.db; DbFilePath returns the same path for
        /// the configured system name.
        /// </summary>
        public static string CreateFilePath(string thingName)
        {
            // The folder is appended with a literal backslash rather than through Path.Combine, so
            // the result uses Windows separators regardless of what g_ProgramDataPath ends with.
            string dataPath = SSCommon.g_ProgramDataPath + "\\SystemData";
            string fileName = "NewIXSystem" + thingName + ".db";
            return Path.Combine(dataPath, fileName);
        }


        /// <summary>
        /// DBのファイル名を作り出す
        /// </summary>
        /// <param name="thingName"></param>
        /// <returns></returns>
        public static string FileName(string thingName)
        {
            // Returns the same file name that CreateFilePath places in the SystemData folder,
            // without any directory.
            return "NewIXSystem" + thingName + ".db";
        }
        /// <summary>
        /// DBを開く
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="failIfMissing"></param>
        /// <returns></returns>
        public static SQLiteConnection Open(string filePath, bool failIfMissing)
        {
            // Opens read-write; when failIfMissing is false and the file does not exist, SQLite
            // creates an empty database at the path.
            return _OpenInternal(filePath, false, failIfMissing);
        }


        /// <summary>
        /// 読み取り専用でDBを開く
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static SQLiteConnection OpenReadOnly(string filePath)
        {
            // Always passes failIfMissing as true, so a read-only open never creates a file and
            // throws FileNotFoundException when it is absent.
            return _OpenInternal(filePath, true, true);
        }


        /// <summary>
        /// DBを開く
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="readOnly"></param>
        /// <param name="failIfMissing"></param>
        /// <returns></returns>
        private static SQLiteConnection _OpenInternal(string filePath, bool readOnly, bool failIfMissing)
        {
            // The explicit existence check raises FileNotFoundException carrying the path before
            // any connection object is built.
            if (failIfMissing)
            {
                if (!File.Exists(filePath))
                {
                    throw new FileNotFoundException(filePath);
                }
            }

            // Starting from a bare Data Source string means every other option comes only from the
            // Add calls below, and pooling is left at the provider default here, unlike Create and
            // OpenDataBese.
            var ccsb = new SQLiteConnectionStringBuilder();
            ccsb.ConnectionString = "Data Source=" + filePath;

            if (readOnly)
            {
                // Read Only is added only for OpenReadOnly; Open leaves it out so the connection
                // can write.
                ccsb.Add("Read Only", true);
            }

            // ファイルが無いときに、Createしてしまうので、failIfMissingで明示的に伝える
            if (failIfMissing)
            {
                // This also covers the gap between the File.Exists check above and the actual
                // open, because the provider itself refuses to create the file.
                ccsb.Add("FailIfMissing", true);
            }

            // Synchronous writes are off and the journal is kept in memory, so writes go faster
            // but the file is less protected if the process or machine stops in the middle of a
            // write.
            ccsb.Add("SyncMode", SynchronizationModes.Off);
            // The read page size and cache size come from MainDataList.SupportData; Create and
            // OpenDataBese use the separate write values instead.
            ccsb.Add("PageSize", MainDataList.SupportData.iSqlPropertyPagesizeRead);
            ccsb.Add("CacheSize", MainDataList.SupportData.iSqlPropertyCacheSizeRead);
            ccsb.Add("JournalMode", SQLiteJournalModeEnum.Memory);

            // The builder's ToString yields the combined connection string including every option
            // added above.
            var conn = new SQLiteConnection(ccsb.ToString());
            // If Open fails, the connection is closed and disposed before the exception is
            // rethrown, so the caller never receives a half-open connection and nothing is left to
            // clean up.
            try
            {
                conn.Open();
            }
            catch
            {
                conn.Close();
                conn.Dispose();
                throw;
            }

            // The caller owns the returned open connection and must dispose it.
            return conn;
        }

        /// <summary>
        /// データベースファイルを新規作成する
        /// </summary>
        /// <param name="filePath">作成するファイルパス</param>
        /// <param name="deleteIfExist">同名のデータベースファイルが存在した場合、削除するかのフラグ</param>
        /// <returns>データベース接続</returns>
        public static SQLiteConnection Create(string filePath, bool deleteIfExist = false)
        {
            // Without deleteIfExist an existing file is opened as it is, since FailIfMissing is
            // false below, so its tables and data are kept.
            if (deleteIfExist && File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            var ccsb = new SQLiteConnectionStringBuilder();
            ccsb.ConnectionString = "Data Source=" + filePath;
            ccsb.Add("SyncMode", SynchronizationModes.Off);
            // Pooling is off, so closing this connection ends it rather than returning it to a
            // pool.
            ccsb.Add("Pooling", false);
            ccsb.Add("FailIfMissing", false);
            ccsb.Add("PageSize", MainDataList.SupportData.iSqlPropertyPagesizeWrite);
            ccsb.Add("CacheSize", MainDataList.SupportData.iSqlPropertyCacheSizeWrite);
            ccsb.Add("JournalMode", SQLiteJournalModeEnum.Memory);
            // Uses the write page and cache sizes, the same as OpenDataBese.
            var conn = new SQLiteConnection(ccsb.ToString());

            // Unlike _OpenInternal, a failed Open here throws without disposing the connection
            // object first.
            conn.Open();

            return conn;
        }

        /// <summary>
        /// Reads every VALUE stored under one KEYNAME in the table that SSCommon.DBGetTable
        /// resolves for termNo, and returns the values sorted.
        /// </summary>
        public static List<string> ListSingleReadByTermNo(SQLiteConnection sqlConn,        //!< [i] DB
                                                          string termNo,                   //!< [i]
                                                          string keyName                   //!< [i]
                                                        )
        {
            string termTableName = SSCommon.DBGetTable(sqlConn, termNo);

            // The key is embedded as a string literal, so each single quote is doubled; for
            // example a'b becomes WHERE KEYNAME='a''b'. A null keyName concatenates as an empty
            // string and matches KEYNAME=''.
            string sql = "SELECT VALUE FROM "
                       + termTableName
                       + " WHERE KEYNAME='"
                       + keyName?.Replace("'", "''")
                       + "'";

            // ListSingleRead returns one string per column per row, and since only VALUE is
            // selected the list is one entry per row; sorting uses the default string comparer,
            // and a failed read yields an empty or partial list rather than an exception.
            var ret = ListSingleRead(sqlConn, sql)
                     .OrderBy(x => x)
                     .ToList();

            return ret;
        }


        /// <summary>
        /// 複数キーの取得
        /// </summary>
        public static Dictionary<string, List<string>> MultiKeyNameRead(SQLiteConnection sqlConn,        //!< [i] DB
                                                                        string termNo,                   //!< [i]
                                                                        params string[] keyNames         //!< [i]
                                                                        )
        {
            // Reads the values of several keys in one query and groups them by key; every
            // requested key is present in the result, with an empty list when the table has no
            // rows for it.
            string termTableName = SSCommon.DBGetTable(sqlConn, termNo);

            // ToDictionary throws ArgumentException when keyNames contains the same key twice and
            // ArgumentNullException for a null key, before any query runs.
            var ret = keyNames.ToDictionary(k => k, v => new List<string>());

            // Runs under Execute, so the read holds the shared lock, and any failure is logged and
            // rethrown instead of being swallowed.
            Execute(sqlConn, sqlconn =>
            {
                using (var cmd = sqlConn.CreateCommand())
                {
                    // Keys are bound as numbered parameters, for example three keys give KEYNAME
                    // IN (@key0,@key1,@key2), so their values are never spliced into the SQL text.
                    cmd.CommandText = $"SELECT KEYNAME, VALUE FROM {termTableName} WHERE KEYNAME IN ({String.Join(",", keyNames.Select((x, i) => "@key" + i))})";
                    for (int i = 0; i < keyNames.Length; i++)
                    {
                        cmd.Parameters.AddWithValue("@key" + i, keyNames[i]);
                    }

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var key = reader[0]?.ToString();
                            // Each returned KEYNAME was matched by the IN list, so it is found in
                            // the dictionary; a NULL VALUE is stored as an empty string.
                            ret[key].Add(reader[1]?.ToString() ?? "");
                        }
                    }
                }
            });
            return ret;
        }

        /// <summary>
        /// トランザクション内でタスク処理を行います
        /// </summary>
        /// <param name="action">トランザクション内で実行するタスク</param>
        public static void Transaction(SQLiteConnection sqlConn
                                       , Action<SQLiteConnection, SQLiteTransaction> action)
        {
            // A null connection throws here instead of being logged and ignored as in the older
            // helpers further down.
            if (sqlConn is null)
            {
                throw new ArgumentNullException(nameof(sqlConn));
            }

            try
            {
                // The same static lock serializes this with every other locked method in the
                // class, across all connections.
                lock (m_lockListTerminalObject)
                {
                    // Disposing the transaction at the end of the using block without a Commit
                    // rolls it back, so the action must call Commit on the transaction it receives
                    // to keep its changes.
                    using (var trans = sqlConn.BeginTransaction())
                    {
                        action(sqlConn, trans);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one raised inside the action, is logged and then rethrown
                // to the caller.
                AppCommon.Logger.Error(ex);
                throw;
            }
        }


        /// <summary>
        /// Queryを実行します
        /// </summary>
        /// <param name="action">Queryを実行するタスク</param>
        public static void Execute(SQLiteConnection sqlConn
                                   , Action<SQLiteConnection> action)
        {
            // Like the action-based Transaction but without opening a transaction; the action runs
            // under the shared lock and its exceptions are logged and rethrown.
            if (sqlConn is null)
            {
                throw new ArgumentNullException(nameof(sqlConn));
            }

            try
            {
                lock (m_lockListTerminalObject)
                {
                    action(sqlConn);
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// 端末テーブル名と一覧を取得
        /// </summary>
        /// <param name="dbConn"></param>
        /// <returns></returns>
        public static IEnumerable<string> TermTablesGet(SQLiteConnection dbConn)
        {
            // This is an iterator, so the query only runs when the result is enumerated and the
            // reader stays open until enumeration ends; Rollback calls it inside Execute with
            // ToList so the whole read happens under the lock.
            using (var cmd = dbConn.CreateCommand())
            {
                // Only entries of type table are listed, so the Idx indexes created by
                // TermTableCreate never appear, and rows come back sorted by name.
                cmd.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY 1";
                using (var tablesReader = cmd.ExecuteReader())
                {
                    while (tablesReader.Read())
                    {
                        var table = tablesReader.GetString(0);
                        // The Tbl prefix is stripped from matching names, for example Tbl001
                        // yields 001; tables without the prefix are skipped.
                        if (table.StartsWith("Tbl"))
                        {
                            yield return table.Substring("Tbl".Length);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 端末テーブルの作成
        /// (テーブルが存在しない場合のみ作成)
        /// </summary>
        /// <param name="dbConn"></param>
        /// <param name="termNo"></param>
        public static void TermTableCreate(SQLiteConnection dbConn, string termNo)
        {
            // termNo is placed directly into the identifiers, so it must form a valid name after
            // the Tbl and Idx prefixes; for example 001 gives table Tbl001 and index Idx001. IF
            // NOT EXISTS makes repeated calls do nothing.
            dbConn.ExecuteNonQuery($"CREATE TABLE IF NOT EXISTS Tbl{termNo} (KEYNAME TEXT NOT NULL," +
                                                                            "VALUE TEXT);");

            // The index on KEYNAME supports the WHERE KEYNAME lookups done by
            // ListSingleReadByTermNo and MultiKeyNameRead.
            dbConn.ExecuteNonQuery($"CREATE INDEX IF NOT EXISTS Idx{termNo} ON Tbl{termNo}(KEYNAME)");
        }

        /// <summary>
        /// 端末テーブルのドロップ
        /// </summary>
        /// <param name="dbConn"></param>
        /// <param name="termNo"></param>
        public static void TermTableDrop(SQLiteConnection dbConn, string termNo)
        {
            // The argument is used as the whole table name with no Tbl prefix added, and without
            // IF EXISTS, so dropping a table that does not exist raises an SQLite error.
            dbConn.ExecuteNonQuery($"DROP TABLE {termNo}");
        }


        //
        //  DataBase操作
        //
        public static string DbFilePath
        {
            // Computed on every read from the current SystemData.SystemName, and it matches the
            // path OpenDataBese and ROpenDataBese build.
            get { return SSCommon.g_ProgramDataPath + "\\SystemData\\NewIXSystem" + MainDataList.SystemData.SystemName + ".db"; }
        }
        /// <summary>
        /// ====================================================================================
        ///　処　　理：　SQLITE open
        ///　返　　値：　作成したSqlConn
        ///　引　　数：　
        /// ====================================================================================
        /// </summary>
        /// <returns></returns>
        public static SQLiteConnection OpenDataBese(bool blnFailIfMissing)
        {
            // Stays null for every early return, so callers must check for null as well as for a
            // connection that failed to open.
            SQLiteConnection SqlConn = null;
            try
            {
                // A new connection is refused while a shared transaction is open; the method logs
                // and returns null.
                if (null != SQLConst.g_Sqltrans)
                {
                    AppCommon.Logger.Error("Under transaction issuance");
                    return null;
                }

                SQLiteConnectionStringBuilder conn = new SQLiteConnectionStringBuilder();
                string strSqlDataPath = SSCommon.g_ProgramDataPath + "\\SystemData\\NewIXSystem" + MainDataList.SystemData.SystemName + ".db";

                conn.ConnectionString = "Data Source=" + strSqlDataPath;
                conn.Add("SyncMode", SynchronizationModes.Off);
                conn.Add("Pooling", false);
                // Unlike Open, the caller chooses FailIfMissing, and false lets SQLite create the
                // file when it is absent.
                conn.Add("FailIfMissing", blnFailIfMissing);
                conn.Add("PageSize", MainDataList.SupportData.iSqlPropertyPagesizeWrite);
                conn.Add("CacheSize", MainDataList.SupportData.iSqlPropertyCacheSizeWrite);
                conn.Add("JournalMode", SQLiteJournalModeEnum.Memory);

                //接続チェック
                if (!File.Exists(strSqlDataPath))
                {
                    // When the file is missing and blnFailIfMissing is true, the method logs and
                    // returns null; when it is false it goes on and the open creates the file.
                    if (blnFailIfMissing)
                    {
                        SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::strSqlDataPath=[" + strSqlDataPath + @"]" + " Nothing");
                        return SqlConn;
                    }
                }

                SqlConn = new SQLiteConnection(conn.ToString());
                // The connection is published to SQLConst.g_SqlConn before Open, so that global
                // points to it even if opening then fails.
                SQLConst.g_SqlConn = SqlConn;

                SqlConn.Open();
            }
            catch (SQLiteException e)
            {
                // An SQLiteException from Open is logged and not rethrown, so execution falls
                // through and the constructed but unopened connection is returned.
                AppCommon.Logger.Error(e);
            }
            catch (IOException)
            {
                // An IOException returns whatever was assigned so far, without logging.
                return SqlConn;
            }
            catch (Exception e)
            {
                // Any other exception is logged and rethrown.
                AppCommon.Logger.Error(e);
                throw;
            }

            return SqlConn;
        }

        /// <summary>
        /// ====================================================================================
        ///　処　　理：　SQLITE open (read only)
        ///　返　　値：　作成したSqlConn
        ///　引　　数：　
        /// ====================================================================================
        /// </summary>
        /// <returns></returns>
        public static SQLiteConnection ROpenDataBese()
        {
            // Builds the same path as OpenDataBese but applies the read page and cache sizes and
            // sets neither Pooling nor FailIfMissing.
            SQLiteConnection SqlConn = null;
            try
            {
                // A new connection is refused while a shared transaction is open; the method logs
                // and returns null.
                if (null != SQLConst.g_Sqltrans)
                {
                    AppCommon.Logger.Error("Under transaction issuance");
                    return null;
                }

                SQLiteConnectionStringBuilder conn = new SQLiteConnectionStringBuilder();
                string strSqlDataPath = SSCommon.g_ProgramDataPath + "\\SystemData\\NewIXSystem" + MainDataList.SystemData.SystemName + ".db";

                conn.ConnectionString = "Data Source=" + strSqlDataPath;
                conn.Add("SyncMode", SynchronizationModes.Off);
                conn.Add("PageSize", MainDataList.SupportData.iSqlPropertyPagesizeRead);
                conn.Add("CacheSize", MainDataList.SupportData.iSqlPropertyCacheSizeRead);
                conn.Add("JournalMode", SQLiteJournalModeEnum.Memory);

                //接続チェック
                if (!File.Exists(strSqlDataPath))
                {
                    // A missing file always ends the call with null here; there is no option to
                    // create it.
                    SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::strSqlDataPath=[" + strSqlDataPath + @"]" + " Nothing");
                    return SqlConn;
                }

                SqlConn = new SQLiteConnection(conn.ToString());
                // As in OpenDataBese, the global is set before Open, and an SQLiteException from
                // Open is logged and the unopened connection is returned.
                SQLConst.g_SqlConn = SqlConn;

                SqlConn.Open();
            }
            catch (SQLiteException e)
            {
                AppCommon.Logger.Error(e);
            }
            catch (IOException)
            {
                return SqlConn;
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e);
                throw;
            }

            return SqlConn;
        }

        /// <summary>
        /// ====================================================================================
        ///　処　　理：　SQLITE close
        ///　返　　値：　なし
        ///　引　　数：　作成したSqlConn
        /// ====================================================================================
        /// </summary>
        /// <param name="SqlConn"></param>
        public static void CloseDataBese(ref SQLiteConnection SqlConn)
        {
            try
            {
                // The ref parameter lets the method null the caller's variable once the connection
                // is disposed.
                if (null != SqlConn)
                {
                    // While a shared transaction is open nothing is closed, and both the caller's
                    // variable and SQLConst.g_SqlConn are left unchanged.
                    if (null != SQLConst.g_Sqltrans)
                    {
                        SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::Under transaction issuance");
                        return;
                    }

                    SqlConn.Close();

                    // Garbage collection and ClearAllPools run between Close and Dispose;
                    // ClearAllPools clears every SQLite connection pool in the process, not only
                    // this connection's.
                    SSCommon.GCCollect();
                    SQLiteConnection.ClearAllPools();

                    SqlConn.Dispose();
                    SqlConn = null;
                }

                // The global is cleared even when the caller passed null, so a close call always
                // ends with no published connection.
                SQLConst.g_SqlConn = null;
            }
            catch (SQLiteException e)
            {
                AppCommon.Logger.Error(e);
            }
            catch (IOException)
            {
                return;
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e);
                throw;
            }
        }

        /// <summary>
        /// ====================================================================================
        ///　処　　理：　テーブル作成
        ///　返　　値：　なし
        ///　引　　数：　SqlConn：接続中のSQLITE
        ///　　　　　　　strCreateSQL：テーブル作成のSQL
        ///　　　　　　　strIndexSQL： 上記、Indexを作成するSQL
        ///　　　　　　　ListInsertSQL：テーブル作成後の初期データ挿入SQL(リスト)
        /// ====================================================================================
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <param name="strCreateSQL"></param>
        /// <param name="strIndexSQL"></param>
        /// <param name="ListInsertSQL"></param>
        public static void InitTable(SQLiteConnection SqlConn, string strCreateSQL, string strIndexSQL, List<string> ListInsertSQL)
        {
            try
            {
                // A null connection is logged and ignored rather than thrown.
                if (null == SqlConn)
                {
                    SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::SqlConn == null");
                    return;
                }
                // Holding the shared lock keeps other locked methods from running statements
                // between the create, the index and the inserts.
                lock (m_lockListTerminalObject)
                {
                    //テーブルが存在しない場合は作成する
                    if (null == SQLConst.g_Sqltrans)
                    {
                        // With no shared transaction the whole setup runs in a local transaction;
                        // if any statement throws, the using block disposes it without Commit and
                        // everything is rolled back.
                        using (SQLiteTransaction sqlTran = SqlConn.BeginTransaction())
                        using (SQLiteCommand command = SqlConn.CreateCommand())
                        {
                            //テーブル作成
                            command.CommandText = strCreateSQL;
                            // strCreateSQL and strIndexSQL are executed as given, so they should
                            // use IF NOT EXISTS if the table may already be there.
                            command.ExecuteNonQuery();

                            //Index作成
                            command.CommandText = strIndexSQL;
                            command.ExecuteNonQuery();

                            //テーブル作成後の初期データ挿入からSQLを作成し、挿入する
                            foreach (string strSQL in ListInsertSQL)
                            {
                                command.CommandText = strSQL;
                                command.ExecuteNonQuery();
                            }
                            // The commit is the last step, so the table, its index and its initial
                            // rows become visible together.
                            sqlTran.Commit();
                        }
                    }
                    else
                    {
                        // While a shared transaction is open, the statements run without a local
                        // transaction and are committed or rolled back with that outer
                        // transaction.
                        using (SQLiteCommand command = SqlConn.CreateCommand())
                        {
                            //テーブル作成
                            command.CommandText = strCreateSQL;
                            command.ExecuteNonQuery();

                            //Index作成
                            command.CommandText = strIndexSQL;
                            command.ExecuteNonQuery();

                            //テーブル作成後の初期データ挿入からSQLを作成し、挿入する
                            foreach (string strSQL in ListInsertSQL)
                            {
                                command.CommandText = strSQL;
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            catch (SQLiteException e)
            {
                // SQLite errors are logged and swallowed, so callers learn of a failed setup only
                // from the log.
                SSCommon.WriteLog(@"SQLiteException::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
            }
            catch (IOException)
            {
                // IO errors end the call silently.
                return;
            }
            catch (Exception e)
            {
                SSCommon.WriteLog(@"Exception::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
                throw;
            }
        }

        /// <summary>
        /// Runs a list of statements as one unit: in a local transaction that is committed only
        /// after the last one succeeds, or inside the shared transaction when one is open.
        /// </summary>
        public static void Transaction(SQLiteConnection SqlConn, List<string> ListSQL)
        {
            try
            {
                // A null connection is logged and ignored.
                if (null == SqlConn)
                {
                    SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::SqlConn == null");
                    return;
                }
                lock (m_lockListTerminalObject)
                {
                    if (null == SQLConst.g_Sqltrans)
                    {
                        // If a statement fails midway, disposing the uncommitted transaction rolls
                        // back the earlier statements of the list.
                        using (SQLiteTransaction sqlTran = SqlConn.BeginTransaction())
                        using (SQLiteCommand command = SqlConn.CreateCommand())
                        {
                            //SQLを実行し、挿入する
                            foreach (string strSqlData in ListSQL)
                            {
                                command.CommandText = strSqlData;
                                command.ExecuteNonQuery();
                            }
                            sqlTran.Commit();
                        }
                    }
                    else
                    {
                        // With a shared transaction open, the statements run bare and their fate
                        // depends on that outer transaction.
                        using (SQLiteCommand command = SqlConn.CreateCommand())
                        {
                            //SQLを実行し、挿入する
                            foreach (string strSqlData in ListSQL)
                            {
                                command.CommandText = strSqlData;
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            catch (SQLiteException e)
            {
                // An SQLiteException is logged and swallowed, unlike in the single-statement
                // overload below.
                SSCommon.WriteLog(@"SQLiteException::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
            }
            catch (IOException)
            {
                return;
            }
            catch (Exception e)
            {
                SSCommon.WriteLog(@"Exception::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
                throw;
            }
        }

        /// <summary>
        /// Single-statement version of the list overload above, with the same choice between a
        /// local and the shared transaction.
        /// </summary>
        public static void Transaction(SQLiteConnection SqlConn, string strSQL)
        {
            try
            {
                if (null == SqlConn)
                {
                    SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::SqlConn == null");
                    return;
                }
                lock (m_lockListTerminalObject)
                {
                    // Chooses the local transaction only when no shared one is open.
                    if (null == SQLConst.g_Sqltrans)
                    {
                        using (SQLiteTransaction sqlTran = SqlConn.BeginTransaction())
                        using (SQLiteCommand command = SqlConn.CreateCommand())
                        {
                            //SQLを実行し、挿入する
                            command.CommandText = strSQL;
                            command.ExecuteNonQuery();
                            sqlTran.Commit();
                        }
                    }
                    else
                    {
                        using (SQLiteCommand command = SqlConn.CreateCommand())
                        {
                            //SQLを実行し、挿入する
                            command.CommandText = strSQL;
                            command.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (IOException)
            {
                // IO errors end the call silently.
                return;
            }
            catch (Exception e)
            {
                // There is no separate SQLiteException handler, so SQLite errors reach this catch,
                // are logged and rethrown, unlike the list overload, which swallows them.
                SSCommon.WriteLog(@"Exception::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
                throw;
            }
        }

        /// <summary>
        /// Runs one statement without opening a transaction, so with none open on the connection it
        /// commits on its own as soon as it succeeds.
        /// </summary>
        public static void NonTransaction(SQLiteConnection SqlConn, string strExecSQL)
        {
            try
            {
                if (null == SqlConn)
                {
                    SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::SqlConn == null");
                    return;
                }
                // The lock covers creating, running and disposing the command.
                lock (m_lockListTerminalObject)
                using (SQLiteCommand command = SqlConn.CreateCommand())
                {
                    command.CommandText = strExecSQL;
                    command.ExecuteNonQuery();
                }
            }
            catch (SQLiteException e)
            {
                // SQLite errors are logged and swallowed.
                SSCommon.WriteLog(@"SQLiteException::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
            }
            catch (IOException)
            {
                return;
            }
            catch (Exception e)
            {
                SSCommon.WriteLog(@"Exception::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
                throw;
            }
        }

        /// <summary>
        /// Runs each statement without a transaction; with none open on the connection, each
        /// commits on its own, so a failure partway leaves the earlier statements applied.
        /// </summary>
        public static void NonTransaction(SQLiteConnection SqlConn, List<string> ListSQL)
        {
            try
            {
                if (null == SqlConn)
                {
                    SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::SqlConn == null");
                    return;
                }
                lock (m_lockListTerminalObject)
                using (SQLiteCommand command = SqlConn.CreateCommand())
                {
                    //SQLを実行し、挿入する
                    foreach (string strSqlData in ListSQL)
                    {
                        command.CommandText = strSqlData;
                        // A failing statement stops the loop, and the following statements are not
                        // run.
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (SQLiteException e)
            {
                // SQLite errors are logged and swallowed.
                SSCommon.WriteLog(@"SQLiteException::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
            }
            catch (IOException)
            {
                return;
            }
            catch (Exception e)
            {
                SSCommon.WriteLog(@"Exception::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
                throw;
            }
        }

        /// <summary>
        /// Opens a transaction on the connection under the shared lock and returns it, or null when
        /// the connection is null or an SQLiteException occurs.
        /// </summary>
        public static SQLiteTransaction BeginTransaction(SQLiteConnection SqlConn)
        {
            SQLiteTransaction ret = null;
            try
            {
                // A null connection is logged and yields null.
                if (null == SqlConn)
                {
                    SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::SqlConn == null");
                    return ret;
                }
                lock (m_lockListTerminalObject)
                {
                    SSCommon.WriteLog(@"Debug::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::BeginTransaction START★");

                    // The result is not stored in SQLConst.g_Sqltrans; Commit, TransDispose and
                    // the shared-transaction branches in this class act only on that field.
                    ret = SqlConn.BeginTransaction();
                }
            }
            catch (SQLiteException e)
            {
                // SQLite errors are logged and swallowed, and null is returned.
                SSCommon.WriteLog(@"SQLiteException::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
            }
            catch (IOException)
            {
                return ret;
            }
            catch (Exception e)
            {
                SSCommon.WriteLog(@"Exception::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
                throw;
            }

            return ret;
        }

        /// <summary>
        /// Commits and disposes the shared transaction, then clears SQLConst.g_Sqltrans.
        /// </summary>
        public static void Commit()
        {
            try
            {
                // With no shared transaction the call logs and returns, and the finally block
                // still sets the field to null.
                if (null == SQLConst.g_Sqltrans)
                {
                    SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::Sqltrans == null");
                    return;
                }
                lock (m_lockListTerminalObject)
                {
                    SQLConst.g_Sqltrans.Commit();
                    // The transaction is disposed right after a successful commit, so it cannot be
                    // used again.
                    SQLConst.g_Sqltrans.Dispose();

                    SSCommon.WriteLog(@"Debug::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::Transaction Commit ★");
                }
            }
            catch (SQLiteException e)
            {
                SSCommon.WriteLog(@"SQLiteException::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
                // On a failed commit the transaction is disposed, which rolls back what it held,
                // before the exception is rethrown.
                SQLConst.g_Sqltrans?.Dispose();
                throw;
            }
            catch (IOException)
            {
                // An IOException is swallowed; the finally block still clears the field.
                return;
            }
            catch (Exception e)
            {
                SSCommon.WriteLog(@"Exception::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
                throw;
            }
            finally
            {
                // Runs on every path, including early returns and rethrows, so the field is
                // cleared whenever Commit returns or throws.
                SQLConst.g_Sqltrans = null;
            }
        }

        /// <summary>
        /// Rolls back and disposes the shared transaction and clears SQLConst.g_Sqltrans; no
        /// exception leaves this method.
        /// </summary>
        public static void TransDispose()
        {
            try
            {
                lock (m_lockListTerminalObject)
                {
                    // With no shared transaction this line throws NullReferenceException, which
                    // the generic catch below logs without rethrowing.
                    SQLConst.g_Sqltrans.Rollback();
                    SQLConst.g_Sqltrans.Dispose();
                    SQLConst.g_Sqltrans = null;

                    SSCommon.WriteLog(@"Debug::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::Transaction Rollback ★");
                }
            }
            catch (SQLiteException e)
            {
                SSCommon.WriteLog(@"SQLiteException::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
            }
            catch (IOException)
            {
                return;
            }
            catch (Exception e)
            {
                // Unlike the other helpers, the generic catch here does not rethrow, so every
                // failure is only logged.
                SSCommon.WriteLog(@"Exception::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
            }
            finally
            {
                // Clears the field on every path, including after a failed rollback.
                if (null != SQLConst.g_Sqltrans)
                {
                    SQLConst.g_Sqltrans = null;
                }
            }
        }

        /// <summary>
        /// ====================================================================================
        ///　処　　理　：　RollBackとメモリ上のデータをRollBack
        ///　返　　値　：　[Global]TerminalBaseList
        ///　　　　　　　　[Global]TermNoList
        ///　　　　　　　　[Global]TableList
        ///　引　　数　：　sSqlConn：SQLITE
        /// ====================================================================================
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <returns></returns>
        public static bool Rollback(SQLiteConnection SqlConn)
        {
            // Becomes true only after the database rollback and the rebuild of the in-memory maps
            // both complete.
            bool bRet = false;
            try
            {
                // With no shared transaction nothing is rolled back or rebuilt, and false is
                // returned.
                if (null == SQLConst.g_Sqltrans)
                {
                    SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::Sqltrans == null");
                    return bRet;
                }
                // Rolls the database back first, so the rebuild below reads the data as it was
                // before the transaction.
                TransDispose();
                TerminalBaseDataList pTerminalBaseData = null;
                List<string> ListTables = null;
                // TermTablesGet strips the Tbl prefix and the prefix is put back here, for example
                // Tbl001 becomes 001 and again Tbl001; running inside Execute enumerates it under
                // the lock, and a failure is rethrown to the catches below.
                Execute(SqlConn, c => { ListTables = TermTablesGet(c).Select(t => "Tbl" + t).ToList(); });
                // The three maps are emptied before reloading, so an early return below leaves
                // them holding only the tables processed so far.
                MainDataList.TerminalBaseList.Clear();
                MainDataList.TermNoList.Clear();
                MainDataList.TableList.Clear();
                string sNodeNo = string.Empty;
                string sTermNo = string.Empty;
                for (int i = 0; i < ListTables.Count; i++)
                {
                    // Every name was built with the Tbl prefix above, so this check always passes.
                    if (ListTables[i].StartsWith("Tbl"))
                    {
                        pTerminalBaseData = new TerminalBaseDataList();

                        // Each table is mapped to its node number, which keys TerminalBaseList and
                        // TermNoList.
                        sNodeNo = SSCommon.DBGetNodeNo(SqlConn, ListTables[i]);

                        // Loads the node's base data into a fresh TerminalBaseDataList; on failure
                        // an error message is shown and false is returned with the maps partly
                        // rebuilt.
                        bRet = SSCommon.IsDBBaseDataAllRead(SqlConn, sNodeNo, ref pTerminalBaseData, true, null);
                        if (!bRet)
                        {
                            SSCommon.MessageError(MessageCommon.MsgErrFileLoadFaile);
                            return bRet;
                        }

                        // Each node found in the database gets its folder created.
                        SSCommon.CreateNodeFolder(sNodeNo, String.Empty);   //ノードフォルダ作成

                        // The ContainsKey checks keep the first entry when two tables map to the
                        // same key, instead of letting Add throw.
                        if (!MainDataList.TerminalBaseList.ContainsKey(sNodeNo))
                        {
                            MainDataList.TerminalBaseList.Add(sNodeNo, pTerminalBaseData);
                        }

                        // TermNoList maps node number to the value from DBGetTable and TableList
                        // maps that value back to the node number.
                        sTermNo = SSCommon.DBGetTable(SqlConn, sNodeNo);

                        if (!MainDataList.TermNoList.ContainsKey(sNodeNo))
                        {
                            MainDataList.TermNoList.Add(sNodeNo, sTermNo);
                        }

                        if (!MainDataList.TableList.ContainsKey(sTermNo))
                        {
                            MainDataList.TableList.Add(sTermNo, sNodeNo);
                        }
                    }
                }

                ListTables.Clear();
                ListTables = null;

                // Scans the Setting subfolders so folders of nodes that no longer exist after the
                // rollback can be removed.
                foreach (string SwitchFileName in Directory.GetDirectories(SSCommon.g_LoadSystemDirectry + @"\Setting"))
                {
                    // The old subfolder is skipped and never deleted.
                    if (!SwitchFileName.Equals(SSCommon.g_LoadSystemDirectry + @"\Setting" + @"\" + @"old"))
                    {
                        // IsSameKeyCheck fills sNodeNo through its ref argument from the folder
                        // path.
                        SSCommon.IsSameKeyCheck(SwitchFileName, SSCommon.g_LoadSystemDirectry + @"\Setting" + @"\", ref sNodeNo);

                        // A node folder is deleted only when its node number has no entry in the
                        // rebuilt TerminalBaseList.
                        if (!MainDataList.TerminalBaseList.ContainsKey(sNodeNo))
                        {
                            SSCommon.DeleteNodeFolder(sNodeNo);
                        }
                    }
                }

                bRet = true;
            }
            catch (SQLiteException e)
            {
                // SQLite errors are logged and false is returned.
                SSCommon.WriteLog(@"SQLiteException::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
            }
            catch (IOException)
            {
                // An IOException returns the current result without logging.
                return bRet;
            }
            catch (Exception e)
            {
                SSCommon.WriteLog(@"Exception::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
                throw;
            }
            finally
            {
                // Clears the shared transaction on every path, even when TransDispose already did.
                SQLConst.g_Sqltrans = null;
            }
            return bRet;
        }

        /// <summary>
        /// ====================================================================================
        ///　処　　理　：　指定したデータを取得(Table単位)
        ///　返　　値　：　取得したデータ
        ///　引　　数　：　SqlConn：接続中SQLITE
        ///　　　　　　　　ReadSQL：読み込むSQL
        /// ====================================================================================
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <param name="strReadSQL"></param>
        /// <returns></returns>
        public static string SingleRead(SQLiteConnection SqlConn, string strReadSQL)
        {
            // Stays empty when the connection is null, no row is returned, the row has more than
            // one column, or an SQLiteException occurs.
            string strRet = string.Empty;
            try
            {
                if (null == SqlConn)
                {
                    SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::SqlConn == null, strReadSQL=[" + strReadSQL + "]");
                    return strRet;
                }
                lock (m_lockListTerminalObject)
                {
                    // Without a shared transaction the read runs in a local one that is committed
                    // afterwards; with one open it runs bare.
                    if (null == SQLConst.g_Sqltrans)
                    {
                        using (SQLiteTransaction sqlTran = SqlConn.BeginTransaction())
                        using (SQLiteCommand command = SqlConn.CreateCommand())
                        {
                            command.CommandText = strReadSQL;
                            using (SQLiteDataReader reader = command.ExecuteReader())
                            {
                                // Every row overwrites the result, so the value of the last row is
                                // returned; for example rows a and b return b.
                                while (reader.Read())
                                {
                                    //Result格納
                                    if (reader.FieldCount == 1)
                                    {
                                        // Only a single-column row is used; a row with any other
                                        // column count is logged and leaves the result unchanged.
                                        strRet = SSCommon.TryParseString(reader[0]);
                                    }
                                    else
                                    {
                                        SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::strReadSQL=["
                                                          + strReadSQL + "] DataNotFound");
                                    }
                                }
                            }
                            // The commit ends the local transaction only after the reader is
                            // disposed.
                            sqlTran.Commit();
                        }
                    }
                    else
                    {
                        using (SQLiteCommand command = SqlConn.CreateCommand())
                        {
                            command.CommandText = strReadSQL;
                            using (SQLiteDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    //Result格納
                                    if (reader.FieldCount == 1)
                                    {
                                        strRet = SSCommon.TryParseString(reader[0]);
                                    }
                                    else
                                    {
                                        SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::strReadSQL=["
                                                          + strReadSQL + "] DataNotFound");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (SQLiteException e)
            {
                // SQLite errors are logged and the value read so far is returned.
                SSCommon.WriteLog(@"SQLiteException::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
            }
            catch (IOException)
            {
                // An IOException returns the value read so far without logging.
                return strRet;
            }
            catch (Exception e)
            {
                SSCommon.WriteLog(@"Exception::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
                throw;
            }

            return strRet;
        }

        /// <summary>
        /// ====================================================================================
        ///　処　　理　：　指定したデータを取得(Table単位)
        ///　返　　値　：　取得したデータ一覧
        ///　引　　数　：　SqlConn：接続中SQLITE
        ///　　　　　　　　ReadSQL：読み込むSQL
        /// ====================================================================================
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <param name="strReadSQL"></param>
        /// <returns></returns>
        public static List<string> ListSingleRead(SQLiteConnection SqlConn, string strReadSQL)
        {
            // Values are appended row by row and column by column, so two rows of two columns
            // (k1,v1),(k2,v2) give k1, v1, k2, v2.
            List<string> ListRet = new List<string>();
            try
            {
                if (null == SqlConn)
                {
                    SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::SqlConn == null, strReadSQL=[" + strReadSQL + "]");
                    return ListRet;
                }
                lock (m_lockListTerminalObject)
                {
                    // Without a shared transaction the read runs in a local one that is committed
                    // afterwards; with one open it runs bare.
                    if (null == SQLConst.g_Sqltrans)
                    {
                        using (SQLiteTransaction sqlTran = SqlConn.BeginTransaction())
                        using (SQLiteCommand command = SqlConn.CreateCommand())
                        {
                            command.CommandText = strReadSQL;
                            int columnIndex = 0;
                            using (SQLiteDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    columnIndex = 0;
                                    // Every column of every row is appended, so callers that
                                    // select one column get one entry per row.
                                    for (; columnIndex < reader.FieldCount; columnIndex++)
                                    {
                                        ListRet.Add(SSCommon.TryParseString(reader[columnIndex]));
                                    }
                                }
                            }
                            sqlTran.Commit();
                        }
                    }
                    else
                    {
                        using (SQLiteCommand command = SqlConn.CreateCommand())
                        {
                            command.CommandText = strReadSQL;
                            int columnIndex = 0;
                            using (SQLiteDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    columnIndex = 0;
                                    for (; columnIndex < reader.FieldCount; columnIndex++)
                                    {
                                        ListRet.Add(SSCommon.TryParseString(reader[columnIndex]));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (SQLiteException e)
            {
                // SQLite errors are logged and the rows read before the failure are still
                // returned.
                SSCommon.WriteLog(@"SQLiteException::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
            }
            catch (IOException)
            {
                return ListRet;
            }
            catch (Exception e)
            {
                SSCommon.WriteLog(@"Exception::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
                throw;
            }

            return ListRet;
        }

        /// <summary>
        /// ====================================================================================
        ///　処　　理　：　指定したデータ一覧を取得(Index単位)
        ///　返　　値　：　取得したデータ一覧
        ///　引　　数　：　SqlConn：接続中SQLITE
        ///　　　　　　　　ReadSQL：読み込むSQL
        /// ====================================================================================
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <param name="strReadSQL"></param>
        /// <returns></returns>
        public static List<DBTerminalData> ListTerminalDataRead(SQLiteConnection SqlConn, string strReadSQL)
        {
            // Collects the first column as Keyname and the second as Value for each row, then
            // returns the list sorted by Keyname; the sort is stable, so equal keys keep their
            // read order.
            List<DBTerminalData> ListRet = new List<DBTerminalData>();
            try
            {
                if (null == SqlConn)
                {
                    SSCommon.WriteLog(@"Error::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::SqlConn == null");
                    return ListRet;
                }
                lock (m_lockListTerminalObject)
                {
                    if (null == SQLConst.g_Sqltrans)
                    {
                        // Without a shared transaction the read runs in a local one that is
                        // committed afterwards.
                        using (SQLiteTransaction sqlTran = SqlConn.BeginTransaction())
                        using (SQLiteCommand command = new SQLiteCommand(strReadSQL, SqlConn, sqlTran))
                        {
                            using (SQLiteDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    DBTerminalData pTerminalData = new DBTerminalData();
                                    // The query must return at least two columns; with fewer,
                                    // reading the second one throws, and the generic catch logs
                                    // and rethrows it.
                                    pTerminalData.Keyname = SSCommon.TryParseString(reader[0]);
                                    pTerminalData.Value = SSCommon.TryParseString(reader[1]);
                                    ListRet.Add(pTerminalData);
                                }
                            }
                            sqlTran.Commit();
                        }
                    }
                    else
                    {
                        // When a shared transaction exists, it is passed to the command
                        // explicitly.
                        using (SQLiteCommand command = new SQLiteCommand(strReadSQL, SqlConn, SQLConst.g_Sqltrans))
                        {
                            using (SQLiteDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    DBTerminalData pTerminalData = new DBTerminalData();
                                    pTerminalData.Keyname = SSCommon.TryParseString(reader[0]);
                                    pTerminalData.Value = SSCommon.TryParseString(reader[1]);
                                    ListRet.Add(pTerminalData);
                                }
                            }
                        }
                    }
                }
            }
            catch (SQLiteException e)
            {
                // SQLite errors are logged, and the rows read so far are still sorted and
                // returned.
                SSCommon.WriteLog(@"SQLiteException::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
            }
            catch (IOException e)
            {
                // Unlike the other helpers, an IOException here is logged, and the partial list is
                // still returned sorted.
                AppCommon.Logger.Error(e);
            }
            catch (Exception e)
            {
                SSCommon.WriteLog(@"Exception::SQLCommon::" + MethodBase.GetCurrentMethod().Name + @"::" + e);
                throw;
            }

            // キーネームでのソートを行うと操作も、表示も速いため並び替える
            return ListRet.OrderBy(x => x.Keyname).ToList();
        }

        /// <summary>
        /// One static lock shared by all connections and all locked methods in the class; Monitor
        /// locks are reentrant, so Rollback can call TransDispose and Execute, which lock it again
        /// on the same thread.
        /// </summary>
        private static object m_lockListTerminalObject = new object();
        #endregion

        #region constructor
        public SQLCommon()
        {
        }
        #endregion
    }
}

#pragma warning restore 1591
