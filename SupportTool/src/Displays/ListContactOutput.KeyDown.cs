/*
 * Handles keyboard commands on the gdBase grid of ListContactOutput, both when the grid has focus
 * and while a cell editor is open. Delete and Ctrl+X clear selected cells to an empty value where
 * the column, the cell style and the editor allow it. Ctrl+V and Shift+Insert paste through
 * CellRangePaste and then run gdBase_AfterEdit on each pasted non-bool cell, and Ctrl+C copies
 * through CellRangeCopy. Selection bounds are sorted into ascending order before the loops, and
 * exceptions are reported through SSCommon.MessageError rather than propagated.
 */
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.Forms;
using System;
using System.Collections;
using System.Windows.Forms;

namespace SupportTool.Displays
{
    public partial class ListContactOutput : ChildDisplay
    {
        #region C1FlexGrid COMMAND KEY DOWN
        /// <summary>
        /// Method for handling KeyDown on FlexGrid
        /// </summary>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs for keys pressed while the grid itself, not a cell editor, has focus. Only
            // Delete, Ctrl+X, Ctrl+V, Shift+Insert and Ctrl+C are acted on; any other key falls
            // through with Handled left false, so the grid's default handling still runs.
            try
            {
                // Row/Col is the cursor cell and RowSel/ColSel the other end of the selection,
                // which is smaller when the user selects upward or leftward. The swaps below give
                // ascending bounds, e.g. Row 8 with RowSel 3 becomes rows 3..8.
                int iRowMin = gdBase.Row;
                int iColMin = gdBase.Col;
                int iRowMax = gdBase.RowSel;
                int iColMax = gdBase.ColSel;
                if (iRowMin > iRowMax) { int iTmp = iRowMin; iRowMin = iRowMax; iRowMax = iTmp; }
                if (iColMin > iColMax) { int iTmp = iColMin; iColMin = iColMax; iColMax = iTmp; }
                SSCommon.TryParseString(gdBase.GetData(iRowMin, iColMin));

                #region Delete/Ctrl+X
                // Delete is matched on KeyCode, so it fires with any modifier held, while Ctrl+X
                // must be exactly Control plus X. Clearing goes column by column, and within each
                // column row by row.
                if (e.KeyCode == Keys.Delete || e.KeyData == (Keys.Control | Keys.X))
                {
                    for (int j = iColMin; j <= iColMax; j++)
                    {
                        // Columns 0 through 4 are never cleared, whatever the selection covers.
                        if (j > 4)
                        {
                            string name = gdBase.Cols[j].Name;
                            // A listed column anywhere in the selection stops the whole handler at
                            // once, but columns to its left are already cleared and stay so: with
                            // columns 5..7 selected and column 6 listed, column 5 is emptied, the
                            // method returns at column 6, and column 7 is untouched.
                            switch (name)
                            {
                                #region KEY
                                case "CU_CONTACT_OUTPUT_1_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_2_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_3_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_4_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_5_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_6_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_7_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_8_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_9_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_10_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_11_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_12_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_13_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_14_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_15_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_16_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_17_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_18_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_19_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_20_USAGE_VER3":
                                case "CU_CONTACT_OUTPUT_1_FLASHLIGHT_RECOVERY":
                                case "CU_CONTACT_OUTPUT_2_FLASHLIGHT_RECOVERY":
                                case "CU_CONTACT_OUTPUT_1_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_2_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_3_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_4_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_5_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_6_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_7_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_8_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_9_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_10_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_11_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_12_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_13_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_14_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_15_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_16_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_17_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_18_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_19_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_20_OPTIONRELAY":
                                case "CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_2_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_3_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_4_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_5_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_6_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_7_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_8_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_9_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_10_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_11_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_12_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_13_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_14_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_15_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_16_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_17_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_18_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_19_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_20_OUTPUT_TIME_SEL":
                                case "CU_CONTACT_OUTPUT_1_UNLOCK_SOUND_NO":
                                case "CU_CONTACT_OUTPUT_2_UNLOCK_SOUND_NO":
                                case "CU_CONTACT_OUTPUT_1_OPTION_SOUND_START_NO":
                                case "CU_CONTACT_OUTPUT_2_OPTION_SOUND_START_NO":
                                case "CU_CONTACT_OUTPUT_1_OPTION_SOUND_END_NO":
                                case "CU_CONTACT_OUTPUT_2_OPTION_SOUND_END_NO":
                                    // Handled keeps the grid from acting on the key itself.
                                    e.Handled = true;
                                    return;
                                #endregion
                                default:
                                    break;
                            }
                            for (int i = iRowMin; i <= iRowMax; i++)
                            {
                                // change only editable cell
                                CellStyle style = gdBase.GetCellRange(i, j).StyleDisplay;
                                // Cells whose displayed back colour equals
                                // SSConst.m_ColorUnEditable are skipped, so that colour is what
                                // marks a cell as read-only for this command.
                                if (style.BackColor == SSConst.m_ColorUnEditable)
                                {
                                    continue;
                                }
                                // change to empty option (DataMap)
                                if (style.DataMap is SortedList dataMap)
                                {
                                    // A cell with a SortedList data map is cleared only if one of
                                    // the map's values is the empty string, that is, the list
                                    // offers a blank choice.
                                    if (dataMap.ContainsValue(string.Empty))
                                    {
                                        // CellEditable is the one call used here to write the
                                        // empty value into a cell.
                                        gdBase.CellEditable(i, j, string.Empty);
                                    }
                                    // can't change
                                    else
                                    {
                                        // Here break leaves only the row loop: rows above in this
                                        // column stay cleared, rows below are left as they are,
                                        // and the next column is still processed.
                                        e.Handled = true;
                                        break;
                                    }
                                }
                                // change to empty option (ComboBox editor)
                                else if (style.Editor is ComboBox comboBox)
                                {
                                    // can't change
                                    if (!comboBox.Items.Contains(string.Empty))
                                    {
                                        // A ComboBox editor follows the same rule: without an
                                        // empty item, the rest of this column's rows are skipped
                                        // and the next column is tried.
                                        e.Handled = true;
                                        break;
                                    }
                                    gdBase.CellEditable(i, j, string.Empty);
                                }
                                // no control
                                else
                                {
                                    // Cells with neither a SortedList data map nor a ComboBox
                                    // editor are always cleared.
                                    gdBase.CellEditable(i, j, string.Empty);
                                }
                            }
                        }
                    }
                }
                #endregion

                #region Ctrl+V || Shift+Insert
                else if (e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    // Handled is set first so the grid's own paste does not run as well as
                    // CellRangePaste.
                    e.Handled = true;
                    gdBase.CellRangePaste();
                    // Bounds are read again after pasting, so they describe the selection as it
                    // stands once CellRangePaste returns, not the one captured at the top of the
                    // method.
                    int iRowMinP = gdBase.Row;
                    int iColMinP = gdBase.Col;
                    int iRowMaxP = gdBase.RowSel;
                    int iColMaxP = gdBase.ColSel;
                    if (iRowMinP > iRowMaxP) { int iTmpP = iRowMinP; iRowMinP = iRowMaxP; iRowMaxP = iTmpP; }
                    if (iColMinP > iColMaxP) { int iTmpP = iColMinP; iColMinP = iColMaxP; iColMaxP = iTmpP; }
                    for (int j = iColMinP; j <= iColMaxP; j++)
                    {
                        for (int i = iRowMinP; i <= iRowMaxP; i++)
                        {
                            // gdBase_AfterEdit is called by hand so pasted values get the same
                            // post-edit processing as typed ones. Each cell gets one call, except
                            // cells in columns typed as bool; a column with no DataType counts as
                            // non-bool. Pasting 2 rows by 3 text columns makes six calls.
                            if (gdBase.Cols[j].DataType == null || !gdBase.Cols[j].DataType.Equals(typeof(bool)))
                            {
                                gdBase_AfterEdit(gdBase, new RowColEventArgs(i, j));
                            }
                        }
                    }
                }
                #endregion

                #region Ctrl+C
                else if (e.KeyData == (Keys.Control | Keys.C))
                {
                    // Handled stops the grid's own copy so only CellRangeCopy runs.
                    e.Handled = true;
                    gdBase.CellRangeCopy();
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The error is shown with the class and method name and not rethrown, so a failure
                // partway through a loop leaves the cells already changed as they are.
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region C1FlexGrid EDITOR KEY DOWN
        /// <summary>
        /// Method for handling KeyDown of EditorKeys on FlexGrid
        /// </summary>
        public void gdBase_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            // Runs while a cell editor is open. Backspace and Delete return with Handled false, so
            // the editor keeps its normal text editing for them.
            try
            {
                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                {
                    return;
                }
                // Masking KeyData with Keys.KeyCode drops the modifier bits; the Alt state comes
                // from ModifierKeys, the keyboard state at this moment, masked so other modifiers
                // held with Alt do not change the result.
                Keys keyCode = e.KeyData & Keys.KeyCode;
                Keys modifiers = ModifierKeys & Keys.Alt;
                // Alt+Enter is swallowed only in a single-line TextBox editor; a multiline TextBox
                // or any other editor receives it as usual.
                if (gdBase.Editor is TextBox tb && !tb.Multiline && keyCode == Keys.Enter && modifiers == Keys.Alt)
                {
                    e.Handled = true;
                    return;
                }
                #region Ctrl+V || Shift+Insert
                else if (e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    // Handled stops the editor pasting clipboard text into its own box;
                    // FinishEditing ends the current edit first so the paste works on grid cells
                    // instead of the editor's text.
                    e.Handled = true;
                    gdBase.FinishEditing();
                    gdBase.CellRangePaste();
                    // As in gdBase_KeyDown, bounds are taken after the paste and sorted, then
                    // gdBase_AfterEdit runs on each non-bool cell of the range.
                    int iRowMin = gdBase.Row;
                    int iColMin = gdBase.Col;
                    int iRowMax = gdBase.RowSel;
                    int iColMax = gdBase.ColSel;
                    if (iRowMin > iRowMax) { int iTmp = iRowMin; iRowMin = iRowMax; iRowMax = iTmp; }
                    if (iColMin > iColMax) { int iTmp = iColMin; iColMin = iColMax; iColMax = iTmp; }
                    for (int j = iColMin; j <= iColMax; j++)
                    {
                        for (int i = iRowMin; i <= iRowMax; i++)
                        {
                            if (gdBase.Cols[j].DataType == null || !gdBase.Cols[j].DataType.Equals(typeof(bool)))
                            {
                                gdBase_AfterEdit(gdBase, new RowColEventArgs(i, j));
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Same reporting as in gdBase_KeyDown, and the exception does not reach the
                // editor.
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
    }
}
