/*
 * Validates and saves the call-send grid gdBase of this display. IsCheckSched clears m_aryEditRows
 * and runs ErrCheckCallSend. That check walks the visible edited rows, colours the offending
 * cells, sets strMsg and stops at the first row that fails. A row that passes every check for a
 * non-IX terminal is recorded in m_aryEditRows. SchedSaveAndRefreshparam writes schedule data only
 * for rows in that list, so it depends on a successful check running first. SaveCallRoom
 * separately replaces the T_CALL_SEND room records of each edited row, and IndividualSchedUpdate
 * fills one row's individual-schedule cells from a terminal's stored schedule data.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using C1.Win.C1FlexGrid;
using SupportTool.ConfigFiles;
using static QuaviLin.IxgConsts;
using System.Reflection;
using System;
using SupportTool.Forms;

namespace SupportTool.Displays
{
    public partial class ListCallSend : ChildDisplay, ICautionList
    {
        #region メソッド

        /// <summary>
        /// メソッド：エラーチェック処理。呼出操作先。
        /// </summary>
        public bool ErrCheckCallSend(SQLiteConnection SqlConn, ref string strMsg)
        {
            // isRet stays false until the whole loop finishes, so every early return inside the
            // loop reports failure to the caller.
            bool isRet = false;
            try
            {
                bool chk = true;
                string strTermKey = string.Empty;
                TerminalBaseDataList termBase = null;
                string strDefType = string.Empty;
                string strIntVal = string.Empty;
                int intIdx = 0;
                int intIdxLV = 0;
                int cnt = 0;
                string dataSH = string.Empty;
                string dataSM = string.Empty;
                string dataEH = string.Empty;
                string dataEM = string.Empty;
                string dataGRP = string.Empty;
                string dataPRI = string.Empty;
                string strGrpLev = string.Empty;
                string strGrpPri = string.Empty;
                string errCaption = string.Empty;
                // Scanning starts at row 5; rows below that are never checked. The terminal and
                // device-type lookups run before the visibility test, so they also run for hidden
                // rows.
                for (int row = 5; row < gdBase.Rows.Count; row++)
                {
                    strTermKey = SSCommon.TryParseString(gdBase.GetData(row, "BI_NODE_NO"));
                    termBase = MainDataList.TerminalBaseList[strTermKey];
                    strDefType = MainDataList.DeviceTypes[termBase.TerminalData["BI_DEVICE_TYPE"]].KeyName;
                    // Only visible rows flagged in EDIT_ROW are validated; any other row is never
                    // added to m_aryEditRows.
                    if (gdBase.Rows[row].Visible && SSCommon.TryParseBoolean(gdBase.GetData(row, "EDIT_ROW")))
                    {
                        // Chooses which group/priority column pair to validate. The contact-input
                        // group columns are used when the device is not a call-send door phone and
                        // the kind is not CALL_SEND; otherwise the destination-group columns are
                        // used. errCaption is only assigned in the first branch.
                        if (!QuaviLin.Commons.Device.IsCallSendDoorPhone(strDefType)
                        && m_KindCallSend != (int)QuaviLin.IxgConsts.ECallSendNo.CALL_SEND)
                        {
                            // intIdx and intIdxLV are column indices used for colouring and
                            // scrolling; strGrpLev and strGrpPri are the cell values read as
                            // strings.
                            intIdx = gdBase.Cols[_ColNameGet(m_KindCallSend, QuaviLin.IxgConsts.MTerm.CA_CONTACT_INPUT1_GROUP)].Index;
                            intIdxLV = gdBase.Cols[_ColNameGet(m_KindCallSend, QuaviLin.IxgConsts.MTerm.CA_CONTACT_INPUT1_PRIORITY)].Index;
                            strGrpLev = SSCommon.TryParseString(gdBase.GetData(row, _ColNameGet(m_KindCallSend, QuaviLin.IxgConsts.MTerm.CA_CONTACT_INPUT1_GROUP)));
                            strGrpPri = SSCommon.TryParseString(gdBase.GetData(row, _ColNameGet(m_KindCallSend, QuaviLin.IxgConsts.MTerm.CA_CONTACT_INPUT1_PRIORITY)));
                            errCaption = MainDataList.HeaderCaptions[_ColNameGet(m_KindCallSend, QuaviLin.IxgConsts.MTerm.CA_CONTACT_INPUT1_GROUP)].Code5;
                        }
                        else
                        {
                            intIdx = gdBase.Cols[_ColNameGet(m_KindCallSend, QuaviLin.IxgConsts.MTerm.CA_CONTACT_INPUT1_DST_GRUP_GRP)].Index;
                            intIdxLV = gdBase.Cols[_ColNameGet(m_KindCallSend, QuaviLin.IxgConsts.MTerm.CA_CONTACT_INPUT1_DST_GRUP_PRI)].Index;
                            strGrpLev = SSCommon.TryParseString(gdBase.GetData(row, _ColNameGet(m_KindCallSend, QuaviLin.IxgConsts.MTerm.CA_CONTACT_INPUT1_DST_GRUP_GRP)));
                            strGrpPri = SSCommon.TryParseString(gdBase.GetData(row, _ColNameGet(m_KindCallSend, QuaviLin.IxgConsts.MTerm.CA_CONTACT_INPUT1_DST_GRUP_PRI)));
                        }
                        // A cell painted m_ColorUnEditable is treated as locked and skipped. The
                        // group is checked against the database only for devices that can use
                        // group lists and only when a value is entered, so an empty group passes
                        // here.
                        if (SSConst.m_ColorUnEditable != gdBase.GetCellRange(row, intIdx).StyleNew.BackColor
                            && QuaviLin.Commons.Device.CanGroupList(strDefType)
                            && !string.IsNullOrEmpty(strGrpLev)
                            && !SSCommon.CheckInputGroupData(SqlConn, strTermKey, strGrpLev, errCaption, ref strMsg)) //操作グループ
                        {
                            // On failure the grid scrolls to the group column and the cell is
                            // coloured as an error. The generic relation message is used only if
                            // CheckInputGroupData left strMsg empty.
                            gdBase.LeftCol = intIdx;
                            gdBase.GetCellRange(row, intIdx).StyleNew.BackColor = SSConst.m_ColorErr;
                            if (string.IsNullOrEmpty(strMsg))
                            {
                                strMsg = MessageCommon.MsgWarListUpdate_Relation;
                            }
                            return isRet;
                        }
                        // When the priority cell is editable it must be set, and "0" counts as
                        // unset. For example, a priority of "0" colours the priority cell, sets
                        // MsgWarListUpdate and returns false; the scroll still goes to the group
                        // column intIdx.
                        if (SSConst.m_ColorUnEditable != gdBase.GetCellRange(row, intIdxLV).StyleNew.BackColor)
                        {
                            if ("0" == strGrpPri || string.IsNullOrEmpty(strGrpPri))
                            {
                                gdBase.LeftCol = intIdx;
                                gdBase.GetCellRange(row, intIdxLV).StyleNew.BackColor = SSConst.m_ColorErr;
                                if (string.IsNullOrEmpty(strMsg))
                                {
                                    strMsg = MessageCommon.MsgWarListUpdate;
                                }
                                return isRet;
                            }
                        }
                        // Timer and schedule checks apply only to terminals whose release type is
                        // not IX. IX rows therefore finish without being added to m_aryEditRows.
                        if (SSCommon.ChkReleaseType(termBase) != QuaviLin.IxgConsts.DefType.IX)
                        {
                            // m_dicTimerChgGrp and m_dicTimerChgPri are read in parallel: entry
                            // cnt under a key names a group column and its matching priority
                            // column.
                            foreach (int key in m_dicTimerChgGrp.Keys)
                            {
                                for (cnt = 0; cnt < m_dicTimerChgGrp[key].Count; cnt++)
                                {
                                    // Editability is taken from the group column, but the value
                                    // checked and coloured is in the priority column. The first
                                    // unset priority returns immediately and overwrites strMsg.
                                    if (SSConst.m_ColorUnEditable != gdBase.GetCellRange(row, gdBase.Cols[m_dicTimerChgGrp[key][cnt]].Index).StyleNew.BackColor)
                                    {
                                        chk = true;
                                        strIntVal = SSCommon.TryParseString(gdBase.GetData(row, m_dicTimerChgPri[key][cnt]));
                                        if ("0" == strIntVal || string.IsNullOrEmpty(strIntVal))
                                        {
                                            chk = false;
                                            gdBase.LeftCol = gdBase.Cols[m_dicTimerChgGrp[key][cnt]].Index;
                                            gdBase.GetCellRange(row, gdBase.Cols[m_dicTimerChgPri[key][cnt]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                        }
                                        if (!chk)
                                        {
                                            strMsg = MessageCommon.MsgWarListUpdate_Relation;
                                            return isRet;
                                        }
                                    }
                                }
                            }
                            //個別時間帯
                            foreach (int mode in m_dicMidListSchSH.Keys)
                            {
                                // isErrFocus records that this mode has a bad slot. The grid
                                // scrolls only to the first bad slot, but the loop continues so
                                // every bad slot in the mode gets coloured.
                                bool isErrFocus = false;
                                for (cnt = 0; cnt < m_dicMidListSchSH[mode].Count; cnt++)
                                {
                                    // A slot passes only if all six cells are filled with priority
                                    // not "0", or all six are blank with priority blank or "0".
                                    // Example: start 08:00, end 17:00 and a group set but priority
                                    // "0" is a partial entry and fails.
                                    chk = false;
                                    dataSH = SSCommon.TryParseString(gdBase.GetData(row, m_dicMidListSchSH[mode][cnt]));
                                    dataSM = SSCommon.TryParseString(gdBase.GetData(row, m_dicMidListSchSM[mode][cnt]));
                                    dataEH = SSCommon.TryParseString(gdBase.GetData(row, m_dicMidListSchEH[mode][cnt]));
                                    dataEM = SSCommon.TryParseString(gdBase.GetData(row, m_dicMidListSchEM[mode][cnt]));
                                    dataGRP = SSCommon.TryParseString(gdBase.GetData(row, m_dicMidListSchGroupGRP[mode][cnt]));
                                    dataPRI = SSCommon.TryParseString(gdBase.GetData(row, m_dicMidListSchGroupPRI[mode][cnt]));
                                    if (!string.IsNullOrEmpty(dataSH) && !string.IsNullOrEmpty(dataSM) && !string.IsNullOrEmpty(dataEH) && !string.IsNullOrEmpty(dataEM)
                                        && !string.IsNullOrEmpty(dataGRP) && "0" != dataPRI && !string.IsNullOrEmpty(dataPRI))
                                    {
                                        //全項目入力済み
                                        chk = true;
                                    }
                                    else if (string.IsNullOrEmpty(dataSH) && string.IsNullOrEmpty(dataSM) && string.IsNullOrEmpty(dataEH) && string.IsNullOrEmpty(dataEM)
                                        && string.IsNullOrEmpty(dataGRP) && ("0" == dataPRI || string.IsNullOrEmpty(dataPRI)))
                                    {
                                        //全項目未入力
                                        chk = true;
                                    }
                                    else if (!isErrFocus)
                                    {
                                        gdBase.LeftCol = gdBase.Cols[m_dicMidListSchSH[mode][cnt]].Index;
                                        isErrFocus = true;
                                    }

                                    // The six column names of the current slot, taken from the
                                    // parallel dictionaries at the same mode and index.
                                    string[] schedCols = new string[]
                                    {
                                        m_dicMidListSchSH[mode][cnt],
                                        m_dicMidListSchSM[mode][cnt],
                                        m_dicMidListSchEH[mode][cnt],
                                        m_dicMidListSchEM[mode][cnt],
                                        m_dicMidListSchGroupGRP[mode][cnt],
                                        m_dicMidListSchGroupPRI[mode][cnt]
                                    };
                                    // A failing slot gets all six cells coloured. A passing slot
                                    // has any leftover error colour reset to m_ColorEditing, so a
                                    // corrected slot loses its error colour on the next check.
                                    if (!chk)
                                    {
                                        foreach (string col in schedCols)
                                        {
                                            gdBase.GetCellRange(row, gdBase.Cols[col].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                        }
                                        strMsg = MessageCommon.MsgWarListUpdate_Relation;
                                    }
                                    else
                                    {
                                        foreach (string col in schedCols)
                                        {
                                            if (SSConst.m_ColorErr == gdBase.GetCellRange(row, gdBase.Cols[col].Index).StyleNew.BackColor)
                                            {
                                                gdBase.GetCellRange(row, gdBase.Cols[col].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                            }
                                        }
                                    }
                                }
                                // The return comes after the whole mode has been scanned, so once
                                // one mode has errors the later modes and rows are not checked.
                                if (isErrFocus)
                                {
                                    return isRet;
                                }
                            }
                            // Reached only when every check for this row passed. The list stays
                            // free of duplicates, and SchedSaveAndRefreshparam later saves the
                            // rows it holds.
                            if (!m_aryEditRows.Contains(row))
                            {
                                m_aryEditRows.Add(row);
                            }
                        }
                    }
                }
                // Set only after every row in the loop has passed.
                isRet = true;
            }
            catch (System.Exception ex)
            {
                // Reports the exception and rethrows it, so the caller still sees the failure.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            return isRet;
        }

        ///<summary>
        ///メソッド：時間帯のシステム設定データをコントロールに表示する
        ///</summary>
        private void IndividualSchedUpdate(string strTermKey, int intRowCnt, string strKeyName_Date)
        {
            try
            {
                List<string> listUpdata = null;
                List<string> listData = null;
                // Width of the numeric suffix on schedule column names, used below to extract each
                // slot id.
                int intMaxColumnNum = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                int id = 0;

                // A fresh container is filled with the terminal's call-send schedule data. The
                // read happens before the IX test, so IX terminals are read but nothing is shown
                // for them.
                TerminalDataList termData = new TerminalDataList();
                SSCommon.SettingDataInit(ref termData);
                SSCommon.IsScheduleDataReadCallSend(strTermKey, ref termData);
                if (SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[strTermKey]) == QuaviLin.IxgConsts.DefType.IX)
                {
                    return;
                }
                // Visits every slot of every mode, but fills only columns whose index is at or
                // past m_IndividualSchedule[mode].
                foreach (int mode in m_dicMidListSchSH.Keys)
                {
                    for (int cnt = 0; cnt < m_dicMidListSchSH[mode].Count; cnt++)
                    {
                        if (gdBase.Cols[m_dicMidListSchSH[mode][cnt]].Index >= m_IndividualSchedule[mode])
                        {
                            // The slot id is the last intMaxColumnNum characters of the start-hour
                            // column name, parsed as an integer. With a width of 2, a name ending
                            // in "07" gives id 7.
                            id = SSCommon.TryParseInt32(m_dicMidListSchSH[mode][cnt].Remove(0, m_dicMidListSchSH[mode][cnt].Length - intMaxColumnNum));
                            // Reset per slot so that a missing entry leaves the row's cells as
                            // they were, instead of reusing the previous slot's data.
                            listUpdata = null;

                            // Mode 0 reads CallIndividualSched; any other mode reads
                            // ContactInputIndividualSched for that mode. Both are keyed first by
                            // the date key and then by slot id.
                            if ("0" == SSCommon.TryParseString(mode))
                            {
                                if (termData.CallIndividualSched.ContainsKey(strKeyName_Date) && termData.CallIndividualSched[strKeyName_Date].ContainsKey(id))
                                {
                                    listUpdata = SSCommon.SubStringData(termData.CallIndividualSched[strKeyName_Date][id]);
                                }
                            }
                            else
                            {
                                if (termData.ContactInputIndividualSched[mode].ContainsKey(strKeyName_Date) && termData.ContactInputIndividualSched[mode][strKeyName_Date].ContainsKey(id))
                                {
                                    listUpdata = SSCommon.SubStringData(termData.ContactInputIndividualSched[mode][strKeyName_Date][id]);
                                }
                            }
                            // Entry layout: item 0 is the start "H:M", item 1 the end "H:M", item
                            // 2 the group and item 3 the priority. For example, "08:30" and
                            // "17:00" give SH 08, SM 30, EH 17 and EM 00.
                            if (listUpdata != null)
                            {
                                //開始時間：終了時間
                                listData = SSCommon.SubStringData(SSCommon.GetArrayItem(listUpdata, 0), ":");
                                gdBase.SetData(intRowCnt, m_dicMidListSchSH[mode][cnt], SSCommon.GetArrayItem(listData, 0));
                                gdBase.SetData(intRowCnt, m_dicMidListSchSM[mode][cnt], SSCommon.GetArrayItem(listData, 1));
                                listData = SSCommon.SubStringData(SSCommon.GetArrayItem(listUpdata, 1), ":");
                                gdBase.SetData(intRowCnt, m_dicMidListSchEH[mode][cnt], SSCommon.GetArrayItem(listData, 0));
                                gdBase.SetData(intRowCnt, m_dicMidListSchEM[mode][cnt], SSCommon.GetArrayItem(listData, 1));
                                //対象グループ
                                gdBase.SetData(intRowCnt, m_dicMidListSchGroupGRP[mode][cnt], SSCommon.GetArrayItem(listUpdata, 2));
                                gdBase.SetData(intRowCnt, m_dicMidListSchGroupPRI[mode][cnt], SSCommon.GetArrayItem(listUpdata, 3));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with the method name and rethrows it.
                SSCommon.WriteLog("Exception::ListCallSend::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// チェック処理
        /// </summary>
        public bool IsCheckSched(SQLiteConnection SqlConn, ref string strMsg)
        {
            bool isRet = true;
            try
            {
                // ErrCheckCallSend rebuilds the list from scratch on each call.
                m_aryEditRows.Clear();
                isRet = ErrCheckCallSend(SqlConn, ref strMsg);
                if (!isRet)
                {
                    // On failure the partly filled list is cleared, so a later
                    // SchedSaveAndRefreshparam call writes nothing.
                    m_aryEditRows.Clear();
                    return isRet;
                }
            }
            catch (Exception ex)
            {
                // Reports the exception and rethrows it.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            return isRet;

        }

        /// <summary>
        /// 呼出操作順位　保存
        /// </summary>
        public void SaveCallRoom(SQLiteConnection sqlConn)
        {
            // The CALL_SEND kind has no room records to save; only contact-input kinds continue.
            if (this.m_KindCallSend == (int)ECallSendNo.CALL_SEND)
            {
                return;
            }
            try
            {
                // Both tables are loaded once up front, and rows are matched against them in
                // memory.
                var termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn);
                var callSendList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_CALL_SEND>(sqlConn);
                // Unlike the schedule methods, this loop starts after the fixed rows rather than
                // at row 5, and it does not test row visibility.
                for (var i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                {
                    if (SSCommon.TryParseBoolean(gdBase.GetData(i, "EDIT_ROW")))
                    {
                        var strTerNum = SSCommon.TryParseString(gdBase.GetData(i, "BI_NODE_NO"));
                        // The grid's node number is matched against TERM_NO_CD. The device type
                        // derived from TERM_KBN decides whether this terminal stores a call room.
                        var term = termList.FirstOrDefault(x => x.TERM_NO_CD == strTerNum);
                        if (!Device.CanContactInputCallSendRoom(Device.EnumToTypeName((EDeviceKbn)term.TERM_KBN)))
                        {
                            continue;
                        }
                        // Building and room codes for the current contact-input kind.
                        var callTouNo = SSCommon.TryParseString(gdBase.GetData(i, this._ColNameGet(this.m_KindCallSend, "CA_CONTACT_INPUT1_TOU_NO_CD")));
                        var callRoomNo = SSCommon.TryParseString(gdBase.GetData(i, this._ColNameGet(this.m_KindCallSend, "CA_CONTACT_INPUT1_ROOM_NO_CD")));
                        // The existing records for this terminal and contact-input number, which
                        // the update below replaces.
                        var oldCallSendList = callSendList.Where(x => x.TERM_ID == term.TERM_ID && x.CONTACT_INPUT_NO == this.m_KindCallSend).ToList();
                        var updateCallSendList = new List<T_CALL_SEND>();
                        // An empty building code leaves the new list empty. Otherwise the room is
                        // looked up by room code within the matched building; First throws if
                        // either is missing, and the catch below reports and rethrows that
                        // exception.
                        if (!string.IsNullOrEmpty(callTouNo))
                        {
                            var tou = SupportTool.Ixg.ConfigFiles.SystemDataList.TouList.First(x => x.TOU_NO_CD == callTouNo);
                            var item = SupportTool.Ixg.ConfigFiles.SystemDataList.RoomList.First(x => x.ROOM_NO_CD == callRoomNo && x.TOU_ID == tou.TOU_ID);
                            var newCallSendList = new T_CALL_SEND
                            {
                                TERM_ID = term.TERM_ID,
                                CONTACT_INPUT_NO = this.m_KindCallSend,
                                CALL_ROOM_ID = item.ROOM_ID
                            };
                            updateCallSendList.Add(newCallSendList);
                        }

                        // Each edited row is written in its own transaction. OldNewUpdate receives
                        // the old and new lists, and the transaction is committed inside the
                        // callback.
                        SupportTool.Sql.SQLCommon.Transaction(sqlConn, (conn, trans) =>
                        {
                            NorveviaDbEntityLight.OldNewUpdate(sqlConn, oldCallSendList, updateCallSendList);
                            trans.Commit();
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports the exception and rethrows it; transactions of earlier rows are already
                // committed.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 呼出操作順位　スケジュールデータ保存
        /// </summary>
        public void SchedSaveAndRefreshparam(SQLiteConnection SqlConn)
        {
            try
            {
                TerminalDataList termData = new TerminalDataList();
                string strTermKey = string.Empty;

                // Uses the same row range as ErrCheckCallSend. Only rows that check accepted into
                // m_aryEditRows are saved, so IsCheckSched must succeed first.
                for (int row = 5; row < gdBase.Rows.Count; row++)
                {
                    if (gdBase.Rows[row].Visible && m_aryEditRows.Contains(row))
                    {
                        strTermKey = SSCommon.TryParseString(gdBase.GetData(row, "BI_NODE_NO"));
                        // Rows with an empty key and IX terminals are skipped.
                        if (!string.IsNullOrEmpty(strTermKey) && SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[strTermKey]) != QuaviLin.IxgConsts.DefType.IX)
                        {
                            // A new container per row keeps one terminal's data from carrying into
                            // the next. It is initialised, loaded from the database, then passed
                            // through the three row-based calls below, in that order, before being
                            // written.
                            termData = new TerminalDataList();
                            SSCommon.SettingDataInit(ref termData);
                            //共通
                            SSCommon.IsDBDataMinimumRead(SqlConn, strTermKey, ref termData, QuaviLin.IxgConsts.MTerm.CA_RING_CONF_TONE);
                            //個別
                            IndividualDataSetting(ref termData, row);
                            //曜日スケジュール
                            WeeklySchedSave(ref termData, row);
                            //個別スケジュール
                            IndividualSchedSave(ref termData, row);
                            // A failed write is logged, and the loop moves on to the next row; the
                            // caller is not told.
                            if (!SSCommon.WriteScheduleDataCallSend(strTermKey, termData))
                            {
                                //外部ファイル書込みエラー
                                SSCommon.WriteLog("Error::ListCallSend::" + MethodBase.GetCurrentMethod().Name + "::strTermKey=[" + strTermKey + "] Not-SaveFile");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports the exception and rethrows it; files written for earlier rows stay
                // written.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        #endregion
    }
}
