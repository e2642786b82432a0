/*
 * A C1FlexGrid base class that decides editability purely from background colors and turns named
 * columns into localized button columns. CellIsEditable reads the colors that StyleSetFixed and
 * the button setup paint, so a style change directly alters which cells accept edits. After each
 * row validation, the filter is cleared once no data rows remain.
 */
namespace SupportTool.Controls
{
    using C1.Win.C1FlexGrid;
    using QuaviLin.Controls;
    using System.Drawing;
    using static SupportTool.Commons.SSConst;
    using static SupportTool.Commons.SSConstLanguage;
    using static SupportTool.Controls.CellRangeExtensions;

    public class IxC1FlexGridBase : NorveviaC1FlexGridBase
    {
        public IxC1FlexGridBase()
        {
            RowValidated += OnRowValidated;
        }

        public override bool CellIsEditable(Column col,
            CellRange cellRange)
        {
            Color backColor = col.StyleDisplay.BackColor;
            // The column is checked first, so a locked or title color there rejects the cell
            // whatever the cell's own style is. Any other color falls through to the cell check.
            if (backColor == m_ColorUnEditable
                || backColor == m_TitleGridColor)
            {
                return false;
            }
            backColor = cellRange.StyleDisplay.BackColor;
            if (backColor == m_ColorUnEditable
                || backColor == m_TitleGridColor)
            {
                return false;
            }
            return true;
        }

        public CellRange GetCellRange(int rowIndex, string colName)
        {
            return GetCellRange(rowIndex, Cols[colName].Index);
        }

        private void _ButtonColumnSetToButton(string screenKeyName, string button)
        {
            Column col = Cols[screenKeyName];
            // If the column already has a GridButton editor, it is left unchanged, so repeated
            // calls keep the first caption.
            if (col.Editor is GridButton)
            {
                return;
            }
            GridButton gridButton = new GridButton();
            gridButton.Text = LanguageData.Get(button);
            col.Editor = gridButton;
            col.StyleNew.BackColor = m_ColorEditable;
            // The column gets the editable color but editing is turned off, so typing is blocked
            // while CellIsEditable can still return true for its cells.
            col.AllowEditing = false;
        }
        public void ColumnSetToTermSelectButton(string screenKeyName)
        {
            _ButtonColumnSetToButton(screenKeyName, "BTN_TERM_SELECT");
        }
        public void CellSetToTermSelectButton(int rowIndex, string screenKeyName)
        {
            // The cell is painted first. If the column already holds a button, only this cell's
            // color changes.
            GetCellRange(rowIndex, screenKeyName).BackColorSetToEditable();
            ColumnSetToTermSelectButton(screenKeyName);
        }
        public void ColumnSetToInputButton(string screenKeyName)
        {
            _ButtonColumnSetToButton(screenKeyName, "BTN_INPUT");
        }
        public void ColumnSetToReferenceButton(string screenKeyName)
        {
            _ButtonColumnSetToButton(screenKeyName, "BTN_REFER");
        }
        public void ColumnSetToGroupSelectButton(string screenKeyName)
        {
            _ButtonColumnSetToButton(screenKeyName, "BTN_GROUP_SELECT");
        }
        public void ColumnSetToNetworkCameraSelectButton(string screenKeyName)
        {
            _ButtonColumnSetToButton(screenKeyName, "BTN_NWCAM_SELECT");
        }
        public void ColumnSetToSendButton(string screenKeyName)
        {
            _ButtonColumnSetToButton(screenKeyName, "BTN_SEND");
        }
        public void ColumnSetToSelectButton(string screenKeyName)
        {
            _ButtonColumnSetToButton(screenKeyName, "BTN_SELECT");
        }
        private void OnRowValidated(object sender, RowColEventArgs e)
        {
            // Equal counts mean only fixed heading rows remain, for example 1 fixed row out of 1
            // total.
            if (Rows.Fixed == Rows.Count)
            {
                FilterDefinition = string.Empty;
            }
        }
    }
}
