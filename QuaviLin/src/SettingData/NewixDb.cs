/*
 * Helpers for the per-term setting tables, whose rows are KEYNAME/VALUE pairs: a setting record
 * for address book entries, plus bulk delete and insert routines on a table named at run time.
 */
using DravoDex.Net.Application;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Threading;

namespace QuaviLin.SettingData
{
    public class NewixDb
    {
        /// <summary>
        /// Maps a setting value to three fields by position; decoding needs at least three columns
        /// or the indexing throws. ToSettingValue writes the fields back in the same order, so a
        /// decode followed by an encode round-trips.
        /// </summary>
        public class SI_ADDRESS_BOOK_VER3 : SettingFile.ISettingData
        {
            public string TermTableName { get; set; }
            public string NetworkCameraNo { get; set; }
            public string SipSetting { get; set; }

            public void FromSettingValue(string value)
            {
                var columns = SettingFile.ValueDecode(value).ToArray();

                TermTableName = columns[0];
                NetworkCameraNo = columns[1];
                SipSetting = columns[2];
            }

            public string ToSettingValue()
            {
                return SettingFile.ValueEncode(TermTableName, NetworkCameraNo, SipSetting);
            }
        }

        public class SI_ADDRESS_BOOK_VER4 : SI_ADDRESS_BOOK_VER3
        {
            // 差異なし
        }

        /// <summary>
        /// Deletes before inserting, so a key present in both lists ends up with its new value; an
        /// empty list skips its step.
        /// </summary>
        public static void BulkUpdate(SQLiteConnection dbConn, string termTableName, IReadOnlyList<string> deleteKeyNames, IReadOnlyList<NewixTermTable> insertItems)
        {
            if (deleteKeyNames.Any())
            {
                using (var cmd = dbConn.CreateCommand())
                {
                    // A table name cannot be a parameter, so it is quoted as an identifier, with
                    // any embedded double quotes doubled.
                    cmd.CommandText = $"DELETE FROM \"{termTableName?.Replace("\"", "\"\"")}\" WHERE KEYNAME=@KEYNAME";

                    foreach (var keyName in deleteKeyNames)
                    {
                        // One command serves every key; clearing the parameters stops them piling
                        // up across keys.
                        cmd.Parameters.Clear();

                        cmd.Parameters.Add(new SQLiteParameter("@KEYNAME", keyName));

                        cmd.ExecuteNonQuery();
                    }
                }
            }

            if (insertItems.Any())
            {
                using (var cmd = NewixTermTable.InsertPrepare(dbConn, termTableName))
                {
                    foreach (var item in insertItems)
                    {
                        NewixTermTable.InsertExecute(cmd, item.KEYNAME, item.VALUE);
                    }
                }
            }
        }

        public static void IpAddressSettingFix(
            SQLiteConnection dbConn,
            IEnumerable<string> termTableNames,
            CancellationToken cancellationToken)
        {
            foreach (var termTableName in termTableNames)
            {
                // Cancellation is checked before each table, so tables already processed stay
                // changed if it fires.
                cancellationToken.ThrowIfCancellationRequested();
                // ローカルIPアドレス
                _IpAddressSettingFix_Delete(dbConn, termTableName, nameof(SettingKeys.NE.NE_IPV4_SRC_ADDR));
                // サブネットマスク
                _IpAddressSettingFix_Delete(dbConn, termTableName, nameof(SettingKeys.NE.NE_SUBNET_MASK));
            }
        }

        private static void _IpAddressSettingFix_Delete(SQLiteConnection dbConn, string termTableName, string keyName)
        {
            // Expands a key into four numbered items: NE_SUBNET_MASK becomes NE_SUBNET_MASK_1
            // through NE_SUBNET_MASK_4.
            foreach (var itemName in Enumerable.Range(1, 4).Select(x => $"{keyName}_{x}"))
            {
                NewixTermTable.DeleteByKeyName(dbConn, termTableName, itemName);
            }
        }
    }
}
