/*
 * Panel with one action button, added to the base class's button list for shared setup; ReArrange
 * is empty, so the designer layout stays as it is.
 */
namespace SupportTool.Ixg.Controls
{
    using QuaviLin.Controls;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class IxgSelectPanelOneActionButton : IxgSelectPanelPartsBase
    {
        public IxgSelectPanelOneActionButton()
        {
            InitializeComponent();

            // Only index 3 holds a control, so ControlWidthSet with index 0 to 2 throws.
            this._labelList = new List<Control>() { null, null, null, this.btn1, };

            this._buttonList = new List<IxButton>() { this.btn1, };

            this._buttonList.ForEach(this._ButtonInit);
        }

        public void ControlWidthSet(int index, int width) { this._labelList[index].Width = width; }

        public override void ReArrange()
        {
        }
    }
}
