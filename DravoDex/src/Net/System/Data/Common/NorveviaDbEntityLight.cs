/*
 * Maps entity classes to database rows through reflection and builds parameterized INSERT, UPDATE,
 * DELETE and SELECT commands from their properties. A per-type cache, built once from the entity's
 * attributes and its PrimaryKeyPropertyNames, supplies the table name, the column properties, the
 * key properties and the identity column to every operation. Each operation is split into a
 * Prepare step that builds the SQL text, an Execute or Load step that binds @column parameters
 * from the entity and runs the command, and a one-shot wrapper that runs both. This lets one
 * prepared command be rebound and reused across many entities, as OldNewUpdate does when it syncs
 * an old set of rows against a new one.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text;

namespace DravoDex.Net.System.Data.Common
{
    public static partial class NorveviaDbEntityLight
    {
        /// <summary>SQL パラメーター接頭辞</summary>
        public const string SQL_PARAM_MARK = "@";

        #region プロパティキャッシュ

        /// <summary>
        /// Per-type mapping snapshot, built once in the constructor and then only read; the
        /// dictionaries are never written after construction.
        /// </summary>
        private class _PropertyCache
        {
            #region プロパティ

            public Type EntityType { get; }
            public string RealTableName { get; }
            /// <summary>
            /// Every public property except PrimaryKeyPropertyNames itself and those marked
            /// IgnoreColumn, in reflection order; this order sets the SELECT column list and the
            /// parameter binding order.
            /// </summary>
            public IReadOnlyList<PropertyInfo> ColumnPropertyList { get; }
            public ConcurrentDictionary<PropertyInfo, string> ColumnPropertyToRealColumnNameDic { get; }
            /// <summary>
            /// Reverse lookup used by _Load to find the property for a reader column name; the
            /// names come from ColumnAttribute, falling back to the property name.
            /// </summary>
            public ConcurrentDictionary<string, PropertyInfo> RealColumnNameToColumnPropertyDic { get; }
            public IReadOnlyList<PropertyInfo> PrimaryKeyColumnPropertyList { get; }
            /// <summary>
            /// The first column marked DatabaseGenerated(Identity), or null when no column has that
            /// option.
            /// </summary>
            public PropertyInfo SerialColumnProperty { get; }

            #endregion

            /// <summary>
            /// The entity instance is needed because PrimaryKeyPropertyNames is an instance member;
            /// its other data are read from its runtime type.
            /// </summary>
            public _PropertyCache(INorveviaDbEntityLight entity)
            {
                EntityType = entity.GetType();
                RealTableName = EntityType.GetCustomAttribute<global::System.ComponentModel.DataAnnotations.Schema.TableAttribute>()?.Name ?? EntityType.Name;
                ColumnPropertyList = EntityType.GetProperties()
                                        .Where(x => x.Name != nameof(INorveviaDbEntityLight.PrimaryKeyPropertyNames) && x.GetCustomAttribute<IgnoreColumn>() == null)
                                        .ToList();

                ColumnPropertyToRealColumnNameDic =
                            new ConcurrentDictionary<PropertyInfo, string>(
                                    ColumnPropertyList.ToDictionary(x => x, x => x.GetCustomAttribute<global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute>()?.Name ?? x.Name)
                            );

                // ToDictionary throws if two properties map to the same column name, so a
                // duplicate column name makes the whole cache build fail.
                RealColumnNameToColumnPropertyDic =
                            new ConcurrentDictionary<string, PropertyInfo>(
                                    ColumnPropertyToRealColumnNameDic.ToDictionary(x => x.Value, y => y.Key)
                            );

                if (!entity.PrimaryKeyPropertyNames.Any())
                {
                    throw new NorveviaDbException(_REQUIRE_KEY_COLUMN);
                }
                // Each key name is matched to a column property by property name (not column
                // name); names with no match are dropped here and caught by the count check below.
                PrimaryKeyColumnPropertyList =
                            entity.PrimaryKeyPropertyNames
                                .Select(x => ColumnPropertyList.FirstOrDefault(y => y.Name == x))
                                .Where(x => x != null)
                                .ToList();

                // For example, keys {"Id","Code"} where Code is IgnoreColumn leave one match
                // against a length of two, which throws.
                if (PrimaryKeyColumnPropertyList.Count != entity.PrimaryKeyPropertyNames.Length)
                {
                    global::System.Console.WriteLine("PrimaryKeyPropertyNames: Target property name not found.");

                    throw new NorveviaDbException(string.Format(_MSGFMT_PKEY_PROPERTY_NOT_FOUND, EntityType.FullName));
                }

                SerialColumnProperty =
                            ColumnPropertyList
                                .FirstOrDefault(x => x.GetCustomAttribute<global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute>()?.DatabaseGeneratedOption
                                                    == global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity
                                );
            }
        }

        #endregion

        /// <summary>
        /// Shared across threads for the lifetime of the process; one entry per concrete entity
        /// type.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, _PropertyCache> _propertyCacheDic = new ConcurrentDictionary<Type, _PropertyCache>();

        /// <summary>
        /// On a miss, a new cache is built and GetOrAdd returns whichever instance ends up stored,
        /// so callers on different threads still read the same entry.
        /// </summary>
        private static _PropertyCache _PropertyCacheGet(INorveviaDbEntityLight entity)
        {
            if (!_propertyCacheDic.ContainsKey(entity.GetType()))
            {
                return _propertyCacheDic.GetOrAdd(entity.GetType(), new _PropertyCache(entity));
            }
            return _propertyCacheDic[entity.GetType()];
        }

        /// <summary>
        /// A Type alone cannot supply PrimaryKeyPropertyNames, so a throwaway instance is created,
        /// which requires a public parameterless constructor.
        /// </summary>
        private static _PropertyCache _PropertyCacheGet(Type entityType)
        {
            if (!_propertyCacheDic.ContainsKey(entityType))
            {
                return _propertyCacheDic.GetOrAdd(entityType, new _PropertyCache((INorveviaDbEntityLight)Activator.CreateInstance(entityType)));
            }
            return _propertyCacheDic[entityType];
        }

        private const string _REQUIRE_KEY_COLUMN = "PrimaryKeyPropertyNamesには、1つ以上の列が必要です。";
        private const string _MSGFMT_PKEY_PROPERTY_NOT_FOUND = "Class:[{0}]のPrimaryKeyPropertyNamesに、列に含まれないプロパティ名が指定されています。";
        /// <summary>
        /// Format arguments are the entity type's full name and the reader column name that has no
        /// matching property.
        /// </summary>
        private const string _MSGFMT_PROPERTY_NOT_FOUND = "Class:[{0}]に、列Property:[{1}]は含まれていません。";

        #region コマンド インターフェース

        public static string RealTableName<T>() where T : INorveviaDbEntityLight { return _PropertyCacheGet(typeof(T)).RealTableName; }
        public static string RealTableName(this INorveviaDbEntityLight entity) { return _PropertyCacheGet(entity).RealTableName; }

        [Obsolete("この関数は低速のため、RealColumnName(this INorveviaDbEntityLight entity, PropertyInfo columnPropertyInfo) を使用してください")]
        public static string RealColumnName(PropertyInfo columnPropertyInfo)
        {
            return columnPropertyInfo.GetCustomAttribute<global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute>()?.Name ?? columnPropertyInfo.Name;
        }
        /// <summary>
        /// Throws KeyNotFoundException for a property that is not one of the entity's column
        /// properties, for example an IgnoreColumn property.
        /// </summary>
        public static string RealColumnName(this INorveviaDbEntityLight entity, PropertyInfo columnPropertyInfo) { return _PropertyCacheGet(entity).ColumnPropertyToRealColumnNameDic[columnPropertyInfo]; }

        public static IEnumerable<PropertyInfo> ColumnProperties<T>() where T : INorveviaDbEntityLight { return _PropertyCacheGet(typeof(T)).ColumnPropertyList; }
        public static IEnumerable<PropertyInfo> ColumnProperties(this INorveviaDbEntityLight entity) { return _PropertyCacheGet(entity).ColumnPropertyList; }

        public static IEnumerable<PropertyInfo> PrimaryKeyColumnProperties(this INorveviaDbEntityLight entity) { return _PropertyCacheGet(entity).PrimaryKeyColumnPropertyList; }
        public static PropertyInfo SerialColumnProperty<T>() where T : INorveviaDbEntityLight { return _PropertyCacheGet(typeof(T)).SerialColumnProperty; }
        public static PropertyInfo SerialColumnProperty(this INorveviaDbEntityLight entity) { return _PropertyCacheGet(entity).SerialColumnProperty; }

        #endregion コマンド インターフェース

        /// <summary>
        /// Collects the result column names in ordinal order so _Load can index them by the same
        /// position as the reader fields.
        /// </summary>
        private static List<string> _DbDataReaderFieldNameListGet(DbDataReader reader)
        {
            List<string> fieldNameList = new List<string>();
            for (var i = 0; i < reader.FieldCount; i++) fieldNameList.Add(reader.GetName(i));
            return fieldNameList;
        }

        internal static DbCommand CreateCommand(this DbConnection dbConnection, string sql)
        {
            var cmd = dbConnection.CreateCommand();
            cmd.CommandText = sql;
            return cmd;
        }

        /// <summary>
        /// Clears existing parameters first so the same command can be rebound for each entity;
        /// each value is bound as @ plus the mapped column name, and a null value becomes
        /// DBNull.Value.
        /// </summary>
        private static void _BindingProperties(this INorveviaDbEntityLight entity, DbCommand cmd, IEnumerable<PropertyInfo> bindingColumnProps)
        {
            var cache = _PropertyCacheGet(entity);

            cmd.Parameters.Clear();
            foreach (var prop in bindingColumnProps)
            {
                var prm = cmd.CreateParameter();
                var value = prop.GetValue(entity);
                prm.ParameterName = $"{SQL_PARAM_MARK}{(cache.ColumnPropertyToRealColumnNameDic[prop])}";
                prm.Value = value ?? DBNull.Value;
                cmd.Parameters.Add(prm);
            }
        }

        /// <summary>
        /// Binds every column property, keys included, so UPDATE SET and WHERE placeholders are
        /// both satisfied from one pass.
        /// </summary>
        private static void _BindingAllProperties(this INorveviaDbEntityLight entity, DbCommand cmd)
        {
            _BindingProperties(entity, cmd, entity.ColumnProperties());
        }

        // db 操作
        private static int _ExecuteNonQuery(DbConnection dbConnection, string sql)
        {
            using (var cmd = dbConnection.CreateCommand(sql)) return cmd.ExecuteNonQuery();
        }

        #region INSERT

        /// <summary>
        /// Returns 0 on success whatever the affected-row count; the generated serial number is
        /// read separately with InsertedSerialNoGet.
        /// </summary>
        public static long InsertExecute(this INorveviaDbEntityLight entity, DbCommand cmd)
        {
            try
            {
                entity._BindingAllProperties(cmd);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (Exception ex)
            {
                // Wraps the provider error and attaches the SQL text that failed.
                throw new NorveviaDbException(ex.Message, ex, cmd.CommandText);
            }
        }
        /// <summary>
        /// Disposes the prepared command after one use; for many rows, reuse InsertPrepare's
        /// command with InsertExecute instead.
        /// </summary>
        public static long Insert(this INorveviaDbEntityLight entity, DbConnection dbConnection, bool exceptSerialColumn = true)
        {
            try
            {
                using (var cmd = entity.InsertPrepare(dbConnection, exceptSerialColumn))
                {
                    return entity.InsertExecute(cmd);
                }
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns 0 when the entity has no identity column or when no row matches.
        /// </summary>
        public static long InsertedSerialNoGet(this INorveviaDbEntityLight entity, DbConnection dbConnection)
        {
            var p = entity.SerialColumnProperty();

            if (p == null) return 0;

            using (DbCommand cmd = dbConnection.CreateCommand())
            {
                // rowid and last_insert_rowid() are SQLite constructs, and last_insert_rowid() is
                // per connection, so this must run on the same connection right after the insert.
                cmd.CommandText = $"SELECT {RealColumnName(entity, p)} FROM {RealTableName(entity)} WHERE rowid=last_insert_rowid()";

                using (DbDataReader dr = cmd.ExecuteReader())
                {
                    return (dr.Read()) ? dr.GetInt64(0) : 0;
                }
            }
        }
        #endregion INSERT

        #region DELETE

        /// <summary>
        /// Binds only the primary-key properties, each named by its mapped column name; null key
        /// values are sent as DBNull.Value.
        /// </summary>
        public static int DeleteExecute(this INorveviaDbEntityLight entity, DbCommand cmd)
        {
            try
            {
                var cache = _PropertyCacheGet(entity);
                var pkeyProps = entity.PrimaryKeyColumnProperties();

                cmd.Parameters.Clear();
                foreach (var prop in pkeyProps)
                {
                    var prm = cmd.CreateParameter();
                    var value = prop.GetValue(entity);

                    prm.ParameterName = cache.ColumnPropertyToRealColumnNameDic[prop];
                    prm.Value = value ?? DBNull.Value;
                    cmd.Parameters.Add(prm);
                }

                // Returns the provider's affected-row count, so 0 means no row had the given key.
                var ret = cmd.ExecuteNonQuery();
                return ret;
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex, cmd.CommandText);
            }
        }

        public static int Delete(this INorveviaDbEntityLight entity, DbConnection dbConnection)
        {
            try
            {
                using (var cmd = entity.DeletePrepare(dbConnection))
                {
                    return entity.DeleteExecute(cmd);
                }
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs DELETE with no WHERE clause, removing every row of the mapped table, and returns
        /// the affected-row count.
        /// </summary>
        public static int DeleteAll<T>(DbConnection dbConnection) where T : INorveviaDbEntityLight
        {
            try
            {
                return _ExecuteNonQuery(dbConnection, $"DELETE FROM {RealTableName<T>()}");
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        public static int DeleteAll(this INorveviaDbEntityLight entity, DbConnection dbConnection)
        {
            try
            {
                return _ExecuteNonQuery(dbConnection, $"DELETE FROM {RealTableName(entity)}");
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        #endregion DELETE

        #region UPDATE

        public static DbCommand UpdatePrepare(this INorveviaDbEntityLight entity, DbConnection dbConnection)
        {
            try
            {
                var propCache = _PropertyCacheGet(entity);

                var pkeyColumnPropList = propCache.PrimaryKeyColumnPropertyList;
                // The cache constructor already rejects an empty key list, so this only repeats
                // that rule.
                if (!pkeyColumnPropList.Any()) throw new NorveviaDbException(_REQUIRE_KEY_COLUMN);
                var pkeyColumns = pkeyColumnPropList
                                .Select(x => propCache.ColumnPropertyToRealColumnNameDic[x]);

                // Key columns are excluded from SET by property name, so a key value is never
                // changed through this command.
                var normalColumns = propCache.ColumnPropertyList
                                .Where(x => !pkeyColumnPropList.Any(p => p.Name == x.Name))
                                .Select(x => propCache.ColumnPropertyToRealColumnNameDic[x]);

                var cmd = dbConnection.CreateCommand();
                cmd.CommandText = $"UPDATE {entity.RealTableName()} SET {String.Join(", ", normalColumns.Select(x => x + "=" + SQL_PARAM_MARK + x))} WHERE ({String.Join(" AND ", pkeyColumns.Select(x => x + "=" + SQL_PARAM_MARK + x))})";
                return cmd;
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Rebinds all column values on each call, so one command from UpdatePrepare can be reused
        /// across entities of the same type.
        /// </summary>
        public static int UpdateExecute(this INorveviaDbEntityLight entity, DbCommand cmd)
        {
            try
            {
                entity._BindingAllProperties(cmd);
                var ret = cmd.ExecuteNonQuery();
                return ret;
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex, cmd.CommandText);
            }
        }

        public static int Update(this INorveviaDbEntityLight entity, DbConnection dbConnection)
        {
            try
            {
                using (var cmd = entity.UpdatePrepare(dbConnection))
                {
                    return entity.UpdateExecute(cmd);
                }
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        #endregion UPDATE

        #region SELECT

        public static DbCommand SelectPrepareWhere(this INorveviaDbEntityLight entity, DbConnection dbConnection, string sqlWhere = null, string sqlOrderBy = null, string sqlOther = null)
        {
            try
            {
                var propCache = _PropertyCacheGet(entity);

                StringBuilder sqlBldr = new StringBuilder();
                sqlBldr.Append($"SELECT {String.Join(", ", ColumnProperties(entity).Select(x => propCache.ColumnPropertyToRealColumnNameDic[x]))} FROM {RealTableName(entity)}");
                if (sqlWhere != null) sqlBldr.Append(" WHERE " + sqlWhere);
                if (sqlOrderBy != null) sqlBldr.Append(" ORDER BY " + sqlOrderBy);
                if (sqlOther != null) sqlBldr.Append(" " + sqlOther);
                return dbConnection.CreateCommand(sqlBldr.ToString());
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Advances the caller's reader by one row and fills this entity from it; returns false at
        /// the end without touching the entity. The reader stays owned by the caller.
        /// </summary>
        public static bool SelectFetch(this INorveviaDbEntityLight entity, DbDataReader reader)
        {
            try
            {
                if (!reader.Read()) return false;
                entity._Load(reader);
                return true;

            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        public static bool SelectLoad(this INorveviaDbEntityLight entity, DbCommand cmd)
        {
            try
            {
                entity._BindingProperties(cmd, PrimaryKeyColumnProperties(entity));

                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (!reader.Read()) return false;
                    entity._Load(reader);

                }
                return true;
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// One-shot lookup by primary key: set the key properties on the entity, call this, and the
        /// remaining columns are filled in.
        /// </summary>
        public static bool Select(this INorveviaDbEntityLight entity, DbConnection dbConnection)
        {
            try
            {
                using (var cmd = entity.SelectPrepare(dbConnection))
                {
                    return entity.SelectLoad(cmd);
                }
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        private static T _SelectFetchToNewInstance<T>(DbDataReader reader) where T : class
        {
            try
            {
                if (typeof(T) != typeof(INorveviaDbEntityLight)) throw new InvalidOperationException();
                return (reader.Read()) ? reader._LoadToNewInstance<T>() : null;
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns a List of entityType typed as object; entityType needs a public parameterless
        /// constructor.
        /// </summary>
        public static object SelectFetchToNewInstances(Type entityType, DbConnection dbConnection, string sqlWhere = null, string sqlOrderBy = null, string sqlOther = null, params DbParameter[] dbParameters)
        {
            try
            {
                // dynamic dispatch lets the extension method be called on an instance whose static
                // type is unknown. entityType must implement INorveviaDbEntityLight.
                dynamic entity = Activator.CreateInstance(entityType);
                using (var cmd = SelectPrepareWhere(entity, dbConnection, sqlWhere, sqlOrderBy, sqlOther))
                {
                    return FetchToNewInstances(entityType, cmd, dbParameters);
                }
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Creates a throwaway T only to reach SelectPrepareWhere, then returns one new T per
        /// result row in reader order.
        /// </summary>
        public static List<T> SelectFetchToNewInstances<T>(this DbConnection dbConnection, string sqlWhere = null, string sqlOrderBy = null, string sqlOther = null, params DbParameter[] dbParameters) where T : INorveviaDbEntityLight
        {
            try
            {
                T entity = Activator.CreateInstance<T>();
                using (var cmd = entity.SelectPrepareWhere(dbConnection, sqlWhere, sqlOrderBy, sqlOther))
                {
                    return entity.FetchToNewInstances<T>(cmd, dbParameters);
                }
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Non-empty dbParameters replace whatever the command already holds; null or empty leaves
        /// the existing parameters in place.
        /// </summary>
        public static object FetchToNewInstances(Type entityType, DbCommand cmd, params DbParameter[] dbParameters)
        {
            try
            {
                if (dbParameters != null && dbParameters.Any())
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddRange(dbParameters);
                }
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // The list's element type is only known at runtime, so it is created through
                    // MakeGenericType and filled through dynamic Add.
                    dynamic list = Activator.CreateInstance(typeof(List<>).MakeGenericType(entityType));
                    while (reader.Read())
                    {
                        list.Add(_Load(Activator.CreateInstance(entityType), entityType, reader));
                    }
                    return list;
                }
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Each row becomes a fresh T; an empty result gives an empty list, not null.
        /// </summary>
        public static List<T> FetchToNewInstances<T>(DbCommand cmd, params DbParameter[] dbParameters) where T : INorveviaDbEntityLight
        {
            try
            {
                if (dbParameters != null && dbParameters.Any())
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddRange(dbParameters);
                }
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    List<T> list = new List<T>();
                    while (reader.Read())
                    {
                        list.Add(reader._LoadToNewInstance<T>());
                    }
                    return list;
                }
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The entity argument only supplies T for type inference; its values are not used.
        /// </summary>
        public static List<T> FetchToNewInstances<T>(this T entity, DbCommand cmd, params DbParameter[] parameters) where T : INorveviaDbEntityLight
        {
            return FetchToNewInstances<T>(cmd, parameters);
        }

        private static dynamic _Load(object entity, Type entityType, DbDataReader reader)
        {
            return _Load(entity, entityType, reader, _DbDataReaderFieldNameListGet(reader));
        }

        /// <summary>
        /// Every reader column must map to a column property, or the load throws; properties with
        /// no matching column keep their current values.
        /// </summary>
        private static dynamic _Load(object entity, Type entityType, DbDataReader reader, IReadOnlyList<string> readerFieldNameList)
        {
            var propCache = _PropertyCacheGet(entityType);
            var realColumnNameToColumnPropertyDic = propCache.RealColumnNameToColumnPropertyDic;

            for (var i = 0; i < reader.FieldCount; i++)
            {
                var realColumnName = readerFieldNameList[i];

                if (!realColumnNameToColumnPropertyDic.ContainsKey(realColumnName))
                {
                    // For example, a query like "SELECT *" on a table with an extra column not
                    // mapped by any property fails here.
                    throw new NorveviaDbException(string.Format(_MSGFMT_PROPERTY_NOT_FOUND, entity.GetType().FullName, realColumnName));
                }
                var prop = realColumnNameToColumnPropertyDic[realColumnName];
                var type = prop.PropertyType;

                dynamic val;
                // Typed getters are chosen by property type. A string reads reader[i] via
                // ToString(), and an enum parses the text form of the value. Any other type takes
                // GetValue unchanged and assigns it as is, null for a database NULL.
                if (type == typeof(string))
                    val = reader[i]?.ToString();
                else if (type == typeof(bool))
                    val = reader.GetBoolean(i);
                else if (type == typeof(short))
                    val = reader.GetInt16(i);
                else if (type == typeof(int))
                    val = reader.GetInt32(i);
                else if (type == typeof(long))
                    val = reader.GetInt64(i);
                else if (type == typeof(ushort))
                    val = unchecked((ushort)reader.GetInt16(i));
                else if (type == typeof(uint))
                    val = unchecked((uint)reader.GetInt32(i));
                else if (type == typeof(ulong))
                    val = unchecked((ulong)reader.GetInt64(i));
                else if (type == typeof(float))
                    val = reader.GetFloat(i);
                else if (type == typeof(double))
                    val = reader.GetDouble(i);
                else if (type == typeof(DateTime))
                    val = reader.GetDateTime(i);
                else if (prop.PropertyType.IsEnum)
                    val = Enum.Parse(type, reader[i]?.ToString() ?? "");
                else
                    val = reader.IsDBNull(i) ? null : reader.GetValue(i);

                // SetValue throws if val cannot be assigned to the property type, for example a
                // provider value whose type differs from the property.
                prop.SetValue(entity, val);
            }
            return entity;
        }

        private static T _Load<T>(this T entity, DbDataReader reader) where T : INorveviaDbEntityLight
        {
            return _Load(entity, entity.GetType(), reader);
        }

        /// <summary>
        /// T must have a public parameterless constructor and implement INorveviaDbEntityLight, or
        /// the cast throws before loading.
        /// </summary>
        private static T _LoadToNewInstance<T>(this DbDataReader reader)
        {
            try
            {
                T newInstance = Activator.CreateInstance<T>();
                ((INorveviaDbEntityLight)newInstance)._Load(reader);
                return newInstance;
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }
        #endregion SELECT

        /// <summary>
        /// Hooks for OldNewUpdate: delete gets each removed row, update gets the old and new
        /// versions of each row, and insert gets each added row.
        /// </summary>
        public delegate void DbDeleteDelegate<in T>(DbConnection dbConnection, T data) where T : INorveviaDbEntityLight;
        public delegate void DbUpdateDelegate<in T>(DbConnection dbConnection, T oldData, T newData) where T : INorveviaDbEntityLight;
        public delegate void DbInsertDelegate<in T>(DbConnection dbConnection, T data) where T : INorveviaDbEntityLight;

        /// <summary>
        /// Syncs a table from an old set to a new set by primary key. For old keys {1,2} and new
        /// keys {2,3}: 1 is deleted, 2 is updated from its new entity, and 3 is inserted.
        /// </summary>
        public static void OldNewUpdate<T>(this DbConnection dbConnection, IEnumerable<T> oldEntities, IEnumerable<T> newEntities,
            DbDeleteDelegate<T> deleteHandler = null,
            DbUpdateDelegate<T> updateHandler = null,
            DbInsertDelegate<T> insertHandler = null)
            where T : INorveviaDbEntityLight
        {
            var deleteList = new List<T>(oldEntities);
            var updateList = new List<T>();
            var insertList = new List<T>(newEntities);

            // Walks backwards so RemoveAt does not shift entries that have not yet been visited.
            for (int index = deleteList.Count - 1; index >= 0; --index)
            {
                var oldEntity = deleteList[index];
                // Matching is by primary-key values only; when several new entities share a key,
                // the first one is taken as the update and the rest stay in the insert list.
                var newEntity = insertList.FirstOrDefault(x => oldEntity.PrimaryKeyColumnsValueEquals(x));

                if (!(newEntity == null))
                {
                    deleteList.RemoveAt(index);
                    insertList.Remove(newEntity);
                    updateList.Add(newEntity);
                }
            }

            if (deleteList.Any())
            {
                // One command is prepared from the first entity and rebound for each row, which
                // relies on every entity in the list having the same mapping.
                var delCmd = deleteList.First().DeletePrepare(dbConnection);
                foreach (var entity in deleteList)
                {
                    try
                    {
                        // The handler runs before the delete, so it still sees the row in the
                        // database; the first failure stops the remaining deletes, updates and
                        // inserts.
                        deleteHandler?.Invoke(dbConnection, entity);
                        entity.DeleteExecute(delCmd);

                    }
                    catch (Exception ex)
                    {
                        throw new NorveviaDbException($"DELETE: {entity}", ex);
                    }
                }
            }

            if (updateList.Any())
            {
                T updateFirst = updateList.First();
                // When every column is a key column there is nothing to SET, so the update phase
                // is skipped and the handler is not called.
                if (updateFirst.ColumnProperties().Count() != updateFirst.PrimaryKeyColumnProperties().Count())
                {
                    var updCmd = updateFirst.UpdatePrepare(dbConnection);
                    foreach (var entity in updateList)
                    {
                        try
                        {
                            // The handler receives the old entity found by key in oldEntities,
                            // alongside the new one that is about to be written.
                            updateHandler?.Invoke(dbConnection, oldEntities.First(x => x.PrimaryKeyColumnsValueEquals(entity)), entity);
                            entity.UpdateExecute(updCmd);
                        }
                        catch (Exception ex)
                        {
                            throw new NorveviaDbException($"UPDATE: {entity}", ex);
                        }
                    }
                }
            }

            if (insertList.Any())
            {
                var insCmd = insertList.First().InsertPrepare(dbConnection);
                foreach (var entity in insertList)
                {
                    try
                    {
                        entity.InsertExecute(insCmd);
                        // The handler runs after the insert, so the new row already exists, for
                        // example for InsertedSerialNoGet on the same connection.
                        insertHandler?.Invoke(dbConnection, entity);

                    }
                    catch (Exception ex)
                    {
                        throw new NorveviaDbException($"INSERT: {entity}", ex);
                    }
                }
            }
        }

        /// <summary>
        /// First requires that every column property name of entity1 also exists on entity2, then
        /// compares only the named properties; two nulls count as equal and anything else uses
        /// Equals on entity1's value.
        /// </summary>
        public static bool ColumnsValueEquals(this INorveviaDbEntityLight entity1, INorveviaDbEntityLight entity2, IEnumerable<string> columnNames)
        {
            try
            {
                Type entity1Type = entity1.GetType();
                Type entity2Type = entity2.GetType();

                IEnumerable<PropertyInfo> entity1ColumnProps = entity1.ColumnProperties();
                IEnumerable<PropertyInfo> entity2ColumnProps = entity2.ColumnProperties();
                // Check property name
                foreach (var val1ColumnName in entity1ColumnProps.Select(x => x.Name))
                {
                    if (!entity2ColumnProps.Any(x => x.Name == val1ColumnName))
                        throw new NorveviaDbException("Column property(" + val1ColumnName + ") not found in " + entity2Type.FullName);
                }
                // Check column values
                foreach (string keyPropName in columnNames)
                {
                    PropertyInfo entity1KeyProp = entity1ColumnProps.FirstOrDefault(x => x.Name == keyPropName);
                    PropertyInfo entity2KeyProp = entity2ColumnProps.FirstOrDefault(x => x.Name == keyPropName);

                    // A name that is not a column property of both entities leaves the lookup null
                    // here, and the call ends in NorveviaDbException.
                    object val1KeyValue = entity1KeyProp.GetValue(entity1, null);
                    object val2KeyValue = entity2KeyProp.GetValue(entity2, null);

                    if (val1KeyValue != null || val2KeyValue != null)
                    {
                        if (val1KeyValue == null || !val1KeyValue.Equals(val2KeyValue))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Compares every column of entity1, so two rows are equal only when all mapped values
        /// match.
        /// </summary>
        public static bool ColumnsValueEquals(this INorveviaDbEntityLight entity1, INorveviaDbEntityLight entity2)
        {
            try
            {
                return entity1.ColumnsValueEquals(entity2, entity1.ColumnProperties().Select(x => x.Name));
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Used by OldNewUpdate to pair old and new rows; compares by the entity's
        /// PrimaryKeyPropertyNames.
        /// </summary>
        public static bool PrimaryKeyColumnsValueEquals(this INorveviaDbEntityLight entity1, INorveviaDbEntityLight entity2)
        {
            try
            {
                return entity1.ColumnsValueEquals(entity2, entity1.PrimaryKeyPropertyNames);
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Requires both objects to have the same runtime type; values are assigned property by
        /// property, so reference-type values end up shared, not duplicated.
        /// </summary>
        private static T _CopyPropertiesValue<T>(this T entitySrc, T entityDst, IEnumerable<PropertyInfo> props) where T : INorveviaDbEntityLight
        {
            var entitySrcType = entitySrc.GetType();
            var entityDstType = entityDst.GetType();
            if (entitySrcType != entityDstType) throw new NorveviaDbException($"Unmatch entity types(entitySrc:{entitySrcType.FullName}, entityDst:{entityDstType.FullName})");
            foreach (var prop in props)
            {
                prop.SetValue(entityDst, prop.GetValue(entitySrc, new object[] { }));
            }
            return entityDst;
        }

        private static T _CloneProperties<T>(this T entity, IEnumerable<PropertyInfo> props) where T : INorveviaDbEntityLight
        {
            return _CopyPropertiesValue(entity, Activator.CreateInstance<T>(), props);
        }

        /// <summary>
        /// Copies only the column properties, so IgnoreColumn properties on the copy keep their
        /// constructor defaults.
        /// </summary>
        public static T Clone<T>(this T entity) where T : INorveviaDbEntityLight { return entity._CloneProperties(entity.ColumnProperties()); }

        /// <summary>
        /// Yields a new instance with only the key properties set, enough for Select, Delete or key
        /// comparison.
        /// </summary>
        public static T ClonePrimaryKey<T>(this T entity) where T : INorveviaDbEntityLight { return entity._CloneProperties(entity.PrimaryKeyColumnProperties()); }
    }
}
