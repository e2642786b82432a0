/*
 * Builds the Copy/Paste right-click menu for the speed-dial grid gdBase and attaches it to that
 * grid. Copy records a copy of the device list held as user data in the speed-dial device-list
 * cells of each selected row, storing it in m_dicDeviceList by row offset, and then runs the
 * grid's own range copy. Paste runs the grid's range paste unless the current column is a
 * device-list or room-call column of button m_BtnNo + 1. It then opens a database connection and
 * passes each selected mode and output-selection cell to CheckModeSelect or
 * CheckOutputTimeModeSelect. Both handlers use locals declared in the setup method, so that state
 * lasts across clicks.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using QuaviLin;

using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Sql;


namespace SupportTool.Displays
{
    public partial class ListSpeedDialBtn : ChildDisplay
    {
        #region InitializeContextMenu

        /// <summary>
        /// Creates the two menu items, wires their Click handlers and assigns the menu to gdBase.
        /// The handlers run later, on user clicks, and not while this method runs.
        /// </summary>
        private void InitializeContextMenu()
        {
            // Both the Paste handler and this method's finally block use this variable. Paste
            // assigns its own connection to it, so the value here can change after setup returns.
            SQLiteConnection SqlConn = null;

            try
            {
                ContextMenuStrip menuStrip = new ContextMenuStrip();
                // strTermNo and aryTerminal are captured by the handlers, so every click reuses
                // the same two variables rather than fresh locals.
                string strTermNo = string.Empty;
                List<string> aryTerminal = null;

                // This connection is only held while setup runs and is closed in the finally block
                // below. For that reason the Paste handler opens a new connection on each click.
                SqlConn = SQLCommon.ROpenDataBese();

                #region Add menu items

                // The order of these adds fixes the indexes used below: Items[0] gets the Copy
                // handler and Items[1] gets the Paste handler.
                menuStrip.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                menuStrip.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);

                #endregion

                #region ➀Copy

                //********************************************************
                //➀Copy
                menuStrip.Items[0].Click += delegate (object obj, EventArgs args)
                {
                    // Each Copy replaces the dictionary, which drops any device lists recorded by
                    // an earlier copy.
                    m_dicDeviceList = new Dictionary<int, List<string>>();

                    // Row and Col give the anchor cell, and RowSel and ColSel give the other end
                    // of the selection. If the user drags up or to the left, the end can come
                    // before the anchor.
                    int intStartRow = gdBase.Row;
                    int intStartColumn = gdBase.Col;
                    int intEndRow = gdBase.RowSel;
                    int intEndColumn = gdBase.ColSel;

                    // Orders the row bounds so the loop runs from top to bottom. For example, an
                    // anchor at row 5 dragged to row 2 gives rows 2 to 5.
                    if (intStartRow > intEndRow)
                    {
                        int intTemp = intStartRow;
                        intStartRow = intEndRow;
                        intEndRow = intTemp;
                    }

                    if (intStartColumn > intEndColumn)
                    {
                        int intTemp = intStartColumn;
                        intStartColumn = intEndColumn;
                        intEndColumn = intTemp;
                    }

                    // The key is the row's offset inside the selection, not its grid row number.
                    // For example, selected rows 3 to 5 are stored under keys 0, 1 and 2.
                    int intKey = 0;
                    #region Loop

                    for (int l_intRowNo = intStartRow; l_intRowNo <= intEndRow; l_intRowNo++)
                    {
                        // Every selected row gets an entry. If the row has no device-list column
                        // inside the selected columns, its entry stays an empty list.
                        m_dicDeviceList.Add(intKey, new List<string>());

                        for (int l_intColNo = intStartColumn; l_intColNo <= intEndColumn; l_intColNo++)
                        {
                            string l_strColName = gdBase.Cols[l_intColNo].Name;

                            #region switch Column Name

                            // Only the device-list columns for buttons 1 to 50 are captured. Any
                            // other column in the selection is skipped here and is copied only by
                            // the grid's own copy.
                            switch (l_strColName)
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
                                    {
                                        // A new list is built from the cell's user data, so later
                                        // changes to that list object do not reach the copy. If
                                        // the selection covers several device-list columns, each
                                        // one overwrites the row's entry, so the rightmost column
                                        // wins.
                                        aryTerminal = new List<string>(gdBase.GetUserData(l_intRowNo, l_intColNo) as List<string>);
                                        m_dicDeviceList[intKey] = aryTerminal;
                                        break;
                                    }
                            }

                            #endregion
                        }

                        // The offset goes up once per row, whether or not a device list was found
                        // in that row.
                        intKey++;
                    }
                    #endregion

                    // The grid's built-in range copy runs after the device lists have been
                    // recorded, so both describe the same normalized selection.
                    gdBase.CellRangeCopy();
                };
                #endregion

                #region ➁Paste

                //********************************************************
                //➁Paste
                menuStrip.Items[1].Click += delegate (object obj, EventArgs args)
                {
                    #region Colum Name Check

                    // The column-name templates are built for the button after index m_BtnNo. For
                    // example, if m_BtnNo is 2, Replace turns "DS_SPEEDDIAL_BTN_1_DEVICE_LIST"
                    // into "DS_SPEEDDIAL_BTN_3_DEVICE_LIST". Each template has only one "1", so
                    // only the button number changes. If the current column matches any of the
                    // five names, the grid paste is skipped, but the checks below still run.
                    if (gdBase.Cols[gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_DEVICE_LIST".Replace("1", SSCommon.TryParseString(m_BtnNo + 1))
                     && gdBase.Cols[gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_TOU".Replace("1", SSCommon.TryParseString(m_BtnNo + 1))
                     && gdBase.Cols[gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NO".Replace("1", SSCommon.TryParseString(m_BtnNo + 1))
                     && gdBase.Cols[gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NM".Replace("1", SSCommon.TryParseString(m_BtnNo + 1))
                     && gdBase.Cols[gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_BTN".Replace("1", SSCommon.TryParseString(m_BtnNo + 1)))
                    {
                        gdBase.CellRangePaste();
                    }
                    #endregion

                    #region Variable

                    // The selection is read after the paste step, and its bounds are put in order
                    // the same way as in Copy.
                    int intStartRow = gdBase.Row;
                    int intStartColumn = gdBase.Col;
                    int intEndRow = gdBase.RowSel;
                    int intEndColumn = gdBase.ColSel;


                    if (intStartRow > intEndRow)
                    {
                        int intTemp = intStartRow;
                        intStartRow = intEndRow;
                        intEndRow = intTemp;
                    }

                    if (intStartColumn > intEndColumn)
                    {
                        int intTemp = intStartColumn;
                        intStartColumn = intEndColumn;
                        intEndColumn = intTemp;
                    }
                    #endregion

                    // Opens a connection for this click and stores it in the shared variable. The
                    // finally block below closes it after the row loop.
                    SqlConn = SQLCommon.ROpenDataBese();
                    try
                    {
                    #region Loop

                    for (int l_intRowNo = intStartRow; l_intRowNo <= intEndRow; l_intRowNo++)
                    {
                        // Each row's terminal number is read from its BI_NODE_NO cell and turned
                        // into a string by TryParseString.
                        strTermNo = SSCommon.TryParseString(gdBase.GetData(l_intRowNo, "BI_NODE_NO"));
                        // A new address-book dictionary is made for every row, so no entries carry
                        // over from the previous row's terminal.
                        Dictionary<string, List<string>> l_dicAddressBook = new Dictionary<string, List<string>>();

                        // Fills the dictionary through the ref parameter from the database, for
                        // the terminal number of this row.
                        SSCommon.DBAddressBookDataRead(SqlConn, strTermNo, ref l_dicAddressBook);

                        for (int l_intColNo = intStartColumn; l_intColNo <= intEndColumn; l_intColNo++)
                        {
                            string l_strColName = gdBase.Cols[l_intColNo].Name;

                            #region switch Column Name

                            // Only the mode and output-selection columns of buttons 1 to 50 cause
                            // a check. Other columns in the pasted range are left as they are
                            // after the paste.
                            switch (l_strColName)
                            {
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

                                    {
                                        // Gives the check the open connection and the exact cell,
                                        // so it can look at the pasted mode value of this row.
                                        CheckModeSelect(SqlConn, l_intRowNo, l_intColNo);
                                        break;
                                    }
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
                                    {
                                        // Output-selection cells go through their own check with
                                        // the same connection and cell coordinates.
                                        CheckOutputTimeModeSelect(SqlConn, l_intRowNo, l_intColNo);

                                        break;
                                    }
                            }

                            #endregion
                        }
                    }
                    #endregion
                    }
                    finally
                    {
                        // Closes the connection for this click even if a check throws partway
                        // through the range.
                        SQLCommon.CloseDataBese(ref SqlConn);
                    }
                };

                #endregion

                // The menu is attached only after both handlers are wired, so it never appears
                // without them.
                gdBase.ContextMenuStrip = menuStrip;
            }
            catch (Exception ex)
            {
                // Logs the error with the class and method name, then rethrows it so the caller
                // still sees the setup failure.
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            finally
            {
                // Closes whatever connection the shared variable holds when setup ends, whether it
                // ended normally or by an exception.
                SQLCommon.CloseDataBese(ref SqlConn);
            }

        }

        #endregion
    }
}
