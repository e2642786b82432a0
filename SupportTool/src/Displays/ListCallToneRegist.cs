/*
 * Ring tone screen: each row is a terminal and each column a caller terminal number, with cell
 * text stored directly in the row terminal's RingToneKind dictionary keyed by caller. Only the CA
 * category is written on save.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using SupportTool.ConfigFiles;

namespace SupportTool.Displays
{
    /// <summary>
    /// 呼出音登録画面（端末ごとに、呼出元の端末別の呼出音種別を設定する）
    /// </summary>
    public class ListCallToneRegist : ListTermColsBase
    {
        public ListCallToneRegist(SQLiteConnection SqlConn) : base(SqlConn, "CA_AUTO_ANSWER") { }

        /// <summary> 列は呼出元の端末番号 </summary>
        protected override List<string> ColItems() { return MainDataList.TerminalBaseList.Keys.ToList(); }

        protected override int ColsInterval { get { return MainDataList.SupportData.iCols_interval_Tone_Regist; } }

        protected override List<string> SaveCategories { get { return new List<string> { "CA" }; } }

        protected override string CellGet(string termNo, TerminalDataList td, string item)
        {
            return td.RingToneKind.TryGetValue(item, out var value) ? value : string.Empty;
        }

        protected override void CellSet(string termNo, TerminalDataList td, string item, string value)
        {
            // A null or empty value deletes the caller's entry rather than storing an empty
            // string, so blank cells leave no key.
            if (string.IsNullOrEmpty(value)) td.RingToneKind.Remove(item);
            else td.RingToneKind[item] = value;
        }
    }
}
