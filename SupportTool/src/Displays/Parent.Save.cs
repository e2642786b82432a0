/*
 * Stores the edits of the open MDI child screens of the main form in the SQLite database and in
 * the station setting files. IsSaveExec lets IXG screens veto the save, then opens a progress
 * dialog and one shared transaction held in SQLConst.g_Sqltrans. It passes each child form to that
 * screen's own save routine or to BaseGridCommonFileSave, commits, and refreshes the selected
 * panel. Grid screens are written through IsSaveTerminalListBase and the system settings list
 * through IsSaveTerminalList. Both hand each row to be saved to _SaveGridRow, which compares cell
 * values with the stored terminal data and rewrites the setting file for the keys that changed. A
 * changed terminal number is carried by _ChangeTermNo into TermNoList, the in-memory lists, files,
 * folders and other stations' references, while SSCommon.g_EditFlag is read and cleared along the
 * way.
 */
namespace SupportTool.Displays
{
    using DravoDex.Net.Application;
    using QuaviLin.Commons;
    using SupportTool.Commons;
    using SupportTool.ConfigFiles;
    using SupportTool.Controls;
    using SupportTool.Ixg.Displays;
    using SupportTool.Sql;
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class Parent : SupportTool.Forms.ParentDisplay
    {
        /// <summary>
        /// Validates and stores the edits of every open child screen inside one shared SQLite
        /// transaction, rewrites station configuration files when needed, and refreshes the active
        /// screen. Returns the result of the last screen that was handled, so one screen's failure
        /// can be followed by another screen's success.
        /// </summary>
        public bool IsSaveExec(SQLiteConnection SqlConn)
        {
            // Starts false and is overwritten by each screen that is handled. It therefore stays
            // false when nothing is pending, when an IXG screen vetoes the save, or when no open
            // child form matches any branch below.
            bool retBool = false;
            // Stays null unless a ListSetting screen is open. The finally block ends the grid
            // update only when this holds a grid.
            SystemConfigGrid sysConfGrid = null;
            try
            {
                // Saving is disabled while this runs and is enabled again only in the finally
                // block, so every exit path, including early returns and exceptions, gives the
                // button back.
                SetSaveEnable(false);
                // With no pending edits there is nothing to store; the user only gets the "not
                // saved" notice and no transaction is opened.
                if (!SSCommon.g_EditFlag)
                {
                    SSCommon.MessageComplete(MessageCommon.MsgEditNoSave);
                }
                else
                {
                    string strMsg;
                    string strWriteNode = string.Empty;
                    TerminalDataList writeData = null;
                    TerminalBaseDataList terminalBase = null;
                    // Index into terminalKeys shared by both station-file loops. Each loop sets it
                    // back to 0 before it starts.
                    int intWritePos = 0;
                    // Pre-save checks run before the progress dialog and the transaction exist, so
                    // a refusal here returns without anything to close or roll back.
                    foreach (System.Windows.Forms.Form form in base.MdiChildren) {
                        if (form is IxgChildDisplayBase dso) {
                            // Any IXG screen can veto the whole save; the remaining screens are
                            // not checked or saved.
                            if (!dso.DisplayMessageSaveBefore()) {
                                return retBool;
                            }
                        }
                        if (form is ListSetting) {
                            // Keeps the grid reference so the finally block can end its update
                            // even if a later step throws.
                            sysConfGrid = (SystemConfigGrid) form.Controls["gdSysConf"];
                            // Runs the grid's own pre-save check on the ListSetting screen before
                            // the progress dialog opens. No other screen type is touched in this
                            // first pass.
                            sysConfGrid.IsSaveBeforeErrChk();
                        }
                    }
                    // Logged only once there are pending edits and no screen has vetoed the save.
                    SSCommon.WriteLog("Debug::Parent::" + MethodBase.GetCurrentMethod().Name + "::START");
                    object[] objectCount = new object[] { MessageCommon.MsgSaving, MessageCommon.MsgExec, string.Empty };
                    // Opens the progress dialog. Every failure branch below must close it through
                    // EndMsgForm before showing a warning, or the warning would appear behind it.
                    CreateMessageCntThread(objectCount);
                    // strMsg is shared by every screen branch. Each save or check routine fills it
                    // with the warning text that is shown when it fails.
                    strMsg = string.Empty;
                    string[] terminalKeys = null;
                    string strCom1 = string.Empty;
                    string strCom2 = string.Empty;
                    // An existing transaction is reused rather than nested, because SQLite does
                    // not allow a second BEGIN on the same connection.
                    if (SQLConst.g_Sqltrans == null) {
                        // Keeping the transaction in the global means other code can join it. The
                        // UPDATE in _ChangeTermNo passes SQLConst.g_Sqltrans, so a terminal number
                        // change commits, or is disposed, together with the rest of this save.
                        SQLConst.g_Sqltrans = SQLCommon.BeginTransaction(SqlConn);
                    }
                    // Each child screen is matched by its exact type and handled once. Except for
                    // the terminal list, a failure only warns and moves on to the next screen.
                    foreach (System.Windows.Forms.Form form2 in base.MdiChildren) {
                        // Plain grid screens go straight to BaseGridCommonFileSave. That method
                        // shows its own warning or "not saved" notice, so this branch shows
                        // nothing itself.
                        if (form2.GetType().Equals(typeof(ListVideoSetting))) {
                            retBool = this.BaseGridCommonFileSave(SqlConn, form2);
                            continue;
                        }
                        if (form2.GetType().Equals(typeof(ListAudioSetting))) {
                            retBool = this.BaseGridCommonFileSave(SqlConn, form2);
                            continue;
                        }
                        if (form2.GetType().Equals(typeof(ListAddressCreate))) {
                            ListAddressCreate listAddPane = (ListAddressCreate) form2;
                            if (listAddPane.CheckAddressBook(SqlConn, ref strMsg)) {
                                listAddPane.SaveAddressBook(SqlConn);
                                // Clearing the global edit flag here affects later screens in the
                                // same loop. A grid screen handled afterwards that writes no rows
                                // sees the flag off and reports "not saved".
                                SSCommon.g_EditFlag = false;
                                retBool = true;
                            } else {
                                // The progress dialog is closed on the UI thread through Invoke
                                // before the modal warning is shown.
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType().Equals(typeof(ListNetworkCameraAddressCreate))) {
                            // Like the other screen-specific branches, retBool is set only on
                            // success. A failure warns but leaves retBool at the value an earlier
                            // screen gave it.
                            if (((ListNetworkCameraAddressCreate) form2).IsSaveCameraAddress(SqlConn, ref strMsg)) {
                                SSCommon.g_EditFlag = false;
                                retBool = true;
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType().Equals(typeof(ListRegisteredNetworkCamera))) {
                            if (((ListRegisteredNetworkCamera) form2).IsSaveNetworkCamera(SqlConn, ref strMsg, false)) {
                                SSCommon.g_EditFlag = false;
                                retBool = true;
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType().Equals(typeof(ListUserSound))) {
                            if (((ListUserSound) form2).IsSaveSound(SqlConn, ref strMsg)) {
                                SSCommon.g_EditFlag = false;
                                retBool = true;
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType().Equals(typeof(ListCallToneRegist))) {
                            retBool = this.BaseGridCommonFileSave(SqlConn, form2);
                            continue;
                        }
                        if (form2.GetType().Equals(typeof(ListAllPaging))) {
                            if (((ListAllPaging) form2).IsSaveAllPaging(SqlConn, ref strMsg)) {
                                SSCommon.g_EditFlag = false;
                                retBool = true;
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType().Equals(typeof(ListElectricKeySetting))) {
                            if (((ListElectricKeySetting) form2).IsSaveUnlock(SqlConn, ref strMsg)) {
                                SSCommon.g_EditFlag = false;
                                retBool = true;
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType().Equals(typeof(ListNwCameraEvent))) {
                            if (((ListNwCameraEvent) form2).IsSaveNwCameraEvent(SqlConn, ref strMsg)) {
                                SSCommon.g_EditFlag = false;
                                retBool = true;
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        // Comparing GetType() with == gives the same exact-type test as Equals
                        // above. A subclass of one of these forms would not match here.
                        if (form2.GetType() == typeof(ListMonitoring)) {
                            retBool = this.BaseGridCommonFileSave(SqlConn, form2);
                            continue;
                        }
                        if (form2.GetType() == typeof(ListRecordingSetting)) {
                            ListRecordingSetting listRecordingSetting = (ListRecordingSetting) form2;
                            // The schedule is checked before the grid is saved, and SchedSave runs
                            // only when the grid save succeeded. This keeps schedules from being
                            // written against rows that failed to save.
                            if (listRecordingSetting.IsCheckSched(ref strMsg)) {
                                // The grid is saved only after the schedule check passed. retBool
                                // takes the grid result, so a failed grid save also skips the
                                // edit-flag reset.
                                retBool = this.BaseGridCommonFileSave(SqlConn, form2);
                                if (retBool) {
                                    listRecordingSetting.SchedSave(SqlConn);
                                    SSCommon.g_EditFlag = false;
                                }
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType() == typeof(ListChimeSetting)) {
                            if (((ListChimeSetting) form2).IsSaveChime(SqlConn, ref strMsg)) {
                                // On success the edit flag is cleared and retBool set. On failure
                                // the progress dialog is closed before the warning, as in the
                                // other branches.
                                SSCommon.g_EditFlag = false;
                                retBool = true;
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType() == typeof(ListDoorphoneContactGroup)) {
                            ListDoorphoneContactGroup listSetting = (ListDoorphoneContactGroup) form2;
                            // The consistency check comes first. The call-mobile data is then
                            // written before the common grid save, so it is stored even if that
                            // grid save reports nothing to save.
                            if (listSetting.IsConsistency(ref strMsg)) {
                                listSetting.SaveCallMobile(SqlConn);
                                retBool = this.BaseGridCommonFileSave(SqlConn, form2);
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType().Equals(typeof(ListGroupCreate))) {
                            ListGroupCreate listGroupCreate = (ListGroupCreate) form2;
                            // The checks short-circuit from left to right. strMsg therefore holds
                            // the message of the first check that failed, and a later check runs
                            // only after the earlier ones passed.
                            if (((listGroupCreate.IsSaveGroupCreate(SqlConn, out strMsg) && listGroupCreate.IsConsistency(out strMsg)) && listGroupCreate.IsSaveGroup(SqlConn, out strMsg)) ? true : false) {
                                SSCommon.g_EditFlag = false;
                                retBool = true;
                            }
                            // retBool may still be true from an earlier screen in this loop. In
                            // that case a failure here gives no warning.
                            if (!retBool) {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType() == typeof(ListContactOutput)) {
                            ListContactOutput listContactOutput = (ListContactOutput) form2;
                            if (listContactOutput.IsCheckSched(ref strMsg)) {
                                retBool = this.BaseGridCommonFileSave(SqlConn, form2);
                                if (retBool) {
                                    // Relations are updated before the schedule is saved, and both
                                    // run only after the grid save succeeded.
                                    listContactOutput.RelationUpdate(SqlConn);
                                    listContactOutput.SchedSave(SqlConn);
                                    SSCommon.g_EditFlag = false;
                                }
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType() == typeof(ListCallSend)) {
                            ListCallSend listCallSend = (ListCallSend) form2;
                            if (listCallSend.IsCheckSched(SqlConn, ref strMsg)) {
                                // The call-room data is saved before the grid and whatever the
                                // grid save returns. Only the schedule refresh depends on the grid
                                // result.
                                listCallSend.SaveCallRoom(SqlConn);
                                retBool = this.BaseGridCommonFileSave(SqlConn, form2);
                                if (retBool) {
                                    listCallSend.SchedSaveAndRefreshparam(SqlConn);
                                    SSCommon.g_EditFlag = false;
                                }
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType() == typeof(ListUnlockSetting)) {
                            // Unlike most branches, the screen's result is assigned to retBool
                            // directly. A failure here sets retBool back to false even when an
                            // earlier screen saved, so no panel refresh follows unless a later
                            // screen succeeds.
                            retBool = ((ListUnlockSetting) form2).IsSaveUnlock(SqlConn, ref strMsg);
                            if (retBool) {
                                SSCommon.g_EditFlag = false;
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType() == typeof(ListSpeedDialBtn)) {
                            ListSpeedDialBtn listSpeedDialBtn = (ListSpeedDialBtn) form2;
                            if (listSpeedDialBtn.IsConsistency(SqlConn, ref strMsg)) {
                                // The speed-dial buttons are written before the common grid save.
                                // Only the grid save's result decides retBool.
                                listSpeedDialBtn.IsSaveSpeedBtnIxg(SqlConn);
                                retBool = this.BaseGridCommonFileSave(SqlConn, form2);
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType().Equals(typeof(ListSoundSetting))) {
                            retBool = this.BaseGridCommonFileSave(SqlConn, form2);
                            continue;
                        }
                        if (form2.GetType() == typeof(ListScheduleTransfer)) {
                            // Assigned directly like the unlock setting, so a failed schedule
                            // transfer sets retBool to false. The screen's message comes back
                            // through an out parameter here.
                            retBool = ((ListScheduleTransfer) form2).IsSaveSched(SqlConn, out strMsg);
                            if (retBool) {
                                SSCommon.g_EditFlag = false;
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType() == typeof(LocationRegistration)) {
                            if (((LocationRegistration) form2).IsSaveLocation(SqlConn, ref strMsg)) {
                                SSCommon.g_EditFlag = false;
                                retBool = true;
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType() == typeof(ListSIFSetting)) {
                            // The SIF screen is checked for consistency first. The common grid
                            // save runs only when that check passes.
                            if (((ListSIFSetting) form2).IsConsistency(SqlConn, ref strMsg)) {
                                retBool = this.BaseGridCommonFileSave(SqlConn, form2);
                            } else {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                            }
                            continue;
                        }
                        if (form2.GetType().Equals(typeof(ListSetting))) {
                            // Filled by IsSaveTerminalList: nextID is the selection to show after
                            // the save, bRecreatePhoneField marks changed base items, and the
                            // dictionary maps each changed own address from its old value to its
                            // new one.
                            string nextID = string.Empty;
                            bool bRecreatePhoneField = false;
                            Dictionary<string, string> addressBookPrimaryIPAddress = new Dictionary<string, string>();
                            // The terminal list is the only screen whose failure stops the whole
                            // save. The return skips Commit, and the finally block disposes the
                            // open transaction.
                            retBool = this.IsSaveTerminalList(SqlConn, (ListSetting) form2, out strMsg, out nextID, out bRecreatePhoneField, out addressBookPrimaryIPAddress);
                            if (!retBool) {
                                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                SSCommon.MessageWarning(strMsg);
                                return retBool;
                            }
                            // The first element of nextID is the node that the refreshed grid
                            // should show after the save.
                            strWriteNode = SSCommon.GetArrayItem(SSCommon.SubStringData(nextID), 0, false);
                            // Replaces any grid kept by the pre-save pass with this screen's grid.
                            // The certificate check and the finally block then work on it.
                            sysConfGrid = (SystemConfigGrid) form2.Controls["gdSysConf"];
                            // When the certificate column is visible, the certificates are saved
                            // too. Only a failed certificate save returns at once, which skips the
                            // Commit call, the file rewrites and the grid refresh below.
                            if (sysConfGrid.Cols["FU_HTTPS_CA_CERTIFICATE_NAME"].Visible) {
                                retBool = SSCommon.IsSaveCertificate(sysConfGrid, out strMsg);
                                if (!retBool) {
                                    base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                                    SSCommon.MessageWarning(strMsg);
                                    return retBool;
                                }
                            }
                            // All station files are rewritten only when phone fields must be
                            // rebuilt and config file output is turned on.
                            if (bRecreatePhoneField && MainDataList.SupportData.bConfigFileOutput) {
                                // The station keys are copied once into an array, so the progress
                                // count stays fixed while the files are written.
                                terminalKeys = MainDataList.TerminalBaseList.Keys.ToArray<string>();
                                strCom1 = string.Empty;
                                intWritePos = 0;
                                while (intWritePos < terminalKeys.Length) {
                                    // Progress text is zero-padded to four digits; the third of 12
                                    // stations shows as "0003/0012".
                                    strCom1 = SSCommon.ZeroFillFormat(intWritePos + 1, 4) + "/" + SSCommon.ZeroFillFormat(terminalKeys.Length, 4);
                                    strMsg = MessageCommon.MsgComDataWrite.Replace("[ReplaceString]", strCom1);
                                    // The progress text is updated through Invoke, so
                                    // SSCommon.FormChg runs on the UI thread with the new message.
                                    base.Invoke(new SSCommon.CountDialogDelegate(SSCommon.FormChg), new object[] { strMsg });
                                    // Rewrites the whole setting file of each station in turn,
                                    // using the open connection inside the current transaction.
                                    SSCommon.WriteSettingFile(SqlConn, terminalKeys[intWritePos], false);
                                    intWritePos++;
                                }
                            }
                            // A non-empty map means primary IP addresses changed. Stations that
                            // can use SIP need their files patched with the new addresses.
                            if (addressBookPrimaryIPAddress.Count > 0) {
                                terminalKeys = MainDataList.TerminalBaseList.Keys.ToArray<string>();
                                strCom1 = string.Empty;
                                strCom2 = string.Empty;
                                intWritePos = 0;
                                while (intWritePos < terminalKeys.Length) {
                                    strCom2 = SSCommon.ZeroFillFormat(intWritePos + 1, 4) + "/" + SSCommon.ZeroFillFormat(terminalKeys.Length, 4);
                                    strMsg = MessageCommon.MsgComDataWrite.Replace("[ReplaceString]", strCom2);
                                    base.Invoke(new SSCommon.CountDialogDelegate(SSCommon.FormChg), new object[] { strMsg });
                                    // The station's base data is reused later when its file is
                                    // rewritten, so it is read once per station here.
                                    terminalBase = MainDataList.TerminalBaseList[terminalKeys[intWritePos]];
                                    string strDeviceType = SSCommon.TBDataListRead(terminalBase, "BI_DEVICE_TYPE");
                                    // Looks up the device type read from the station's base data.
                                    // A type that is missing from DeviceTypes would throw here and
                                    // end the save through the general catch.
                                    string strProductCode = MainDataList.DeviceTypes[strDeviceType].KeyName;
                                    if (Device.CanSip(strProductCode)) {
                                        // A fresh TerminalDataList is prepared for each SIP
                                        // station, so no values carry over from the previous
                                        // station.
                                        writeData = new TerminalDataList();
                                        SSCommon.SettingDataInit(ref writeData);
                                        // The constructor copies the constant key list, so the
                                        // AddRange and Add calls below extend only this station's
                                        // list.
                                        List<string> keyList = new List<string>(SQLConst.ListKey_IPV4_PRIMARY_SIP_ADDR);
                                        // Loads only the primary SIP address data of this station
                                        // into writeData, not its full settings.
                                        SSCommon.IsDBDataMinimumRead(SqlConn, terminalKeys[intWritePos], ref writeData, "NE_IPV4_PRIMARY_SIP_ADDR", false);
                                        // Stations that have both an address book and SIP server
                                        // settings write their address book and ring tone keys.
                                        // Other SIP stations write the contact group keys instead.
                                        if (Device.CanAddressBook(strProductCode) && Device.CanSipServerSetting(strProductCode)) {
                                            Dictionary<string, List<string>> AddressBook = new Dictionary<string, List<string>>();
                                            Dictionary<string, string> ringToneKind = new Dictionary<string, string>();
                                            SSCommon.DBAddressBookDataRead(SqlConn, terminalKeys[intWritePos], ref AddressBook);
                                            SSCommon.DBRingToneKindDataRead(SqlConn, terminalKeys[intWritePos], out ringToneKind);
                                            writeData.AddressBook = AddressBook;
                                            writeData.RingToneKind = ringToneKind;
                                            keyList.AddRange(SQLConst.LIST_KEY_RELATION__OTHER_PRODUCT_BOOK);
                                            keyList.Add("CA_RING_TONE_KIND");
                                        } else {
                                            keyList.AddRange(SQLConst.ListKey_DP_CONTACT_GROUP01_VER3);
                                        }
                                        // A station's file is rewritten only when its primary SIP
                                        // address actually changed, which avoids needless file
                                        // writes.
                                        if (SSCommon.ChangeSipPrimaryIPAddress(SqlConn, terminalKeys[intWritePos], ref writeData, addressBookPrimaryIPAddress, strProductCode)) {
                                            SSCommon.ReadWriteSettingFile(SqlConn, terminalKeys[intWritePos], writeData, terminalBase, null, keyList, false);
                                        }
                                    }
                                    intWritePos++;
                                }
                            }
                            // Reached only after the terminal list, certificates and station files
                            // were all saved. The edit flag is then cleared for the refresh below.
                            SSCommon.g_EditFlag = false;
                            // Only the last child screen that has a "gdSysConf" control is kept
                            // for the refresh below.
                            foreach (SupportTool.Forms.ChildDisplay childDisplay in base.MdiChildren) {
                                // Each child form is checked by control name. A later match
                                // replaces an earlier one, and the log line records the current
                                // choice for every child.
                                if (childDisplay.Controls["gdSysConf"] != null) {
                                    sysConfGrid = (SystemConfigGrid) childDisplay.Controls["gdSysConf"];
                                }
                                SSCommon.WriteLog("Debug::Parent::" + MethodBase.GetCurrentMethod().Name + "::★★★★check grid=[" + sysConfGrid + "]");
                            }
                            // Selecting by node number also turns user-name registration on. Any
                            // other selection turns it off and hides rows through
                            // SwitchRowVisible(false).
                            if (SSCommon.g_NextSelectName == "BI_NODE_NO") {
                                retBool = sysConfGrid.IsSetGridData(SqlConn, strWriteNode, SSCommon.g_NextSelectName);
                                sysConfGrid.UserNameRegistEnabled(SqlConn, true);
                            } else {
                                retBool = sysConfGrid.IsSetGridData(SqlConn, strWriteNode, SSCommon.g_NextSelectName);
                            }
                            if (SSCommon.g_NextSelectName == "BI_NODE_NO") {
                                sysConfGrid.SwitchRowVisible(true, strWriteNode, SSCommon.g_NextSelectName);
                                // Rows.Fixed is the count of fixed header rows, so it is also the
                                // index of the first data row. With one header row, row 1 in the
                                // node number column is selected.
                                sysConfGrid.Select(sysConfGrid.Rows.Fixed, sysConfGrid.Cols["BI_NODE_NO"].Index, true);
                            } else {
                                AppCommon.Logger.Debug("strWriteNode:SSCommon.g_NextSelectName=[" + strWriteNode + ":" + SSCommon.g_NextSelectName + "]");
                                sysConfGrid.SwitchRowVisible(false, strWriteNode, SSCommon.g_NextSelectName);
                                sysConfGrid.UserNameRegistEnabled(SqlConn, false);
                                // Falls back to the node number column when the column that should
                                // be selected next is not in the grid.
                                if (sysConfGrid.Cols.Contains(SSCommon.g_NextSelectName)) {
                                    // Selects the first data row in the column named by
                                    // g_NextSelectName, so the grid opens on the item the user
                                    // chose.
                                    sysConfGrid.Select(sysConfGrid.Rows.Fixed, sysConfGrid.Cols[SSCommon.g_NextSelectName].Index, true);
                                } else {
                                    sysConfGrid.Select(sysConfGrid.Rows.Fixed, sysConfGrid.Cols["BI_NODE_NO"].Index, true);
                                }
                            }
                            // On the ID/password panel, the warning list is rebuilt. The selected
                            // terminal rows are saved first and restored afterwards so the rebuild
                            // does not lose them.
                            if (this._selPanel == SSConst.MainPanel.IdPass) {
                                string strTerms = this.m_SelListPanel.GetTermRowsNo();
                                List<string> strList = new List<string>();
                                this.m_SelListPanel.UpdateWarningMsg(ref strList);
                                this.m_SelListPanel.CautionListSet(strList);
                                this.m_SelListPanel.SetTermRowsNo(strTerms);
                            }
                            continue;
                        }
                        // This must stay after the specific type checks. Any IXG screen not
                        // handled above reaches this generic DoSave.
                        if (form2 is IxgChildDisplayBase) {
                            // Only IXG screens that none of the exact-type checks matched come
                            // here. Their own DoSave stores the data.
                            IxgChildDisplayBase ixgChildDisplayBase = (IxgChildDisplayBase) form2;
                            if (ixgChildDisplayBase.DoSave(SqlConn, ref strMsg)) {
                                SSCommon.g_EditFlag = false;
                                retBool = true;
                                IxgChildDisplayBase iCDB = ixgChildDisplayBase;
                                // Saving a Thing screen can change the name shown in the title
                                // bar, so the title is refreshed.
                                if (iCDB is Thing) {
                                    this._UpdateTitleBarThingName();
                                }
                                // A successful IXG save skips the warning below. A failed one
                                // falls through to close the progress dialog and warn.
                                continue;
                            }
                            base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                            SSCommon.MessageWarning(strMsg);
                        }
                    }
                    // This commits whatever screens stored, even if some screens failed and only
                    // showed warnings.
                    SQLCommon.Commit();
                    // The refresh depends on the last handled screen only. With several screens
                    // open, an earlier failure still gets a refresh if the last one succeeded.
                    if (retBool) {
                        // The first MDI child is treated as the form of the selected panel. Each
                        // cast below assumes it matches _selPanel.
                        System.Windows.Forms.Form CurForm = base.MdiChildren[0];
                        // Panels not listed here get no refresh after the save.
                        switch (this._selPanel) {
                            case SSConst.MainPanel.System:
                                // The system panel is rebuilt through the tree menu switch rather
                                // than by refreshing the current form.
                                this.TreeMenuSwitchChildForm(SqlConn);
                                break;

                            case SSConst.MainPanel.ListVideo:
                                ((ListVideoSetting) CurForm).DispChange(SqlConn);
                                break;

                            case SSConst.MainPanel.ListAudio:
                                ((ListAudioSetting) CurForm).DispChange(SqlConn);
                                break;

                            case SSConst.MainPanel.ListCallSend:
                                // These panels are reloaded by the selected combo index.
                                // ListContactInput is reloaded by the selected item text instead.
                                this.DispChangeChildForm(SqlConn, this._selPanel, this.m_SelLinkPanel.cmbBox1.SelectedIndex, false);
                                break;

                            case SSConst.MainPanel.ListContactInput:
                                this.DispChangeChildForm(SqlConn, this._selPanel, SSCommon.TryParseString(this.m_SelLinkPanel.cmbBox1.SelectedItem), false);
                                break;

                            case SSConst.MainPanel.ListContactOutput:
                                this.DispChangeChildForm(SqlConn, this._selPanel, this.m_SelLinkPanel.cmbBox1.SelectedIndex, false);
                                break;

                            case SSConst.MainPanel.ListSpeedDialBtn:
                                this.DispChangeChildForm(SqlConn, this._selPanel, this.m_SelLinkPanel.cmbBox1.SelectedIndex, false);
                                break;

                            case SSConst.MainPanel.ListSound:
                                ((ListSoundSetting) CurForm).DispChange(SqlConn);
                                break;

                            case SSConst.MainPanel.ListUserSound:
                                ((ListUserSound) CurForm).DisplayMemory(SqlConn, this.m_StartPosition, false);
                                break;

                            case SSConst.MainPanel.ListRecordingSetting:
                                ((ListRecordingSetting) CurForm).DispChange(SqlConn);
                                break;

                            case SSConst.MainPanel.ListChimeSetting:
                                ((ListChimeSetting) CurForm).NextSchedule(SqlConn, (DateTime) this.m_SelLinkPanel.c1DateEdit1.Value, false);
                                break;

                            case SSConst.MainPanel.ListScheduleTransfer:
                                ((ListScheduleTransfer) CurForm).NextSchedule(SqlConn, (DateTime) this.m_SelLinkPanel.c1DateEdit1.Value, false);
                                break;

                            case SSConst.MainPanel.ListMonitoring:
                                ((ListMonitoring) CurForm).RefreshTerminalRowsDisp(SqlConn);
                                break;
                        }
                    }
                    SSCommon.WriteLog("Debug::Parent::" + MethodBase.GetCurrentMethod().Name + "::END");
                }
            } catch (OutOfMemoryException oome) {
                SSCommon.WriteLog("OutOfMemoryException::Parent::" + MethodBase.GetCurrentMethod().Name + "::" + oome);
                // EndMsgForm runs here and again in the finally block. The second call finds
                // m_Thread already cleared, so it only waits and ends the dialog again.
                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                SSCommon.MessageWarning(MessageCommon.MsgWarSystemIsBusy);
                retBool = false;
            } catch (Exception e) {
                // Every other exception is logged and thrown again. The uncommitted transaction is
                // disposed in the finally block before it leaves the method.
                SSCommon.WriteLog("Exception::Parent::" + MethodBase.GetCurrentMethod().Name + "::" + e);
                throw;
            } finally {
                // A transaction that is still open here was never committed: there was an early
                // return or an exception.
                if (SQLConst.g_Sqltrans != null) {
                    SQLCommon.TransDispose();
                }
                // Runs on every exit, even on the "no edits" path where no progress dialog was
                // opened. Each call includes EndMsgForm's half-second wait.
                base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                // Ends the update on the grid kept in sysConfGrid, whichever screen it came from.
                if (sysConfGrid != null) {
                    (sysConfGrid as C1.Win.C1FlexGrid.Util.BaseControls.ScrollableControl).EndUpdate();
                }
                SetSaveEnable(true);
            }
            return retBool;
        }

        /// <summary>
        /// 一覧の行の監視スキャン(表示列 DS_SCAN_MONITORING_TYPE_n と端末番号/カメラ)を端末データの一覧に反映する。変わったらtrue
        /// </summary>
        private bool _SaveScanMonitoring(C1.Win.C1FlexGrid.C1FlexGrid grid, int row, ref TerminalDataList tdData)
        {
            // The current scan entries are kept so the new entries can be compared with them after
            // the set below.
            var before = tdData.ScanMonitoring;
            var buttons = new Dictionary<string, string>();
            // Picks the grid columns whose names start with the 24-character prefix and keeps what
            // follows it. A column named "DS_SCAN_MONITORING_TYPE_03" gives "03", and columns with
            // a null name are skipped.
            foreach (string n in grid.Cols.Cast<C1.Win.C1FlexGrid.Column>().Where(x => x.Name?.StartsWith("DS_SCAN_MONITORING_TYPE_") ?? false).Select(x => x.Name.Substring(24)))
            {
                // The type cell of each button decides which column holds that button's target.
                string type = SSCommon.TryParseString(grid.GetData(row, "DS_SCAN_MONITORING_TYPE_" + n));
                // A type of "2" reads the camera column and any other type reads the terminal
                // number column with the same suffix. Suffix "03" is stored under key "M03" as the
                // value encoded from the type and that target.
                buttons["M" + n] = SettingFile.ValueEncode(type, SSCommon.TryParseString(grid.GetData(row, (type == "2" ? "DS_SCAN_MONITORING_CAMERA_" : "DS_SCAN_MONITORING_TNO_") + n)));
            }
            // The button map, keyed "M" plus suffix, is written into the terminal data as its scan
            // monitoring entries.
            SetScanMonitoringTDataList(ref tdData, buttons);
            // True when the entries differ from the kept ones in content or in order. _SaveGridRow
            // then adds DS_SCAN_MONITORING to its changed keys.
            return !before.SequenceEqual(tdData.ScanMonitoring);
        }

        /// <summary>
        /// Saves a grid-based screen through IsSaveTerminalListBase. Returns false and warns when
        /// validation fails or there is nothing to save.
        /// </summary>
        private bool BaseGridCommonFileSave(SQLiteConnection SqlConn, System.Windows.Forms.Form form)
        {
            bool retBool = false;
            try
            {
                SSCommon.WriteLog("Debug::Parent::" + MethodBase.GetCurrentMethod().Name + "::START:");
                string strWriteTerm = string.Empty;
                List<string> addRows = new List<string>();
                string strMsg = string.Empty;
                // IsSaveTerminalListBase validates the rows, writes the changed ones, and fills
                // addRows with the number of each terminal whose data changed.
                retBool = this.IsSaveTerminalListBase(SqlConn, form, out strMsg, out addRows, out strWriteTerm);
                if (!retBool)
                {
                    // A validation failure closes the progress dialog before the warning, so the
                    // warning is not hidden behind it.
                    base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                    SSCommon.MessageWarning(strMsg);
                    return retBool;
                }
                // No added rows and no edit flag means nothing was stored. Schedule transfer
                // counts this as success because its schedule is saved separately. Every other
                // screen reports "not saved".
                if (addRows.Count <= 0 && !SSCommon.g_EditFlag)
                {
                    SSCommon.g_EditFlag = false;
                    // Compares the exact runtime type of the form, so only ListScheduleTransfer
                    // itself takes this success path.
                    if (form.GetType() == typeof(ListScheduleTransfer))
                    {
                        retBool = true;
                    }
                    else
                    {
                        // The log records how many rows were written, which is zero on this path.
                        SSCommon.WriteLog(string.Concat(new object[] { "Error::Parent::", MethodBase.GetCurrentMethod().Name, "::arySaveRows.Count=[", addRows.Count, "]" }));
                        base.Invoke(new EndMsgFormDelegate(this.EndMsgForm));
                        SSCommon.MessageComplete(MessageCommon.MsgEditNoSave);
                        retBool = false;
                    }
                }
                else
                {
                    // Any stored row clears the edit flag, so a second save with no further edits
                    // takes the "not saved" path.
                    SSCommon.g_EditFlag = false;
                    // Reached when rows were written or the edit flag was still on, both of which
                    // count as a successful save.
                    retBool = true;
                    SSCommon.WriteLog("Debug::Parent::" + MethodBase.GetCurrentMethod().Name + "::END  :");
                }
            }
            catch (Exception)
            {
                throw;
            }
            return retBool;
        }

        /// <summary>
        /// 設定一覧(gdSysConf)の編集行を検査し、表示列の値を既存端末(編集前の端末番号)のデータ(DB・設定ファイル)に書く。
        /// 名称・端末番号が変わった端末はM_TERMも書き換える。
        /// nextIDは保存後に表示する区分、BI項目が変わると電話帳の作り直し、自アドレスが変わると旧→新アドレスを返す
        /// </summary>
        private bool IsSaveTerminalList(SQLiteConnection SqlConn, ListSetting form, out string strMsg, out string nextID, out bool bRecreatePhoneField, out Dictionary<string, string> addressBookPrimaryIPAddress)
        {
            // Every out value is set before the first return, so a failed check still gives the
            // caller an empty message, a false flag and an empty address map.
            strMsg = string.Empty;
            // nextID is passed to the check by value and never reassigned, so the caller always
            // gets the current g_NextSelectTag back.
            nextID = SSCommon.g_NextSelectTag;
            bRecreatePhoneField = false;
            addressBookPrimaryIPAddress = new Dictionary<string, string>();
            // The settings grid is found by its control name on the ListSetting form.
            SystemConfigGrid grid = (SystemConfigGrid)form.Controls["gdSysConf"];
            List<string> colList = new List<string>();
            // 端末番号・名称・設置場所は編集できる画面(基本パラメータ)で対象にする
            for (int i = grid.Cols["BI_NODE_NO"].AllowEditing ? grid.Cols["BI_NODE_NO"].Index : grid.Cols.Fixed + grid.Cols.Frozen; i < grid.Cols.Count - 1; i++)
            {
                // Hidden columns and the device type column are left out, so they are neither
                // checked nor written.
                if (grid.Cols[i].Visible && grid.Cols[i].Name != "BI_DEVICE_TYPE") colList.Add(grid.Cols[i].Name);
            }
            List<int> saveRows = new List<int>();
            List<int> ipPhoneRows = new List<int>();
            // The check fills saveRows with the grid rows to write and ipPhoneRows, and puts a
            // message in strMsg when it refuses. A refusal returns before anything is written.
            if (!new ErrChkCommon().IsSaveTerminalListCheck(SqlConn, form, nextID, ref strMsg, colList, ref saveRows, ref ipPhoneRows))
            {
                return false;
            }
            var nameChanged = new List<Ixg.Models.NewixDataConverter.NewIxToIxgTermInfo>();
            foreach (int row in saveRows)
            {
                // The stored terminal is looked up under BEFORE_EDIT_NODE when that column exists.
                // A row whose number was just edited is therefore still matched to its data under
                // the old number.
                string termNo = SSCommon.TryParseString(grid.GetData(row, grid.Cols.Contains("BEFORE_EDIT_NODE") ? "BEFORE_EDIT_NODE" : "BI_NODE_NO"));
                // Writes this row's changed cells and records each changed own address, old to
                // new, in addressBookPrimaryIPAddress.
                List<string> changed = _SaveGridRow(SqlConn, grid, row, termNo, colList, addressBookPrimaryIPAddress);
                // Any changed key starting with "BI_" sets the flag. The |= keeps it true once one
                // row has set it.
                bRecreatePhoneField |= changed.Any(x => x.StartsWith("BI_", StringComparison.Ordinal));
                if (changed.Contains("BI_DEVICE_NAME") || changed.Contains("BI_DEVICE_PRONUNCIATION_NAME") || changed.Contains("BI_NODE_NO"))
                {
                    // _SaveGridRow already wrote the new name and number into this object, which
                    // is still stored under the old number at this point.
                    TerminalBaseDataList tbData = MainDataList.TerminalBaseList[termNo];
                    string newNo = SSCommon.TBDataListRead(tbData, "BI_NODE_NO");
                    // The number is moved only when it really differs. The renaming of lists,
                    // files and other stations' references is left to _ChangeTermNo.
                    if (newNo != termNo) _ChangeTermNo(SqlConn, termNo, newNo);
                    // Records old number, new number, name and pronunciation for every terminal
                    // whose name, pronunciation or number changed.
                    nameChanged.Add(new Ixg.Models.NewixDataConverter.NewIxToIxgTermInfo(termNo, newNo, SSCommon.TBDataListRead(tbData, "BI_DEVICE_NAME"), SSCommon.TBDataListRead(tbData, "BI_DEVICE_PRONUNCIATION_NAME")));
                }
            }
            if (nameChanged.Any())
            {
                // All collected changes are converted in one call after every row has been
                // written.
                new Ixg.Models.NewixDataConverter().ConvertNewixToIxg_UserNameSetting(SqlConn, nameChanged);
            }
            foreach (int row in saveRows)
            {
                // EDIT_ROW is cleared for every checked row, including rows where nothing
                // differed, and only after all rows were written.
                grid.SetData(row, "EDIT_ROW", false);
            }
            return true;
        }

        /// <summary>
        /// 端末番号を変える。番号を持つTermNoList・端末一覧・設定ファイル名・端末フォルダ・証明書設定・連携一覧と、他の端末が番号で持つ参照を書き換える(テーブル名での参照はそのまま)
        /// </summary>
        private static void _ChangeTermNo(SQLiteConnection SqlConn, string oldNo, string newNo)
        {
            // The update runs inside the shared save transaction, so it commits with the rest of
            // IsSaveExec or is dropped with it.
            using (var cmd = new SQLiteCommand("UPDATE TermNoList SET TERMNO=@new WHERE TERMNO=@old", SqlConn, SQLConst.g_Sqltrans))
            {
                cmd.Parameters.AddWithValue("@new", newNo);
                cmd.Parameters.AddWithValue("@old", oldNo);
                cmd.ExecuteNonQuery();
            }
            // TermNoList maps a number to its table and TableList maps back. Moving "0001" to
            // "0002" leaves the same table under "0002" in TermNoList and sets that table's
            // TableList entry to "0002".
            string table = MainDataList.TermNoList[oldNo];
            MainDataList.TermNoList.Remove(oldNo);
            MainDataList.TermNoList[newNo] = table;
            MainDataList.TableList[table] = newNo;
            // The same base data object is moved under the new key. Code that already holds it
            // keeps seeing the updated values.
            TerminalBaseDataList tbData = MainDataList.TerminalBaseList[oldNo];
            MainDataList.TerminalBaseList.Remove(oldNo);
            MainDataList.TerminalBaseList[newNo] = tbData;
            // Runs after the re-keying, so it works from the new numbers.
            SSCommon.RefreshConsNumber();
            // 設定ファイル名(機種-端末番号-日時)の番号を変える。再起動時はこの名前から端末番号を読む
            string file = SSCommon.TBDataListRead(tbData, "LoadDirectory");
            // The file name is the part after the last backslash of the stored path.
            string name = file.Substring(file.LastIndexOf('\\') + 1);
            // Only the number between dashes is swapped, so "AB-0001-XYZ" becomes "AB-0002-XYZ"
            // and the rest of the name is kept.
            string newName = name.Replace("-" + oldNo + "-", "-" + newNo + "-");
            // The new path keeps the directory part, found by cutting the old name's length from
            // the end of the old path.
            tbData.TerminalData["LoadDirectory"] = file.Substring(0, file.Length - name.Length) + newName;
            // The stored path is updated even when the file is absent, and the file is moved only
            // when it exists.
            if (System.IO.File.Exists(file)) System.IO.File.Move(file, tbData.TerminalData["LoadDirectory"]);
            // The file list entry is renamed only when the old name is listed there. The list file
            // is then written out again.
            int index = MainDataList.TerminalFileList.IndexOf(name);
            if (index >= 0) MainDataList.TerminalFileList[index] = newName;
            SSCommon.WriteTerminalList(MainDataList.TerminalFileList, SSCommon.g_LoadSystemDirectry + "\\CommonData\\SettingFileList.txt");
            string dir = SSCommon.g_LoadSystemDirectry + "\\Setting\\";
            // The station's setting folder is renamed only when a folder under the old number
            // exists.
            if (System.IO.Directory.Exists(dir + oldNo)) System.IO.Directory.Move(dir + oldNo, dir + newNo);
            SSCommon.ChangeCertificateSettingTermNo(oldNo, newNo);
            var association = new Dictionary<int, List<string>>();
            // Looks for the first association entry whose first item is the old number. The type
            // pattern is false when no entry matches, because FirstOrDefault then gives null.
            if (SSCommon.IsReadAssociationList(ref association) && association.Values.FirstOrDefault(x => SSCommon.GetArrayItem(x, 0) == oldNo) is List<string> row)
            {
                // The entry is removed under the old number and written again under the new one,
                // keeping its second and third items.
                SSCommon.DeleteAssociationList(oldNo);
                SSCommon.WriteAssociationList(newNo, SSCommon.GetArrayItem(row, 1), SSCommon.GetArrayItem(row, 2));
            }
            // 他の端末が番号で持つ参照(グループ通話・転送・予約転送・短縮ボタン・監視スキャン)も新しい番号にする(IP電話の番号変更と同じ)
            foreach (string other in MainDataList.TerminalBaseList.Keys.Where(x => x != newNo).ToList())
            {
                TerminalDataList tdData = new TerminalDataList();
                // Each other station's full data is read from the database before its references
                // are updated.
                SSCommon.IsDBDataAllRead(SqlConn, other, ref tdData, true);
                // Each update call returns whether it changed anything, and the results are OR-ed
                // so one hit is enough to rewrite the file.
                bool changed = SSCommon.UpdateGroupComMode(ref tdData, oldNo, newNo, true);
                changed |= SSCommon.UpdateTransferTermNoDataNewIX(SqlConn, other, ref tdData, oldNo, newNo, true, true);
                changed |= SSCommon.UpdateTransferTermNoDataNewIX(SqlConn, other, ref tdData, oldNo, newNo, true, false);
                changed |= SSCommon.UpdateSpeeddialBtnTermNoDataNewIX(ref tdData, oldNo, newNo, true, false);
                // Only entries that equal "1&&&" followed by the old number are changed.
                // "1&&&0001" becomes "1&&&0002" and every other entry is kept as it is.
                List<string> scan = tdData.ScanMonitoring.Select(x => x == "1&&&" + oldNo ? "1&&&" + newNo : x).ToList();
                changed |= !scan.SequenceEqual(tdData.ScanMonitoring);
                tdData.ScanMonitoring = scan;
                // Schedule transfer data is written on its own as soon as it changed, apart from
                // the changed flag.
                if (SSCommon.UpdateScheduleTransferTermNoDataNewIX(SqlConn, other, ref tdData, oldNo, newNo, true)) SSCommon.WriteScheduleDataTransfer(SqlConn, other, tdData);
                // The setting file is rewritten only for stations whose references changed, using
                // the SI, TS and DS groups and the scan monitoring key.
                if (changed) SSCommon.ReadWriteSettingFile(SqlConn, other, tdData, MainDataList.TerminalBaseList[other], new List<string> { "SI", "TS", "DS" }, new List<string> { "DS_SCAN_MONITORING" }, MainDataList.SupportData.bConfigFileOutput);
            }
        }

        /// <summary>
        /// 一覧(gdBase)の編集行を検査し、表示列の値を端末のデータ(DB・設定ファイル)に書く。addRowsは書いた端末番号
        /// </summary>
        private bool IsSaveTerminalListBase(SQLiteConnection SqlConn, System.Windows.Forms.Form form, out string strMsg, out List<string> addRows, out string strWriteTerm)
        {
            strMsg = string.Empty;
            addRows = new List<string>();
            strWriteTerm = string.Empty;
            List<string> colList = new List<string>();
            List<int> saveRows = new List<int>();
            // The check returns the columns to save in colList and the rows to save in saveRows. A
            // refusal leaves its message in strMsg.
            if (!new ErrChkCommon().IsSaveTerminalListCheckBase(SqlConn, form, ref strMsg, ref colList, ref saveRows))
            {
                return false;
            }
            // 列が端末番号の一覧(呼出音登録)は画面が端末データに書く
            if (form is ListTermColsBase termCols) return termCols.IsSaveEditRows(SqlConn, ref strMsg);
            // The other grid screens keep their data grid under the control name "gdBase".
            BaseGrid grid = (BaseGrid)form.Controls["gdBase"];
            foreach (int row in saveRows)
            {
                // Each row's terminal number is read from BI_NODE_NO, so strWriteTerm ends up
                // holding the number of the last saved row.
                strWriteTerm = SSCommon.TryParseString(grid.GetData(row, "BI_NODE_NO"));
                // No address map is passed, so own address changes are not tracked on these
                // screens. Rows that changed nothing are not added to addRows.
                if (_SaveGridRow(SqlConn, grid, row, strWriteTerm, colList, null).Any())
                {
                    addRows.Add(strWriteTerm);
                }
                // EDIT_ROW is cleared for every row that was checked, whether or not its values
                // differed.
                grid.SetData(row, "EDIT_ROW", false);
            }
            return true;
        }

        /// <summary>
        /// 1行の列の値のうち端末が持つ項目を端末データに書き、変わった項目を返す。チェック列は"1"(ON)/"2"(OFF)。
        /// changedAddressには自アドレスの旧→新を足す
        /// </summary>
        private List<string> _SaveGridRow(SQLiteConnection SqlConn, C1.Win.C1FlexGrid.C1FlexGrid grid, int row, string termNo, List<string> colList, Dictionary<string, string> changedAddress)
        {
            List<string> changed = new List<string>();
            // A terminal number that is not in TerminalBaseList gives an empty list. Nothing is
            // written, and callers treat the row as unchanged.
            if (!MainDataList.TerminalBaseList.TryGetValue(termNo, out TerminalBaseDataList tbData))
            {
                return changed;
            }
            TerminalDataList tdData = new TerminalDataList();
            // The station's full data is read so that keys which are not base items can be
            // compared and written.
            SSCommon.IsDBDataAllRead(SqlConn, termNo, ref tdData, true);
            foreach (string col in colList)
            {
                // 監視時間は IX 以外では DS_MAX_MONITOR_TIME_VER3 に持つ(ListMonitoring の読込と同じ)
                string key = col == "DS_MAX_MONITOR_TIME" && SSCommon.ChkReleaseType(tbData) != "IX" ? "DS_MAX_MONITOR_TIME_VER3" : col;
                // Only bool columns are read as check boxes; every other column gets
                // CheckEnum.None.
                var check = grid.Cols[col].DataType == typeof(bool) ? grid.GetCellCheck(row, grid.Cols[col].Index) : C1.Win.C1FlexGrid.CheckEnum.None;
                // Checked becomes "1" and unchecked "2". Any other check state and every non-bool
                // column use the cell's text.
                string value = check == C1.Win.C1FlexGrid.CheckEnum.Checked ? "1" : check == C1.Win.C1FlexGrid.CheckEnum.Unchecked ? "2" : SSCommon.TryParseString(grid.GetData(row, col));
                // A key found in the base data is written to both the base data and the terminal
                // data. Other keys go to the terminal data only.
                bool isBase = tbData.TerminalData.ContainsKey(key);
                // Columns that neither the base data nor the terminal data knows are skipped, so
                // extra display columns are never written.
                if (!isBase && !tdData.TerminalData.ContainsKey(key))
                {
                    continue;
                }
                // Old and new values are compared as strings. An unchanged cell adds nothing and
                // does not count as an edit.
                string old = isBase ? SSCommon.TBDataListRead(tbData, key) : SSCommon.TDataListRead(tdData, key);
                if (old == value)
                {
                    continue;
                }
                // An IPv4 or IPv6 own address change is recorded old to new only when there was an
                // old value and the caller passed a map.
                if (changedAddress != null && (key == "NE_IPV4_SRC_ADDR" || key == "NE_IPV6_SRC_ADDR") && !string.IsNullOrEmpty(old))
                {
                    changedAddress[old] = value;
                }
                if (isBase) SSCommon.TBDataListWrite(ref tbData, key, value);
                SSCommon.TDataListWrite(ref tdData, key, value);
                changed.Add(key);
            }
            // Scan monitoring spans several columns per button, so it is compared as a whole after
            // the single-key columns.
            if (tdData.TerminalData.ContainsKey("DS_SCAN_MONITORING") && _SaveScanMonitoring(grid, row, ref tdData)) changed.Add("DS_SCAN_MONITORING");
            if (changed.Any())
            {
                // The setting file is rewritten with just the changed keys. Whether a file is
                // produced follows the config file output setting.
                SSCommon.ReadWriteSettingFile(SqlConn, termNo, tdData, null, null, changed, MainDataList.SupportData.bConfigFileOutput);
            }
            // The returned keys tell callers what changed. IsSaveTerminalList, for example, looks
            // for "BI_" keys and for the name and number keys.
            return changed;
        }
    }
}
