/*
 * Dialog that lists notification triggers, each with a check box, and on apply writes each check
 * to the visibility of every matching list column. The constructor adds one row per SIF trigger
 * key that has at least one header column, keeping the key in a hidden KIND column. Apply expands
 * that key again through _Keys into all its group or destination columns. m_Sif picks the SIF or
 * mail column name pattern, while the trigger key list is the same in both modes.
 */
using System.Collections.Generic;
using System.Linq;

using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// トリガ情報通知選択ダイアログ。一覧に表示するトリガを選ぶ（SIF: FU_SIF_[トリガ]_[グループ]、メール: FU_[トリガ]_[宛先]の列の表示）
    /// </summary>
    public class TriggerSelect : GridSelectDialog
    {
        private const string COL_SELECT = "CONS_SELECT";
        private const string SIF_PREFIX = "FU_SIF_";
        private readonly bool m_Sif;

        /// <param name="blnSif">true:SIF設定のトリガ、false:メール送信のトリガ</param>
        public TriggerSelect(bool blnSif)
            : base(SSConstLanguage.LanguageData.SelTriggerLblDisplayTitle, SSConstLanguage.LanguageData.SelTriggerLblText_1, 460, 520)
        {
            m_Sif = blnSif;
            // The KIND column has width 0 and is hidden next; it carries the SIF key that Apply
            // reads back.
            InitCols((COL_SELECT, MainDataList.HeaderCaptions["CONS_SELECT"].Code5, 50), ("TRIGGER", SSConstLanguage.LanguageData.SelTriggerLblList, 340), ("KIND", string.Empty, 0));
            CheckCol(COL_SELECT);
            gdList.Cols["KIND"].Visible = false;
            foreach (string strSifKey in SSConst.arySIFTriggerKeyName)
            {
                var keys = _Keys(strSifKey);
                // Triggers with no existing column are left out of the list.
                if (keys.Count > 0)
                {
                    // The first column's visibility sets the initial check, and the caption falls
                    // back to the raw key when no header caption exists.
                    AddRow(MainDataList.HeaderStyles[keys[0]].Visible, MainDataList.HeaderCaptions.TryGetValue(strSifKey, out var caption) ? caption.Code3 : strSifKey, strSifKey);
                }
            }
        }

        /// <summary>トリガ（SIFのグループ01のキー）の全グループ・全宛先の列キー</summary>
        private List<string> _Keys(string strSifKey)
        {
            // Assumes the key starts with the prefix and has an underscore after it; for
            // FU_SIF_KIND_01 this takes KIND.
            string strKind = strSifKey.Substring(SIF_PREFIX.Length, strSifKey.LastIndexOf('_') - SIF_PREFIX.Length);
            // Tries indexes 1 to 99: SIF names end in a zero-filled pair such as _01, mail names
            // in the plain number such as _1, and only names present in HeaderStyles are kept.
            return Enumerable.Range(1, 99)
                .Select(i => m_Sif ? SIF_PREFIX + strKind + "_" + SSCommon.ZeroFillFormat(i, 2) : "FU_" + strKind + "_" + i)
                .Where(MainDataList.HeaderStyles.ContainsKey).ToList();
        }

        protected override bool Apply()
        {
            for (int r = gdList.Rows.Fixed; r < gdList.Rows.Count; r++)
            {
                foreach (string strKey in _Keys(GetText(r, "KIND")))
                {
                    // Every column of a trigger gets the same visibility, so a partly shown
                    // trigger becomes fully shown or fully hidden.
                    MainDataList.HeaderStyles[strKey].Visible = IsChecked(r, COL_SELECT);
                }
            }
            // Always accepts; no validation is done.
            return true;
        }
    }
}
