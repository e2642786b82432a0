/*
 * Fills rows of the speed-dial button grid gdBase with each terminal's settings and decides which
 * cells stay editable. SetTerminalData walks the terminals chosen by DisplayTermFilter within the
 * display offsets and adds one grid row per terminal. It fills each row from that terminal's
 * stored data via SetCellData and, for IXG speed-dial devices, from the T_SPEEDDIAL_BTN table via
 * SetCellIxgData. It then loads the combo lists and disables the cells of every function except
 * the selected mode. InitialFlagAdd marks each such terminal in seven per-button flag dictionaries
 * held by the class. Column keys are built by putting the one-based button number in place of the
 * "1" in a template name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using SupportTool.Ixg.ConfigFiles;
using static QuaviLin.IxgConsts;
using System.Net.NetworkInformation;
using System.Data.SQLite;
using DravoDex.Net.System.Data.Common;

namespace SupportTool.Displays
{
    /// <summary>
    /// 一覧表示画面(短縮ボタン設定)
    /// </summary>
    public partial class ListSpeedDialBtn : ChildDisplay
    {
        #region ■ Method
        #region ■ SetCellIxgData
        /// <summary>
        /// セルにIXGデータを設定します
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <param name="intCnt"></param>
        /// <param name="intRow"></param>
        /// <param name="termRow"></param>
        private void SetCellIxgData(SQLiteConnection SqlConn, int intCnt, int intRow, M_TERM termRow)
        {
            try
            {
                // Reads every T_SPEEDDIAL_BTN row on each call and filters in memory below, so
                // filling N terminal rows reads the whole table N times.
                var lstSpeeddial_Btn = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SPEEDDIAL_BTN>(SqlConn);
                // Matches on terminal and one-based button number, so intCnt 0 finds
                // SPEEDDIAL_BTN_NO 1. When nothing matches, a new instance is used instead, and
                // the branches below test its IDs against 0.
                var setData          = lstSpeeddial_Btn.FirstOrDefault(x => x.TERM_ID == termRow.TERM_ID && x.SPEEDDIAL_BTN_NO == intCnt + 1) ?? new T_SPEEDDIAL_BTN();

                #region コンボ項目初期化
                // One-based button number as text, put in place of the "1" in each column-key
                // template; for intCnt 2 the key DS_SPEEDDIAL_BTN_1_ROOM_CALL_TOU becomes
                // DS_SPEEDDIAL_BTN_3_ROOM_CALL_TOU.
                string strObjIndex = SSCommon.TryParseString(intCnt + 1);

                #endregion

                #region 室呼出ボタン設定
                // The three settings are tested in a fixed order and only the first nonzero ID is
                // shown: a room call outranks in-building paging, which outranks inter-building
                // message paging. The two paging-type cells after the chain are written in every
                // case.
                if (setData.CALL_ROOM_ID != 0) // 室呼出ボタン設定有
                {
                    // TERMに該当するのTOU・ROOM情報を取得
                    var roomRow = SystemDataList.RoomList.First(x => x.ROOM_ID == setData.CALL_ROOM_ID);
                    // First throws when the room or its building is missing from SystemDataList;
                    // the catch below reports it and rethrows, so the caller's row loop stops as
                    // well.
                    var touRow  = SystemDataList.TouList.First(x => x.TOU_ID == roomRow.TOU_ID);

                    // 該当室表示データ設定
                    gdBase.SetData(intRow, "DS_SPEEDDIAL_BTN_1_ROOM_CALL_TOU".Replace("1", strObjIndex), touRow.TOU_NO_CD);
                    // Building code, room code and room name land in the three room-call cells
                    // that SetTerminalData later paints with the title colour.
                    gdBase.SetData(intRow, "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NO".Replace("1", strObjIndex), roomRow.ROOM_NO_CD);
                    gdBase.SetData(intRow, "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NM".Replace("1", strObjIndex), roomRow.ROOM_NM);

                    // 該当室優先度設定
                    gdBase.SetData(intRow, "DS_SPEEDDIAL_BTN_1_ROOM_CALL_PRI".Replace("1", strObjIndex), setData.CALL_ROOM_PRIORITY);

                }
                else if (setData.TOU_PAGING_TOU_ID != 0) // 建物内共通放送設定有
                {
                    // 同報子局
                    gdBase.SetData(intRow, "DS_SPEEDDIAL_BTN_1_TPA_SEL".Replace("1", strObjIndex), setData.TOU_PAGING_TOU_ID.ToString());

                    // 優先度
                    gdBase.SetData(intRow, "DS_SPEEDDIAL_BTN_1_BUILDING_PAGING".Replace("1", strObjIndex), setData.TOU_PAGING_PRIORITY);
                }
                else if (setData.TOU_MESSAGE_PAGING_TOU_ID != 0) // 建物間放送メッセージ設定あり
                {
                    // 接続先棟
                    gdBase.SetData(intRow, "DS_SPEEDDIAL_BTN_1_TMPA_SEL".Replace("1", strObjIndex), setData.TOU_MESSAGE_PAGING_TOU_ID.ToString());

                    // アナウンス番号
                    gdBase.SetData(intRow, "DS_SPEEDDIAL_BTN_1_TMPA_NO".Replace("1", strObjIndex), setData.TOU_MESSAGE_PAGING_SOUND_NO);

                    // アナウンス名
                    gdBase.SetData(intRow, "DS_SPEEDDIAL_BTN_1_TMPA_CUSTOM".Replace("1", strObjIndex), setData.TOU_MESSAGE_PAGING_CUSTOM_NO);

                    // 優先度
                    gdBase.SetData(intRow, "DS_SPEEDDIAL_BTN_1_TMPA_PRI".Replace("1", strObjIndex), setData.TOU_MESSAGE_PAGING_PRIORITY);

                    // 発報回
                    gdBase.SetData(intRow, "DS_SPEEDDIAL_BTN_1_TMPA_COUNT".Replace("1", strObjIndex), setData.TOU_MESSAGE_PAGING_RING_COUNT);
                }
                #endregion

                // 建物内共通放送種別
                gdBase.SetData(intRow, "DS_SPEEDDIAL_BTN_1_TPA_PAGING_TYPE".Replace("1", strObjIndex), setData.TOU_PAGING_KBN);

                // 建物間放送種別
                gdBase.SetData(intRow, "DS_SPEEDDIAL_BTN_1_APA_PAGING_TYPE".Replace("1", strObjIndex), setData.ALL_PAGING_KBN);
            }
            catch (Exception ex)
            {
                // Reports the error with the class and method name, then rethrows with the
                // original stack so SetTerminalData's own handler also sees it.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #endregion // SetCellIxgData

        #region ■ SetTerminalData
        /// <summary>
        /// 対象端末データを取得し、テーブルに表示します
        /// </summary>
        /// <param name="SqlConn">SQLコネクションオブジェクト</param>
        /// <param name="iBtnNo"></param>
        private void SetTerminalData(SQLiteConnection SqlConn, int iBtnNo)
        {
            try
            {
                // Overwritten inside the loop, where it always holds the index of the row about to
                // be appended.
                int iRowsIndexBase = gdBase.Rows.Count;
                // One buffer is reused for every terminal; SettingDataInit resets it before each
                // terminal's read so values from the previous row do not carry over.
                TerminalDataList stbDataList = new TerminalDataList();
                TerminalBaseDataList termData = null;
                string strDeviceCd = String.Empty;
                string strDeviceName = String.Empty;
                // Becomes true once any filled row is visible; it decides the not-found warning
                // after the loop.
                bool isDispExistData = false;

                // 拡張端末情報読み

                SystemDataList.TermTouRoom[] termTouRooms = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);
                // Terminal numbers in the same order as termTouRooms, so one index intRows
                // addresses both arrays. GetTermDispRowsIndex then narrows the loop to a window of
                // this array through m_Rows_Start_Offset and m_Rows_End_Offset.
                var seleTerminalNos = termTouRooms.Select(x => x.TERM_NO_CD).ToArray();
                
                // 表示行オフセット取得
                SSCommon.GetTermDispRowsIndex(ref m_Rows_Start_Offset, ref m_Rows_End_Offset, seleTerminalNos.Length);

                // 無しの設定値を取得
                var TerminalEmpty = ComboBoxItems.CallRingCountEmpty.Keys.ElementAt(0);              // ダミーデータ取得
                // Display text for "none", taken from the first entry of CallRingCountEmpty; it is
                // passed to SetCellData for the ring-count cells below.
                var empty1_0 = ComboBoxItems.CallRingCountEmpty[TerminalEmpty];                      // 無しの表示値取得

                // timeSecSource is the output-condition choice and timeSec the recording return
                // time text; both are computed once and written into every row.
                var timeSecSource = string.Empty;
                var timeSec = string.Empty;
                var nRecordingRtnTime = 0;
                // The time is sorted into three bands: 0 or less gives choice "0" and time 0, 1 to
                // 2000 gives "1" with the number unchanged, and above 2000 gives "2". With
                // nRecordingRtnTime set to 0 just above, the first band is the one taken.
                if (0 >= nRecordingRtnTime)
                {
                    timeSecSource = "0";
                    timeSec = SSCommon.TryParseString(0);
                }
                else if (2000 >= nRecordingRtnTime)
                {
                    timeSecSource = "1";
                    timeSec = SSCommon.TryParseString(nRecordingRtnTime);
                }
                else
                {
                    timeSecSource = "2";
                    timeSec = SSCommon.TryParseString(nRecordingRtnTime);
                    // Above 2000 the text is passed to StringCut with its length minus three; for
                    // 5000 that is StringCut(1, "5000").
                    timeSec = SSCommon.StringCut(timeSec.Length - "000".Length, timeSec);
                }

                // 表示行毎にデータ設定
                for (int intRows = m_Rows_Start_Offset; intRows < m_Rows_End_Offset; intRows++)
                {
                    // intRows runs over the window set by GetTermDispRowsIndex, which has to lie
                    // within seleTerminalNos or this index throws.
                    string sTerminalNo = seleTerminalNos[intRows];
                    termData = MainDataList.TerminalBaseList[sTerminalNo];
                    // Device type code of the terminal; its KeyName in DeviceTypes decides which
                    // of the branches below fills the row.
                    strDeviceCd = termData.TerminalData["BI_DEVICE_TYPE"];
                    strDeviceName = MainDataList.DeviceTypes[strDeviceCd].KeyName;

                    // DB利用端末データ読み
                    SSCommon.SettingDataInit(ref stbDataList);
                    // Loads this terminal's stored settings into stbDataList; every SetCellData
                    // call for this row reads from it.
                    SSCommon.IsDBDataMinimumRead(SqlConn, sTerminalNo, ref stbDataList, "DS_SPEEDDIAL_BTN_1_MODE");

                    #region ■■ グリッドデータ設定
                    // Row count before Add equals the index of the new row, because Add appends at
                    // the end.
                    iRowsIndexBase = gdBase.Rows.Count;
                    gdBase.Rows.Add();

                    // ヘッダ
                    gdBase.MakeHeaderData(SqlConn, iRowsIndexBase, termData, SSCommon.TryParseInt32(termData.TerminalData["CONS_NUMBER"]));

                    // 短縮ボタン名称
                    SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_NAME");

                    // Splits into three device families: IXG speed-dial models, other models
                    // released with NewIX or later, and the rest on the MV path. The block after
                    // the inner if/else applies only to the last two.
                    if (Device.CanSpeedDialSettingIxg(strDeviceName)) // IXG短縮
                    {
                        // フラグ初期化
                        InitialFlagAdd(seleTerminalNos, intRows);

                        // 短縮種別
                        SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_MODE");

                        //----------
                        // IXG専用
                        SetCellIxgData(SqlConn, iBtnNo, iRowsIndexBase, termTouRooms[intRows].Term);

                        // 室呼出優先度
                        SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_APA_PRI");

                        // 建物間放送優先度
                        SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_AMPA_PRI");

                        // 発報回数（建物間放送）
                        SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_AMPA_COUNT",empty1_0);

                        // モニタ端末
                        SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_MON_TNO", "DS_SPEEDDIAL_BTN_1_MON_SEL", SelectKind.SelectTerminal);

                        // カメラ選択
                        SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_CAMERA", "DS_SPEEDDIAL_BTN_1_CAMERA_SEL", SelectKind.SelectCamera);
                        //----------
                    }
                    else
                    {
                        // Newer non-IXG models get the terminal and group paging cells and their
                        // priorities; the inner else handles older models.
                        if (Device.IsReleaseNewixOrAfter(strDeviceName))
                        {
                            // フラグ初期化
                            InitialFlagAdd(seleTerminalNos, intRows);
                            // 短縮種別
                            SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_MODE");
                            // 一斉放送:端末 端末五十音呼出し設定ボタン
                            SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_TNO", "DS_SPEEDDIAL_BTN_1_TNO_SEL", SelectKind.SelectTerminal);
                            // 一斉放送:端末優先度
                            SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_TNO_PRI");
                            // 一斉放送:グループ グループ総合設定ボタン
                            SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_GRP_GNO", "DS_SPEEDDIAL_BTN_1_GRP_SEL",SelectKind.SelectGroup);
                            // 一斉放送:グループ優先度
                            SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_GRP_PRI");
                            // 短縮ボタン:建物内共通放送:グループ グループ総合設定ボタン
                            SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_GPA_GNO", "DS_SPEEDDIAL_BTN_1_GPA_SEL", SelectKind.SelectGroup);
                            // 短縮ボタン:建物内共通放送:グループ＿優先度
                            SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_GPA_PRI");
                            // 室呼出優先度
                            SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_APA_PRI");
                        }
                        else
                        {
                            // Older models read the mode first because SetCellDataMV fills its
                            // cells according to that mode.
                            var strMode = string.Empty;
                            // 短縮種別
                            strMode = SetCellDataAndGetMode(stbDataList, strDeviceName, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_MODE");
                            // MV(MK50H/MK5000)専用
                            SetCellDataMV(stbDataList, iBtnNo, iRowsIndexBase, strMode);
                        }

                        //----------
                        // 上記２種共通
                        // 短縮ボタン:建物内共通放送:グループ グループ総合設定ボタン
                        SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_MPA_GNO", "DS_SPEEDDIAL_BTN_1_MPA_SEL", SelectKind.SelectGroup);
                        // 短縮ボタン:建物内共通放送:グループ＿優先度
                        SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_MPA_PRI");
                        // 短縮ボタン:建物内共通放送:グループ＿発報回数
                        SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_MPA_COUNT", empty1_0);

                        // 建物間放送優先度
                        SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_AMPA_PRI");

                        // 発報回数（建物間放送）
                        SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_AMPA_COUNT", empty1_0);

                        // モニタ端末
                        SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_MON_TNO", "DS_SPEEDDIAL_BTN_1_MON_SEL", SelectKind.SelectTerminal);
                        // カメラ選択
                        SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_CAMERA", "DS_SPEEDDIAL_BTN_1_CAMERA_SEL", SelectKind.SelectCamera);
                    }

                    // デバイスリスト
                    SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_DEVICE_LIST", "DS_SPEEDDIAL_BTN_1_DEVICE_LIST_SEL", SelectKind.SelectDevice);

                    // 出力条件
                    SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_OPT_SEL", timeSecSource);

                    // 録画復帰時間
                    SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_OPT_TIME", timeSec);

                    // 連絡先
                    SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_OPT_SECURE", "2");

                    // 出力条件－キー
                    SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_OPT_KEY");

                    // ロック機能
                    SetCellData(stbDataList, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_LOCK");

                    //----------
                    // IXG専用
                    string sKeyName;     // セルキー
                    // From here the room-call cells are painted and given a select button for
                    // every device family, not only IXG.
                    C1.Win.C1FlexGrid.CellRange range; // 範囲

                    // 室呼出設定値
                    sKeyName = "DS_SPEEDDIAL_BTN_1_ROOM_CALL_TOU".Replace("1", SSCommon.TryParseString(iBtnNo + 1));
                    // Cols[sKeyName] needs a column for this button number; the cell takes the
                    // title colour.
                    range = gdBase.GetCellRange(iRowsIndexBase, gdBase.Cols[sKeyName].Index);
                    range.StyleNew.BackColor = SSConst.m_TitleGridColor;
                    sKeyName = "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NO".Replace("1", SSCommon.TryParseString(iBtnNo + 1));
                    range = gdBase.GetCellRange(iRowsIndexBase, gdBase.Cols[sKeyName].Index);
                    range.StyleNew.BackColor = SSConst.m_TitleGridColor;
                    sKeyName = "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NM".Replace("1", SSCommon.TryParseString(iBtnNo + 1));
                    range = gdBase.GetCellRange(iRowsIndexBase, gdBase.Cols[sKeyName].Index);
                    range.StyleNew.BackColor = SSConst.m_TitleGridColor;

                    // 選択ボタンセット
                    sKeyName = "DS_SPEEDDIAL_BTN_1_ROOM_CALL_BTN".Replace("1", SSCommon.TryParseString(iBtnNo + 1));
                    // Turns the room-call button column into a select button; the room-call mode
                    // handling below may disable it when there is nothing to pick.
                    gdBase.ColumnSetToSelectButton(sKeyName);

                    //----------
                    // プルダウン項目設定
                    string strComNums = SSCommon.TryParseString(iBtnNo + 1);
                    string strComKey = string.Empty;
                    string strComKeyStr = string.Empty;
                    string strComCustomKey = string.Empty;
                    string strDefVal = string.Empty;
                    // Announcement choices combine the terminal's user sounds with the device's
                    // default list; lstAnnounceNo[0] is the fallback when no stored choice
                    // resolves.
                    List<string> lstAnnounceNo = null;
                    // TERMテーブルに登録されているアナウンス情報を利用
                    lstAnnounceNo = SSCommon.CreateSoundsList(stbDataList.UserSounds, SSCommon.CreateDefaultSoundsListVer3(strDeviceName));

                    // Models with eight or more speed-dial buttons get a full mode list and
                    // announcement combos. Models with fewer only get a trimmed mode list, and
                    // only for the first six buttons.
                    if (Device.SpeedDialNum(strDeviceName) >= 8) // RXG短縮短縮番号8以上
                    {
                        // 短縮種別
                        strComKey = "DS_SPEEDDIAL_BTN_1_MODE".Replace("1", strComNums);
                        if (Device.CanSpeedDialSettingIxg(strDeviceName)) // IXG短縮
                        {
                            // IXG models fill the mode cell from SpeedDialModeMK before strComKey
                            // is reused for the announcement keys.
                            gdBase.SetCellDataMap_NonSort(ComboBoxItems.SpeedDialModeMK, iRowsIndexBase, strComKey);

                            // 建物内共通放送
                            strComKey = "DS_SPEEDDIAL_BTN_1_TMPA_NO".Replace("1", strComNums);
                            strComCustomKey = "DS_SPEEDDIAL_BTN_1_TMPA_CUSTOM".Replace("1", strComNums);
                            gdBase.SetCellCmbData(lstAnnounceNo, iRowsIndexBase, gdBase.Cols[strComKey].Index);
                            // The TMPA default is looked up from values already written to the
                            // grid by SetCellIxgData, unlike the AMPA lookups, which read
                            // stbDataList.
                            strDefVal = SSCommon.GetComboDataDetail(stbDataList.UserSounds, strComKey, 
                                                                    SSCommon.TryParseString(gdBase.GetData(iRowsIndexBase, strComKey)),
                                                                    SSCommon.TryParseString(gdBase.GetData(iRowsIndexBase, strComCustomKey)), 
                                                                    "NewIX", strDeviceName);
                            // An empty lookup falls back to the first announcement; this needs
                            // lstAnnounceNo to be non-empty or the index throws.
                            if (string.IsNullOrEmpty(strDefVal)) { strDefVal = lstAnnounceNo[0]; }
                            gdBase.SetData(iRowsIndexBase, strComKey, strDefVal);
                           
                            // 建物間放送
                            strComKey = "DS_SPEEDDIAL_BTN_1_AMPA_NO".Replace("1", strComNums);
                            strComCustomKey = "DS_SPEEDDIAL_BTN_1_AMPA_CUSTOM".Replace("1", strComNums);
                            gdBase.SetCellCmbData(lstAnnounceNo, iRowsIndexBase, gdBase.Cols[strComKey].Index);
                            strDefVal = SSCommon.GetComboDataDetail(stbDataList.UserSounds, strComKey, 
                                                                    SSCommon.TDataListRead(stbDataList, strComKey), 
                                                                    SSCommon.TDataListRead(stbDataList, strComCustomKey), "NewIX", strDeviceName);
                            if (string.IsNullOrEmpty(strDefVal)) { strDefVal = lstAnnounceNo[0]; }
                            gdBase.SetData(iRowsIndexBase, strComKey, strDefVal);
                        }
                        else // OZ/FE/BXG/AXG対象
                        {
                            // strComKey still holds the mode key set above, so SpeedDialModeMV7
                            // fills the mode cell before the key is reused for MPA.
                            gdBase.SetCellDataMap_NonSort(ComboBoxItems.SpeedDialModeMV7, iRowsIndexBase, strComKey);

                            // 建物内共通放送
                            strComKey = "DS_SPEEDDIAL_BTN_1_MPA_NO".Replace("1", strComNums);
                            strComCustomKey = "DS_SPEEDDIAL_BTN_1_MPA_CUSTOM".Replace("1", strComNums);
                            gdBase.SetCellCmbData(lstAnnounceNo, iRowsIndexBase, gdBase.Cols[strComKey].Index);
                            strDefVal = SSCommon.GetComboDataDetail(stbDataList.UserSounds, strComKey, 
                                                                    SSCommon.TDataListRead(stbDataList, strComKey),
                                                                    SSCommon.TDataListRead(stbDataList, strComCustomKey), "NewIX", strDeviceName);
                            // Same fallback as above: an unresolved stored announcement shows the
                            // first list entry.
                            if (string.IsNullOrEmpty(strDefVal)) { strDefVal = lstAnnounceNo[0]; }
                            gdBase.SetData(iRowsIndexBase, strComKey, strDefVal);
                            
                            // 建物間放送
                            strComKey = "DS_SPEEDDIAL_BTN_1_AMPA_NO".Replace("1", strComNums);
                            strComCustomKey = "DS_SPEEDDIAL_BTN_1_AMPA_CUSTOM".Replace("1", strComNums);
                            gdBase.SetCellCmbData(lstAnnounceNo, iRowsIndexBase, gdBase.Cols[strComKey].Index);
                            strDefVal = SSCommon.GetComboDataDetail(stbDataList.UserSounds, strComKey, 
                                                                    SSCommon.TDataListRead(stbDataList, strComKey),
                                                                    SSCommon.TDataListRead(stbDataList, strComCustomKey), "NewIX", strDeviceName);
                            if (string.IsNullOrEmpty(strDefVal)) { strDefVal = lstAnnounceNo[0]; }
                            gdBase.SetData(iRowsIndexBase, strComKey, strDefVal);
                        }
                    }
                    else // 番号の5以下
                    {
                        // iBtnNo is zero-based, so only buttons one to six get a mode list here;
                        // for later buttons this step sets no mode list.
                        if (iBtnNo < 6) // T5は機能選択で6選択肢が字振りしている
                        {
                            // 短縮種別
                            strComKey = "DS_SPEEDDIAL_BTN_1_MODE".Replace("1", strComNums);
                            Dictionary<string, string> ddlis = new Dictionary<string, string>();
                            // Copies the first five SpeedDialMode entries in key order into a new
                            // map; a source with fewer than five entries would make tmpkeys[cnt]
                            // throw.
                            var tmpkeys = ComboBoxItems.SpeedDialMode.Keys.ToArray();
                            string dicVal = string.Empty;
                            for (int cnt = 0;cnt < 5;cnt++)
                            {
                                dicVal = ComboBoxItems.SpeedDialMode[tmpkeys[cnt]];

                                ddlis.Add(tmpkeys[cnt],dicVal);
                            }
                            
                            gdBase.SetCellDataMap_NonSort(ddlis, iRowsIndexBase, strComKey);
                        }
                    }

                    //----------
                    // 上記４種共通

                    // 選択値ロード
                    string strFuncSelIndex = string.Empty;
                    // Reads the mode again for every device family; its value selects which
                    // function's cells stay editable.
                    strFuncSelIndex = SetCellDataAndGetMode(stbDataList, strDeviceName, iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_MODE");
                    
                    // 短縮識別機能固有設定
                    if (!string.IsNullOrEmpty(strFuncSelIndex))
                    {
                        // An entry equal to the mode gets its function-specific setup; every other
                        // entry has its cells disabled. An empty mode disables all of them in the
                        // else branch.
                        foreach (string sFuncItemIndex in m_FuncSelect)
                        {
                            if (sFuncItemIndex == strFuncSelIndex) // 同じ場合はにモードで使用可
                            {
                                if (sFuncItemIndex == FUNC_OPTIONRELAY) // オプションリレー
                                {
                                    // Option relay mode sets up the output time cells for editing.
                                    SetOutputTimeEditMode(SqlConn, iBtnNo, iRowsIndexBase);
                                }
                                else if (sFuncItemIndex == FUNC_ROOMCALL) // 室呼出
                                {
                                    var dicAddressBook = new Dictionary<string, List<String>>();
                                    // Loads the address book of this row's terminal into
                                    // dicAddressBook, whose keys the ContainsKey test below
                                    // compares with terminal numbers.
                                    SSCommon.DBAddressBookDataRead(SqlConn, termTouRooms[intRows].Term.TERM_NO_CD, ref dicAddressBook);
                                    // Candidates are the filtered terminals that are in the
                                    // address book and whose device type can be called from a room
                                    // speed-dial button.
                                    var cmb = termTouRooms.Where(x => dicAddressBook.ContainsKey(x.TERM_NO_CD) && Device.CanCalledByRoomSpeedDialBtn(Device.EnumToTypeName((EDeviceKbn?)x.Term.TERM_KBN)));

                                    // アドレス帳未設定時GUIのボタンを表示しない
                                    var isPhoneReadySetting = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(SqlConn).Any(x => x.TERM_ID == termTouRooms[intRows].Term.TERM_ID);
                                    // The room-call button is disabled only when there is no
                                    // candidate and no T_MOBILE_CALL row for this terminal's
                                    // TERM_ID; either one keeps it usable.
                                    if (!cmb.Any() && !isPhoneReadySetting)
                                    {
                                        SetDisableCellData(iBtnNo, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_ROOM_CALL_BTN", null);
                                    }
                                }
                                else if (sFuncItemIndex == "4") // 建物間放送
                                {
                                    // 建物間放送 種別設定
                                    SetAllPagingTypeEditMode(SqlConn, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_APA_PAGING_TYPE".Replace("1", strComNums), seleTerminalNos[intRows], strDeviceCd);
                                }
                                else if (sFuncItemIndex == FUNC_BUILDINGPAGING) // 建物内共通放送
                                {
                                    // 建物内共通放送 種別設定
                                    SetTouPagingTypeEditMode(SqlConn, iRowsIndexBase, "DS_SPEEDDIAL_BTN_1_TPA_PAGING_TYPE".Replace("1", strComNums), seleTerminalNos[intRows], strComNums);
                                }
                            }
                            else // 異なる場合は使用不可
                            {
                                // 使用できない設定に背景色と編集不可状態を変更
                                DisableCellData(sFuncItemIndex, iBtnNo, iRowsIndexBase);
                            }
                        }
                    }
                    else
                    {
                        foreach (string sFuncItemIndex in m_FuncSelect)
                        {
                            // 使用できない設定に背景色と編集不可状態を変更
                            DisableCellData(sFuncItemIndex, iBtnNo, iRowsIndexBase);
                        }
                    }

                    // Only a row that ends up visible counts as shown data.
                    if (gdBase.Rows[iRowsIndexBase].Visible) { isDispExistData = true; }
                    #endregion

                }
                // Warns after the loop when no row is visible, including when the display window
                // is empty; the warning is suppressed while g_Opening is set.
                if (!isDispExistData && !SSCommon.g_Opening) SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
            }

            catch (Exception ex)
            {
                // Reports with the class and method name, then rethrows to the caller with the
                // original stack.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        } 
        #endregion

        #region ■ InitialFlagAdd
        /// <summary>
        /// 文字数チェック防止フラグ初期化
        /// </summary>
        /// <param name="termTouRoomNos">端末番号配列</param>
        /// <param name="RowIndex">行インデックス</param>
        private void InitialFlagAdd(string[] termTouRoomNos, int RowIndex)
        {
            // The terminal is marked for every button index up to BTN_COUNT, not just the button
            // being filled.
            for (int i = 0; i < BTN_COUNT; i++)
            {
                // The emptiness of m_1st_gmp_file[i] alone chooses between Add and overwrite for
                // all seven dictionaries. Add throws if one of the other six already holds this
                // terminal number while this one is empty.
                if (m_1st_gmp_file[i].Count == 0)
                {
                    // First terminal for this button index: all seven dictionaries receive a new
                    // entry set to true.
                    m_1st_gmp_file[i].Add(termTouRoomNos[RowIndex], true); // 一斉放送１
                    m_1st_tmp_file[i].Add(termTouRoomNos[RowIndex], true); // 建物内共通放送１
                    m_1st_amp_file[i].Add(termTouRoomNos[RowIndex], true); // 建物間放送１
                    m_1st_opt_cnt[i].Add(termTouRoomNos[RowIndex], true); // 出力条件カウント１
                    m_1st_opt_unit[i].Add(termTouRoomNos[RowIndex], true); // 出力条件単位１
                    m_1st_opt_time[i].Add(termTouRoomNos[RowIndex], true); // 出力条件時間１
                    m_1st_opt_seq[i].Add(termTouRoomNos[RowIndex], true); // 出力条件発報０
                }
                else
                {
                    // Later terminals go through the indexer, which adds a missing key or resets
                    // an existing one to true, so calling again for the same terminal does not
                    // throw.
                    m_1st_gmp_file[i][termTouRoomNos[RowIndex]] = true; // 一斉放送１
                    m_1st_tmp_file[i][termTouRoomNos[RowIndex]] = true; // 建物内共通放送１
                    m_1st_amp_file[i][termTouRoomNos[RowIndex]] = true; // 建物間放送１
                    m_1st_opt_cnt[i][termTouRoomNos[RowIndex]] = true; // 出力条件カウント１
                    m_1st_opt_unit[i][termTouRoomNos[RowIndex]] = true; // 出力条件単位１
                    m_1st_opt_time[i][termTouRoomNos[RowIndex]] = true; // 出力条件時間１
                    m_1st_opt_seq[i][termTouRoomNos[RowIndex]] = true; // 出力条件発報０
                }
            }
        } 
        #endregion
        #endregion
    }
}
