using C1.Win.C1FlexGrid;
using System.Windows.Forms;

namespace QuaviLin.Controls
{
    /// <summary>グリッドの列のUserDataプロパティに格納するラジオボタン用オブジェクト</summary>
    public sealed class ColumnUserDataRadioButton : IColumnUserDataIsRadioButton
    {
        /// <summary>全チェック解消時の安全機能：再度すべてチェックを解除しようとするとエラーにして解除できないようにする(基本的にON必須、コードから自由に解除できるように一応もうける)</summary>
        public bool IsSafetyUncheckAll { get; set; }
    }

    /// <summary>グリッドボタン</summary>
    public class GridButton : IxButton
    {

    }
}
