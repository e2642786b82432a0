/*
 * Base for the part panels placed in a select panel: derived parts register labels, buttons, combo
 * boxes, text boxes and check boxes in the lists here, the _…Init helpers wire up each control,
 * and public getters and setters reach a control by its position in those lists.
 * _ReArrangeControls lays controls out as a grid of columns and rows and can resize their parent
 * to fit. Button clicks and combo selection changes are re-raised as events carrying the control's
 * list index, and a combo change can be vetoed and rolled back.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using QuaviLin.Controls;
using SupportTool.Controls;

namespace SupportTool.Ixg.Controls
{
    using Commons = SupportTool.Commons;
    public class IxgSelectPanelPartsBase : UserControl
    {
        public enum ELabelIndex
        {
            Group,
            ComboBox1,
            ComboBox2,

            Button1,
        }

        private IContainer components;

        public List<Control> _labelList { get; set; } = new List<Control>();
        public List<IxButton> _buttonList { get; set; } = new List<IxButton>();
        protected List<BaseComboBoxNoEdit> _comboBoxList { get; set; } = new List<BaseComboBoxNoEdit>();
        /// <summary>
        /// Last accepted SelectedValue per combo box, read to roll back a cancelled change; keys
        /// are added by _ComboBoxInit.
        /// </summary>
        ConcurrentDictionary<BaseComboBoxNoEdit, string> _comboBoxOldSelectedValue = new ConcurrentDictionary<BaseComboBoxNoEdit, string>();
        public List<BaseTextBoxNoEdit> _textBoxList { get; set; } = new List<BaseTextBoxNoEdit>();
        public List<CheckBox> _checkBoxList { get; set; } = new List<CheckBox>();

        /// <summary>
        /// Pixel gaps added after each column (X) and each row (Y) by _ReArrangeControls.
        /// </summary>
        public const int MARGIN_X = 5;
        public const int MARGIN_Y = 5;

        public IxgSelectPanelPartsBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 「SelectPanel」にこの子パネルが登録された後に呼び出されます。押下履歴の時にパネルを再配置する時に使用されます。
        /// </summary>
        public virtual void ReArrange()
        {
            // Parts that are not overriding this throw, and IxgSelectPanel.ReArrange calls it on
            // every part it holds.
            throw new NotSupportedException($"{GetType().FullName}.{nameof(ReArrange)}");
        }
        /// <summary>
        /// Each inner list is one column, read top to bottom; null entries leave a gap and are
        /// skipped. An empty column makes col.Max throw.
        /// </summary>
        protected void _ReArrangeControls(Control parent, List<List<Control>> controls, bool resizeParent = true)
        {
            // X座標を再配置
            var xIndex = parent.Left + parent.Padding.Left;
            foreach (var col in controls)
            {
                var nextXIndex = xIndex;
                foreach (var item in col.Where(c => c != null))
                {
                    item.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                    item.Dock = DockStyle.None;
                    item.Left = xIndex;
                    _ResizeControl(item);
                }

                // The next column starts after the widest control in this one; e.g. start 3,
                // widths 40 and 60, gives 3 + 60 + 5 = 68.
                xIndex = nextXIndex + col.Max(c => c?.Width ?? 0) + MARGIN_X;
            }

            // Y座標を再配置
            var yIndex = parent.Top + parent.Padding.Top;
            if (parent is GroupBox)
            {
                // The first row is pushed 10 pixels further down only when the parent is a
                // GroupBox.
                yIndex += 10;
            }
            // Row i takes the i-th entry of every column long enough to have one; all of a row
            // share one Top, and the next row starts below its tallest member.
            for (var rowIndex = 0; rowIndex < controls.Max(x => x.Count); rowIndex++)
            {
                var nextYIndex = 0;
                foreach (var item in controls
                    .Where(c => c.Count > rowIndex && c[rowIndex] != null)
                    .Select(c => c[rowIndex]))
                {
                    item.Top = yIndex;
                    nextYIndex = Math.Max(nextYIndex, item.Bottom);
                }

                yIndex = nextYIndex + MARGIN_Y;
            }

            // サイズを再設定
            if (resizeParent)
            {
                var groupBoxTextSize = 0;
                if (parent is GroupBox groupBox)
                {
                    using (var stringfmt = new StringFormat())
                    {
                        stringfmt.HotkeyPrefix = (ShowKeyboardCues ? HotkeyPrefix.Show : HotkeyPrefix.Hide);
                        if (groupBox.RightToLeft == RightToLeft.Yes)
                            stringfmt.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

                        // The caption is measured with the same hotkey-prefix and right-to-left
                        // settings the GroupBox uses, wrapped at its client width, and 16 pixels
                        // are added.
                        Size textSize = Size.Ceiling(groupBox.CreateGraphics().MeasureString(groupBox.Text, groupBox.Font, groupBox.ClientRectangle.Width, stringfmt));
                        groupBoxTextSize = textSize.Width + 16;
                    }
                }
                // The parent is wide enough for both the caption and the rightmost child; e.g.
                // caption 50 gives 66 + horizontal padding 6 = 72, children reaching 100 with
                // right padding 3 give 103, so Width is 103.
                parent.Width = Math.Max(groupBoxTextSize + parent.Padding.Horizontal, controls.SelectMany(x => x).Max(x => x?.Right ?? 0) + parent.Padding.Right);
                parent.Height = controls.SelectMany(x => x).Max(x => x?.Bottom ?? 0) + parent.Padding.Bottom;
            }
        }
        /// <summary>
        /// Lets each control size itself before columns are measured; buttons only grow, and combo
        /// widths come from AdjustWidth.
        /// </summary>
        private void _ResizeControl(Control control)
        {
            switch (control)
            {
                case Label x:
                    x.AutoSize = true;
                    break;
                case BaseComboBoxNoEdit x:
                    x.AdjustWidth();
                    break;
                case BaseTextBoxNoEdit x:
                    x.AutoSize = true;
                    break;
                case CheckBox x:
                    x.AutoSize = true;
                    break;
                case IxButton x:
                    x.AutoSizeMode = AutoSizeMode.GrowOnly;
                    break;
            }
        }
        public void LabelSet(int index, string text)
        {
            _labelList[index].Text = text;
        }

        public delegate void ButtonClickDelegate(object sender, int index);
        public event ButtonClickDelegate ButtonClick;
        protected void _ButtonInit(IxButton btn)
        {
            btn.Click += _Btn_OnClick;
        }
        private void _Btn_OnClick(object sender, EventArgs e)
        {
            // The index is the button's position in _buttonList, or -1 if it was wired with
            // _ButtonInit but never added to the list.
            ButtonClick?.Invoke(this, _buttonList.IndexOf((IxButton)sender));
        }

        public delegate void ComboBoxSelectedValueChangingDelegate(object sender, int index, ref bool cancel, string oldValue, string newValue);
        public event ComboBoxSelectedValueChangingDelegate ComboBoxSelectedValueChanging;
        /// <summary>
        /// Set just before a cancelled change is rolled back, so the SelectedIndexChanged raised by
        /// that rollback is swallowed once instead of reaching subscribers.
        /// </summary>
        bool _comboBoxSelectedIndexChanging;
        protected void _ComboBoxInit(BaseComboBoxNoEdit cmb)
        {
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.FormattingEnabled = false;
            cmb.SelectedIndex = -1;
            cmb.SelectedIndexChanged += _ComboBoxOnSelectedIndexChanged;
            // GetOrAdd records null as the starting old value and keeps any value already stored
            // if the same combo is initialized again.
            _comboBoxOldSelectedValue.GetOrAdd(cmb, (string)null);
        }
        private void _ComboBoxOnSelectedIndexChanged(object sender, EventArgs e)
        {
            var cmb = (BaseComboBoxNoEdit)sender;
            if (_comboBoxSelectedIndexChanging)
            {
                _comboBoxSelectedIndexChanging = false;
                return;
            }

            // コールバック関数で別のイベントを起こすと、
            // 処理の途中で別のタスクがこの間数に入り込み、処理が時々コケる。
            // そこで、先に値をセットして処理が完結してから
            // コールバック関数で別のイベントを起こすようにする…
            //
            // その前にコールバック関数が拒否した場合、
            // 選択値を元に戻す必要があり、
            // そのために保存しておく古い値を更新する。
            var c = false;
            // Subscribers get the combo's list index, the last accepted value and the new one, and
            // set the ref flag to veto; SelectedValue must be a string or null, or the cast
            // throws.
            ComboBoxSelectedValueChanging?.Invoke(this, _comboBoxList.IndexOf(cmb), ref c, _comboBoxOldSelectedValue[cmb], (string)cmb.SelectedValue);
            if (c)
            {
                // コールバック関数でキャンセルされた場合、
                // 戻しで発火するコールバック関数を呼ばないようにフラグをセットする
                _comboBoxSelectedIndexChanging = true;
                // Restores the last accepted value; the old value stays as it was, so a later
                // change is compared against it again.
                cmb.SelectedValue = _comboBoxOldSelectedValue[cmb];
                return;
            }

            // 選択値を保存しておく
            _comboBoxOldSelectedValue[cmb] = (string)cmb.SelectedValue;
        }
        public string ComboBoxValueGet(int index)
        {
            return (string)_comboBoxList[index].SelectedValue;
        }
        public string ComboBoxTextGet(int index)
        {
            return _comboBoxList[index].Text;
        }

        /// <summary>
        /// 今設定されている選択値が、新しい「データソース」に含まれない場合は未選択（SelectedIndex=-1）になります。
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="dataSource"></param>
        protected void _ComboBoxDataSourceSet(BaseComboBoxNoEdit cmb, Dictionary<string, string> dataSource)
        {
            // The selection is read before SetItems so it can be put back if a key of the new
            // items matches it; e.g. selected "A" with new keys {A, B} stays "A", with {B} becomes
            // unselected.
            var selectedValue = (string)cmb.SelectedValue;
            cmb.SetItems(dataSource);
            if (dataSource.Any(x => (x.Key == selectedValue)))
            {
                cmb.SelectedValue = selectedValue;
            }
            else
            {
                cmb.SelectedIndex = -1;
            }
        }
        public void ComboBoxDataSourceSet(int index, Dictionary<string, string> dataSource)
        {
            _ComboBoxDataSourceSet(_comboBoxList[index], dataSource);
        }

        /// <summary>
        /// 「ComboBxValue」は「ID」型なので、「VALUE」ではないことに注意
        /// </summary>
        protected void _ComboBoxValueSet(ComboBox cmb, string value)
        {
            // The DataSource must be a DataTable with string columns ID and VALUE, otherwise the
            // cast or Field call throws; the value is matched against ID only.
            if (((DataTable)cmb.DataSource).AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Field<string>("ID"), x.Field<string>("VALUE"))).Any(x => x.Key == value))
            {
                cmb.SelectedValue = value;
            }
            else
            {
                cmb.SelectedIndex = -1;
            }
        }
        public void ComboBoxValueSet(int index, string value)
        {
            _ComboBoxValueSet(_comboBoxList[index], value);
        }

        protected void _TextBoxInit(BaseTextBoxNoEdit txt)
        {
            txt.Text = "";
        }
        public string TextBoxTextGet(int index)
        {
            return _textBoxList[index].Text;
        }
        public void TextBoxTextSet(int index, string text)
        {
            _textBoxList[index].Text = text;
        }

        protected void TxtNumeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                var inputString = e.KeyChar.ToString();
                const string isMatchString = "^[0-9]+$";

                // Backspace (char 8) always passes through untouched; any other key that is not a
                // single digit 0-9 is swallowed.
                if (e.KeyChar != 8) // input backspace
                {
                    if (!Regex.IsMatch(inputString, isMatchString))
                    {
                        e.Handled = true;
                    }
                    // テキストに「薄い色」のテキストである場合
                    else if (((TextBox)sender).ForeColor == Commons.SSConst.m_ColorThin)
                    {
                        // A digit typed into grey placeholder text clears that text and restores
                        // the normal colour before the digit is inserted.
                        if (!string.IsNullOrEmpty(((TextBox)sender).Text))
                        {
                            ((TextBox)sender).Text = string.Empty;
                        }
                        // 通常カラー（黒文字）に変更
                        ((TextBox)sender).ForeColor = Commons.SSConst.m_ColorDefault;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported through SSCommon.MessageError with the type and method
                // name rather than propagated out of the key handler.
                Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        protected void _CheckBoxInit(CheckBox chk)
        {
            chk.Checked = false;
        }

        public bool CheckBoxCheckedGet(int index)
        {
            return _checkBoxList[index].Checked;
        }
        public void CheckBoxCheckedSet(int index, bool check)
        {
            _checkBoxList[index].Checked = check;
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
