using System.Data.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DravoDex.Net.System.Data.Common
{
    /// <summary>
    /// These extensions create their commands straight from the connection; no transaction is set
    /// on the command here.
    /// </summary>
    public static class DbConnectionExtensions
    {
        /// <summary>
        /// Executes a defined SQL query, returning a result set using DB connection.
        /// </summary>
        /// <param name="dbConn">A DB connection.</param>
        /// <param name="sql">The SQL statement.</param>
        /// <returns>A reader providing access to the result set.</returns>
        public static DbDataReader CreateDataReader(this DbConnection dbConn, string sql)
        {
            // The command is left undisposed here, because the reader it returns still has to use
            // it; the caller owns and closes the reader.
            var cmd = dbConn.CreateCommand();
            cmd.CommandText = sql;

            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Executes a SQL statement using DB connection.
        /// </summary>
        /// <param name="dbConn">A DB connection.</param>
        /// <param name="sql">SQL statement to be executed.</param>
        /// <param name="parameters">Command parameters.</param>
        /// <returns>Number of rows affected.</returns>
        public static int ExecuteNonQuery(this DbConnection dbConn, string sql, params DbParameter[] parameters)
        {
            if (dbConn == null) { throw new ArgumentNullException("dbConn"); }
            // A null parameters array throws instead of running the SQL with no parameters; pass
            // an empty array to run with none.
            if (parameters == null) { throw new ArgumentNullException("parameters"); }

            using (var cmd = dbConn.CreateCommand())
            {
                cmd.CommandText = sql;
                // Parameters.Clear runs on a newly created command; after it, the command holds
                // exactly the given parameters.
                cmd.Parameters.Clear();
                cmd.Parameters.AddRange(parameters);

                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Executes a SQL statement using DB connecion.
        /// </summary>
        /// <param name="dbConn">A DB connection.</param>
        /// <param name="sql">SQL statement to be executed.</param>
        /// <param name="parameters">Command parameters.</param>
        /// <returns>Number of rows affected.</returns>
        public static int ExecuteNonQuery(this DbConnection dbConn, string sql, IEnumerable<DbParameter> parameters)
        {
            if (dbConn == null) { throw new ArgumentNullException("dbConn"); }
            if (parameters == null) { throw new ArgumentNullException("parameters"); }

            // ToArray takes a snapshot of the sequence, so a lazy sequence is enumerated once,
            // before the SQL runs.
            return ExecuteNonQuery(dbConn, sql, parameters.ToArray());
        }

        /// <summary>
        /// Executes a SQL statement using DB connection.
        /// </summary>
        /// <param name="dbConn">DB connection.</param>
        /// <param name="sql">SQL statement to be executed.</param>
        /// <returns>Number of rows affected.</returns>
        public static int ExecuteNonQuery(this DbConnection dbConn, string sql)
        {
            if (dbConn == null) { throw new ArgumentNullException("dbConn"); }

            using (var cmd = dbConn.CreateCommand())
            {
                cmd.CommandText = sql;

                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// SQLを実行する。複数件
        /// </summary>
        /// <param name="dbConn">DBコネクション</param>
        /// <param name="sqls">実行するSQL文</param>
        /// <returns>影響を受けた行数</returns>
        public static IEnumerable<int> ExecuteNonQueryMulti(this DbConnection dbConn, IEnumerable<string> sqls)
        {
            if (dbConn == null) { throw new ArgumentNullException("dbConn"); }

            var ret = new List<int>();

            foreach (var sql in sqls)
            {
                int cnt;

                try
                {
                    // Statements run one at a time in order, and nothing here wraps them in a
                    // transaction. If one fails, the statements before it stay executed.
                    cnt = ExecuteNonQuery(dbConn, sql);
                }
                catch (Exception ex)
                {
                    // The failing statement text is kept in NorveviaDbException.Sql, so the caller
                    // can see which statement of the batch failed.
                    throw new NorveviaDbException(ex.Message, ex, sql);
                }

                ret.Add(cnt);
            }

            // The counts are in the same order as the input statements; an empty input gives an
            // empty list.
            return ret;
        }
    }
}
