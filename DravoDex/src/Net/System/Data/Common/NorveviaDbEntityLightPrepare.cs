/*
 * Builds parameterized INSERT, DELETE and SELECT commands for an entity from its cached column and
 * key lists, without binding any values. Every parameter is named SQL_PARAM_MARK followed by the
 * real column name, so the caller must add parameters with exactly those names before executing.
 * DELETE and SELECT match a row by all primary key columns joined with AND.
 */
using System;
using System.Data.Common;
using System.Linq;

namespace DravoDex.Net.System.Data.Common
{
    public static partial class NorveviaDbEntityLight
    {
        /// <summary>
        /// With exceptSerialColumn true the serial column is left out of both lists. Example,
        /// writing p for SQL_PARAM_MARK: columns ID (serial), A and B on table T give "INSERT INTO
        /// T (A, B) VALUES (pA, pB)".
        /// </summary>
        public static DbCommand InsertPrepare(this INorveviaDbEntityLight entity, DbConnection dbConnection, bool exceptSerialColumn = true)
        {
            try
            {
                var propCache = _PropertyCacheGet(entity);
                var columns = propCache.ColumnPropertyList
                                .Where(x => !exceptSerialColumn || x != propCache.SerialColumnProperty)
                                .Select(x => propCache.ColumnPropertyToRealColumnNameDic[x])
                                .ToList();
                return dbConnection.CreateCommand($"INSERT INTO {entity.RealTableName()} ({String.Join(", ", columns)}) VALUES ({String.Join(", ", columns.Select(x => SQL_PARAM_MARK + x))})");
            }
            catch (Exception ex)
            {
                // Any failure, such as a column missing from the name dictionary, is rethrown as
                // NorveviaDbException with the original as inner exception.
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        public static DbCommand DeletePrepare(this INorveviaDbEntityLight entity, DbConnection dbConnection)
        {
            try
            {
                return dbConnection.CreateCommand($"DELETE FROM {entity.RealTableName()} WHERE ({_PrimaryKeyWhere(entity)})");
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike the two methods above, this one does not wrap exceptions in NorveviaDbException.
        /// </summary>
        public static DbCommand SelectPrepare(this INorveviaDbEntityLight entity, DbConnection dbConnection)
        {
            return entity.SelectPrepareWhere(dbConnection, _PrimaryKeyWhere(entity));
        }

        /// <summary>
        /// Key columns ROOM_ID and BACKUP_DT give "ROOM_ID=pROOM_ID AND BACKUP_DT=pBACKUP_DT",
        /// where p is SQL_PARAM_MARK.
        /// </summary>
        private static string _PrimaryKeyWhere(INorveviaDbEntityLight entity)
        {
            var propCache = _PropertyCacheGet(entity);
            return String.Join(" AND ", propCache.PrimaryKeyColumnPropertyList
                                .Select(x => propCache.ColumnPropertyToRealColumnNameDic[x])
                                .Select(x => x + "=" + SQL_PARAM_MARK + x));
        }
    }
}
