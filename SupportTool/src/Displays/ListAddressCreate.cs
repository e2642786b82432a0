/*
 * Address book screen on ListTermColsBase: rows are terminals, columns are all known terminal
 * numbers, and a cell is either empty or the localized registered text. CellGet and CellSet turn
 * that text into presence of the column terminal in the row terminal's AddressBook dictionary.
 * Saving is left to the base IsSaveEditRows.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Displays
{
    /// <summary>
    /// アドレス帳作成画面（端末ごとに、アドレス帳に登録する端末を選ぶ）
    /// </summary>
    public class ListAddressCreate : ListTermColsBase
    {
        public ListAddressCreate(SQLiteConnection SqlConn) : base(SqlConn, "SI_ADDRESS_BOOK") { }

        /// <summary> 登録の文言 </summary>
        private static string _Selected()
        {
            // Assigns as well as returns, so MethodCommon.ADDRESSCREATE_SELECTED always holds the
            // current language text after any cell read or write.
            return MethodCommon.ADDRESSCREATE_SELECTED = SSConstLanguage.LanguageData.AddLblGrid_2;
        }

        /// <summary> 列は登録先の端末番号 </summary>
        protected override List<string> ColItems() { return MainDataList.TerminalBaseList.Keys.ToList(); }

        protected override int ColsInterval { get { return MainDataList.SupportData.iCols_interval_Address_Create; } }

        /// <summary>
        /// Combo choices are just empty and the registered text.
        /// </summary>
        protected override List<string> ColComboItems(string item) { return new List<string> { string.Empty, _Selected() }; }

        /// <summary> 自端末は登録できない </summary>
        protected override bool IsCellEditable(string termNo, string item) { return termNo != item; }

        protected override string CellGet(string termNo, TerminalDataList td, string item)
        {
            // Only the key's presence matters here; the stored values are not shown.
            return td.AddressBook.ContainsKey(item) ? _Selected() : string.Empty;
        }

        protected override void CellSet(string termNo, TerminalDataList td, string item, string value)
        {
            // Any value other than the registered text, empty included, removes the entry.
            if (value != _Selected())
            {
                td.AddressBook.Remove(item);
            }
            else if (!td.AddressBook.ContainsKey(item))
            {
                // A new entry gets two empty strings; an existing entry is left as it is, so its
                // stored values survive re-selecting the cell.
                td.AddressBook[item] = new List<string> { string.Empty, string.Empty };
            }
        }

        /// <summary>
        /// 保存前の確認
        /// </summary>
        public bool CheckAddressBook(SQLiteConnection SqlConn, ref string strMsg)
        {
            // Always passes with an empty message.
            strMsg = string.Empty;
            return true;
        }

        /// <summary>
        /// アドレス帳の保存
        /// </summary>
        public void SaveAddressBook(SQLiteConnection SqlConn)
        {
            string strMsg = string.Empty;
            // The message from the save is discarded.
            IsSaveEditRows(SqlConn, ref strMsg);
        }
    }
}
