/*
 * Sizes a ComboBox to fit its widest display text, measured in the control's own font, plus a
 * fixed allowance for the drop-down arrow. Both Items and the rows of a DataTable data source are
 * measured.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SupportTool.Ixg.Controls
{
    public static class ComboBoxExtensions
    {
        /// <summary>
        /// 矢印の横幅
        /// </summary>
        private const int _ARROW_WIDTH = 45;

        /// <summary>
        /// 表示されている項目の文字列ベースで幅を自動調整
        /// </summary>
        /// <param name="control">[IN]対象とするcombobox</param>
        public static void AdjustWidth(this System.Windows.Forms.ComboBox control)
        {
            int maxWidth = 0;
            string displayProp = control.DisplayMember;
            foreach (var item in control.Items)
            {
                // Without a DisplayMember the item's ToString text is measured. Otherwise the
                // property of that name is read by reflection, and a missing property counts as
                // empty text.
                string tmp = string.IsNullOrEmpty(displayProp) ? item?.ToString() : item.GetType().GetProperty(displayProp)?.GetValue(item)?.ToString();
                maxWidth = Math.Max(maxWidth, (int)control.CreateGraphics().MeasureString(tmp ?? "", control.Font).Width);
            }

            if (control.DataSource is DataTable dataTable)
            {
                foreach (DataRow item in dataTable.Rows)
                {
                    string tmp = string.IsNullOrEmpty(displayProp) ? item?.ToString() : item[displayProp]?.ToString();
                    maxWidth = Math.Max(maxWidth, (int)control.CreateGraphics().MeasureString(tmp ?? "", control.Font).Width);
                }
            }

            // Example: a widest text of 120 pixels gives a width of 165.
            maxWidth += _ARROW_WIDTH;
            control.Width = maxWidth;
        }
    }
}
