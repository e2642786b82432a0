using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Displays;
using SupportTool.Ixg.Models;

namespace SupportTool.Commons
{
    /// <summary>
    /// Error Check共通ライブラリ
    /// </summary>
    public partial class ErrChkCommon
    {
        /// <summary>
        /// TerminalListチェック
        /// </summary>
        public bool IsSaveTerminalListCheck(SQLiteConnection SqlConn, ListSetting listForm, string strWriteNode, ref string rstrMsg
                                          , List<string> aryColList, ref List<int> arySaveRows, ref List<int> arySaveIpPhoneRows)
        {
            // Starts as false, so every early return reports failure. It is set to true only after
            // all checks pass.
            bool bRetValue = false;

            try {
                bool bErrStyle = false;
                // A second instance is used for the instance helpers IsNotDuplication_ID,
                // IsInputItem and IsDivideHundred.
                ErrChkCommon ErrChkCmnDll = new ErrChkCommon();
                CellRange rFocus = default;
                CellRange cellRange = default;
                string strData = string.Empty;
                string strFilePath = string.Empty;
                string strColKeyName = string.Empty;
                int intCol = 0;
                string strComboMsg = string.Empty;
                bool bMinMax = false;
                bool bErrIp4 = false;
                int iOptChk = 0;
                // This is the key of the device type whose newly added count is limited to 500
                // further below.
                string StrIXironConst = SSCommon.GetKeyNo("IXW-MA");
                SSCommon.WriteLog("Debug::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::START");

                // Every check depends on the "gdSysConf" grid. Without it, the method logs an
                // error and still returns true.
                if (listForm.Controls["gdSysConf"] != null) {
                    SystemConfigGrid gdSysConf = (SystemConfigGrid)listForm.Controls["gdSysConf"];

                    #region Setup

                    bool bErrTerm = false, bNoSearch = false, bErrOption = false;
                    List<string> ipUnregisteredIPAdress = new List<string>();
                    // Cleared per call so that only the cells of this run are restored to their
                    // base colour.
                    m_ChangeCellData.Clear();
                    string strIpv4Addr = string.Empty;
                    int selectLine = 0;
                    string strAdminId = string.Empty, strUserId = string.Empty;
                    ListHeaderStyle wkHeaderStyle = null;
                    string strTermNo = string.Empty;
                    string strReleaseType = string.Empty;
                    string strDeviceType = string.Empty;
                    string strItemFlag = string.Empty;
                    string strDeviceKeyName = string.Empty;
                    bool bConvStyle = false;
                    TerminalBaseDataList tbTermList = null;
                    TerminalDataList assetDtl = null;
                    string strAuthKey1 = string.Empty, strAuthKey2 = string.Empty, strAuthKey3 = string.Empty, strAuthKey4 = string.Empty;
                    string strAuthKeyNo = string.Empty;
                    Dictionary<string, List<string>> docAddressBook = null;
                    Dictionary<int, List<string>> docUserSound = null;
                    // All terminal master rows are read once per call. Later lookups by terminal
                    // number use First, which throws if a grid row refers to a number that is not
                    // in M_TERM.
                    List<M_TERM> listTerm = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(SqlConn, null, null, null).ToList();
                    // These are the numbers of terminals with TERM_KBN 19. They are passed to the
                    // duplicate check on terminal numbers.
                    List<string> listHaveNewFormat = listTerm.Where(x => x.TERM_KBN == 19).Select(x => x.TERM_NO_CD).ToList();
                    string strIdErrMsg = string.Empty;
                    CellRange idErrCell = default;
                    List<string> moveTerminalNoList = null;
                    // 併設メニュー変更時に[移設端末]のIPアドレスチェック用
                    if (strWriteNode == "BI") {
                        moveTerminalNoList = new List<string>();
                        moveTerminalNoList.AddRange(MainDataList.IPTerminalList.Keys);
                    }
                    List<string> srcAddressIpv4 = null;
                    List<string> srcAddressIpv6 = null;
                    List<string> hostName = null;
                    // 送信元アドレス・ホスト名の重複チェック用
                    if (strWriteNode == "NE") {
                        srcAddressIpv4 = new List<string>();
                        srcAddressIpv6 = new List<string>();
                        hostName = new List<string>();
                        foreach (string strDataNo in MainDataList.TerminalBaseList.Keys) {
                            TerminalBaseDataList tbBaseList = MainDataList.TerminalBaseList[strDataNo];
                            strData = SSCommon.TBDataListRead(tbBaseList, "NE_IPV4_SRC_ADDR");
                            if (!string.IsNullOrEmpty(strData)) {
                                srcAddressIpv4.Add(strData);
                            }
                            strData = SSCommon.TBDataListRead(tbBaseList, "NE_IPV6_SRC_ADDR");
                            if (!string.IsNullOrEmpty(strData)) {
                                // IPv6 addresses are stored in lower case, so "FE80::1" and
                                // "fe80::1" count as the same address.
                                srcAddressIpv6.Add(strData.ToLower());
                            }
                            strData = SSCommon.TBDataListRead(tbBaseList, "NE_HOST_NAME");
                            if (!string.IsNullOrEmpty(strData)) {
                                hostName.Add(strData);
                            }
                        }
                    }

                    #endregion

                    #region 端末リストチェック

                    // The first pass only looks at visible rows marked EDIT_ROW. It fills
                    // arySaveRows and arySaveIpPhoneRows, and counts new terminals of the limited
                    // type.
                    for (selectLine = gdSysConf.Rows.Fixed; selectLine < gdSysConf.Rows.Count; selectLine++) {
                        if (gdSysConf.Rows[selectLine].Visible && SSCommon.TryParseBoolean(gdSysConf.GetData(selectLine, "EDIT_ROW"))) {
                            string oldTermNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BEFORE_EDIT_NODE"));
                            string strNodeNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_NODE_NO"));
                            // The terminal kind comes from the number the row had before editing.
                            // First throws if that number is not in M_TERM.
                            int termKbn = listTerm.Where(x => x.TERM_NO_CD == oldTermNo).First().TERM_KBN;

                            // Terminals without the new data format only get the number, name and
                            // pronunciation style checks and the duplicate number check. They are
                            // never added to arySaveRows, so the column checks below skip them.
                            // Kind 13 rows are also listed as IP phone rows.
                            if (!Device.IsHaveNewixFormatData(termKbn)) {
                                // 並設IP端末番号
                                GridInputStyleCheck_TerminalListCheckDesignated(gdSysConf, selectLine, "BI_NODE_NO", ref bErrStyle, ref rFocus, ref rstrMsg);
                                // 端末登録名
                                GridInputStyleCheck_TerminalListCheckDesignated(gdSysConf, selectLine, "BI_DEVICE_NAME", ref bErrStyle, ref rFocus, ref rstrMsg);
                                // 端末登録名同義語
                                GridInputStyleCheck_TerminalListCheckDesignated(gdSysConf, selectLine, "BI_DEVICE_PRONUNCIATION_NAME", ref bErrStyle, ref rFocus, ref rstrMsg);
                                // 重複チェック
                                TerminalNoDuplicateCheck(gdSysConf, listHaveNewFormat, selectLine, strNodeNo, oldTermNo, ref moveTerminalNoList, ref bErrStyle, ref rstrMsg, ref rFocus);
                                if (termKbn == 13) {
                                    arySaveIpPhoneRows.Add(selectLine);
                                }
                            }
                            else if (IsDeleteRow(selectLine, aryColList, gdSysConf)) {
                                if (strWriteNode == "BI") {
                                    // 新規端末登録による端末数のチェック
                                    string strRowStatus = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "ROW_STATUS"));
                                    // Only rows with ROW_STATUS "Add" count toward the limit.
                                    // Existing terminals are already counted by GetNumberOfTerms.
                                    if ("Add" == strRowStatus) {
                                        strDeviceType = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_DEVICE_TYPE"));
                                        if (strDeviceType == StrIXironConst) {
                                            iOptChk++;
                                        }
                                    }
                                }
                                // The row's own stored addresses and host name are removed from
                                // the preloaded lists. Without this, a row that keeps its own
                                // unchanged value would match itself and be reported as a
                                // duplicate.
                                if (strWriteNode == "NE") {
                                    string strNode = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_NODE_NO"));
                                    if (MainDataList.TerminalBaseList.ContainsKey(strNode)) {
                                        TerminalBaseDataList tbBaseList = MainDataList.TerminalBaseList[strNode];
                                        strData = SSCommon.TBDataListRead(tbBaseList, "NE_IPV4_SRC_ADDR");
                                        if (!string.IsNullOrEmpty(strData) && srcAddressIpv4.Contains(strData)) {
                                            srcAddressIpv4.Remove(strData);
                                        }
                                        strData = SSCommon.TBDataListRead(tbBaseList, "NE_IPV6_SRC_ADDR");
                                        if (!string.IsNullOrEmpty(strData) && srcAddressIpv6.Contains(strData.ToLower())) {
                                            srcAddressIpv6.Remove(strData.ToLower());
                                        }
                                        strData = SSCommon.TBDataListRead(tbBaseList, "NE_HOST_NAME");
                                        if (!string.IsNullOrEmpty(strData) && hostName.Contains(strData)) {
                                            hostName.Remove(strData);
                                        }
                                    }
                                }

                                arySaveRows.Add(selectLine);
                            }
                        }
                    }

                    // Worked example: 498 registered plus 3 added gives 501, which is over 500, so
                    // the method returns false at once. No cells are coloured in that case and
                    // only the message is set.
                    if (0 < iOptChk) {
                        int iOptTerm = SSCommon.GetNumberOfTerms("IXW-MA");
                        if (500 < (iOptChk + iOptTerm)) {
                            rstrMsg = MessageCommon.MsgErrNewSysTermmaxCnt.Replace("[strReplace1]", MainDataList.DeviceTypes[StrIXironConst].TypeName);
                            rstrMsg = rstrMsg.Replace("[strReplace2]", SSCommon.TryParseString(500));
                            return bRetValue;
                        }
                    }

                    // The second pass checks every queued row column by column in the order of
                    // aryColList. Several checks rely on that order, because they look at colours
                    // or lists set by earlier columns.
                    for (int iLine = 0; iLine < arySaveRows.Count; iLine++) {
                        strIpv4Addr = string.Empty;
                        bErrIp4 = false;
                        selectLine = arySaveRows[iLine];
                        string rowStatus = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "ROW_STATUS"));
                        // Newly added rows skip the terminal lookup. strTermNo, tbTermList,
                        // assetDtl and the release and device fields then still hold the values of
                        // the previous existing row, or their initial empty or null values.
                        if ("Add" != rowStatus) {
                            strTermNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BEFORE_EDIT_NODE"));
                            if (MainDataList.TerminalBaseList.ContainsKey(strTermNo)) {
                                // 端末固定情報リストから取得
                                tbTermList = MainDataList.TerminalBaseList[strTermNo];
                            }
                            else {
                                // A non-added row must have its pre-edit number in
                                // TerminalBaseList. If it does not, an exception is thrown, and
                                // the catch block below rethrows it.
                                SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::SSConst.KEY_DATA_NODE_NO=[" + strTermNo + "] Nothing  Program Error");
                                throw new ArgumentException("Program Error", "original");
                            }
                            strReleaseType = SSCommon.ChkReleaseType(tbTermList);
                            assetDtl = new TerminalDataList();
                            SSCommon.SettingDataInit(ref assetDtl);
                            // The address book and user sound data are read from the database for
                            // the terminal as stored, not from the grid. Transfer and combo checks
                            // use them.
                            docAddressBook = new Dictionary<string, List<string>>();
                            SSCommon.DBAddressBookDataRead(SqlConn, strTermNo, ref docAddressBook);
                            assetDtl.AddressBook = docAddressBook;
                            docUserSound = new Dictionary<int, List<string>>();
                            SSCommon.DBUserSoundDataRead(SqlConn, strTermNo, ref docUserSound);
                            assetDtl.UserSounds = docUserSound;

                            strReleaseType = SSCommon.ChkReleaseType(tbTermList);
                            // A release type of "IX" switches to the older column layout. Some
                            // VER3 column keys are then mapped to their base keys before lookup.
                            if ("IX" == strReleaseType) {
                                bConvStyle = true;
                            }
                            else {
                                bConvStyle = false;
                            }

                            strDeviceType = SSCommon.TBDataListRead(tbTermList, "BI_DEVICE_TYPE");
                            strItemFlag = MainDataList.DeviceTypes[strDeviceType].ItemFlag;
                            strDeviceKeyName = MainDataList.DeviceTypes[strDeviceType].KeyName;
                        }

                        for (int iKey = 0; iKey < aryColList.Count; iKey++) {
                            strColKeyName = aryColList[iKey];
                            strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                            intCol = gdSysConf.Cols[strColKeyName].Index;

                            // Bool値は"1"or"2"に変換してチェック
                            if (gdSysConf.Cols[strColKeyName].DataType is Type dataType && dataType.Equals(typeof(bool))) {
                                if (gdSysConf.GetCellCheck(selectLine, gdSysConf.Cols[strColKeyName].Index).Equals(CheckEnum.Checked)) {
                                    strData = "1";
                                }
                                else if (gdSysConf.GetCellCheck(selectLine, gdSysConf.Cols[strColKeyName].Index).Equals(CheckEnum.Unchecked)) {
                                    strData = "2";
                                }
                            }

                            // Hidden columns and cells the grid does not mark for style checking
                            // are not validated at all.
                            if (!gdSysConf.Cols[strColKeyName].Visible || !gdSysConf.IsCheckInputStyle(selectLine, strColKeyName)) {
                                continue;
                            }

                            //Ipv4のチェック時に引っかかっていた場合は同一IPチェックを行わない
                            if (bErrIp4 && (strColKeyName == "NE_IPV4_SRC_ADDR_2" || strColKeyName == "NE_IPV4_SRC_ADDR_3" || strColKeyName == "NE_IPV4_SRC_ADDR_4")) {
                                continue;
                            }

                            cellRange = gdSysConf.GetCellRange(selectLine, intCol);

                            // Title, non-editable and button cells are never validated.
                            if (cellRange.StyleDisplay.BackColor == SSConst.m_TitleGridColor || cellRange.StyleDisplay.BackColor == SSConst.m_ColorUnEditable || gdSysConf.CellIsButtonColumn(selectLine, intCol)) {
                                // 項目見出し&入力不可&ボタン
                                continue;
                            }

                            // 並設IP端末番号の重複チェック
                            if (strWriteNode == "BI" && strColKeyName.Equals("BI_NODE_NO") && !string.IsNullOrEmpty(strData)) {
                                string strOldTermNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BEFORE_EDIT_NODE"));
                                if (!TerminalNoDuplicateCheck(gdSysConf, listHaveNewFormat, selectLine, strData, strOldTermNo, ref moveTerminalNoList, ref bErrStyle, ref rstrMsg, ref rFocus)) {
                                    bErrTerm = true;
                                }
                            }
                            if (strWriteNode == "NE") {
                                // [IPv4 送信元アドレス]の複数存在チェック
                                if (strColKeyName.Equals("NE_IPV4_SRC_ADDR_1") || strColKeyName.Equals("NE_IPV4_SRC_ADDR_2") || strColKeyName.Equals("NE_IPV4_SRC_ADDR_3") || strColKeyName.Equals("NE_IPV4_SRC_ADDR_4")) {
                                    if (string.IsNullOrEmpty(strIpv4Addr) && !string.IsNullOrEmpty(strData)) {
                                        strIpv4Addr = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_1"));
                                        strIpv4Addr += "." + SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_2"));
                                        strIpv4Addr += "." + SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_3"));
                                        strIpv4Addr += "." + SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_4"));

                                        if (srcAddressIpv4.Contains(strIpv4Addr)) {
                                            cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["NE_IPV4_SRC_ADDR_1"].Index, selectLine, gdSysConf.Cols["NE_IPV4_SRC_ADDR_4"].Index);
                                            cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                            bErrTerm = true;
                                            bErrIp4 = true;
                                            SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::IPv4=[" + strIpv4Addr + "] Duplicate");
                                            //エラー内容は最初のエラー後は表示しない
                                            if (!bErrStyle) {
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                                rstrMsg = MessageCommon.MsgWarOverlapIpAddress;
                                            }
                                        }
                                        else {
                                            // Addresses listed in aryErrorIPv4 are rejected as
                                            // well. A value that passes is added to the list, so a
                                            // later row using the same address is caught as a
                                            // duplicate.
                                            if (SSConst.aryErrorIPv4.Contains(strIpv4Addr)) {
                                                cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["NE_IPV4_SRC_ADDR_1"].Index, selectLine, gdSysConf.Cols["NE_IPV4_SRC_ADDR_4"].Index);
                                                cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                                bErrTerm = true;
                                                bErrIp4 = true;
                                                SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::ErrorIPv4=[" + strIpv4Addr + "] Duplicate");
                                                if (!bErrStyle) {
                                                    bErrStyle = true;
                                                    rstrMsg = MessageCommon.MsgWarListUpdate;
                                                    rFocus = cellRange;
                                                }
                                            }
                                            srcAddressIpv4.Add(strIpv4Addr);
                                        }
                                    }
                                }
                                if (strColKeyName.Equals("NE_IPV6_SRC_ADDR")) {
                                    // An empty value is still added to the IPv6 list through the
                                    // else branch. Empty values are never reported, because the
                                    // check requires a non-empty value.
                                    if (srcAddressIpv6.Contains(strData.ToLower()) && !string.IsNullOrEmpty(strData)) {
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::IPv6=[" + strData + "] Duplicate");
                                        //エラー内容は最初のエラー後は表示しない
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            rFocus = cellRange;
                                            rstrMsg = MessageCommon.MsgWarOverlapIpAddress;
                                        }
                                    }
                                    else {
                                        srcAddressIpv6.Add(strData.ToLower());
                                    }
                                }
                                if (strColKeyName.Equals("NE_HOST_NAME")) {
                                    // Host names are compared with exact case, unlike IPv6
                                    // addresses.
                                    if (hostName.Contains(strData) && !string.IsNullOrEmpty(strData)) {
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::Hostname=[" + strData + "] Duplicate");
                                        //エラー内容は最初のエラー後は表示しない
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                            rFocus = cellRange;
                                            // The host name duplicate message replaces the
                                            // list-update message set just before it.
                                            rstrMsg = MessageCommon.MsgWarOverlapName.Replace("[ReplaceString]", SSConstLanguage.LanguageData.NeLblHostName);
                                        }
                                    }
                                    else {
                                        hostName.Add(strData);
                                    }
                                }
                            }
                            if (strWriteNode == "BI") {
                                // 管理者ID/ユーザーIDチェック
                                if (strColKeyName.Equals("BI_USER_ID")) {
                                    //管理者ID/ユーザーIDのチェック
                                    strAdminId = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_ADMIN_ID"));
                                    strUserId = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_USER_ID"));
                                    if (!ErrChkCmnDll.IsNotDuplication_ID(strAdminId, strUserId)) {
                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["BI_ADMIN_ID"].Index);
                                        cellRange.StyleNew.BackColor = SSConst.m_ColorErr;

                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strAdminID:strUserID=[" + strAdminId + ":" + strUserId + "] Duplicate");
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            strIdErrMsg = MessageCommon.MsgWarListUpdate;
                                            idErrCell = cellRange;
                                        }
                                        gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["BI_USER_ID"].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                    }

                                    //Systemを禁止ユーザーIDに登録できないようにチェック
                                    if (SSConst.NOT_ALLOWED_SYSTEM_ID_ROOT.Equals(strUserId.ToLower())) {
                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["BI_USER_ID"].Index);
                                        cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                        bErrTerm = true;
                                        AppCommon.Logger.Error("KeyName[" + strColKeyName + "]: strUserID=[" + strUserId + "] Impossible");
                                        if (!bErrStyle) {
                                            strIdErrMsg = string.Format(SSConstLanguage.LanguageData.Get(MSG_COM_ERR_INPUT), SSConstLanguage.LanguageData.BiLblIdPassGeneralId);
                                            bErrStyle = true;
                                            idErrCell = cellRange;
                                        }
                                    }
                                }
                                if (strColKeyName.Equals("BI_ADMIN_PASS") && !CheckUserPass(SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_ADMIN_PASS")))) {
                                    cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["BI_ADMIN_PASS"].Index);
                                    cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                    bErrTerm = true;
                                    // The password is masked with _ValueToSecretValue before
                                    // logging, so the log never holds it in plain text.
                                    string strSecretPass = _ValueToSecretValue("BI_ADMIN_PASS", strData);
                                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strAdminPass=[" + strSecretPass + "] Impossible");
                                    if (!bErrStyle) {
                                        strIdErrMsg = string.Format(SSConstLanguage.LanguageData.Get(MSG_COM_ERR_INPUT), SSConstLanguage.LanguageData.Get(SYS_SETTING_USER_PASS));
                                        bErrStyle = true;
                                        idErrCell = cellRange;
                                    }
                                }
                                if (strColKeyName.Equals("BI_ADMIN_ID")) {
                                    //管理者IDのチェック
                                    strAdminId = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_ADMIN_ID"));

                                    if (!CheckUserId(strAdminId)) {
                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["BI_ADMIN_ID"].Index);
                                        cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strAdminID=[" + strAdminId + "] Impossible");
                                        if (!bErrStyle) {
                                            strIdErrMsg = string.Format(SSConstLanguage.LanguageData.Get(MSG_COM_ERR_INPUT), SSConstLanguage.LanguageData.Get(SYS_SETTING_USER_ID));
                                            bErrStyle = true;
                                            idErrCell = cellRange;
                                        }
                                    }
                                }
                                // After each BI column, a pending ID or password message
                                // overwrites rstrMsg and the focus cell. ID errors therefore win
                                // over messages set by earlier checks.
                                if (!string.IsNullOrEmpty(strIdErrMsg)) {
                                    rstrMsg = strIdErrMsg;
                                    rFocus = idErrCell;
                                }
                            }
                            if (strWriteNode == "NE") {
                                //IPv4のチェック(xxx.xxx.xxx.xxx形式かつ値が0-255内か)
                                if (!gdSysConf.IsIPv4AllInputCheck(selectLine, strColKeyName)) {
                                    bErrTerm = true;
                                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::[i:strKeyName]=[" + selectLine + ":" + strColKeyName + "] NoInput");
                                    if (!bErrStyle) {
                                        bErrStyle = true;
                                        rstrMsg = MessageCommon.MsgWarListUpdate;
                                        rFocus = cellRange;
                                    }
                                }
                                // All four octets are checked again whenever any octet column is
                                // reached. The same bad octet can therefore be logged up to four
                                // times, while the message and focus are set only once.
                                if (strColKeyName == "NE_IPV4_SRC_ADDR_1" || strColKeyName == "NE_IPV4_SRC_ADDR_2" || strColKeyName == "NE_IPV4_SRC_ADDR_3" || strColKeyName == "NE_IPV4_SRC_ADDR_4") {
                                    string strIPv4Addr1 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_1"));
                                    if (string.IsNullOrEmpty(strIPv4Addr1) || !SSCommon.CheckOctetData(strIPv4Addr1)) {
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strIPV4_ADDR1=[" + strIPv4Addr1 + "] NG");
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                            rFocus = cellRange;
                                        }
                                    }

                                    string strIPv4Addr2 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_2"));
                                    if (string.IsNullOrEmpty(strIPv4Addr2) || !SSCommon.CheckOctetData(strIPv4Addr2)) {
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strIPV4_ADDR2=[" + strIPv4Addr2 + "] NG");
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                            rFocus = cellRange;
                                        }
                                    }

                                    string strIPv4Addr3 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_3"));
                                    if (string.IsNullOrEmpty(strIPv4Addr3) || !SSCommon.CheckOctetData(strIPv4Addr3)) {
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strIPV4_ADDR3=[" + strIPv4Addr3 + "] NG");
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                            rFocus = cellRange;
                                        }
                                    }

                                    string strIPv4Addr4 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_IPV4_SRC_ADDR_4"));
                                    if (string.IsNullOrEmpty(strIPv4Addr4) || !SSCommon.CheckOctetData(strIPv4Addr4)) {
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strIPV4_ADDR4=[" + strIPv4Addr4 + "] NG");
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                            rFocus = cellRange;
                                        }
                                    }
                                }
                                else if (strColKeyName == "NE_SUBNET_MASK_1" || strColKeyName == "NE_SUBNET_MASK_2" || strColKeyName == "NE_SUBNET_MASK_3" || strColKeyName == "NE_SUBNET_MASK_4") {
                                    string strSubnetMaskOct1 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_SUBNET_MASK_1"));
                                    string strSubnetMaskOct2 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_SUBNET_MASK_2"));
                                    string strSubnetMaskOct3 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_SUBNET_MASK_3"));
                                    string strSubnetMaskOct4 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_SUBNET_MASK_4"));
                                    string strSubMask = $"{strSubnetMaskOct1}.{strSubnetMaskOct2}.{strSubnetMaskOct3}.{strSubnetMaskOct4}";

                                    //サブネットオクテット 内容チェック
                                    if (!SSCommon.CheckArrayOctetData(new List<string> { strSubnetMaskOct1, strSubnetMaskOct2, strSubnetMaskOct3, strSubnetMaskOct4 })
                                        || !SSConst.arySubnetMask.Contains(strSubMask)) {
                                        bErrTerm = true;
                                        SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strSubMask=[" + strSubMask + "] NG");
                                        if (!bErrStyle) {
                                            bErrStyle = true;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                            rFocus = cellRange;
                                        }
                                    }
                                    else {
                                        gdSysConf.SetData(selectLine, "NE_SUBNET_MASK_1", strSubnetMaskOct1);
                                        gdSysConf.SetData(selectLine, "NE_SUBNET_MASK_2", strSubnetMaskOct2);
                                        gdSysConf.SetData(selectLine, "NE_SUBNET_MASK_3", strSubnetMaskOct3);
                                        gdSysConf.SetData(selectLine, "NE_SUBNET_MASK_4", strSubnetMaskOct4);
                                    }
                                }
                            }

                            // For the "IX" layout, the first usage VER3 column is looked up under
                            // its base key. strColKeyName stays changed for the rest of this cell,
                            // including the error colouring.
                            if (bConvStyle && strColKeyName == "CU_CONTACT_INPUT_1_USAGE_VER3") {
                                strColKeyName = "CU_CONTACT_INPUT_1_USAGE";
                            }
                            // Only keys with an input style get the full checks. Other keys fall
                            // through to the else branch, where only one FU column is checked.
                            if (MainDataList.InputStyle.ContainsKey(strColKeyName)) {
                                if (strWriteNode == "CU" && strColKeyName == "CU_CONTACT_OUTPUT_1_OUTPUT_TIME") {
                                    // Seconds are converted to milliseconds before the range
                                    // check. Example: 5 becomes 5000, which is inside 3000 to
                                    // 300000, so 3 to 300 seconds are allowed when the time select
                                    // value is "2".
                                    long iValue = SSCommon.TryParseInt32(strData) * 1000;
                                    strData = SSCommon.TryParseString(iValue);

                                    if (SSCommon.TryParseString(gdSysConf.GetData(selectLine, "CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL")).Equals("2")) {
                                        if (iValue < 3000 || iValue > 300000) {
                                            bErrTerm = true;
                                            SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strKeyName:strValue=[" + strColKeyName + ":" + strData + "] NG");
                                        }
                                    }
                                }

                                if (strWriteNode == "PA") {
                                    strComboMsg = string.Empty;
                                    bMinMax = true;
                                    if (strColKeyName == "PA_CONTACT_INPUT1_DST_SOUND_NO"
                                        || strColKeyName == "PA_CONTACT_INPUT2_DST_SOUND_NO"
                                        || strColKeyName == "PA_CONTACT_INPUT3_DST_SOUND_NO"
                                        || strColKeyName == "PA_CONTACT_INPUT4_DST_SOUND_NO"
                                    ) {
                                        // For these PA columns, the combo text is turned into its
                                        // stored value before IsInputItem checks it.
                                        strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                    }
                                }

                                // コンボボックスのチェック
                                if (strWriteNode == "FU") {
                                    strAuthKey1 = string.Empty;
                                    strAuthKey2 = string.Empty;
                                    strAuthKey3 = string.Empty;
                                    strAuthKey4 = string.Empty;
                                    strComboMsg = string.Empty;
                                    bMinMax = true;
                                    // Each location message key is checked against the other
                                    // three, so no two auth keys may be equal. A set auth key must
                                    // have a message number other than "0", and an empty auth key
                                    // must have message number "0". The message and focus cover
                                    // the auth cell through its number cell.
                                    switch (strColKeyName) {
                                        case "FU_PAGING_NOTICE_TONE_KIND_NO":
                                            strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_AUTH_1":
                                            strAuthKey2 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_2"));
                                            strAuthKey3 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_3"));
                                            strAuthKey4 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_4"));
                                            strAuthKeyNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_NO_1"));
                                            strAuthKeyNo = SSCommon.GetComboValue(assetDtl.UserSounds, "FU_LOCATION_MESSAGE_KEY_NO_1", strAuthKeyNo, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);

                                            // 認証キー設定で設定している値が選択されていないかチェック
                                            if (!string.IsNullOrEmpty(strData)) {
                                                if (strData.Equals(strAuthKey2) || strData.Equals(strAuthKey3) || strData.Equals(strAuthKey4)) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_1"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_1"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                                if ("0" == strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_1"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_1"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgComErrNotUpdate.Replace("[strReplace1]", SSConstLanguage.LanguageData.FuLblLocMesSelectMessage);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", ComboBoxItems.DefaultSoundVer3["0"]);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            else {
                                                if ("0" != strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_1"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_1"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarTermUpdate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_AUTH_2":
                                            strAuthKey1 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_1"));
                                            strAuthKey3 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_3"));
                                            strAuthKey4 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_4"));
                                            strAuthKeyNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_NO_2"));
                                            strAuthKeyNo = SSCommon.GetComboValue(assetDtl.UserSounds, "FU_LOCATION_MESSAGE_KEY_NO_2", strAuthKeyNo, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);

                                            if (!string.IsNullOrEmpty(strData)) {
                                                //重複チェック
                                                if (strData.Equals(strAuthKey1) || strData.Equals(strAuthKey3) || strData.Equals(strAuthKey4)) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_2"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_2"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                                if ("0" == strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_2"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_2"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgComErrNotUpdate.Replace("[strReplace1]", SSConstLanguage.LanguageData.FuLblLocMesSelectMessage);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", ComboBoxItems.DefaultSoundVer3["0"]);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            else {
                                                if ("0" != strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_2"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_2"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarTermUpdate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_AUTH_3":
                                            strAuthKey1 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_1"));
                                            strAuthKey2 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_2"));
                                            strAuthKey4 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_4"));
                                            strAuthKeyNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_NO_3"));
                                            strAuthKeyNo = SSCommon.GetComboValue(assetDtl.UserSounds, "FU_LOCATION_MESSAGE_KEY_NO_3", strAuthKeyNo, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);

                                            if (!string.IsNullOrEmpty(strData)) {
                                                //重複チェック
                                                if (strData.Equals(strAuthKey1) || strData.Equals(strAuthKey2) || strData.Equals(strAuthKey4)) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_3"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_3"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                                if ("0" == strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_3"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_3"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgComErrNotUpdate.Replace("[strReplace1]", SSConstLanguage.LanguageData.FuLblLocMesSelectMessage);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", ComboBoxItems.DefaultSoundVer3["0"]);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            else {
                                                if ("0" != strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_3"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_3"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarTermUpdate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_AUTH_4":
                                            strAuthKey1 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_1"));
                                            strAuthKey2 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_2"));
                                            strAuthKey3 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_AUTH_3"));
                                            strAuthKeyNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_LOCATION_MESSAGE_KEY_NO_4"));
                                            strAuthKeyNo = SSCommon.GetComboValue(assetDtl.UserSounds, "FU_LOCATION_MESSAGE_KEY_NO_4", strAuthKeyNo, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);

                                            if (!string.IsNullOrEmpty(strData)) {
                                                //重複チェック
                                                if (strData.Equals(strAuthKey1) || strData.Equals(strAuthKey2) || strData.Equals(strAuthKey3)) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_4"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_4"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                                if ("0" == strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_4"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_4"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgComErrNotUpdate.Replace("[strReplace1]", SSConstLanguage.LanguageData.FuLblLocMesSelectMessage);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", ComboBoxItems.DefaultSoundVer3["0"]);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            else {
                                                if ("0" != strAuthKeyNo) {
                                                    if (!bErrStyle) {
                                                        cellRange = gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_4"].Index, selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_NO_4"].Index);
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgWarTermUpdate.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey);
                                                        bErrStyle = true;
                                                    }
                                                    bErrTerm = true;
                                                }
                                            }
                                            break;
                                        case "FU_RECEIPT_GREETING_SPACE_TEXT":
                                            // 挨拶案内-スペース案内時の表示テキスト
                                            if (strData.Split(new[] { Environment.NewLine }, StringSplitOptions.None).Length > 10) {
                                                rstrMsg = MessageCommon.MsgComWarNewlineMax.Replace("[strReplace2]", SSCommon.TryParseString(10));
                                                rstrMsg = rstrMsg.Replace("[strReplace1]", SSConstLanguage.LanguageData.FuLblReceiptGreetingSpace);
                                                bErrTerm = true;
                                                break;
                                            }
                                            strData = SSCommon.DellNewlineCode(strData);
                                            break;
                                        case "FU_LOCATION_MESSAGE_TALK_NO":
                                            strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_NO_1":
                                            strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                            // A key number column fails when its auth key cell was
                                            // coloured as an error earlier in this row. The auth
                                            // columns must therefore be checked first in
                                            // aryColList.
                                            if (gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_1"].Index).StyleNew.BackColor == SSConst.m_ColorErr) {
                                                bErrTerm = true;
                                            }
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_NO_2":
                                            strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                            if (gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_2"].Index).StyleNew.BackColor == SSConst.m_ColorErr) {
                                                bErrTerm = true;
                                            }
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_NO_3":
                                            strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                            if (gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_3"].Index).StyleNew.BackColor == SSConst.m_ColorErr) {
                                                bErrTerm = true;
                                            }
                                            break;
                                        case "FU_LOCATION_MESSAGE_KEY_NO_4":
                                            strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                            if (gdSysConf.GetCellRange(selectLine, gdSysConf.Cols["FU_LOCATION_MESSAGE_KEY_AUTH_4"].Index).StyleNew.BackColor == SSConst.m_ColorErr) {
                                                bErrTerm = true;
                                            }
                                            break;
                                        case "FU_RECEIPT_GENERAL_GUIDE_GROUP":
                                            // 挨拶案内-一般案内キー呼出一般案内グループ
                                            if (string.IsNullOrEmpty(strData)) {
                                                // An empty general guide group is only required when
                                                // the screen mode is "2" and one of the four receipt
                                                // buttons has function "1". Otherwise `continue`
                                                // skips the remaining checks and also skips the flag
                                                // reset at the end of this cell.
                                                string strScreenMode = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_SCREEN_MODE"));
                                                // 基本-画面仕様 != 2
                                                if ("2" != strScreenMode) {
                                                    continue;
                                                }
                                                string strFunc1 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_RECEIPT_BUTTON_FUNC1"));
                                                string strFunc2 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_RECEIPT_BUTTON_FUNC2"));
                                                string strFunc3 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_RECEIPT_BUTTON_FUNC3"));
                                                string strFunc4 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_RECEIPT_BUTTON_FUNC4"));
                                                if ("1" != strFunc1
                                                    && "1" != strFunc2
                                                    && "1" != strFunc3
                                                    && "1" != strFunc4
                                                ) {
                                                    continue;
                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }

                                if (strWriteNode == "DS") {
                                    strComboMsg = string.Empty;
                                    bMinMax = false;
                                    // For DS, the combo text is converted without min and max
                                    // handling, because bMinMax is false here.
                                    strData = SSCommon.GetComboValue(assetDtl.UserSounds, strColKeyName, strData, strReleaseType, strItemFlag, strDeviceKeyName, ref strComboMsg, ref bMinMax);
                                }

                                //一般チェック(IsInputItem)
                                if (!ErrChkCmnDll.IsInputItem(strColKeyName, strData, bConvStyle)) {
                                    bErrTerm = true;
                                    AppCommon.Logger.Error("IsInputItem: KeyName[" + strColKeyName + "]");
                                    if (!bErrStyle) {
                                        bErrStyle = true;
                                        rFocus = cellRange;
                                    }
                                }

                                // Without the extended mode, terminal numbers longer than 5
                                // characters are rejected. Example: "123456" fails and "12345"
                                // passes.
                                if ("BI_NODE_NO" == strColKeyName && !SSCommon.IsExistExtendMode() && strData.Length > 5) {
                                    bErrTerm = true;
                                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strValue.Length=[" + strData.Length + " > " + 5 + "]");
                                    if (!bErrStyle) {
                                        bErrStyle = true;
                                        rFocus = cellRange;
                                    }
                                }

                                // IsErrMultiItem may write its own message into rstrMsg. The value
                                // is masked before it is logged.
                                if (IsErrMultiItem(selectLine, strColKeyName, ref gdSysConf, ref rstrMsg)) {
                                    rFocus = cellRange;
                                    bErrTerm = true;
                                    string strSecretValue = _ValueToSecretValue(strColKeyName, strData);
                                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::IsErrMultiItem strKeyName:strValue=[" + strColKeyName + ":" + strSecretValue + "]");
                                }
                                if (strWriteNode == "CU") {
                                    // 環境-コンタクト入力情報
                                    string strUsage = string.Empty;
                                    string strKeyUse = string.Empty;
                                    string strTarget = string.Empty;
                                    string strTou = string.Empty;
                                    M_TERM termEntity = null;
                                    switch (strColKeyName) {
                                        case "CU_CONTACT_INPUT_1_DECISION_TIME":
                                        case "CU_CONTACT_INPUT_2_DECISION_TIME":
                                        case "CU_CONTACT_INPUT_3_DECISION_TIME":
                                        case "CU_CONTACT_INPUT_4_DECISION_TIME":
                                        case "CU_CONTACT_INPUT_5_DECISION_TIME":
                                        case "CU_CONTACT_INPUT_6_DECISION_TIME":
                                        case "CU_CONTACT_INPUT_7_DECISION_TIME":
                                        case "CU_CONTACT_INPUT_8_DECISION_TIME":
                                            // When the unit is "2", the value is in seconds and
                                            // three zeros are appended: "3" becomes "3000", and
                                            // the range is 3000 to 600000. In the other unit, the
                                            // range is 200 to 2000 as entered.
                                            if (SSCommon.TryParseString(gdSysConf.GetData(selectLine, $"{strColKeyName}_UNIT")).Equals("2")) {
                                                strData += "000";
                                                if (SSCommon.TryParseInt32(strData) > 600000 || SSCommon.TryParseInt32(strData) < 3000) {
                                                    bErrTerm = true;
                                                    bErrStyle = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                            else if (SSCommon.TryParseInt32(strData) > 2000 || SSCommon.TryParseInt32(strData) < 200) {
                                                bErrTerm = true;
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                            }

                                            //値チェック
                                            if (!bErrTerm && !ErrChkCmnDll.IsDivideHundred(strData)) {
                                                bErrTerm = true;
                                                SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::IsDivideHundred strValue=[" + strData + "] false");
                                                if (!bErrStyle) {
                                                    bErrStyle = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                            break;
                                        case "CU_CONTACT_INPUT_1_USAGE_VER3":
                                        case "CU_CONTACT_INPUT_2_USAGE_VER3":
                                        case "CU_CONTACT_INPUT_3_USAGE_VER3":
                                        case "CU_CONTACT_INPUT_4_USAGE_VER3":
                                        case "CU_CONTACT_INPUT_5_USAGE_VER3":
                                        case "CU_CONTACT_INPUT_6_USAGE_VER3":
                                        case "CU_CONTACT_INPUT_7_USAGE_VER3":
                                        case "CU_CONTACT_INPUT_8_USAGE_VER3":
                                            // 選択された用途を取得
                                            strUsage = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                            // Only usage "6" is limited. It may be used by only
                                            // one contact input, so the other inputs are read from
                                            // the database, not from the grid.
                                            if ("6" != strUsage) {
                                                break;
                                            }

                                            // 用途"6"の接点入力はこの１つのみとする
                                            for (int iOption = 0; iOption < SSConst.CONTACT_INPUT_MAX; iOption++) {
                                                strKeyUse = $"CU_CONTACT_INPUT_{iOption + 1}_USAGE_VER3";
                                                // 今回チェック対象の項目を対象外とする
                                                if (strKeyUse == strColKeyName) {
                                                    continue;
                                                }

                                                // ＤＢに保存されている現状値のみチェックする
                                                strUsage = SSCommon.DBDataRead(SqlConn, strTermNo, strKeyUse);

                                                if ("6" == strUsage) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                        rstrMsg = MessageCommon.MsgComWarOnlyOneContactSetting.Replace("[strReplace1]", ComboBoxItems.InputUseVer3["6"]);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions[strKeyUse].Code3);
                                                    }
                                                    break;
                                                }
                                            }
                                            strTarget = string.Empty;
                                            strTou = string.Empty;
                                            // First throws if a row kept an empty or unknown
                                            // strTermNo, which happens for rows added without a
                                            // previous existing row.
                                            termEntity = listTerm.First(x => x.TERM_NO_CD == strTermNo);
                                            SSCommon.IsDBDataMinimumRead(SqlConn, strTermNo, ref assetDtl, "PA_CONTACT_INPUT1_DST_TARGET", false);
                                            switch (strColKeyName) {
                                                case "CU_CONTACT_INPUT_1_USAGE_VER3":
                                                    strTarget = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT1_DST_TARGET");
                                                    strTou = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT1_DST_TOU");
                                                    break;
                                                case "CU_CONTACT_INPUT_2_USAGE_VER3":
                                                    strTarget = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT2_DST_TARGET");
                                                    strTou = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT2_DST_TOU");
                                                    break;
                                                case "CU_CONTACT_INPUT_3_USAGE_VER3":
                                                    strTarget = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT3_DST_TARGET");
                                                    strTou = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT3_DST_TOU");
                                                    break;
                                                case "CU_CONTACT_INPUT_4_USAGE_VER3":
                                                    strTarget = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT4_DST_TARGET");
                                                    strTou = SSCommon.TDataListRead(assetDtl, "PA_CONTACT_INPUT4_DST_TOU");
                                                    break;
                                            }
                                            // The paging destination stored for this input is
                                            // checked against the external input paging limit of
                                            // the terminal. Inputs 5 to 8 have no destination
                                            // mapping, so empty target and count values are
                                            // passed.
                                            if (PagingCommon.IsOverMaxExternalInputPagingCnt(SqlConn, termEntity, strTarget, strTou)) {
                                                bErrTerm = true;
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                                rstrMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_CANNOT_SETTING_EXTERNAL_INPUT_PAGING");
                                            }
                                            break;
                                    }
                                }
                                if (strWriteNode == "NE") {
                                    // [一次SNTPサーバアドレス]が未入力の場合
                                    if (strColKeyName.Equals("NE_NTP_PRIMARY_SERVER_IPV4_ADDR") && SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_NTP_USE_FLAG")) == "1" && SSCommon.TBDataListRead(tbTermList, "NE_IP_VERSION") == "1") {
                                        if (strData == "") {
                                            bErrStyle = true;
                                            bErrTerm = true;
                                            rFocus = cellRange;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                        }
                                    }
                                    if (strColKeyName.Equals("NE_NTP_PRIMARY_SERVER_IPV6_ADDR") && SSCommon.TryParseString(gdSysConf.GetData(selectLine, "NE_NTP_USE_FLAG")) == "1" && SSCommon.TBDataListRead(tbTermList, "NE_IP_VERSION") == "2") {
                                        if (strData == "") {
                                            bErrStyle = true;
                                            bErrTerm = true;
                                            rFocus = cellRange;
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                        }
                                    }
                                }

                                if (strWriteNode == "FU") {
                                    // SMTPサーバ名
                                    // 1.入力値が空でない
                                    // 2.SMTPサーバプロトコルがIPv6
                                    // 3.入力値にコロンが含まれている
                                    // 上記1～3を同時に満たすとエラー
                                    if ("FU_SMTP_SERVER_NAME" == strColKeyName) {
                                        string strSmtpServer = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                        // The SMTP server check applies only when the system
                                        // transmission mode is IPv6 and the terminal's release
                                        // type is "IX". A value containing ":" then fails.
                                        if (!string.IsNullOrEmpty(strSmtpServer) && "IPv6" == MainDataList.SystemData.Transmission) {
                                            string strSmtpNodeNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, "BI_NODE_NO"));
                                            if (MainDataList.TerminalBaseList.ContainsKey(strSmtpNodeNo) && "IX" == SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[strSmtpNodeNo]) && strSmtpServer.Contains(":")) {
                                                bErrTerm = true;
                                                if (!bErrStyle) {
                                                    bErrStyle = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                        }
                                    }
                                    if (strColKeyName.Equals("FU_TOILET_NOTICE_1_NAME") ||
                                        strColKeyName.Equals("FU_TOILET_NOTICE_2_NAME") ||
                                        strColKeyName.Equals("FU_TOILET_NOTICE_3_NAME") ||
                                        strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT1_SET_NAME", StringComparison.InvariantCulture) ||
                                        strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT2_SET_NAME", StringComparison.InvariantCulture) ||
                                        strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT3_SET_NAME", StringComparison.InvariantCulture) ||
                                        strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT4_SET_NAME", StringComparison.InvariantCulture)
                                    ) {
                                        // A toilet field holds a terminal number. It must exist,
                                        // its device type must support the toilet feature, and it
                                        // must be registered in IsPreRegisteredIpAddress. A
                                        // contact input set name also must not appear twice among
                                        // its 10 slots, "_01" to "_10".
                                        strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                        if (!string.IsNullOrEmpty(strData)) {
                                            if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                TerminalBaseDataList tbDataList = MainDataList.TerminalBaseList[strData];
                                                if (!Device.CanUseToilet(MainDataList.DeviceTypes[tbDataList.TerminalData["BI_DEVICE_TYPE"]].KeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else {
                                                    string strDataTemp = string.Empty;
                                                    int indexNo = 0;
                                                    if (strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT1_SET_NAME", StringComparison.InvariantCulture)) {
                                                        indexNo = 1;
                                                    }
                                                    else if (strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT2_SET_NAME", StringComparison.InvariantCulture)) {
                                                        indexNo = 2;
                                                    }
                                                    else if (strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT3_SET_NAME", StringComparison.InvariantCulture)) {
                                                        indexNo = 3;
                                                    }
                                                    else if (strColKeyName.StartsWith("FU_TOILET_CONTACT_INPUT4_SET_NAME", StringComparison.InvariantCulture)) {
                                                        indexNo = 4;
                                                    }
                                                    if (0 < indexNo) {
                                                        //重複チェック
                                                        for (int ij = 1; ij <= 10; ij++) {
                                                            string strSetName = $"FU_TOILET_CONTACT_INPUT{indexNo}_SET_NAME_{ij:00}";
                                                            if (strSetName != strColKeyName) {
                                                                strDataTemp = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strSetName));
                                                                if (strData == strDataTemp) {
                                                                    bErrTerm = true;
                                                                    bErrStyle = true;
                                                                    rFocus = cellRange;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    //本体ファイル全量の中に登録があるかチェック
                                                    if (!IsPreRegisteredIpAddress(strData)) {
                                                        if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                            ipUnregisteredIPAdress.Add(strData);
                                                        }
                                                        bErrTerm = true;
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                            }
                                            else {
                                                //非存在の場合はNG
                                                bNoSearch = true;
                                                bErrTerm = true;
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                            }
                                        }
                                    }

                                    if (strColKeyName.Equals("FU_RECEIPT_IMAGE1") || strColKeyName.Equals("FU_RECEIPT_IMAGE2") || strColKeyName.Equals("FU_RECEIPT_IMAGE_SPACE")) {
                                        strFilePath = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                        if (!string.IsNullOrEmpty(strFilePath)) {
                                            strData = Path.GetFileName(strFilePath);
                                            // A file name of 64 characters or more fails and
                                            // returns false at once. The remaining cells and rows
                                            // are then not checked.
                                            if (strData.Length >= 64) {
                                                rstrMsg = MessageCommon.MsgComWarFileLengthOver;
                                                rFocus = cellRange;
                                                // 定義済みのセルの背景色をエラーカラー
                                                cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                                return bRetValue;
                                            }

                                            int iWidth = 0;
                                            int iHeight = 0;
                                            // The image must be a readable PNG with a width of 400
                                            // to 800 and a height of 80 to 480. Any failure
                                            // colours the cell and returns false at once.
                                            if (!SSCommon.ChkPNGFile(strFilePath, ref iWidth, ref iHeight) || iWidth < 400 || iWidth > 800 || iHeight < 80 || iHeight > 480) {
                                                switch (strColKeyName) {
                                                    case "FU_RECEIPT_IMAGE1":
                                                        rstrMsg = MessageCommon.MsgErrInvalidImage.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblReceiptImage1);
                                                        break;
                                                    case "FU_RECEIPT_IMAGE2":
                                                        rstrMsg = MessageCommon.MsgErrInvalidImage.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblReceiptImage2);
                                                        break;
                                                    case "FU_RECEIPT_IMAGE_SPACE":
                                                        rstrMsg = MessageCommon.MsgErrInvalidImage.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblReceiptImageSpace);
                                                        break;
                                                }
                                                rFocus = cellRange;
                                                // 定義済みのセルの背景色をエラーカラー
                                                cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                                return bRetValue;
                                            }
                                        }
                                    }

                                    if (strColKeyName == "FU_RECEIPT_GENERAL_GUIDE_GROUP" && !string.IsNullOrEmpty(strData)) {
                                        string receiptMessage = string.Empty;
                                        string inputGroupValue = MainDataList.HeaderCaptions[strColKeyName].Code5;
                                        if (!SSCommon.CheckInputGroupData(SqlConn, strTermNo, strData, inputGroupValue, ref receiptMessage)) {
                                            bErrTerm = true;
                                            if (!bErrStyle) {
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                                rstrMsg = receiptMessage;
                                            }
                                        }
                                    }
                                    if (strColKeyName.Equals("FU_TOILET_CONNECTED_TERM") ||
                                        strColKeyName.Equals("FU_TOILET_DISPLAY_SET1_TERM_01") ||
                                        strColKeyName.Equals("FU_TOILET_DISPLAY_SET1_TERM_02") ||
                                        strColKeyName.Equals("FU_TOILET_DISPLAY_SET1_TERM_03")
                                    ) {
                                        if (!string.IsNullOrEmpty(strData)) {
                                            if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                TerminalBaseDataList tbDataList = MainDataList.TerminalBaseList[strData];
                                                if (!Device.CanBathroomIndicator(MainDataList.DeviceTypes[tbDataList.TerminalData["BI_DEVICE_TYPE"]].KeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else {
                                                    if (strColKeyName.Equals("FU_TOILET_DISPLAY_SET1_TERM_01") ||
                                                        strColKeyName.Equals("FU_TOILET_DISPLAY_SET1_TERM_02") ||
                                                        strColKeyName.Equals("FU_TOILET_DISPLAY_SET1_TERM_03")) {
                                                        // The column just left of each display terminal
                                                        // column holds its paired value. A pair that repeats
                                                        // one of the other two display sets counts as a
                                                        // duplicate.
                                                        string strDataTemp = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols[strColKeyName].Index - 1));
                                                        for (int ij = 1; ij <= 3; ij++) {
                                                            string strDisplayKey = $"FU_TOILET_DISPLAY_SET1_TERM_{ij:00}";
                                                            if (strDisplayKey != strColKeyName) {
                                                                string strRepTermNo = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols[strDisplayKey].Index - 1));
                                                                string strRepTermNo2 = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols[strDisplayKey].Index));
                                                                if (strDataTemp == strRepTermNo && strRepTermNo2 == strData) {
                                                                    bErrTerm = true;
                                                                    bErrStyle = true;
                                                                    rFocus = cellRange;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    //本体ファイル全量の中に登録があるかチェック
                                                    if (!IsPreRegisteredIpAddress(strData)) {
                                                        if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                            ipUnregisteredIPAdress.Add(strData);
                                                        }
                                                        bErrTerm = true;
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                            }
                                            else {
                                                //非存在の場合はNG
                                                bNoSearch = true;
                                                bErrTerm = true;
                                                if (!bErrStyle) {
                                                    bErrStyle = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                        }
                                    }
                                }

                                //不在転送-転送相手端末
                                //呼出転送-転送相手端末
                                if (strWriteNode == "TS") {
                                    string strKey = string.Empty;
                                    string colKey = string.Empty;
                                    string colKeyName = strColKeyName;
                                    int iRet = 0;
                                    bool bErrChk = false;
                                    int i = 0;
                                    string strTransferDevType = string.Empty;
                                    string strTransferKeyName = string.Empty;
                                    ListHeaderData adBookDataList = null;
                                    // For the "IX" layout, the first VER3 transfer column is
                                    // checked with the rules of the single-target column.
                                    if (bConvStyle) {
                                        switch (strColKeyName) {
                                            case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_01":
                                                colKeyName = "TS_ABSENCE_TRANSFER_DST_NODE_NO";
                                                break;
                                            case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_01":
                                                colKeyName = "TS_DELAY_TRANSFER_DST_NODE_NO";
                                                break;
                                        }
                                    }
                                    // Each transfer target is checked in this order: not the own
                                    // terminal, a device type that can take transfers, present in
                                    // the address book, registered, and, for room transfer
                                    // terminals, callable by room transfer. The VER3 cases stop at
                                    // the first failure.
                                    switch (colKeyName) {
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO":
                                            strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                            // 空文字の場合はスルー
                                            if (string.IsNullOrEmpty(strData)) {
                                                break;
                                            }
                                            if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                strTransferDevType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strData], "BI_DEVICE_TYPE");
                                                strTransferKeyName = MainDataList.DeviceTypes[strTransferDevType].KeyName;
                                                // 自端末だと設定不可
                                                if (strData.Equals(strTermNo)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermOwnTerm;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!Device.CanCallTransferTarget(strTransferKeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg += SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + adBookDataList.Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!IsRegisteredIpAddress(strData)) { //本体ファイル全量の中に登録がない
                                                    if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                        ipUnregisteredIPAdress.Add(strData);
                                                    }
                                                    bErrTerm = true;
                                                    bErrStyle = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                            else {
                                                // A number that is not in TerminalBaseList but is in
                                                // IPTerminalList cannot be used as a single transfer
                                                // target.
                                                if (MainDataList.IPTerminalList.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermNotEntryIP;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else {
                                                    //非存在の場合
                                                    bNoSearch = true;
                                                    bErrTerm = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                            break;
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_01":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_02":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_03":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_04":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_05":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_06":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_07":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_08":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_09":
                                        case "TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_10":
                                            // When a mobile target is set, at least one of the 10
                                            // VER3 slots must stay empty. All 10 filled counts as
                                            // too many targets.
                                            if (!string.IsNullOrEmpty(SSCommon.TryParseString(gdSysConf.GetData(selectLine, "TS_ABSENCE_TRANSFER_DST_MOBILE_TOU_NO_CD")))) {
                                                bErrChk = false;
                                                for (i = 0; i < 10; i++) {
                                                    colKey = $"TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_{SSCommon.ZeroFillFormat(i + 1, 2)}";
                                                    strKey = SSCommon.TryParseString(gdSysConf.GetData(selectLine, colKey));
                                                    if (string.IsNullOrEmpty(strKey)) {
                                                        bErrChk = true;
                                                    }
                                                }
                                                // 全て入力済みならエラー
                                                if (!bErrChk) {
                                                    bErrTerm = true;
                                                    bErrStyle = true;
                                                    rstrMsg = MessageCommon.MsgWarTransferNumOver;
                                                    rFocus = cellRange;
                                                }
                                            }

                                            // 空文字の場合はスルー
                                            strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                            if (string.IsNullOrEmpty(strData)) {
                                                break;
                                            }
                                            if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                strTransferDevType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strData], "BI_DEVICE_TYPE");
                                                strTransferKeyName = MainDataList.DeviceTypes[strTransferDevType].KeyName;
                                                // 自端末だと設定不可
                                                if (strData.Equals(strTermNo)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermOwnTerm;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (!Device.CanCallTransferTarget(strTransferKeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg += SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + adBookDataList.Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (!IsRegisteredIpAddress(strData)) { //本体ファイル全量の中に登録がない
                                                    if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                        ipUnregisteredIPAdress.Add(strData);
                                                    }
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (Device.CanSettingTransferRoom(strDeviceKeyName) && !Device.CanCalledByRoomTransfer(strTransferKeyName)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        rstrMsg = MessageCommon.MsgWarTermNotSupportType;
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }

                                                // IP端末固定の重複チェック
                                                for (i = 0; i < 10; i++) {
                                                    colKey = $"TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_{SSCommon.ZeroFillFormat(i + 1, 2)}";
                                                    strKey = SSCommon.TryParseString(gdSysConf.GetData(selectLine, colKey));
                                                    // Among the 10 slots, at most one may be a fixed IP
                                                    // terminal, meaning an IP terminal or an address
                                                    // book entry whose second field is "1". iRet is not
                                                    // reset between columns of the same row and cell, so
                                                    // a count above 1 triggers the error.
                                                    if (assetDtl.AddressBook[strData][1] == "1") {
                                                        if (MainDataList.IPTerminalList.ContainsKey(strKey)) {
                                                            iRet++;
                                                        }
                                                        else if (assetDtl.AddressBook.ContainsKey(strKey) && assetDtl.AddressBook[strKey][1] == "1") {
                                                            iRet++;
                                                        }
                                                        if (iRet > 1) {
                                                            rstrMsg = MessageCommon.MsgWarSelectTerNotIpMultiple;
                                                            bErrTerm = true;
                                                            rFocus = cellRange;
                                                        }
                                                    }
                                                    // The same target may not appear in two slots of the
                                                    // same list.
                                                    if (!colKey.Equals(strColKeyName) && strKey.Equals(strData)) {
                                                        bErrTerm = true;
                                                        if (!bErrStyle) {
                                                            bErrStyle = true;
                                                            rstrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", strData);
                                                            rFocus = cellRange;
                                                        }
                                                    }
                                                }
                                            }
                                            else if (MainDataList.IPTerminalList.ContainsKey(strData)) {
                                                if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg += SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + adBookDataList.Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }

                                                // IP端末固定の重複チェック
                                                for (i = 0; i < 10; i++) {
                                                    colKey = $"TS_ABSENCE_TRANSFER_DST_NODE_NO_VER3_{SSCommon.ZeroFillFormat(i + 1, 2)}";
                                                    strKey = SSCommon.TryParseString(gdSysConf.GetData(selectLine, colKey));
                                                    if (MainDataList.IPTerminalList.ContainsKey(strKey)) {
                                                        iRet++;
                                                    }
                                                    else if (assetDtl.AddressBook.ContainsKey(strKey) && assetDtl.AddressBook[strKey][1] == "1") {
                                                        iRet++;
                                                    }
                                                }
                                                if (iRet > 1) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarSelectTerNotIpMultiple;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                            }
                                            else {
                                                //非存在の場合
                                                bNoSearch = true;
                                                bErrTerm = true;
                                                rFocus = cellRange;
                                            }
                                            break;
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO":
                                            strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                            // 空文字の場合はスルー
                                            if (string.IsNullOrEmpty(strData)) {
                                                break;
                                            }
                                            if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                strTransferDevType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strData], "BI_DEVICE_TYPE");
                                                strTransferKeyName = MainDataList.DeviceTypes[strTransferDevType].KeyName;
                                                // 自端末だと設定不可
                                                if (strData.Equals(strTermNo)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermOwnTerm;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!Device.CanCallTransferTarget(strTransferKeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg += SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + adBookDataList.Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!IsRegisteredIpAddress(strData)) { //本体ファイル全量の中に登録がない
                                                    if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                        ipUnregisteredIPAdress.Add(strData);
                                                    }
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                            }
                                            else {
                                                if (MainDataList.IPTerminalList.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermNotEntryIP;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else {
                                                    //非存在の場合
                                                    bNoSearch = true;
                                                    bErrTerm = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                            break;
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_01":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_02":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_03":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_04":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_05":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_06":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_07":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_08":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_09":
                                        case "TS_DELAY_TRANSFER_DST_NODE_NO_VER3_10":
                                            if (!string.IsNullOrEmpty(SSCommon.TryParseString(gdSysConf.GetData(selectLine, "TS_DELAY_TRANSFER_DST_MOBILE_TOU_NO_CD")))) {
                                                bErrChk = false;
                                                for (i = 0; i < 10; i++) {
                                                    colKey = $"TS_DELAY_TRANSFER_DST_NODE_NO_VER3_{SSCommon.ZeroFillFormat(i + 1, 2)}";
                                                    strKey = SSCommon.TryParseString(gdSysConf.GetData(selectLine, colKey));
                                                    if (string.IsNullOrEmpty(strKey)) {
                                                        bErrChk = true;
                                                    }
                                                }
                                                // 全て入力済みならエラー
                                                if (!bErrChk) {
                                                    bErrTerm = true;
                                                    bErrStyle = true;
                                                    rstrMsg = MessageCommon.MsgWarTransferNumOver;
                                                    rFocus = cellRange;
                                                }
                                            }

                                            // 空文字の場合はスルー
                                            strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                            if (string.IsNullOrEmpty(strData)) {
                                                break;
                                            }
                                            if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                strTransferDevType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strData], "BI_DEVICE_TYPE");
                                                strTransferKeyName = MainDataList.DeviceTypes[strTransferDevType].KeyName;
                                                // 自端末だと設定不可
                                                if (strData.Equals(strTermNo)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermOwnTerm;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (!Device.CanCallTransferTarget(strTransferKeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg += SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + adBookDataList.Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (!IsRegisteredIpAddress(strData)) { //本体ファイル全量の中に登録がない
                                                    if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                        ipUnregisteredIPAdress.Add(strData);
                                                    }
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }
                                                if (Device.CanSettingTransferRoom(strDeviceKeyName) && !Device.CanCalledByRoomTransfer(strTransferKeyName)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        rstrMsg = MessageCommon.MsgWarTermNotSupportType;
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                    break;
                                                }

                                                // IP端末固定の重複チェック
                                                for (i = 0; i < 10; i++) {
                                                    colKey = $"TS_DELAY_TRANSFER_DST_NODE_NO_VER3_{SSCommon.ZeroFillFormat(i + 1, 2)}";
                                                    strKey = SSCommon.TryParseString(gdSysConf.GetData(selectLine, colKey));
                                                    if (assetDtl.AddressBook[strData][1] == "1") {
                                                        if (MainDataList.IPTerminalList.ContainsKey(strKey)) {
                                                            iRet++;
                                                        }
                                                        else if (assetDtl.AddressBook.ContainsKey(strKey) && assetDtl.AddressBook[strKey][1] == "1") {
                                                            iRet++;
                                                        }
                                                        if (iRet > 1) {
                                                            rstrMsg = MessageCommon.MsgWarSelectTerNotIpMultiple;
                                                            bErrTerm = true;
                                                            rFocus = cellRange;
                                                        }
                                                    }
                                                    if (!colKey.Equals(strColKeyName) && strKey.Equals(strData)) {
                                                        bErrTerm = true;
                                                        if (!bErrStyle) {
                                                            bErrStyle = true;
                                                            rstrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", strData);
                                                            rFocus = cellRange;
                                                        }
                                                    }
                                                }
                                            }
                                            else if (MainDataList.IPTerminalList.ContainsKey(strData)) {
                                                if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg += SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + adBookDataList.Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                // IP端末固定の重複チェック
                                                for (i = 0; i < 10; i++) {
                                                    colKey = $"TS_DELAY_TRANSFER_DST_NODE_NO_VER3_{SSCommon.ZeroFillFormat(i + 1, 2)}";
                                                    strKey = SSCommon.TryParseString(gdSysConf.GetData(selectLine, colKey));
                                                    if (MainDataList.IPTerminalList.ContainsKey(strKey)) {
                                                        iRet++;
                                                    }
                                                    else if (assetDtl.AddressBook.ContainsKey(strKey) && assetDtl.AddressBook[strKey][1] == "1") {
                                                        iRet++;
                                                    }
                                                }
                                                if (iRet > 1) {
                                                    rstrMsg = MessageCommon.MsgWarSelectTerNotIpMultiple;
                                                    bErrTerm = true;
                                                    rFocus = cellRange;
                                                }
                                            }
                                            else {
                                                //非存在の場合
                                                bNoSearch = true;
                                                bErrTerm = true;
                                                rFocus = cellRange;
                                            }
                                            break;
                                        case "TS_ABSENCE_TRANSFER_RE_TRANSFER":
                                            // A re-transfer target is not allowed when a
                                            // re-transfer mobile target is set.
                                            if (!string.IsNullOrEmpty(SSCommon.TryParseString(gdSysConf.GetData(selectLine, "TS_ABSENCE_TRANSFER_RE_TOU_NO_CD")))) {
                                                strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                                if (!string.IsNullOrEmpty(strData)) {
                                                    bErrTerm = true;
                                                    bErrStyle = true;
                                                    rstrMsg = MessageCommon.MsgWarTransferReNumOver;
                                                    rFocus = cellRange;
                                                }
                                            }

                                            // 空文字の場合はスルー
                                            strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                            if (string.IsNullOrEmpty(strData)) {
                                                break;
                                            }
                                            // IP phones are accepted as re-transfer targets and
                                            // are checked under the device key "IP-PHONE".
                                            if (MainDataList.TerminalBaseList.ContainsKey(strData) || IpPhoneManager.IsIpPhone(strData)) {
                                                strTransferKeyName = string.Empty;
                                                if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                    strTransferDevType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strData], "BI_DEVICE_TYPE");
                                                    strTransferKeyName = MainDataList.DeviceTypes[strTransferDevType].KeyName;
                                                }
                                                else if (IpPhoneManager.IsIpPhone(strData)) {
                                                    strTransferKeyName = "IP-PHONE";
                                                }

                                                // 自端末だと設定不可
                                                if (strData.Equals(strTermNo)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermOwnTerm;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!Device.CanCallTransferTarget(strTransferKeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!IsRegisteredIpAddress(strData)) { //本体ファイル全量の中に登録がない
                                                    if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                        ipUnregisteredIPAdress.Add(strData);
                                                    }
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (Device.CanSettingTransferRoom(strDeviceKeyName) && !Device.CanCalledByRoomTransfer(strTransferKeyName)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        rstrMsg = MessageCommon.MsgWarTermNotSupportType;
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                            }
                                            else {
                                                //非存在の場合
                                                bNoSearch = true;
                                                bErrTerm = true;
                                                rFocus = cellRange;
                                            }
                                            break;
                                        case "TS_DELAY_TRANSFER_RE_TRANSFER":
                                            if (!string.IsNullOrEmpty(SSCommon.TryParseString(gdSysConf.GetData(selectLine, "TS_DELAY_TRANSFER_RE_TOU_NO_CD")))) {
                                                strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                                if (!string.IsNullOrEmpty(strData)) {
                                                    bErrTerm = true;
                                                    bErrStyle = true;
                                                    rstrMsg = MessageCommon.MsgWarTransferReNumOver;
                                                    rFocus = cellRange;
                                                }
                                            }

                                            // 空文字の場合はスルー
                                            strData = SSCommon.TryParseString(gdSysConf.GetData(selectLine, strColKeyName));
                                            if (string.IsNullOrEmpty(strData)) {
                                                break;
                                            }

                                            if (MainDataList.TerminalBaseList.ContainsKey(strData) || IpPhoneManager.IsIpPhone(strData)) {
                                                strTransferKeyName = string.Empty;
                                                if (MainDataList.TerminalBaseList.ContainsKey(strData)) {
                                                    strTransferDevType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strData], "BI_DEVICE_TYPE");
                                                    strTransferKeyName = MainDataList.DeviceTypes[strTransferDevType].KeyName;
                                                }
                                                else if (IpPhoneManager.IsIpPhone(strData)) {
                                                    strTransferKeyName = "IP-PHONE";
                                                }
                                                // 自端末だと設定不可
                                                if (strData.Equals(strTermNo)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rstrMsg = MessageCommon.MsgWarTermOwnTerm;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!Device.CanCallTransferTarget(strTransferKeyName)) {
                                                    bErrOption = true;
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!assetDtl.AddressBook.ContainsKey(strData)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        bErrStyle = true;
                                                        // 項目名の初期値を取得
                                                        adBookDataList = MainDataList.HeaderCaptions[strColKeyName];
                                                        rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + adBookDataList.Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                        rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                        rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                        rFocus = cellRange;
                                                    }
                                                }
                                                else if (!IsRegisteredIpAddress(strData)) { //本体ファイル全量の中に登録がない
                                                    if (!ipUnregisteredIPAdress.Contains(strData)) {
                                                        ipUnregisteredIPAdress.Add(strData);
                                                    }
                                                    bErrTerm = true;
                                                    bErrStyle = true;
                                                    rFocus = cellRange;
                                                }
                                                else if (Device.CanSettingTransferRoom(strDeviceKeyName) && !Device.CanCalledByRoomTransfer(strTransferKeyName)) {
                                                    bErrTerm = true;
                                                    if (!bErrStyle) {
                                                        rstrMsg = MessageCommon.MsgWarTermNotSupportType;
                                                        bErrStyle = true;
                                                        rFocus = cellRange;
                                                    }
                                                }
                                            }
                                            else {
                                                //非存在の場合
                                                bNoSearch = true;
                                                bErrTerm = true;
                                                rFocus = cellRange;
                                            }
                                            break;
                                    }
                                }
                                if (strWriteNode == "PA") {
                                    M_TERM termEntity = null;
                                    string strTarget;
                                    string strTou;
                                    string strUsage;
                                    switch (strColKeyName) {
                                        // 放送外線GNO指定の対象確認
                                        case "PA_CONTACT_INPUT1_DST_GNO":
                                        case "PA_CONTACT_INPUT2_DST_GNO":
                                        case "PA_CONTACT_INPUT3_DST_GNO":
                                        case "PA_CONTACT_INPUT4_DST_GNO":
                                            if (string.IsNullOrEmpty(strData)) {
                                                break;
                                            }
                                            string inputGroupValue = MainDataList.HeaderCaptions[strColKeyName].Code5;

                                            // 設定GNOのチェック
                                            if (!SSCommon.CheckInputGroupData(SqlConn, strTermNo, strData, inputGroupValue, ref rstrMsg)) {
                                                bErrTerm = true;
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                            }
                                            break;
                                        case "PA_CONTACT_INPUT1_DST_TARGET":
                                        case "PA_CONTACT_INPUT2_DST_TARGET":
                                        case "PA_CONTACT_INPUT3_DST_TARGET":
                                        case "PA_CONTACT_INPUT4_DST_TARGET":
                                            termEntity = listTerm.First(x => x.TERM_NO_CD == strTermNo);
                                            strTarget = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols[strColKeyName].Index));
                                            strTou = string.Empty;
                                            strUsage = string.Empty;

                                            // The stored contact input usage is read from the
                                            // database. The paging limit is checked only when that
                                            // input uses usage "6".
                                            SSCommon.IsDBDataMinimumRead(SqlConn, strTermNo, ref assetDtl, "CU_CONTACT_INPUT_1_NAME", false);
                                            switch (strColKeyName) {
                                                case "PA_CONTACT_INPUT1_DST_TARGET":
                                                    strTou = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols["PA_CONTACT_INPUT1_DST_TOU"].Index));
                                                    strUsage = SSCommon.TDataListRead(assetDtl, "CU_CONTACT_INPUT_1_USAGE_VER3");
                                                    break;
                                                case "PA_CONTACT_INPUT2_DST_TARGET":
                                                    strTou = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols["PA_CONTACT_INPUT2_DST_TOU"].Index));
                                                    strUsage = SSCommon.TDataListRead(assetDtl, "CU_CONTACT_INPUT_2_USAGE_VER3");
                                                    break;
                                                case "PA_CONTACT_INPUT3_DST_TARGET":
                                                    strTou = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols["PA_CONTACT_INPUT3_DST_TOU"].Index));
                                                    strUsage = SSCommon.TDataListRead(assetDtl, "CU_CONTACT_INPUT_3_USAGE_VER3");
                                                    break;
                                                case "PA_CONTACT_INPUT4_DST_TARGET":
                                                    strTou = SSCommon.TryParseString(gdSysConf.GetData(selectLine, gdSysConf.Cols["PA_CONTACT_INPUT4_DST_TOU"].Index));
                                                    strUsage = SSCommon.TDataListRead(assetDtl, "CU_CONTACT_INPUT_4_USAGE_VER3");
                                                    break;
                                            }
                                            if (strUsage.Equals("6") && PagingCommon.IsOverMaxExternalInputPagingCnt(SqlConn, termEntity, strTarget, strTou)) {
                                                bErrTerm = true;
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                                rstrMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_CANNOT_SETTING_PAGING_DESTINATION_OVER");
                                            }
                                            break;
                                    }
                                }
                            }
                            else {
                                // Keys without an input style are checked only for this FU output
                                // time. Example: 3 seconds becomes 3000, and 3 to 300 seconds are
                                // allowed when the select value is "2".
                                if (strWriteNode == "FU") {
                                    if (strColKeyName == "FU_CONTACT_OUTPUT_1_TIME_RE" && SSCommon.TryParseString(gdSysConf.GetData(selectLine, "FU_CONTACT_OUTPUT_1_TIME_SEL_RE")).Equals("2")) {
                                        int iValue = SSCommon.TryParseInt32(strData) * 1000;
                                        if (iValue < 3000 || iValue > 300000) {
                                            bErrTerm = true;
                                            if (!bErrStyle) {
                                                bErrStyle = true;
                                                rFocus = cellRange;
                                            }
                                        }
                                    }
                                }
                                else {
                                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + ":: strKeyName=[" + strColKeyName
                                                    + "] InputStyleList Nothing");
                                }
                            }

                            // This block runs once per cell, after every node-specific check has
                            // had its say, so it is the one place that paints the error colour and
                            // picks the fallback message. The three flags bErrTerm, bErrOption and
                            // bNoSearch are cleared at the end of each cell, so they describe only
                            // the current cell. bErrStyle is never cleared inside the loops and
                            // records whether any error has been seen in the whole run.
                            if (bErrTerm) {
                                switch (strColKeyName) {
                                    // 1-4組合せでセルごと背景色を変更する場合
                                    case "DS_SPEEDDIAL_BTN_1_MODE":
                                        // A speed dial error colours the mode, GNO, TNO and
                                        // priority cells together. cellRange then becomes the
                                        // range that ChangeSpeedDialColor returns.
                                        cellRange = ChangeSpeedDialColor(gdSysConf, selectLine, "DS_SPEEDDIAL_BTN_1_MODE"
                                                                    , "DS_SPEEDDIAL_BTN_1_GNO", "DS_SPEEDDIAL_BTN_1_TNO", "DS_SPEEDDIAL_BTN_1_PRI");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_2_MODE":
                                        cellRange = ChangeSpeedDialColor(gdSysConf, selectLine, "DS_SPEEDDIAL_BTN_2_MODE"
                                                                    , "DS_SPEEDDIAL_BTN_2_GNO", "DS_SPEEDDIAL_BTN_2_TNO", "DS_SPEEDDIAL_BTN_2_PRI");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_3_MODE":
                                        cellRange = ChangeSpeedDialColor(gdSysConf, selectLine, "DS_SPEEDDIAL_BTN_3_MODE"
                                                                    , "DS_SPEEDDIAL_BTN_3_GNO", "DS_SPEEDDIAL_BTN_3_TNO", "DS_SPEEDDIAL_BTN_3_PRI");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_4_MODE":
                                        cellRange = ChangeSpeedDialColor(gdSysConf, selectLine, "DS_SPEEDDIAL_BTN_4_MODE"
                                                                    , "DS_SPEEDDIAL_BTN_4_GNO", "DS_SPEEDDIAL_BTN_4_TNO", "DS_SPEEDDIAL_BTN_4_PRI");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_5_MODE":
                                        cellRange = ChangeSpeedDialColor(gdSysConf, selectLine, "DS_SPEEDDIAL_BTN_5_MODE"
                                                                    , "DS_SPEEDDIAL_BTN_5_GNO", "DS_SPEEDDIAL_BTN_5_TNO", "DS_SPEEDDIAL_BTN_5_PRI");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_6_MODE":
                                        cellRange = ChangeSpeedDialColor(gdSysConf, selectLine, "DS_SPEEDDIAL_BTN_6_MODE"
                                                                    , "DS_SPEEDDIAL_BTN_6_GNO", "DS_SPEEDDIAL_BTN_6_TNO", "DS_SPEEDDIAL_BTN_6_PRI");
                                        break;
                                    default:
                                        cellRange = gdSysConf.GetCellRange(selectLine, intCol);
                                        cellRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                        break;
                                }

                                // The message chosen here replaces whatever an earlier check wrote
                                // into rstrMsg. A cell whose target has an unsupported device type
                                // always reports "not supported type". A cell whose target cannot
                                // be found always reports "terminal not found", even if a more
                                // specific message was set above.
                                if (bErrOption) {
                                    rstrMsg = MessageCommon.MsgWarTermNotSupportType;
                                }
                                else if (bNoSearch) {
                                    rstrMsg = MessageCommon.MsgComWarTermNotFound;
                                }
                                else {
                                    // The general list-update warning is used only when no check
                                    // has set a message. A specific message from an earlier cell
                                    // or row is therefore kept.
                                    if (string.IsNullOrEmpty(rstrMsg)) {
                                        rstrMsg = MessageCommon.MsgWarListUpdate;
                                    }
                                }
                                // エラー内容は最初のエラー後は表示しない
                                if (!bErrStyle) {
                                    bErrStyle = true;
                                    rFocus = cellRange;
                                }
                            }
                            else {
                                // A cell that passes keeps its editing colour and is queued in
                                // m_ChangeCellData. The colour-restore region uses that queue, and
                                // only runs when no error was found anywhere. A cell still painted
                                // with the error colour from an earlier run goes back to the
                                // editing colour, so a fixed cell stops showing red while other
                                // cells may still fail.
                                if (cellRange.StyleNew.BackColor == SSConst.m_ColorEditing) {
                                    // 色を元に戻すために背景色変更したセルを保持する
                                    ChangeCellData changeData = new ChangeCellData();
                                    changeData.Row = selectLine;
                                    changeData.KeyName = strColKeyName;
                                    changeData.CellData = cellRange;
                                    m_ChangeCellData.Add(changeData);
                                }
                                else if (cellRange.StyleNew.BackColor == SSConst.m_ColorErr) {
                                    cellRange.StyleNew.BackColor = SSConst.m_ColorEditing;
                                }
                            }
                            bErrTerm = false;
                            bErrOption = false;
                            bNoSearch = false;
                        }
                    }
                    // Unregistered addresses are collected across all rows and columns, with
                    // duplicates skipped. They are joined with commas, for example "A,B,C". The
                    // resulting message overwrites any other message, so it wins whenever at least
                    // one unregistered address was found.
                    if (ipUnregisteredIPAdress.Count > 0) {
                        string ipAddress = ipUnregisteredIPAdress[0];
                        for (int i = 1; i < ipUnregisteredIPAdress.Count; i++) {
                            ipAddress = ipAddress + "," + ipUnregisteredIPAdress[i];
                        }
                        rstrMsg = MessageCommon.MsgComWarIpAddressUnregist.Replace("[ReplaceString]", ipAddress);
                    }
                    // Any error selects the focus cell and returns false. The colour-restore
                    // region below is skipped, so editing colours stay visible until every error
                    // is cleared.
                    if (bErrStyle) {
                        gdSysConf.Select(rFocus, true); // アクティブシート、行、列を設定
                        // rstrMsg can only be null here if the caller passed null in and no check
                        // set a message. The method still returns false in that case, and only
                        // logs the missing message.
                        if (rstrMsg == null) {
                            SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + ":: No Set Msg");
                        }
                        return bRetValue;
                    }

                    #endregion

                    #region ベース色復帰

                    // The colour restore is reached only when no cell failed. Each passed cell
                    // gets back its header style colour, except cells shown as title or
                    // non-editable colour, which keep their look.
                    for (int iChange = 0; iChange < m_ChangeCellData.Count; iChange++) {
                        wkHeaderStyle = MainDataList.HeaderStyles[m_ChangeCellData[iChange].KeyName];

                        if (m_ChangeCellData[iChange].CellData.StyleDisplay.BackColor != SSConst.m_TitleGridColor && m_ChangeCellData[iChange].CellData.StyleDisplay.BackColor != SSConst.m_ColorUnEditable) {
                            // The device type cell of a newly added row stays editable, so it
                            // takes the header colour. On an existing row it is shown as
                            // non-editable. A row with no status at all is shown in the title
                            // colour.
                            if (m_ChangeCellData[iChange].KeyName.Equals("BI_DEVICE_TYPE")) {
                                string strRowStatus = SSCommon.TryParseString(gdSysConf.GetData(m_ChangeCellData[iChange].Row, "ROW_STATUS"));
                                if (!string.IsNullOrEmpty(strRowStatus)) {
                                    if (strRowStatus.Equals("Add")) {
                                        m_ChangeCellData[iChange].CellData.StyleNew.BackColor = wkHeaderStyle.BackColor;
                                    }
                                    else {
                                        m_ChangeCellData[iChange].CellData.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    }
                                }
                                else {
                                    m_ChangeCellData[iChange].CellData.StyleNew.BackColor = SSConst.m_TitleGridColor;
                                }
                            }
                            else {
                                // The HTTPS certificate cells are left as they are. Their colour
                                // is not reset from the header style here.
                                switch (m_ChangeCellData[iChange].KeyName) {
                                    case "FU_HTTPS_SERVER_CERTIFICATE_NAME":
                                    case "FU_HTTPS_SERVER_CERTIFICATE_FILE":
                                    case "FU_HTTPS_SERVER_CERTIFICATE_BTN":
                                    case "FU_HTTPS_CA_CERTIFICATE_NAME":
                                    case "FU_HTTPS_CA_CERTIFICATE_FILE":
                                    case "FU_HTTPS_CA_CERTIFICATE_BTN":
                                        break;
                                    default:
                                        m_ChangeCellData[iChange].CellData.StyleNew.BackColor = wkHeaderStyle.BackColor;
                                        break;
                                }
                            }
                        }
                    }

                    #endregion

                    // Clear
                    strIpv4Addr = string.Empty;
                    strAdminId = string.Empty;
                    strUserId = string.Empty;
                }
                else {
                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::strWriteNode=[" + strWriteNode + "] rlistForm.Controls SystemConfigGrid Nothing");
                }
                if (ErrChkCmnDll != null) {
                    //初期化処理
                    ErrChkCmnDll = null;
                }
                strData = string.Empty;
                strColKeyName = string.Empty;
                // Reaching this line means either no cell failed, or the grid control was absent.
                // Both cases return true, so a form without "gdSysConf" is treated as passing.
                bRetValue = true;
                SSCommon.WriteLog("Debug::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::END");
            }
            catch (Exception ex) {
                SSCommon.WriteLog("Exception::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                // Exceptions are logged with their full text and then rethrown. This includes the
                // deliberate ArgumentException for a row whose terminal number is missing from the
                // base list, so callers must handle them.
                throw;
            }
            return bRetValue;
        }
    }
}
