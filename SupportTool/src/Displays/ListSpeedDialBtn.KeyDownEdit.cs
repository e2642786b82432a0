/*
 * Handles key presses while a cell of the speed-dial grid gdBase is being edited, and re-validates
 * pasted cells against the SQLite database. The handler opens a connection first, then sorts the
 * key into one of four cases: Backspace/Delete, Alt+Enter, a paste shortcut, or anything else.
 * Backspace/Delete and other keys pass through, Alt+Enter is swallowed, and a paste commits the
 * edit and pastes the clipboard range. After a paste, it walks every cell of the selected block
 * and re-runs the per-button checks for the mode and option-select columns. The connection opened
 * at the start is closed in the finally block on every path, including early returns and errors.
 */
using C1.Win.C1FlexGrid;
using DravoDex;
using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static SupportTool.Commons.SSCommon;
using static SupportTool.Commons.SSConst;
using static SupportTool.Sql.SQLCommon;

namespace SupportTool.Displays
{
    public partial class ListSpeedDialBtn : ChildDisplay
    {
        #region  KeyDown
        /// <summary>
        /// Receives the grid's key-edit event; e.Handled set to true keeps the editor from acting
        /// on the key, and left false lets the grid process it normally.
        /// </summary>
        public void gdBase_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            // Declared outside the try and set to null so that the finally block can pass it by
            // ref to CloseDataBese, whether or not ROpenDataBese succeeded.
            System.Data.SQLite.SQLiteConnection cn = null;

            try
            {
                // Reused for each selected row to hold that row's node number, which is the key
                // for the address-book read.
                var tmpNodeNo = string.Empty;
                //===================
                cn = ROpenDataBese();
                //===================
                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                {
                    // Backspace and Delete return without setting Handled, so the editor deletes
                    // text as usual. The connection has already been opened by this point, and the
                    // finally block still closes it.
                    return;//処理しない。
                }
                // Masks off the modifier bits, so Alt+Enter still compares equal to Keys.Return.
                var keyData = e.KeyData & Keys.KeyCode;
                // Alt is read from the live keyboard state through Control.ModifierKeys rather
                // than from the event arguments.
                var keyAlt = Control.ModifierKeys & Keys.Alt;
                // When the editor is not a TextBox, the ?. yields null, and null == false is
                // false, so only a single-line TextBox editor enters this branch.
                if ((gdBase.Editor as TextBox)?.Multiline == false &&
                    keyData == Keys.Return && keyAlt == Keys.Alt)
                {
                    // Alt+Enter is swallowed in a single-line editor rather than passed to it.
                    e.Handled = true;
                    return;
                }
                // Ctrl+V and Shift+Insert are both treated as paste, and they are compared against
                // the full KeyData including modifiers.
                if (e.KeyData == (Keys.V | Keys.Control) ||//Ctrl+V対応
                    e.KeyData == (Keys.Insert | Keys.Shift))//Shift+Ins対応
                {
                    // Marking the key handled stops the TextBox from pasting into its own text.
                    // FinishEditing then commits the cell, so the paste goes to the grid range
                    // instead of the editor.
                    e.Handled = true;
                    gdBase.FinishEditing();

                    //編集可能かを確認する
                    if (gdBase.Cols[gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_DEVICE_LIST".Replace("1", (m_BtnNo + 1).TryParseString()) &&
                        gdBase.Cols[gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_TOU".Replace("1", (m_BtnNo + 1).TryParseString()) &&
                        gdBase.Cols[gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NO".Replace("1", (m_BtnNo + 1).TryParseString()) &&
                        gdBase.Cols[gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NM".Replace("1", (m_BtnNo + 1).TryParseString()) &&
                        gdBase.Cols[gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_BTN".Replace("1", (m_BtnNo + 1).TryParseString()))
                    {//処理後にRowを確定できない場合は、ペーストを行わない。
                        // The range paste is skipped when the current column is one of five
                        // columns of the active button. Each of those names is built by replacing
                        // "1" with m_BtnNo + 1; for example, m_BtnNo 2 gives
                        // "DS_SPEEDDIAL_BTN_3_ROOM_CALL_NO". The selection walk below runs either
                        // way.
                        gdBase.CellRangePaste();
                    }

                    //with Copy
                    //select
                    var rowI = gdBase.Row;
                    // Row/Col is the anchor cell and RowSel/ColSel the other corner of the
                    // selection, so the anchor can sit below or to the right of it.
                    var colI = gdBase.Col;
                    var rowS = gdBase.RowSel;
                    var colS = gdBase.ColSel;
                    // Swaps the rows so that rowI <= rowS. For example, Row 5 with RowSel 2 gives
                    // a loop over rows 2 through 5.
                    if (rowI > rowS)
                    {
                        var rowW = rowI;
                        rowI = rowS;
                        rowS = rowW;
                    }
                    // Swaps the columns so that colI <= colS, which keeps the inclusive column
                    // loop going left to right.
                    if (colI > colS)
                    {
                        var colW = colI;
                        colI = colS;
                        colS = colW;
                    }

                    var dataCount = 0;
                    // Both bounds are inclusive, so a single selected cell still gives one pass.
                    for (int i = rowI; i <= rowS; i++)
                    {
                        // The node number is read as text from the row's BI_NODE_NO column and
                        // keys the address-book lookup for that row.
                        tmpNodeNo = gdBase.GetData(i, "BI_NODE_NO").TryParseString();
                        var tmpDicAddressBook = new Dictionary<string, List<string>>();
                        // The address book is read once per row into a new dictionary, on the
                        // connection shared with the checks below.
                        DBAddressBookDataRead(cn, tmpNodeNo, ref tmpDicAddressBook);

                        // Every selected column of the row is visited, but only the mode and
                        // option-select columns below trigger any work. All other pasted cells are
                        // left as pasted.
                        for (int j = colI; j <= colS; j++)
                        {
                            // The dispatch goes by column name rather than index, so it does not
                            // depend on column order. Any name outside the listed cases falls
                            // through with no action.
                            switch (gdBase.Cols[j].Name)
                            {
                                // The mode columns of all fifty buttons share one path.
                                // CheckModeSelect re-evaluates the cell at row i, column j using
                                // the open connection.
                                case "DS_SPEEDDIAL_BTN_1_MODE":
                                case "DS_SPEEDDIAL_BTN_2_MODE":
                                case "DS_SPEEDDIAL_BTN_3_MODE":
                                case "DS_SPEEDDIAL_BTN_4_MODE":
                                case "DS_SPEEDDIAL_BTN_5_MODE":
                                case "DS_SPEEDDIAL_BTN_6_MODE":
                                case "DS_SPEEDDIAL_BTN_7_MODE":
                                case "DS_SPEEDDIAL_BTN_8_MODE":
                                case "DS_SPEEDDIAL_BTN_9_MODE":
                                case "DS_SPEEDDIAL_BTN_10_MODE":
                                case "DS_SPEEDDIAL_BTN_11_MODE":
                                case "DS_SPEEDDIAL_BTN_12_MODE":
                                case "DS_SPEEDDIAL_BTN_13_MODE":
                                case "DS_SPEEDDIAL_BTN_14_MODE":
                                case "DS_SPEEDDIAL_BTN_15_MODE":
                                case "DS_SPEEDDIAL_BTN_16_MODE":
                                case "DS_SPEEDDIAL_BTN_17_MODE":
                                case "DS_SPEEDDIAL_BTN_18_MODE":
                                case "DS_SPEEDDIAL_BTN_19_MODE":
                                case "DS_SPEEDDIAL_BTN_20_MODE":
                                case "DS_SPEEDDIAL_BTN_21_MODE":
                                case "DS_SPEEDDIAL_BTN_22_MODE":
                                case "DS_SPEEDDIAL_BTN_23_MODE":
                                case "DS_SPEEDDIAL_BTN_24_MODE":
                                case "DS_SPEEDDIAL_BTN_25_MODE":
                                case "DS_SPEEDDIAL_BTN_26_MODE":
                                case "DS_SPEEDDIAL_BTN_27_MODE":
                                case "DS_SPEEDDIAL_BTN_28_MODE":
                                case "DS_SPEEDDIAL_BTN_29_MODE":
                                case "DS_SPEEDDIAL_BTN_30_MODE":
                                case "DS_SPEEDDIAL_BTN_31_MODE":
                                case "DS_SPEEDDIAL_BTN_32_MODE":
                                case "DS_SPEEDDIAL_BTN_33_MODE":
                                case "DS_SPEEDDIAL_BTN_34_MODE":
                                case "DS_SPEEDDIAL_BTN_35_MODE":
                                case "DS_SPEEDDIAL_BTN_36_MODE":
                                case "DS_SPEEDDIAL_BTN_37_MODE":
                                case "DS_SPEEDDIAL_BTN_38_MODE":
                                case "DS_SPEEDDIAL_BTN_39_MODE":
                                case "DS_SPEEDDIAL_BTN_40_MODE":
                                case "DS_SPEEDDIAL_BTN_41_MODE":
                                case "DS_SPEEDDIAL_BTN_42_MODE":
                                case "DS_SPEEDDIAL_BTN_43_MODE":
                                case "DS_SPEEDDIAL_BTN_44_MODE":
                                case "DS_SPEEDDIAL_BTN_45_MODE":
                                case "DS_SPEEDDIAL_BTN_46_MODE":
                                case "DS_SPEEDDIAL_BTN_47_MODE":
                                case "DS_SPEEDDIAL_BTN_48_MODE":
                                case "DS_SPEEDDIAL_BTN_49_MODE":
                                case "DS_SPEEDDIAL_BTN_50_MODE":
                                    //reイベント
                                    CheckModeSelect(cn, i, j);
                                    break;
                                // The option-select columns of all fifty buttons share one path.
                                // Each is paired with the same button's option-time column before
                                // the output check runs.
                                case "DS_SPEEDDIAL_BTN_1_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_2_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_3_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_4_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_5_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_6_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_7_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_8_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_9_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_10_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_11_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_12_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_13_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_14_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_15_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_16_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_17_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_18_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_19_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_20_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_21_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_22_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_23_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_24_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_25_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_26_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_27_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_28_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_29_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_30_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_31_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_32_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_33_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_34_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_35_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_36_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_37_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_38_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_39_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_40_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_41_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_42_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_43_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_44_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_45_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_46_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_47_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_48_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_49_OPT_SEL":
                                case "DS_SPEEDDIAL_BTN_50_OPT_SEL":
                                    //先にtimeのpasteの有無を確認する
                                    var tmpCmbCheck = string.Empty;
                                    // The inner switch maps this option-select column to the name
                                    // of its option-time column.
                                    switch (gdBase.Cols[j].Name)
                                    {
                                        //outputID番号を自身に変更
                                        case "DS_SPEEDDIAL_BTN_1_OPT_SEL":
                                            // Buttons 1 through 8 name their time column
                                            // explicitly. Their result is identical to the split
                                            // rule used for buttons 9 through 50.
                                            tmpCmbCheck = "DS_SPEEDDIAL_BTN_1_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_2_OPT_SEL":
                                            tmpCmbCheck = "DS_SPEEDDIAL_BTN_2_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_3_OPT_SEL":
                                            tmpCmbCheck = "DS_SPEEDDIAL_BTN_3_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_4_OPT_SEL":
                                            tmpCmbCheck = "DS_SPEEDDIAL_BTN_4_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_5_OPT_SEL":
                                            tmpCmbCheck = "DS_SPEEDDIAL_BTN_5_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_6_OPT_SEL":
                                            tmpCmbCheck = "DS_SPEEDDIAL_BTN_6_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_7_OPT_SEL":
                                            tmpCmbCheck = "DS_SPEEDDIAL_BTN_7_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_8_OPT_SEL":
                                            tmpCmbCheck = "DS_SPEEDDIAL_BTN_8_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_9_OPT_SEL":
                                        // For buttons 9 through 50 the number is taken from the
                                        // name itself.
                                        case "DS_SPEEDDIAL_BTN_10_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_11_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_12_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_13_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_14_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_15_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_16_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_17_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_18_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_19_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_20_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_21_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_22_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_23_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_24_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_25_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_26_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_27_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_28_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_29_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_30_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_31_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_32_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_33_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_34_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_35_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_36_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_37_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_38_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_39_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_40_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_41_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_42_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_43_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_44_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_45_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_46_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_47_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_48_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_49_OPT_SEL":
                                        case "DS_SPEEDDIAL_BTN_50_OPT_SEL":
                                            // For example, "DS_SPEEDDIAL_BTN_12_OPT_SEL" splits on
                                            // underscores into DS, SPEEDDIAL, BTN, 12, OPT, SEL.
                                            // Element 3 is "12", which gives
                                            // "DS_SPEEDDIAL_BTN_12_OPT_TIME".
                                            var tmpStr = gdBase.Cols[j].Name.Split('_');
                                            tmpCmbCheck = "DS_SPEEDDIAL_BTN_" + tmpStr[3] + "_OPT_TIME";
                                            break;
                                    }

                                    // This is true when the time column's index is at or left of
                                    // the last selected column. Only the right edge colS is
                                    // compared, not colI. For example, with colS 20, a time column
                                    // at index 18 gives true.
                                    var tmpStatusTime = gdBase.Cols[tmpCmbCheck].Index <= colS;
                                    var editColorTemp = m_ColorEditable;
                                    var StyleDisplayTemp = gdBase.GetCellRange(i, j);
                                    // The colour starts as editable. It becomes uneditable when
                                    // the cell already shows the uneditable background, or editing
                                    // when the paired time column lies within the pasted range.
                                    // The uneditable test is checked first and wins.
                                    if (StyleDisplayTemp.StyleDisplay.BackColor == m_ColorUnEditable)
                                    {
                                        editColorTemp = m_ColorUnEditable;
                                    }
                                    else if (tmpStatusTime)
                                    {
                                        editColorTemp = m_ColorEditing;
                                    }

                                    //chlidからの値の場合はセットする。
                                    CheckOutputTimeModeSelect(cn, i, j);
                                    // CheckOutputTimeModeSelect runs for every option-select cell
                                    // in the selection, whichever colour was picked above.
                                    break;
                            }
                        }
                        dataCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is reported with the class name and method name and is not
                // rethrown. Cells processed before the failure keep their changes, and Handled
                // stays as already set.
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // The connection is closed on every exit, including the early returns for
                // Backspace/Delete and Alt+Enter.
                CloseDataBese(ref cn);
            }
        }
        #endregion  //Event
    }
}
