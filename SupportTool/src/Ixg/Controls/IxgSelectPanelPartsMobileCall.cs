/*
 * Builds a search-panel part with two group boxes. The left box holds a label, a text box and
 * three buttons for rows; the right box holds two labels, a combo box, a text box and three
 * buttons for columns. The constructor registers the controls in the base class's label,
 * combo-box, text-box and button lists and runs the base init helper on each entry. It then sets
 * captions from language data and fills the combo box from TouList. ReArrange lays out both boxes
 * with the base class's _ReArrangeControls, then moves and sizes some controls by hand and sizes
 * the panel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuaviLin;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.Controls;

namespace SupportTool.Ixg.Controls
{
	/// <summary>
	/// 帯コール番号調整画面用の、検索パネル
	/// QuaviLin.IxgSelectPanelボタン数を増やそうとしたが、行の調整や列の調整などのパートを分割するなどした方がいいと考え
	/// 本クラスは、携帯コール設定状況の専用パーツとして実装する
	/// </summary>
	public class IxgSelectPanelPartsMobileCall : IxgSelectPanelPartsBase
	{
		private System.ComponentModel.IContainer components;
		private GroupBox grpBorder1;							// 左側、行調整のグループ
		private QuaviLin.Controls.IxButton btn1;
		private QuaviLin.Controls.IxButton btn3;
		private QuaviLin.Controls.IxButton btn2;
		private Label lbl1;
		private BaseTextBoxNoEdit txt1;
		private GroupBox grpBorder2;							// 右側、列調整のグループ
		private BaseTextBoxNoEdit txt2;
		private QuaviLin.Controls.IxButton btn6;
		private QuaviLin.Controls.IxButton btn4;
		private Label lbl2;
		private QuaviLin.Controls.IxButton btn5;
		private Label lbl3;
		private BaseComboBoxNoEdit cmb1;

		/// <summary>
		/// コンボボックス操作ボタンに振り当てる番号の列挙型
		/// 直接数字と比較するより見やすくするために使用する
		/// </summary>
		public enum EButtonIndexMobileCall
		{
			/// <summary>
			/// These values follow the order of _buttonList (btn1 to btn6), so casting one to int
			/// gives that button's list index; reordering either one breaks the match.
			/// </summary>
			PrevBtnRow,
			NextBtnRow,
			DisplayBtnRow,				// 左側行調整用のボタンのインデックス
			PrevBtnCol,
			NextBtnCol,
			DisplayBtnCol,				// 右側列調整用のボタンのインデックス
		}

		/// <summary>
		/// ラベルに振り当てる番号の列挙型
		/// 直接数字と比較するより見やすくするために使用する
		/// </summary>
		public enum ELabelIndexMobileCall
		{
			/// <summary>
			/// These values follow the order of _labelList: two group boxes, then lbl1 to lbl3,
			/// then btn1 to btn6.
			/// </summary>
			Group1,
			Group2,
			LabelRow,
			LabelCol,
			LabelTou,
			PrevBtnRow,
			NextBtnRow,
			DisplayBtnRow,
			PrevBtnCol,
			NextBtnCol,
			DisplayBtnCol,
		}

		/// <summary>
		/// コンボボックスに振り当てる番号の列挙型
		/// 直接数字と比較するより見やすくするために使用する
		/// </summary>
		public enum EComboBoxIndexMobileCall
		{
			/// <summary>
			/// Index 0 of _comboBoxList, which is cmb1.
			/// </summary>
			TouNo,                      // 棟番号
		}

		/// <summary>
		/// テキストボックスに振り当てる番号の列挙型
		/// 直接数字と比較するより見やすくするために使用する
		/// </summary>
		public enum ETextBoxIndexMobileCall
		{
			/// <summary>
			/// These values follow _textBoxList: txt1, then txt2.
			/// </summary>
			LeftTextBox,
			RightTextBox,
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IxgSelectPanelPartsMobileCall()
		{
			//「コントロールのデザイナ作成に伴うユーザーコード」
			InitializeComponent();

			//ラベルの設定
			_labelList = new List<Control>()
			{
				this.grpBorder1,
				this.grpBorder2,
				this.lbl1,
				this.lbl2,
				this.lbl3,
				this.btn1,
				this.btn2,
				this.btn3,
				this.btn4,
				this.btn5,
				this.btn6,
			};

			//コンボボックスの設定
			_comboBoxList = new List<BaseComboBoxNoEdit>()
			{
				cmb1,
			};
			_comboBoxList.ForEach(_ComboBoxInit);

			//テキストボックスの設定
			_textBoxList = new List<BaseTextBoxNoEdit>(){ txt1, txt2 };
			_textBoxList.ForEach(_TextBoxInit);
			// Both text boxes get the numeric key handler here, so AddNumericStyleTextBox with
			// index 0 or 1 attaches it a second time and it runs twice per key.
			txt1.KeyPress += TxtNumeric_KeyPress;
            txt2.KeyPress += TxtNumeric_KeyPress;

			//利用ボタンの設定
			_buttonList = new List<IxButton>()
			{
				btn1,
				btn2,
				btn3,
				btn4,
				btn5,
				btn6,
            };
			_buttonList.ForEach(_ButtonInit);
			// With AutoSize on, each button's width follows the caption set below, so ReArrange
			// positions depend on the language data.
			_buttonList.ForEach(x => x.AutoSize = true);

			//各ラベルの接続
			this.lbl1.Text = SSConstLanguage.LanguageData.DlgCommonLblDispRows;
			this.lbl1.Font = new Font(SSCommon.g_DefaultFont, 12);
            this.btn1.Text = SSConstLanguage.LanguageData.DlgCommonBtnPrevDisp;
            this.btn2.Text = SSConstLanguage.LanguageData.DlgCommonBtnNextDisp;
            this.btn3.Text = SSConstLanguage.LanguageData.DlgCommonBtnTermDisp;

            this.lbl2.Text = SSConstLanguage.LanguageData.DlgCommonLblDispCols;
            this.lbl2.Font = new Font(SSCommon.g_DefaultFont, 12);
            this.lbl3.Text = SupportTool.ConfigFiles.MainDataList.HeaderCaptions["XX_TOU_NO"].Code1;
            this.btn4.Text = SSConstLanguage.LanguageData.DlgCommonBtnPrevDisp;
            this.btn5.Text = SSConstLanguage.LanguageData.DlgCommonBtnNextDisp;
            this.btn6.Text = SSConstLanguage.LanguageData.DlgCommonBtnTermDisp;

			// The keys are TOU_ID strings and the shown text is FullText(). ToDictionary throws if
			// two entries share a TOU_ID.
			this.ComboBoxDataSourceSet((int)EComboBoxIndexMobileCall.TouNo,
					SupportTool.Ixg.ConfigFiles.SystemDataList.TouList.ToDictionary(x => x.TOU_ID.ToString(), x => x.FullText()));
        }
		
		/// <summary>
		/// UIコントロールの再配置処理
		/// </summary>
		public override void ReArrange()
		{
            //// Grp1
            grpBorder1.Left = 5;
			grpBorder1.Top = 5;
			this._ReArrangeControls(grpBorder1,
						new List<List<Control>>
						{
							new List<Control>()
							{
								this.lbl1,
                                this.txt1,
                            },
							new List<Control>()
							{
								this.btn1,
							},
							new List<Control>()
							{
								this.btn2,
							},
							new List<Control>()
							{
								null,
								this.btn3
							},
						},
						true);
            // Stretches txt1 to end at btn3's left edge, e.g. txt1.Left 10 and btn3.Left 224 give
            // a width of 214. The Top aligns txt1 one pixel below btn3.
            txt1.Width = btn3.Left - txt1.Left;
            txt1.Top = btn3.Top + 1;

            //// Grp2
            grpBorder2.Left = 5;
            // This Left is provisional; it is replaced once grpBorder1's width is known.
            grpBorder2.Top = 5;
            this._ReArrangeControls(grpBorder2,
						new List<List<Control>>
						{
							new List<Control>()
							{
								this.lbl2,
                                this.lbl3,
                            },
							new List<Control>()
							{
								this.btn4,
                                this.cmb1,
                            },
							new List<Control>()
							{
								this.btn5,
                                this.txt2,
                            },
							new List<Control>()
							{
								null,
								this.btn6
							},
						},
						true);
			// Overrides the layout so btn5 sits 5 pixels right of btn4.
			btn5.Left = btn4.Right + 5;
            // Copies txt1's width, so the Grp1 block must run first.
            txt2.Width = txt1.Width;
            txt2.Top = btn6.Top + 1;
            // Puts btn6 flush against txt2's right edge.
            btn6.Left = txt2.Left + txt2.Width;

            // The group width is recomputed because btn6 moved after _ReArrangeControls ran.
            grpBorder2.Width = btn6.Right + 5;
			// Places the right box 20 pixels past the left one, e.g. Left 5 and width 300 give
			// 325.
			grpBorder2.Left = grpBorder1.Left + grpBorder1.Width + 20;

			//「この検索条件コントロールのサイズ設定」
			this.Width = grpBorder2.Right + 5;
			this.Height = grpBorder2.Bottom + 5;
		}

		/// <summary>
		/// テキストボックスを数値入力専用のスタイルに設定する(上位クラスで使用する)
		/// </summary>
		/// <param name="textBoxIndex">テキストボックスのインデックス</param>
		public void AddNumericStyleTextBox(int textBoxIndex)
		{
			// textBoxIndex indexes _textBoxList and must be 0 or 1 (ETextBoxIndexMobileCall). Each
			// call adds one more subscription.
			_textBoxList[textBoxIndex].KeyPress += TxtNumeric_KeyPress;
		}

		#region コンポーネント デザイナで生成されたコード

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpBorder1 = new System.Windows.Forms.GroupBox();
			this.txt1 = new SupportTool.Controls.BaseTextBoxNoEdit();
			this.btn3 = new QuaviLin.Controls.IxButton();
			this.btn1 = new QuaviLin.Controls.IxButton();
			this.lbl1 = new System.Windows.Forms.Label();
			this.btn2 = new QuaviLin.Controls.IxButton();
			this.grpBorder2 = new System.Windows.Forms.GroupBox();
			this.cmb1 = new SupportTool.Controls.BaseComboBoxNoEdit();
			this.lbl3 = new System.Windows.Forms.Label();
			this.txt2 = new BaseTextBoxNoEdit();
			this.btn6 = new QuaviLin.Controls.IxButton();
			this.btn4 = new QuaviLin.Controls.IxButton();
			this.lbl2 = new System.Windows.Forms.Label();
			this.btn5 = new QuaviLin.Controls.IxButton();
			this.grpBorder1.SuspendLayout();
			this.grpBorder2.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpBorder1
			// 
			this.grpBorder1.Controls.Add(this.txt1);
			this.grpBorder1.Controls.Add(this.btn3);
			this.grpBorder1.Controls.Add(this.btn1);
			this.grpBorder1.Controls.Add(this.lbl1);
			this.grpBorder1.Controls.Add(this.btn2);
			this.grpBorder1.Location = new System.Drawing.Point(8, 0);
			this.grpBorder1.Name = "grpBorder1";
			this.grpBorder1.Size = new System.Drawing.Size(300, 96);
			this.grpBorder1.TabIndex = 0;
			this.grpBorder1.TabStop = false;
			// 
			// txt1
			// 
			this.txt1.InputMask = "";
			this.txt1.KeyName = "";
			this.txt1.Location = new System.Drawing.Point(10, 42);
			this.txt1.Name = "txt1";
			this.txt1.Size = new System.Drawing.Size(48, 19);
			this.txt1.TabIndex = 3;
			// 
			// btn3
			// 
			this.btn3.Location = new System.Drawing.Point(224, 42);
			this.btn3.Name = "btn3";
			this.btn3.Size = new System.Drawing.Size(56, 23);
			this.btn3.TabIndex = 4;
			this.btn3.Text = "button3";
			this.btn3.UseVisualStyleBackColor = true;
			// 
			// btn1
			// 
			this.btn1.Location = new System.Drawing.Point(86, 16);
			this.btn1.Name = "btn1";
			this.btn1.Size = new System.Drawing.Size(56, 23);
			this.btn1.TabIndex = 1;
			this.btn1.Text = "button1";
			this.btn1.UseVisualStyleBackColor = true;
			// 
			// lbl1
			// 
			this.lbl1.AutoSize = true;
			this.lbl1.Location = new System.Drawing.Point(8, 16);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(41, 12);
			this.lbl1.TabIndex = 0;
			this.lbl1.Text = "表示行";
			// 
			// btn2
			// 
			this.btn2.Location = new System.Drawing.Point(152, 16);
			this.btn2.Name = "btn2";
			this.btn2.Size = new System.Drawing.Size(56, 23);
			this.btn2.TabIndex = 2;
			this.btn2.Text = "button2";
			this.btn2.UseVisualStyleBackColor = true;
			// 
			// grpBorder2
			// 
			this.grpBorder2.Controls.Add(this.cmb1);
			this.grpBorder2.Controls.Add(this.lbl3);
			this.grpBorder2.Controls.Add(this.txt2);
			this.grpBorder2.Controls.Add(this.btn6);
			this.grpBorder2.Controls.Add(this.btn4);
			this.grpBorder2.Controls.Add(this.lbl2);
			this.grpBorder2.Controls.Add(this.btn5);
			this.grpBorder2.Location = new System.Drawing.Point(327, 0);
			this.grpBorder2.Name = "grpBorder2";
			this.grpBorder2.Size = new System.Drawing.Size(483, 96);
			this.grpBorder2.TabIndex = 1;
			this.grpBorder2.TabStop = false;
			// 
			// cmb1
			// 
			this.cmb1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmb1.FormattingEnabled = true;
			this.cmb1.KeyName = "";
			this.cmb1.Location = new System.Drawing.Point(86, 44);
			this.cmb1.Name = "cmb1";
			this.cmb1.Size = new System.Drawing.Size(48, 20);
			this.cmb1.TabIndex = 4;
			// 
			// lbl3
			// 
			this.lbl3.AutoSize = true;
			this.lbl3.Location = new System.Drawing.Point(8, 47);
			this.lbl3.Name = "lbl3";
			this.lbl3.Size = new System.Drawing.Size(41, 12);
			this.lbl3.TabIndex = 3;
			this.lbl3.Text = "棟番号";
			// 
			// txt2
			// 
			this.txt2.InputMask = "";
			this.txt2.KeyName = "";
			this.txt2.Location = new System.Drawing.Point(224, 47);
			this.txt2.Name = "txt2";
			this.txt2.Size = new System.Drawing.Size(48, 19);
			this.txt2.TabIndex = 5;
			// 
			// btn6
			// 
			this.btn6.Location = new System.Drawing.Point(357, 47);
			this.btn6.Name = "btn6";
			this.btn6.Size = new System.Drawing.Size(56, 23);
			this.btn6.TabIndex = 6;
			this.btn6.Text = "button3";
			this.btn6.UseVisualStyleBackColor = true;
			// 
			// btn4
			// 
			this.btn4.Location = new System.Drawing.Point(86, 16);
			this.btn4.Name = "btn4";
			this.btn4.Size = new System.Drawing.Size(56, 23);
			this.btn4.TabIndex = 1;
			this.btn4.Text = "button1";
			this.btn4.UseVisualStyleBackColor = true;
			// 
			// lbl2
			// 
			this.lbl2.AutoSize = true;
			this.lbl2.Location = new System.Drawing.Point(8, 16);
			this.lbl2.Name = "lbl2";
			this.lbl2.Size = new System.Drawing.Size(41, 12);
			this.lbl2.TabIndex = 0;
			this.lbl2.Text = "表示列";
			// 
			// btn5
			// 
			this.btn5.Location = new System.Drawing.Point(152, 16);
			this.btn5.Name = "btn5";
			this.btn5.Size = new System.Drawing.Size(56, 23);
			this.btn5.TabIndex = 2;
			this.btn5.Text = "button2";
			this.btn5.UseVisualStyleBackColor = true;
			// 
			// IxgSelectPanelPartsMobileCall
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpBorder2);
			this.Controls.Add(this.grpBorder1);
			this.Name = "IxgSelectPanelPartsMobileCall";
			this.Size = new System.Drawing.Size(819, 100);
			this.grpBorder1.ResumeLayout(false);
			this.grpBorder1.PerformLayout();
			this.grpBorder2.ResumeLayout(false);
			this.grpBorder2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
