/*
 * A panel that lays out a card format combo box, a facility code text box, their two labels, and
 * two buttons for writing to and reading from the unlock card setting. The constructor creates the
 * controls and puts them into the base class lists `_labelList`, `_comboBoxList`, `_buttonList`
 * and `_textBoxList`, then runs the base init helpers on each control. `ReArrange` places the
 * controls in one row, left to right, and sizes the panel to fit them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using QuaviLin;
using QuaviLin.Controls;
using SupportTool.Controls;

namespace SupportTool.Ixg.Controls
{
    /// <summary>解錠用カード設定一括Panelの共同処理クラス</summary>
    public class IxgSelectPanelPartsUnlockCardBulkSetting : IxgSelectPanelPartsBase
    {
        /// <summary>解錠用カード設定一括で使用するボタンのIndex</summary>
        public enum EButtonIndexUnlockCardBulkSetting
        {
            /// <summary>解錠用カード設定に登録ボタン</summary>
            CardRegistration,
            /// <summary>解錠用カード設定から読込ボタン</summary>
            CardRead
        }

        /// <summary>解錠用カード設定一括で使用するコンボボックスのIndex</summary>
        public enum EComboBoxIndexUnlockCardBulkSetting
        {
            /// <summary>カードフォーマット</summary>
            CardFormat
        }

        /// <summary>解錠用カード設定一括で使用するテキストボックスのIndex</summary>
        public enum ETextBoxIndexUnlockCardBulkSetting
        {
            /// <summary>施設コード</summary>
            FacilityCd
        }

        /// <summary>
        /// Created in `InitializeComponent` and disposed in `Dispose`.
        /// </summary>
        private IContainer components;
        private IxButton btnPANEL_BTN_UNLOCK_CARD_READ;
        private BaseTextBoxNoEdit txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD;
        private BaseComboBoxNoEdit cmbSG_CMB_UNLOCK_CARD_FORMAT;
        private Label lblSG_CMB_UNLOCK_CARD_FORMAT;
        private Label lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD;
        private IxButton btnPANEL_BTN_UNLOCK_CARD_REGISTRATION;

        /// <summary>コンストラクタ</summary>
        public IxgSelectPanelPartsUnlockCardBulkSetting()
        {
            // This must run first, because every later line uses the fields it creates.
            InitializeComponent();
            this.FontInit();
            this.InitializeControlsLabel();

            // The two buttons are in this list and also in `_buttonList`, so both base lists
            // handle them.
            _labelList = new List<System.Windows.Forms.Control> { lblSG_CMB_UNLOCK_CARD_FORMAT, lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD, btnPANEL_BTN_UNLOCK_CARD_REGISTRATION, btnPANEL_BTN_UNLOCK_CARD_READ };

            // コンボボックス
            _comboBoxList = new List<BaseComboBoxNoEdit> { cmbSG_CMB_UNLOCK_CARD_FORMAT };
            _comboBoxList.ForEach(_ComboBoxInit);

            // ボタン
            _buttonList = new List<IxButton> { btnPANEL_BTN_UNLOCK_CARD_REGISTRATION, btnPANEL_BTN_UNLOCK_CARD_READ };
            _buttonList.ForEach(btn =>
            {
                _ButtonInit(btn);

                // 大きさ自動調整
                btn.AutoSize = true;
            });

            // テキストボックス
            _textBoxList = new List<BaseTextBoxNoEdit> { txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD };
            _textBoxList.ForEach(_TextBoxInit);

            // テキストボックスで数字のみの入力ができるようにイベント追加
            txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.KeyPress += TxtNumeric_KeyPress;
            txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>コントロールを再配置する</summary>
        public override void ReArrange()
        {
            // カードフォーマット(1列目)
            int ytop = lblSG_CMB_UNLOCK_CARD_FORMAT.Top;
            // Only the label's top from the designer (16) is kept, and the whole row is aligned to
            // it.
            lblSG_CMB_UNLOCK_CARD_FORMAT.Left = 5;
            lblSG_CMB_UNLOCK_CARD_FORMAT.Top = ytop;

            cmbSG_CMB_UNLOCK_CARD_FORMAT.Left = lblSG_CMB_UNLOCK_CARD_FORMAT.Left;
            cmbSG_CMB_UNLOCK_CARD_FORMAT.Top = lblSG_CMB_UNLOCK_CARD_FORMAT.Bottom + 5;

            // 施設コード
            lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Left = Math.Max(lblSG_CMB_UNLOCK_CARD_FORMAT.Right, cmbSG_CMB_UNLOCK_CARD_FORMAT.Right) + 20;
            lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Top = ytop;

            txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Left = lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Left;
            // With the designer sizes, this gives 16+12+5=33.
            txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Top = lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Bottom + 5;

            // 解錠用カード設定に登録
            btnPANEL_BTN_UNLOCK_CARD_REGISTRATION.Left = Math.Max(lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Right, txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Right) + 20;
            btnPANEL_BTN_UNLOCK_CARD_REGISTRATION.Top = ytop;

            // 解錠用カード設定から読込
            btnPANEL_BTN_UNLOCK_CARD_READ.Left = btnPANEL_BTN_UNLOCK_CARD_REGISTRATION.Right + 20;
            btnPANEL_BTN_UNLOCK_CARD_READ.Top = ytop;

            // With the designer sizes, the panel becomes 455+143+5=603 wide and 33+19+5=57 high,
            // replacing the 589×100 size set in `InitializeComponent`.
            Width = btnPANEL_BTN_UNLOCK_CARD_READ.Right + 5;
            Height = txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Bottom + 5;
        }

        protected override void Dispose(bool disposing)
        {
            // `components` is null if `InitializeComponent` never ran.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// `ReArrange` replaces the locations set here, except the format label's top.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnPANEL_BTN_UNLOCK_CARD_READ = new IxButton();
            this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD = new BaseTextBoxNoEdit();
            this.cmbSG_CMB_UNLOCK_CARD_FORMAT = new BaseComboBoxNoEdit();
            this.lblSG_CMB_UNLOCK_CARD_FORMAT = new Label();
            this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD = new Label();
            this.btnPANEL_BTN_UNLOCK_CARD_REGISTRATION = new IxButton();
            this.SuspendLayout();
            // 
            // btnPANEL_BTN_UNLOCK_CARD_READ
            // 
            this.btnPANEL_BTN_UNLOCK_CARD_READ.Location = new Point(430, 14);
            this.btnPANEL_BTN_UNLOCK_CARD_READ.Name = "btnPANEL_BTN_UNLOCK_CARD_READ";
            this.btnPANEL_BTN_UNLOCK_CARD_READ.Size = new Size(143, 23);
            this.btnPANEL_BTN_UNLOCK_CARD_READ.TabIndex = 6;
            this.btnPANEL_BTN_UNLOCK_CARD_READ.Text = "解錠用カード設定から読込";
            this.btnPANEL_BTN_UNLOCK_CARD_READ.UseVisualStyleBackColor = true;
            // 
            // txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD
            // 
            this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.InputMask = "";
            this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.KeyName = "SG_TEXTBOX_UNLOCK_CARD_FACILITY_CD";
            this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Language = null;
            this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Location = new Point(215, 32);
            this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Name = "txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD";
            this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Size = new Size(67, 19);
            this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.TabIndex = 4;
            // 
            // cmbSG_CMB_UNLOCK_CARD_FORMAT
            // 
            this.cmbSG_CMB_UNLOCK_CARD_FORMAT.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbSG_CMB_UNLOCK_CARD_FORMAT.FormattingEnabled = true;
            this.cmbSG_CMB_UNLOCK_CARD_FORMAT.KeyName = "SG_CMB_UNLOCK_CARD_FORMAT";
            this.cmbSG_CMB_UNLOCK_CARD_FORMAT.Location = new Point(22, 32);
            this.cmbSG_CMB_UNLOCK_CARD_FORMAT.Name = "cmbSG_CMB_UNLOCK_CARD_FORMAT";
            this.cmbSG_CMB_UNLOCK_CARD_FORMAT.Size = new Size(187, 20);
            this.cmbSG_CMB_UNLOCK_CARD_FORMAT.TabIndex = 2;
            // 
            // lblSG_CMB_UNLOCK_CARD_FORMAT
            // 
            this.lblSG_CMB_UNLOCK_CARD_FORMAT.AutoSize = true;
            this.lblSG_CMB_UNLOCK_CARD_FORMAT.Location = new Point(22, 16);
            this.lblSG_CMB_UNLOCK_CARD_FORMAT.Name = "lblSG_CMB_UNLOCK_CARD_FORMAT";
            this.lblSG_CMB_UNLOCK_CARD_FORMAT.Size = new Size(83, 12);
            this.lblSG_CMB_UNLOCK_CARD_FORMAT.TabIndex = 1;
            this.lblSG_CMB_UNLOCK_CARD_FORMAT.Text = "カードフォーマット";
            // 
            // lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD
            // 
            this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.AutoSize = true;
            this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Location = new Point(213, 16);
            this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Name = "lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD";
            this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Size = new Size(56, 12);
            this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.TabIndex = 3;
            this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD.Text = "施設コード";
            // 
            // btnPANEL_BTN_UNLOCK_CARD_REGISTRATION
            // 
            this.btnPANEL_BTN_UNLOCK_CARD_REGISTRATION.Location = new Point(288, 14);
            this.btnPANEL_BTN_UNLOCK_CARD_REGISTRATION.Name = "btnPANEL_BTN_UNLOCK_CARD_REGISTRATION";
            this.btnPANEL_BTN_UNLOCK_CARD_REGISTRATION.Size = new Size(136, 23);
            this.btnPANEL_BTN_UNLOCK_CARD_REGISTRATION.TabIndex = 5;
            this.btnPANEL_BTN_UNLOCK_CARD_REGISTRATION.Text = "解錠用カード設定に登録";
            this.btnPANEL_BTN_UNLOCK_CARD_REGISTRATION.UseVisualStyleBackColor = true;
            // 
            // IxgSelectPanelPartsUnlockCardBulkSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD);
            this.Controls.Add(this.lblSG_CMB_UNLOCK_CARD_FORMAT);
            this.Controls.Add(this.cmbSG_CMB_UNLOCK_CARD_FORMAT);
            this.Controls.Add(this.txtSG_TEXTBOX_UNLOCK_CARD_FACILITY_CD);
            this.Controls.Add(this.btnPANEL_BTN_UNLOCK_CARD_READ);
            this.Controls.Add(this.btnPANEL_BTN_UNLOCK_CARD_REGISTRATION);
            this.Name = "IxgSelectPanelPartsUnlockCardBulkSetting";
            this.Size = new Size(589, 100);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
