using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SQLite;
using C1.Win.C1FlexGrid;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Ixg.ConfigFiles;
using static SupportTool.Commons.SSCommon;

namespace SupportTool.Commons
{
    /// <summary>
    /// 入力チェック共通処理
    /// </summary>
    public partial class ErrChkCommon
    {
        /// <summary>
        /// グリッド編集データのチェック
        /// </summary>
        /// <param name="SqlConn">DBConnection</param>
        /// <param name="form">ChildForm</param>
        /// <param name="rstrMsg">WarningMessage</param>
        /// <param name="aryColList">List:Columns</param>
        /// <param name="arySaveRows">List:Rows</param>
        /// <returns>チェック結果「true:正常」「false:エラーあり」</returns>
        public bool IsSaveTerminalListCheckBase(SQLiteConnection SqlConn, Form form, ref string rstrMsg
                                                , ref List<string> aryColList, ref List<int> arySaveRows)
        {
            // Stays false unless the method runs to the end. The only false return is the early
            // exit when an error cell exists. A form without gdBase also ends with true.
            bool functionReturnValue = false;

            try
            {
                bool blnError = false;
                ErrChkCommon objErrChkCommon = new ErrChkCommon();
                CellRange crSelectData = new CellRange();
                CellRange crData;
                string strData = string.Empty;
                string strTerminalNo = string.Empty;
                string strKeyName = string.Empty;
                string strKeyNametmp = string.Empty;
                string strKeyNoTag = string.Empty;
                string strValue = string.Empty;
                int intColIndex = 0;
                bool blnErrColor = false;
                List<string> aryNodeNo = new List<string>();

                WriteLog("Debug::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::START");
                // 端末リスト
                if (form.Controls["gdBase"] != null)
                {
                    // -----------------------------------
                    // 引数の設定
                    // -----------------------------------
                    BaseGrid rgdData = (BaseGrid)form.Controls["gdBase"];

                    // 列の数
                    int intRow = 0;
                    int intCol = 0;
                    int intSaveRow = 0;

                    // 非固定または凍結の先頭列から全て取得
                    // ※ 固定列数は1行目にて行う
                    for (intRow = rgdData.Cols.Fixed + rgdData.Cols.Frozen; intRow < rgdData.Cols.Count - 1; intRow++)
                    {
                        //白黒モードチェックの場合非表示列もチェック対象
                        if (rgdData.Cols[intRow].Visible || IsNotVisibleCheckForm(form))
                        {
                            aryColList.Add(rgdData.Cols[intRow].Name);
                        }
                    }
                    // 項目取得
                    for (intRow = rgdData.Rows.Fixed; intRow < rgdData.Rows.Count; intRow++)
                    {
                        // 編集済み行の取得
                        if (rgdData.Rows[intRow].Visible && TryParseBoolean(rgdData.GetData(intRow, "EDIT_ROW")))
                        {
                            arySaveRows.Add(intRow);
                        }
                    }
                    string strTerminaldatarownode = string.Empty;
                    TerminalDataList TerminalDataListTermlist = null;
                    TerminalBaseDataList TerminalBaseDataListTermlist = null;
                    string strReleaseType = string.Empty;
                    string strDeviceType = string.Empty;
                    string strFlag = string.Empty;
                    string strKeyCd = string.Empty;
                    //復元用の一時保存配列初期化
                    m_ChangeCellData.Clear();
                    Dictionary<int, List<string>> cameraResolutions = new Dictionary<int, List<string>>();
                    IsReadRegistedCamera(ref cameraResolutions, true);
                    Dictionary<string, List<string>> addressBook = null;
                    Dictionary<int, List<string>> nwAddressBook = null;
                    for (intSaveRow = 0; intSaveRow < arySaveRows.Count; intSaveRow++)
                    {
                        intRow = arySaveRows[intSaveRow];
                        strTerminaldatarownode = TryParseString(rgdData.GetData(intRow, "BI_NODE_NO"));
                        TerminalDataListTermlist = new TerminalDataList();
                        SettingDataInit(ref TerminalDataListTermlist);
                        // Terminal data is rebuilt for each saved row. One row's address book,
                        // camera list or sounds therefore never leaks into the next row.
                        IsDBDataMinimumRead(SqlConn, strTerminaldatarownode, ref TerminalDataListTermlist, g_NextSelectName);

                        //アドレス帳データ取得
                        addressBook = new Dictionary<string, List<string>>();
                        DBAddressBookDataRead(SqlConn, strTerminaldatarownode, ref addressBook);
                        TerminalDataListTermlist.AddressBook = addressBook;

                        //ネット内蔵カメラアドレス帳データ取得
                        nwAddressBook = new Dictionary<int, List<string>>();
                        DBNwCameraAddressBookDataRead(SqlConn, strTerminaldatarownode, ref nwAddressBook);
                        TerminalDataListTermlist.NwCameraAddressBook = nwAddressBook;

                        // User sounds are loaded only when the terminal has no SI_USR_SOUND_SET
                        // key. Otherwise UserSounds keeps whatever SettingDataInit or the minimum
                        // read left in it.
                        if (!TerminalDataListTermlist.TerminalData.ContainsKey("SI_USR_SOUND_SET"))
                        {
                            //ユーザ音データ取得
                            Dictionary<int, List<string>> userSounds = new Dictionary<int, List<string>>();
                            DBUserSoundDataRead(SqlConn, strTerminaldatarownode, ref userSounds);
                            TerminalDataListTermlist.UserSounds = userSounds;
                        }

                        // These dictionary indexers throw KeyNotFoundException if the row's node
                        // number or its device type is missing. The exception reaches the caller
                        // through the rethrow below.
                        TerminalBaseDataListTermlist = MainDataList.TerminalBaseList[strTerminaldatarownode];
                        //リリース種別獲得
                        strReleaseType = ChkReleaseType(TerminalBaseDataListTermlist);
                        strDeviceType = TBDataListRead(TerminalBaseDataListTermlist, "BI_DEVICE_TYPE");
                        strFlag = MainDataList.DeviceTypes[strDeviceType].ItemFlag;
                        strKeyCd = MainDataList.DeviceTypes[strDeviceType].KeyName;

                        for (intCol = 0; intCol < aryColList.Count; intCol++)
                        {
                            strKeyName = aryColList[intCol];
                            strData = string.Empty;
                            // Bool columns are read from the check state: Checked gives "1" and
                            // Unchecked gives "2". Any other check state leaves strData empty, and
                            // the raw cell data is read instead.
                            if (rgdData.Cols[strKeyName].DataType != null)
                            {
                                if (rgdData.Cols[strKeyName].DataType.Equals(typeof(bool)))
                                {
                                    if (rgdData.GetCellCheck(intRow, rgdData.Cols[strKeyName].Index).Equals(CheckEnum.Checked))
                                    {
                                        strData = "1";
                                    }
                                    else if (rgdData.GetCellCheck(intRow, rgdData.Cols[strKeyName].Index).Equals(CheckEnum.Unchecked))
                                    {
                                        strData = "2";
                                    }
                                }
                            }

                            if (string.IsNullOrEmpty(strData))
                            {
                                strData = TryParseString(rgdData.GetData(intRow, strKeyName));
                            }
                            intColIndex = rgdData.Cols[strKeyName].Index;

                            //非表示対象列であるか確認
                            //白黒モードチェックの場合非表示列もチェック対象
                            if (rgdData.Cols[strKeyName].Visible || IsNotVisibleCheckForm(form))
                            {
                                // セルの取得(XG3600対応で非表示行のチェック追加)
                                crData = rgdData.GetCellRange(intRow, intColIndex);

                                //内線名称入力欄,背景色が固定とボタン対象外であるか
                                if (crData.StyleDisplay.BackColor != SSConst.m_TitleGridColor && crData.StyleDisplay.BackColor != SSConst.m_ColorUnEditable && !rgdData.CellIsButtonColumn(intRow, intColIndex))
                                {
                                    // IXは個別対応
                                    if ("IX" == strReleaseType)
                                    {
                                        // IX terminals store some settings under other keys, so
                                        // the column name is remapped before lookup. The
                                        // unlock-key column is remapped only for IX-MV; for any
                                        // other model the break keeps the original name.
                                        switch (strKeyName)
                                        {
                                            //コンタクト出力1動作内容(種別合わせ)はVER3を除く(IXはコンタクト出力1動作内容と同じ)
                                            case "CU_CONTACT_OUTPUT_1_USAGE_VER3":
                                                strKeyName = "CU_CONTACT_OUTPUT_1_USAGE";
                                                break;
                                            //コンタクト出力1動作内容(種別合わせ)はVER3を除く(解除キーはIX-MVのみ対象)
                                            case "CU_CONTACT_OUTPUT_1_UNLOCK_KEY":
                                                if (strKeyCd != "IX-MV")
                                                {
                                                    break;
                                                }
                                                strKeyName = "FU_UNLOCK_KEY";
                                                break;
                                            //通報優先順位(種別合わせ)
                                            case "CA_CALL_GROUP_PRI":
                                                strKeyName = "CA_DP_CALL_PRIORITY";
                                                break;
                                        }
                                    }

                                    // The shared column name is swapped for the terminal-specific
                                    // key only when the terminal lacks the column's own key and
                                    // does list the mapped key. Otherwise the name is kept. The
                                    // IXG-DM7 resolution remap applies only when this first rule
                                    // did not fire.
                                    if (!TerminalDataListTermlist.AllSettingList.Contains(strKeyName)
                                        &&SSConst.dicColsDiffKey.ContainsKey(strKeyName)
                                        && TerminalDataListTermlist.AllSettingList.Contains(SSConst.dicColsDiffKey[strKeyName]))
                                    {
                                        strKeyName = SSConst.dicColsDiffKey[strKeyName];
                                    }
                                    else if ("NE_VIDEO_1_RESOLUTION" == strKeyName && (("IXG-DM7" == strKeyCd)))
                                    {
                                        strKeyName = "NE_VIDEO_1_RESOLUTION_VER5";
                                    }
                                    //InputStyleの対象可否
                                    if (MainDataList.InputStyle.ContainsKey(strKeyName))
                                    {
                                        strValue = string.Empty;
                                        bool deleteUserSoundFlag = false;
                                        // The cell holds a display value. GetComboValue turns it
                                        // into the stored value, so IsInputItem checks the stored
                                        // form rather than the text shown.
                                        strData = GetComboValue(TerminalDataListTermlist.UserSounds, strKeyName, strData
                                                                , strReleaseType, strFlag, strKeyCd, ref strValue, ref deleteUserSoundFlag);
                                        if (!objErrChkCommon.IsInputItem(strKeyName, strData))
                                        {
                                            blnErrColor = true;
                                            DravoDex.Net.Application.AppCommon.Logger.Error("IsInputItem: KeyName[" + strKeyName + "]");
                                            // Only the first error cell is kept for selection.
                                            // Later errors still get coloured.
                                            if (!blnError)
                                            {
                                                blnError = true;
                                                crSelectData = crData;
                                            }
                                        }

                                        // RTPポートをチェック
                                        if (!CheckRTPPort(rgdData, intRow, aryColList[intCol], strData, ref rstrMsg)) {
                                            blnErrColor = true;
                                            if (!blnError) {
                                                blnError = true;
                                                crSelectData = crData;
                                            }
                                        }

                                        // コンタクト出力のチェック
                                        if (!CheckContactOutput(rgdData, intRow, strKeyName, strData, strReleaseType, ref rstrMsg))
                                        {
                                            blnErrColor = true;
                                            if (!blnError) {
                                                blnError = true;
                                                crSelectData = crData;
                                            }
                                        }
                                        //移報先最大音声通話時間空白チェック
                                        if (strKeyName.Equals("DS_MAX_MONITOR_TIME") && string.IsNullOrEmpty(strData))
                                        {
                                            // strTerminalNo is reused here to hold the select
                                            // value. An empty time is allowed only when the select
                                            // column is "-1".
                                            strTerminalNo = TryParseString(rgdData.GetData(intRow, "DS_MAX_MONITOR_TIME_SELECT"));
                                            if (strTerminalNo != "-1")
                                            {
                                                blnErrColor = true;
                                                if (!blnError)
                                                {
                                                    blnError = true;
                                                    crSelectData = crData;
                                                }
                                            }
                                        }

                                        // 切替モニタリング接続条件・コンタクト出力入力チェック
                                        if (strKeyName.Equals("DS_SCAN_MONITORING_CHG_SINK"))
                                        {
                                            if (!CheckScanMonitoring(rgdData, intRow, strData))
                                            {
                                                // Unlike most checks, this assignment overwrites any
                                                // message already set.
                                                rstrMsg = MessageCommon.MsgWarListUpdate_Relation;
                                                blnErrColor = true;
                                                if (!blnError)
                                                {
                                                    blnError = true;
                                                    crSelectData = crData;
                                                }
                                            }
                                        }

                                        // 回転灯・マルチポイント発信(親機)：設定値チェック
                                        if (!CheckRevolvingLight(TerminalDataListTermlist, strKeyName, strData))
                                        {
                                            // This assignment also overwrites any earlier message.
                                            rstrMsg = MessageCommon.MsgWarRevolLightMaxCnt;
                                            blnErrColor = true;
                                            if (!blnError)
                                            {
                                                blnError = true;
                                                crSelectData = crData;
                                            }
                                        }

                                        // 短縮ダイヤル：コンタクト出力時間チェック
                                        if (!CheckSpeedDialOutputTime(rgdData, intRow, strKeyName, strData))
                                        {
                                            blnErrColor = true;
                                            if (!blnError)
                                            {
                                                blnError = true;
                                                crSelectData = crData;
                                            }
                                        }

                                        // モード移行端末番号桁数チェック
                                        if (!CheckMVTermNoDigit(TerminalBaseDataListTermlist, strKeyName, strData))
                                        {
                                            blnErrColor = true;
                                            if (!blnError)
                                            {
                                                blnError = true;
                                                crSelectData = crData;
                                            }
                                        }

                                        // 認証キー重複チェック
                                        if (!CheckDuplicationAuthenticationKeys(rgdData, TerminalBaseDataListTermlist, TerminalDataListTermlist, intRow, strKeyName, strData))
                                        {
                                            blnErrColor = true;
                                            if (!blnError)
                                            {
                                                blnError = true;
                                                crSelectData = crData;
                                            }
                                            // The message is set only when none exists yet, so the
                                            // first duplicate found names the column. The
                                            // HeaderCaptions indexer throws if strKeyName has no
                                            // caption.
                                            if (string.IsNullOrEmpty(rstrMsg))
                                            {
                                                rstrMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strKeyName].Code5);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        strKeyNametmp = string.Empty;
                                        strKeyNoTag = string.Empty;
                                        // ExtractionSameKey returns the shared base key and puts
                                        // the numbered suffix into strKeyNoTag. An empty base key
                                        // means the column has no input rule, and nothing below
                                        // runs for it.
                                        strKeyNametmp = ExtractionSameKey(strKeyName, ref strKeyNoTag);

                                        strValue = string.Empty;
                                        bool deleteUserSoundFlag = false;
                                        strData = GetComboValue(TerminalDataListTermlist.UserSounds, strKeyNametmp, strData
                                                                , strReleaseType, strFlag, strKeyCd, ref strValue, ref deleteUserSoundFlag);
                                        if (!string.IsNullOrEmpty(strKeyNametmp))
                                        {
                                            if (!objErrChkCommon.IsInputItem(strKeyNametmp, strData))
                                            {
                                                blnErrColor = true;
                                                DravoDex.Net.Application.AppCommon.Logger.Error("IsInputItem: KeyName[" + strKeyNametmp + "]");
                                                if (!blnError)
                                                {
                                                    blnError = true;
                                                    crSelectData = crData;
                                                }
                                            }


                                            switch (strKeyNametmp)
                                            {
                                                //スキャンモニタリング対象通話種別のNoを保持
                                                //※TagNameよりKeyName取得
                                                case "DS_SCAN_MONITORING_TYPE":
                                                    //スキャンモニタリング通話種別空白チェック
                                                    strData = TryParseString(rgdData.GetData(intRow, "DS_SCAN_MONITORING_TYPE" + strKeyNoTag));
                                                    // Call type "0" is treated the same as empty. A
                                                    // blank type is an error only when the matching
                                                    // extension or camera cell of the same numbered set
                                                    // is filled.
                                                    if ("0" == strData)
                                                    {
                                                        strData = string.Empty;
                                                    }
                                                    if (string.IsNullOrEmpty(strData) &&
                                                        (!string.IsNullOrEmpty(TryParseString(rgdData.GetData(intRow, "DS_SCAN_MONITORING_TNO" + strKeyNoTag))) ||
                                                        !string.IsNullOrEmpty(TryParseString(rgdData.GetData(intRow, "DS_SCAN_MONITORING_CAMERA" + strKeyNoTag)))))
                                                    {
                                                        blnErrColor = true;
                                                        if (!blnError)
                                                        {
                                                            blnError = true;
                                                            crSelectData = crData;
                                                        }
                                                    }
                                                    break;
                                                //スキャンモニタリング通話種別:内線の場合
                                                case "DS_SCAN_MONITORING_TNO":
                                                    //スキャンモニタリング対象端末IPアドレス未登録・未対応端末チェック
                                                    strData = TryParseString(rgdData.GetData(intRow, "DS_SCAN_MONITORING_TNO" + strKeyNoTag));
                                                    strTerminalNo = TryParseString(rgdData.GetData(intRow, "DS_SCAN_MONITORING_TYPE" + strKeyNoTag));
                                                    if ("0" == strTerminalNo)
                                                    {
                                                        strTerminalNo = string.Empty;
                                                    }
                                                    if (!string.IsNullOrEmpty(strData))
                                                    {
                                                        // Only call type "1" (extension) needs a registered
                                                        // terminal. With any other type, a filled extension
                                                        // cell is not checked.
                                                        if (!strTerminalNo.Equals("1")) break;
                                                        //対象内線端末未登録の場合
                                                        if (!MainDataList.TerminalBaseList.ContainsKey(strData))
                                                        {
                                                            blnErrColor = true;
                                                            if (!blnError)
                                                            {
                                                                blnError = true;
                                                                crSelectData = crData;
                                                            }

                                                            // The first message found is kept. The text depends
                                                            // on whether the number exists as an IP terminal
                                                            // that is not yet registered.
                                                            if (!string.IsNullOrEmpty(rstrMsg)) break;
                                                            if (MainDataList.IPTerminalList.ContainsKey(strData))
                                                            {
                                                                rstrMsg = MessageCommon.MsgWarTermNotEntryIP;
                                                            }
                                                            else
                                                            {
                                                                rstrMsg = MessageCommon.MsgComWarTermNotFound;
                                                            }
                                                            break;
                                                        }

                                                        //モニタリング可対象端末種別含まれない場合
                                                        strDeviceType = TBDataListRead(MainDataList.TerminalBaseList[strData], "BI_DEVICE_TYPE");
                                                        if (!QuaviLin.Commons.Device.CanScanMonitoringTarget(MainDataList.DeviceTypes[strDeviceType].KeyName))
                                                        {
                                                            blnErrColor = true;
                                                            if (!blnError)
                                                            {
                                                                blnError = true;
                                                                crSelectData = crData;
                                                            }

                                                            if (string.IsNullOrEmpty(rstrMsg))
                                                            {
                                                                rstrMsg = MessageCommon.MsgWarTermNotSupportType;
                                                            }
                                                        }

                                                        //アドレス帳に登録済内線端末か未確認の場合
                                                        if (!IsRegisteredIpAddress(strData))
                                                        {
                                                            if (!aryNodeNo.Contains(strData))
                                                            {
                                                                aryNodeNo.Add(strData);
                                                            }
                                                            blnErrColor = true;
                                                            blnError = true;
                                                            crSelectData = crData;
                                                            break;
                                                        }
                                                        //アドレス帳に対象内線端末未登録の場合
                                                        else if (!TerminalDataListTermlist.AddressBook.ContainsKey(strData))
                                                        {
                                                            blnErrColor = true;
                                                            if (!blnError)
                                                            {
                                                                blnError = true;
                                                                crSelectData = crData;
                                                            }
                                                            if (!string.IsNullOrEmpty(rstrMsg)) break;
                                                            // Builds the bracketed caption and code of the
                                                            // column, then fills both placeholders of the
                                                            // not-registered message. The second placeholder
                                                            // receives the address-book caption.
                                                            rstrMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + MainDataList.HeaderCaptions[strKeyNametmp].Code3 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                            rstrMsg = rstrMsg + SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + MainDataList.HeaderCaptions[strKeyNametmp].Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                                            rstrMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", rstrMsg);
                                                            rstrMsg = rstrMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                                            break;
                                                        }
                                                        //DeleteFlag ON
                                                        else if (TerminalDataListTermlist.AddressBook[strData][1] == "1")
                                                        {
                                                            blnErrColor = true;
                                                            if (!blnError)
                                                            {
                                                                blnError = true;
                                                                crSelectData = crData;
                                                            }
                                                            if (!string.IsNullOrEmpty(rstrMsg)) break;
                                                            rstrMsg = MessageCommon.MsgWarTermNotEntryIP;
                                                            break;
                                                        }
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        // An empty extension cell is an error only when the
                                                        // call type is "1".
                                                        if (!strTerminalNo.Equals("1")) break;
                                                        blnErrColor = true;
                                                        if (!blnError)
                                                        {
                                                            blnError = true;
                                                            crSelectData = crData;
                                                        }
                                                        break;
                                                    }
                                                //スキャンモニタリング通話種別:監視カメラの場合
                                                case "DS_SCAN_MONITORING_CAMERA":
                                                    strData = TryParseString(rgdData.GetData(intRow, "DS_SCAN_MONITORING_CAMERA" + strKeyNoTag));
                                                    strTerminalNo = TryParseString(rgdData.GetData(intRow, "DS_SCAN_MONITORING_TYPE" + strKeyNoTag));
                                                    if ("0" == strTerminalNo)
                                                    {
                                                        strTerminalNo = string.Empty;
                                                    }
                                                    if (!string.IsNullOrEmpty(strData))
                                                    {
                                                        //スキャンモニタリング対象未登録カメラチェック
                                                        if (strTerminalNo.Equals("2"))
                                                        {
                                                            bool blnFound = false;
                                                            // Linear search over the terminal's network camera
                                                            // address book. It stops at the first entry whose
                                                            // element 0 matches the camera number.
                                                            foreach (int intKey in TerminalDataListTermlist.NwCameraAddressBook.Keys)
                                                            {
                                                                // Camera numbers are compared as integers, so "01"
                                                                // in the grid matches 1 in the camera address book.
                                                                if (TryParseInt32(GetArrayItem(TerminalDataListTermlist.NwCameraAddressBook[intKey], 0)) == TryParseInt32(strData))
                                                                {
                                                                    blnFound = true;
                                                                    break;
                                                                }
                                                            }

                                                            if (!blnFound)
                                                            {
                                                                blnErrColor = true;
                                                                if (!blnError)
                                                                {
                                                                    blnError = true;
                                                                    crSelectData = crData;
                                                                }

                                                                if (string.IsNullOrEmpty(rstrMsg))
                                                                {
                                                                    rstrMsg = MessageCommon.MsgComWarCameraNotFound;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (strTerminalNo.Equals("2"))
                                                    {
                                                        blnErrColor = true;
                                                        if (!blnError)
                                                        {
                                                            blnError = true;
                                                            crSelectData = crData;
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                    }

                                    // The error colour is written to StyleNew. A cell-level reason
                                    // is logged, and the generic warning is used only when no
                                    // check supplied a message.
                                    if (blnErrColor)
                                    {
                                        WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::blnErrColor=[" + blnErrColor.ToString() + "] strKeyName=[" + strKeyName + "] rstrMsg=[" + rstrMsg + "]");
                                        crData.StyleNew.BackColor = SSConst.m_ColorErr;
                                        if (string.IsNullOrEmpty(rstrMsg))
                                        {
                                            rstrMsg = MessageCommon.MsgWarListUpdate;
                                        }
                                        if (!blnError)
                                        {
                                            blnError = true;
                                            crSelectData = crData;
                                        }
                                    }
                                    else if (crData.StyleNew.BackColor == SSConst.m_ColorEditing)
                                    {
                                        ChangeCellData tmpCCD = new ChangeCellData();
                                        tmpCCD.Row = intRow;
                                        tmpCCD.KeyName = strKeyName;
                                        tmpCCD.CellData = crData;
                                        m_ChangeCellData.Add(tmpCCD);
                                    }
                                    // Reset for each cell, so one cell's error never colours the
                                    // next.
                                    blnErrColor = false;
                                }
                            }
                        }
                    }

                    // アドレス帳に登録されていないIPアドレスのチェック結果について
                    if (aryNodeNo.Count > 0)
                    {
                        // Joins every collected number with commas, e.g. "101" and "205" give
                        // "101,205". This message replaces whatever rstrMsg held, so the
                        // unregistered-address warning always wins over earlier messages.
                        string strNodeText = aryNodeNo[0];
                        for (int i = 1; i < aryNodeNo.Count; ++i)
                        {
                            strNodeText += "," + aryNodeNo[i];
                        }

                        rstrMsg = MessageCommon.MsgComWarIpAddressUnregist.Replace("[ReplaceString]", strNodeText);
                    }


                    // -----------------------------------
                    // 処理の実施
                    // -----------------------------------
                    //エラーセルがある場合,処理終了(先の処理は全て入力漏れ確認だった為ここで判定)
                    if (blnError)
                    {
                        // Selects and scrolls to the first error cell before returning false. Cell
                        // colours and rstrMsg stay as set for the caller to show.
                        rgdData.Select(crSelectData, true);
                        if (string.IsNullOrEmpty(rstrMsg))
                        {
                            WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + ":: No Set Msg");
                        }
                        return functionReturnValue;
                    }

                    //エラー確認に色を変更したものを,正しいBACKCOLORに戻す。
                    ListHeaderStyle ctHd;
                    // Runs only when no error was found. Recorded cells get their header style
                    // colour back, unless the displayed colour is the title, uneditable or editing
                    // colour.
                    for (intColIndex = 0; intColIndex < m_ChangeCellData.Count; intColIndex++)
                    {
                        if (MainDataList.HeaderStyles.ContainsKey(m_ChangeCellData[intColIndex].KeyName))
                        {
                            ctHd = MainDataList.HeaderStyles[m_ChangeCellData[intColIndex].KeyName];
                            if (m_ChangeCellData[intColIndex].CellData.StyleDisplay.BackColor != SSConst.m_TitleGridColor)
                            {
                                if (m_ChangeCellData[intColIndex].CellData.StyleDisplay.BackColor != SSConst.m_ColorUnEditable)
                                {
                                    if (m_ChangeCellData[intColIndex].CellData.StyleDisplay.BackColor != SSConst.m_ColorEditing)
                                    {
                                        m_ChangeCellData[intColIndex].CellData.StyleNew.BackColor = ctHd.BackColor;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Columns without a header style fall back to the default background.
                            m_ChangeCellData[intColIndex].CellData.StyleNew.BackColor = SSConst.DEFAULT_BACKCOLOR;
                        }
                    }
                }
                else
                {
                    //エラー処理
                    WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::[" + form.GetType() + "] rlistForm.Controls BaseGrid Nothing");
                }

                if (objErrChkCommon != null)
                {
                    objErrChkCommon = null;
                }
                strData = string.Empty;
                strKeyName = string.Empty;
                functionReturnValue = true;
                WriteLog("Debug::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::END");
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace. No cleanup is done on failure.
                throw;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// グリッド編集データの端末設定内容重複チェック
        /// </summary>
        /// <param name="grid">チェック用グリッドオブジェクト</param>
        /// <param name="rowIndex">チェック対象行</param>
        /// <param name="newTermNo">新端末番号</param>
        /// <param name="oldTermNo">旧端末番号</param>
        /// <param name="aryNodeNo">端末番号追加先配列</param>
        /// <param name="blnError">エラー</param>
        /// <param name="rstrMsg">エラーメッセージ</param>
        /// <param name="crSelect">チェックセルオブジェクト</param>
        /// <returns>チェック結果「true:正常」「false:エラーあり」</returns>
        private bool TerminalNoDuplicateCheck(SystemConfigGrid grid, List<string> mobileList, int rowIndex, string newTermNo, string oldTermNo, ref List<string> aryNodeNo, ref bool blnError, ref string rstrMsg, ref CellRange crSelect)
        {
            bool blnRet = true;

            // 端末番号が編集されるかどうか
            if (newTermNo != oldTermNo)
            {
                // 「部屋多機能」機能の部屋番号のリストを取得する。
                var roomNoCds = SystemDataList.RoomList.Select(x => SystemDataList.TouList.FirstOrDefault(y => y.TOU_ID == x.TOU_ID).TOU_NO_CD + x.ROOM_NO_CD);

                // 新端末番号が内線端末リストに登録されている場合
                // 新端末番号がIP端末リストに登録される場合
                // モバイル端末番号が登録される場合
                // 新端末番号が部屋リストに登録されている場合
                // 新端末番号が予約詰の端末番号で登録される場合
                // 新端末番号が呼出グループ機能の部屋番号で登録される場合
                if (SupportTool.ConfigFiles.MainDataList.TerminalBaseList.ContainsKey(newTermNo) ||
                    SupportTool.ConfigFiles.MainDataList.IPTerminalList.ContainsKey(newTermNo) ||
                    mobileList.Contains(newTermNo) ||
                    SystemDataList.RoomList.Select(x => x.ROOM_NO_CD).Contains(newTermNo) ||
                    aryNodeNo.Contains(newTermNo) ||
                    roomNoCds.Contains(newTermNo))
                {
                    // 変更しようとしている端末番号が、IP端末の場合
                    if (SupportTool.ConfigFiles.MainDataList.IPTerminalList.ContainsKey(newTermNo))
                    {
                        // メッセージ取得
                        rstrMsg = MessageCommon.MsgWarTerminalNumberReplace.Replace("[strReplace1]", SSConstLanguage.LanguageData.DlgTitleIPTermAddress);
                        rstrMsg = rstrMsg.Replace("[strReplace2]", newTermNo);
                    }
                    else if (roomNoCds.Contains(newTermNo)) //変更しようとしている端末番号が、呼出グループ機能の部屋番号の場合
                    {
                        // メッセージ取得
                        rstrMsg = SSConstLanguage.LanguageData.Get(MSG_ERR_TERM_NO_NO_GOOD);
                    }
                    else
                    {
                        // メッセージ取得
                        rstrMsg = MessageCommon.MsgWarTerminalNumberReplace.Replace("[strReplace1]", SupportTool.ConfigFiles.MainDataList.TreeMenuNodes["BI_NODE_NO"].NodeText);
                        rstrMsg = rstrMsg.Replace("[strReplace2]", newTermNo);
                    }

                    // ログ
                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::TermNo=[" + newTermNo + "] Duplicate rstrMsg=[" + rstrMsg + "]");
                    // エラーセルのあるTOPPOSITIONまでスクロールさせる。
                    grid.TopRow = rowIndex;
                    CellRange crData = grid.GetCellRange(rowIndex, grid.Cols["BI_NODE_NO"].Index);
                    //内線名称入力欄,背景色が固定でのみ
                    if (crData.StyleDisplay.BackColor != SSConst.m_TitleGridColor && crData.StyleDisplay.BackColor != SSConst.m_ColorUnEditable)
                    {
                        crData.StyleNew.BackColor = SSConst.m_ColorErr;
                    }
                    if (!blnError)
                    {
                        blnError = true;
                        crSelect = grid.GetCellRange(rowIndex, grid.Cols["BI_NODE_NO"].Index);
                    }
                    blnRet = false;
                }
                else
                {
                    // 追加
                    aryNodeNo.Add(newTermNo);
                }
            }

            return blnRet;
        }

        /// <summary>
        /// 端末一覧設定画面(端末毎設定)グリッド編集データの共通の入力データチェック
        /// </summary>
        /// <param name="grid">チェック用グリッドオブジェクト</param>
        /// <param name="rowIndex">チェック対象行</param>
        /// <param name="colName">チェック対象列キー名</param>
        /// <param name="blnError">エラー</param>
        /// <param name="crSelect">チェックセルオブジェクト</param>
        /// <param name="rstrMsg">エラーメッセージ</param>
        /// <returns>チェック結果「true:正常」「false:エラーあり」</returns>
        private bool GridInputStyleCheck_TerminalListCheckDesignated(SystemConfigGrid grid, int rowIndex, string colName, ref bool blnError, ref CellRange crSelect, ref string rstrMsg)
        {
            bool blnRet = true;

            // 内容取得
            var value = TryParseString(grid.GetData(rowIndex, colName));

            // 確認するグリッドを指定してセル情報取得
            CellRange crData = grid.GetCellRange(rowIndex, grid.Cols[colName].Index);

            // 入力チェック
            if (MainDataList.InputStyle.ContainsKey(colName))
            {
                if (!IsInputItem(colName, value))
                {
                    crData.StyleNew.BackColor = SSConst.m_ColorErr;
                    rstrMsg = MessageCommon.MsgWarListUpdate;
                    SSCommon.WriteLog("Error::ErrChkCommon::" + MethodBase.GetCurrentMethod().Name + "::IsInputItem strKeyName:strValue=[" + colName + ":" + value + "]");
                    if (!blnError)
                    {
                        blnError = true;
                        crSelect = crData;
                    }
                    blnRet = true;
                }
                else if (crData.StyleNew.BackColor == SSConst.m_ColorEditing)
                {
                    ChangeCellData tmpCCD = new ChangeCellData();
                    tmpCCD.Row = rowIndex;
                    tmpCCD.KeyName = colName;
                    tmpCCD.CellData = crData;
                    m_ChangeCellData.Add(tmpCCD);
                }
                else if (crData.StyleNew.BackColor == SSConst.m_ColorErr)
                {
                    crData.StyleNew.BackColor = SSConst.m_ColorEditing;
                }
            }

            return blnRet;
        }

    }
}
