/*
 * Sets up and colours the per-button columns of the speed-dial grid gdBase. SpeedDialBtnTitle is
 * called once per button number and turns the "BTN_1" column-name templates into that button's
 * column names, then gives those columns headers, drop-down maps and edit flags. DisableCellData
 * picks, by function mode, which of a row's button cells get the uneditable colour, and
 * SetDisableCellData applies it. SetEnableCellData recolours one cell by comparing the grid value
 * with the value saved for the terminal. All of these find columns by name, so the column names
 * built in SpeedDialBtnTitle must match the ones rebuilt by the colouring methods.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using QuaviLin.Entities.Setting;
using Newtonsoft.Json;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SupportTool.Displays
{
    /// <summary>
    /// 子端末管理　-　ボタン登録
    /// </summary>
    public partial class ListSpeedDialBtn : SupportTool.Forms.ChildDisplay
    {
        /// <summary>
        /// Prepares every column for one speed-dial button; intCngNo is the button number used as
        /// it is (no +1), so 3 gives names such as "DS_SPEEDDIAL_BTN_3_NAME".
        /// </summary>
        private void SpeedDialBtnTitle(int intCngNo)
        {
            try
            {
                // The column names below are made by replacing each "1" in a template with this
                // string, so every template must hold "1" only at the button position; 12 turns
                // "DS_SPEEDDIAL_BTN_1_MODE" into "DS_SPEEDDIAL_BTN_12_MODE".
                string strCngNo = SSCommon.TryParseString(intCngNo);
                string strColDialName = "DS_SPEEDDIAL_BTN_1_NAME".Replace("1", strCngNo);
                string strColMode = "DS_SPEEDDIAL_BTN_1_MODE".Replace("1", strCngNo);
                string strColTelNO = "DS_SPEEDDIAL_BTN_1_TNO".Replace("1", strCngNo);
                string strColTelNOKey = "DS_SPEEDDIAL_BTN_1_TNO_SEL".Replace("1", strCngNo);
                string strColTelNOPri = "DS_SPEEDDIAL_BTN_1_TNO_PRI".Replace("1", strCngNo);
                string strColGrpNO = "DS_SPEEDDIAL_BTN_1_GRP_GNO".Replace("1", strCngNo);
                string strColGrpNoBtn = "DS_SPEEDDIAL_BTN_1_GRP_SEL".Replace("1", strCngNo);
                string strColGrpNoPri = "DS_SPEEDDIAL_BTN_1_GRP_PRI".Replace("1", strCngNo);
                string strColGroup = "DS_SPEEDDIAL_BTN_1_GPA_GNO".Replace("1", strCngNo);
                string strColGroupBtn = "DS_SPEEDDIAL_BTN_1_GPA_SEL".Replace("1", strCngNo);
                string strColGroupPri = "DS_SPEEDDIAL_BTN_1_GPA_PRI".Replace("1", strCngNo);
                string strColRoom = "DS_SPEEDDIAL_BTN_1_ROOM_CALL_TOU".Replace("1", strCngNo);
                string c_strColRoomNo = "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NO".Replace("1", strCngNo);
                string c_strColRoomNm = "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NM".Replace("1", strCngNo);
                string c_strColRoomBtn = "DS_SPEEDDIAL_BTN_1_ROOM_CALL_BTN".Replace("1", strCngNo);
                string c_strColRoomPri = "DS_SPEEDDIAL_BTN_1_ROOM_CALL_PRI".Replace("1", strCngNo);
                string strColTpa = "DS_SPEEDDIAL_BTN_1_TPA_SEL".Replace("1", strCngNo);
                string strColTpaBtn = "DS_SPEEDDIAL_BTN_1_BUILDING_PAGING".Replace("1", strCngNo);
                string strColTpaType = "DS_SPEEDDIAL_BTN_1_TPA_PAGING_TYPE".Replace("1", strCngNo);
                string strColApaPri = "DS_SPEEDDIAL_BTN_1_APA_PRI".Replace("1", strCngNo);
                string strColApaType = "DS_SPEEDDIAL_BTN_1_APA_PAGING_TYPE".Replace("1", strCngNo);
                string strColMGno = "DS_SPEEDDIAL_BTN_1_MPA_GNO".Replace("1", strCngNo);
                string strColMBtn = "DS_SPEEDDIAL_BTN_1_MPA_SEL".Replace("1", strCngNo);
                string strColMTelNo = "DS_SPEEDDIAL_BTN_1_MPA_NO".Replace("1", strCngNo);
                string strColMPri = "DS_SPEEDDIAL_BTN_1_MPA_PRI".Replace("1", strCngNo);
                string strColMcnt = "DS_SPEEDDIAL_BTN_1_MPA_COUNT".Replace("1", strCngNo);
                string strColTMBtn = "DS_SPEEDDIAL_BTN_1_TMPA_SEL".Replace("1", strCngNo);
                string strColTMTelNo = "DS_SPEEDDIAL_BTN_1_TMPA_NO".Replace("1", strCngNo);
                string strColTMCustom = "DS_SPEEDDIAL_BTN_1_TMPA_CUSTOM".Replace("1", strCngNo);
                string strColTMPri = "DS_SPEEDDIAL_BTN_1_TMPA_PRI".Replace("1", strCngNo);
                string strColTMcnt = "DS_SPEEDDIAL_BTN_1_TMPA_COUNT".Replace("1", strCngNo);
                string strColAMTelNo = "DS_SPEEDDIAL_BTN_1_AMPA_NO".Replace("1", strCngNo);
                string strColAMPri = "DS_SPEEDDIAL_BTN_1_AMPA_PRI".Replace("1", strCngNo);
                string strColAMcnt = "DS_SPEEDDIAL_BTN_1_AMPA_COUNT".Replace("1", strCngNo);
                string strColMon = "DS_SPEEDDIAL_BTN_1_MON_TNO".Replace("1", strCngNo);
                string strColMonBtn = "DS_SPEEDDIAL_BTN_1_MON_SEL".Replace("1", strCngNo);
                string strColCamera = "DS_SPEEDDIAL_BTN_1_CAMERA".Replace("1", strCngNo);
                string strColCameraBtn = "DS_SPEEDDIAL_BTN_1_CAMERA_SEL".Replace("1", strCngNo);
                string strColTelNO2 = "DS_SPEEDDIAL_BTN_1_DEVICE_LIST".Replace("1", strCngNo);
                string strColTelNO2BTN = "DS_SPEEDDIAL_BTN_1_DEVICE_LIST_SEL".Replace("1", strCngNo);
                string strColTime = "DS_SPEEDDIAL_BTN_1_OPT_SEL".Replace("1", strCngNo);
                string strColTimeSel = "DS_SPEEDDIAL_BTN_1_OPT_TIME".Replace("1", strCngNo);
                string strColSec = "DS_SPEEDDIAL_BTN_1_OPT_SECURE".Replace("1", strCngNo);
                string strColKey = "DS_SPEEDDIAL_BTN_1_OPT_KEY".Replace("1", strCngNo);
                string strColDKey = "DS_SPEEDDIAL_BTN_1_LOCK".Replace("1", strCngNo);

                // Drop-down map for the Priority2 items with an extra blank first entry so a cell
                // can show no choice; Dictionary.Add throws ArgumentException if Priority2 also
                // has an empty-string key.
                Dictionary<string, string> cmbCol3 = new Dictionary<string, string>() { { string.Empty, string.Empty } };
                foreach (string Key in ComboBoxItems.Priority2.Keys)
                {
                    cmbCol3.Add(Key, ComboBoxItems.Priority2[Key]);
                }
                // Same blank-first pattern as cmbCol3 but filled from Priority3; it is used for
                // the direct-number, group-select and room-call priority columns, while cmbCol3
                // serves the paging priorities.
                Dictionary<string, string> cmbCol4 = new Dictionary<string, string>() { { string.Empty, string.Empty } };
                foreach (string Key in ConfigFiles.ComboBoxItems.Priority3.Keys)
                {
                    cmbCol4.Add(Key, ComboBoxItems.Priority3[Key]);
                }
                // The paging-type map is copied as is, with no blank entry, so those cells can
                // only show a listed type.
                Dictionary<string, string> cmbCol6 = ComboBoxItems.Get("CMB_PAGING_TYPE")
                                                            .ToDictionary(x => x.Key, y => y.Value);

                // Each column gets its MakeListHeaderCode5 call before its map or flags are set,
                // and this order is kept throughout the method.
                gdBase.MakeListHeaderCode5(strColDialName);
                gdBase.MakeListHeaderCode5(strColMode);

                //共通
                gdBase.MakeListHeaderCode5(strColTelNO);
                gdBase.MakeListHeaderCode5(strColTelNOKey);
                gdBase.MakeListHeaderCode5(strColTelNOPri);
                gdBase.SetCellDataMap(cmbCol4, strColTelNOPri);
                // Selection-button columns are made read-only so their value cannot be typed
                // straight into the cell.
                gdBase.Cols[strColTelNOKey].AllowEditing = false;

                //グループ選択
                gdBase.MakeListHeaderCode5(strColGrpNO);
                gdBase.MakeListHeaderCode5(strColGrpNoBtn);
                gdBase.MakeListHeaderCode5(strColGrpNoPri);
                gdBase.SetCellDataMap(cmbCol4, strColGrpNoPri);
                gdBase.Cols[strColGrpNoBtn].AllowEditing = false;

                //グループ一括
                gdBase.MakeListHeaderCode5(strColGroup);
                gdBase.MakeListHeaderCode5(strColGroupBtn);
                gdBase.MakeListHeaderCode5(strColGroupPri);
                gdBase.SetCellDataMap(cmbCol3, strColGroupPri);
                gdBase.Cols[strColGroupBtn].AllowEditing = false;

                //住戸呼出
                gdBase.MakeListHeaderCode5(strColRoom);
                gdBase.MakeListHeaderCode5(c_strColRoomNo);
                gdBase.MakeListHeaderCode5(c_strColRoomNm);
                gdBase.MakeListHeaderCode5(c_strColRoomBtn);
                gdBase.MakeListHeaderCode5(c_strColRoomPri);
                gdBase.SetCellDataMap(cmbCol4, c_strColRoomPri);
                gdBase.Cols[strColRoom].AllowEditing = false;
                gdBase.Cols[c_strColRoomNo].AllowEditing = false;
                gdBase.Cols[c_strColRoomNm].AllowEditing = false;
                gdBase.Cols[c_strColRoomBtn].AllowEditing = false;
                // The room-call button column also drops sorting and filtering, as does the
                // device-list button column further down.
                gdBase.Cols[c_strColRoomBtn].AllowSorting = false;
                gdBase.Cols[c_strColRoomBtn].AllowFiltering = AllowFiltering.None;

                //建物一斉
                gdBase.MakeListHeaderCode5(strColTpa);
                // Building map keyed by TOU_ID text and shown as code and name joined by a slash,
                // so ID 5 with code 101 and name A shows "101/A"; ToDictionary throws if two
                // entries share a TOU_ID.
                gdBase.SetCellDataMap(Ixg.ConfigFiles.SystemDataList.TouList.ToDictionary(x => x.TOU_ID.ToString(), x => x.TOU_NO_CD.ToString() + "/" + x.TOU_NM.ToString()), strColTpa);
                gdBase.MakeListHeaderCode5(strColTpaBtn);
                // This building column uses the Priority2 map cmbCol3, not the building list.
                gdBase.SetCellDataMap(cmbCol3, strColTpaBtn);
                gdBase.MakeListHeaderCode5(strColTpaType);
                gdBase.SetCellDataMap(cmbCol6, strColTpaType);

                //個別一斉
                gdBase.MakeListHeaderCode5(strColApaPri);
                gdBase.SetCellDataMap(cmbCol3, strColApaPri);
                gdBase.MakeListHeaderCode5(strColApaType);
                gdBase.SetCellDataMap(cmbCol6, strColApaType);

                //メッセージページング
                gdBase.MakeListHeaderCode5(strColMGno);
                gdBase.MakeListHeaderCode5(strColMBtn);
                gdBase.MakeListHeaderCode5(strColMTelNo);
                gdBase.MakeListHeaderCode5(strColMPri);
                gdBase.SetCellDataMap(cmbCol3, strColMPri);
                gdBase.MakeListHeaderCode5(strColMcnt);
                // Each ring-count column for the message-paging groups uses CallRingCountEmpty as
                // its drop-down.
                gdBase.SetCellDataMap(ComboBoxItems.CallRingCountEmpty, strColMcnt);
                gdBase.Cols[strColMBtn].AllowEditing = false;

                gdBase.MakeListHeaderCode5(strColTMBtn);
                // The same building map as the building-paging column is rebuilt here for the TMPA
                // selection column.
                gdBase.SetCellDataMap(Ixg.ConfigFiles.SystemDataList.TouList.ToDictionary(x => x.TOU_ID.ToString(), x => x.TOU_NO_CD.ToString() + "/" + x.TOU_NM.ToString()), strColTMBtn);
                gdBase.MakeListHeaderCode5(strColTMTelNo);
                //メッセージ本文
                gdBase.MakeListHeaderCode5(strColTMCustom);
                // The message-body column is created so it can be found by name but is kept hidden
                // from the user.
                gdBase.Cols[strColTMCustom].Visible = false;
                gdBase.MakeListHeaderCode5(strColTMPri);
                gdBase.SetCellDataMap(cmbCol3, strColTMPri);
                gdBase.MakeListHeaderCode5(strColTMcnt);
                gdBase.SetCellDataMap(ComboBoxItems.CallRingCountEmpty, strColTMcnt);

                gdBase.MakeListHeaderCode5(strColAMTelNo);
                gdBase.MakeListHeaderCode5(strColAMPri);
                gdBase.SetCellDataMap(cmbCol3, strColAMPri);
                gdBase.MakeListHeaderCode5(strColAMcnt);
                gdBase.SetCellDataMap(ComboBoxItems.CallRingCountEmpty, strColAMcnt);

                //モニタ
                gdBase.MakeListHeaderCode5(strColMon);
                gdBase.MakeListHeaderCode5(strColMonBtn);
                gdBase.Cols[strColMonBtn].AllowEditing = false;

                //屋外親機署表示
                gdBase.MakeListHeaderCode5(strColCamera);
                gdBase.MakeListHeaderCode5(strColCameraBtn);
                gdBase.Cols[strColCameraBtn].AllowEditing = false;

                gdBase.MakeListHeaderCode5(strColTelNO2);
                gdBase.MakeListHeaderCode5(strColTelNO2BTN);

                //時間選択・オプション
                gdBase.MakeListHeaderCode5(strColTime);
                // Option relay columns: time selection, enable or disable for the secure setting,
                // and lock or unlock for the electric-lock column.
                gdBase.SetCellDataMap(ComboBoxItems.OptionRelayTimeSelect, strColTime);
                gdBase.MakeListHeaderCode5(strColTimeSel);
                gdBase.MakeListHeaderCode5(strColSec);
                gdBase.SetCellDataMap(ComboBoxItems.EnableOrDisable, strColSec);
                gdBase.MakeListHeaderCode5(strColKey);
                
                //電気錠・オプション
                gdBase.MakeListHeaderCode5(strColDKey);
                gdBase.SetCellDataMap(ComboBoxItems.LockUnlock, strColDKey);

                // Device-list columns are read-only; their value lives in row user data as a list,
                // which SetEnableCellData reads.
                gdBase.Cols[strColTelNO2].AllowEditing = false;
                gdBase.Cols[strColTelNO2BTN].AllowEditing = false;
                gdBase.Cols[strColTelNO2BTN].AllowSorting = false;
                gdBase.Cols[strColTelNO2BTN].AllowFiltering = AllowFiltering.None;

                //ヘッダ
                Row grid = gdBase.Rows[3];
                // Header row index 3 gets left-centred text for the whole row.
                grid.TextAlign = TextAlignEnum.LeftCenter;
            }
            catch (Exception)
            {
                // Rethrows with the original stack and no logging, unlike the other methods here,
                // which log before rethrowing.
                throw;
            }
        }

        /// <summary>
        /// strMode picks a function; intCnt is the zero-based button index and intRowCnt the grid
        /// row, and the "1" in each template is replaced later in SetDisableCellData.
        /// </summary>
        private void DisableCellData(string strMode, int intCnt, int intRowCnt)
        {
            try
            {
                // C# needs distinct case labels, so the FUNC_ constants cannot equal any of the
                // literal modes; "0" and any mode not listed leave the row unchanged.
                switch (strMode)
                {
                    // When the second key is given, that selection-button cell is coloured
                    // together with its value cell.
                    case "1":
                        //グループ選択
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_GRP_GNO", "DS_SPEEDDIAL_BTN_1_GRP_SEL");
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_GRP_PRI", null);
                        break;

                    case "2":
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_TNO", "DS_SPEEDDIAL_BTN_1_TNO_SEL");
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_TNO_PRI", null);
                        break;

                    // Room call colours only the button and priority cells; the building, number
                    // and name columns are not touched here.
                    case FUNC_ROOMCALL:
                        //住戸呼び出し
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_ROOM_CALL_BTN", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_ROOM_CALL_PRI", null);
                        break;

                    case "3":
                        //グループ一括
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_GPA_GNO", "DS_SPEEDDIAL_BTN_1_GPA_SEL");
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_GPA_PRI", null);
                        break;

                    case FUNC_BUILDINGPAGING:
                        //建物一斉
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_TPA_SEL", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_BUILDING_PAGING", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_TPA_PAGING_TYPE", null);
                        break;

                    case "4":
                        //斉放
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_APA_PRI", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_APA_PAGING_TYPE", null);
                        break;

                    case "5":
                        //メッセージページング
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_MPA_GNO", "DS_SPEEDDIAL_BTN_1_MPA_SEL");
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_MPA_NO", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_MPA_PRI", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_MPA_COUNT", null);
                        break;

                    case FUNC_BUILDINGMESSAGEPAGING:
                        //建物一斉メッセージページング
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_TMPA_SEL", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_TMPA_NO", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_TMPA_PRI", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_TMPA_COUNT", null);
                        break;

                    case "6":
                        //個別斉放メッセージページング
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_AMPA_NO", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_AMPA_PRI", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_AMPA_COUNT", null);
                        break;

                    case "7":
                        //モニタ
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_MON_TNO", "DS_SPEEDDIAL_BTN_1_MON_SEL");
                        break;

                    case "8":
                        //屋外親機呼出
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_CAMERA", "DS_SPEEDDIAL_BTN_1_CAMERA_SEL");
                        break;

                    // Option relay colours the device-list button and all four option cells, but
                    // not the device-list value column.
                    case FUNC_OPTIONRELAY:
                        //オプションリレー
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_DEVICE_LIST_SEL", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_OPT_SEL", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_OPT_TIME", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_OPT_SECURE", null);
                        SetDisableCellData(intCnt, intRowCnt, "DS_SPEEDDIAL_BTN_1_OPT_KEY", null);
                        break;

                    case "0":
                        break;
                }
            }
            catch (Exception ex)
            {
                // The error is reported through SSCommon.MessageError and then rethrown, so the
                // caller still sees the failure.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Paints one cell, and optionally its selection-button cell, in the uneditable colour for
        /// button intCnt+1 on row intRow.
        /// </summary>
        private void SetDisableCellData(int intCnt, int intRow, string strColKey, string strSelKey)
        {
            try
            {
                // Replace changes every "1" in the template, so templates must hold "1" only as
                // the button number; intCnt 2 turns "DS_SPEEDDIAL_BTN_1_GRP_GNO" into
                // "DS_SPEEDDIAL_BTN_3_GRP_GNO".
                string c_strSearchKey = "1";
                
                string strCol = strColKey.Replace(c_strSearchKey, SSCommon.TryParseString(intCnt + 1));
                string strSel = string.Empty;
                // A null or empty strSelKey leaves strSel empty, and the check below then skips
                // the second cell.
                if (!string.IsNullOrEmpty(strSelKey))
                {
                    strSel = strSelKey.Replace(c_strSearchKey, SSCommon.TryParseString(intCnt + 1));
                }
                // StyleNew gives the cell range its own style, so only this cell's background
                // changes and the column style is left alone.
                gdBase.GetCellRange(intRow, gdBase.Cols[strCol].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                if (!string.IsNullOrEmpty(strSel)) gdBase.GetCellRange(intRow, gdBase.Cols[strSel].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
            }
            catch (Exception ex)
            {
                // Logged and rethrown, in the same way as DisableCellData.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Recolours one cell of button intCnt+1 on row intRow as editable or edited by comparing
        /// it with the saved terminal value; b_1st forces the editable colour whatever the values
        /// are.
        /// </summary>
        private void SetEnableCellData(SQLiteConnection SqlConn, int intCnt, int intRow, string strColKey, string strSelBtnKey, bool b_1st = false)
        {
            try
            {
                //親機-子機 NODE_NO取得
                string strNodeNo = SSCommon.TryParseString(gdBase.GetData(intRow, "BI_NODE_NO"));
                //親機-子機 機種取得
                string strDevType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strNodeNo], "BI_DEVICE_TYPE");
                //親機 機種取得
                string strKeyName = MainDataList.DeviceTypes[strDevType].KeyName;
                
                //E.3.2. ボタン登録 子設定 - 親機が子機のボタン登録情報を取得する
                string strMod = strColKey.Replace("1", SSCommon.TryParseString(intCnt + 1));
                // Button number as text, reused to build the response key and the selection-button
                // column name.
                string strCnt = SSCommon.TryParseString(intCnt + 1);

                //C.4.2 子一台分の情報取得：初期化
                TerminalDataList SettingVar = null;
                // SettingVar must be initialised before the minimum DB read fills it by ref.
                SSCommon.SettingDataInit(ref SettingVar);

                //子一覧の最小情報を取得
                SSCommon.IsDBDataMinimumRead(SqlConn, strNodeNo, ref SettingVar, "DS_SPEEDDIAL_BTN_1_MODE", false);
                string strGetKey = string.Empty;
                // The response key depends on the terminal: an "IX" release type uses the plain
                // "DS_SPEEDDIAL_BTN_n" key, and other terminals are checked by key name for the
                // VER3 form first, then VER5, then the OPTIONRELAY form.
                if (SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[strNodeNo]) == "IX")
                {
                    //IXの場合は、1キーのみ
                    strGetKey = "DS_SPEEDDIAL_BTN_1".Replace("1", strCnt);
                }
                else
                {
                    // The VER3 check comes first, so a key name that passes both device checks
                    // uses the VER3 key.
                    if (QuaviLin.Commons.Device.CanSpeedDialSettingNewIx(strKeyName))
                    {
                        //3.0シリーズ独自機能対応機種ならVERSION3から応答を受け取る
                        strGetKey = "DS_SPEEDDIAL_BTN_1_VER3".Replace("1", strCnt);
                    }
                    else
                    if (QuaviLin.Commons.Device.CanSpeedDialSettingIxg(strKeyName))
                    {
                        //IXGの場合はIXGから応答を受け取る
                        strGetKey = "DS_SPEEDDIAL_BTN_1_VER5".Replace("1", strCnt);
                    }
                    else
                    {
                        //オリジナルから応答を受け取る
                        strGetKey = "DS_SPEEDDIAL_BTN_1_OPTIONRELAY".Replace("1", strCnt);
                    }
                }

                // Local alias for the grid; every cell below is read from and coloured on gdBase.
                BaseGrid gd = gdBase;

                
                //CellコントロールのGet/Set
                CellRange cr = gd.GetCellRange(intRow, gd.Cols[strMod].Index);

                //ステータスが未移行の場合は、青色のまま
                string strChildValue = _SavedTermValueGet(SqlConn, strNodeNo, SettingVar, strKeyName, strColKey, strGetKey, intCnt + 1);
                // The device-list cell compares its user-data list, sorted and joined with tabs,
                // so ["12","03"] becomes "03\t12" and order does not count; that user data must be
                // a List<string>, because null makes OrderBy throw. Other columns compare their
                // cell data as text.
                string strGridValue = strColKey == "DS_SPEEDDIAL_BTN_1_DEVICE_LIST" ? string.Join("\t", (gd.GetUserData(intRow, strMod) as List<string>).OrderBy(x => x)) : SSCommon.TryParseString(gd.GetData(intRow, strMod));

                // Equal values, or a first-time call, mean the cell shows no pending change.
                if (strChildValue == strGridValue || b_1st)
                {
                    cr.StyleNew.BackColor = SSConst.m_ColorEditable;
                }
                else
                {
                    // A grid value that differs from the saved terminal value gets the editing
                    // colour, marking the cell as changed.
                    cr.StyleNew.BackColor = SSConst.m_ColorEditing;
                }
                // The selection-button cell is always given the editable colour, whatever the
                // comparison gave.
                if (!string.IsNullOrEmpty(strSelBtnKey))
                {
                    string strSelBtn = strSelBtnKey.Replace("1", strCnt);
                    gd.GetCellRange(intRow, gd.Cols[strSelBtn].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                }

                // Paging-type columns need extra edit-mode handling, and the key decides which
                // one: the APA form also passes the device type, while the TPA form passes the
                // button number.
                if (strMod.Contains("APA_PAGING_TYPE"))
                {
                    SetAllPagingTypeEditMode(SqlConn, intRow, strMod, strNodeNo, strDevType);
                }

                if (strMod.Contains("TPA_PAGING_TYPE"))
                {
                    SetTouPagingTypeEditMode(SqlConn, intRow, strMod, strNodeNo, strCnt);
                }
            }
            catch (Exception ex)
            {
                // Logged through AppCommon.Logger rather than SSCommon.MessageError, then
                // rethrown.
                AppCommon.Logger.Error<Exception>(ex);
                throw;
            }
        }
    }
}
