/*
 * Places an editor five pixels right of its label, switching AutoSize on first so that the label's
 * Right edge matches its text.
 */
using System.Windows.Forms;

namespace SupportTool.Ixg.Controls
{
    public static class ControlHelper
    {
        /// <summary>
        /// ラベルとエディタを整列させます
        /// </summary>
        /// <param name="label">対象ラベルコントロール</param>
        /// <param name="editor">エディタコントロール</param>
        public static void ReArrangeLabelAndEditor(Control label, Control editor)
        {
            label.AutoSize = true;
            editor.Left = label.Right + 5;
        }
    }
}
