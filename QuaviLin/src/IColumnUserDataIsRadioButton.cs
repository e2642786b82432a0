/*
 * Declares a read-write flag that implementers expose so that clearing every check can be
 * suppressed while bulk input runs.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QuaviLin.Commons;

namespace QuaviLin
{
    namespace Controls
    {
        //===================================================================
        // 全チェックOFF抑制インターフェース
        //===================================================================
        public interface IColumnUserDataIsRadioButton
        {
            /// <summary>IXG-TC3では一括入力処理中に全チェックOFFを抑制する方式を採用しているため、その制御用</summary>
            bool IsSafetyUncheckAll
            {
                // Both accessors are required, so callers can set the flag as well as read it.
                get;
                set;
            }
        }
    }
}
