/*
 * A selection panel part with two labelled combo boxes and a button inside a group frame, and to
 * the right of the frame a labelled text box followed by two more buttons. The constructor builds
 * the designer controls and fills the base lists _labelList, _comboBoxList, _textBoxList and
 * _buttonList. Positions in _labelList line up with the values of
 * ELabelIndexTwoComboBoxOneTextBoxWithThreeActionButton. Each combo box, text box and button then
 * goes through its base init callback. ReArrange lays out the frame through the base
 * _ReArrangeControls, places the outside controls from the frame's resulting size, and then
 * resizes the panel to enclose them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QuaviLin.Controls;

using SupportTool.Commons;

namespace SupportTool.Ixg.Controls
{
    /// <summary>
    /// IXG用　機器選択部品クラス
    /// （コンボボックス２つ＋テキストボックス１つ＋ボタン３つ付き）
    /// </summary>
    public class IxgSelectPanelPartsTwoComboBoxOneTextBoxWithThreeActionButton : IxgSelectPanelPartsBase
    {
        #region "メンバ"
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpBorder;
        private SupportTool.Controls.BaseComboBoxNoEdit cmb1;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.Label lbl1;
        private QuaviLin.Controls.IxButton btn1;
        private SupportTool.Controls.BaseComboBoxNoEdit cmb2;
        private QuaviLin.Controls.IxButton btn3;
        private QuaviLin.Controls.IxButton btn2;
        /// <summary>
        /// The only text box; the constructor also gives it the TxtNumeric_KeyPress handler.
        /// </summary>
        private SupportTool.Controls.BaseTextBoxNoEdit txt1;
        private System.Windows.Forms.Label lbl3;

        /// <summary>
        /// ラベルコントロールインデックス定義(Index指定)
        /// </summary>
        public enum ELabelIndexTwoComboBoxOneTextBoxWithThreeActionButton
        {
            /// <summary>グループ</summary>
            Group = 0,
            /// <summary>項目１</summary>
            ComboBox1 = 1,
            /// <summary>項目２</summary>
            ComboBox2 = 2,
            /// <summary>テキストボックス</summary>
            TextBox1 = 3,
            /// <summary>ボタン１</summary>
            Button1 = 4,
            /// <summary>ボタン２</summary>
            Button2 = 5,
            /// <summary>ボタン３</summary>
            Button3 = 6
        }
        #endregion

        #region "コンストラクタ／デストラクタ"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IxgSelectPanelPartsTwoComboBoxOneTextBoxWithThreeActionButton() : base()
        {
            // コンポーネント・ボードの初期化
            this.InitializeComponent();

            // ラベルの初期化
            this._labelList = new List<Control> { this.grpBorder, this.lbl1, this.lbl2, this.lbl3, this.btn1, this.btn2, this.btn3 };

            // コンボボックス
            this._comboBoxList = new List<SupportTool.Controls.BaseComboBoxNoEdit> { this.cmb1, this.cmb2 };
            // Each combo box goes through the base _ComboBoxInit in list order, so cmb1 is
            // initialised before cmb2.
            this._comboBoxList.ForEach(this._ComboBoxInit);

            // テキスト
            this._textBoxList = new List<SupportTool.Controls.BaseTextBoxNoEdit> { this.txt1 };
            this._textBoxList.ForEach(this._TextBoxInit);
            // Hooked after _TextBoxInit has run, so this handler is added after anything that
            // initialisation subscribes.
            this.txt1.KeyPress += TxtNumeric_KeyPress;

            // ボタン
            this._buttonList = new List<IxButton> { this.btn1, this.btn2, this.btn3 };
            this._buttonList.ForEach(this._ButtonInit);
        }

        #endregion

        #region "部品自動整形処理"
        /// <summary>
        /// 部品自動整形処理
        /// </summary>
        /// <remarks>
        /// Y方向、X方向の順で並べる
        /// </remarks>
        public override void ReArrange()
        {
            // 枠が出てから
            this.grpBorder.Left = 5;
            // The frame is pinned at (5,5) first because every outside control below is positioned
            // from its Left, Top and Size after the base layout.
            this.grpBorder.Top = 5;

            // 枠内のラベルとコンボボックスの整形
            base._ReArrangeControls(this.grpBorder, new List<List<Control>>
            {
                new List<Control> { this.lbl1, this.lbl2 },
                new List<Control> { this.cmb1, this.cmb2 },
                new List<Control> { null },
                new List<Control> { this.btn1 }
            }, true);

            // 選択リストを動かす
            var iTop = this.grpBorder.Top + this.btn1.Top;

            // 枠外のテキスト置きを動かす
            this.txt1.Left = this.grpBorder.Left + this.grpBorder.Size.Width + 75;
            // cmb1.Top is relative to the frame, so the frame's Top is added to align txt1 with
            // the first combo box in panel coordinates; e.g. frame Top 5 and cmb1.Top 16 give 21.
            this.txt1.Top = this.grpBorder.Top + this.cmb1.Top;
            // txt1 takes the width of lbl3, an AutoSize label, so the box is as wide as its
            // caption.
            this.txt1.Width = this.lbl3.Width;
            this.txt1.AutoSize = true;
            this.lbl3.Left = this.grpBorder.Left + this.grpBorder.Size.Width + 75;
            // lbl3 shares txt1's Left, 75 px past the frame's right edge, and sits 5 px above the
            // box; e.g. txt1.Top 21 and lbl3.Height 12 give 4.
            this.lbl3.Top = this.txt1.Top - (lbl3.Height + 5);
            
            // ボタン
            this.btn2.Left = this.txt1.Left + this.txt1.Size.Width + 15; 
            // iTop is btn1's top converted to panel coordinates, so btn2 and btn3 line up with the
            // button inside the frame.
            this.btn2.Top = iTop;
            this.btn2.AutoSize = true;
            
            // Buttons are chained with 15 px gaps, each reading the previous button's width after
            // AutoSize; e.g. btn2 Left 400 and Width 56 put btn3 at 471.
            this.btn3.Left = this.btn2.Left + this.btn2.Size.Width + 15;
            this.btn3.Top = iTop;
            this.btn3.AutoSize = true;

            // 自コントロールサイズを変更
            this.Width = this.btn3.Right + 5;
            // The panel ends 5 px past btn3's right edge and 5 px below the frame; e.g. frame Top
            // 5 and Height 96 give Bottom 101 and panel Height 106.
            this.Height = this.grpBorder.Bottom + 5;
        }

        /// <summary>
        /// Adds the key-press handler to the text box at the given position in _textBoxList; here
        /// only index 0 exists, and any other index throws ArgumentOutOfRangeException.
        /// </summary>
        public void AddNumericStyleTextBox(int textBoxIndex)
        {
            this._textBoxList[textBoxIndex].KeyPress += TxtNumeric_KeyPress;
        }

        #endregion

        #region "Designerのコード"
        /// <summary>
        /// コンテナを使用する場合、Disposeメソッドをオーバーライドしてコンポーネントのリストをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only if it was created; base
            // disposal always follows.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpBorder = new System.Windows.Forms.GroupBox();
            this.btn1 = new QuaviLin.Controls.IxButton();
            this.cmb2 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmb1 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.btn3 = new QuaviLin.Controls.IxButton();
            this.btn2 = new QuaviLin.Controls.IxButton();
            this.txt1 = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lbl3 = new System.Windows.Forms.Label();
            this.grpBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBorder
            // 
            this.grpBorder.Controls.Add(this.btn1);
            this.grpBorder.Controls.Add(this.cmb2);
            this.grpBorder.Controls.Add(this.cmb1);
            this.grpBorder.Controls.Add(this.lbl2);
            this.grpBorder.Controls.Add(this.lbl1);
            this.grpBorder.Location = new System.Drawing.Point(8, 0);
            this.grpBorder.Name = "grpBorder";
            this.grpBorder.Size = new System.Drawing.Size(228, 96);
            this.grpBorder.TabIndex = 0;
            this.grpBorder.TabStop = false;
            // 
            // btn1
            // 
            this.btn1.Location = new System.Drawing.Point(136, 16);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(76, 23);
            this.btn1.TabIndex = 4;
            this.btn1.Text = "button1";
            this.btn1.UseVisualStyleBackColor = true;
            // 
            // cmb2
            // 
            this.cmb2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmb2.FormattingEnabled = true;
            this.cmb2.KeyName = "";
            this.cmb2.Location = new System.Drawing.Point(80, 40);
            this.cmb2.Name = "cmb2";
            this.cmb2.Size = new System.Drawing.Size(48, 20);
            this.cmb2.TabIndex = 3;
            // 
            // cmb1
            // 
            this.cmb1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmb1.FormattingEnabled = true;
            this.cmb1.KeyName = "";
            this.cmb1.Location = new System.Drawing.Point(80, 16);
            this.cmb1.Name = "cmb1";
            this.cmb1.Size = new System.Drawing.Size(48, 20);
            this.cmb1.TabIndex = 1;
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(8, 40);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(53, 12);
            this.lbl2.TabIndex = 2;
            this.lbl2.Text = "端末番号";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(8, 16);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(41, 12);
            this.lbl1.TabIndex = 0;
            this.lbl1.Text = "棟番号";
            // 
            // btn3
            // 
            this.btn3.Location = new System.Drawing.Point(366, 16);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(56, 23);
            this.btn3.TabIndex = 4;
            this.btn3.Text = "button3";
            this.btn3.UseVisualStyleBackColor = true;
            // 
            // btn2
            // 
            this.btn2.Location = new System.Drawing.Point(304, 16);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(56, 23);
            this.btn2.TabIndex = 3;
            this.btn2.Text = "button2";
            this.btn2.UseVisualStyleBackColor = true;
            // 
            // txt1
            // 
            this.txt1.InputMask = "";
            this.txt1.KeyName = "";
            this.txt1.Location = new System.Drawing.Point(242, 42);
            this.txt1.Name = "txt1";
            this.txt1.Size = new System.Drawing.Size(48, 19);
            this.txt1.TabIndex = 2;
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(242, 21);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(53, 12);
            this.lbl3.TabIndex = 1;
            this.lbl3.Text = "入力項目";
            // 
            // IxgSelectPanelPartsTwoComboBoxOneTextBoxWithThreeActionButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl3);
            this.Controls.Add(this.txt1);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.grpBorder);
            this.Name = "IxgSelectPanelPartsTwoComboBoxOneTextBoxWithThreeActionButton";
            this.Size = new System.Drawing.Size(438, 100);
            this.grpBorder.ResumeLayout(false);
            this.grpBorder.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
