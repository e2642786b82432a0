/*
 * Reads the property ID from a system database file and formats it as a suffix for the system
 * name.
 */
using System;
using System.IO;
using DravoDex.Net.Application;
using SupportTool.Sql;

namespace SupportTool.Ixg.Models
{
    /// <summary>システムのDBから表示用の値を読み出します。</summary>
    public static class GetDataFromIxgDb
    {
        /// <summary>
        /// システム名の後ろに付ける物件ID（例 "(123)"）。未登録(0)か読めないときは空文字。
        /// </summary>
        public static string GetAwsPropertyID(string dbFilePath)
        {
            try
            {
                if (!File.Exists(dbFilePath)) return string.Empty;
                using (var sqlConn = SQLCommon.OpenReadOnly(dbFilePath))
                using (var sqlCmd = sqlConn.CreateCommand())
                {
                    sqlCmd.CommandText = "SELECT AWS_PROPERTY_ID FROM M_THING";
                    // ExecuteScalar takes the first column of the first row and gives null when
                    // there are no rows, which becomes 0 and an empty string; 123 becomes "(123)".
                    var id = Convert.ToInt64(sqlCmd.ExecuteScalar() ?? 0L);
                    return id == 0 ? string.Empty : "(" + id + ")";
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                return string.Empty;
            }
        }
    }
}
