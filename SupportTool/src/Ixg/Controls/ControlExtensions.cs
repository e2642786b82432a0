/*
 * Extension methods that walk a control tree to rebuild fonts, fill in caption texts from the
 * language data, and run input checks over InputCheckItem entries. GetAllControls is the shared
 * depth-first walk under the font and caption methods. Captions and checks both take the field
 * name from the part of the control name after its three-letter prefix.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuaviLin;
using SupportTool.Commons;

namespace SupportTool.Ixg.Controls
{
    public static class ControlExtensions
    {
        /// <summary>
        /// コントロールのフォント初期化
        /// </summary>
        /// <param name="control"></param>
        public static void FontInit(this Control control)
        {
            // The parent is rebuilt first, then each descendant in the order GetAllControls yields
            // them.
            _FontSet(control);

            if (control.HasChildren)
            {
                foreach (var item in GetAllControls(control))
                {
                    _FontSet(item);
                }
            }
        }

        /// <summary>
        /// ファクトリークラスを使用して直接フォントを設定する
        /// </summary>
        /// <param name="control"></param>
        private static void _FontSet(Control control)
        {
            var font = control.Font;
            // Only the size and style of the current font carry over; everything else comes from
            // SSCommon.FontCreate.
            control.Font = SSCommon.FontCreate(font.Size, font.Style);
        }

        /// <summary>
        /// 親コントロールの配下にある全ての子コントロールを列挙します。
        /// </summary>
        /// <param name="parent">親コントロール</param>
        /// <returns></returns>
        public static IEnumerable<Control> GetAllControls(this Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                // Each child is yielded before its own children, so a parent always comes before
                // its descendants, and the tree is read lazily as the caller enumerates.
                yield return control;
                foreach (var inner in GetAllControls(control)) { yield return inner; }
            }
        }

        /// <summary>
        /// プロパティファイルの各値をコントロールのテキストプロパティに適用する
        /// </summary>
        /// <param name="parent">親コントロール</param>
        /// <param name="exceptControls">除外するコントロール（複数可）</param>
        public static void InitializeControlsLabel(this Control parent, params Control[] exceptControls)
        {
            // Except filters only the flattened sequence, so the children of an excluded control
            // still get their captions.
            foreach (var control in parent.GetAllControls().Except(exceptControls))
            {
                control.InitializeControlLabel();
            }
        }

        /// <summary>
        /// プロパティファイルの各値をコントロールのテキストプロパティに適用する
        /// </summary>
        /// <param name="control">コントロール</param>
        public static void InitializeControlLabel(this Control control)
        {
            // Names shorter than three characters have no prefix and keep their text.
            if (control.Name.Length < 3)
            {
                return;
            }

            var prefix = control.Name.Substring(0, 3);
            switch (prefix)
            {
                case "lbl":
                case "grp":
                case "rdo":
                case "btn":
                case "chk":
                    // Example: lblUserName looks up UserName, while controls with any other prefix
                    // keep their text.
                    var name = control.Name.Substring(3);

                    // A public property of SSConstLanguage with that name is read from the
                    // LanguageData instance; otherwise the name is passed to LanguageData.Get as a
                    // key.
                    if (typeof(SSConstLanguage).GetProperty(name) is PropertyInfo property)
                    {
                        // 直接プロパティ指定の場合
                        control.Text = property.GetValue(SSConstLanguage.LanguageData) as string;
                    }
                    else
                    {
                        control.Text = SSConstLanguage.LanguageData.Get(name);
                    }
                    break;
            }
        }

        /// <summary>
        /// 入力チェックを行う
        /// </summary>
        /// <param name="parent">親コントロール</param>
        /// <param name="checkTargets">入力チェック対象</param>
        /// <returns></returns>
        public static IEnumerable<InputCheckItem> ControlsInputCheck(this Control parent, IEnumerable<InputCheckItem> checkTargets, IxgConsts.ELanguage? language = null)
        {
            var errChk = new SupportTool.Commons.ErrChkCommon();

            // Checks run lazily, only as the caller enumerates the result, and again on each
            // enumeration. Entries flagged VisibleOnly are skipped while their control is hidden.
            foreach (var target in checkTargets.Where(x => (!x.VisibleOnly) || x.InputControl.Visible))
            {
                // Example: txtMailAddress is checked as MailAddress, unless the KeyName of a
                // BaseTextBoxNoEdit replaces it below.
                var controlName = target.InputControl.Name.Substring(3);

                if (target.UseKeyNameProperty
                    && target.InputControl is SupportTool.Controls.BaseTextBoxNoEdit input
                    && !string.IsNullOrEmpty(input.KeyName))
                {
                    controlName = input.KeyName;
                }

                // 項目チェック
                switch (target.InputControl)
                {
                    case System.Windows.Forms.TextBox _textBox:
                        // A TextBox fails when CheckInputItem returns a message string; a null
                        // result fails the is-pattern and the loop moves on.
                        if (errChk.CheckInputItem(controlName, _textBox.Text, target.Label.Text, language) is string errorMessage)
                        {
                            target.ErrorMessage = errorMessage;
                            yield return target;
                            break;
                        }
                        continue;

                    case System.Windows.Forms.ComboBox _comboBox:
                        // A ComboBox fails only when nothing is selected. Its message puts the
                        // label text into the template and does not use the language argument.
                        if (_comboBox.SelectedIndex < 0)
                        {
                            target.ErrorMessage = SSConstLanguage.LanguageData.Get("MSG_ERR_FIELD_EMPTY").Replace("[ReplaceString]", target.Label.Text);
                            yield return target;
                        }
                        break;
                }
            }
        }
    }
}
