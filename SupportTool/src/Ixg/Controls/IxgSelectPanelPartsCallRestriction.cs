/*
 * Builds the call-restriction selection part: a group box holding a row-count label, a digits-only
 * text box and three buttons, with two link labels, a fourth button and a combo box beside it. The
 * constructor puts these controls into the base class lists, and that order fixes the indexes the
 * enums name and that ButtonClick and the Get/Set methods use. ReArrange lays out the group box
 * with the base column layout, then places the outside controls from the resulting group box and
 * button geometry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QuaviLin.Controls;
using SupportTool.Controls;

namespace SupportTool.Ixg.Controls
{
    using Commons = SupportTool.Commons;
    /// <summary>
    /// The index enums below map to positions in the lists filled in the constructor.
    /// </summary>
    public class IxgSelectPanelPartsCallRestriction : IxgSelectPanelPartsBase
    {
        /// <summary>
        /// LabelSet takes these values as indexes into _labelList, which also holds the four
        /// buttons, so button captions can be changed through LabelSet as well.
        /// </summary>
        public enum ELabelIndexCallRestriction
        {
            Group1,
            LabelRow,
            LabelDisplaySettings,
            LabelJump,
            PrevBtnRow,
            NextBtnRow,
            DisplayBtnRow,
            ScheduledisplaysettingsBtn,
        }
        /// <summary>
        /// Matches the order of _buttonList, and these indexes are what ButtonClick reports.
        /// </summary>
        public enum EButtonIndexCallRestriction
        {
            PrevBtnRow,
            NextBtnRow,
            DisplayBtnRow,
            ScheduleDisplaySettingsBtn,
        }
        /// <summary>
        /// ComboBoxValueGet, ComboBoxTextGet, ComboBoxDataSourceSet and ComboBoxValueSet take these
        /// values as indexes into _comboBoxList.
        /// </summary>
        public enum EComboBoxIndexCallRestriction
        {
            TouNo,
            Jump,
        }
        public enum ETextBoxIndexCallRestriction
        {
            LeftTextBox,
        }

        private IContainer components;
        private GroupBox grpBorder1;
        private Label lbl1;
        private IxButton btn1;
        private IxButton btn3;
        private IxButton btn2;
        private BaseTextBoxNoEdit txt1;
        private BaseComboBoxNoEdit cmb1;
        private Label lbl2;
        private Label lbl3;
        private IxButton btn4;

        public IxgSelectPanelPartsCallRestriction()
        {
            // Must run first, because the lists below capture the control fields, which stay null
            // until InitializeComponent creates them.
            InitializeComponent();

            // 使用するLabel
            _labelList = new List<Control>() {
                grpBorder1,
                lbl1,
                lbl2,
                lbl3,
                btn1, btn2, btn3, btn4,
            };

            // 使用するボタン
            _buttonList = new List<IxButton>() { btn1, btn2, btn3, btn4 };
            // Each Click goes to the base handler, which raises ButtonClick with the button's
            // position in _buttonList, for example 2 for btn3.
            _buttonList.ForEach(_ButtonInit);
            // AutoSize is turned on here. ReArrange later sets GrowOnly, so a button never shrinks
            // below its designer size.
            _buttonList.ForEach(x => x.AutoSize = true);

            // ラベルテキスト
            lbl1.Text = Commons.SSConstLanguage.LanguageData.DlgCommonLblDispRows; //"表示行";
            lbl1.Font = new Font(Commons.SSCommon.g_DefaultFont, 12);       // Windows によって通常のフォントが異なる対策
            btn1.Text = Commons.SSConstLanguage.LanguageData.DlgCommonBtnPrevDisp; //"前表示";
            btn2.Text = Commons.SSConstLanguage.LanguageData.DlgCommonBtnNextDisp; //"次表示";
            btn3.Text = Commons.SSConstLanguage.LanguageData.DlgCommonBtnTermDisp; //"期間表示";
            lbl2.Text = Commons.SSConstLanguage.LanguageData.SelLinkChange; //"[表示設定]";
            lbl2.Font = new Font(Commons.SSCommon.g_DefaultFont, 9);
            btn4.Text = Commons.SSConstLanguage.LanguageData.SelScheduleLblDisplayTitle; //"予定表示設定";
            lbl3.Text = Commons.SSConstLanguage.LanguageData.SelLinkJump; //"[関連項目ジャンプ]";
            lbl3.Font = new Font(Commons.SSCommon.g_DefaultFont, 9);

            // 使用するコンボボックス
            _comboBoxList = new List<BaseComboBoxNoEdit>() { cmb1 };
            // Besides hooking the change handler, this sets cmb1 to DropDownList, turns
            // FormattingEnabled back off after the designer turned it on, and clears the
            // selection.
            _comboBoxList.ForEach(_ComboBoxInit);

            // 使用するTextBox
            _textBoxList = new List<BaseTextBoxNoEdit>() { txt1 };
            _textBoxList.ForEach(_TextBoxInit);
            // Limits txt1 to digits and backspace through the base class handler.
            txt1.KeyPress += TxtNumeric_KeyPress;
        }

        /// <summary>
        /// パネルの全部品
        /// </summary>
        public override void ReArrange()
        {
            // 
            // 部品の再配置
            // 
            grpBorder1.Left = 5;
            grpBorder1.Top = 5;
            // lbl1 sits above txt1 in the first column. btn1 and btn2 share the first row. The
            // null places btn3 in the second row, to the right of btn2.
            _ReArrangeControls(grpBorder1, new List<List<Control>>()
            {
                new List<Control>() { lbl1, txt1 },
                new List<Control>() { btn1 },
                new List<Control>() { btn2 },
                new List<Control>() { null, btn3 },
            });
            // This runs after the layout because it uses btn3's final position. The text box is
            // widened to reach btn3, and it moves 1 pixel down to line up with it.
            txt1.Width = btn3.Left - txt1.Left;
            // For example, with txt1.Left at 8 and btn3.Left at 120, txt1 becomes 112 wide and
            // fills the space under btn1 and btn2.
            txt1.Top = btn3.Top + 1;

            // The link label and buttons sit 20 pixels to the right of the group box. Their widths
            // are the sum of btn1 and btn2.
            lbl2.Left = grpBorder1.Left + grpBorder1.Width + 20;
            lbl2.Top = lbl1.Top;
            btn4.Left = grpBorder1.Left + grpBorder1.Width + 20;
            btn4.Width = btn1.Width + btn2.Width;
            // btn4 starts 5 pixels above btn1's bottom, so a btn1.Bottom of 50 gives btn4 a Top of
            // 45.
            btn4.Top = btn1.Bottom - 5;

            // lbl3 and cmb1 form a further column 20 pixels right of btn4, on the same rows as
            // lbl2 and btn4.
            lbl3.Left = btn4.Right + 20;
            lbl3.Top = lbl1.Top;
            cmb1.Left = btn4.Right + 20;
            cmb1.Width = btn1.Width + btn2.Width;
            cmb1.Top = btn1.Bottom - 5;
            // The part is sized to fit the rightmost controls, which are lbl3 and cmb1.
            Width = Math.Max(lbl3.Right, cmb1.Right) + MARGIN_X;
            // Height comes from the group box alone, so the controls outside it do not change it.
            Height = grpBorder1.Bottom + MARGIN_Y;
        }

        /// <summary>
        /// 入力を数字のみに制限した「TextBox」を追加
        /// </summary>
        public void AddNumericStyleTextBox(int textBoxIndex)
        {
            // Each call adds another subscription to the same base handler on the indexed text
            // box.
            _textBoxList[textBoxIndex].KeyPress += TxtNumeric_KeyPress;
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // This disposes only this class's own components container, and base.Dispose then
            // disposes the base class's separate container and the child controls.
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
            this.components = new Container();
            this.grpBorder1 = new GroupBox();
            this.txt1 = new BaseTextBoxNoEdit();
            this.btn3 = new IxButton();
            this.btn1 = new IxButton();
            this.lbl1 = new Label();
            this.btn2 = new IxButton();
            this.cmb1 = new BaseComboBoxNoEdit();
            this.lbl2 = new Label();
            this.lbl3 = new Label();
            this.btn4 = new IxButton();
            this.grpBorder1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBorder1
            // 
            this.grpBorder1.Controls.Add(this.txt1);
            this.grpBorder1.Controls.Add(this.btn3);
            this.grpBorder1.Controls.Add(this.btn1);
            this.grpBorder1.Controls.Add(this.lbl1);
            this.grpBorder1.Controls.Add(this.btn2);
            this.grpBorder1.Location = new Point(8, 0);
            this.grpBorder1.Name = "grpBorder1";
            this.grpBorder1.Size = new Size(300, 96);
            this.grpBorder1.TabIndex = 0;
            this.grpBorder1.TabStop = false;
            // 
            // txt1
            // 
            this.txt1.InputMask = "";
            this.txt1.KeyName = "";
            this.txt1.Location = new Point(10, 42);
            this.txt1.Name = "txt1";
            this.txt1.Size = new Size(48, 19);
            this.txt1.TabIndex = 3;
            // 
            // btn3
            // 
            this.btn3.Location = new Point(224, 42);
            this.btn3.Name = "btn3";
            this.btn3.Size = new Size(56, 23);
            this.btn3.TabIndex = 4;
            this.btn3.Text = "button3";
            this.btn3.UseVisualStyleBackColor = true;
            // 
            // btn1
            // 
            this.btn1.Location = new Point(86, 16);
            this.btn1.Name = "btn1";
            this.btn1.Size = new Size(56, 23);
            this.btn1.TabIndex = 1;
            this.btn1.Text = "button1";
            this.btn1.UseVisualStyleBackColor = true;
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new Point(8, 16);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new Size(41, 12);
            this.lbl1.TabIndex = 0;
            this.lbl1.Text = "表示行";
            // 
            // btn2
            // 
            this.btn2.Location = new Point(152, 16);
            this.btn2.Name = "btn2";
            this.btn2.Size = new Size(56, 23);
            this.btn2.TabIndex = 2;
            this.btn2.Text = "button2";
            this.btn2.UseVisualStyleBackColor = true;
            // 
            // cmb1
            // 
            this.cmb1.BackColor = Color.White;
            this.cmb1.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmb1.FormattingEnabled = true;
            this.cmb1.KeyName = "";
            this.cmb1.Location = new Point(398, 42);
            this.cmb1.Name = "cmb1";
            this.cmb1.Size = new Size(48, 20);
            this.cmb1.TabIndex = 4;
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new Point(329, 12);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new Size(61, 12);
            this.lbl2.TabIndex = 1;
            this.lbl2.Text = "[表示設定]";
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new Point(396, 12);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new Size(97, 12);
            this.lbl3.TabIndex = 2;
            this.lbl3.Text = "[関連項目ジャンプ]";
            // 
            // btn4
            // 
            this.btn4.Location = new Point(331, 42);
            this.btn4.Name = "btn4";
            this.btn4.Size = new Size(56, 23);
            this.btn4.TabIndex = 3;
            this.btn4.Text = "button4";
            this.btn4.UseVisualStyleBackColor = true;
            // 
            // IxgSelectPanelPartsCallRestriction
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btn4);
            this.Controls.Add(this.lbl3);
            this.Controls.Add(this.cmb1);
            this.Controls.Add(this.grpBorder1);
            this.Controls.Add(this.lbl2);
            this.Name = "IxgSelectPanelPartsCallRestriction";
            this.Size = new Size(788, 100);
            this.grpBorder1.ResumeLayout(false);
            this.grpBorder1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
