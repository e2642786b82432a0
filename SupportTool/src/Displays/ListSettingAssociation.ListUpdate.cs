/*
 * 概  要         :   一覧設定ツール 機器間通信特定の値をセットする画面です。
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using C1.C1Pdf;
using SupportTool.Forms;
using SupportTool.Controls;
using SupportTool.Commons;
using SupportTool.Transmissions;
using QuaviLin.Commons;

using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Models;
using C1.Win.Calendar;
using System.Threading;
using System.Data.SQLite;

namespace SupportTool.Displays
{
    /// <summary>
    /// ListSettingAssociation 画面
    /// </summary>
    public partial class ListSettingAssociation : ChildDisplay
    {
        /// <summary>
        /// 一覧更新 for thread
        /// </summary>
        /// <remarks>
        /// 一覧を更新する。
        /// </remarks>
        /// <param name="status">設定状況</param>
        private void UpdateTerList(int row, string status)
        {
            // UpdateTerList can be called from the worker thread that runs
            // ReAssociationExecThread. When the caller is not on the thread that owns the form,
            // the same call is passed to the UI thread with the same row and status.
            // Control.Invoke waits until that call has finished, so the grid is already updated
            // when the worker carries on.
            if (this.InvokeRequired)
            {
                // Invoke is synchronous. An exception thrown by the marshalled call on the UI
                // thread comes back out of this Invoke on the worker thread, so the worker's own
                // catch blocks see it.
                this.Invoke(new UPTerList(UpdateTerList), row, status);
                // This return stops the worker-thread call from going on to touch gdTerList itself
                // after the UI thread has already applied the update.
                return;
            }
            // Any exception is logged here and then rethrown, so the calling thread still sees the
            // failure; the caller decides how the row is reported.
            try
            {
                // Row 0 and below are skipped because callers pass -1 when no terminal row matched
                // the target MAC, and row 0 is the fixed header.
                if (row > 0)
                {
                    // The TerGridItem values are used as column indices, so TG_STATUS and TG_COMP
                    // must match the column order of gdTerList. The status text is compared below
                    // with the localised strings from LanguageData, so it must be one of those
                    // exact captions to count as completed or failed.
                    gdTerList.SetData(row, (int)TerGridItem.TG_STATUS, status);
                    // Completed and failed rows are both locked against editing and greyed in the
                    // completion column. Any other status reopens the row for editing with the
                    // editable colour.
                    if (status.Equals(SSConstLanguage.LanguageData.StGridComp))
                    {
                        gdTerList.Rows[row].AllowEditing = false;
                        // GetCellRange(...).StyleNew gives only this one cell its own style. The
                        // other cells of the row keep their column colours, and only the
                        // completion cell turns grey.
                        gdTerList.GetCellRange(row, (int)TerGridItem.TG_COMP).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                    }
                    else if (status.Equals(SSConstLanguage.LanguageData.StGridFailure))
                    {
                        gdTerList.Rows[row].AllowEditing = false;
                        gdTerList.GetCellRange(row, (int)TerGridItem.TG_COMP).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                    }
                    else
                    {
                        // Any status other than completed or failed, for example a progress text,
                        // unlocks the row again. So a later call with such a text reopens a row
                        // that an earlier completed call had locked.
                        gdTerList.Rows[row].AllowEditing = true;
                        gdTerList.GetCellRange(row, (int)TerGridItem.TG_COMP).StyleNew.BackColor = SSConst.m_ColorEditable;
                    }
                }
            }
            catch (Exception excep)
            {
                // Unlike InitializeGrid, which writes through SSCommon.WriteLog, this method logs
                // through AppCommon.Logger.
                AppCommon.Logger.Error(excep, excep.Message);
                // When the call was marshalled, this rethrow reaches the worker thread that is
                // waiting in Invoke.
                throw;
            }
        }

        /// <summary>
        /// 一覧更新 for thread
        /// </summary>
        /// <remarks>
        /// 一覧を更新する。
        /// </remarks>
        /// <param name="status">設定状況</param>
        private void UpdateSettingList(int row, string status)
        {
            // This uses the same marshalling as UpdateTerList, through the UPSettingList delegate,
            // so gdSettingList is only written on the thread that owns the form.
            if (this.InvokeRequired)
            {
                this.Invoke(new UPSettingList(UpdateSettingList), row, status);
                return;
            }
            // Unlike UpdateTerList, the row is not range-checked here. Every caller in
            // ReAssociationExecThread either tests m_IntSettingSelectRow against -1 first or
            // passes an index from a loop over existing setting rows starting at
            // SetRowItem.ROW_COL.
            try
            {
                // The source IP column is overwritten from the shared field m_StrIPAddress on
                // every call, so callers must set that field to the value they want shown before
                // calling.
                gdSettingList.SetData(row, (int)SetGridItem.SG_STATUS, status);
                // 通信元IPアドレス
                gdSettingList.SetData(row, (int)SetGridItem.SG_IP_ADDRESS, m_StrIPAddress);
                // Completed and failed rows both grey the SG_COMP cell. Unlike the terminal grid,
                // the row's editing flag is left unchanged in every branch.
                if (status.Equals(SSConstLanguage.LanguageData.StGridComp))
                {
                    gdSettingList.GetCellRange(row, (int)SetGridItem.SG_COMP).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                }
                else if (status.Equals(SSConstLanguage.LanguageData.StGridFailure))
                {
                    gdSettingList.GetCellRange(row, (int)SetGridItem.SG_COMP).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                }
                else
                {
                    // Any other status text paints the completion cell with the editable colour
                    // again.
                    gdSettingList.GetCellRange(row, (int)SetGridItem.SG_COMP).StyleNew.BackColor = SSConst.m_ColorEditable;
                }
            }
            catch (Exception excep)
            {
                AppCommon.Logger.Error(excep, excep.Message);
                throw;
            }
        }

        /// <summary>
        /// ReAssociationExec for Thread
        /// </summary>
        /// <remarks>
        /// 協調処理の準備を行う
        /// </remarks>
        private void ReAssociationExecThread(object args)
        {
            // One NetworkCommon instance serves every selected row. The finally block closes its
            // UDP search socket again whatever path the thread leaves by.
            NetworkCommon netTrans2 = new NetworkCommon();
            
            // These two are declared outside the try so the catch blocks can still report the row
            // that was being processed when the exception happened.
            string strAssocMac = string.Empty;
            // strAssocType stays null unless the scan of the setting list finds the device. It is
            // then passed to _UpdateAssociationInvoke as it is, including from the catch blocks.
            string strAssocType = null;
            
            try
            {
                
                // The thread argument must be a ListSettingAssociation._AssociationThreadArgs. Any
                // other object makes this cast throw InvalidCastException, which the general catch
                // handles. The one connection taken from it serves every database read and write
                // in this run.
                SQLiteConnection g_SqLiteConnection = ((ListSettingAssociation._AssociationThreadArgs)args).SqLiteConnection;
                string strTermNo = string.Empty;
                string tmpIPAddress = string.Empty;
                string tmpSubAddress = string.Empty;
                string tmpDefGateWay = string.Empty;
                int intRow;
                // strAddessSetMethod receives NE_ADDRESS_SET_METHOD from the base settings of each
                // device. The values "1" and "3" choose the DHCP-style paths in the retry wait,
                // the firmware switch and the settings-file update.
                string strAddessSetMethod = string.Empty;
                //---------------------------
                //設定TBLより機器の基本設定値を取得
                //---------------------------
                TerminalDataList clsNetSetting = null;
                // clsBaseSetting is replaced from MainDataList.TerminalBaseList for each device.
                // clsNetSetting is re-initialised by SettingDataInit before each database read, so
                // no values carry over from the previous row.
                TerminalBaseDataList clsBaseSetting = null;
                string strIpAddress = string.Empty;
                string strItemID = string.Empty;
                //フォーム起動時用のメッセージフラグを初期化
                m_MsgErrTransResultAssociation = false;
                m_MsgErrIxsoftAddressMismatch = false;
                m_MsgErrIxsoftSubnetMismatch = false;
                m_MsgErrAssocFail = false;
                string strMacAddSetting = string.Empty;

                // Each checked row of the association list is processed in turn. A `continue`
                // moves on to the next row, but a `return` abandons every row still left.
                for (intRow = gdAssociationList.Rows.Fixed; intRow < gdAssociationList.Rows.Count; intRow++)
                {
                    //選択されている場合、協調処理を行う
                    if (gdAssociationList.GetCellCheck(intRow, (int)TerGridItem.TG_CHECK) == CheckEnum.Checked)
                    {
                        // -1 means that no setting row matched. Every failure branch below checks
                        // for it before calling UpdateSettingList.
                        m_IntSettingSelectRow = -1;
                        // This scan uses m_StrDevice as it stands before it is reassigned just
                        // below, so it matches the device of the previously processed row, not the
                        // current one. The last matching setting row wins.
                        for (int intSubRow = 1; intSubRow < gdSettingList.Rows.Count; intSubRow++)
                        {
                            // m_StrDevice must not be null when this compare runs. A null value
                            // throws NullReferenceException, and the first catch handles it.
                            if (m_StrDevice.Equals(SSCommon.TryParseString(gdSettingList.GetData(intSubRow, (int)SetGridItem.SG_DEV))))
                            {
                                //請求元IPアドレス、種別保持
                                m_StrIPAddress = SSCommon.TryParseString(gdSettingList.GetData(intSubRow, (int)SetGridItem.SG_IP_ADDRESS));
                                // The association type read from the matched setting row is passed
                                // with every _UpdateAssociationInvoke call for this association
                                // row.
                                strAssocType = SSCommon.TryParseString(gdSettingList.GetData(intSubRow, (int)SetGridItem.SG_TYPE));
                                m_IntSettingSelectRow = intSubRow;
                            }
                        }

                        // This overwrites the IP address just taken from the setting list with the
                        // association list's address.
                        m_StrIPAddress = SSCommon.TryParseString(gdAssociationList.GetData(intRow,(int)TerGridItem.TG_ADDRESS));
                        // From here on, m_StrDevice, m_StrDevName and m_StrLocation describe the
                        // current association row. Every later lookup of setting rows by SG_DEV
                        // uses this m_StrDevice.
                        m_StrDevice = SSCommon.TryParseString(gdAssociationList.GetData(intRow, (int)TerGridItem.TG_DEV));
                        m_StrDevName = SSCommon.TryParseString(gdAssociationList.GetData(intRow, (int)TerGridItem.TG_DEVNAME));
                        m_StrLocation = SSCommon.TryParseString(gdAssociationList.GetData(intRow, (int)TerGridItem.TG_LOCATION));
                        // This throws KeyNotFoundException if the device number or its type is
                        // missing from MainDataList. The general catch then marks the row as
                        // failed and ends the whole run.
                        string strDevType = MainDataList.TerminalBaseList[m_StrDevice].TerminalData["BI_DEVICE_TYPE"];
                        // m_StrKind is the device type's key name. It drives the compatibility
                        // check, the "IX-SOFT" address checks and the wait time returned by
                        // GetWaitTime.
                        m_StrKind = MainDataList.DeviceTypes[strDevType].KeyName;

                        // The address and subnet typed in the association row are held here for
                        // the IX-SOFT comparisons below.
                        tmpIPAddress = SSCommon.TryParseString(gdAssociationList.GetData(intRow, (int)TerGridItem.TG_ADDRESS));
                        tmpSubAddress = SSCommon.TryParseString(gdAssociationList.GetData(intRow, (int)TerGridItem.TG_SUBNET));
                        // strTermNo is read from the same TG_DEV cell as m_StrDevice. It keys the
                        // database read, the base settings, the message builder and the admin ID
                        // update.
                        strTermNo = SSCommon.TryParseString(gdAssociationList.GetData(intRow, (int)TerGridItem.TG_DEV));
                        // strAssocMac is the key by which _UpdateAssociationInvoke finds the
                        // association row, and by which terminal rows are matched when a result is
                        // reported.
                        strAssocMac = SSCommon.TryParseString(gdAssociationList.GetData(intRow, (int)TerGridItem.TG_MAC));

                        // The target MAC is kept in a field because the receive threads and the
                        // catch/finally blocks read it. The finally block resets it to empty.
                        m_strTargetMac = SSCommon.TryParseString(gdAssociationList.GetData(intRow, (int)TerGridItem.TG_MAC));
                        //---------------------------
                        //送信電文の作成
                        //---------------------------
                        Byte[] cbtData = netTrans2.CreateTermSearchMsg();
                        //送信
                        if (!netTrans2.IsSendUDPBroadcastSearch(cbtData))
                        {
                            // If the search broadcast cannot be sent, the matched rows are marked
                            // failed. Because nothing follows this if/else inside the loop,
                            // processing then moves on to the next checked row.
                            if (m_IntSettingSelectRow != -1)
                            {
                                UpdateSettingList(m_IntSettingSelectRow, SSConstLanguage.LanguageData.StGridFailure);
                            }
                            if (m_IntTerSelectRow != -1)
                            {
                                UpdateTerList(m_IntTerSelectRow, SSConstLanguage.LanguageData.StGridFailure);
                            }
                            // The association row's status is located by its MAC, not by intRow.
                            _UpdateAssociationInvoke(strAssocMac, SSConstLanguage.LanguageData.StGridFailure, strAssocType);
                            m_MsgErrAssocFail = true;
                        }
                        else
                        {
                            //送信成功
                            MainDataList.TerminalSearchRecieve.Clear();
                            //受信エリアを初期化
                            SSCommon.g_TerminalCount = 0;
                            //受信待ち
                            netTrans2.ReceiveUDPBroadcastSearch(MainDataList.SupportData.iBroadCastWaitTime);
                            // CheckTerminalThread is expected to set m_blnSearchRes, which is
                            // tested below once the wait ends.
                            Thread thrTime = new Thread(CheckTerminalThread);
                            // As a background thread, the checker does not keep the process alive
                            // if the application exits while it runs.
                            thrTime.IsBackground = true;        // バックグラウンド処理をTrueにする
                            thrTime.Start();
                            // This polls every millisecond. It ends only when g_TerminalCount
                            // reaches 9999 or NetworkCommon.m_TimeOut becomes true. This method
                            // changes neither value inside the wait, so other code must change one
                            // of them to end the loop.
                            do
                            {
                                Thread.Sleep(1);
                            } while (SSCommon.g_TerminalCount < 9999 && !NetworkCommon.m_TimeOut );

                            // The search socket is closed before the result is read, so replies
                            // that arrive after this point are not received for this row.
                            netTrans2.CloseUDPBroadcastSearch();
                            //メインスレッドのタイマーを破棄する
                            if (thrTime != null)
                            {
                                // Thread.Abort forcibly stops the checker thread. The 50 ms sleep
                                // afterwards gives shared fields time to settle before they are
                                // read.
                                thrTime.Abort();
                                thrTime = null;
                            }
                            System.Threading.Thread.Sleep(50);

                            //SearchResultがTrueだったら、端末一覧の色を変更する
                            m_IntTerSelectRow = -1;
                            // Row indices start at TerRowItem.ROW_COL, below which are header
                            // rows. If several terminal rows share the target MAC, the last one is
                            // used.
                            if (gdTerList.Rows.Count > (int)TerRowItem.ROW_COL)
                            {
                                for (int i = (int)TerRowItem.ROW_COL; i < gdTerList.Rows.Count; i++)
                                {
                                    strMacAddSetting = SSCommon.TryParseString(gdTerList.GetData(i, (int)TerGridItem.TG_MAC));
                                    // This comparison is exact and case-sensitive. The reply check
                                    // further down upper-cases the target MAC instead.
                                    if (m_strTargetMac.Equals(strMacAddSetting))
                                    {
                                        m_IntTerSelectRow = i;
                                    }
                                }
                            }
                            //タイムアウトもしくは、エラーだったら、表示
                            if (!m_blnSearchRes)
                            {
                                // On a search timeout or error, the setting and terminal rows are
                                // marked failed. The association row gets the
                                // communication-failure text rather than the plain failure text,
                                // and the loop goes on to the next checked row.
                                if (m_IntSettingSelectRow != -1)
                                {
                                    UpdateSettingList(m_IntSettingSelectRow, SSConstLanguage.LanguageData.StGridFailure);
                                }
                                if (m_IntTerSelectRow != -1)
                                {
                                    UpdateTerList(m_IntTerSelectRow, SSConstLanguage.LanguageData.StGridFailure);
                                }

                                SSCommon.WriteLog("Error::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + MessageCommon.MsgErrAssocFail);
                                _UpdateAssociationInvoke(strAssocMac,SSConstLanguage.LanguageData.StCommunicationFailure, strAssocType);
                                m_MsgErrTransResultAssociation = true;
                            }
                            else
                            {
                                if (m_IntTerSelectRow != -1)
                                {
                                    // The target kind is read from the cell's user data in the
                                    // TG_KINDCODE column, not from its displayed text.
                                    m_strTargetKind = SSCommon.TryParseString(gdTerList.GetUserData(m_IntTerSelectRow, (int)TerGridItem.TG_KINDCODE));
                                    // An incompatible device type rejects only this row, with an
                                    // "impossible" status, and processing continues with the next
                                    // row.
                                    if (!Device.CheckAssociationDeviceType(m_strTargetKind, m_StrKind))
                                    {
                                        SSCommon.WriteLog("Error::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + MessageCommon.MsgWarAssocDiffKind);
                                        _UpdateAssociationInvoke(strAssocMac, SSConstLanguage.LanguageData.StGridImpossible, strAssocType);
                                        m_MsgWarAssocDiffKind = true;
                                        continue;
                                    }
                                    //IX-SOFTの場合には、アドレスチェックを行う。
                                    if (m_StrKind.Equals("IX-SOFT"))
                                    {
                                        // Transmission is compared with the literal "IPv4". Any
                                        // other value, an empty one included, takes the IPv6
                                        // branch.
                                        if (MainDataList.SystemData.Transmission.Equals("IPv4"))
                                        {
                                            if (!tmpIPAddress.Equals(strIpAddress))
                                            {
                                                _UpdateAssociationInvoke(m_strTargetMac, SSConstLanguage.LanguageData.StGridFailure, strAssocType);
                                                m_MsgErrIxsoftAddressMismatch = true;
                                                // return leaves the row loop, so the checked rows
                                                // still left are not processed. The setting and
                                                // terminal grids are not updated on this path. The
                                                // finally block still runs.
                                                return;
                                            }
                                            if (!tmpSubAddress.Equals(tmpDefGateWay))
                                            {
                                                _UpdateAssociationInvoke(m_strTargetMac, SSConstLanguage.LanguageData.StGridFailure, strAssocType);
                                                m_MsgErrIxsoftSubnetMismatch = true;
                                                // This subnet mismatch ends the run in the same way
                                                // as the address mismatch above, but it sets its own
                                                // message flag.
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // IPv6 addresses are normalised to one expanded,
                                            // lower-case form before comparison, so different
                                            // notations of the same address compare equal.
                                            tmpIPAddress = SSCommon.ChangeV6AllZero(SSCommon.ChangeStringv6(tmpIPAddress)).ToLower();
                                            strIpAddress = SSCommon.ChangeV6AllZero(SSCommon.ChangeStringv6(strIpAddress)).ToLower();
                                            if (!tmpIPAddress.Equals(strIpAddress))
                                            {
                                                _UpdateAssociationInvoke(m_strTargetMac, SSConstLanguage.LanguageData.StGridFailure, strAssocType);
                                                m_MsgErrIxsoftAddressMismatch = true;
                                                return;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // This branch is reached when the search succeeded but no
                                    // terminal row holds the target MAC. Only the association row
                                    // is marked failed, and the run goes on with the next checked
                                    // row.
                                    SSCommon.WriteLog("Error::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::m_IntTerSelectRow=[" + m_IntTerSelectRow + "]");
                                    _UpdateAssociationInvoke(strAssocMac, SSConstLanguage.LanguageData.StGridFailure,strAssocType);
                                    continue;
                                }

                                //-------------------------
                                //ネットワーク設定
                                //------------------------
                                int intWaitTime = SSCommon.GetWaitTime(m_StrKind);

                                //SearchResultがTrueだったら、端末一覧の色を変更する
                                m_IntTerSelectRow = -1;
                                // The terminal row is looked up again by MAC with the same rule as
                                // above, so it is fresh for the status updates that follow.
                                if (gdTerList.Rows.Count > (int)TerRowItem.ROW_COL)
                                {
                                    for (int i = (int)TerRowItem.ROW_COL; i < gdTerList.Rows.Count; i++)
                                    {
                                        // This lookup uses the same exact MAC compare as the
                                        // earlier scan. With duplicate MACs, the last matching row
                                        // is kept.
                                        if (m_strTargetMac.Equals(SSCommon.TryParseString(gdTerList.GetData(i, (int)TerGridItem.TG_MAC))))
                                        {
                                            m_IntTerSelectRow = i;
                                        }
                                    }
                                }
                                //端末設定情報
                                SSCommon.SettingDataInit(ref clsNetSetting);
                                //設定フラグ
                                SSCommon.IsDBDataMinimumRead(g_SqLiteConnection, strTermNo, ref clsNetSetting, "NE_ADDRESS_SET_METHOD", false);
                                //基本設定
                                clsBaseSetting = MainDataList.TerminalBaseList[strTermNo];
                                // m_strReqSubAddress is passed by ref, so the message builder may
                                // rewrite the subnet value that is later saved to the database.
                                cbtData = netTrans2.CreateNetworkSettingMsg(
                                        strTermNo,       //端末番号
                                        strAssocMac,     //MACアドレス
                                        m_strReqIPaddress, //IPアドレス
                                        ref m_strReqSubAddress,//サブネットマスク
                                        m_strReqDefGateWay,    //デフォルトゲートウェイ
                                        m_FirmwareVersion,       //IXオフィスファームバージョン
                                        clsNetSetting);
                                // This shared terminal number is set before sending, presumably
                                // for the reply checker thread.
                                SSCommon.g_TerminalNumber = strTermNo;
                                //設定フラグ
                                strAddessSetMethod = SSCommon.TBDataListRead(clsBaseSetting, "NE_ADDRESS_SET_METHOD");
                                // The network-setting message is sent up to 3 times. The loop
                                // stops early on the first accepted reply, or at once if a send
                                // fails, and a send failure leaves m_blnSearchRes false.
                                for (int intRetry = 0; intRetry < 3; intRetry++)
                                {
                                    // Each attempt clears the result flag, the receive list and
                                    // the counter first, so a reply from an earlier attempt cannot
                                    // count for this one.
                                    m_blnSearchRes = false;
                                    //受信エリアを初期化
                                    MainDataList.TerminalSearchRecieve.Clear();
                                    //受信エリアを初期化
                                    SSCommon.g_TerminalCount = 0;
                                    //送信
                                    if (!netTrans2.IsSendUDPBroadcastSearch(cbtData))
                                    {
                                        // A send failure leaves the loop with m_blnSearchRes
                                        // false. The failure branch below then marks the rows and
                                        // ends the whole run.
                                        break;
                                    }
                                    
                                    //受信待ち
                                    if (m_FirmwareVersion.Equals(TransConst.FirmwareVersion.VER2) && (intRetry == 2) &&
                                        (strAddessSetMethod.Equals("1") || strAddessSetMethod.Equals("3")))
                                    {
                                        // The longer wait iBroadCastWaitTimeCount3 is used only on
                                        // the third attempt, and only with VER2 firmware and set
                                        // method "1" or "3". For example, with VER2 and method
                                        // "3", attempts one and two wait iBroadCastWaitTime, and
                                        // attempt three waits iBroadCastWaitTimeCount3.
                                        netTrans2.ReceiveUDPBroadcastSearch(MainDataList.SupportData.iBroadCastWaitTimeCount3);
                                    }
                                    else
                                    {
                                        netTrans2.ReceiveUDPBroadcastSearch(MainDataList.SupportData.iBroadCastWaitTime);
                                    }
                                    // A new CheckNetworkSet thread is started for each attempt.
                                    // m_blnSearchRes is read only after that thread has been
                                    // stopped below.
                                    thrTime = new Thread(CheckNetworkSet);
                                    thrTime.IsBackground = true;        // バックグラウンド処理をTrueにする
                                    thrTime.Start();
                                    //スレッドinterval対策　for IX-90X
                                    do
                                    {
                                        Thread.Sleep(1);
                                    } while (SSCommon.g_TerminalCount < 9999 && !NetworkCommon.m_TimeOut);

                                    // The socket is closed after each attempt, and the next send
                                    // starts from a fresh broadcast.
                                    netTrans2.CloseUDPBroadcastSearch();
                                    //メインスレッドのタイマーを破棄する
                                    if (thrTime != null)
                                    {
                                        // The checker thread gets an extra 100 ms to finish before
                                        // it is aborted.
                                        Thread.Sleep(100);  //スレッドの処理が無いため、長めに待つ
                                        thrTime.Abort();
                                        thrTime = null;
                                    }
                                    System.Threading.Thread.Sleep(50);

                                    // For example, if the first attempt gets no reply and the
                                    // second does, the loop leaves with intRetry at 1. Three
                                    // misses leave m_blnSearchRes false.
                                    if (m_blnSearchRes)
                                    {
                                        break;
                                    }
                                }

                                //SearchResultがTrueだったら、端末一覧の色を変更する
                                if (!m_blnSearchRes)
                                {
                                    // When all attempts fail, the rows are marked failed and
                                    // return ends the whole run. A failed search broadcast above
                                    // only skipped to the next row.
                                    if (m_IntSettingSelectRow != -1)
                                    {
                                        UpdateSettingList(m_IntSettingSelectRow, SSConstLanguage.LanguageData.StGridFailure);
                                    }
                                    if (m_IntTerSelectRow != -1)
                                    {
                                        UpdateTerList(m_IntTerSelectRow, SSConstLanguage.LanguageData.StGridFailure);
                                    }

                                    _UpdateAssociationInvoke(m_strTargetMac, SSConstLanguage.LanguageData.StGridFailure,strAssocType);
                                    m_MsgErrTransResultAssociation = true;
                                    return;
                                }
                                else
                                {
                                    // A reply counts only when it comes from the target MAC,
                                    // compared in upper case, and is message type "0102", or type
                                    // "0116" with a successful DHCP result. Otherwise the
                                    // fall-through code below marks the row failed.
                                    if (m_strReqMacAdd.Equals(m_strTargetMac.ToUpper()))
                                    {
                                        // A reply of type "0102" is accepted on its own. A reply
                                        // of type "0116" is accepted only when m_bln_DHCP_Result
                                        // is also true.
                                        if (m_strReqMsgType.Equals("0102") || (m_strReqMsgType.Equals("0116") && m_bln_DHCP_Result))
                                        {
                                            // The firmware version decides how m_StrIPAddress, the
                                            // source IP later shown in the setting list, is chosen
                                            // before the stored settings are updated.
                                            switch (m_FirmwareVersion)
                                            {
                                                // With VER1 firmware and DHCP-style methods "1" or
                                                // "3", the device is searched for again after
                                                // intWaitTime to learn its new address. If that
                                                // fails, the whole run ends.
                                                case TransConst.FirmwareVersion.VER1:
                                                    if (strAddessSetMethod.Equals("1") ||
                                                        strAddessSetMethod.Equals("3"))
                                                    {
                                                        SSCommon.WriteLog("Debug::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::Send TermSearchThread For DHCP::Start");
                                                        // The worker sleeps for the device-type wait time
                                                        // from GetWaitTime before the follow-up search,
                                                        // which gives the device time to take its new
                                                        // address.
                                                        System.Threading.Thread.Sleep(intWaitTime);
                                                        // GetDhcpIpaddress receives the association type. A
                                                        // false result marks the rows failed and ends the
                                                        // run.
                                                        if (!GetDhcpIpaddress(strAssocType))
                                                        {
                                                            if (m_IntSettingSelectRow != -1)
                                                            {
                                                                UpdateSettingList(m_IntSettingSelectRow, SSConstLanguage.LanguageData.StGridFailure);
                                                            }
                                                            if (m_IntTerSelectRow != -1)
                                                            {
                                                                UpdateTerList(m_IntTerSelectRow, SSConstLanguage.LanguageData.StGridFailure);
                                                            }
                                                            _UpdateAssociationInvoke(m_strTargetMac, SSConstLanguage.LanguageData.StGridFailure,strAssocType);
                                                            m_MsgErrTransResultAssociation = true;
                                                            return;
                                                        }
                                                        SSCommon.WriteLog("Debug::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::Send TermSearchThread For DHCP::End");
                                                    }
                                                    else
                                                    {
                                                        //端末の自動割り当てを行わない場合
                                                    }
                                                    break;
                                                // VER2 already reports the assigned address in its
                                                // reply. For static methods, the address typed in
                                                // the grid is kept instead.
                                                case TransConst.FirmwareVersion.VER2:
                                                    //3回目で結果と取れている場合
                                                    if (strAddessSetMethod.Equals("1") ||
                                                        strAddessSetMethod.Equals("3"))
                                                    {
                                                        // The m_StrIPAddress chosen here is written into the
                                                        // SG_IP_ADDRESS column when UpdateSettingList marks
                                                        // the setting rows complete below.
                                                        m_StrIPAddress = m_strReqIPaddress;
                                                    }
                                                    else
                                                    {
                                                        //静的設定で固定場合は、設定IPアドレスで通信テーブルを更新する
                                                        m_StrIPAddress = SSCommon.TryParseString(gdAssociationList.GetData(intRow, (int)TerGridItem.TG_ADDRESS));
                                                    }
                                                    break;
                                                default:
                                                    // An unknown firmware version throws here. The
                                                    // general catch marks the row failed and shows a
                                                    // warning.
                                                    throw (new Exception());
                                            }

                                            // Every setting row with this device number is marked
                                            // complete, and the stored settings are updated once
                                            // for each such row. Duplicate rows therefore repeat
                                            // the file writes.
                                            for (int i = (int)SetRowItem.ROW_COL; i < gdSettingList.Rows.Count; i++)
                                            {
                                                if (m_StrDevice.Equals(SSCommon.TryParseString(gdSettingList.GetData(i, (int)SetGridItem.SG_DEV))))
                                                {
                                                    
                                                    // This call writes the m_StrIPAddress chosen in the
                                                    // firmware switch into the row as its source IP.
                                                    UpdateSettingList(i, SSConstLanguage.LanguageData.StGridComp);
                                                    //ネットワークの設定ファイル更新
                                                    if (strAddessSetMethod.Equals("1") ||
                                                        strAddessSetMethod.Equals("3"))
                                                    {
                                                        // Both reads are overwritten at once. Only the
                                                        // IP-version test below decides which source-address
                                                        // item is written.
                                                        strItemID = SSCommon.TBDataListRead(clsBaseSetting, "NE_IPV4_SRC_ADDR");
                                                        strItemID = SSCommon.TBDataListRead(clsBaseSetting, "NE_IPV6_SRC_ADDR");
                                                        // An NE_IP_VERSION of "1" selects the IPv4
                                                        // source-address item. Any other value selects the
                                                        // IPv6 item.
                                                        if (SSCommon.TDataListRead(clsNetSetting, "NE_IP_VERSION").Equals("1"))
                                                        {
                                                            strItemID = "NE_IPV4_SRC_ADDR";
                                                        }
                                                        else
                                                        {
                                                            strItemID = "NE_IPV6_SRC_ADDR";
                                                        }
                                                        // The requested address, the subnet (which
                                                        // CreateNetworkSettingMsg may have rewritten) and
                                                        // the gateway are saved under the chosen item for
                                                        // this device.
                                                        SSCommon.WriteSettingFileIP(g_SqLiteConnection, m_StrDevice,
                                                                                    m_strReqIPaddress,
                                                                                    m_strReqSubAddress,
                                                                                    m_strReqDefGateWay,
                                                                                    strItemID);
                                                        //同一設定の更新
                                                        if (!MainDataList.SupportData.bConfigFileOutput)
                                                        {
                                                            // When bConfigFileOutput is false, WriteSettingFile
                                                            // is called with false for every other device in
                                                            // TerminalBaseList. This device is skipped because
                                                            // it was written just above.
                                                            foreach (var item in MainDataList.TerminalBaseList.Keys)
                                                            {
                                                                if (!m_StrDevice.Equals(item))
                                                                {
                                                                    SSCommon.WriteSettingFile(g_SqLiteConnection, item, false);
                                                                }
                                                            }
                                                        }
                                                    }

                                                    //管理者IDパス更新
                                                    if (chkIdPassword.Checked)
                                                    {
                                                        // The admin ID and password are read from the form's
                                                        // controls on this worker thread. They are stored in
                                                        // memory for strTermNo, and the two memo entries are
                                                        // cleared.
                                                        string strAdminID = txtAdminID.Text;
                                                        string strAdminPW = txtAdminPW.Text;
                                                        MainDataList.TerminalBaseList[strTermNo].TerminalData["BI_ADMIN_ID"] = strAdminID;
                                                        MainDataList.TerminalBaseList[strTermNo].TerminalData["BI_ADMIN_PASS"] = strAdminPW;
                                                        MainDataList.TerminalBaseList[strTermNo].TerminalData["BI_COMMUNICATION_MEMO_A"] = string.Empty;
                                                        MainDataList.TerminalBaseList[strTermNo].TerminalData["BI_COMMUNICATION_MEMO_B"] = string.Empty;
                                                    }

                                                    //機器種別
                                                    ChangeDeviceType.ChangeDeviceTypeKbn(g_SqLiteConnection, m_StrDevice, m_strTargetKind);
                                                    //機器再設置
                                                    SSCommon.WriteSettingFileMac(g_SqLiteConnection, m_StrDevice, m_strTargetMac);
                                                }
                                            }

                                            // Terminal rows are matched by strAssocMac here. The
                                            // earlier lookups used m_strTargetMac, and both values
                                            // were read from the same TG_MAC cell.
                                            if (gdTerList.Rows.Count > (int)TerRowItem.ROW_COL)
                                            {
                                                for (int i = (int)TerRowItem.ROW_COL; i < gdTerList.Rows.Count; i++)
                                                {
                                                    if (strAssocMac.Equals(SSCommon.TryParseString(gdTerList.GetData(i, (int)TerGridItem.TG_MAC))))
                                                    {
                                                        UpdateTerList(i, SSConstLanguage.LanguageData.StGridComp);
                                                    }
                                                }
                                            }
                                            // The association row shows the "reflect complete"
                                            // status and processing moves on to the next checked
                                            // row.
                                            _UpdateAssociationInvoke(strAssocMac, SSConstLanguage.LanguageData.StGridRefrectComp, strAssocType);
                                            // continue moves on to the next row and skips the
                                            // failure handling that follows for replies that do
                                            // not match.
                                            continue;
                                        }
                                    }

                                    // This is reached when the reply came from another MAC or had
                                    // an unaccepted type. The matching rows are marked failed, but
                                    // the run continues.
                                    for (int i = (int)SetRowItem.ROW_COL; i < gdSettingList.Rows.Count; i++)
                                    {
                                        // m_StrIPAddress is first reloaded from the row's own
                                        // source IP, because UpdateSettingList writes that field
                                        // back into the same cell.
                                        if (m_StrDevice.Equals(SSCommon.TryParseString(gdSettingList.GetData(i, (int)SetGridItem.SG_DEV))))
                                        {
                                            //請求元IPアドレス
                                            m_StrIPAddress = SSCommon.TryParseString(gdSettingList.GetData(i, (int)SetGridItem.SG_IP_ADDRESS));
                                            UpdateSettingList(i, SSConstLanguage.LanguageData.StGridFailure);
                                        }
                                    }
                                    if (gdTerList.Rows.Count > (int)TerRowItem.ROW_COL)
                                    {
                                        for (int i = (int)TerRowItem.ROW_COL; i < gdTerList.Rows.Count; i++)
                                        {
                                            if (strAssocMac.Equals(SSCommon.TryParseString(gdTerList.GetData(i, (int)TerGridItem.TG_MAC))))
                                            {
                                                UpdateTerList(i, SSConstLanguage.LanguageData.StGridFailure);
                                            }
                                        }
                                    }
                                    // After this failure marking, the loop carries on with the
                                    // next checked row.
                                    _UpdateAssociationInvoke(strAssocMac, SSConstLanguage.LanguageData.StGridFailure,strAssocType);
                                }
                            }
                        }
                    }
                }
                // Reached when every row has been processed. The finally block then closes the
                // wait dialog and resets the shared fields.
                return;
            }
            catch (NullReferenceException excep)
            {
                // For a NullReferenceException, the association-failure warning is shown before
                // the rows are updated. The general catch below shows the transmission-result
                // warning after its updates instead.
                SSCommon.WriteLog("NullReferenceException::ListSettingAssociation" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + excep);
                SSCommon.MessageWarning(MessageCommon.MsgErrAssocFail);
                // These handlers fix up only the last device processed. The shared m_StrIPAddress
                // is refreshed before each call so the status row shows its own source IP.
                for (int i = (int)SetRowItem.ROW_COL; i < gdSettingList.Rows.Count; i++)
                {
                    // Both catch blocks match setting rows by m_StrDevice as it stood when the
                    // exception was thrown, so only the device being processed at that point is
                    // marked failed.
                    if (m_StrDevice.Equals(SSCommon.TryParseString(gdSettingList.GetData(i, (int)SetGridItem.SG_DEV))))
                    {
                        //請求元IPアドレス
                        m_StrIPAddress = SSCommon.TryParseString(gdSettingList.GetData(i, (int)SetGridItem.SG_IP_ADDRESS));
                        UpdateSettingList(i, SSConstLanguage.LanguageData.StGridFailure);
                    }
                }

                if (gdTerList.Rows.Count > (int)TerRowItem.ROW_COL)
                {
                    string intCaseAssMac = string.Empty;
                    for (int i = (int)TerRowItem.ROW_COL; i < gdTerList.Rows.Count; i++)
                    {
                        intCaseAssMac = SSCommon.TryParseString(gdTerList.GetData(i, (int)TerGridItem.TG_MAC));
                        if (m_strTargetMac.Equals(intCaseAssMac))
                        {
                            UpdateTerList(i, SSConstLanguage.LanguageData.StGridFailure);
                        }
                    }
                }
                // This handler finds the association row by strAssocMac, while the general catch
                // below uses m_strTargetMac.
                _UpdateAssociationInvoke(strAssocMac,SSConstLanguage.LanguageData.StGridFailure,strAssocType);
            }
            catch (Exception e)
            {
                SSCommon.WriteLog("Exception::ListSettingAssociation" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + e);

                for (int i = (int)SetRowItem.ROW_COL; i < gdSettingList.Rows.Count; i++)
                {
                    if (m_StrDevice.Equals(SSCommon.TryParseString(gdSettingList.GetData(i, (int)SetGridItem.SG_DEV))))
                    {
                        //請求元IPアドレス
                        m_StrIPAddress = SSCommon.TryParseString(gdSettingList.GetData(i, (int)SetGridItem.SG_IP_ADDRESS));
                        UpdateSettingList(i, SSConstLanguage.LanguageData.StGridFailure);
                    }
                }

                if (gdTerList.Rows.Count > (int)TerRowItem.ROW_COL)
                {
                    string intCaseAssMac = string.Empty;
                    for (int i = (int)TerRowItem.ROW_COL; i < gdTerList.Rows.Count; i++)
                    {
                        intCaseAssMac = SSCommon.TryParseString(gdTerList.GetData(i, (int)TerGridItem.TG_MAC));
                        if (m_strTargetMac.Equals(intCaseAssMac))
                        {
                            UpdateTerList(i, SSConstLanguage.LanguageData.StGridFailure);
                        }
                    }
                }
                _UpdateAssociationInvoke(m_strTargetMac, SSConstLanguage.LanguageData.StGridFailure,strAssocType);
                SSCommon.MessageWarning(MessageCommon.MsgErrTransResultAssociation);
            }
            finally
            {
                //待機解除
                SSCommon.g_isProcessCancel = false;
                // The dialog-end delegate runs on the UI thread and receives m_Thread. It runs on
                // every exit path, including the early returns inside the loop.
                this.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), new object[] { m_Thread });
                // The reply fields are reset so a later run cannot mistake stale reply data for a
                // fresh answer.
                m_blnSearchRes = false;
                m_strReqMsgType = string.Empty;
                m_strReqMacAdd = string.Empty;
                m_strReqIPaddress = string.Empty;
                m_strReqSubAddress = string.Empty;
                m_strReqDefGateWay = string.Empty;
                m_strTargetMac = string.Empty;
                m_strTargetTerm = string.Empty;
                m_strTargetKind = string.Empty;
                m_StrKind = string.Empty;
                // The search socket is closed once more here, even on paths where it was already
                // closed after each wait.
                netTrans2.CloseUDPBroadcastSearch();
            }
        }
    }
}
