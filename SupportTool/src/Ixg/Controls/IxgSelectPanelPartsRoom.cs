/*
 * Builds a horizontal strip of four bordered groups plus a standalone button for room selection,
 * and lays them out left to right. The constructor registers the designer controls in the base
 * class's label, combo box, check box and button lists and passes each one to the matching base
 * initializer. ReArrange then places each group after the previous one with 20-pixel gaps and
 * sizes the whole control around them. GrpBorder2Enabled is read by ReArrange, so set it before
 * layout runs.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QuaviLin.Controls;
using SupportTool.Controls;

namespace SupportTool.Ixg.Controls
{
    /// <summary>
    /// モニターアドレス設定で使用する 部屋番号コンポーネント
    /// </summary>
    public partial class IxgSelectPanelPartsRoom : IxgSelectPanelPartsBase
    {

        #region パブリック非メソッド

        /// <summary>
        /// ボタン列挙
        /// </summary>
        public enum EBtnIndexRoom
        {
            /// <summary>
            /// Members follow the order of _buttonList built in the constructor: btn1, btn2, btn3.
            /// </summary>
            Button1,
            Button2,
            Button3
        }

        /// <summary>
        /// ラベル・グループ列挙
        /// </summary>
        public enum ELabelIndexRoom
        {
            /// <summary>
            /// Each member's position matches the entry at the same position in _labelList. The
            /// ComboBox members map to lbl1 to lbl4, the captions beside cmb1 to cmb4, so
            /// reordering either list shifts every later member.
            /// </summary>
            Group1,
            ComboBox1,
            ComboBox2,
            Group2,
            CheckBox1,
            CheckBox2,
            CheckBox3,
            Group3,
            CheckBox4,
            ComboBox3,
            ComboBox4,
            Button1,
            Group4,
            Button2,
            Button3
        }

        /// <summary>
        /// ② 設置チェック
        /// </summary>
        public bool GrpBorder2Enabled
        {
            // Only changes the flag. ReArrange reads it to decide whether grpBorder3 sits beside
            // grpBorder2 or covers it, so run ReArrange again after changing it.
            set { grpBorder2.Enabled = value; }
            get { return grpBorder2.Enabled; }
        }

        /// <summary>
        /// ④ ブランク表示
        /// </summary>
        public bool GrpBorder4Visible
        {
            // Hiding the group does not shrink the control, because ReArrange still takes the
            // width from grpBorder4.Right.
            set { grpBorder4.Visible = value; }
            get { return grpBorder4.Visible; }
        }
        #endregion


        #region スタック

        public IxgSelectPanelPartsRoom()
        {
            InitializeComponent();

            // Keep this order aligned with ELabelIndexRoom.
            _labelList = new List<Control>
            {
                grpBorder1,
                lbl1,
                lbl2,

                grpBorder2,
                chk1,
                chk2,
                chk3,

                grpBorder3,
                chk4,
                lbl3,
                lbl4,
                btn1,

                grpBorder4,
                btn2,
                btn3
            };

            _comboBoxList = new List<BaseComboBoxNoEdit>
            {
                cmb1, cmb2,
                
                cmb3, cmb4
            };

            _comboBoxList.ForEach(_ComboBoxInit);


            _checkBoxList = new List<CheckBox>()
            {
                chk1,
                chk2,
                chk3,
                chk4
            };

            _checkBoxList.ForEach(_CheckBoxInit);

            _buttonList = new List<IxButton>()
            {
                btn1,
                btn2,
                btn3
            };

            _buttonList.ForEach(_ButtonInit);
        }

        /// <summary>
        /// コンポーネントの位置を調整
        /// </summary>
        public override void ReArrange()
        {
            #region ボーダー棟番号
            grpBorder1.Left = 5;
            grpBorder1.Top = 5;
            // Inner lists are passed to _ReArrangeControls as separate groups: first the captions
            // lbl1 and lbl2, then their combo boxes cmb1 and cmb2.
            _ReArrangeControls(grpBorder1, new List<List<Control>>()
            {
                new List<Control>()
                {
                    lbl1, lbl2
                },

                new List<Control>()
                {
                    cmb1, cmb2
                }
            }, true);
            #endregion

            #region ボーダー設置チェック
            grpBorder2.Left = 5;
            grpBorder2.Top = 5;
            _ReArrangeControls(grpBorder2, new List<List<Control>>()
            {
                new List<Control>()
                {
                    chk1, chk2
                },

                new List<Control>()
                {
                    chk3
                }
            }, true);

            // Places the group 20 pixels right of grpBorder1; for example, Left 5 and Width 136
            // give 161. The extra 60 is added to whatever width _ReArrangeControls left, and the
            // height is copied so both groups line up.
            grpBorder2.Left = grpBorder1.Left + grpBorder1.Width + 20;
            grpBorder2.Top = 5;
            grpBorder2.Width = grpBorder2.Width + 60;
            grpBorder2.Height = grpBorder1.Height;

            #endregion

            #region ボーダー部屋番号
            grpBorder3.Left = 5;
            grpBorder3.Top = 5;
            _ReArrangeControls(grpBorder3, new List<List<Control>>()
            {
                new List<Control>()
                {
                    chk4
                },

                new List<Control>()
                {
                    lbl3, lbl4
                },
                new List<Control>()
                {
                    cmb3, cmb4
                }
            }, true);
            // When grpBorder2 is disabled, grpBorder3 takes its place and is brought to the front,
            // so it is drawn over the disabled group instead of leaving a gap.
            if (grpBorder2.Enabled == true)
            {
                grpBorder3.Left = grpBorder2.Left + grpBorder2.Width + 20;
                grpBorder3.Top = 5;   
            }
            else
            {
                grpBorder3.BringToFront();
                grpBorder3.Left = grpBorder2.Left;
                grpBorder3.Top = 5;
            }

            btn1.Left = grpBorder3.Left + grpBorder3.Width + 20;
            // Aligns btn1 vertically with lbl1, whose Top is relative to grpBorder1, hence the
            // sum.
            btn1.Top = grpBorder1.Top + lbl1.Top;

            #endregion

            #region ドット設定
            grpBorder4.Left = 5;
            grpBorder4.Top = 5;
            _ReArrangeControls(grpBorder4, new List<List<Control>>()
            {
                new List<Control>()
                {
                    btn2
                },

                new List<Control>()
                {
                    btn3
                }
            }, true);

            // Follows btn1 with the same 20-pixel gap and copies grpBorder1's height.
            grpBorder4.Left = btn1.Left + btn1.Width + 20;
            grpBorder4.Top = 5;

            grpBorder4.Height = grpBorder1.Height;

            #endregion

            // Sizes the control to end 5 pixels past the last group, with its height taken from
            // grpBorder1 alone.
            this.Width = grpBorder4.Right + 5;
            this.Height = grpBorder1.Bottom + 5;
        }
        #endregion
    }
}
