/*
 * Builds and edits the contact group grid for one of ten groups. Each row is a station on the
 * current row page. Each group has a total column, a room button column, one column per callee
 * station in a paged window of the shared callee list, and four mobile-call room columns.
 * InitializeGrid drives construction: MakeColNumberList, then DpContactGroupTitle and
 * SetMobileHeader for the headers, then DpContactGroupData, SetMobileData and
 * DpGroupRoomBtnGridStyle for each row, and finally a pass that colours each callee cell by edit
 * level. m_DspGrpNo, m_DspColSt and SSCommon.g_TerminalDispColsOffset choose the group and the
 * callee window; DispChange, ColPrev, ColNext and ColDisp change them, clear the data area and
 * rebuild. m_SettingCount and m_IPTermCount hold per-row counts that SetTotalCount, IsConsistency
 * and IpPbxCountChk read back after edits, while SaveCallMobile and DispRoomSelect write
 * mobile-call rows to T_DP_CONTACT.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Dialogs;
using SupportTool.Sql;
using C1.Win.BarCode;

#pragma warning disable CS0108

namespace SupportTool.Displays
{
    /// <summary>
    /// 4.10 通話先リスト画面
    /// </summary>
    public partial class ListDoorphoneContactGroup : ChildDisplay, IChildDisplayColPaging
    {
        /// <summary>
        /// 行数
        /// </summary>
        private const int ROW_COUNT = 5;
        /// <summary>
        /// 固定行数
        /// </summary>
        private const int ROW_FIXED = 5;
        /// <summary>
        /// 固定領域行数
        /// </summary>
        private const int ROW_FROZEN = 0;
        /// <summary>
        /// 固定領域列数
        /// </summary>
        private const int COL_FROZEN = 10;

        /// <summary>
        /// リストの列位置
        /// </summary>
        public enum EColTermInfo
        {
            /// <summary>
            /// TOU_NO is 0 and TERM_KBN is 4, so the five values match the five leading columns
            /// that InitializeGrid creates before MakeHeader. The key handler and AfterEdit both
            /// leave column indexes 0 to 4 alone.
            /// </summary>
            TOU_NO,                 // 棟番号
            ROOM_NO,                // 部屋番号
            TERM_NO,                // 端末番号
            TERM_NM,                // 端末名称
            TERM_KBN,               // 端末種別
        }

        /// <summary>
        /// GROUP1 is 0 and GROUP10 is 9, so a zero-based group index such as m_DspGrpNo casts
        /// straight to this enum. GetDataAreaMobile switches on the cast value and throws for any
        /// index outside 0 to 9.
        /// </summary>
        private enum enmDspGrpNo
        {
            GROUP1, GROUP2, GROUP3, GROUP4, GROUP5, GROUP6, GROUP7, GROUP8, GROUP9, GROUP10
        }


        /// <summary>
        /// CA設定種別データ
        /// </summary>
        private Dictionary<string, string> dicCastUM = new Dictionary<string, string>();
        /// <summary>
        /// CA設定種別データ
        /// </summary>
        private Dictionary<string, string> dicCastU = new Dictionary<string, string>();
        /// <summary>
        /// CA設定種別データ
        /// </summary>
        private Dictionary<string, string> dicCastUSip = new Dictionary<string, string>();
        /// <summary>
        /// CA設定種別データ
        /// </summary>
        private Dictionary<string, string> dicCastUMSip = new Dictionary<string, string>();
        /// <summary>
        /// 端末ごとの登録数一覧データ
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> m_SettingCount = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// 端末ごとのIP端末登録数一覧データ
        /// </summary>
        private Dictionary<string, List<string>> m_IPTermCount = new Dictionary<string, List<string>>();
        /// <summary>
        /// 画面表示グループ番号
        /// </summary>
        private int m_DspGrpNo;
        /// <summary>
        /// 番号行列CA設定端末列開始番号
        /// </summary>
        private string m_DspColSt = string.Empty;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListDoorphoneContactGroup(SQLiteConnection SqlConn)
        {
            // Any exception during construction is reported through MessageError and not rethrown,
            // so the form object is still created even if the grid was only partly built or the
            // events were never attached.
            try
            {
                SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::START:");

                // The four maps turn stored setting codes into display letters for the grid's cell
                // data maps. The UM maps turn 1 into U and 2 into M; the U maps accept only 1 as
                // U. Every map also maps empty to empty, so a blank cell stays valid.
                // InitializeGrid picks a UM variant only when the row device can multicast to a
                // master-station callee, and a Sip variant only when the callee accepts SIP server
                // settings.
                dicCastUM.Add(string.Empty, string.Empty);
                dicCastUM.Add("1", "U");
                dicCastUM.Add("2", "M");
                dicCastU.Add(string.Empty, string.Empty);
                dicCastU.Add("1", "U");
                dicCastUSip.Add(string.Empty, string.Empty);
                dicCastUSip.Add("1", "U");
                dicCastUMSip.Add(string.Empty, string.Empty);
                dicCastUMSip.Add("1", "U");
                dicCastUMSip.Add("2", "M");

                // Clearing the shared callee list makes the first InitializeGrid rebuild it from
                // the database. Later redraws through paging reuse the list, because
                // MakeColNumberList returns early when the list is not empty, so the column order
                // stays fixed while this screen is open.
                SSCommon.g_ColNumberList.Clear();

                // The designer controls, gdBase above all, must exist before InitializeGrid and
                // the event wiring below touch them.
                this.InitializeComponent();

                // グリッド初期化
                this.InitializeGrid(SqlConn, 0);
                // This replaces the grid's context menu with copy and paste items. It must come
                // before the Opening subscription further down, which attaches to whichever
                // ContextMenuStrip instance is in place at that moment.
                this.InitializeContextMenu();
                // The normal cell style takes the shared default font at 9 points, which overrides
                // the designer font for every cell that has no style of its own.
                this.gdBase.Styles[CellStyleEnum.Normal].Font = new Font(SSCommon.g_DefaultFont, 9f);
                // The designer allows vertical scrolling only. Both bars are needed here because
                // the callee and mobile columns run far past the frozen station columns.
                this.gdBase.ScrollBars = ScrollBars.Both;
                this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;

                // タイトル
                this.Text = MainDataList.TreeMenuNodes["CA_DP_CONTACT_GROUP01_VER3"].NodeText + "] - [" +SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

                // 表イベント登録
                this.gdBase.AfterEdit += this.gdBase_AfterEdit;
                // KeyDown handles delete, cut, copy and paste, and recounts totals after a paste.
                // SelChange keeps the shared current terminal number in sync with the cursor row.
                this.gdBase.KeyDown += this.gdBase_KeyDown;
                this.gdBase.SelChange += this.gdBase_SelChange;
                // Edit-key handling and edit validation go to handlers on the grid control itself,
                // not to this screen.
                this.gdBase.KeyDownEdit += this.gdBase.BaseGrid_KeyDownEdit;
                this.gdBase.MouseClick += this.gdBase_MouseClick;
                this.gdBase.ValidateEdit += this.gdBase.BaseGrid_ValidateEdit;
                // The Opening handler of the grid is bound to the menu built by
                // InitializeContextMenu. Assigning a new strip later would leave this subscription
                // on the old instance.
                this.gdBase.ContextMenuStrip.Opening += this.gdBase.BaseGrid_ContextMenuStrip_Opening;
                // フォームイベント登録
                this.Shown += this.ListDoorphoneContactGroup_Shown;

                // 列項目表示位置設定
                this.gdBase.SetColsTextAlign();

                // Control texts are set from the form name after the grid is built, so the header
                // texts written by InitializeGrid are already in place.
                SSCommon.SetControlText(this.Controls, this.Name);
                // The Load handler asks the parent form to check the column paging buttons for
                // this screen. It runs only when the form loads, after construction has finished.
                this.Load += this.ListDoorphoneContactGroup_Load;

                SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception ex)
            {
                // A construction failure is shown to the user and not rethrown, unlike
                // InitializeGrid, which both shows and rethrows its errors.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// グリッド初期化
        /// </summary>
        /// <param name="SqlConn">Ixgデータベース</param>
        /// <param name="intDspNo">グループ番号 0, 9:Group No 1～10 </param>
        private void InitializeGrid(SQLiteConnection SqlConn, int intDspNo)
        {
            // Rebuilds the whole grid for the zero-based group intDspNo. It resets the rows and
            // columns, writes the headers, adds one row per station on the current page, and then
            // gives every callee cell a data map and colour. Errors are shown and rethrown.
            // EndUpdate in the finally block always balances BeginUpdate, including on the early
            // return when no callee exists.
            try
            {
                SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::START");

                // BeginUpdate stops repainting during the many column and style changes. The
                // finally block ends it on every path.
                this.gdBase.BeginUpdate();

                // グリッドの行列数
                this.gdBase.Rows.Count = ROW_COUNT;                  // ROW_COUNT 行
                // Setting Rows.Count to 5 with 5 fixed rows removes every data row, so each
                // rebuild starts from the header rows alone. Rows 0 to 4 form the header, and
                // GetGridTermNo reads the callee caption from row 4.
                this.gdBase.Rows.Fixed = ROW_FIXED;                  // タイトル領域行数
                this.gdBase.Rows.Frozen = ROW_FROZEN;                // 固定域領域行数
                // The column count is reset to five using the row constant. The header helpers
                // append the total, callee and mobile columns. Frozen stays at 5 while cells are
                // filled and is raised to COL_FROZEN only at the end.
                this.gdBase.Cols.Count = ROW_FIXED;                  // ROW_FIXED 列
                this.gdBase.Cols.Fixed = 0;                         // 固定域
                this.gdBase.Cols.Frozen = ROW_FIXED;                 // 固定域領域列数

                // Later code looks up header columns by name, such as BI_NODE_NO, so these base
                // header columns must exist before any row data is written.
                this.gdBase.MakeHeader();

                // When no station can be a callee, the grid keeps only its header rows. The
                // warning is shown, and the finally block still calls EndUpdate.
                if (!this.MakeColNumberList(SqlConn))
                {
                    SSCommon.MessageWarning(MessageCommon.MsgComWarColsNotfound);
                    return;
                }

                //----------------------------------------------
                // 固定領域（タイトル欄）
                //----------------------------------------------
                switch (intDspNo)
                {
                    // Each case passes the two-digit group key and the one-based group number, so
                    // intDspNo 3 gives the GROUP04 key and 4. A value outside 0 to 9 matches no
                    // case, and the title, total and callee columns are then never built.
                    case 0:
                        DpContactGroupTitle(SqlConn, "CA_DP_CONTACT_GROUP01_VER3", 1);
                        break;
                    case 1:
                        DpContactGroupTitle(SqlConn, "CA_DP_CONTACT_GROUP02_VER3", 2);
                        break;
                    case 2:
                        DpContactGroupTitle(SqlConn, "CA_DP_CONTACT_GROUP03_VER3", 3);
                        break;
                    case 3:
                        DpContactGroupTitle(SqlConn, "CA_DP_CONTACT_GROUP04_VER3", 4);
                        break;
                    case 4:
                        DpContactGroupTitle(SqlConn, "CA_DP_CONTACT_GROUP05_VER3", 5);
                        break;
                    case 5:
                        DpContactGroupTitle(SqlConn, "CA_DP_CONTACT_GROUP06_VER3", 6);
                        break;
                    case 6:
                        DpContactGroupTitle(SqlConn, "CA_DP_CONTACT_GROUP07_VER3", 7);
                        break;
                    case 7:
                        DpContactGroupTitle(SqlConn, "CA_DP_CONTACT_GROUP08_VER3", 8);
                        break;
                    case 8:
                        DpContactGroupTitle(SqlConn, "CA_DP_CONTACT_GROUP09_VER3", 9);
                        break;
                    case 9:
                        DpContactGroupTitle(SqlConn, "CA_DP_CONTACT_GROUP10_VER3", 10);
                        break;
                }

                // 携帯呼出
                SetMobileHeader(intDspNo);

                //----------------------------------------------
                // データ域
                //----------------------------------------------
                for (int ctrRowCnt = 0; ctrRowCnt < this.gdBase.Rows.Count; ctrRowCnt++)
                {
                    // Only the five header rows exist at this point, so merging is turned on for
                    // the header alone and not for the data rows added below.
                    this.gdBase.Rows[ctrRowCnt].AllowMerging = true;
                }

                var intRowCnt = this.gdBase.Rows.Count;
                var TDataList = new TerminalDataList();
                TerminalBaseDataList TBDataList = null;
                var strDeviceType = string.Empty;
                var strKeyName = string.Empty;
                var boolExistsRow = false;
                // m_SettingCount is rebuilt on every redraw. DpContactGroupData and SetMobileData
                // refill it row by row, and SetTotalCount reads it after later edits.
                m_SettingCount.Clear();

                // All terminals and all mobile-call contact rows are loaded once here and handed
                // to the per-row helpers, so there is no query per row.
                List<M_TERM> termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(SqlConn);

                List<T_DP_CONTACT> oldMobileCallRoomList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_DP_CONTACT>(SqlConn);

                // ページ表示対象行取得
                SystemDataList.TermTouRoom[] rowTerms
                    = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);

                // GetTermDispRowsIndex narrows the filtered station list to the current row page.
                // The loop then adds one grid row for each station from startIndex up to, but not
                // including, endIndex.
                int startIndex = 0;
                int endIndex = 0;
                SSCommon.GetTermDispRowsIndex(ref startIndex, ref endIndex, rowTerms.Length);
                for (int i = startIndex; i < endIndex; i++)
                {
                    // The row station's number is the key for every lookup in this iteration: its
                    // settings, its base data and its device type.
                    string RowTermNo = rowTerms[i].TERM_NO_CD;

                    // TDataList is reset before each read, so settings from the previous station
                    // never carry over into this row.
                    SSCommon.SettingDataInit(ref TDataList);
                    SSCommon.IsDBDataMinimumRead(SqlConn, RowTermNo, ref TDataList, "CA_DP_CONTACT_GROUP01_VER3");
                    // The device type's key name chooses the group dictionary in
                    // DpContactGroupData and the data maps in the styling pass.
                    TBDataList = MainDataList.TerminalBaseList[RowTermNo];
                    strDeviceType = TBDataList.TerminalData["BI_DEVICE_TYPE"];
                    strKeyName = MainDataList.DeviceTypes[strDeviceType].KeyName;

                    // The new row is the last one, so its index is Count - 1. MakeHeaderData fills
                    // the station columns, including BI_NODE_NO, before the data helpers run.
                    this.gdBase.Rows.Add();
                    intRowCnt = this.gdBase.Rows.Count - 1;

                    this.gdBase.MakeHeaderData(SqlConn, intRowCnt, TBDataList, SSCommon.TryParseInt32(TBDataList.TerminalData["CONS_NUMBER"]));

                    // データ部
                    this.DpContactGroupData(intDspNo + 1, intRowCnt, TDataList, TBDataList, strKeyName);
                    // boolExistsRow records whether at least one added row is visible. At the end
                    // of the method it decides whether the no-terminal message is shown.
                    if (this.gdBase.Rows[intRowCnt].Visible)
                    {
                        boolExistsRow = true;
                    }

                    // SetMobileData must run after DpContactGroupData, because it adds one to the
                    // total that DpContactGroupData wrote. DpGroupRoomBtnGridStyle runs last,
                    // because it reads the back colour SetMobileData may give the mobile button
                    // cell.
                    SetMobileData(SqlConn, intRowCnt, intDspNo, RowTermNo, termList, oldMobileCallRoomList);
                    this.DpGroupRoomBtnGridStyle(SqlConn, intRowCnt, intDspNo, RowTermNo, termList);
                }

                // 編集行用の列
                this.gdBase.Cols.Add();
                // The hidden EDIT_ROW column marks rows whose mobile-call room was changed in the
                // dialog, and SaveCallMobile writes only rows where it is true. Because it is the
                // last column, the styling loop below stops at Count - 1 and the clear ranges in
                // the paging methods stop at Count - 2.
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].Visible = false;

                // With Cols.Fixed at 0 and Frozen at 5, the styling pass starts at column 5. Rows
                // start at 5, the first data row.
                int colIndex = this.gdBase.Cols.Fixed + this.gdBase.Cols.Frozen;
                int rowIndex = this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen;

                string strColkey = string.Empty;
                string tmpColValue = string.Empty;
                string colName = string.Empty;
                string addData57 = string.Empty;
                string addValData = string.Empty;
                string addMobileData5 = string.Empty;
                string addMobileVal = string.Empty;
                // Of the five outs, only the fifth is used below: the current group's room button
                // column, which the pass skips.
                this.GetKeyName(intDspNo, out colName, out addData57, out addValData, out addMobileData5, out addMobileVal);

                int colBiNodeNoIndex = this.gdBase.Cols["BI_NODE_NO"].Index;
                // 登録済み端末の個数取得用
                for (int i = rowIndex; i < this.gdBase.Rows.Count; i++)
                {
                    // The station number is read back from each grid row. The pass therefore
                    // covers exactly the rows that were added, in grid order.
                    tmpColValue = SSCommon.TryParseString(this.gdBase.GetData(i, colBiNodeNoIndex));
                    // 端末
                    SSCommon.SettingDataInit(ref TDataList);
                    SSCommon.IsDBDataMinimumRead(SqlConn, tmpColValue, ref TDataList, "CA_DP_CONTACT_GROUP01_VER3");
                    TBDataList = MainDataList.TerminalBaseList[tmpColValue];
                    strDeviceType = TBDataList.TerminalData["BI_DEVICE_TYPE"];
                    strKeyName = MainDataList.DeviceTypes[strDeviceType].KeyName;

                    // AutomaticRegistration is built once per row station. For each callee it
                    // decides whether the cell is locked as uneditable.
                    var autoReg = new MethodCommon.AutomaticRegistration(SqlConn, tmpColValue);
                    // CA設定端末
                    for (int colCaCount = colIndex; colCaCount < this.gdBase.Cols.Count - 1; colCaCount++)
                    {
                        // Every column from 5 up to just before EDIT_ROW is checked by name, so
                        // total, mobile and button columns are filtered out first.
                        strColkey = this.gdBase.Cols[colCaCount].Name;
                        
                        // 呼出許可列か（携帯呼出は除く）
                        if (IsMobileCallKey(strColkey))
                        {
                            // The mobile-call room columns, four per group, hold room text rather
                            // than call codes, so they get no data map and no colouring here.
                            continue;
                        }

                        CellRange gridRange = this.gdBase.GetCellRange(i, colCaCount);
                        // Total columns only get centred text. Their value is the count written by
                        // DpContactGroupData and raised by SetMobileData.
                        if (strColkey.Contains("CA_DP_CONTACT_GROUP_VER3_TOTAL"))
                        {
                            gridRange.StyleNew.TextAlign = TextAlignEnum.CenterCenter;
                            continue;
                        }

                        // The room button column is skipped because it is made into a select
                        // button elsewhere and holds no call code.
                        if (strColkey.Equals(addMobileVal))
                        {
                            continue;
                        }

                        CellStyle gridStyle = gridRange.Style;

                        // The callee number comes from the column's caption in header row 4, as
                        // parsed by GetGridTermNo.
                        var rowTermNo = GetGridTermNo(colCaCount);
                        // A cell that already has its own style was coloured by DpContactGroupData
                        // (the station itself or a callee it cannot call). It keeps that colour
                        // and gets no data map.
                        if (gridStyle != null)
                        {
                            continue;
                        }

                        gridRange.StyleNew.TextAlign = TextAlignEnum.CenterCenter;

                        // 端末から操作不可
                        if (autoReg.JudgeColAutoLevel(rowTermNo) == EnmColAutoLevel.uneditable)
                        {
                            // 操作不可色
                            this.gdBase.SetCellDataMap_SIP(this.dicCastUMSip, i, colCaCount, TDataList, rowTermNo, intDspNo, strKeyName);
                            // An uneditable callee still gets the SIP data map, so any stored
                            // value is displayed. The grey back colour then makes the Delete key,
                            // AfterEdit, MouseClick and IsConsistency all skip the cell.
                            gridRange.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            continue;
                        }
                        // IP端末は操作可能（IP端末一覧ボタンからの編集もできる）
                        else if (MainDataList.IPTerminalList.ContainsKey(rowTermNo))
                        {
                            // IP terminal callees use the U-only map, so the only value that can
                            // be chosen is 1.
                            this.gdBase.SetCellDataMap_IP(this.dicCastU, i, colCaCount);
                            continue;
                        }

                        if (MainDataList.TerminalBaseList.ContainsKey(rowTermNo))
                        {
                            // 端末異端判別
                            bool boolMliti = false;
                            // Device type, key name and node-number length of the callee decide
                            // the data map and the digit check below.
                            TerminalBaseDataList TBDataList2 = MainDataList.TerminalBaseList[rowTermNo];
                            string deviceType = SSCommon.TBDataListRead(TBDataList2, "BI_DEVICE_TYPE");
                            string rowDeviceType = MainDataList.DeviceTypes[deviceType].KeyName;
                            int termNoLength = SSCommon.TBDataListRead(TBDataList2, "BI_NODE_NO").Length;

                            // boolMliti is true only when the row device can multicast and the
                            // callee is a master station. It widens the choice from U to U or M.
                            if (Device.CanMultiCast(strKeyName) && Device.IsMasterStation(rowDeviceType))
                            {
                                boolMliti = true;
                            }

                            // 設定対象外のSIP端末は制限事項に乗っ取った情報へ書き換え
                            if (Device.CanSipServerSetting(rowDeviceType) == false)
                            {
                                // Callees that do not accept SIP server settings get a plain IP
                                // map. Callees that do get a SIP map, which also receives the row
                                // settings, the callee number, the group index and the row key
                                // name.
                                if (boolMliti == true)
                                {
                                    this.gdBase.SetCellDataMap_IP(this.dicCastUM, i, colCaCount);
                                }
                                else
                                {
                                    this.gdBase.SetCellDataMap_IP(this.dicCastU, i, colCaCount);
                                }
                            }
                            else
                            {
                                // 設定対象
                                if (boolMliti == true)
                                {
                                    this.gdBase.SetCellDataMap_SIP(this.dicCastUMSip, i, colCaCount, TDataList, rowTermNo, intDspNo, strKeyName);
                                }
                                else
                                {
                                    this.gdBase.SetCellDataMap_SIP(this.dicCastUSip, i, colCaCount, TDataList, rowTermNo, intDspNo, strKeyName);
                                }
                            }

                            // 端末の最大桁数を超える場合グレーアウトさせる
                            if (Device.TermNoDigitMax(strKeyName) < termNoLength)
                            {
                                // A callee whose node number has more digits than TermNoDigitMax
                                // allows for the row device is greyed after its map is set. For
                                // example, a callee number of length 5 under a device that allows
                                // 4 is locked.
                                gdBase.GetCellRange(i, colCaCount).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                continue;
                            }
                        }
                    }
                }

                // Columns 0 to 9 are frozen only after styling, so the station columns stay in
                // view while the callee columns scroll.
                this.gdBase.Cols.Frozen = COL_FROZEN;

                // The not-found message is skipped while SSCommon.g_Opening is set, and also when
                // at least one added row is visible.
                if (!boolExistsRow && !SSCommon.g_Opening)
                {
                    SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
                }

                SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::END  :");

                return;
            }
            catch (Exception ec)
            {
                // The error is shown here and then rethrown, so callers such as DispRoomSelect and
                // the paging methods also receive it.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ec);
                throw;
            }
            finally
            {

                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// グリッド指定位置へ移動
        /// </summary>
        /// <param name="strColName"></param>
        public void LinkMove(string strColName)
        {
            // An empty name is treated as a request to scroll to the current group's total column.
            if (string.IsNullOrEmpty(strColName))
            {
                strColName = "CA_DP_CONTACT_GROUP_VER3_TOTAL";
            }

            if (strColName == "CA_DP_CONTACT_GROUP_VER3_TOTAL")
            {
                // Total columns are named with an underscore and the one-based group number, so
                // m_DspGrpNo 2 looks up CA_DP_CONTACT_GROUP_VER3_TOTAL_3. LeftCol is set to the
                // column after it, which puts the next column at the left edge.
                this.gdBase.LeftCol = this.gdBase.Cols[strColName + "_" + (this.m_DspGrpNo + 1)].Index + 1;
            }
            else
            {
                // For any other name, the view scrolls to the current group's mobile tower-number
                // column, the first out of GetKeyName.
                string strDataAreaKey, addData57, strAddDataVal, addMobileData5, addMobileVal;
                this.GetKeyName(this.m_DspGrpNo, out strDataAreaKey, out addData57, out strAddDataVal, out addMobileData5,out addMobileVal);

                this.gdBase.LeftCol = this.gdBase.Cols[strDataAreaKey].Index;
            }
        }


        /// <summary>
        /// 表示グループ切替処理(通常2～いずれかのGroup間の動き)
        /// </summary>
        /// <param name="SqlConn">データベース接続変数</param>
        /// <param name="intChgNo">切替先グループ番号</param>
        public bool DispChange(SQLiteConnection SqlConn, int intChgNo)
        {
            // The result is false only when PrepareChgDsp on the parent declines. In that case the
            // parent's previous combo index is set back to the current group and nothing is
            // redrawn.
            var blRgl = true;
            // The cast is made before the try block, so a hosting form that is not a Parent throws
            // straight to the caller.
            var BaseForm = (Parent)this.ParentForm;

            try
            {
                // This outer BeginUpdate wraps the one inside InitializeGrid, so nothing repaints
                // until this method's finally block has run.
                this.gdBase.BeginUpdate();

                // 切り替え先画面に必要な情報を読み込み
                if (BaseForm.PrepareChgDsp(SqlConn))
                {
                    BaseForm.CreateDispChangeMessage();
                    // Data cells from row 5 and column 9 up to the column before EDIT_ROW are
                    // cleared before the rebuild, including styles, so no colour from the old
                    // group carries over.
                    this.gdBase.GetCellRange(ROW_FIXED, 9, this.gdBase.Rows.Count - 1, this.gdBase.Cols.Count - 2).Clear(ClearFlags.All);
                    this.InitializeGrid(SqlConn, intChgNo);
                    SSCommon.SetRowGridCursor(gdBase);
                    // m_DspGrpNo is updated only after the rebuild has succeeded. If
                    // InitializeGrid throws, the screen keeps its old group number.
                    m_DspGrpNo = intChgNo;
                }
                else
                {
                    BaseForm.m_SelLinkPanelComboPrevIndex = m_DspGrpNo;
                    blRgl = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                BaseForm.EndDispChangeMessage();
                this.gdBase.EndUpdate();
            }

            return blRgl;
        }

        /// <summary>
        /// 表示グループ切替処理(xN以外の動き)
        /// </summary>
        /// <param name="SqlConn">データベース接続変数</param>
        public void DispChange(SQLiteConnection SqlConn)
        {
            // This redraws the current group and callee window after PrepareChgDsp agrees, without
            // the change message that the other switch methods show.
            var BaseForm = (Parent)this.ParentForm;

            try
            {
                this.gdBase.BeginUpdate();

                // 切り替え先画面に必要な情報を読み込み
                if (BaseForm.PrepareChgDsp(SqlConn))
                {
                    this.gdBase.GetCellRange(ROW_FIXED, 9, this.gdBase.Rows.Count - 1, this.gdBase.Cols.Count - 2).Clear(ClearFlags.All);
                    this.InitializeGrid(SqlConn, m_DspGrpNo);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// 表示切替処理(CA設定端末、[前へ]ボタン押下時)
        /// </summary>
        /// <param name="SqlConn">データベース接続変数</param>
        public void ColPrev(SQLiteConnection SqlConn)
        {
            var BaseForm = (Parent)this.ParentForm;

            try
            {
                // The interval is the number of callee columns on one page. DpContactGroupTitle
                // uses the same setting to decide where the window ends.
                int iCols_interval_Contact_Group = MainDataList.SupportData.iCols_interval_Contact_Group;

                this.gdBase.BeginUpdate();

                // 切り替え先画面に必要な情報を読み込み
                if (BaseForm.PrepareChgDsp(SqlConn))
                {

                    // The offset moves back one page and stops at 0. With an interval of 10,
                    // offset 15 becomes 5, while offsets 10 and 8 both become 0.
                    if ((SSCommon.g_TerminalDispColsOffset - iCols_interval_Contact_Group) > 0)
                    {
                        SSCommon.g_TerminalDispColsOffset -= iCols_interval_Contact_Group;
                    }
                    else
                    {
                        SSCommon.g_TerminalDispColsOffset = 0;
                    }
                    // m_DspColSt holds the first callee number of the window. DpContactGroupTitle
                    // starts its headers from this number whenever it is not empty.
                    m_DspColSt = SSCommon.g_ColNumberList[SSCommon.g_TerminalDispColsOffset];

                    BaseForm.CreateDispChangeMessage();
                    this.gdBase.GetCellRange(ROW_FIXED, 9, this.gdBase.Rows.Count - 1, this.gdBase.Cols.Count - 2).Clear(ClearFlags.All);
                    this.InitializeGrid(SqlConn, m_DspGrpNo);
                    SSCommon.SetRowGridCursor(gdBase);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                BaseForm.EndDispChangeMessage();
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// 表示切替処理(CA設定端末、[次へ]ボタン押下時)
        /// </summary>
        /// <param name="SqlConn">データベース接続変数</param>
        public void ColNext(SQLiteConnection SqlConn)
        {
            var BaseForm = (Parent)this.ParentForm;

            try
            {
                int iCols_interval_Contact_Group = MainDataList.SupportData.iCols_interval_Contact_Group;

                this.gdBase.BeginUpdate();

                // 切り替え先画面に必要な情報を読み込み
                if (BaseForm.PrepareChgDsp(SqlConn))
                {
                    // The offset moves forward one page, for example from 0 to 10 with an interval
                    // of 10. An offset at or past the list count makes the indexer on the next
                    // line throw, and the rethrowing catch passes that to the caller.
                    SSCommon.g_TerminalDispColsOffset += iCols_interval_Contact_Group;
                    m_DspColSt = SSCommon.g_ColNumberList[SSCommon.g_TerminalDispColsOffset];

                    BaseForm.CreateDispChangeMessage();
                    this.gdBase.GetCellRange(ROW_FIXED, 9, this.gdBase.Rows.Count - 1, this.gdBase.Cols.Count - 2).Clear(ClearFlags.All);
                    this.InitializeGrid(SqlConn, m_DspGrpNo);
                    SSCommon.SetRowGridCursor(gdBase);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                BaseForm.EndDispChangeMessage();
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// 表示切替処理(CA設定端末列番号ボタン押下時)
        /// </summary>
        /// <param name="SqlConn">データベース接続変数</param>
        /// <param name="strNo">端末番号</param>
        public void ColDisp(SQLiteConnection SqlConn, string strNo)
        {
            var BaseForm = (Parent)this.ParentForm;

            try
            {
                this.gdBase.BeginUpdate();

                // 切り替え先画面に必要な情報を読み込み
                if (BaseForm.PrepareChgDsp(SqlConn))
                {
                    // The entered number must exist as a terminal and must also be in the callee
                    // list. Each failure shows a warning and returns, leaving the offset and the
                    // grid as they were, while the finally block still ends the update.
                    M_TERM term = M_TERM.SelectFetchByTermNo(SqlConn, strNo).FirstOrDefault();
                    if (term == null)
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgComWarTermNotFound);
                        return;
                    }

                    if (!SSCommon.g_ColNumberList.Contains(strNo))
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgComWarTermNotPermit);
                        return;
                    }

                    // The offset jumps to the position of the entered number, so the window starts
                    // there. A number at index 23 shows callees 23 onward, up to one interval.
                    SSCommon.g_TerminalDispColsOffset
                        = SSCommon.g_ColNumberList.IndexOf(strNo);
                    m_DspColSt = strNo;

                    BaseForm.CreateDispChangeMessage();
                    this.gdBase.GetCellRange(ROW_FIXED, 9, this.gdBase.Rows.Count - 1, this.gdBase.Cols.Count - 2).Clear(ClearFlags.All);
                    this.InitializeGrid(SqlConn, m_DspGrpNo);
                    SSCommon.SetRowGridCursor(gdBase);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                BaseForm.EndDispChangeMessage();
                this.gdBase.EndUpdate();
            }
        }


        /// <summary>
        /// 表のヘッダ部を作る
        /// </summary>
        /// <param name="strColkey">列キー</param>
        /// <param name="GroupNo">グループNo</param>
        private void DpContactGroupTitle(SQLiteConnection SqlConn, string strColkey, int GroupNo)
        {
            // Builds the headers for the one-based group: the total column, the room button
            // column, and one column per callee in the current window. Each callee column gets a
            // caption that GetGridTermNo can parse.
            try
            {
                SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::START:strColkey:GroupNo=[" + strColkey + ":" + GroupNo + "]");

                int intDspofst = MainDataList.SupportData.iCols_interval_Contact_Group;

                // The helper names the new total column as the key plus the group number with no
                // separator, for example ..._TOTAL3. Both lines that follow depend on that name.
                this.gdBase.MakeListHeaderCode3("CA_DP_CONTACT_GROUP_VER3_TOTAL", SSCommon.TryParseString(GroupNo));
                this.gdBase.SetData(2, this.gdBase.Cols.Count - 1, MainDataList.HeaderCaptions["CA_DP_CONTACT_GROUP_VER3_TOTAL"].Code3);
                // The total column is renamed to the underscore form, ..._TOTAL_3, which is the
                // name every other method uses to read and write totals.
                this.gdBase.Cols[this.gdBase.Cols["CA_DP_CONTACT_GROUP_VER3_TOTAL" + SSCommon.TryParseString(GroupNo)].Index].Name
                    = "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(GroupNo);
                this.gdBase.Cols[this.gdBase.Cols["CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(GroupNo)].Index].StyleNew.BackColor = SSConst.m_TitleGridColor;

                string addDataKey57, addData57, addValData, addMobileData5, addMobileVal;
                // GetKeyName takes a zero-based index, hence GroupNo - 1. Only the fifth out is
                // used here: the room button column, which gets the title colour and has sorting
                // and filtering turned off.
                this.GetKeyName(GroupNo - 1, out addDataKey57, out addData57, out addValData, out addMobileData5, out addMobileVal);
                this.gdBase.MakeListHeaderCode3(addMobileVal);
                this.gdBase.Cols[addMobileVal].StyleNew.BackColor = SSConst.m_TitleGridColor;
                this.gdBase.Cols[addMobileVal].AllowSorting = false;
                this.gdBase.Cols[addMobileVal].AllowFiltering = AllowFiltering.None;

                TerminalBaseDataList TBData = null;
                int intStrSet = 0;
                int intStrSetEnd = 0;
                string strSetValue = string.Empty;

                // 列番号指定前（戻り押下時、画面表示直後）
                if (string.IsNullOrEmpty(this.m_DspColSt))
                {
                    // This branch runs on the first draw, when m_DspColSt is still empty. It
                    // records the start number from the shared offset, but the window itself is
                    // built from index 0 (intStrSet stays 0).
                    this.m_DspColSt = SSCommon.g_ColNumberList[SSCommon.g_TerminalDispColsOffset];

                    // The window holds at most intDspofst callees counted from index 0. With 25
                    // callees and an interval of 10 the end index is 9; with 6 callees it is 5.
                    if (SSCommon.g_ColNumberList.Count < intDspofst)
                    {
                        intStrSetEnd = SSCommon.g_ColNumberList.Count - 1;
                    }
                    else
                    {
                        intStrSetEnd = intDspofst - 1;
                    }

                    // Tower and room info is keyed by terminal number. A callee with no entry
                    // makes the dictionary indexer throw, and a duplicate terminal number makes
                    // ToDictionary throw.
                    var EntitysDic = SystemDataList.TouRoomInfoGet(SqlConn).ToDictionary(k => k.Term.TERM_NO_CD, v => v);

                    // ヘッダに棟、部屋、端末番号、端末名称, 端末設定を表示
                    for (int ctrRow = intStrSet; ctrRow <= intStrSetEnd; ctrRow++)
                    {
                        // The caption is tower / room / terminal number. Registered terminals then
                        // add their device name and type name; IP terminals add their name and the
                        // IP terminal label. For example '1 / 101 / 0005 / Name / Type'.
                        // GetGridTermNo later takes the third part as the callee number.
                        strSetValue = string.Join(" / ", EntitysDic[SSCommon.g_ColNumberList[ctrRow]].TOU_NO_CD ?? string.Empty, EntitysDic[SSCommon.g_ColNumberList[ctrRow]].ROOM_NO_CD ?? string.Empty, SSCommon.g_ColNumberList[ctrRow]);
                        if (MainDataList.TerminalBaseList.ContainsKey(SSCommon.g_ColNumberList[ctrRow]))
                        {
                            TBData = MainDataList.TerminalBaseList[SSCommon.g_ColNumberList[ctrRow]];

                            strSetValue = string.Join(" / ", strSetValue,
                                            SSCommon.TBDataListRead(TBData, "BI_DEVICE_NAME"),
                                            MainDataList.DeviceTypes[SSCommon.TBDataListRead(TBData, "BI_DEVICE_TYPE")].TypeName);
                        }
                        else if (MainDataList.IPTerminalList.ContainsKey(SSCommon.g_ColNumberList[ctrRow]))
                        {
                            TBData = MainDataList.IPTerminalList[SSCommon.g_ColNumberList[ctrRow]];

                            strSetValue = string.Join(" / ", strSetValue,
                                                      SSCommon.TBDataListRead(TBData, "SI_IP_TERMINAL_NAME"),
                                                      SSConstLanguage.LanguageData.DlgGridIpTermType);
                        }

                        // The helper names the column as the key plus the caption. It is renamed
                        // with an underscore, so every callee column name contains the group key
                        // that DpContactGroupData matches with Contains.
                        this.gdBase.MakeListHeaderCode5(strColkey, strSetValue);
                        this.gdBase.Cols[strColkey + strSetValue].Name = strColkey + "_" + strSetValue;
                    }
                }
                else
                {
                    // A start number that is no longer in the callee list shows a warning, and no
                    // callee headers are built.
                    if (!SSCommon.g_ColNumberList.Contains(this.m_DspColSt))
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgComWarNextNotFound);
                        return;
                    }

                    // The loop finds the start index and clamps the end to the last element. With
                    // 25 callees and an interval of 10, start 20 ends at 24 because 30 exceeds 25,
                    // while start 10 ends at 19.
                    for (int ctrColOff = 0; ctrColOff < SSCommon.g_ColNumberList.Count; ctrColOff++)
                    {
                        if (SSCommon.g_ColNumberList.ElementAt(ctrColOff).Equals(this.m_DspColSt))
                        {
                            intStrSet = ctrColOff;

                            if (intStrSet + intDspofst > SSCommon.g_ColNumberList.Count)
                            {
                                intStrSetEnd = SSCommon.g_ColNumberList.Count - 1;
                                break;
                            }
                            else
                            {
                                intStrSetEnd = (intStrSet + intDspofst) - 1;
                                break;
                            }
                        }
                    }

                    var EntitysDic = SystemDataList.TouRoomInfoGet(SqlConn).ToDictionary(k => k.Term.TERM_NO_CD, v => v);

                    // ヘッダに棟、部屋、端末番号、端末名称, 端末設定を表示
                    for (int ctrRow = intStrSet; ctrRow <= intStrSetEnd; ctrRow++)
                    {
                        // The caption is built the same way as in the first branch, so
                        // GetGridTermNo parses the callee number from either branch in the same
                        // way.
                        strSetValue = string.Join(" / ", EntitysDic[SSCommon.g_ColNumberList[ctrRow]].TOU_NO_CD ?? string.Empty, EntitysDic[SSCommon.g_ColNumberList[ctrRow]].ROOM_NO_CD ?? string.Empty, SSCommon.g_ColNumberList[ctrRow]);
                        if (MainDataList.TerminalBaseList.ContainsKey(SSCommon.g_ColNumberList[ctrRow]))
                        {
                            TBData = MainDataList.TerminalBaseList[SSCommon.g_ColNumberList[ctrRow]];

                            strSetValue = string.Join(" / ", strSetValue,
                                            SSCommon.TBDataListRead(TBData, "BI_DEVICE_NAME"),
                                            MainDataList.DeviceTypes[SSCommon.TBDataListRead(TBData, "BI_DEVICE_TYPE")].TypeName);
                        }
                        else if (MainDataList.IPTerminalList.ContainsKey(SSCommon.g_ColNumberList[ctrRow]))
                        {
                            TBData = MainDataList.IPTerminalList[SSCommon.g_ColNumberList[ctrRow]];

                            strSetValue = string.Join(" / ", strSetValue,
                                                      SSCommon.TBDataListRead(TBData, "SI_IP_TERMINAL_NAME"),
                                                      SSConstLanguage.LanguageData.DlgGridIpTermType);
                        }

                        this.gdBase.MakeListHeaderCode5(strColkey, strSetValue);
                        this.gdBase.Cols[strColkey + strSetValue].Name = strColkey + "_" + strSetValue;
                    }
                }

                SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 表のデータ部を作る
        /// </summary>
        /// <param name="GroupNo">グループNo表示用(1開始)</param>
        /// <param name="intRowCnt">表の行位置</param>
        /// <param name="TDataList">端末情報</param>
        /// <param name="TBDataList">端末基本情報</param>
        /// <param name="strKeyName">使用種別</param>
        private void DpContactGroupData(int GroupNo, int intRowCnt, TerminalDataList TDataList, TerminalBaseDataList TBDataList, string strKeyName)
        {
            // Fills one row's callee cells for the one-based group. Stored call codes go into the
            // matching columns, the row's own column and callees it cannot call are greyed, and
            // the total column gets the number of stored callees with code 1 or 2.
            try
            {
                // 通話先情報 通話先端末番号(Key) 通話許可(value:0番目)
                // 通話先情報が取得する通話先端末一覧をArrayで取得
                string[] possibleTermList = null;
                var groupContactDic = new Dictionary<string, List<string>>();
                string strCntName = string.Empty;
                // The zero-fill width comes from COL_FROZEN, whose value 10 also equals the number
                // of groups, so the key built below matches the CA_DP_CONTACT_GROUPnn_VER3 header
                // keys.
                int maxDigit = SSCommon.GetMaximumNumberOfDisplayDigits(COL_FROZEN);

                // The keys are callee terminal numbers. Each value list holds the call code at
                // index 0 and a flag at index 1, which the IP count pass below tests for '1'.
                groupContactDic = SSCommon.GetDpContactGroup(TDataList, SSCommon.TryParseString(GroupNo), strKeyName);
                possibleTermList = groupContactDic.Keys.ToArray();

                strCntName = "CA_DP_CONTACT_GROUP" + SSCommon.ZeroFillFormat(GroupNo, maxDigit) + "_VER3";

                // boolIXAD is true when the row station's release type is 'IX'. It skips the IP
                // count pass and switches which callee device types are allowed.
                bool boolIXAD = (SSCommon.ChkReleaseType(TBDataList) == "IX");

                string strDispTermNo = string.Empty;
                string strBiNodeNo = SSCommon.TBDataListRead(TBDataList, "BI_NODE_NO");
                string strDeviceTypeOwn = string.Empty;
                string strCallDeviceType = string.Empty;
                string strCallKeyName = string.Empty;
                string strBiNodeNoToCall = string.Empty;
                string errChkValue = string.Empty;
                string ipTermNo = string.Empty;
                int totalSetCount = 0;

                var callSettingDic = new Dictionary<string, string>();

                // CA設定端末数 - セット件数計算で使用 編集中の端末IP端末の通話先数格納
                if (this.m_IPTermCount.ContainsKey(strBiNodeNo))
                {
                    // The row's IP callee list is emptied, not removed, so a station drawn again
                    // in a redraw starts its count from zero.
                    this.m_IPTermCount[strBiNodeNo].Clear();
                }

                if (!boolIXAD)
                {
                    // On non-IX rows, every IP terminal callee is listed, and other callees only
                    // when their flag is '1'. Each listed callee that gets a filled column below
                    // is removed again, so the list ends up holding flagged callees that have no
                    // column in the current window, which IpPbxCountChk counts.
                    for (int ctr1 = 0; ctr1 < possibleTermList.Length; ctr1++)
                    {
                        ipTermNo = possibleTermList[ctr1];
                        if (MainDataList.IPTerminalList.ContainsKey(ipTermNo))
                        {
                            if (this.m_IPTermCount.ContainsKey(strBiNodeNo))
                            {
                                this.m_IPTermCount[strBiNodeNo].Add(ipTermNo);
                            }
                            else
                            {
                                this.m_IPTermCount.Add(strBiNodeNo, new List<string>());
                                this.m_IPTermCount[strBiNodeNo].Add(ipTermNo);
                            }
                        }
                        else
                        {
                            if (groupContactDic[ipTermNo][1] == "1")
                            {
                                if (this.m_IPTermCount.ContainsKey(strBiNodeNo))
                                {
                                    this.m_IPTermCount[strBiNodeNo].Add(ipTermNo);
                                }
                                else
                                {
                                    this.m_IPTermCount.Add(strBiNodeNo, new List<string>());
                                    this.m_IPTermCount[strBiNodeNo].Add(ipTermNo);
                                }
                            }
                        }
                    }
                }

                // The row device's own key name is needed for the rule that allows IX-DA and IX-BA
                // callees only on IX-RS rows.
                strDispTermNo = SSCommon.TBDataListRead(TBDataList, "BI_DEVICE_TYPE");
                strDeviceTypeOwn = MainDataList.DeviceTypes[strDispTermNo].KeyName;

                // Columns after the frozen ones are scanned (index 6 onward while Frozen is 5).
                // Only columns whose name contains this group's key are filled.
                for (int colNum = this.gdBase.Cols.Frozen + 1; colNum < this.gdBase.Cols.Count; colNum++)
                {
                    if (this.gdBase.Cols[colNum].Name.Contains(strCntName))
                    {
                        // 端末情報
                        strBiNodeNoToCall = this.GetGridTermNo(colNum);

                        // Master端末自身
                        if (strBiNodeNo.Equals(strBiNodeNoToCall))
                        {
                            // The row station's own column is greyed, because a station is never
                            // its own callee.
                            this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[colNum].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            continue;
                        }

                        // 端末から操作不可
                        if (MainDataList.TerminalBaseList.ContainsKey(strBiNodeNoToCall))
                        {
                            // The callee device's key name is converted before the checks below.
                            // Callees that are not registered terminals, such as IP terminals,
                            // skip these checks entirely.
                            strCallDeviceType = MainDataList.TerminalBaseList[strBiNodeNoToCall].TerminalData["BI_DEVICE_TYPE"];
                            strCallKeyName = Device.DeviceTypeConvertAKM(MainDataList.DeviceTypes[strCallDeviceType].KeyName);

                            // IXADの場合 部屋セットに合わせて親機へ設定可能なデバイスタイプを絞る
                            if (boolIXAD)
                            {
                                // 通話できない（玄関子機等）
                                if (!Device.CanCalleeByDoorSubStations(strCallKeyName))
                                {
                                    // On IX rows, a callee whose device type cannot be called by
                                    // door sub stations is greyed and left empty.
                                    this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[colNum].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    continue;
                                }
                            }
                            else
                            {
                                // IXシングル配下は通話先がIX-DA, IX-BAだと設定不可
                                if (strDeviceTypeOwn.Equals("IX-RS") == false)
                                {
                                    // On non-IX rows whose own device is not IX-RS, IX-DA and
                                    // IX-BA callees are greyed and left empty.
                                    if (strCallKeyName.Equals("IX-DA") || strCallKeyName.Equals("IX-BA"))
                                    {
                                        this.gdBase.GetCellRange(intRowCnt, this.gdBase.Cols[colNum].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                        continue;
                                    }
                                }
                            }
                        }

                        // 設定
                        if (GroupNo == COL_FROZEN && boolIXAD != false)
                        {
                            // Group 10 on IX rows reads its codes from ContactCallDoor_NewIX2
                            // instead of the group dictionary. COL_FROZEN's value 10 serves as
                            // that group number.
                            if (possibleTermList.Contains(strBiNodeNoToCall))
                            {
                                errChkValue = TDataList.ContactCallDoor_NewIX2[strBiNodeNoToCall][0];
                                // The stored code goes into the cell by column name. A callee that
                                // is not in the list is left untouched, so the cell stays blank
                                // after the clear done before the rebuild.
                                this.gdBase.SetData(intRowCnt, this.gdBase.Cols[colNum].Name, errChkValue);

                                // IP端末数設定の場合IP端末数カウントを減らす
                                if (this.m_IPTermCount.ContainsKey(strBiNodeNo))
                                {
                                    if (this.m_IPTermCount[strBiNodeNo].Contains(strBiNodeNoToCall))
                                    {
                                        // A callee that now has a filled column is removed from
                                        // the row's IP list, so IpPbxCountChk counts it from the
                                        // grid instead of twice.
                                        this.m_IPTermCount[strBiNodeNo].Remove(strBiNodeNoToCall);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (possibleTermList.Contains(strBiNodeNoToCall))
                            {
                                errChkValue = groupContactDic[strBiNodeNoToCall][0];
                                this.gdBase.SetData(intRowCnt, this.gdBase.Cols[colNum].Name, errChkValue);

                                // IP端末数設定の場合IP端末数カウントを減らす
                                if (this.m_IPTermCount.ContainsKey(strBiNodeNo))
                                {
                                    if (this.m_IPTermCount[strBiNodeNo].Contains(strBiNodeNoToCall))
                                    {
                                        this.m_IPTermCount[strBiNodeNo].Remove(strBiNodeNoToCall);
                                    }
                                }
                            }
                        }
                    }
                }

                // 設定値再取得用（追加していく方式）
                if (GroupNo == COL_FROZEN && boolIXAD != false)
                {
                    // Every stored callee with code 1 or 2 is recorded under the row station,
                    // whether or not it has a column in the current window. For example, codes
                    // '1', '' and '2' for three callees record two entries.
                    for (int ctr1 = 0; ctr1 < possibleTermList.Length; ctr1++)
                    {
                        ipTermNo = possibleTermList[ctr1];
                        errChkValue = TDataList.ContactCallDoor_NewIX2[possibleTermList[ctr1]][0];
                        if (!string.IsNullOrEmpty(errChkValue))
                        {
                            if (errChkValue.Equals("1") || errChkValue.Equals("2"))
                            {
                                if (m_SettingCount.ContainsKey(strBiNodeNo))
                                {
                                    m_SettingCount[strBiNodeNo].Add(ipTermNo, errChkValue);
                                }
                                else
                                {
                                    // On the first insert, callSettingDic itself becomes the row's
                                    // entry. Later adds go through m_SettingCount into the same
                                    // dictionary.
                                    callSettingDic.Add(ipTermNo, errChkValue);
                                    m_SettingCount.Add(strBiNodeNo, callSettingDic);
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int ctr1 = 0; ctr1 < possibleTermList.Length; ctr1++)
                    {
                        ipTermNo = possibleTermList[ctr1];
                        errChkValue = groupContactDic[possibleTermList[ctr1]][0];
                        if (!string.IsNullOrEmpty(errChkValue))
                        {
                            if (errChkValue.Equals("1") || errChkValue.Equals("2"))
                            {
                                if (m_SettingCount.ContainsKey(strBiNodeNo))
                                {
                                    // The non-IX-10 path records callees in the same way, but
                                    // reads the code from the group dictionary.
                                    m_SettingCount[strBiNodeNo].Add(ipTermNo, errChkValue);
                                }
                                else
                                {
                                    callSettingDic.Add(ipTermNo, errChkValue);
                                    m_SettingCount.Add(strBiNodeNo, callSettingDic);
                                }
                            }
                        }
                    }
                }

                if (m_SettingCount.ContainsKey(strBiNodeNo))
                {
                    // The total is the number of recorded callees. SetMobileData may add a
                    // 'MOBILE' entry afterwards and raise the total by one.
                    totalSetCount = m_SettingCount[strBiNodeNo].Count();
                }
                // The total is written to the underscore-named total column created by
                // DpContactGroupTitle for this group.
                this.gdBase.SetData(intRowCnt, "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(GroupNo), totalSetCount);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 携帯名称設定グリッドスタイル適用処理
        /// </summary>
        /// <param name="sqlConn">DBコネクト</param>
        /// <param name="rowCount">表の行位置</param>
        /// <param name="groupIndex">グループNo表示用(0開始)</param>
        /// <param name="termNo">端末番号</param>
        /// <param name="termList">端末情報一覧</param>
        private void DpGroupRoomBtnGridStyle(SQLiteConnection sqlConn, int rowCount, int groupIndex, string termNo, List<M_TERM> termList)
        {
            string touKey, roomNoKey, roomNmKey, roomNmBtnKey, roomBtnKey;
            // Only the two button keys are used here: the mobile room button column and the room
            // button column.
            GetKeyName(groupIndex, out touKey, out roomNoKey, out roomNmKey, out roomNmBtnKey, out roomBtnKey);

            // 指定列ボタン化処理
            this.gdBase.ColumnSetToSelectButton(roomBtnKey);

            // First throws if the row station is missing from termList. The caller passes the full
            // terminal table, so every row station should be found there.
            var term = termList.First(x => x.TERM_NO_CD == termNo);
            // The room button is greyed only when SetMobileData already greyed the mobile button
            // in this row and the station also has no selectable callee. The button therefore
            // stays clickable while either kind of choice exists.
            if (this.gdBase.GetCellRange(rowCount, roomNmBtnKey).StyleDisplay.BackColor == SSConst.m_ColorUnEditable)
            {
                if (!SelectableTermsGet(sqlConn, term, termList).Any())
                {
                    this.gdBase.GetCellRange(rowCount, roomBtnKey).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
            }
        }

        /// <summary>
        /// 携帯名称設定グリッドラベル設定処理
        /// </summary>
        /// <param name="groupIndex">グループNo表示用(0開始)</param>
        private void SetMobileHeader(int groupIndex)
        {
            // Adds four header columns for the group: tower, room number, room name and the mobile
            // room button. The fifth key, the room button column, was already created by
            // DpContactGroupTitle.
            string touKey, roomNoKey, roomNmKey, roomNmBtnKey, roomBtnKey;
            GetKeyName(groupIndex, out touKey, out roomNoKey, out roomNmKey, out roomNmBtnKey, out roomBtnKey);

            var keyList = new List<string>();
            keyList.Add(touKey);
            keyList.Add(roomNoKey);
            keyList.Add(roomNmKey);
            keyList.Add(roomNmBtnKey);

            // Each helper call appends a column, so Cols.Count - 1 always addresses the column
            // just added. All four are made read-only.
            foreach (var key in keyList)
            {
                // ヘッダー作成
                this.gdBase.MakeListHeaderCode5(key);

                // 編集不可
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].AllowEditing = false;

                // ボタン列はソート、検索の特殊コード表示を無効
                if (key == roomNmBtnKey)
                {
                    // The mobile button column keeps its normal colour, so gdBase_MouseClick still
                    // handles clicks on it. The other three get the title colour, which MouseClick
                    // and the Delete key treat as not editable.
                    this.gdBase.Cols[this.gdBase.Cols.Count - 1].AllowSorting = false;
                    this.gdBase.Cols[this.gdBase.Cols.Count - 1].AllowFiltering = AllowFiltering.None;
                }
                else
                {
                    this.gdBase.Cols[this.gdBase.Cols.Count - 1].StyleNew.BackColor = SSConst.m_TitleGridColor;
                }
            }
        }



        /// <summary>
        /// 携帯データ取得処理
        /// </summary>
        /// <param name="sqlConn">DBコネクト</param>
        /// <param name="rowCount">表の行位置</param>
        /// <param name="groupIndex">グループNo表示用(0開始)</param>
        /// <param name="termNo">端末番号</param>
        /// <param name="termList">端末情報一覧</param>
        /// <param name="oldMobileCallRoomList">携帯呼出情報一覧</param>
        private void SetMobileData(SQLiteConnection sqlConn, int rowCount, int groupIndex, string termNo, List<M_TERM> termList, List<T_DP_CONTACT> oldMobileCallRoomList)
        {
            string touKey, roomNoKey, roomNmKey, roomNmBtnKey, roomBtnKey;
            // Only the tower, room number, room name and mobile button keys are used in this
            // method.
            GetKeyName(groupIndex, out touKey, out roomNoKey, out roomNmKey, out roomNmBtnKey, out roomBtnKey);

            // Every lookup uses null-conditional access, so a missing station, contact row, room
            // or tower produces empty cells instead of an exception.
            var term = termList.FirstOrDefault(x => x.TERM_NO_CD == termNo);
            // The stored mobile-call row is matched by terminal id and one-based group number, so
            // each station has at most one shown room per group.
            var callMobileRoom = oldMobileCallRoomList.FirstOrDefault(x => x.TERM_ID == term?.TERM_ID && x.GROUP_NO == (groupIndex + 1));
            var room = SystemDataList.RoomList?.FirstOrDefault(x => x.ROOM_ID == callMobileRoom?.BOOK_ROOM_ID);
            var tou = SystemDataList.TouList?.FirstOrDefault(x => x.TOU_ID == room?.TOU_ID);
            this.gdBase.SetData(rowCount, touKey, tou?.TOU_NO_CD);
            this.gdBase.SetData(rowCount, roomNoKey, room?.ROOM_NO_CD);
            this.gdBase.SetData(rowCount, roomNmKey, room?.ROOM_NM);
            
            // 指定列ボタン化処理
            this.gdBase.ColumnSetToSelectButton(roomNmBtnKey);

            // When a tower was written, the mobile entry counts as one setting. The total goes up
            // by one and a 'MOBILE' key is recorded for the row. SetTotalCount keeps that key in
            // its count, and DispMobileRoomSelect checks it before changing the total again.
            if (!string.IsNullOrEmpty(SSCommon.TryParseString(this.gdBase.GetData(rowCount, touKey))))
            {
                int totalCount = SSCommon.TryParseInt32(this.gdBase.GetData(rowCount, "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(groupIndex + 1)));
                this.gdBase.SetData(rowCount, "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(groupIndex + 1), totalCount + 1);

                var strBiNodeNo = SSCommon.TryParseString(this.gdBase.GetData(rowCount, "BI_NODE_NO"));
                if (!m_SettingCount.ContainsKey(strBiNodeNo))
                {
                    m_SettingCount.Add(strBiNodeNo, new Dictionary<string, string> { { "MOBILE", "" } });
                }
                else
                {
                    m_SettingCount[strBiNodeNo].Add("MOBILE", "");
                }
            }

            // The mobile button is greyed when no room is settable for the station. That blocks
            // clicks on it and feeds the check in DpGroupRoomBtnGridStyle.
            if (!IsCanSettingMobileRoom(sqlConn, term, termList))
            {
                this.gdBase.GetCellRange(rowCount, this.gdBase.Cols[roomNmBtnKey].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
            }
        }

        /// <summary>
        /// 携帯選択可能判定処理
        /// </summary>
        /// <param name="sqlConn">DBコネクト</param>
        /// <param name="term">端末情報</param>
        /// <param name="termList">端末情報一覧</param>
        /// <returns>可能か否か</returns>
        private bool IsCanSettingMobileRoom(SQLiteConnection sqlConn, M_TERM term, List<M_TERM> termList)
        {
            // Candidate rooms are rooms that hold a station with TERM_KBN IxgAsp, or rooms with
            // PHONE_USE_KBN 1. The first candidate the registration level allows returns true.
            var dpTerms = SystemDataList.RoomList.Where(x => (termList.Any(y => y.ROOM_ID == x.ROOM_ID && y.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp)) || (x.PHONE_USE_KBN == 1));

            // The registration level is judged for the row station's own terminal number.
            var editLevel = new MethodCommon.AutomaticRegistration(sqlConn, term.TERM_NO_CD);
            foreach (var item in dpTerms)
            {
                // A phone-use room passes if CanCallPhoneRoom allows it. Any candidate, of either
                // kind, also passes if CanCallMobileRoom allows its room id.
                if ((item.PHONE_USE_KBN == 1 && editLevel.CanCallPhoneRoom(item))
                    || editLevel.CanCallMobileRoom(item.ROOM_ID))
                {
                    return true;
                }
            }
            // With no candidates, or none allowed, the result is false and SetMobileData greys the
            // mobile button.
            return false;
        }

        /// <summary>
        /// キー名取得処理
        /// </summary>
        /// <param name="groupIndex">グループNo表示用(0開始)</param>
        /// <param name="touKey">棟キー名</param>
        /// <param name="roomNoKey">部屋番号キー名</param>
        /// <param name="roomNmKey">部屋名称キー名</param>
        /// <param name="roomNmBtnKey">部屋名称ボタンキー名</param>
        /// <param name="roomBtnKey">部屋ボタンキー名</param>
        private void GetKeyName(int groupIndex, out string touKey, out string roomNoKey, out string roomNmKey, out string roomNmBtnKey, out string roomBtnKey)
        {
            // All five outs start empty, so an index outside 0 to 9 yields five empty keys. Index
            // 4, for example, yields the GROUP05 names.
            touKey = string.Empty;
            roomNoKey = string.Empty;
            roomNmKey = string.Empty;
            roomNmBtnKey = string.Empty;
            roomBtnKey = string.Empty;

            switch (groupIndex)
            {
                case 0:
                    touKey = "CA_DP_CONTACT_GROUP01_TOU_NO_CD";
                    roomNoKey = "CA_DP_CONTACT_GROUP01_ROOM_NO_CD";
                    roomNmKey = "CA_DP_CONTACT_GROUP01_ROOM_NM";
                    roomNmBtnKey = "CA_DP_CONTACT_GROUP01_ROOM_NM_BTN";
                    roomBtnKey = "CA_DP_CONTACT_GROUP01_ROOM_BTN";
                    break;
                case 1:
                    touKey = "CA_DP_CONTACT_GROUP02_TOU_NO_CD";
                    roomNoKey = "CA_DP_CONTACT_GROUP02_ROOM_NO_CD";
                    roomNmKey = "CA_DP_CONTACT_GROUP02_ROOM_NM";
                    roomNmBtnKey = "CA_DP_CONTACT_GROUP02_ROOM_NM_BTN";
                    roomBtnKey = "CA_DP_CONTACT_GROUP02_ROOM_BTN";
                    break;
                case 2:
                    touKey = "CA_DP_CONTACT_GROUP03_TOU_NO_CD";
                    roomNoKey = "CA_DP_CONTACT_GROUP03_ROOM_NO_CD";
                    roomNmKey = "CA_DP_CONTACT_GROUP03_ROOM_NM";
                    roomNmBtnKey = "CA_DP_CONTACT_GROUP03_ROOM_NM_BTN";
                    roomBtnKey = "CA_DP_CONTACT_GROUP03_ROOM_BTN";
                    break;
                case 3:
                    touKey = "CA_DP_CONTACT_GROUP04_TOU_NO_CD";
                    roomNoKey = "CA_DP_CONTACT_GROUP04_ROOM_NO_CD";
                    roomNmKey = "CA_DP_CONTACT_GROUP04_ROOM_NM";
                    roomNmBtnKey = "CA_DP_CONTACT_GROUP04_ROOM_NM_BTN";
                    roomBtnKey = "CA_DP_CONTACT_GROUP04_ROOM_BTN";
                    break;
                case 4:
                    touKey = "CA_DP_CONTACT_GROUP05_TOU_NO_CD";
                    roomNoKey = "CA_DP_CONTACT_GROUP05_ROOM_NO_CD";
                    roomNmKey = "CA_DP_CONTACT_GROUP05_ROOM_NM";
                    roomNmBtnKey = "CA_DP_CONTACT_GROUP05_ROOM_NM_BTN";
                    roomBtnKey = "CA_DP_CONTACT_GROUP05_ROOM_BTN";
                    break;
                case 5:
                    touKey = "CA_DP_CONTACT_GROUP06_TOU_NO_CD";
                    roomNoKey = "CA_DP_CONTACT_GROUP06_ROOM_NO_CD";
                    roomNmKey = "CA_DP_CONTACT_GROUP06_ROOM_NM";
                    roomNmBtnKey = "CA_DP_CONTACT_GROUP06_ROOM_NM_BTN";
                    roomBtnKey = "CA_DP_CONTACT_GROUP06_ROOM_BTN";
                    break;
                case 6:
                    touKey = "CA_DP_CONTACT_GROUP07_TOU_NO_CD";
                    roomNoKey = "CA_DP_CONTACT_GROUP07_ROOM_NO_CD";
                    roomNmKey = "CA_DP_CONTACT_GROUP07_ROOM_NM";
                    roomNmBtnKey = "CA_DP_CONTACT_GROUP07_ROOM_NM_BTN";
                    roomBtnKey = "CA_DP_CONTACT_GROUP07_ROOM_BTN";
                    break;
                case 7:
                    touKey = "CA_DP_CONTACT_GROUP08_TOU_NO_CD";
                    roomNoKey = "CA_DP_CONTACT_GROUP08_ROOM_NO_CD";
                    roomNmKey = "CA_DP_CONTACT_GROUP08_ROOM_NM";
                    roomNmBtnKey = "CA_DP_CONTACT_GROUP08_ROOM_NM_BTN";
                    roomBtnKey = "CA_DP_CONTACT_GROUP08_ROOM_BTN";
                    break;
                case 8:
                    touKey = "CA_DP_CONTACT_GROUP09_TOU_NO_CD";
                    roomNoKey = "CA_DP_CONTACT_GROUP09_ROOM_NO_CD";
                    roomNmKey = "CA_DP_CONTACT_GROUP09_ROOM_NM";
                    roomNmBtnKey = "CA_DP_CONTACT_GROUP09_ROOM_NM_BTN";
                    roomBtnKey = "CA_DP_CONTACT_GROUP09_ROOM_BTN";
                    break;
                case 9:
                    touKey = "CA_DP_CONTACT_GROUP10_TOU_NO_CD";
                    roomNoKey = "CA_DP_CONTACT_GROUP10_ROOM_NO_CD";
                    roomNmKey = "CA_DP_CONTACT_GROUP10_ROOM_NM";
                    roomNmBtnKey = "CA_DP_CONTACT_GROUP10_ROOM_NM_BTN";
                    roomBtnKey = "CA_DP_CONTACT_GROUP10_ROOM_BTN";
                    break;
            }
        }

        /// <summary>
        /// 携帯呼出列判定処理
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <returns>携帯呼出列判定結果</returns>
        private bool IsMobileCallKey(string keyName)
        {
            // Matches the four mobile-call columns of every group, 40 names in all. The ROOM_BTN
            // columns are not included; InitializeGrid skips them separately by comparing with the
            // current group's button key.
            switch (keyName)
            {
                case "CA_DP_CONTACT_GROUP01_TOU_NO_CD":
                case "CA_DP_CONTACT_GROUP01_ROOM_NO_CD":
                case "CA_DP_CONTACT_GROUP01_ROOM_NM":
                case "CA_DP_CONTACT_GROUP01_ROOM_NM_BTN":
                case "CA_DP_CONTACT_GROUP02_TOU_NO_CD":
                case "CA_DP_CONTACT_GROUP02_ROOM_NO_CD":
                case "CA_DP_CONTACT_GROUP02_ROOM_NM":
                case "CA_DP_CONTACT_GROUP02_ROOM_NM_BTN":
                case "CA_DP_CONTACT_GROUP03_TOU_NO_CD":
                case "CA_DP_CONTACT_GROUP03_ROOM_NO_CD":
                case "CA_DP_CONTACT_GROUP03_ROOM_NM":
                case "CA_DP_CONTACT_GROUP03_ROOM_NM_BTN":
                case "CA_DP_CONTACT_GROUP04_TOU_NO_CD":
                case "CA_DP_CONTACT_GROUP04_ROOM_NO_CD":
                case "CA_DP_CONTACT_GROUP04_ROOM_NM":
                case "CA_DP_CONTACT_GROUP04_ROOM_NM_BTN":
                case "CA_DP_CONTACT_GROUP05_TOU_NO_CD":
                case "CA_DP_CONTACT_GROUP05_ROOM_NO_CD":
                case "CA_DP_CONTACT_GROUP05_ROOM_NM":
                case "CA_DP_CONTACT_GROUP05_ROOM_NM_BTN":
                case "CA_DP_CONTACT_GROUP06_TOU_NO_CD":
                case "CA_DP_CONTACT_GROUP06_ROOM_NO_CD":
                case "CA_DP_CONTACT_GROUP06_ROOM_NM":
                case "CA_DP_CONTACT_GROUP06_ROOM_NM_BTN":
                case "CA_DP_CONTACT_GROUP07_TOU_NO_CD":
                case "CA_DP_CONTACT_GROUP07_ROOM_NO_CD":
                case "CA_DP_CONTACT_GROUP07_ROOM_NM":
                case "CA_DP_CONTACT_GROUP07_ROOM_NM_BTN":
                case "CA_DP_CONTACT_GROUP08_TOU_NO_CD":
                case "CA_DP_CONTACT_GROUP08_ROOM_NO_CD":
                case "CA_DP_CONTACT_GROUP08_ROOM_NM":
                case "CA_DP_CONTACT_GROUP08_ROOM_NM_BTN":
                case "CA_DP_CONTACT_GROUP09_TOU_NO_CD":
                case "CA_DP_CONTACT_GROUP09_ROOM_NO_CD":
                case "CA_DP_CONTACT_GROUP09_ROOM_NM":
                case "CA_DP_CONTACT_GROUP09_ROOM_NM_BTN":
                case "CA_DP_CONTACT_GROUP10_TOU_NO_CD":
                case "CA_DP_CONTACT_GROUP10_ROOM_NO_CD":
                case "CA_DP_CONTACT_GROUP10_ROOM_NM":
                case "CA_DP_CONTACT_GROUP10_ROOM_NM_BTN":
                    return true;
                default:
                    return false;
            }
        }


        /// <summary>
        /// タグで指定したデータグリッドの様式を指定する(TOTAL欄を検索する)
        /// </summary>
        /// <param name="strColName">列名</param>
        /// <param name="strCountName">キー名</param>
        private void GetDataArea(string strColName, ref string strCountName)
        {
            try
            {
                // Maps any column name that contains a group's VER3 key to that group's total
                // column name. For example, a callee column named CA_DP_CONTACT_GROUP03_VER3_…
                // gives CA_DP_CONTACT_GROUP_VER3_TOTAL_3. Names that match no group, such as total
                // or mobile columns, leave strCountName empty, and callers then skip the recount.
                strCountName = string.Empty;

                if (strColName.Contains("CA_DP_CONTACT_GROUP01_VER3"))
                {
                    strCountName = "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(1);
                }
                else if (strColName.Contains("CA_DP_CONTACT_GROUP02_VER3"))
                {
                    strCountName = "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(2);
                }
                else if (strColName.Contains("CA_DP_CONTACT_GROUP03_VER3"))
                {
                    strCountName = "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(3);
                }
                else if (strColName.Contains("CA_DP_CONTACT_GROUP04_VER3"))
                {
                    strCountName = "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(4);
                }
                else if (strColName.Contains("CA_DP_CONTACT_GROUP05_VER3"))
                {
                    strCountName = "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(5);
                }
                else if (strColName.Contains("CA_DP_CONTACT_GROUP06_VER3"))
                {
                    strCountName = "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(6);
                }
                else if (strColName.Contains("CA_DP_CONTACT_GROUP07_VER3"))
                {
                    strCountName = "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(7);
                }
                else if (strColName.Contains("CA_DP_CONTACT_GROUP08_VER3"))
                {
                    strCountName = "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(8);
                }
                else if (strColName.Contains("CA_DP_CONTACT_GROUP09_VER3"))
                {
                    strCountName = "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(9);
                }
                else if (strColName.Contains("CA_DP_CONTACT_GROUP10_VER3"))
                {
                    strCountName = "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(10);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }


        /// <summary>
        /// 携帯タグで指定したデータグリッドの様式を指定する(TOTAL欄を検索する)
        /// </summary>
        /// <param name="dspGrpNo">表示グループNo</param>
        /// <param name="strCountMobileName">キー名</param>
        private void GetDataAreaMobile(int dspGrpNo, ref string strCountMobileName)
        {
            try
            {
                // The result is that group's tower column, the first of its mobile block. Callers
                // scan from just after the total column up to, but not including, this column.
                // Indexes outside 0 to 9 throw ArgumentOutOfRangeException, which is shown and
                // rethrown.
                strCountMobileName = string.Empty;

                switch ((enmDspGrpNo)dspGrpNo)
                {
                    case enmDspGrpNo.GROUP1:
                        strCountMobileName = "CA_DP_CONTACT_GROUP01_TOU_NO_CD";
                        break;
                    case enmDspGrpNo.GROUP2:
                        strCountMobileName = "CA_DP_CONTACT_GROUP02_TOU_NO_CD";
                        break;
                    case enmDspGrpNo.GROUP3:
                        strCountMobileName = "CA_DP_CONTACT_GROUP03_TOU_NO_CD";
                        break;
                    case enmDspGrpNo.GROUP4:
                        strCountMobileName = "CA_DP_CONTACT_GROUP04_TOU_NO_CD";
                        break;
                    case enmDspGrpNo.GROUP5:
                        strCountMobileName = "CA_DP_CONTACT_GROUP05_TOU_NO_CD";
                        break;
                    case enmDspGrpNo.GROUP6:
                        strCountMobileName = "CA_DP_CONTACT_GROUP06_TOU_NO_CD";
                        break;
                    case enmDspGrpNo.GROUP7:
                        strCountMobileName = "CA_DP_CONTACT_GROUP07_TOU_NO_CD";
                        break;
                    case enmDspGrpNo.GROUP8:
                        strCountMobileName = "CA_DP_CONTACT_GROUP08_TOU_NO_CD";
                        break;
                    case enmDspGrpNo.GROUP9:
                        strCountMobileName = "CA_DP_CONTACT_GROUP09_TOU_NO_CD";
                        break;
                    case enmDspGrpNo.GROUP10:
                        strCountMobileName = "CA_DP_CONTACT_GROUP10_TOU_NO_CD";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(dspGrpNo),
                            $"{nameof(dspGrpNo)}=[{dspGrpNo}] Group numbers only allowed between {(int)enmDspGrpNo.GROUP1} and {(int)enmDspGrpNo.GROUP10}");
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 登録済み端末の個数取得
        /// 入力した項目の間に存在する端末をカウント
        /// </summary>
        /// <param name="intRow">対象行番号</param>
        /// <param name="intCol">対象列番号</param>
        /// <param name="strCountName">登録件数表示枠の列名</param>
        private void SetTotalCount(int intRow, int intCol, string strCountName)
        {
            try
            {
                // Recounts one row's total after edits, from the cells in the column range plus
                // the recorded entries that fall outside that range.
                int totalSetCount = 0;
                int addMobileCount = 0;
                string strColValue = string.Empty;
                string strRowNoVal = string.Empty;
                string strRowNoToCall = string.Empty;
                string addMobileData5 = string.Empty;
                var tmplist = new Dictionary<string, string>();

                // The row's station number is the key into m_SettingCount. The intCol value read
                // on the next line is overwritten in the loop before it is used.
                strRowNoVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, "BI_NODE_NO"));
                strColValue = SSCommon.TryParseString(this.gdBase.GetData(intRow, intCol));

                // addMobileCount starts as all recorded entries for the row, stored callees plus
                // 'MOBILE'. Each recorded callee found in the scanned range is then subtracted, so
                // only entries outside the range remain. For example, records {A, B, MOBILE} with
                // A in range and now set to '1' and B out of range give 3 - 1 = 2, plus 1 counted
                // cell, for a total of 3.
                if (m_SettingCount.ContainsKey(strRowNoVal))
                {
                    addMobileCount = m_SettingCount[strRowNoVal].Count();
                }

                GetDataAreaMobile(m_DspGrpNo, ref addMobileData5);
                // The scan runs from the column after the total column up to, but not including,
                // the group's tower column.
                for (int ctrCol = this.gdBase.Cols[strCountName].Index + 1; ctrCol < this.gdBase.Cols[addMobileData5].Index; ctrCol++)
                {
                    strColValue = SSCommon.TryParseString(this.gdBase.GetData(intRow, ctrCol));
                    strRowNoToCall = GetGridTermNo(ctrCol);
                    if (m_SettingCount.ContainsKey(strRowNoVal) && m_SettingCount[strRowNoVal].ContainsKey(strRowNoToCall))
                    {
                        addMobileCount -= 1;
                    }

                    if (!string.IsNullOrEmpty(strColValue))
                    {
                        // Codes 1, 2 and 3 count as set. Empty cells and any other text do not
                        // count.
                        if (strColValue.Equals("1") || strColValue.Equals("2") || strColValue.Equals("3"))
                        {
                            totalSetCount += 1;
                        }
                    }
                }
                // The sum is written over the old total, so repeated edits never add up on top of
                // an earlier count.
                this.gdBase.SetData(intRow, strCountName, totalSetCount + addMobileCount);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }


        /// <summary>
        /// 設定値のチェック
        /// </summary>
        /// <param name="strMsg">エラーメッセージ</param>
        public bool IsConsistency(ref string strMsg)
        {
            // Checks every data row of the current group and stops at the first failure. On
            // failure it marks the failing cell red, puts the message in strMsg and returns false.
            bool blRet = false;
            try
            {
                int intDspCnt;                  // 表示枠入力値（端末数）
                string strKeyW = string.Empty;  // 端末数表示枠現在ページ番号
                string strKeyWKey = string.Empty;
                string strColValue = string.Empty;
                CellRange gridRange;

                int maxDigit = SSCommon.GetMaximumNumberOfDisplayDigits(COL_FROZEN);

                // decTermNum is 1 zero-filled to the group-number width. Replacing it in the group
                // 01 key yields the current group's key; with a two-digit width, m_DspGrpNo 2
                // turns GROUP01 into GROUP03.
                string decTermNum = SSCommon.ZeroFillFormat((1), maxDigit);

                var errCheckCommon = new ErrChkCommon();
                
                TerminalBaseDataList tmpTermBaseData = null;
                string tmpPriAddrData = string.Empty;
                int tmpRigCnt = 0;
                int tmpColCnt = 0;
                string strBiNodeNo = string.Empty;
                string hasMobileCallKey = string.Empty;

                // Each data row from row 5 onward is checked against the total column of the
                // current group.
                for (int i = this.gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                {
                    // A missing or non-numeric total is read through TryParseInt32, and the size
                    // check below is applied to that result.
                    intDspCnt = SSCommon.TryParseInt32(this.gdBase.GetData(i, "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(this.m_DspGrpNo + 1)));
                    gridRange = gdBase.GetCellRange(i, this.gdBase.Cols["CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(this.m_DspGrpNo + 1)].Index);

                    // 登録数チェック
                    if (intDspCnt > 20)
                    {
                        // A total above 20 marks the total cell red and fails at once with the
                        // group maximum message. A total of exactly 20 passes.
                        gridRange.StyleNew.BackColor = SSConst.m_ColorErr;
                        strMsg = MessageCommon.MsgWarCallGroupMaxCnt;

                        return false;
                    }

                    // A red mark left from an earlier failed check is set back to the title colour
                    // once the row passes the size check.
                    if (gridRange.StyleNew.BackColor == SSConst.m_ColorErr)
                    {
                        gridRange.StyleNew.BackColor = SSConst.m_TitleGridColor;
                    }

                    strKeyWKey = "CA_DP_CONTACT_GROUP01_VER3".Replace(decTermNum, SSCommon.ZeroFillFormat((this.m_DspGrpNo + 1), maxDigit));

                    // strKeyW becomes the total column name. The callee scan below starts right
                    // after that column.
                    this.GetDataArea(strKeyWKey, ref strKeyW);
                    string errTermItem = string.Empty;
                    if (string.IsNullOrEmpty(strKeyW)) continue;

                    // The SIP count and SIP column are reset for each row, so one row's code-3
                    // callees never count against another row.
                    tmpColCnt = 0;
                    tmpRigCnt = 0;

                    GetDataAreaMobile(this.m_DspGrpNo, ref hasMobileCallKey);

                    // CA設定端末のみ　セット済み件数取得
                    for (int ctr1 = gdBase.Cols[strKeyW].Index + 1; ctr1 < gdBase.Cols[hasMobileCallKey].Index; ctr1++)
                    {
                        // 操作不可色のセルは対象外
                        gridRange = this.gdBase.GetCellRange(i, ctr1);
                        // Greyed cells are skipped, so the station itself, callees it cannot call
                        // and locked callees never fail this check.
                        if (gridRange.StyleNew.BackColor == SSConst.m_ColorUnEditable)
                        {
                            continue;
                        }

                        string rowTermNo = GetGridTermNo(ctr1);
                        strColValue = SSCommon.TryParseString(this.gdBase.GetData(i, ctr1));
                        // For registered callees, code '3' requires the callee itself to have a
                        // primary SIP address. Every code-3 cell that passes is counted, and its
                        // column is kept for IpPbxCountChk.
                        if (MainDataList.TerminalBaseList.ContainsKey(rowTermNo))
                        {
                            // SIP対応端末は1端末しか設定できない為、件数と列を保持する
                            if (strColValue == "3")
                            {
                                tmpTermBaseData = MainDataList.TerminalBaseList[rowTermNo];
                                // The value IPv4 selects the IPv4 field. Any other transmission
                                // value reads the IPv6 field.
                                if ("IPv4".Equals(MainDataList.SystemData.Transmission))
                                {
                                    tmpPriAddrData = SSCommon.TBDataListRead(tmpTermBaseData, "NE_IPV4_PRIMARY_SIP_ADDR");
                                }
                                else
                                {
                                    tmpPriAddrData = SSCommon.TBDataListRead(tmpTermBaseData, "NE_IPV6_PRIMARY_SIP_ADDR");
                                }

                                // 一次SIPアドレスがあるか
                                if (string.IsNullOrEmpty(tmpPriAddrData))
                                {
                                    // 一次SIPアドレス未設定
                                    gridRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                    errTermItem = rowTermNo;
                                    blRet = false;
                                    // The break leaves the column loop with errTermItem set. The
                                    // message is then chosen after the loop.
                                    break;
                                }

                                tmpRigCnt++;
                                tmpColCnt = ctr1;
                            }

                            // Master端末の場合はIPアドレスが登録されているか
                            if ((strColValue == "1" || strColValue == "2") && !errCheckCommon.IsRegisteredIpAddress(rowTermNo))
                            {
                                // IPアドレス未設定
                                gridRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                // Codes 1 and 2 on a registered callee require that callee to have
                                // a registered IP address.
                                errTermItem = rowTermNo;
                                blRet = false;
                                break;
                            }
                        }
                        else if (MainDataList.IPTerminalList.ContainsKey(rowTermNo) && !string.IsNullOrEmpty(strColValue)) // IP端末が通話先機器のみ
                        {
                            // For an IP terminal callee with any value, the row station, not the
                            // callee, needs a primary SIP address. strColValue is set to '3' so
                            // the SIP message is chosen below.
                            strBiNodeNo = SSCommon.TryParseString(this.gdBase.GetData(i, "BI_NODE_NO"));
                            if (!string.IsNullOrEmpty(strBiNodeNo))
                            {
                                tmpTermBaseData = MainDataList.TerminalBaseList[strBiNodeNo];
                                if ("IPv4".Equals(MainDataList.SystemData.Transmission))
                                {
                                    tmpPriAddrData = SSCommon.TBDataListRead(tmpTermBaseData, "NE_IPV4_PRIMARY_SIP_ADDR");
                                }
                                else
                                {
                                    tmpPriAddrData = SSCommon.TBDataListRead(tmpTermBaseData, "NE_IPV6_PRIMARY_SIP_ADDR");
                                }

                                // 一次SIPアドレスがあるか
                                if (string.IsNullOrEmpty(tmpPriAddrData))
                                {
                                    // 一次SIPアドレス未設定(SIP端末のみ)
                                    strColValue = "3";
                                    gridRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                    errTermItem = strBiNodeNo;
                                    blRet = false;
                                    break;
                                }
                            }
                        }

                        // 通話先端末数が複数あり且つSIP対応端末が含まれて場合はエラー
                        blRet = IpPbxCountChk(i, strKeyW, ref strMsg, tmpRigCnt, tmpColCnt);

                        // IpPbxCountChk is called after each checked cell with the code-3 count so
                        // far, so a second SIP or IP callee fails as soon as its column has been
                        // read.
                        if (blRet == false)
                        {
                            return blRet;
                        }
                    }

                    // errTermItem is set only by a break above. The message depends on the last
                    // value read: '3' gives the SIP address message and anything else the IP
                    // address message, with the terminal number put in place of [ReplaceString].
                    if (!string.IsNullOrEmpty(errTermItem))
                    {
                        if (strColValue == "3")
                        {
                            strMsg = MessageCommon.MsgComWarSipPrimaryAddressUnregist.Replace("[ReplaceString]", errTermItem);
                        }
                        else
                        {
                            strMsg = MessageCommon.MsgComWarIpAddressUnregist.Replace("[ReplaceString]", errTermItem);
                        }
                        return blRet;
                    }
                }
                // Reached only when every row has passed both the size check and the per-cell
                // checks.
                blRet = true;
            }
            catch (Exception)
            {
                throw;
            }
            return blRet;
        }

        /// <summary>
        /// IP端末が設定された場合、設定エラー対象になる自端末
        /// 他にIP端末が選択された場合は行番で戻るための行番号と列番で利用する場合は列番号
        /// </summary>
        /// <param name="intRow">対象行番号</param>
        /// <param name="strCountName">列名</param>
        /// <param name="strMsg">エラーメッセージ</param>
        /// <param name="iSipSettingCount">SIP対象を含む件数</param>
        /// <param name="iSipSettingCol">SIP対象列番号</param>
        public bool IpPbxCountChk(int intRow, string strCountName, ref string strMsg, int iSipSettingCount, int iSipSettingCol)
        {
            // Allows at most one SIP-or-IP callee per row. It counts code-3 callees, IP callees
            // set to 1 in the grid, and IP callees that are stored but have no column. On failure
            // it marks a cell red and sets the message.
            bool blRet = false;
            try
            {
                string strColValue = string.Empty;
                CellRange gridRange;
                int iIpCnt = 0;
                string iNodeNo = SSCommon.TryParseString(this.gdBase.GetData(intRow, "BI_NODE_NO"));
                string addMobileData5 = string.Empty;

                //---------------------------------
                // SIP対象件数チェック
                if (iSipSettingCount > 1)
                {
                    // More than one code-3 callee fails at once. The red mark goes on the last
                    // code-3 column recorded by the caller.
                    gridRange = this.gdBase.GetCellRange(intRow, iSipSettingCol);
                    gridRange.StyleNew.BackColor = SSConst.m_ColorErr;
                    strMsg = MessageCommon.MsgWarCallIpMaxCnt;
                    return blRet;
                }

                //---------------------------------
                // IP端末設定件数チェック
                if (m_IPTermCount.ContainsKey(iNodeNo))
                {
                    // The count starts with the IP callees that DpContactGroupData left in
                    // m_IPTermCount, which are the ones that have no column in the grid.
                    iIpCnt += m_IPTermCount[iNodeNo].Count;
                }

                GetDataAreaMobile(this.m_DspGrpNo, ref addMobileData5);
                for (int ctr1 = this.gdBase.Cols[strCountName].Index + 1; ctr1 < this.gdBase.Cols[addMobileData5].Index; ctr1++)
                {
                    var rowTermNo = GetGridTermNo(ctr1);
                    strColValue = SSCommon.TryParseString(this.gdBase.GetData(intRow, ctr1));

                    if (MainDataList.IPTerminalList.ContainsKey(rowTermNo))
                    {
                        // IP terminal callees in the grid count only when their cell is set to
                        // '1'.
                        if (strColValue.Equals("1"))
                        {
                            iIpCnt += 1;
                        }
                    }

                    // The combined limit is one. One code-3 callee plus one IP callee set to 1
                    // gives 2 and fails. The red mark goes on whichever of the two columns lies
                    // further to the right.
                    if ((iIpCnt + iSipSettingCount) > 1)
                    {
                        if (iSipSettingCol > ctr1)
                        {
                            gridRange = this.gdBase.GetCellRange(intRow, iSipSettingCol);
                        }
                        else
                        {
                            gridRange = this.gdBase.GetCellRange(intRow, ctr1);
                        }

                        gridRange.StyleNew.BackColor = SSConst.m_ColorErr;
                        strMsg = MessageCommon.MsgWarCallIpMaxCnt;
                        
                        return blRet;
                    }
                }

                blRet = true;
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
            return blRet;
        }

        /// <summary>
        /// 列番行作成
        /// </summary>
        /// <param name="sqlConn">DBコネクト</param>
        /// <returns>true：正常、false：異常</returns>
        private bool MakeColNumberList(SQLiteConnection sqlConn)
        {
            bool result = true;
            try
            {
                // The shared list is built only when it is empty. The constructor clears it, so it
                // is built once per screen, and paging and redraws keep the same callee order.
                if (SSCommon.g_ColNumberList.Any())
                {
                    return result;
                }

                // The callees are the terminals, in TouRoomInfoGet order, whose device kind can be
                // called by door sub stations. Their numbers are listed without removing
                // duplicates.
                SSCommon.g_ColNumberList
                    = SystemDataList.TouRoomInfoGet(sqlConn)
                        .Where(x => Device.CanCalleeByDoorSubStations(Device.EnumToTypeName((IxgConsts.EDeviceKbn)x.Term.TERM_KBN)))
                        .Select(x => x.TERM_NO_CD).ToList();

                // An empty list returns false, and InitializeGrid then stops with a warning.
                if (SSCommon.g_ColNumberList.Any() == false)
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
            return result;
        }

        /// <summary>
        /// 携帯端末通話先選択画面表示処理
        /// </summary>
        /// <param name="rowIndex">GRIDの行</param>
        private void DispMobileRoomSelect(int rowIndex)
        {
            try
            {
                string touKey, roomNoKey, roomNmKey, roomNmBtnKey, roomBtnKey;
                GetKeyName(this.m_DspGrpNo, out touKey, out roomNoKey, out roomNmKey, out roomNmBtnKey, out roomBtnKey);

                // The dialog receives the row's current tower and room as its only list item,
                // together with the row's station number.
                var list = new List<ManagementSelectDialog.RoomItem>();
                list.Add(new ManagementSelectDialog.RoomItem((string)this.gdBase.GetData(rowIndex, touKey),
                                                                (string)this.gdBase.GetData(rowIndex, roomNoKey)));
                string termNo = SSCommon.TryParseString(gdBase.GetData(rowIndex, "BI_NODE_NO"));
                using (var dlg = new ManagementSelectDialog(ManagementSelectRoomType.MOBILE_ROOM_DOORPHONE_CONTACT, list, termNo, null, null))
                {
                    // Any open help window is closed before the modal dialog is shown.
                    SSCommon.frmHelp?.Close();
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // On OK, the three mobile cells are cleared first, so confirming with no
                        // selection removes the mobile room.
                        this.gdBase.SetData(rowIndex, touKey, "");
                        this.gdBase.SetData(rowIndex, roomNoKey, "");
                        this.gdBase.SetData(rowIndex, roomNmKey, "");

                        if (dlg.SelectItemList.Any())
                        {
                            this.gdBase.SetData(rowIndex, touKey, dlg.SelectItemList[0].DS_MANAGEMENT_SELECT_TOU_NO_CD);
                            this.gdBase.SetData(rowIndex, roomNoKey, dlg.SelectItemList[0].DS_MANAGEMENT_SELECT_ROOM_NO_CD);
                            this.gdBase.SetData(rowIndex, roomNmKey, dlg.SelectItemList[0].DS_MANAGEMENT_SELECT_ROOM_NM);
                        }

                        var totalKey = "CA_DP_CONTACT_GROUP_VER3_TOTAL_" + SSCommon.TryParseString(this.m_DspGrpNo + 1);
                        string strBiNodeNo = SSCommon.TryParseString(gdBase.GetData(rowIndex, "BI_NODE_NO"));
                        int totalCount = SSCommon.TryParseInt32(this.gdBase.GetData(rowIndex, totalKey));
                        string roomKeyValue = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, touKey));
                        // The total changes only when the mobile state flips. With no 'MOBILE'
                        // record and a tower now set, the total goes up by 1 and the record is
                        // added. With a record and no tower now, it goes down by 1 and the record
                        // is removed. Choosing another room while one is already set leaves the
                        // total as it is.
                        if (!m_SettingCount.ContainsKey(strBiNodeNo) || !m_SettingCount[strBiNodeNo].ContainsKey("MOBILE"))
                        {
                            if (!string.IsNullOrEmpty(roomKeyValue))
                            {
                                this.gdBase.SetData(rowIndex, totalKey, totalCount + 1);
                                if (!m_SettingCount.ContainsKey(strBiNodeNo))
                                {
                                    m_SettingCount.Add(strBiNodeNo, new Dictionary<string, string> { { "MOBILE", "" } });
                                }
                                else
                                {
                                    m_SettingCount[strBiNodeNo].Add("MOBILE", "");
                                }
                            }
                        }
                        else if (string.IsNullOrEmpty(roomKeyValue))
                        {
                            this.gdBase.SetData(rowIndex, totalKey, totalCount - 1);
                            m_SettingCount[strBiNodeNo].Remove("MOBILE");
                        }

                        // EDIT_ROW and g_EditFlag mark the change for SaveCallMobile. Nothing is
                        // written to the database here.
                        this.gdBase.SetData(rowIndex, "EDIT_ROW", true);
                        SSCommon.g_EditFlag = true;
                        this.gdBase.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// 指定したグリッドセルに定義されている端末番号情報を取得する
        /// </summary>
        /// <param name="col">対象列番号</param>
        /// <returns>端末番号情報</returns>
        private string GetGridTermNo(int col)
        {
            // Reads header row 4 of the column, which holds the callee caption built by
            // DpContactGroupTitle, and returns the third '/'-separated part, trimmed. '1 / 101 /
            // 0005 / Name' gives '0005'. A caption with fewer than three parts gives an empty
            // string.
            string[] arrayValue = SSCommon.TryParseString(this.gdBase.GetData(4, col)).Split(new string[] { "/" }, StringSplitOptions.None);

            if (arrayValue.Length <= 2) return string.Empty;

            return arrayValue[2].Trim();
        }

        /// <summary>
        /// 携帯呼出設定で追加した携帯呼出用テーブルへ書き込みを行う
        /// </summary>
        /// <param name="SqlConn">データベース接続変数</param>
        public void SaveCallMobile(SQLiteConnection SqlConn)
        {
            string strTerNum, callTouNo, callRoomNo;
            try
            {
                // DBから端末一覧を取得
                List<M_TERM> termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(SqlConn);

                // DBから携帯呼出情報一覧を取得
                List<T_DP_CONTACT> callMobileList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_DP_CONTACT>(SqlConn);

                // Every data row is visited, but only rows marked through EDIT_ROW by
                // DispMobileRoomSelect are written.
                for (int i = this.gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                {
                    // 追記行のみ処理
                    if (!SSCommon.TryParseBoolean(this.gdBase.GetData(i, "EDIT_ROW")))
                    {
                        // Rows that were not changed in the mobile dialog keep their stored
                        // contact rows as they are.
                        continue;
                    }

                    string touKey, roomNoKey, roomNmKey, roomNmBtnKey, roomBtnKey;
                    this.GetKeyName(this.m_DspGrpNo, out touKey, out roomNoKey, out roomNmKey, out roomNmBtnKey, out roomBtnKey);

                    // グリッドの情報の取得
                    callTouNo = SSCommon.TryParseString(this.gdBase.GetData(i, touKey));
                    callRoomNo = SSCommon.TryParseString(this.gdBase.GetData(i, roomNoKey));

                    // 端末ID取得
                    strTerNum = SSCommon.TryParseString(gdBase.GetData(i, "BI_NODE_NO"));
                    // The station's id comes from the terminal table. The stored rows for that id
                    // and the current one-based group are the old side of the update.
                    M_TERM term = termList.FirstOrDefault(x => x.TERM_NO_CD == strTerNum);
                    // 更新前の更新対象 更新対象と比べどの部分の差分を取る
                    var oldTargetMobileCallList = callMobileList.Where(x => x.TERM_ID == term?.TERM_ID && x.GROUP_NO == (this.m_DspGrpNo + 1)).ToList();

                    // 更新対象 要素数0 or 1
                    List<T_DP_CONTACT> updateMobileCallList = new List<T_DP_CONTACT>();

                    // A tower in the grid produces exactly one new row. An empty tower leaves the
                    // new list empty, and only the old rows are passed to the update.
                    if (!string.IsNullOrEmpty(callTouNo))
                    {
                        // First throws if the tower or room shown in the grid is no longer in the
                        // system lists. The error is shown and rethrown to the caller.
                        M_TOU tou = SystemDataList.TouList.First(x => x.TOU_NO_CD == callTouNo);
                        M_ROOM room = SystemDataList.RoomList.First(x => x.ROOM_NO_CD == callRoomNo && x.TOU_ID == tou?.TOU_ID);
                        updateMobileCallList.Add(
                            new T_DP_CONTACT()
                            {
                                TERM_ID = term.TERM_ID,
                                GROUP_NO = this.m_DspGrpNo + 1,
                                BOOK_ROOM_ID = room.ROOM_ID
                            });
                    }

                    // 更新
                    SQLCommon.Transaction(SqlConn, (_, trans) =>
                    {
                        // Each edited row is written in its own transaction, committed inside the
                        // callback, so rows written before a failure stay written.
                        NorveviaDbEntityLight.OldNewUpdate(
                            SqlConn
                            , oldTargetMobileCallList
                            , updateMobileCallList
                        );

                        trans.Commit();
                    });
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }




        #region  ***** フォームイベント ****
        /// <summary>
        /// On load, the parent form checks the column paging buttons for this screen. Errors are
        /// shown, not rethrown.
        /// </summary>
        private void ListDoorphoneContactGroup_Load(object sender, EventArgs e)
        {
            try
            {
                ((Parent)this.ParentForm).CheckColsDispButton(SSConst.MainPanel.ListDoorphoneContactGroup);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region  ***** 表イベント ****
        /// <summary>
        /// グリッドキー操作実行
        /// </summary>
        /// <param name="sender">未使用</param>
        /// <param name="e">KeyEventArgs</param>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Row/Col and RowSel/ColSel are put in order, so the loops run from top-left to
                // bottom-right whichever way the selection was dragged.
                int intTopRow = this.gdBase.Row;
                int intTopCol = this.gdBase.Col;
                int intBottomRow = this.gdBase.RowSel;
                int intBottomCol = this.gdBase.ColSel;

                if (intTopRow > intBottomRow)
                {
                    var tmp = intTopRow;
                    intTopRow = intBottomRow;
                    intBottomRow = tmp;
                }

                if (intTopCol > intBottomCol)
                {
                    var tmp = intTopCol;
                    intTopCol = intBottomCol;
                    intBottomCol = tmp;
                }

                string strCellValue = SSCommon.TryParseString(this.gdBase.GetData(intTopRow, intTopCol));
                string strCountRangName = string.Empty;

                // [DELETE] or [CTRL]+[X]キー
                if (e.KeyCode == Keys.Delete || e.KeyData == (Keys.Control | Keys.X))
                {
                    // Delete and Ctrl+X clear only columns past index 4, the leading station
                    // columns, and they skip title-coloured and greyed cells. Totals are not
                    // recounted on this path.
                    for (int i = intTopCol; i <= intBottomCol; i++)
                    {
                        if (i <= 4)
                        {
                            continue;
                        }

                        for (int ii = intTopRow; ii <= intBottomRow; ii++)
                        {
                            var style = this.gdBase.GetCellRange(ii, i).StyleDisplay;
                            if (style.BackColor == SSConst.m_TitleGridColor || style.BackColor == SSConst.m_ColorUnEditable)
                            {
                                continue;
                            }
                            this.gdBase.CellEditable(ii, i, string.Empty);
                        }
                    }
                }

                // [CTRL]+[V]
                // バーコード読込対応（Ver1.5.3.5）
                else if (e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    // Handled stops the grid's own paste. CellRangePaste pastes, and the selection
                    // it leaves behind is then read again to find the pasted area.
                    e.Handled = true;

                    this.gdBase.CellRangePaste();  // CellChanged有

                    // 貼り付け後の選択範囲を取得
                    intBottomRow = this.gdBase.RowSel;
                    intBottomCol = this.gdBase.ColSel;

                    if (intTopRow > intBottomRow)
                    {
                        var tmp = intTopRow;
                        intTopRow = intBottomRow;
                        intBottomRow = tmp;
                    }

                    if (intTopCol > intBottomCol)
                    {
                        var tmp = intTopCol;
                        intTopCol = intBottomCol;
                        intBottomCol = tmp;
                    }

                    // Every pasted cell in a callee column has its group's total recounted. Cells
                    // in total, mobile and station columns map to no total and are skipped.
                    for (int ii = intTopRow; ii <= intBottomRow; ii++)
                    {
                        for (int i = intTopCol; i <= intBottomCol; i++)
                        {
                            this.GetDataArea(this.gdBase.Cols[i].Name, ref strCountRangName);
                            if (!string.IsNullOrEmpty(strCountRangName))
                            {
                                this.SetTotalCount(ii, i, strCountRangName);
                            }
                        }
                    }
                }
                // [CTRL]+[C]
                else if (e.KeyData == (Keys.Control | Keys.C))
                {
                    // Copy is handled here, and Handled stops the grid's own copy.
                    e.Handled = true;

                    this.gdBase.CellRangeCopy();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// データ変更時処理
        /// </summary>
        /// <param name="sender">未使用</param>
        /// <param name="e">RowColEventArgs</param>
        private void gdBase_AfterEdit(object sender, RowColEventArgs e)
        {
            try
            {
                int intCEditRow = e.Row;
                int intCEditCol = e.Col;

                string strCountRangName = string.Empty;

                // Columns 0 to 4, the station columns, never trigger a recount.
                if (intCEditCol > 4)
                {
                    CellStyle gridStyle = this.gdBase.GetCellRange(intCEditRow, intCEditCol).StyleDisplay;
                    if (gridStyle.BackColor != SSConst.m_TitleGridColor && gridStyle.BackColor != SSConst.m_ColorUnEditable)
                    {
                        this.gdBase.CellEditable(intCEditRow, intCEditCol, string.Empty);
                    }

                    // After any edit in a callee column, that group's total is recounted from the
                    // row. The context menu paste reuses this handler for each pasted cell.
                    this.GetDataArea(this.gdBase.Cols[intCEditCol].Name, ref strCountRangName);
                    if (!string.IsNullOrEmpty(strCountRangName))
                    {
                        this.SetTotalCount(intCEditRow, intCEditCol, strCountRangName);
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 現在セル指定変更時処理
        /// </summary>
        /// <param name="sender">未使用</param>
        /// <param name="e">EventArgs</param>
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            try
            {
                // 端末番号取得
                if( this.gdBase.Row >= ( this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen )
                    && !string.IsNullOrEmpty( SSCommon.TryParseString( this.gdBase.GetData( this.gdBase.Row, "BI_NODE_NO" ) ) ) )
                {
                    // The shared current terminal changes only when the cursor is on a data row
                    // that has a station number. Otherwise the previous value is kept and still
                    // passed to the device type label.
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(this.gdBase.GetData(this.gdBase.Row, "BI_NODE_NO"));
                }

                // 端末種別ラベル設定
                ((Parent)this.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// フォーム表示時に発生するイベント
        /// </summary>
        /// <param name="sender">未使用</param>
        /// <param name="e">EventArgs</param>
        private void ListDoorphoneContactGroup_Shown( object sender, EventArgs e )
        {
            try
            {
                // 端末番号取得
                if( this.gdBase.Row >= ( this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen ) )
                {
                    // Unlike SelChange, a cursor on a header row clears the shared terminal
                    // number.
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString( this.gdBase.GetData( this.gdBase.Row, "BI_NODE_NO" ) );
                }
                else
                {
                    SSCommon.g_TerminalNumber = string.Empty;
                }

                // 端末種別ラベル設定
                ((Parent)this.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch( Exception ex )
            {
                SSCommon.MessageError( this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex );
            }
        }

        /// <summary>
        /// データグリッドのセルが左クリックされた際の処理
        /// </summary>
        /// <param name="sender">未使用</param>
        /// <param name="e">System.Windows.Forms.MouseEventArgs</param>
        private void gdBase_MouseClick(object sender, MouseEventArgs e)
        {
            // sqlConn stays null unless the room button opens it. The finally block passes it to
            // CloseDataBese in either case.
            SQLiteConnection sqlConn = null;
            try
            {
                HitTestInfo ht = this.gdBase.HitTest(e.X, e.Y);
                // Clicks outside any cell, and buttons other than the left one, are ignored.
                if (ht.Column == -1 || ht.Row == -1)
                {
                    return;
                }

                if (e.Button != System.Windows.Forms.MouseButtons.Left)
                {
                    return;
                }


                // Title-coloured and greyed cells ignore clicks, so the greying done during the
                // grid build also disables these buttons.
                CellRange gridRange = this.gdBase.GetCellRange(ht.Row, ht.Column);

                // 編集不可またはイベント使用不可の場合は処理せず終了する
                if (gridRange.StyleDisplay.BackColor == SSConst.m_TitleGridColor || gridRange.StyleDisplay.BackColor == SSConst.m_ColorUnEditable)
                {
                    return;
                }

                string touKey, roomNoKey, roomNmKey, roomNmBtnKey, roomBtnKey;
                // Button columns are identified by the current group's key names, so only buttons
                // of the shown group respond.
                GetKeyName(this.m_DspGrpNo, out touKey, out roomNoKey, out roomNmKey, out roomNmBtnKey, out roomBtnKey);

                // 携帯呼出設定
                if (this.gdBase.Cols[ht.Column].Name.Equals(roomNmBtnKey))
                {
                    // 現在セルを対象行列にする
                    this.gdBase.Select(ht.Row, ht.Column);

                    // The mobile dialog changes only the grid. The changes are written later by
                    // SaveCallMobile.
                    this.DispMobileRoomSelect(ht.Row);
                }
                // CA設定端末選択
                else if (this.gdBase.Cols[ht.Column].Name.Equals(roomBtnKey))
                {
                    // The cursor moves to the clicked cell before the dialog opens, so the row
                    // stays selected behind it.
                    this.gdBase.Select(ht.Row, ht.Column);

                    // The room dialog path needs its own connection, because it saves settings and
                    // redraws the grid.
                    sqlConn = SQLCommon.ROpenDataBese();
                    this.DispRoomSelect(sqlConn, ht.Row);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //コネクションをクローズする
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }
        /// <summary>
    /// コンテキストメニュー初期化
    /// </summary>
        private void InitializeContextMenu()
        {
            try
            {
                // Item 0 copies and item 1 pastes. The paste handler then runs AfterEdit for each
                // cell of the selection it leaves, so totals are recounted in the same way as with
                // Ctrl+V.
                ContextMenuStrip contextMenuStrip = new ContextMenuStrip();

                // メニューを追加
                contextMenuStrip.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                contextMenuStrip.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);

                // 各メニュークリック時のイベント
                contextMenuStrip.Items[0].Click += (c, d) =>
                {
                    this.gdBase.CellRangeCopy();
                };
                contextMenuStrip.Items[1].Click += (c, d) =>
                {
                    this.gdBase.CellRangePaste();

                    int topRow = this.gdBase.Row;
                    int topCol = this.gdBase.Col;
                    int buttomRow = this.gdBase.RowSel;
                    int buttomCol = this.gdBase.ColSel;

                    if (topRow > buttomRow)
                    {
                        var tmp = topRow;
                        topRow = buttomRow;
                        buttomRow = tmp;
                    }

                    if (topCol > buttomCol)
                    {
                        var tmp = topCol;
                        topCol = buttomCol;
                        buttomCol = tmp;
                    }

                    for (int i = topRow; i <= buttomRow; i++)
                    {
                        for (int ii = topCol; ii <= buttomCol; ii++)
                        {
                            // gdBase_AfterEdit is called directly with a new event argument for
                            // each cell, so the recount logic is the same as after a normal edit.
                            this.gdBase_AfterEdit(this.gdBase, new RowColEventArgs(i, ii));
                        }
                    }
                };

                // This strip must be in place before the constructor subscribes the grid's Opening
                // handler to it.
                this.gdBase.ContextMenuStrip = contextMenuStrip;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// CA設定端末選択画面の表示
        /// </summary>
        /// <param name="rowIndex">GRIDの行</param>
        private void DispRoomSelect(SQLiteConnection sqlConn, int rowIndex)
        {
            // Saves the contacts for the chosen room straight to the settings and to T_DP_CONTACT,
            // then redraws the grid unless the user cancels.
            var BaseForm = (Parent)this.ParentForm;

            // データベースを確認して未保存の場合 保存確認ダイアログ -> キャンセル押下で処理中断
            if (BaseForm.IsFinishSave(sqlConn) == DialogResult.Cancel)
            {
                // Cancel in the save prompt ends the method before the dialog opens, and the grid
                // is not redrawn.
                return;
            }

            //ダイアログを開く
            string termNo = SSCommon.TryParseString(gdBase.GetData(rowIndex, "BI_NODE_NO"));
            // The dialog gets SelectableTermsRoomGet to build its room list and HasInputCheck to
            // validate the selection before it closes with OK.
            using (var dlg = new ManagementSelectDialog(ManagementSelectRoomType.ROOM_DOORPHONE_CONTACT, new List<ManagementSelectDialog.RoomItem>(), termNo, this.SelectableTermsRoomGet, this.HasInputCheck))
            {
                SSCommon.frmHelp?.Close();

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // OK with nothing selected returns at once and skips both the save and the
                    // redraw.
                    if (!dlg.SelectItemList.Any())
                    {
                        return;
                    }

                    int groupNo = m_DspGrpNo + 1;
                    var selectItem = dlg.SelectItemList.First();
                    //------------------------------------------------------------------------------
                    // TerminalDataList操作画面項目一時保存変数
                    var TDataList = new TerminalDataList();
                    //------------------------------------------------------------------------------
                    // ディスプレイとなる端末（Master端末）端末基本情報一時保存変数
                    TerminalBaseDataList TBDataList;
                    // 表示中の端末番号から通話先情報を取得する
                    TBDataList = MainDataList.TerminalBaseList[termNo];
                    // 端末基本情報から使用種別を取得
                    string strDeviceType = TBDataList.TerminalData["BI_DEVICE_TYPE"];
                    // The row station's key name selects which group dictionary GetDpContactGroup
                    // returns and how the settings are rebuilt.
                    string strKeyName = MainDataList.DeviceTypes[strDeviceType].KeyName;

                    // 設定を行う前に通話先一覧取得
                    SSCommon.SettingDataInit(ref TDataList);
                    // The row station's current settings are read first, so only the group's
                    // contact list is replaced and its other settings are kept.
                    SSCommon.IsDBDataMinimumRead(sqlConn, termNo, ref TDataList, "CA_DP_CONTACT_GROUP01_VER3");

                    // 使用種別毎のSQLのWHERE条件を取得して通話先情報を取得
                    var dpContactGroupDic = SSCommon.GetDpContactGroup(TDataList, SSCommon.TryParseString(groupNo), strKeyName);
                    // The returned group dictionary is cleared and refilled with the selected
                    // room's callable terminals, in terminal-number order, each with code '1'.
                    dpContactGroupDic.Clear();

                    // 親機リストをAdd
                    var setVal = new List<string> { "1", string.Empty };
                    // Ordering by terminal number gives the rebuilt settings the same callee order
                    // on every save.
                    foreach (var canCallTerm in selectItem.CanCallTermList.OrderBy(x => x.TERM_NO_CD))
                    {
                        dpContactGroupDic.Add(canCallTerm.TERM_NO_CD, setVal);
                    }

                    // Valueの作成
                    SSCommon.UpdateUnlockOprationGroupData(sqlConn, ref TDataList, strKeyName);

                    // 変更するセットをリストで持つ
                    // キーの一覧を取得 変更するのはCAのみの通話先一覧設定
                    List<string> SQLKeyList = SSCommon.GetSQLListKey("CA_DP_CONTACT_GROUP01_VER3").ToList();

                    // 上記で作った値を元に書き込み処理を行う
                    SSCommon.ReadWriteSettingFile(sqlConn, termNo, TDataList, TBDataList, null, SQLKeyList);

                    // The existing mobile-call rows for selectItem.Term in this group are the old
                    // side. Other groups and other stations are not touched.
                    var oldDpContactList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_DP_CONTACT>(sqlConn).Where(x => x.TERM_ID == selectItem.Term.TERM_ID && x.GROUP_NO == groupNo).ToList();
                    List<T_DP_CONTACT> updDpContactList = new List<T_DP_CONTACT>();
                    // If the selection includes a mobile-call room, it becomes the single new row.
                    // Without one, only the old rows are passed to the update.
                    if (selectItem.CanMobileCallRoom != null)
                    {
                        updDpContactList.Add(new T_DP_CONTACT()
                        {
                            TERM_ID = selectItem.Term.TERM_ID,
                            GROUP_NO = groupNo,
                            BOOK_ROOM_ID = selectItem.CanMobileCallRoom.ROOM_ID
                        });
                    }

                    // The transaction runs only when there is at least one old or new row.
                    if (oldDpContactList.Any() || updDpContactList.Any())
                    {
                        // 更新
                        SQLCommon.Transaction(sqlConn, (_, trans) =>
                        {
                            NorveviaDbEntityLight.OldNewUpdate(
                                sqlConn
                                , oldDpContactList
                                , updDpContactList
                            );

                            trans.Commit();
                        });
                    }

                    // The message is shown after both writes. The grid is then redrawn from the
                    // saved data.
                    SSCommon.MessageComplete(MessageCommon.MsgCompUpdate);
                }

                //リスト画面を再描画
                InitializeGrid(sqlConn, m_DspGrpNo);
            }
        }

        /// <summary>
        /// CA設定端末選択画面 表示データ取得
        /// </summary>
        /// <returns>メンテナンス端末一覧</returns>
        public List<ManagementSelectDialog.ListItem> SelectableTermsRoomGet(SQLiteConnection sqlConn, string termNo)
        {
            // 端末情報取得
            List<M_TERM> termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn);
            // First throws if termNo is not in the terminal table. The result is used both for the
            // callee rule and for the mobile room rule.
            var term = termList.First(x => x.TERM_NO_CD == termNo);

            var dpGroupCallTermList = SelectableTermsGet(sqlConn, term, termList);
            var dpGroupMobileRoomList = SelectableMobileRoomsGet(sqlConn, term, termList);
            // 設定可能メンテナンス端末一覧を返却
            return SystemDataList.RoomList
                    .Where(x => dpGroupCallTermList.Any(y => y.ROOM_ID == x.ROOM_ID) || dpGroupMobileRoomList.Any(z => z.ROOM_ID == x.ROOM_ID))
                    .Select(x => new ManagementSelectDialog.ListItem(x.Clone(), dpGroupMobileRoomList.Any(y => y.ROOM_ID == x.ROOM_ID), dpGroupCallTermList.Where(y => y.ROOM_ID == x.ROOM_ID).ToList(), term))
                    .OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD)
                    .ThenBy(x =>
                    {
                        int no;
                        // Rooms are listed when they hold a selectable callee or are a settable
                        // mobile room. They are sorted by tower code text, then by numeric room
                        // number, with non-numeric room numbers last: room numbers '10', '2' and
                        // 'A' sort as 2, 10, A.
                        return int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out no) ? no : int.MaxValue;
                    })
                    .ToList();
        }

        /// <summary>
        /// 端末台数一覧作成
        /// </summary>
        /// <param name="term">対象端末</param>
        /// <param name="termList">端末情報一覧</param>
        /// <returns>メンテナンス端末情報</returns>
        private IEnumerable<M_TERM> SelectableTermsGet(SQLiteConnection sqlConn, M_TERM term, List<M_TERM> termList)
        {
            // A terminal is selectable when it is not the station itself, its device kind can be
            // called by door sub stations, and its registration level for this station is not
            // uneditable.
            var editLevel = new MethodCommon.AutomaticRegistration(sqlConn, term.TERM_NO_CD);
            List<M_TERM> retTermList = new List<M_TERM>();
            foreach (var targetTerm in termList)
            {
                if (!term.TERM_NO_CD.Equals(targetTerm.TERM_NO_CD) // 自身は入れない
                    && Device.CanCalleeByDoorSubStations(Device.EnumToTypeName(Device.IntToEnum(targetTerm.TERM_KBN)))
                    && editLevel.JudgeColAutoLevel(targetTerm.TERM_NO_CD) != EnmColAutoLevel.uneditable)
                {
                    retTermList.Add(targetTerm);
                }
            }
            return retTermList;
        }

        /// <summary>
        /// Returns the rooms allowed as mobile-call targets: phone-use rooms that pass
        /// CanCallPhoneRoom, and rooms holding an IxgAsp station that pass CanCallMobileRoom. Where
        /// is deferred, so the test runs again each time the result is enumerated, which
        /// SelectableTermsRoomGet does once per room.
        /// </summary>
        private IEnumerable<M_ROOM> SelectableMobileRoomsGet(SQLiteConnection sqlConn, M_TERM term, IReadOnlyList<M_TERM> termList)
        {
            var editLevel = new MethodCommon.AutomaticRegistration(sqlConn, term.TERM_NO_CD);
            return SystemDataList.RoomList.Where(x => (x.PHONE_USE_KBN == 1 && editLevel.CanCallPhoneRoom(x)) || (termList.Any(y => x.ROOM_ID == y.ROOM_ID && y.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp) && editLevel.CanCallMobileRoom(x.ROOM_ID)));
        }

        /// <summary>
        /// InputCheckの実装
        /// </summary>
        /// <param name="errMsg">エラー時表示メッセージ</param>
        /// <param name="rowTermNo">行の端末番号</param>
        /// <param name="dispItemList">出力データ一覧</param>
        /// <returns>true:エラー有り、false: エラー無し</returns>
        public bool HasInputCheck(ref string errMsg, string rowTermNo, List<ManagementSelectDialog.ListItem> dispItemList)
        {
            // Returns true on the first problem found, with errMsg set. Returns false when the
            // selection is valid.
            ErrChkCommon errCheckCommon = new ErrChkCommon();

            // Selecting more than one room fails with the room count message. Zero or one selected
            // room passes this check.
            if (dispItemList.Count(x => x.DS_MANAGEMENT_SELECT_SELECT) > 1)
            {
                // ルーム数Max
                errMsg = SSConstLanguage.LanguageData.Get("MSG_WAR_MANAGEMENT_SELECT_ROOM_CNT_OVER");
                return true;
            }

            // Each callable terminal of the selected room is checked. For an IP terminal, the row
            // station needs a primary SIP address. Every terminal, IP or not, needs a registered
            // IP address.
            foreach (var dispItem in dispItemList.Where(x => x.DS_MANAGEMENT_SELECT_SELECT).SelectMany(y => y.CanCallTermList))
            {
                if (MainDataList.IPTerminalList.ContainsKey(dispItem.TERM_NO_CD))
                {
                    // The SIP address comes from the row station's data, and the field depends on
                    // whether the system transmits over IPv4 or IPv6.
                    TerminalBaseDataList TBData = MainDataList.TerminalBaseList[rowTermNo];
                    string Sip1Addr = ("IPv4".Equals(MainDataList.SystemData.Transmission)) ?
                                            SSCommon.TBDataListRead(TBData, "NE_IPV4_PRIMARY_SIP_ADDR") :
                                            SSCommon.TBDataListRead(TBData, "NE_IPV6_PRIMARY_SIP_ADDR");

                    // 一次SIPアドレス未設定チェック
                    if (string.IsNullOrEmpty(Sip1Addr))
                    {
                        errMsg = MessageCommon.MsgComWarSipPrimaryAddressUnregist.Replace("[ReplaceString]", rowTermNo);
                        return true;
                    }
                }

                if (!errCheckCommon.IsRegisteredIpAddress(dispItem.TERM_NO_CD))
                {
                    errMsg = MessageCommon.MsgComWarIpAddressUnregist.Replace("[ReplaceString]", dispItem.TERM_NO_CD);
                    return true;
                }
            }

            // Reached when at most one room is selected and all its callable terminals pass the
            // address checks.
            return false;
        }
        #endregion
    }
}
