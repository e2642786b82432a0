/*
 * Reads unlock-set entries stored under the unlock key names from a terminal's settings table in a
 * SQLite database. One overload fills a dictionary with every entry, keyed by terminal or node
 * number. The other returns the single entry for one target terminal number as a string. Both
 * split each stored value with SSCommon.SubStringData and treat field 0 as the key. They rejoin
 * fields 1 to 3 with "&&&", passing a decrypt flag to GetArrayItem for fields 2 and 3.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using SupportTool.Commons;
using SupportTool.Sql;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// 電気錠モジュールのみで使用されるコードをクラス化
    /// </summary>
    public static class ElectricKeyCommon
    {
        /// <summary>
        /// [DB:UNLOCK]固定の解除テーブルをDictionaryで読み込みます
        /// </summary>
        /// <param name="SqlConn">SqlLite-DBコネクション</param>
        /// <param name="strTermNo">TermNo</param>
        /// <param name="dicUnlockSet">解除セットDic</param>
        /// <param name="isDecrypt">復号化して解除セットを出力するかどうか</param>
        public static void DBUnlockDataRead(SQLiteConnection SqlConn, string strTermNo, ref Dictionary<string, string> dicUnlockSet, bool isDecrypt = true)
        {
            //解除DicがNULLの場合、作成します。
            if (dicUnlockSet == null)
            {
                // Creating the dictionary here lets callers pass a null reference and receive a
                // new one back through ref.
                dicUnlockSet = new Dictionary<string, string>();
            }

            //解除セット取得文字列
            string strSql = string.Empty;

            //Table名
            string strTableName = SSCommon.DBGetTable(SqlConn, strTermNo);

            //解除セットを取得します。
            strSql = "SELECT VALUE FROM " + strTableName + " WHERE KEYNAME In ('" + string.Join("','", SQLConst.ListKey_UNLOCK_SOUND) + "')";
            // Each returned row is one raw VALUE string from the table that DBGetTable picks for
            // this terminal.
            List<string> UnlockList = SQLCommon.ListSingleRead(SqlConn, strSql);

            //解除データ保存用List
            List<string> StringList = null;

            //解除セットをDicに保存する
            for (int icnt = 0; icnt < UnlockList.Count; icnt++)
            {
                StringList = SSCommon.SubStringData(UnlockList[icnt]);
                // A value that splits into only one field carries no unlock data and is skipped.
                if (StringList.Count > 1)
                {
                    //TermNoの場合、3-0:XXのように書き換える
                    string SetKey = SSCommon.GetArrayItem(StringList, 0, false);
                    // Keys starting with "Tbl" are table references, turned into node numbers such
                    // as 3-0:XX by DBGetNodeNo; other keys are used as they are.
                    if (SetKey.StartsWith("Tbl"))
                    {
                        SetKey = SSCommon.DBGetNodeNo(SqlConn, SetKey);
                    }

                    // Field 1 is always read with the flag off, while field 2 follows isDecrypt.
                    // For example, fields [K, A, B] store "A&&&B" under K.
                    string strSetKeyword = SSCommon.GetArrayItem(StringList, 1, false)
                                         + "&&&" + SSCommon.GetArrayItem(StringList, 2, isDecrypt);


                    //解除セットに「常時」が設定されている場合
                    if (StringList.Count > 3)
                    {
                        // A fourth field holds the "always" setting and is appended with the same
                        // separator.
                        strSetKeyword += "&&&" + SSCommon.GetArrayItem(StringList, 3, isDecrypt);
                    }
                    //解除セットDicに追加
                    SSCommon.DicStrAdd(dicUnlockSet, SetKey, strSetKeyword);
                }
            }
        }

        /// <summary>
        /// [DB:UNLOCK]固定の解除セットを文字列で読み込みます
        /// </summary>
        /// <param name="sqlConn">SqlLite-DBコネクション</param>
        /// <param name="termNo">TermNo</param>
        /// <param name="targetUnlockTermNo">解除したいトーカーのTermNo(3-2:2など)</param>
        public static string DBUnlockDataRead(SQLiteConnection sqlConn, string termNo, string targetUnlockTermNo)
        {

            string tableName = SSCommon.DBGetTable(sqlConn, termNo);
            // Doubling single quotes lets the target number sit safely inside the SQL string
            // literals below.
            string safeTermNo = (targetUnlockTermNo ?? string.Empty).Replace("'", "''");
            // The query takes the text before the first "&&&" as each value's terminal number.
            // Text containing "Tbl" is mapped through TermNoList's TABLENAME to its TERMNO; other
            // text is compared with the target directly.
            string sql = $@"
WITH tlist as (
    SELECT
        *
    FROM
        TermNoList tlist
    WHERE
        tlist.TERMNO = '{safeTermNo}'
)
SELECT
    v
FROM
    (
        SELECT
            VALUE v
            , {"SUBSTR(VALUE, 1, INSTR(VALUE, '&&&') - 1)"} AS termNo
        FROM
            {tableName}
        WHERE
            KEYNAME In('{string.Join("','", SQLConst.ListKey_UNLOCK_SOUND)}')
    ) ip
    LEFT JOIN tlist
        ON ip.termNo = tlist.TABLENAME
WHERE
    CASE
        WHEN INSTR(ip.termNo, 'Tbl') = 0
            THEN ip.termNo
        ELSE(tlist.TERMNO)
        END = '{safeTermNo}'
";

            string query = SQLCommon.SingleRead(sqlConn, sql);

            if (!string.IsNullOrEmpty(query))
            {
                var array = SSCommon.SubStringData(query);

                if (array.Count > 1)
                {
                    // Unlike the dictionary overload, fields 2 and 3 here are always read with the
                    // decrypt flag set.
                    string value = SSCommon.GetArrayItem(array, 1, false)
                                     + "&&&" + SSCommon.GetArrayItem(array, 2, true);

                    if (array.Count > 3)
                    {
                        value += "&&&" + SSCommon.GetArrayItem(array, 3, true);
                    }

                    return value;
                }
            }

            // An empty string means no matching entry was found, or the entry had fewer than two
            // fields.
            return string.Empty;
        }
    }
}
