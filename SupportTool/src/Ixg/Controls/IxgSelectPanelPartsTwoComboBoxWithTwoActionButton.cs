/*
 * A selection panel part with two labelled combo boxes and one button inside a group frame, and a
 * second button to the right of the frame. The constructor builds the designer controls and fills
 * the base lists _labelList, _comboBoxList and _buttonList. Positions in _labelList line up with
 * the values of ELabelIndexTwoComboBoxWithTwoActionButton. Each combo box and button then goes
 * through its base init callback. ReArrange lays out the frame, places btn2 on btn1's row past the
 * frame, and sizes the panel around both.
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
    /// （コンボボックス２つ＋ボタン２つ付き）
    /// </summary>
    public class IxgSelectPanelPartsTwoComboBoxWithTwoActionButton : IxgSelectPanelPartsBase
    {
        #region "メンバ"
        /// <summary>
        /// Released in Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpBorder;
        private SupportTool.Controls.BaseComboBoxNoEdit cmb1;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.Label lbl1;
        private QuaviLin.Controls.IxButton btn1;
        private SupportTool.Controls.BaseComboBoxNoEdit cmb2;
        /// <summary>
        /// The only control outside the frame; its right edge sets the panel width.
        /// </summary>
        private QuaviLin.Controls.IxButton btn2;

        /// <summary>
        /// ラベルコントロールインデックス定義(Index指定)
        /// </summary>
        public enum ELabelIndexTwoComboBoxWithTwoActionButton
        {
            /// <summary>グループ</summary>
            Group = 0,
            /// <summary>項目１</summary>
            ComboBox1 = 1,
            /// <summary>項目２</summary>
            ComboBox2 = 2,
            /// <summary>ボタン１</summary>
            Button1 = 3,
            /// <summary>ボタン２</summary>
            Button2 = 4
        }
        #endregion

        #region "コンストラクタ／デストラクタ"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IxgSelectPanelPartsTwoComboBoxWithTwoActionButton() : base()
        {
            // コンポーネント・ボードの初期化
            this.InitializeComponent();

            // ラベルの初期化
            this._labelList = new List<Control> { this.grpBorder, this.lbl1, this.lbl2, this.btn1, this.btn2 };

            // コンボボックス
            this._comboBoxList = new List<SupportTool.Controls.BaseComboBoxNoEdit> { this.cmb1, this.cmb2 };
            // Each combo box goes through the base _ComboBoxInit in list order, cmb1 before cmb2.
            this._comboBoxList.ForEach(this._ComboBoxInit);

            // Both buttons go through _ButtonInit, btn1 first.
            this._buttonList = new List<IxButton> { this.btn1, this.btn2 };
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
            // The frame is pinned at (5,5) before the base layout, because btn2's position is
            // derived from the frame's final bounds.
            this.grpBorder.Top = 5;

            // ラベルの位置と枠のサイズを確定させる
            base._ReArrangeControls(this.grpBorder, new List<List<Control>>
            {
                new List<Control> { this.lbl1, this.lbl2 },
                new List<Control> { this.cmb1, this.cmb2 },
                new List<Control> { null },
                new List<Control> { this.btn1 }
            }, true);

            // 選択リストを動かす
            var iTop = this.grpBorder.Top + this.btn1.Top;

            // ボタン
            this.btn2.Left = this.grpBorder.Left + this.grpBorder.Size.Width + 75;
            // btn2 starts 75 px past the frame's right edge and takes btn1's top in panel
            // coordinates; e.g. frame Left 5 and Width 228 give Left 308.
            this.btn2.Top = iTop;
            this.btn2.AutoSize = true;

            // 自コントロールサイズを変更
            this.Width = this.btn2.Right + 5;
            // The panel is sized to end 5 px past btn2 and 5 px below the frame; e.g. frame Bottom
            // 101 gives Height 106.
            this.Height = this.grpBorder.Bottom + 5;
        }
        #endregion

        #region "Designerのコード"
        /// <summary>
        /// コンテナを使用する場合、Disposeメソッドをオーバーライドしてコンポーネントのリストをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only if it is non-null; base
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
            this.grpBorder = new System.Windows.Forms.GroupBox();
            this.btn1 = new QuaviLin.Controls.IxButton();
            this.cmb2 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmb1 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.btn2 = new QuaviLin.Controls.IxButton();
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
            this.cmb1.TabIndex = 2;
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(8, 40);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(53, 12);
            this.lbl2.TabIndex = 1;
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
            // btn2
            // 
            this.btn2.Location = new System.Drawing.Point(242, 16);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(56, 23);
            this.btn2.TabIndex = 5;
            this.btn2.Text = "button2";
            this.btn2.UseVisualStyleBackColor = true;
            // 
            // IxgSelectPanelPartsTwoComboBoxWithTwoActionButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.grpBorder);
            this.Name = "IxgSelectPanelPartsTwoComboBoxWithTwoActionButton";
            this.Size = new System.Drawing.Size(314, 100);
            this.grpBorder.ResumeLayout(false);
            this.grpBorder.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
