/*
 * Puts one button and one annotation label in a group box and registers them with the base lists
 * so the shared button setup applies. ReArrange places the button above the label and sizes the
 * panel to the box with a 5-pixel margin.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QuaviLin.Controls;

namespace SupportTool.Ixg.Controls
{
	/// <summary>
	/// ボタン１つと注釈ラベルを持つパーツ（ラベル 0:グループ見出し 1:ボタン 2:注釈）
	/// </summary>
	public class IxgSelectPanelPartsOneActionButtonWithAnnotation : IxgSelectPanelPartsBase
	{
		private GroupBox grpBorder = new GroupBox();
		private IxButton btn1 = new IxButton();
		private Label lbl1 = new Label();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IxgSelectPanelPartsOneActionButtonWithAnnotation()
		{
			grpBorder.Controls.Add(btn1);
			grpBorder.Controls.Add(lbl1);
			Controls.Add(grpBorder);
			btn1.AutoSize = true;

			_labelList = new List<Control>() { grpBorder, btn1, lbl1 };
			_buttonList = new List<IxButton>() { btn1 };
			_buttonList.ForEach(_ButtonInit);
		}

		/// <summary>
		/// UIコントロールの再配置処理
		/// </summary>
		public override void ReArrange()
		{
			grpBorder.Left = 5;
			grpBorder.Top = 5;
			// Each inner list holds one control, so the button and the annotation label stack
			// vertically.
			_ReArrangeControls(grpBorder, new List<List<Control>> { new List<Control>() { btn1 }, new List<Control>() { lbl1 } });
			Width = grpBorder.Right + 5;
			Height = grpBorder.Bottom + 5;
		}
	}
}
