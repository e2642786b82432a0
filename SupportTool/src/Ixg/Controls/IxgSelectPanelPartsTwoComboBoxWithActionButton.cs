/*
 * Builds a search-panel part with one group box holding two labeled combo boxes and one action
 * button. The constructor registers these controls in the base class's lists and runs the base
 * init helpers on them. ReArrange places the group, lays out its controls through
 * _ReArrangeControls, and sizes the panel to the box.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using QuaviLin;
using QuaviLin.Controls;
using SupportTool.Controls;

namespace SupportTool.Ixg.Controls
{
	/// <summary>
	/// (単体でのテストは未実施)
	/// 検索タブの内容を棟・部屋番号が書かれたコンボボックスで表示するパーツと、
	/// そのコンボボックスの値を操作するボタンの値を持たせるためのパーツ
	/// 実装時点ではコンポーネント化されていないので、IxgSelectPanelPartsBaseを参照して実装してください
	/// </summary>
	public class IxgSelectPanelPartsTwoComboBoxWithActionButton : IxgSelectPanelPartsBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grpBorder;
		private BaseComboBoxNoEdit cmb1;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.Label lbl1;
		private IxButton btn1;
		private BaseComboBoxNoEdit cmb2;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IxgSelectPanelPartsTwoComboBoxWithActionButton()
		{
			//「コントロールのデザイナ作成に伴うユーザーコード」
			InitializeComponent();

			//ラベルの設定
			_labelList = new List<Control>()
			{
				this.grpBorder,

				this.lbl1,
				this.lbl2,

				this.btn1,
			};

			//コンボボックスの設定
			_comboBoxList = new List<BaseComboBoxNoEdit>()
			{
				this.cmb1,
				this.cmb2,
			};
			// The list order sets the combo-box indexes used by the base class: 0 is cmb1 and 1 is
			// cmb2.
			_comboBoxList.ForEach(_ComboBoxInit);
			
			//利用ボタンの設定
			_buttonList = new List<IxButton>()
			{
				this.btn1,
			};
			_buttonList.ForEach(_ButtonInit);
		}
		
		/// <summary>
		/// UIコントロールの再配置処理
		/// </summary>
		public override void ReArrange()
		{
			//「このグループコントロールの位置設定」
			grpBorder.Left = 5;
			grpBorder.Top = 5;

			//「コントロールを再配置する」
			this._ReArrangeControls(grpBorder,
						new List<List<Control>>
						{
							new List<Control>()
							{
								// Each inner list holds controls that the designer stacks top to
								// bottom in one column. In the third list null is the only entry,
								// and the leading null keeps btn1 out of the first position of its
								// list.
								this.lbl1, this.lbl2,
							},
							new List<Control>()
							{
								this.cmb1, this.cmb2,
							},
							new List<Control>()
							{
								null,
							},
							new List<Control>()
							{
								null, this.btn1
							},
						},
						true);

			//「この検索条件コントロールのサイズ設定」
			this.Width = grpBorder.Right + 5;
			// The panel size is the group box's bottom-right corner plus a 5-pixel margin.
			this.Height = grpBorder.Bottom + 5;
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
			this.grpBorder = new System.Windows.Forms.GroupBox();
			this.btn1 = new IxButton();
			this.cmb2 = new BaseComboBoxNoEdit();
			this.cmb1 = new BaseComboBoxNoEdit();
			this.lbl2 = new System.Windows.Forms.Label();
			this.lbl1 = new System.Windows.Forms.Label();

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
			this.lbl2.Text = "部屋番号";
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
			// IxgSelectPanelPartsTwoComboBoxWithActionButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpBorder);
			this.Name = "IxgSelectPanelPartsTwoComboBoxWithActionButton";
			this.Size = new System.Drawing.Size(248, 100);
			this.grpBorder.ResumeLayout(false);
			this.grpBorder.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
