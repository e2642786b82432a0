/*
 * Call group screen: columns are group numbers 01 to 99, and each cell holds a group name from the
 * row terminal's CallGroupMain dictionary, whose values are lists of group number and name. Lookup
 * compares numbers as integers, so a stored 1 matches column 01. Editing a cell adds, renames or
 * removes an entry, and saving goes through IsSaveEditRows.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Displays
{
    /// <summary>
    /// 呼出グループ作成画面（端末ごとに、グループ番号別のグループ名を設定する）
    /// </summary>
    public class ListGroupCreate : ListTermColsBase
    {
        /// <summary> グループ数 </summary>
        private const int GROUP_MAX = 99;

        public ListGroupCreate(SQLiteConnection SqlConn) : base(SqlConn, "SI_CALL_GROUP_INFO") { }

        /// <summary> 列はグループ番号 </summary>
        protected override List<string> ColItems()
        {
            // Two-digit labels, e.g. 7 becomes 07.
            return Enumerable.Range(1, GROUP_MAX).Select(x => SSCommon.ZeroFillFormat(x, 2)).ToList();
        }

        protected override int ColsInterval { get { return MainDataList.SupportData.iCols_interval_Contact_Group; } }

        /// <summary> グループ(要素0:グループ番号, 1:グループ名) </summary>
        private static List<string> _Group(TerminalDataList td, string item)
        {
            // Returns the first entry whose number matches, or null when none does.
            return td.CallGroupMain.Values.FirstOrDefault(x => SSCommon.TryParseInt32(SSCommon.GetArrayItem(x, 0)) == SSCommon.TryParseInt32(item));
        }

        protected override string CellGet(string termNo, TerminalDataList td, string item)
        {
            return SSCommon.GetArrayItem(_Group(td, item), 1);
        }

        protected override void CellSet(string termNo, TerminalDataList td, string item, string value)
        {
            List<string> group = _Group(td, item);
            if (string.IsNullOrEmpty(value))
            {
                // Removes every key whose value is the very list found; keys are collected first
                // because the dictionary cannot change while it is enumerated.
                foreach (var key in td.CallGroupMain.Where(x => x.Value == group).Select(x => x.Key).ToList()) td.CallGroupMain.Remove(key);
            }
            else if (group == null)
            {
                // A new entry takes the largest key plus one, e.g. keys 1 and 4 give 5, and 1 when
                // the dictionary is empty.
                td.CallGroupMain[td.CallGroupMain.Keys.DefaultIfEmpty(0).Max() + 1] = new List<string> { item, value };
            }
            else
            {
                while (group.Count < 2) group.Add(string.Empty);
                // Short lists are padded above, so index 1 exists before the name is set.
                group[1] = value;
            }
        }

        /// <summary>
        /// 表示切替
        /// </summary>
        public bool DispChange(SQLiteConnection SqlConn, int intChgNo)
        {
            // The change number is not used; it calls the base DispChange.
            return DispChange(SqlConn);
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        public bool IsSaveGroupCreate(SQLiteConnection SqlConn, out string strMsg)
        {
            strMsg = string.Empty;
            // Always passes with an empty message.
            return true;
        }

        /// <summary>
        /// 整合性チェック
        /// </summary>
        public bool IsConsistency(out string strMsg)
        {
            strMsg = string.Empty;
            return true;
        }

        /// <summary>
        /// グループの保存
        /// </summary>
        public bool IsSaveGroup(SQLiteConnection SqlConn, out string strMsg)
        {
            strMsg = string.Empty;
            // Saving goes through the base class for the edited rows.
            return IsSaveEditRows(SqlConn, ref strMsg);
        }
    }
}
