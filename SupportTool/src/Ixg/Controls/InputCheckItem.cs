/*
 * Describes one field for ControlsInputCheck: the label whose text names the field in messages,
 * the control to check, and two flags. ErrorMessage is filled in when the check fails. The Add
 * extension lets a List of these be filled with collection-initializer entries such as { label,
 * control }.
 */
using System.Windows.Forms;
using QuaviLin;
using SupportTool.Commons;

namespace SupportTool.Ixg.Controls
{
    public class InputCheckItem
    {
        /// <summary>
        /// ラベル
        /// </summary>
        public Label Label { get; }
        
        /// <summary>
        /// 入力コントロール
        /// </summary>
        public Control InputControl { get; }

        /// <summary>
        /// 表示されているもののみチェック
        /// </summary>
        public bool VisibleOnly { get; }

        /// <summary>
        /// keyNameプロパティを使用する
        /// </summary>
        public bool UseKeyNameProperty { get; }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Both flags default to false, so by default hidden controls are still checked and the key
        /// comes from the control name.
        /// </summary>
        public InputCheckItem(Label label, Control inputControl, bool visibleOnly = false, bool useKeyNameProperty = false)
        {
            this.Label = label;
            this.InputControl = inputControl;
            this.VisibleOnly = visibleOnly;
            this.UseKeyNameProperty = useKeyNameProperty;
        }
    }

    public static class InputCheckItemExtensions
    {
        public static void Add(this System.Collections.Generic.List<InputCheckItem> list, Label label, Control inputControl, bool visibleOnly = false, bool useKeyNameProperty = false)
        {
            list.Add(new InputCheckItem(label, inputControl, visibleOnly, useKeyNameProperty));
        }
    }
}
