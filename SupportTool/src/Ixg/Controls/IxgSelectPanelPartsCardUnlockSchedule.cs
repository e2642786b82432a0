/*
 * Builds the card unlock schedule filter panel. One group box holds the labels, combo boxes and
 * buttons, which are registered in the base class lists for the shared combo and button setup and
 * for layout. The building combo is filled from SystemDataList.TouList. The individual start and
 * end combos offer 1 to 16 and are preselected from the saved schedule data. The terminal and
 * jump-to combos are not filled here. ReArrange lays the controls out in label/input pairs and
 * sizes the panel around the group box.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Ixg.ConfigFiles;

namespace SupportTool.Ixg.Controls
{
	/// <summary>
	/// カード解錠スケジュール画面の絞り込みパーツ
	/// コンボボックス 0:棟 1:端末 2:個別表示開始 3:個別表示終了 4:飛び先、ボタン 0:端末確定 1:スケジュール選択 2:表示期間変更
	/// </summary>
	public class IxgSelectPanelPartsCardUnlockSchedule : IxgSelectPanelPartsBase
	{
		/// <summary>個別スケジュールの最大番号</summary>
		private const int _INDIVIDUAL_MAX = 16;

		private GroupBox grpBorder = new GroupBox();
		private Label lbl1 = new Label(), lbl2 = new Label(), lbl3 = new Label(), lbl4 = new Label(), lbl5 = new Label();
		private BaseComboBoxNoEdit cmb1 = new BaseComboBoxNoEdit(), cmb2 = new BaseComboBoxNoEdit(), cmb3 = new BaseComboBoxNoEdit(), cmb4 = new BaseComboBoxNoEdit(), cmb5 = new BaseComboBoxNoEdit();
		private IxButton btn1 = new IxButton(), btn2 = new IxButton(), btn3 = new IxButton();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IxgSelectPanelPartsCardUnlockSchedule()
		{
			// grpBorder must come first, because Skip(1) adds every later label and button into
			// it.
			_labelList = new List<Control>() { grpBorder, lbl1, lbl2, lbl3, lbl4, lbl5, btn1, btn2, btn3 };
			_labelList.Skip(1).ToList().ForEach(grpBorder.Controls.Add);
			_comboBoxList = new List<BaseComboBoxNoEdit>() { cmb1, cmb2, cmb3, cmb4, cmb5 };
			_comboBoxList.ForEach(grpBorder.Controls.Add);
			_comboBoxList.ForEach(_ComboBoxInit);
			_buttonList = new List<IxButton>() { btn1, btn2, btn3 };
			_buttonList.ForEach(_ButtonInit);
			_buttonList.ForEach(x => x.AutoSize = true);
			Controls.Add(grpBorder);

			lbl1.Text = MainDataList.HeaderCaptions["XX_TOU_NO"].Code1;
			lbl2.Text = SSConstLanguage.LanguageData.DtlCommonLblTermNo;
			lbl3.Text = SSConstLanguage.LanguageData.SelLinkScheduleSelect;
			lbl4.Text = SSConstLanguage.LanguageData.SelLinkRange;
			lbl5.Text = SSConstLanguage.LanguageData.SelLinkJump;
			btn1.Text = SSConstLanguage.LanguageData.DlgCommonBtnDecision;
			btn2.Text = SSConstLanguage.LanguageData.DlgCommonBtnSelect;
			btn3.Text = SSConstLanguage.LanguageData.DlgCommonBtnTermDisp;

			// Each item's value is the building ID as text and its display text is the building's
			// FullText.
			_ComboBoxDataSourceSet(cmb1, SystemDataList.TouList.ToDictionary(x => x.TOU_ID.ToString(), x => x.FullText()));
			// Values and display texts are both strings "1" to "16". SelectedValue must therefore
			// be set with the string form, as the two lines below do.
			var nos = Enumerable.Range(1, _INDIVIDUAL_MAX).ToDictionary(x => x.ToString(), x => x.ToString());
			_ComboBoxDataSourceSet(cmb3, nos);
			_ComboBoxDataSourceSet(cmb4, nos);
			// For example, a saved start of 3 becomes "3" and selects the item "3".
			cmb3.SelectedValue = MainDataList.SchedData.CardUnlockIndiStart.ToString();
			cmb4.SelectedValue = MainDataList.SchedData.CardUnlockIndiEnd.ToString();
		}

		/// <summary>
		/// UIコントロールの再配置処理
		/// </summary>
		public override void ReArrange()
		{
			grpBorder.Left = 5;
			grpBorder.Top = 5;
			// Controls are paired left to right in order. A null entry gives btn1, cmb4 and btn3
			// no label beside them.
			_ReArrangeControls(grpBorder, new List<List<Control>>
			{
				new List<Control>() { lbl1, lbl2 },
				new List<Control>() { cmb1, cmb2 },
				new List<Control>() { null, btn1 },
				new List<Control>() { lbl3, btn2 },
				new List<Control>() { lbl4, cmb3 },
				new List<Control>() { null, cmb4 },
				new List<Control>() { null, btn3 },
				new List<Control>() { lbl5, cmb5 },
			});
			// The 5-pixel margin on the right and bottom matches the 5-pixel offset set for the
			// group box.
			Width = grpBorder.Right + 5;
			Height = grpBorder.Bottom + 5;
		}
	}
}
