/*
 * Helpers that close the guide help form and show the generic selector dialog modally. The dialog
 * path closes the help form before showing and returns the confirmed key or null.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SupportTool.Ixg.Dialogs;
using SupportTool.Commons;

namespace SupportTool.Ixg.Controls
{
    /// <summary>
    /// Formユーティリティ
    /// </summary>
    public static class FormUtil
    {
        /// <summary>
        /// ガイド用フォームを閉じます。
        /// </summary>
        public static void GuideHelpClose()
        {
            // Does nothing when SSCommon.frmHelp holds no form.
            SSCommon.frmHelp?.Close();
        }

        /// <summary>
        /// 汎用セレクター確認ダイアログを表示
        /// </summary>
        /// <param name="dialogTitles">ダイアログタイトル</param>
        /// <param name="keyValues">キー・値リスト</param>
        /// <param name="selectedKey">初期選択キー</param>
        /// <param name="selectConfirmHandler">選択確定時の処理(nullの場合はOKボタンで確定)</param>
        /// <returns>確定したキー</returns>
        public static object GenericSelectorDialogShow(string[] dialogTitles
                , IDictionary<object, string> keyValues
                , object selectedKey
                , GenericSelectorButtonDialog.SelectConfirmDelegate selectConfirmHandler
                , IWin32Window dialogOwner = null)
        {
            // The dialog lives only for this call, and the using block disposes it on every return
            // path.
            using (var frm = new GenericSelectorButtonDialog(dialogTitles
                                                            , keyValues
                                                            , selectedKey
                                                            , selectConfirmHandler))
            {
                // ガイド用フォームを閉じる
                GuideHelpClose();

                // Any result other than OK, such as Cancel or closing the window, gives null
                // instead of a key.
                if (frm.ShowDialog(dialogOwner) != DialogResult.OK)
                {
                    return null;
                }

                // SelectKey is read before the using block disposes the dialog.
                return frm.SelectKey;
            }
        }
    }
}
