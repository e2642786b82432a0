/*
 * Extends the mobile call panel and selects the first combo's first item only when one exists,
 * because index 0 would throw on an empty list.
 */
namespace SupportTool.Ixg.Controls
{
	/// <summary>
	/// 棟一斉放送画面の絞り込みパーツ（モバイル呼出と同じ並び。棟は先頭を選択した状態で始まる）
	/// </summary>
	public class IxgSelectPanelPartsTouPaging : IxgSelectPanelPartsMobileCall
	{
		public IxgSelectPanelPartsTouPaging()
		{
			if (_comboBoxList[0].Items.Count > 0)
			{
				_comboBoxList[0].SelectedIndex = 0;
			}
		}
	}
}
