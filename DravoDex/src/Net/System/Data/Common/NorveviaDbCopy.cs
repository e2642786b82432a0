/*
 * Copies rows from a source table, or from an already open reader, into a destination table
 * through one parameterized INSERT reused for every row. The connection overload builds a SELECT
 * on the source and hands its reader to the reader overload. That overload opens a SELECT on the
 * destination only to learn its column ordinals, keeps the source columns whose name (after
 * renaming through FieldNameConvertTable) exists there, and, when asked, first deletes the
 * destination rows matching the same WHERE text. Each value passes through the virtual
 * _CopyTable_GetFieldValue hook, so subclasses can transform values per destination field. Any
 * failure surfaces as NorveviaDbException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace DravoDex.Net.System.Data.Common
{
    /// <summary>
    /// Data copy util for DB.
    /// </summary>
    public class NorveviaDbCopy
    {
        /// <summary>
        /// Error method going to be taken when there is an error.
        /// </summary>
        public enum EUpdateMethod { ERROR = 0, IGNORE = 1 };

        #region Property

        /// <summary>
        /// Field name convert list,
        /// </summary>
        public List<FieldNameConvertInfo> FieldNameConvertTable = new List<FieldNameConvertInfo>();

        /// <summary>
        /// Rows inserted by the most recent reader-based copy; assigned only after every row has
        /// been inserted, so a failed run leaves the previous value.
        /// </summary>
        public long CopyCnt { get; private set; }

        /// <summary>
        /// Assigned at the same point as CopyCnt, from the local ignore counter.
        /// </summary>
        public long IgnoreCnt { get; private set; }
        #endregion

        #region Public

        /// <summary>
        /// Copy the table data from source db to another db. 
        /// </summary>
        /// <param name="srcTableName">Copy source table name.</param>
        /// <param name="dstTableName">Copy destination table name.</param>
        public long CopyTable(DbConnection srcConn, string srcTableName, DbConnection dstConn, string dstTableName, string sqlWhere = null, bool delete = true)
        {
            // Declared outside the first try so the finally of the second block can close the
            // reader.
            DbDataReader srcRecs = null;

            try
            {
                using (var cmd = srcConn.CreateCommand())
                {
                    // sqlWhere is appended verbatim, e.g. "SELECT * FROM items WHERE id > 5"; a
                    // null sqlWhere leaves only a trailing space. The same text is later reused
                    // for the destination SELECT and DELETE, so it must be valid for both tables.
                    cmd.CommandText = "SELECT * FROM " + srcTableName + " " + sqlWhere;

                    srcRecs = cmd.ExecuteReader();
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or running the SELECT is reported as a missing table,
                // with the original exception attached as inner exception.
                throw new NorveviaDbException(string.Format("[{0}] Table not found in source database.", srcTableName), ex);
            }

            try
            {
                // srcTableName is passed along because the field-name conversion table is keyed by
                // the source table name.
                return CopyTable(srcRecs, dstConn, srcTableName, dstTableName, sqlWhere, delete);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The source reader is closed whether the copy succeeds or throws.
                if (srcRecs != null)
                {
                    srcRecs.Close();
                    srcRecs.Dispose();
                    srcRecs = null;
                }
            }
        }

        /// <summary>
        /// Transfer the result of SQL to the designated destination DB.
        /// </summary>
        /// <param name="srcRecs">Data Reader.</param>
        /// <param name="dstTableName">Copy destination table name.</param>
        /// <returns>Data Record Count Forwarded</returns>
        public long CopyTable(DbDataReader srcRecs, DbConnection dstConn, string srcTableName, string dstTableName, string sqlWhere = null, bool delete = true)
        {
            // Counts are kept in locals so the public properties change only after a complete,
            // successful run.
            long cpyCnt = 0;
            long ignCnt = 0;

            DbDataReader dstRecs = null;
            try
            {
                // The destination SELECT is used only to read column names and ordinals; none of
                // its rows are read.
                dstRecs = dstConn.CreateDataReader($"SELECT * FROM {dstTableName} {sqlWhere ?? ""}");
            }
            catch (Exception ex)
            {
                throw new NorveviaDbException(string.Format("[{0}] Table not found in destination database.", dstTableName), ex);
            }

            try
            {
                var srcFieldList = new List<_CopyFieldInfo>();
                for (var srcFieldNo = 0; srcFieldNo < srcRecs.FieldCount; srcFieldNo++)
                {
                    var rawSrcFieldName = srcRecs.GetName(srcFieldNo);

                    // Falls back to the raw source name when no conversion entry matches.
                    var srcFieldName = _FieldNameConvert(srcTableName, rawSrcFieldName);

                    int dstFieldNo;
                    try
                    {
                        // A name that the destination lacks makes GetOrdinal throw; the catch
                        // turns that into -1 so the column is skipped without error.
                        dstFieldNo = dstRecs.GetOrdinal(srcFieldName);
                    }
                    catch (Exception)
                    {
                        dstFieldNo = -1;
                    }

                    // E.g. source columns id, name, memo against destination columns id, name:
                    // only id and name are kept, and memo is never copied.
                    if (dstFieldNo >= 0)
                    {
                        srcFieldList.Add(new _CopyFieldInfo(rawSrcFieldName, srcFieldNo, srcFieldName, dstFieldNo));
                    }
                }

                // The DELETE uses the same sqlWhere, so only rows in the filter's scope are
                // removed; with a null sqlWhere the whole destination table is emptied before
                // inserting.
                if (delete)
                {
                    dstConn.ExecuteNonQuery($"DELETE FROM {dstTableName} {sqlWhere ?? ""}");
                }

                // The INSERT text is built once from the kept fields, and the command is reused
                // for every row; only its parameters change.
                using (var dstCmd = NorveviaDbEntityLight.CreateCommand(dstConn, _CopyTable_CreateInsertSql(dstTableName, srcFieldList)))
                {
                    while (srcRecs.Read())
                    {
                        var dstCmdParams = dstCmd.Parameters;
                        // Parameters are rebuilt from scratch for each row, so the previous row's
                        // values must be cleared first.
                        dstCmdParams.Clear();

                        foreach (var srcField in srcFieldList)
                        {
                            try
                            {
                                var dstCmdParam = dstCmd.CreateParameter();
                                // The ":" prefix matches the placeholder that
                                // _CopyTable_CreateInsertSql writes for this field.
                                dstCmdParam.ParameterName = ":" + srcField.DstFieldName;
                                // The value is read by source ordinal, but the hook is given the
                                // destination table and converted field name.
                                dstCmdParam.Value = _CopyTable_GetFieldValue(dstTableName, srcField.DstFieldName, srcRecs.GetValue(srcField.SrcFieldNo));

                                dstCmdParams.Add(dstCmdParam);
                            }
                            catch (Exception ex)
                            {
                                // Wraps a failure in parameter creation or in the value hook,
                                // naming the field and the destination table.
                                throw new NorveviaDbException(string.Format("Error field {0} in {1}", srcField.DstFieldName, dstTableName), ex);
                            }
                        }

                        try
                        {
                            // A failing insert stops the whole copy. This method opens no
                            // transaction, so rows inserted before the failure remain unless a
                            // caller's own transaction undoes them.
                            dstCmd.ExecuteNonQuery();
                            cpyCnt++;
                        }
                        catch (Exception ex)
                        {
                            // The new exception carries only the provider's message text.
                            throw new NorveviaDbException(ex.Message);
                        }
                    }
                }

                // Counts are published only here, after the last row.
                CopyCnt = cpyCnt;
                IgnoreCnt = ignCnt;

                return cpyCnt;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The destination reader is closed on every path, including failures.
                if (dstRecs != null)
                {
                    dstRecs.Close();
                    dstRecs.Dispose();
                    dstRecs = null;
                }
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Convert field name.
        /// </summary>
        private string _FieldNameConvert(string srcTableName, string srcFieldName)
        {
            // Matches on source table and source field with ordinal string equality; the entry's
            // DstTableName takes no part in the lookup.
            var convInfo = from cv in FieldNameConvertTable
                           where cv.SrcTableName == srcTableName && cv.SrcFieldName == srcFieldName
                           select cv;
            // When several entries match, the first in list order wins.
            if (convInfo.Count() == 0)
            {
                return srcFieldName;
            }

            return convInfo.ElementAt(0).DstFieldName;
        }

        /// <summary>
        /// Parameters to text.
        /// </summary>
        /// <returns>Parameters text.</returns>
        private string ParametersToString(DbParameterCollection param)
        {
            // Produces text such as "[0](Name::id, Value:5), [1](Name::memo, Value:null)"; a null
            // collection yields "No parameter(s).".
            var arrStr = new List<string>();

            if (param == null)
            {
                return "No parameter(s).";
            }

            for (var i = 0; i < param.Count; i++)
            {
                var p = param[i];

                arrStr.Add(string.Format("[{0}](Name:{1}, Value:{2})", i, p.ParameterName, p.Value == null ? "null" : p.Value.ToString()));
            }

            return string.Join(", ", arrStr);
        }

        /// <summary>
        /// Get the field value to be copied.
        /// </summary>
        public virtual object _CopyTable_GetFieldValue(string dstTableName, string dstFieldName, object value)
        {
            // Returns the source value unchanged; an override can convert values for a given
            // destination table and field.
            return value;
        }

        /// <summary>
        /// Create SQL.
        /// </summary>
        private string _CopyTable_CreateInsertSql(string dstTableName, List<_CopyFieldInfo> fields)
        {
            // Builds the column list and the placeholder list in step. E.g. fields id, name give
            // "INSERT INTO t ( id , name) VALUES ( :id , :name)"; an empty field list gives
            // "INSERT INTO t () VALUES ()".
            var dstFieldSql = new StringBuilder();
            var dstValueSql = new StringBuilder();

            int arrCnt = 0;
            foreach (var field in fields)
            {
                // The separator goes only before the second and later entries.
                if (arrCnt > 0)
                {
                    dstFieldSql.Append(" ,");
                    dstValueSql.Append(" ,");
                }

                dstFieldSql.Append(" " + field.DstFieldName);
                dstValueSql.Append(" :" + field.DstFieldName);

                arrCnt++;
            }

            return $"INSERT INTO {dstTableName} ({dstFieldSql}) VALUES ({dstValueSql})";
        }

        /// <summary>
        /// Inner class : A class with convert table.
        /// </summary>
        public class FieldNameConvertInfo
        {
            /// <summary>
            /// Source Table Name.
            /// </summary>
            public string SrcTableName { get; set; }

            /// <summary>
            /// Source Field Name.
            /// </summary>
            public string SrcFieldName { get; set; }

            /// <summary>
            /// Destination Table Name.
            /// </summary>
            public string DstTableName { get; set; }

            /// <summary>
            /// Destination Field Name.
            /// </summary>
            public string DstFieldName { get; set; }

            /// <summary>
            /// Constructor
            /// </summary>
            public FieldNameConvertInfo(string srcTableName, string srcFieldName, string dstTableName, string dstFieldName)
            {
                // _FieldNameConvert compares only the source table and source field, and returns
                // the destination field; the destination table is stored but not consulted there.
                SrcTableName = srcTableName;
                SrcFieldName = srcFieldName;
                DstTableName = dstTableName;
                DstFieldName = dstFieldName;
            }
        }

        /// <summary>
        /// Inner class : A class with copy field information.
        /// </summary>
        private class _CopyFieldInfo
        {
            /// <summary>
            /// Source Field Name.
            /// </summary>
            public readonly string SrcFieldName;
            /// <summary>
            /// Source Field NO.
            /// </summary>
            public readonly int SrcFieldNo;
            /// <summary>
            /// Destination Field Name.
            /// </summary>
            public readonly string DstFieldName;
            /// <summary>
            /// Destination Field NO.
            /// </summary>
            public readonly int DstFieldNo;

            /// <summary>
            /// Constructor.
            /// </summary>
            public _CopyFieldInfo(string srcFieldName, int srcFieldNo, string dstFieldName, int dstFieldNo)
            {
                // SrcFieldName keeps the raw source name, while DstFieldName is the converted name
                // used both as column name and as parameter name in the INSERT.
                SrcFieldName = srcFieldName;
                SrcFieldNo = srcFieldNo;
                DstFieldName = dstFieldName;
                DstFieldNo = dstFieldNo;
            }
        }
        #endregion
    }
}
