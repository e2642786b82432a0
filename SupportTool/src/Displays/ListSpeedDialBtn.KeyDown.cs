/*
 * Handles key presses on the gdBase grid of the speed-dial button list: Delete or Ctrl+X clears
 * cells, Ctrl+V or Shift+Insert pastes, and Ctrl+C copies. Each branch first orders the selected
 * block so that rows and columns run from the lower to the higher index. It then walks the block
 * cell by cell and decides what to do from the column's name. Paste runs CheckModeSelect,
 * CheckTouNoSelect or CheckOutputTimeModeSelect on matching columns, and delete runs
 * CheckTouNoSelect, each with one SQLite connection. That connection is opened at the start of
 * every key press and closed in the finally block on every path. Copy saves each selected row's
 * device list in the m_dicDeviceList field before handing the block to CellRangeCopy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.Forms;
using SupportTool.Sql;

namespace SupportTool.Displays
{
    public partial class ListSpeedDialBtn : ChildDisplay
    {
        /// <summary>
        /// Any exception thrown here, including one from the helper methods, is caught below and
        /// reported through SSCommon.MessageError instead of reaching the grid. The connection
        /// opened at the start is closed on every exit path, normal or not.
        /// </summary>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            // Declared outside the try so the finally block can reach it. It stays null until
            // ROpenDataBese returns, and CloseDataBese gets it by ref whether or not the open
            // succeeded.
            System.Data.SQLite.SQLiteConnection cnn = null;

            // The database open itself sits inside the try, so a failure to open is reported the
            // same way as any later error and the finally block still runs.
            try
            {
                //**************************************************************************
                //  初期処理
                //**************************************************************************
                #region 初期処理
                int iRow = gdBase.Row;
                int iCol = gdBase.Col;
                // Row and Col hold the cell where the selection started, and RowSel and ColSel
                // hold the opposite corner. Either corner may have the lower index, depending on
                // which way the user dragged.
                int iRow2 = gdBase.RowSel;
                int iCol2 = gdBase.ColSel;

                // Swap so that iRow is the smaller row index. For example, a drag upward from row
                // 8 to row 3 gives Row=8 and RowSel=3, which become iRow=3 and iRow2=8, so the
                // inclusive loops below run from 3 to 8 instead of not at all. A single selected
                // cell has equal values and the loops run once.
                if (iRow > iRow2)
                {
                    // The swap goes through a temporary variable. Once this block and the column
                    // block below have run, iRow <= iRow2 and iCol <= iCol2 both hold for the
                    // Delete branch.
                    int iWork = 0;
                    iWork = iRow;
                    iRow = iRow2;
                    iRow2 = iWork;
                }

                // Columns are ordered the same way. A right-to-left selection with Col=12 and
                // ColSel=9 becomes iCol=9 and iCol2=12.
                if (iCol > iCol2)
                {
                    int iWork = 0;
                    iWork = iCol;
                    iCol = iCol2;
                    iCol2 = iWork;
                }

                // strNodeNo receives each row's BI_NODE_NO as a string inside the row loops of
                // every branch.
                string strNodeNo = string.Empty;
                // lstDeviceList starts null and is assigned only in the Ctrl+C branch, once for
                // each DEVICE_LIST cell it copies.
                List<string> lstDeviceList = null;

                // The connection is opened for every key that reaches this handler, including keys
                // that match none of the branches below. Every check method called in this handler
                // shares it.
                cnn = SQLCommon.ROpenDataBese();

                #endregion

                //*************************************************************************
                //  Delete/Ctrl + X
                //*************************************************************************
                #region Delete/Ctrl + X
                if (e.KeyCode == Keys.Delete || e.KeyData == (Keys.Control | Keys.X))
                {
                    // Delete is matched on KeyCode, so it fires with any modifier held down, while
                    // Ctrl+X must match KeyData exactly. This branch sets e.Handled only on its
                    // early return, so otherwise the key is not marked handled when the handler
                    // ends.
                    for (int iWkRow = iRow; iWkRow <= iRow2; iWkRow++)
                    {
                        // The node number is read by column name rather than by index, so the
                        // lookup works wherever BI_NODE_NO sits in the grid.
                        strNodeNo = SSCommon.TryParseString(gdBase.GetData(iWkRow, "BI_NODE_NO"));

                        // Columns are visited left to right within each row. An early return
                        // partway along a row leaves the cells to its left, and all earlier rows,
                        // already cleared.
                        for (int iWkCol = iCol; iWkCol <= iCol2; iWkCol++)
                        {
                            // Each column name falls into one of four groups. Identity,
                            // device-list and room-call columns reach a plain break and keep their
                            // values. Drop-down columns end the whole key press. TPA_SEL cells are
                            // checked and then cleared. Every other cell is cleared unless it is
                            // styled as uneditable.
                            switch (gdBase.Cols[iWkCol].Name)
                            {
                                //*****************************************************************************
                                //  コンソール番号
                                //  機器名
                                //  設置場所
                                //  機器種別
                                //*****************************************************************************
                                case "CONS_NUMBER":
                                // BI_NODE_NO, the column that each row's node number is read from,
                                // is one of the columns Delete leaves untouched.
                                case "BI_NODE_NO":
                                case "BI_DEVICE_NAME":
                                case "BI_LOCATION":
                                case "BI_DEVICE_TYPE":
                                //*****************************************************************************
                                //  発信一覧の場合はTABボタンへ操作を変更
                                //*****************************************************************************
                                case "DS_SPEEDDIAL_BTN_1_DEVICE_LIST":
                                // Delete keeps all 50 DEVICE_LIST columns intact. The Ctrl+C
                                // branch saves the user data of these same columns.
                                case "DS_SPEEDDIAL_BTN_2_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_3_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_4_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_5_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_6_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_7_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_8_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_9_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_10_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_11_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_12_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_13_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_14_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_15_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_16_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_17_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_18_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_19_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_20_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_21_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_22_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_23_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_24_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_25_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_26_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_27_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_28_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_29_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_30_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_31_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_32_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_33_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_34_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_35_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_36_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_37_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_38_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_39_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_40_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_41_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_42_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_43_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_44_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_45_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_46_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_47_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_48_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_49_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_50_DEVICE_LIST":
                                //*****************************************************************************
                                //  室内通話を設定可能な商品でのTABボタンへの操作により、
                                //  一部項目への操作を無効にするよう変更
                                //  ※CANARY以外のみ
                                //  ・室内通話TOU No.
                                //  ・室内通話番号
                                //  ・室内通話名称
                                //  ・室内通話ボタン動作
                                //*****************************************************************************
                                case "DS_SPEEDDIAL_BTN_1_ROOM_CALL_TOU":
                                // In these case lists, ROOM_CALL columns exist only for buttons 1
                                // to 8, with four kinds per button. All of them keep their
                                // contents when Delete or Ctrl+X covers them.
                                case "DS_SPEEDDIAL_BTN_2_ROOM_CALL_TOU":
                                case "DS_SPEEDDIAL_BTN_3_ROOM_CALL_TOU":
                                case "DS_SPEEDDIAL_BTN_4_ROOM_CALL_TOU":
                                case "DS_SPEEDDIAL_BTN_5_ROOM_CALL_TOU":
                                case "DS_SPEEDDIAL_BTN_6_ROOM_CALL_TOU":
                                case "DS_SPEEDDIAL_BTN_7_ROOM_CALL_TOU":
                                case "DS_SPEEDDIAL_BTN_8_ROOM_CALL_TOU":
                                case "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NO":
                                case "DS_SPEEDDIAL_BTN_2_ROOM_CALL_NO":
                                case "DS_SPEEDDIAL_BTN_3_ROOM_CALL_NO":
                                case "DS_SPEEDDIAL_BTN_4_ROOM_CALL_NO":
                                case "DS_SPEEDDIAL_BTN_5_ROOM_CALL_NO":
                                case "DS_SPEEDDIAL_BTN_6_ROOM_CALL_NO":
                                case "DS_SPEEDDIAL_BTN_7_ROOM_CALL_NO":
                                case "DS_SPEEDDIAL_BTN_8_ROOM_CALL_NO":
                                case "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NM":
                                case "DS_SPEEDDIAL_BTN_2_ROOM_CALL_NM":
                                case "DS_SPEEDDIAL_BTN_3_ROOM_CALL_NM":
                                case "DS_SPEEDDIAL_BTN_4_ROOM_CALL_NM":
                                case "DS_SPEEDDIAL_BTN_5_ROOM_CALL_NM":
                                case "DS_SPEEDDIAL_BTN_6_ROOM_CALL_NM":
                                case "DS_SPEEDDIAL_BTN_7_ROOM_CALL_NM":
                                case "DS_SPEEDDIAL_BTN_8_ROOM_CALL_NM":
                                case "DS_SPEEDDIAL_BTN_1_ROOM_CALL_BTN":
                                case "DS_SPEEDDIAL_BTN_2_ROOM_CALL_BTN":
                                case "DS_SPEEDDIAL_BTN_3_ROOM_CALL_BTN":
                                case "DS_SPEEDDIAL_BTN_4_ROOM_CALL_BTN":
                                case "DS_SPEEDDIAL_BTN_5_ROOM_CALL_BTN":
                                case "DS_SPEEDDIAL_BTN_6_ROOM_CALL_BTN":
                                case "DS_SPEEDDIAL_BTN_7_ROOM_CALL_BTN":
                                case "DS_SPEEDDIAL_BTN_8_ROOM_CALL_BTN":
                                    // This break leaves the cell unchanged. A selection that also
                                    // spans other columns still has those other cells cleared.
                                    break;
                                //*****************************************************************************
                                //  呼出モードは固定値を指定するのでプルダウンのみの操作、
                                //  ロックは有無を選択するのでプルダウンのみの操作
                                //*****************************************************************************
                                case "DS_SPEEDDIAL_BTN_1_MODE":
                                // MODE and LOCK cells take values only through their drop-downs. A
                                // single such column anywhere in the selection ends the handler at
                                // the first row that reaches it.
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
                                // LOCK columns for all 50 buttons follow the same rule as MODE.
                                // Reaching any of them stops the delete without clearing the
                                // remaining cells of the selection.
                                case "DS_SPEEDDIAL_BTN_1_LOCK":
                                case "DS_SPEEDDIAL_BTN_2_LOCK":
                                case "DS_SPEEDDIAL_BTN_3_LOCK":
                                case "DS_SPEEDDIAL_BTN_4_LOCK":
                                case "DS_SPEEDDIAL_BTN_5_LOCK":
                                case "DS_SPEEDDIAL_BTN_6_LOCK":
                                case "DS_SPEEDDIAL_BTN_7_LOCK":
                                case "DS_SPEEDDIAL_BTN_8_LOCK":
                                case "DS_SPEEDDIAL_BTN_9_LOCK":
                                case "DS_SPEEDDIAL_BTN_10_LOCK":
                                case "DS_SPEEDDIAL_BTN_11_LOCK":
                                case "DS_SPEEDDIAL_BTN_12_LOCK":
                                case "DS_SPEEDDIAL_BTN_13_LOCK":
                                case "DS_SPEEDDIAL_BTN_14_LOCK":
                                case "DS_SPEEDDIAL_BTN_15_LOCK":
                                case "DS_SPEEDDIAL_BTN_16_LOCK":
                                case "DS_SPEEDDIAL_BTN_17_LOCK":
                                case "DS_SPEEDDIAL_BTN_18_LOCK":
                                case "DS_SPEEDDIAL_BTN_19_LOCK":
                                case "DS_SPEEDDIAL_BTN_20_LOCK":
                                case "DS_SPEEDDIAL_BTN_21_LOCK":
                                case "DS_SPEEDDIAL_BTN_22_LOCK":
                                case "DS_SPEEDDIAL_BTN_23_LOCK":
                                case "DS_SPEEDDIAL_BTN_24_LOCK":
                                case "DS_SPEEDDIAL_BTN_25_LOCK":
                                case "DS_SPEEDDIAL_BTN_26_LOCK":
                                case "DS_SPEEDDIAL_BTN_27_LOCK":
                                case "DS_SPEEDDIAL_BTN_28_LOCK":
                                case "DS_SPEEDDIAL_BTN_29_LOCK":
                                case "DS_SPEEDDIAL_BTN_30_LOCK":
                                case "DS_SPEEDDIAL_BTN_31_LOCK":
                                case "DS_SPEEDDIAL_BTN_32_LOCK":
                                case "DS_SPEEDDIAL_BTN_33_LOCK":
                                case "DS_SPEEDDIAL_BTN_34_LOCK":
                                case "DS_SPEEDDIAL_BTN_35_LOCK":
                                case "DS_SPEEDDIAL_BTN_36_LOCK":
                                case "DS_SPEEDDIAL_BTN_37_LOCK":
                                case "DS_SPEEDDIAL_BTN_38_LOCK":
                                case "DS_SPEEDDIAL_BTN_39_LOCK":
                                case "DS_SPEEDDIAL_BTN_40_LOCK":
                                case "DS_SPEEDDIAL_BTN_41_LOCK":
                                case "DS_SPEEDDIAL_BTN_42_LOCK":
                                case "DS_SPEEDDIAL_BTN_43_LOCK":
                                case "DS_SPEEDDIAL_BTN_44_LOCK":
                                case "DS_SPEEDDIAL_BTN_45_LOCK":
                                case "DS_SPEEDDIAL_BTN_46_LOCK":
                                case "DS_SPEEDDIAL_BTN_47_LOCK":
                                case "DS_SPEEDDIAL_BTN_48_LOCK":
                                case "DS_SPEEDDIAL_BTN_49_LOCK":
                                case "DS_SPEEDDIAL_BTN_50_LOCK":
                                //*****************************************************************************
                                //  一斉放送呼出TYPE
                                //  一斉放送呼出TOUNo.
                                //  はコンボボックスのみの操作
                                //*****************************************************************************
                                case "DS_SPEEDDIAL_BTN_1_APA_PAGING_TYPE":
                                // Paging-type columns, both APA and TPA, appear here only for
                                // buttons 1 to 8. They share the drop-down-only rule with MODE and
                                // LOCK.
                                case "DS_SPEEDDIAL_BTN_2_APA_PAGING_TYPE":
                                case "DS_SPEEDDIAL_BTN_3_APA_PAGING_TYPE":
                                case "DS_SPEEDDIAL_BTN_4_APA_PAGING_TYPE":
                                case "DS_SPEEDDIAL_BTN_5_APA_PAGING_TYPE":
                                case "DS_SPEEDDIAL_BTN_6_APA_PAGING_TYPE":
                                case "DS_SPEEDDIAL_BTN_7_APA_PAGING_TYPE":
                                case "DS_SPEEDDIAL_BTN_8_APA_PAGING_TYPE":
                                case "DS_SPEEDDIAL_BTN_1_TPA_PAGING_TYPE":
                                case "DS_SPEEDDIAL_BTN_2_TPA_PAGING_TYPE":
                                case "DS_SPEEDDIAL_BTN_3_TPA_PAGING_TYPE":
                                case "DS_SPEEDDIAL_BTN_4_TPA_PAGING_TYPE":
                                case "DS_SPEEDDIAL_BTN_5_TPA_PAGING_TYPE":
                                case "DS_SPEEDDIAL_BTN_6_TPA_PAGING_TYPE":
                                case "DS_SPEEDDIAL_BTN_7_TPA_PAGING_TYPE":
                                case "DS_SPEEDDIAL_BTN_8_TPA_PAGING_TYPE":
                                    // Marking the key handled stops the grid from acting on it.
                                    // The return then leaves both loops and the handler at once,
                                    // and the finally block still closes the connection.
                                    e.Handled = true;
                                    return;
                                // For the eight TPA_SEL columns, the TOU number check runs before
                                // the colour test. The test therefore sees whatever back colour
                                // CheckTouNoSelect leaves on the cell.
                                case "DS_SPEEDDIAL_BTN_1_TPA_SEL":
                                case "DS_SPEEDDIAL_BTN_2_TPA_SEL":
                                case "DS_SPEEDDIAL_BTN_3_TPA_SEL":
                                case "DS_SPEEDDIAL_BTN_4_TPA_SEL":
                                case "DS_SPEEDDIAL_BTN_5_TPA_SEL":
                                case "DS_SPEEDDIAL_BTN_6_TPA_SEL":
                                case "DS_SPEEDDIAL_BTN_7_TPA_SEL":
                                case "DS_SPEEDDIAL_BTN_8_TPA_SEL":
                                    //*****************************************************************************
                                    //  一斉放送呼出TOU No.
                                    //*****************************************************************************
                                    CheckTouNoSelect(cnn, iWkRow, iWkCol);
                                    // A cell whose displayed back colour equals
                                    // SSConst.m_ColorUnEditable is skipped. Any other colour lets
                                    // the cell go to CellEditable with an empty string.
                                    if (gdBase.GetCellRange(iWkRow, iWkCol).StyleDisplay.BackColor != SSConst.m_ColorUnEditable)
                                    {
                                        gdBase.CellEditable(iWkRow, iWkCol, "");
                                    }
                                    break;
                                // Every column not named in the cases above lands here, including
                                // the OPT_SEL and OPT_TIME columns. These cells follow the same
                                // back-colour rule as TPA_SEL, without a check call first.
                                default:
                                    //*****************************************************************************
                                    //  更新不可の場合は削除不可
                                    //*****************************************************************************
                                    if (gdBase.GetCellRange(iWkRow, iWkCol).StyleDisplay.BackColor != SSConst.m_ColorUnEditable)
                                    {
                                        // The colour is read from StyleDisplay, the style the grid
                                        // actually shows for the cell. A per-cell or per-column
                                        // style that paints a cell with m_ColorUnEditable
                                        // therefore protects it from Delete.
                                        gdBase.CellEditable(iWkRow, iWkCol, "");
                                    }
                                    break;
                            }
                        }
                    }
                }
                #endregion

                //*************************************************************************
                //  Ctrl + V 
                //*************************************************************************
                #region Ctrl + V 
                else if (e.KeyData == (Keys.Control | Keys.V) ||
                        e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    // Setting Handled first keeps the grid from running its own paste alongside
                    // CellRangePaste. The test below compares only the leftmost selected column
                    // with the five columns of button m_BtnNo + 1, built by replacing the 1 in
                    // each name. With m_BtnNo = 2, "DS_SPEEDDIAL_BTN_1_DEVICE_LIST" becomes
                    // "DS_SPEEDDIAL_BTN_3_DEVICE_LIST". On a match nothing is pasted, but the
                    // follow-up checks below still run.
                    e.Handled = true;

                    //*****************************************************************
                    // 発信一覧以外のみ、CELLの編集を行う
                    //*****************************************************************
                    if (gdBase.Cols[iCol].Name != "DS_SPEEDDIAL_BTN_1_DEVICE_LIST".Replace("1", SSCommon.TryParseString(m_BtnNo + 1)) &&
                        gdBase.Cols[iCol].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_TOU".Replace("1", SSCommon.TryParseString(m_BtnNo + 1)) &&
                        gdBase.Cols[iCol].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NO".Replace("1", SSCommon.TryParseString(m_BtnNo + 1)) &&
                        gdBase.Cols[iCol].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NM".Replace("1", SSCommon.TryParseString(m_BtnNo + 1)) &&
                        gdBase.Cols[iCol].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_BTN".Replace("1", SSCommon.TryParseString(m_BtnNo + 1)))
                    {
                        //ペースト処理
                        gdBase.CellRangePaste();
                    }

                    //**************************************************************************
                    //  終了処理
                    //**************************************************************************
                    #region 終了処理
                    int iWkCB_RowCount = 0;

                    // The selection is read again after the paste instead of reusing the values
                    // from the start of the handler. The loop therefore follows whatever Row, Col,
                    // RowSel and ColSel the grid holds once CellRangePaste has returned.
                    iRow = gdBase.Row;
                    iCol = gdBase.Col;
                    iRow2 = gdBase.RowSel;
                    iCol2 = gdBase.ColSel;

                    //選択行列が逆転した場合入れ替える
                    //下->上
                    if (iRow > iRow2)
                    {
                        int iWork = 0;
                        iWork = iRow;
                        iRow = iRow2;
                        iRow2 = iWork;
                    }

                    //右->左
                    if (iCol > iCol2)
                    {
                        int iWork = 0;
                        iWork = iCol;
                        iCol = iCol2;
                        iCol2 = iWork;
                    }

                    //指定の行数分ループ
                    for (int iWkRow = iRow; iWkRow <= iRow2; iWkRow++)
                    {
                        // For each row, the node number is read and that node's address-book data
                        // is loaded over the shared connection. DBAddressBookDataRead fills the
                        // dictionary through its ref argument.
                        strNodeNo = SSCommon.TryParseString((gdBase.GetData(iWkRow, "BI_NODE_NO")));
                        // A new dictionary for each row keeps one node's address-book entries from
                        // carrying over into the next row.
                        Dictionary<string, List<string>> dicAddressBookData = new Dictionary<string, List<string>>();
                        SSCommon.DBAddressBookDataRead(cnn, strNodeNo, ref dicAddressBookData);

                        //指定の列数分ループ
                        for (int iWkCol = iCol; iWkCol <= iCol2; iWkCol++)
                        {

                            // After a paste, only three groups of columns get follow-up work:
                            // MODE, TPA_SEL and OPT_SEL. Every other pasted column falls to the
                            // empty default and keeps whatever the paste wrote.
                            switch (gdBase.Cols[iWkCol].Name)
                            {
                                #region プルダウン（発信ボタン設定）
                                // Delete stops at MODE columns, but a paste reaching a MODE column
                                // carries on and checks each such cell.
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
                                    // Each MODE cell in the pasted block goes to CheckModeSelect
                                    // one cell at a time, with its own row and column.
                                    CheckModeSelect(cnn, iWkRow, iWkCol);
                                    break;
                                #endregion

                                #region コンボボックス
                                // TPA_SEL columns exist only for buttons 1 to 8. These are the
                                // same eight that the Delete branch sends to CheckTouNoSelect
                                // before clearing.
                                case "DS_SPEEDDIAL_BTN_1_TPA_SEL":
                                case "DS_SPEEDDIAL_BTN_2_TPA_SEL":
                                case "DS_SPEEDDIAL_BTN_3_TPA_SEL":
                                case "DS_SPEEDDIAL_BTN_4_TPA_SEL":
                                case "DS_SPEEDDIAL_BTN_5_TPA_SEL":
                                case "DS_SPEEDDIAL_BTN_6_TPA_SEL":
                                case "DS_SPEEDDIAL_BTN_7_TPA_SEL":
                                case "DS_SPEEDDIAL_BTN_8_TPA_SEL":
                                    CheckTouNoSelect(cnn, iWkRow, iWkCol);// 選択したTOU-NOの制御
                                    break;
                                #endregion

                                //*****************************************************************************
                                //  発呼遅延時間と発呼遅延時間タイムの相関チェック
                                //*****************************************************************************
                                #region 発呼遅延時間
                                case "DS_SPEEDDIAL_BTN_1_OPT_SEL":
                                // OPT_SEL columns for all 50 buttons are handled here. Each is
                                // paired with the OPT_TIME column of the same button number.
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
                                    //選択したタイム名称に合わせて制御
                                    string strOptTimeColName = string.Empty;
                                    // The inner switch turns the OPT_SEL name into the matching
                                    // OPT_TIME name. Buttons 1 to 8 spell the name out, and
                                    // buttons 9 to 50 derive it. Both paths give the same result
                                    // for the same button.
                                    switch (gdBase.Cols[iWkCol].Name)
                                    {
                                        case "DS_SPEEDDIAL_BTN_1_OPT_SEL":
                                            strOptTimeColName = "DS_SPEEDDIAL_BTN_1_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_2_OPT_SEL":
                                            strOptTimeColName = "DS_SPEEDDIAL_BTN_2_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_3_OPT_SEL":
                                            strOptTimeColName = "DS_SPEEDDIAL_BTN_3_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_4_OPT_SEL":
                                            strOptTimeColName = "DS_SPEEDDIAL_BTN_4_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_5_OPT_SEL":
                                            strOptTimeColName = "DS_SPEEDDIAL_BTN_5_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_6_OPT_SEL":
                                            strOptTimeColName = "DS_SPEEDDIAL_BTN_6_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_7_OPT_SEL":
                                            strOptTimeColName = "DS_SPEEDDIAL_BTN_7_OPT_TIME";
                                            break;
                                        case "DS_SPEEDDIAL_BTN_8_OPT_SEL":
                                            strOptTimeColName = "DS_SPEEDDIAL_BTN_8_OPT_TIME";
                                            break;
                                        // The derivation below depends on the column name keeping
                                        // exactly three underscore-separated parts before the
                                        // button number.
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
                                            // Splitting on '_' puts the button number at index 3.
                                            // "DS_SPEEDDIAL_BTN_12_OPT_SEL" gives DS, SPEEDDIAL,
                                            // BTN, 12, OPT, SEL, so the built name is
                                            // "DS_SPEEDDIAL_BTN_12_OPT_TIME".
                                            string[] strChkColName = gdBase.Cols[iWkCol].Name.Split('_');
                                            strOptTimeColName = "DS_SPEEDDIAL_BTN_" + strChkColName[3] + "_OPT_TIME";
                                            break;
                                    }

                                    //対象行列のCELLの編集ができる時
                                    bool blnChkColVal = (gdBase.Cols[strOptTimeColName].Index <= iCol2) ? true : false;
                                    Color colorEditable = SSConst.m_ColorEditable;
                                    CellRange objWkCellRange = gdBase.GetCellRange(iWkRow, iWkCol);
                                    if (objWkCellRange.StyleDisplay.BackColor == SSConst.m_ColorUnEditable)
                                    {
                                        colorEditable = SSConst.m_ColorUnEditable;
                                    }
                                    else if (blnChkColVal)
                                    {
                                        colorEditable = SSConst.m_ColorEditing;
                                    }

                                    // CheckOutputTimeModeSelect receives the shared connection,
                                    // the row and the OPT_SEL column. It is called once for each
                                    // pasted OPT_SEL cell, so a block spanning several rows
                                    // triggers one call per row.
                                    CheckOutputTimeModeSelect(cnn, iWkRow, iWkCol);
                                    break;

                                #endregion
                                default:
                                    break;
                            }
                        }
                        iWkCB_RowCount++;
                    }
                    #endregion
                }
                #endregion

                //*************************************************************************
                //  Ctrl + C 
                //*************************************************************************
                #region Ctrl + C 
                else if (e.KeyData == (Keys.Control | Keys.C))
                {
                    //*****************************************************************
                    // グリッドの発信一覧の項目
                    //*****************************************************************
                    m_dicDeviceList = new Dictionary<int, List<string>>();

                    //選択中のセル範囲を取得
                    iRow = gdBase.Row;
                    // m_dicDeviceList has just been replaced, not cleared, so it holds only the
                    // rows from the latest Ctrl+C. The selection is then read again and ordered
                    // exactly as in the other branches.
                    iCol = gdBase.Col;
                    iRow2 = gdBase.RowSel;
                    iCol2 = gdBase.ColSel;

                    //選択行列が逆転した場合入れ替える
                    //下->上
                    if (iRow > iRow2)
                    {
                        int iWork = 0;
                        iWork = iRow;
                        iRow = iRow2;
                        iRow2 = iWork;
                    }

                    //右->左
                    if (iCol > iCol2)
                    {
                        int iWork = 0;
                        iWork = iCol;
                        iCol = iCol2;
                        iCol2 = iWork;
                    }

                    // iWkCount numbers rows from zero within the selection, not by grid row.
                    // Copying rows 5 to 7 fills keys 0, 1 and 2, so the stored lists follow the
                    // copied block whatever its position.
                    int iWkCount = 0;

                    // Rows are walked top to bottom, so the dictionary keys follow the visual
                    // order of the copied block.
                    for (int iWkRow = iRow; iWkRow <= iRow2; iWkRow++)
                    {
                        strNodeNo = SSCommon.TryParseString((gdBase.GetData(iWkRow, "BI_NODE_NO")));

                        // Every selected row gets an entry, which stays an empty list when the
                        // selection covers no DEVICE_LIST column. The dictionary therefore always
                        // has iRow2 - iRow + 1 entries.
                        m_dicDeviceList.Add(iWkCount, new List<string>());

                        //指定の列数分ループ
                        for (int iWkCol = iCol; iWkCol <= iCol2; iWkCol++)
                        {
                            // Only DEVICE_LIST columns store anything here. The displayed values
                            // of all copied cells are left to CellRangeCopy.
                            switch (gdBase.Cols[iWkCol].Name)
                            {
                                case "DS_SPEEDDIAL_BTN_1_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_2_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_3_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_4_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_5_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_6_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_7_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_8_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_9_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_10_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_11_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_12_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_13_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_14_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_15_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_16_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_17_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_18_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_19_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_20_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_21_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_22_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_23_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_24_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_25_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_26_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_27_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_28_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_29_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_30_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_31_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_32_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_33_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_34_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_35_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_36_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_37_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_38_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_39_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_40_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_41_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_42_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_43_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_44_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_45_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_46_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_47_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_48_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_49_DEVICE_LIST":
                                case "DS_SPEEDDIAL_BTN_50_DEVICE_LIST":
                                    // The cell's user data is copied into a new list, so later
                                    // changes to the list held by the cell do not alter the saved
                                    // one. If the user data is null or not a List<string>, the
                                    // as-cast gives null, the List constructor throws, and the
                                    // catch below reports the error.
                                    lstDeviceList = new List<string>(gdBase.GetUserData(iWkRow, iWkCol) as List<string>);
                                    // Assigning by key replaces the row's entry. If the selection
                                    // spans several DEVICE_LIST columns, the rightmost column's
                                    // list is the one kept for that row.
                                    m_dicDeviceList[iWkCount] = lstDeviceList;
                                    break;
                                default:
                                    break;
                            }
                        }
                        // The counter moves on once per row, whether or not the row held a device
                        // list, so keys stay contiguous.
                        iWkCount += 1;
                    }

                    // Handled is set before CellRangeCopy so the grid does not also run its own
                    // copy. The device lists have already been saved by this point.
                    e.Handled = true;

                    //コピー処理
                    gdBase.CellRangeCopy();
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The message names this class and, through reflection, this method. Nothing is
                // rethrown, so the key event ends normally once the error is shown.
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }

            finally
            {
                // This runs on every path: after a finished branch, after the early return in the
                // Delete branch, and after any caught exception. It closes the connection opened
                // at the start.
                SQLCommon.CloseDataBese(ref cnn);
            }
        }
    }
}
