/*
 * Lists each terminal whose device type allows unlock-key setting. On OK, it writes one unlock
 * setting and up to two keys to every registered unlock target of each checked terminal. The
 * constructor fills the grid and inputs through the GridSelectDialog helpers. Apply validates the
 * input, then does all database and setting-file writes inside one transaction on a writable
 * connection, which the finally block closes. An exception reaches the base class's _Exec, which
 * shows it and keeps the dialog open.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

using QuaviLin.Commons;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Sql;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// 解錠キー一括設定ダイアログ。選択した端末の全ての解錠先に、同じ解錠設定と解錠キーを設定してDBと設定ファイルに保存する
    /// </summary>
    public class ElectricKeyBatchSettingDialog : GridSelectDialog
    {
        private const string COL_SELECT = "CONS_SELECT";
        /// <summary>
        /// Items come from ComboBoxItems.UnlockSet as key/value pairs. SelectedValue yields the
        /// Key, which Apply compares with "1" and "2".
        /// </summary>
        private readonly ComboBox cmbUnlock = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160, DisplayMember = "Value", ValueMember = "Key" };
        private readonly TextBox txtKey1 = new TextBox { Width = 100 };
        private readonly TextBox txtKey2 = new TextBox { Width = 100 };

        public ElectricKeyBatchSettingDialog()
            : base(SSConstLanguage.LanguageData.FuLblElectKeyUnlockOpe, SSConstLanguage.LanguageData.FuLblElectKeyUnlockOpeUnlockKey, 620, 520)
        {
            InitCols((COL_SELECT, MainDataList.HeaderCaptions["CONS_SELECT"].Code5, 50), ("BI_NODE_NO", MainDataList.HeaderCaptions["BI_NODE_NO"].Code5, 80),
                ("BI_DEVICE_NAME", MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5, 180), ("BI_DEVICE_TYPE", MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5, 120));
            CheckCol(COL_SELECT);
            cmbUnlock.DataSource = ComboBoxItems.UnlockSet.ToList();
            AddInput(SSConstLanguage.LanguageData.FuLblElectKeyUnlockOpe, cmbUnlock);
            AddInput(SSConstLanguage.LanguageData.DlgGridUnlockKey + "1", txtKey1);
            AddInput(SSConstLanguage.LanguageData.DlgGridUnlockKey + "2", txtKey2);
            foreach (var term in MainDataList.TerminalBaseList)
            {
                // A terminal whose type fails CanElectrickSetting gets no row, so Apply can only
                // pick supported terminals.
                var type = MainDataList.DeviceTypes[SSCommon.TBDataListRead(term.Value, "BI_DEVICE_TYPE")];
                if (Device.CanElectrickSetting(type.KeyName))
                {
                    AddRow(false, term.Key, SSCommon.TBDataListRead(term.Value, "BI_DEVICE_NAME"), type.TypeName);
                }
            }
        }

        protected override bool Apply()
        {
            // Collects the node numbers of checked data rows only; the range starts at Rows.Fixed,
            // so the header row is skipped.
            var terms = Enumerable.Range(gdList.Rows.Fixed, gdList.Rows.Count - gdList.Rows.Fixed).Where(r => IsChecked(r, COL_SELECT)).Select(r => GetText(r, "BI_NODE_NO")).ToList();
            if (terms.Count == 0)
            {
                SSCommon.MessageWarning(MessageCommon.MsgWarSelectTerNotSelect);
                return false;
            }
            // 解錠設定「1」はキーなし
            string strSelect = SSCommon.TryParseString(cmbUnlock.SelectedValue);
            string strKey1 = strSelect == "1" ? string.Empty : txtKey1.Text.Trim();
            string strKey2 = strSelect == "1" ? string.Empty : txtKey2.Text.Trim();
            var errChk = new ErrChkCommon();
            // Only setting "2" validates keys. Key 1 must pass the FU_IP_UNLOCK_SET_KEY input
            // rule, and key 2 is checked only when non-empty. Any other setting except "1" stores
            // the trimmed text unchecked.
            if (strSelect == "2" && (!errChk.IsInputItem("FU_IP_UNLOCK_SET_KEY", strKey1) || (strKey2 != string.Empty && !errChk.IsInputItem("FU_IP_UNLOCK_SET_KEY", strKey2))))
            {
                InputStyleList inputStyle = MainDataList.InputStyle["FU_IP_UNLOCK_SET_KEY"];
                // Fills the three placeholders with the rule's minimum length, its maximum length
                // and the key caption.
                SSCommon.MessageWarning(MessageCommon.MsgComWarKeyLengthOver.Replace("[strReplace1]", SSCommon.TryParseString(inputStyle.MinLength))
                    .Replace("[strReplace2]", SSCommon.TryParseString(inputStyle.MaxLength)).Replace("[strReplace3]", SSConstLanguage.LanguageData.DlgGridUnlockKey));
                return false;
            }

            SQLiteConnection SqlConn = null;
            try
            {
                SqlConn = SQLCommon.OpenDataBese(true);
                SQLCommon.Transaction(SqlConn, (_, trans) =>
                {
                    foreach (string strTermNo in terms)
                    {
                        TerminalDataList data = null;
                        SSCommon.SettingDataInit(ref data);
                        var unlockSet = new Dictionary<string, string>();
                        // unlockSet is loaded per terminal from the database, so targets not
                        // rewritten below keep their stored value.
                        SSCommon.DBUnlockDataRead(SqlConn, strTermNo, ref unlockSet);
                        // 登録済みの解錠先だけ更新する。キー2は対応機種の解錠先だけ
                        foreach (string strTarget in unlockSet.Keys.Where(MainDataList.TerminalBaseList.ContainsKey).ToList())
                        {
                            // The keys are copied with ToList above, because assigning
                            // unlockSet[strTarget] while enumerating the dictionary's live key
                            // collection would throw. Whether key 2 is kept depends on the
                            // target's own device type, not on the terminal being edited.
                            bool blnKey2 = Device.CanUnlockKey2Setting(MainDataList.DeviceTypes[MainDataList.TerminalBaseList[strTarget].TerminalData["BI_DEVICE_TYPE"]].KeyName);
                            // The value is setting, key 1 and key 2 joined by "&&&". For example,
                            // setting "2" with keys "1234" and "5678" gives "2&&&1234&&&" for a
                            // target without key-2 support.
                            unlockSet[strTarget] = strSelect + "&&&" + strKey1 + "&&&" + (blnKey2 ? strKey2 : string.Empty);
                        }
                        data.UnlockSet = unlockSet;
                        SSCommon.ReadWriteSettingFile(SqlConn, strTermNo, data, null, new List<string> { "FU" }, new List<string>(SQLConst.ListKey_UNLOCK_SOUND), MainDataList.SupportData.bConfigFileOutput);
                    }
                    // Commit runs only after every checked terminal has been written.
                    trans.Commit();
                });
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
            return true;
        }
    }
}
