/*
 * Fills terminal search result rows in gdTerList from a received message array, runs a repeated
 * UDP broadcast terminal search, and holds row-selection, scroll and dispose helpers for the
 * ListSettingAssociation display. Each result row gets its tou and room cells either from JSON
 * optional parameters in the message or, when those are missing, from the settings database and
 * SystemDataList. Its status and editability come from the matching row of gdAssociationList. The
 * search loop ends when m_blnSearchRes becomes true, which this method never does itself, or when
 * the configured wait time runs out. Shared state includes m_checkTargetTermList, m_blnSearchRes
 * and the selected-row indexes.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Sql;
using SupportTool.Transmissions;
using SupportTool.Forms;
using Newtonsoft.Json;
using SupportTool.Ixg;
using SupportTool.Ixg.ConfigFiles;
using System.Linq;
using System.Data.SQLite;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using SQLCommon = SupportTool.Sql.SQLCommon;

namespace SupportTool.Displays
{
    public partial class ListSettingAssociation : ChildDisplay
    {
        #region Event

        /// <summary>
        /// UpdateSearchTerList: Update SearchTerList
        /// </summary>
        public void UpdateSearchTerList(string[] tstrMsg, int rowIndex)
        {
            // Declared outside the try so the finally block can pass it to CloseDataBese; it is
            // still null when the message supplies both tou and room numbers.
            SQLiteConnection dbConnection = null;
            try
            {
                // Only messages whose first element is "0101" are handled; any other code leaves
                // the row untouched.
                if (tstrMsg[0].Equals("0101"))
                {
                    string strMac = tstrMsg[1].ToUpper(); //Mac

                    // Element 12 carries JSON optional parameters, and a missing item is turned
                    // into an empty string before deserializing, so optParms can be null and is
                    // read with null-conditional access below.
                    NetworkCommon.TermSearchResOptionalParams optParms = JsonConvert.DeserializeObject<NetworkCommon.TermSearchResOptionalParams>(NetworkCommon.ConversionReceiveMsgArrayItemGet(tstrMsg, 12) ?? string.Empty);

                    // Both tou and room numbers must be present to use the message values; if
                    // either is missing, the cells are looked up in the database instead.
                    if (optParms?.TouNo is null || optParms?.RoomNo is null)
                    {
                        dbConnection = SQLCommon.OpenDataBese(true);

                        // Loads every M_TERM row so the terminal can be matched by its number.
                        var term = NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_TERM>(dbConnection).ToArray();

                        string strTerNum = tstrMsg[9].Replace("\0", "");//Terminal Number

                        // A terminal number not in TerminalBaseList gets no tou or room cells from
                        // this branch.
                        if (MainDataList.TerminalBaseList.ContainsKey(strTerNum))
                        {
                            TerminalBaseDataList _TerminalBase = MainDataList.TerminalBaseList[strTerNum];

                            var newTerm = term.FirstOrDefault(x => x.TERM_NO_CD == strTerNum);

                            // IxgwLc devices take their tou through the M_LCA row whose LCA_ID
                            // equals the terminal's TERM_ID and set only column 1. If newTerm is
                            // null, the nullable comparison is false and the room path below runs.
                            if (newTerm?.TERM_KBN == (int)QuaviLin.IxgConsts.EDeviceKbn.IxgwLc)
                            {
                                var lca = NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_LCA>(dbConnection, $"{nameof(QuaviLin.Entities.Setting.M_LCA.LCA_ID)} = {newTerm.TERM_ID}").FirstOrDefault();

                                if (lca != null)
                                {
                                    var tou = SystemDataList.TouList?.FirstOrDefault(x => x.TOU_ID == lca.TOU_ID);

                                    gdTerList.SetData(rowIndex, 1, tou?.TOU_NO_CD);
                                }
                                else
                                {
                                    // The exception is never thrown; it only carries the error to
                                    // the logger. The user message names the terminal and the
                                    // header text of column 1.
                                    var ex = new InvalidOperationException();

                                    AppCommon.Logger.Error(ex, $"{nameof(QuaviLin.Entities.Setting.M_LCA)} {nameof(QuaviLin.Entities.Setting.M_LCA.LCA_ID)}: {newTerm.TERM_ID} Not Found.");

                                    SSCommon.MessageError(string.Format("{0}: {1} Can Not Get.", newTerm.TERM_NM, gdTerList.GetData(0, 1)));
                                }
                            }
                            else
                            {
                                // Null propagation means a missing terminal, room, tou or list
                                // writes null cells instead of throwing.
                                var room = SystemDataList.RoomList?.FirstOrDefault(x => x.ROOM_ID == newTerm?.ROOM_ID);

                                var tou = SystemDataList.TouList?.FirstOrDefault(x => x.TOU_ID == room?.TOU_ID);

                                gdTerList.SetData(rowIndex, 1, tou?.TOU_NO_CD);
                                gdTerList.SetData(rowIndex, 2, room?.ROOM_NO_CD);
                            }
                        }
                    }
                    else
                    {
                        // Strips NUL padding. Both values are non-null here because this is the
                        // branch where neither was missing.
                        string strTouNum = optParms?.TouNo.Replace("\0", string.Empty);
                        string strRoomNum = optParms?.RoomNo.Replace("\0", string.Empty);

                        gdTerList.SetData(rowIndex, 1, strTouNum);
                        gdTerList.SetData(rowIndex, 2, strRoomNum);

                        // Only MACs with both numbers non-empty are added to
                        // m_checkTargetTermList.
                        if (!string.IsNullOrEmpty(strTouNum) && !string.IsNullOrEmpty(strRoomNum))
                        {
                            m_checkTargetTermList.Add(strMac);
                        }
                    }

                    // Read again here because the columns below are written whichever branch ran
                    // above.
                    string strTerNumber = tstrMsg[9].Replace("\0", "");//Terminal Number
                    string strIP = tstrMsg[10].Replace("\0", "");//Terminal IP Address
                    string strMask = tstrMsg[11].Replace("\0", "");//Terminal IP Subnet Mask

                    #region Device Type

                    string strDeviceType = tstrMsg[5].Replace("\0", "");//Device Type
                    // An empty key from GetKeyNo leaves column 6 blank. Otherwise the type name is
                    // shown and the raw device type string is kept as the cell's user data.
                    if (!string.IsNullOrEmpty(SSCommon.GetKeyNo(strDeviceType)))
                    {
                        gdTerList.SetData(rowIndex, 6, MainDataList.DeviceTypes[SSCommon.GetKeyNo(strDeviceType)].TypeName);
                        gdTerList.SetUserData(rowIndex, 6, strDeviceType);
                    }

                    #endregion Device Type

                    // The version strings are written without stripping NUL characters, unlike the
                    // other fields.
                    string strFirmVer = tstrMsg[3];//F/W Version
                    string strHardVer = tstrMsg[4];//H/W Version

                    string strTerName = tstrMsg[7].Replace("\0", "");//Device Name

                    // Column layout: 0 image, 3 number, 4 name, 5 IP, 6 type, 7/8
                    // firmware/hardware, 9 MAC, 10 status, 11 base type name, 12 mask.
                    gdTerList.SetData(rowIndex, 3, strTerNumber);
                    gdTerList.SetData(rowIndex, 4, strTerName);
                    gdTerList.SetData(rowIndex, 5, strIP);
                    gdTerList.SetData(rowIndex, 9, strMac);

                    gdTerList.SetCellImage(rowIndex, 0, SSCommon.g_ImgOff);
                    gdTerList.SetData(rowIndex, 7, strFirmVer);
                    gdTerList.SetData(rowIndex, 8, strHardVer);

                    string strDevice = tstrMsg[8];//BaseTermTypeName
                    gdTerList.SetData(rowIndex, 11, strDevice);

                    gdTerList.SetData(rowIndex, 12, strMask);

                    // For MACs already in the association list, the status is taken from column 10
                    // of the association row whose column 9 matches. The loop starts at 1 to skip
                    // the header row, and if several rows match, the last one wins.
                    if (SSCommon.IsAssociationData(strMac, m_aryListMac))
                    {
                        string assData = string.Empty;
                        for (int i = 1; i < gdAssociationList.Rows.Count; i++)
                        {
                            if (strMac.Equals(SSCommon.TryParseString(gdAssociationList.GetData(i, 9))))
                            {
                                assData = SSCommon.TryParseString(gdAssociationList.GetData(i, 10));
                            }
                        }

                        // Association rows that are complete or failed are locked. A complete row
                        // shows StGridComp even though it matched StGridRefrectComp.
                        if (assData.Equals(SSConstLanguage.LanguageData.StGridRefrectComp))
                        {
                            gdTerList.Rows[rowIndex].AllowEditing = false;
                            gdTerList.GetCellRange(rowIndex, 0).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                            gdTerList.SetData(rowIndex, 10, SSConstLanguage.LanguageData.StGridComp);
                        }
                        else if (assData.Equals(SSConstLanguage.LanguageData.StGridFailure))
                        {
                            gdTerList.Rows[rowIndex].AllowEditing = false;
                            gdTerList.GetCellRange(rowIndex, 0).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                            gdTerList.SetData(rowIndex, 10, SSConstLanguage.LanguageData.StGridFailure);
                        }
                        else
                        {
                            // Associated but not finished rows stay editable, yet they still get
                            // the unselected colour.
                            gdTerList.Rows[rowIndex].AllowEditing = true;
                            gdTerList.GetCellRange(rowIndex, 0).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                            gdTerList.SetData(rowIndex, 10, SSConstLanguage.LanguageData.StGridNotExec);
                        }
                    }
                    else
                    {
                        // Terminals not in the association list are editable and use the editable
                        // colour.
                        gdTerList.Rows[rowIndex].AllowEditing = true;
                        gdTerList.GetCellRange(rowIndex, 0).StyleNew.BackColor = SSConst.m_ColorEditable;
                        gdTerList.SetData(rowIndex, 10, SSConstLanguage.LanguageData.StGridNotExec);
                    }

                    // In MAC mode, any row not showing StGridComp is locked and greyed; rows
                    // showing StGridComp were already locked above.
                    if (rbTerMac.Checked)
                    {
                        if (!SSCommon.TryParseString(gdTerList.GetData(rowIndex, 10)).Equals(SSConstLanguage.LanguageData.StGridComp))
                        {
                            gdTerList.Rows[rowIndex].AllowEditing = false;
                            gdTerList.GetCellRange(rowIndex, 0).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown; the finally block still closes the
                // connection.
                SSCommon.WriteLog("Exception::ListSettingAssociation::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
            finally
            {
                SQLCommon.CloseDataBese(ref dbConnection);
            }
        }

        /// <summary>
        /// Removes one row from the association grid; failures are logged and rethrown to the
        /// caller.
        /// </summary>
        private void ClearAssList(int Row)
        {
            try
            {
                gdAssociationList.RemoveItem(Row);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Returns true once a search round ends with m_blnSearchRes set. subnetMask is used only
        /// when reporting a send failure. Exceptions are logged and swallowed, so they yield false,
        /// and the cancel flag is always reset.
        /// </summary>
        private bool GetDhcpIpaddress(string subnetMask)
        {
            try
            {
                // Cleared before the first send so a result from an earlier search cannot end this
                // loop.
                m_blnSearchRes = false;
                // The selected device's NE_IP_VERSION decides which IP version the broadcast uses.
                string strIpVer = SSCommon.GetIpVersionName(MainDataList.TerminalBaseList[m_StrDevice].TerminalData["NE_IP_VERSION"]);

                Stopwatch stopWatch = new();
                NetworkCommon network = new();

                byte[] buff = network.CreateTermSearchMsg();

                stopWatch.Start();
                // At least one round runs even with a zero wait time. The elapsed check comes
                // after each round, so the total time can exceed the wait by up to one round.
                do
                {
                    // A send failure marks both the setting row and the association as failed and
                    // returns at once without retrying.
                    if (!network.IsSendUDPBroadcastSearch(buff, strIpVer))
                    {
                        //Send Error.
                        UpdateSettingList(m_IntSettingSelectRow, SSConstLanguage.LanguageData.StGridFailure);
                        _UpdateAssociationInvoke(m_strTargetMac, SSConstLanguage.LanguageData.StGridFailure, subnetMask);
                        SSCommon.MessageError(MessageCommon.MsgWarAssocNotFoundTerm);
                        return false;
                    }

                    // Responses and the counter are cleared before the checker thread starts, so
                    // it only sees this round's replies.
                    MainDataList.TerminalSearchRecieve.Clear();
                    SSCommon.g_TerminalCount = 0;

                    Thread CheckPriTerminalThread = new Thread(CheckTerminalThread);
                    CheckPriTerminalThread.IsBackground = true;
                    CheckPriTerminalThread.Start();

                    network.ReceiveUDPBroadcastSearch(MainDataList.SupportData.iGetDhcpIpResendTime);

                    // Polls every millisecond until the counter reaches 9999 or the receive
                    // timeout flag is set.
                    do
                    {
                        Thread.Sleep(1);
                    } while (SSCommon.g_TerminalCount < 9999 && !NetworkCommon.m_TimeOut);

                    // The receive socket is closed before the checker thread is stopped.
                    network.CloseUDPBroadcastSearch();
                    if (CheckPriTerminalThread != null)
                    {
                        CheckPriTerminalThread.Abort();
                        CheckPriTerminalThread = null;
                    }

                    // m_blnSearchRes is set outside this method while the round runs.
                    if (m_blnSearchRes)
                    {
                        return true;
                    }
                } while (stopWatch.ElapsedMilliseconds < MainDataList.SupportData.iGetDhcpIpWaitTime);
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::ListSettingAssociation::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
            }
            finally
            {
                SSCommon.g_isProcessCancel = false;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Scrolls the display back to its top-left and moves focus to the title label.
        /// </summary>
        public void SetScrollPosition()
        {
            try
            {
                this.AutoScrollPosition = new Point(0, 0);
                lblTitle.Focus();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Hidden rows are ignored and false is returned. A visible row becomes the current and
        /// selected row, gets the "on" image in column 0, and is stored in m_IntSettingSelectRow.
        /// </summary>
        private bool gdSettingList_SelectRow(int rowIdx)
        {
            if (gdSettingList.Rows[rowIdx].Visible)
            {
                gdSettingList.Row = rowIdx;
                CellRange cell = gdSettingList.GetCellRange(rowIdx, 0);
                gdSettingList.Select(cell, false);
                cell.Image = SSCommon.g_ImgOn;
                m_IntSettingSelectRow = rowIdx;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like gdSettingList_SelectRow but does not call Select, so the grid's selection
        /// range stays as it was.
        /// </summary>
        private bool gdTerList_SelectRow(int rowIdx)
        {
            if (gdTerList.Rows[rowIdx].Visible)
            {
                gdTerList.Row = rowIdx;
                CellRange cell = gdTerList.GetCellRange(rowIdx, 0);
                cell.Image = SSCommon.g_ImgOn;
                m_IntTerSelectRow = rowIdx;
                return true;
            }
            return false;
        }

        #region VS Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose call, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion VS Designer
    }
}
