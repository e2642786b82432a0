/*
 * Edits the list of IP terminals in the grid, where rows can be added, edited or marked for
 * deletion. Apply validates the numbers and saves names to IP-phone M_TERM records in one
 * transaction. It then rebuilds the in-memory IP terminal entries from the kept rows. A number
 * that existed before but is missing from the kept rows counts as deleted. That includes the old
 * number of a row that was renumbered or blanked.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

using DravoDex.Net.System.Data.Common;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Models;
using SupportTool.Sql;
using static QuaviLin.IxgConsts;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// IP端末登録ダイアログ。IP端末（番号、名前、ふりがな、設置場所）を追加・変更・削除し、DB（M_TERM）とIP端末一覧に保存する
    /// </summary>
    public class IPTermAddressCreate : GridSelectDialog
    {
        private const string COL_DELETE = "DELETE";
        /// <summary>
        /// Grid column names and keys of the in-memory terminal data, in display order after the
        /// delete column.
        /// </summary>
        private static readonly string[] _Keys = { "SI_IP_TERMINAL_NO", "SI_IP_TERMINAL_NAME", "SI_IP_TERMINAL_KANA", "SI_IP_TERMINAL_LOC" };

        public IPTermAddressCreate()
            : base(SSConstLanguage.LanguageData.DisplayTitleIPTermAddress, SSConstLanguage.LanguageData.TAddLblText_1, 640, 520)
        {
            InitCols((COL_DELETE, SSConstLanguage.LanguageData.DlgGridDelete, 50), (_Keys[0], SSConstLanguage.LanguageData.DlgGridNo, 100),
                (_Keys[1], MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5, 180), (_Keys[2], SSConstLanguage.LanguageData.DlgGridFurigana, 160), (_Keys[3], MainDataList.HeaderCaptions["BI_LOCATION"].Code5, 120));
            CheckCol(COL_DELETE);
            foreach (string strKey in _Keys)
            {
                // InitCols made every column read-only, so the four data columns are reopened for
                // editing here.
                gdList.Cols[strKey].AllowEditing = true;
                gdList.Cols[strKey].StyleNew.BackColor = SSConst.m_ColorEditable;
            }
            foreach (var term in MainDataList.IPTerminalList.Values)
            {
                // Each row starts unmarked for deletion, followed by the four stored values in
                // _Keys order.
                AddRow(new object[] { false }.Concat(_Keys.Select(x => (object)SSCommon.TBDataListRead(term, x))).ToArray());
            }
            var btnAdd = AddInput(SSConstLanguage.LanguageData.TAddLblText_2, new IxButton { Text = SSConstLanguage.LanguageData.TAddLblBtn_1, Size = new System.Drawing.Size(95, 28) });
            // New rows start blank. A row whose number stays empty is ignored by Apply.
            btnAdd.Click += (s, e) => _Exec(() => AddRow(false, string.Empty, string.Empty, string.Empty, string.Empty));
        }

        /// <summary>設置場所を登録する（設置場所グループ作成を開く）</summary>
        public void LocationCreate()
        {
            // The writable connection is handed to LocationGroupCreate and closed here once that
            // dialog returns, even if it throws.
            var SqlConn = SQLCommon.OpenDataBese(true);
            try
            {
                using (var dlg = new LocationGroupCreate(SqlConn))
                {
                    dlg.ShowDialog(this);
                }
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        protected override bool Apply()
        {
            // Kept rows are those not marked for deletion that have a non-empty number.
            var rows = Enumerable.Range(gdList.Rows.Fixed, gdList.Rows.Count - gdList.Rows.Fixed).Where(r => !IsChecked(r, COL_DELETE) && GetText(r, _Keys[0]) != string.Empty).ToList();
            var numbers = rows.Select(r => GetText(r, _Keys[0])).ToList();
            // Numbers must be digits only, must not clash with a main terminal number, and must be
            // unique. For example, two rows numbered 101 give one distinct value for two rows and
            // are rejected.
            if (numbers.Any(x => !x.All(char.IsDigit) || MainDataList.TerminalBaseList.ContainsKey(x)) || numbers.Distinct().Count() != numbers.Count)
            {
                SSCommon.MessageWarning(MessageCommon.MsgWarOverlapTerNumber);
                return false;
            }
            // Deleted numbers are existing entries missing from the kept rows; confirmation is
            // asked only when there are some.
            var deleted = MainDataList.IPTerminalList.Keys.Except(numbers).ToList();
            if (deleted.Count > 0 && SSCommon.MessageConfirm(SSConstLanguage.LanguageData.AddLblMsgIPTermDelete) != DialogResult.OK)
            {
                return false;
            }
            var SqlConn = SQLCommon.OpenDataBese(true);
            try
            {
                // Existing IP-phone records keyed by number decide below whether a kept row
                // updates a record or inserts a new one.
                var dbTerms = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(SqlConn, "TERM_KBN=@TERM_KBN", null, null, new SQLiteParameter("@TERM_KBN", (int)EDeviceKbn.IpPhone)).ToDictionary(x => x.TERM_NO_CD);
                SQLCommon.Transaction(SqlConn, (_, trans) =>
                {
                    // Deleted numbers that have no database record are skipped.
                    foreach (string strNo in deleted.Where(dbTerms.ContainsKey))
                    {
                        dbTerms[strNo].Delete(SqlConn);
                    }
                    foreach (int r in rows)
                    {
                        string strNo = GetText(r, _Keys[0]);
                        if (!dbTerms.TryGetValue(strNo, out var term))
                        {
                            term = new M_TERM { TERM_NO_CD = strNo, TERM_KBN = (int)EDeviceKbn.IpPhone };
                        }
                        term.TERM_NM = GetText(r, _Keys[1]);
                        term.TERM_KANA_NM = GetText(r, _Keys[2]);
                        // A TERM_ID of 0, as on a record created above, leads to an insert;
                        // otherwise the record is updated. Only the name and reading reach M_TERM,
                        // while the location column goes only to the in-memory entries below.
                        if (term.TERM_ID == 0)
                        {
                            term.Insert(SqlConn);
                        }
                        else
                        {
                            term.Update(SqlConn);
                        }
                    }
                    trans.Commit();
                });
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
            // The in-memory updates run only after the transaction has finished without an
            // exception.
            IpPhoneManager.DeleteIpPhoneList(deleted);
            foreach (int r in rows)
            {
                var data = new TerminalBaseDataList();
                foreach (string strKey in _Keys)
                {
                    SSCommon.TBDataAdd(ref data, strKey, GetText(r, strKey));
                }
                // Each kept row's entry is replaced by a new object built from the grid, so a
                // renumbered row appears under its new number.
                MainDataList.IPTerminalList[GetText(r, _Keys[0])] = data;
            }
            SSCommon.MessageComplete(MessageCommon.MsgIpTermAddrEntryUpdate);
            return true;
        }
    }
}
