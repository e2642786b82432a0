using System.Windows.Forms;
using SupportTool.Displays;

namespace SupportTool.Commons
{
    /// <summary>
    /// 入力チェックの共通定義
    /// </summary>
    public static class InputCheckCommon
    {
        /// <summary>システム名 (フォルダ名になる) に使えない文字</summary>
        public static readonly char[] g_FraudStrings = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        /// <summary>非表示の列もチェックする画面か (列をページ送りする画面は、表示していない列にも編集した値がある)</summary>
        public static bool IsNotVisibleCheckForm(Form form) => form is IChildDisplayColPaging;
    }
}
