/*
 * Camera link event screen: each terminal's NwCameraInterLock entries, ordered by key, appear as
 * column pairs C1/E1, C2/E2 and so on, up to the largest entry count among loaded terminals.
 * Camera columns show number and name read-only, and only event columns with a record are
 * editable, writing element 2. The public paging methods wrap the base paging and then refresh the
 * second pair of paging buttons. UpdateGrid appends new events from the registration dialog, saves
 * the FU category and redraws the rows.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Displays
{
    /// <summary>
    /// ネットワークカメラ連動(イベント)一覧画面。端末ごとの連動設定(要素0:カメラ番号, 1:カメラ名, 2:イベント)を
    /// 登録順に「カメラ」「イベント」の2列ずつ表示し、イベントを編集する
    /// </summary>
    public class ListNwCameraEvent : ListTermColsBase
    {
        private const string COL_CAMERA = "C";
        private const string COL_EVENT = "E";

        public ListNwCameraEvent(SQLiteConnection SqlConn) : base(SqlConn, "FU_NW_CAMERA_REPORT_TONE_COUNT") { }

        /// <summary> 列は登録順(カメラ, イベント) </summary>
        protected override List<string> ColItems()
        {
            // Terminals with 2 and 3 records give 3, so columns C1, E1, C2, E2, C3, E3; with no
            // terminals the count is 0 and there are no columns.
            int count = m_TermData.Values.Select(x => x.NwCameraInterLock.Count).DefaultIfEmpty(0).Max();
            return Enumerable.Range(1, count).SelectMany(x => new[] { COL_CAMERA + x, COL_EVENT + x }).ToList();
        }

        /// <summary>
        /// Doubled because each record takes two columns.
        /// </summary>
        protected override int ColsInterval { get { return MainDataList.SupportData.iCols_interval_NwCamera_Event * 2; } }

        protected override List<string> SaveCategories { get { return new List<string> { "FU" }; } }

        /// <summary>
        /// Header shows only the position, e.g. E2 becomes 2.
        /// </summary>
        protected override string ColCaption(string item) { return item.Substring(1); }

        /// <summary> 列の連動設定(登録順) </summary>
        private static List<string> _Record(TerminalDataList td, string item)
        {
            // Column E2 maps to index 1, the second record in key order; ElementAtOrDefault gives
            // null when the terminal has fewer records.
            int index = SSCommon.TryParseInt32(item.Substring(1)) - 1;
            return td.NwCameraInterLock.OrderBy(x => x.Key).Select(x => x.Value).ElementAtOrDefault(index);
        }

        protected override bool IsCellEditable(string termNo, string item)
        {
            // The terminal must be loaded in m_TermData and have a record at that position.
            return item.StartsWith(COL_EVENT) && m_TermData.TryGetValue(termNo, out var td) && _Record(td, item) != null;
        }

        protected override string CellGet(string termNo, TerminalDataList td, string item)
        {
            List<string> record = _Record(td, item);
            if (record == null) return string.Empty;
            // Camera cells join number and name with a space.
            return item.StartsWith(COL_EVENT) ? SSCommon.GetArrayItem(record, 2) : SSCommon.GetArrayItem(record, 0) + " " + SSCommon.GetArrayItem(record, 1);
        }

        protected override void CellSet(string termNo, TerminalDataList td, string item, string value)
        {
            List<string> record = _Record(td, item);
            // Changes the list held in the dictionary, so td sees the new event without
            // reassigning it.
            if (record == null || !item.StartsWith(COL_EVENT)) return;
            while (record.Count < 3) record.Add(string.Empty);
            record[2] = value;
        }

        public void ColEventPrev(SQLiteConnection SqlConn) { ColPrev(SqlConn); CheckColsEventDispButton(); }

        public void ColEventNext(SQLiteConnection SqlConn) { ColNext(SqlConn); CheckColsEventDispButton(); }

        /// <summary>
        /// Pages to the event column of the given record number, e.g. 3 goes to E3.
        /// </summary>
        public void ColEventDisp(SQLiteConnection SqlConn, string strNo) { ColDisp(SqlConn, COL_EVENT + SSCommon.TryParseInt32(strNo)); CheckColsEventDispButton(); }

        public void CheckColsNwCameraDispButton() { CheckColsDispButton(); }

        /// <summary>
        /// イベント列送りボタンの状態
        /// </summary>
        public void CheckColsEventDispButton()
        {
            // Without the panel there are no buttons to update.
            var panel = ((Parent)ParentForm).m_SelLinkPanel?.m_BasePanel;
            if (panel == null) return;
            // Back is enabled once scrolled past the first column, forward while columns remain
            // beyond the visible window.
            panel.btnButtonColsPrev2.Enabled = m_ColStart > 0;
            panel.btnButtonColsNext2.Enabled = m_ColStart + m_ColCount < ColItems().Count;
        }

        /// <summary>
        /// 登録ダイアログで選んだイベントを端末に追加してDBに保存し、再表示する
        /// </summary>
        public void UpdateGrid(SQLiteConnection SqlConn, string strTermNo, List<List<string>> cameraEventList)
        {
            TerminalDataList td = null;
            SSCommon.SettingDataInit(ref td);
            // Reads the terminal afresh from the database rather than using m_TermData.
            SSCommon.IsDBDataMinimumRead(SqlConn, strTermNo, ref td, m_TreeKey, false);
            foreach (List<string> cameraEvent in cameraEventList)
            {
                // Each event takes the largest key plus one, starting at 0 when empty; lists are
                // copied so later changes to the input do not touch stored records.
                td.NwCameraInterLock[td.NwCameraInterLock.Keys.DefaultIfEmpty(-1).Max() + 1] = new List<string>(cameraEvent);
            }
            // Writes only the FU category settings.
            SSCommon.ReadWriteSettingFile(SqlConn, strTermNo, td, MainDataList.TerminalBaseList[strTermNo], SaveCategories, MainDataList.SupportData.bConfigFileOutput);
            // Rows are redrawn so the grid reflects the saved records.
            RefreshTerminalRowsDisp(SqlConn);
        }

        /// <summary>
        /// 追加した端末の行と、その最後のイベント列を表示する
        /// </summary>
        public void ScrollToNewEvent(SQLiteConnection SqlConn, string strTermNo, List<List<string>> cameraEventList)
        {
            for (int r = gdBase.Rows.Fixed; r < gdBase.Rows.Count; r++)
            {
                // Matches the row by its node number column.
                if (SSCommon.TryParseString(gdBase.GetData(r, "BI_NODE_NO")) == strTermNo)
                {
                    gdBase.TopRow = r;
                    // Shows the last event column, whose number equals the record count.
                    if (m_TermData.TryGetValue(strTermNo, out var td)) ColDisp(SqlConn, COL_EVENT + td.NwCameraInterLock.Count);
                    return;
                }
            }
        }

        /// <summary>
        /// 編集したイベントの保存
        /// </summary>
        public bool IsSaveNwCameraEvent(SQLiteConnection SqlConn, ref string strMsg)
        {
            // The base class saves the edited rows and fills strMsg.
            return IsSaveEditRows(SqlConn, ref strMsg);
        }
    }
}
