/*
 * Lists the terminals found on the network in a grid and shows, for each one, its building and
 * room numbers, terminal number, name, location, device type, IP and MAC address, firmware and
 * sub-CPU version. The constructor loads a building/room lookup from SQLite, sets fonts and
 * captions, lays out the grid and sizes the surrounding controls to its width. The search runs
 * both automatically when the form is first shown and on the button; each run fills static fields
 * of TerminalSearchCommon, starts TermSearchThread on a worker thread and blocks in a modal cancel
 * dialog. UpdateSearchTerList is passed as UpdateListProc and writes one reply into one grid row,
 * and clicking the IP header toggles a sort on a hidden numeric key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Transmissions;
using C1.Win.C1FlexGrid;
using System.Data;
using Newtonsoft.Json;
using System.Data.SQLite;
using System.Net.NetworkInformation;
using SupportTool.Ixg.ConfigFiles;
using static SupportTool.Ixg.ConfigFiles.SystemDataList;
using SupportTool.Ixg.Controls;
using QuaviLin.Controls;
using System.Reflection;


namespace SupportTool.Displays
{
    public partial class TerminalSearch : ChildDisplay
    {
        /// <summary>
        /// Worker thread of the current search, replaced on every run and also published to
        /// TerminalSearchCommon.m_Thread.
        /// </summary>
        private System.Threading.Thread m_Thread;
        /// <summary>
        /// Modal cancel dialog shown while a search runs; it is disposed and nulled in each search
        /// handler's finally block.
        /// </summary>
        private System.Windows.Forms.Form m_Form;
        /// <summary>
        /// Starts as Descending, so the first click on the IP header sorts ascending and each later
        /// click flips the order.
        /// </summary>
        private SortFlags m_SortFlag = SortFlags.Descending;

        /// <summary>
        /// Building/room records keyed by TERM_NO_CD, built once by _DataLoad and read by
        /// UpdateSearchTerList to fill the first two columns.
        /// </summary>
        private IReadOnlyDictionary<string, SystemDataList.TermTouRoom> _termTouRoomDic;


        #region ===== Constants =====
        private const int ROWS_TER_COUNT = 1;
        private const int ROWS_TER_FIEXD = 2;
        private const int COLS_TER_COUNT = 11;
        private const int COLS_TER_FIEXD = 0;
        private const int COLS_TER_FROZEN = 0;
        /// <summary>
        /// Grid column indices: 0 to 9 are visible and 10 holds a hidden sort key, so
        /// COLS_TER_COUNT is 11; COL_TER_SORT and COLS_TER_COUNT are also reused as reply field
        /// indices 10 and 11 in UpdateSearchTerList.
        /// </summary>
        private const int COL_TOU_NO = 0;
        private const int COL_ROOM_NO = 1;
        private const int COL_TER_NUM = 2;
        private const int COL_TER_NAME = 3;
        private const int COL_TER_LOCATION = 4;
        private const int COL_TER_KIND = 5;
        private const int COL_TER_IPADD = 6;
        private const int COL_TER_MAC = 7;
        private const int COL_TER_FARM = 8;
        private const int COL_TER_SUB_CPU = 9;
        private const int COL_TER_SORT = 10;
        #endregion


        #region ===== Initializer =====
        /// <summary>
        /// constructor
        /// </summary>
        public TerminalSearch(SQLiteConnection sqlConn)
        {
            // Steps run in a fixed order: the lookup must be loaded before any row is filled, and
            // the grid layout reads header data after the fonts and captions are set.
            try
            {
                InitializeComponent();
                _DataLoad(sqlConn);
                InitializeFontAndLabelText();
                Text = SSConstLanguage.LanguageData.TitleTerSearch + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;
                InitializeGrid();
                // Handlers are attached only after the grid is built, so no click or auto search
                // can reach a half-built grid.
                btnSearch.Click += new EventHandler(btnSearch_Click);
                gdSearchTerminal.MouseUp += new MouseEventHandler(m_GdAutoAddress_MouseClick);
                // Shown fires once, on first display, and starts a search without a button press.
                Shown += TerminalSearch_Shown;

                SSCommon.SetControlText(Controls, Name);
                gdSearchTerminal.SetColsTextAlign();
            }
            catch (Exception ex)
            {
                // The failure is logged and rethrown, so the caller never receives a half-built
                // form.
                SSCommon.WriteLog("Exception::TerminalSearch::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }
        #endregion


        #region ===== Private Methods =====
        /// <summary>
        /// Builds the header row, column widths, names and types, then sizes the list label, title
        /// frame and button from the total column width.
        /// </summary>
        private void InitializeGrid()
        {
            try
            {
                int iLen = 0;

                //Grid設定
                this.gdSearchTerminal.Rows.Count = ROWS_TER_COUNT;
                this.gdSearchTerminal.Rows.Fixed = ROWS_TER_FIEXD;
                this.gdSearchTerminal.Cols.Count = COLS_TER_COUNT;
                this.gdSearchTerminal.Cols.Fixed = COLS_TER_FIEXD;
                this.gdSearchTerminal.Cols.Frozen = COLS_TER_FROZEN;

                //ヘッダー設定
                this.gdSearchTerminal.SetData(0, COL_TOU_NO, MainDataList.HeaderCaptions["XX_TOU_NO"].Code5);
                this.gdSearchTerminal.SetData(0, COL_ROOM_NO, MainDataList.HeaderCaptions["XX_ROOM_NO"].Code5);
                this.gdSearchTerminal.SetData(0, COL_TER_NUM, MainDataList.HeaderCaptions["BI_NODE_NO"].Code5);
                this.gdSearchTerminal.SetData(0, COL_TER_NAME, MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5);
                this.gdSearchTerminal.SetData(0, COL_TER_LOCATION, MainDataList.HeaderCaptions["BI_LOCATION"].Code5);
                this.gdSearchTerminal.SetData(0, COL_TER_KIND, MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5);
                this.gdSearchTerminal.SetData(0, COL_TER_IPADD, SSConstLanguage.LanguageData.DlgGridIpAddress);
                this.gdSearchTerminal.SetData(0, COL_TER_MAC, SSConstLanguage.LanguageData.DlgGridMaxAdd);
                this.gdSearchTerminal.SetData(0, COL_TER_FARM, SSConstLanguage.LanguageData.DlgGridFwWare);
                this.gdSearchTerminal.SetData(0, COL_TER_SUB_CPU, SSConstLanguage.LanguageData.DlgSubCpuVersion);


                // 列の幅を設定
                this.gdSearchTerminal.Cols[COL_TOU_NO].Width = MainDataList.HeaderStyles["XX_TOU_NO"].Width;
                this.gdSearchTerminal.Cols[COL_ROOM_NO].Width = MainDataList.HeaderStyles["XX_ROOM_NO"].Width;
                this.gdSearchTerminal.Cols[COL_TER_NUM].Width = MainDataList.HeaderStyles["TS_NODE_NO"].Width;
                this.gdSearchTerminal.Cols[COL_TER_NAME].Width = MainDataList.HeaderStyles["TS_DEVICE_NAME"].Width;
                this.gdSearchTerminal.Cols[COL_TER_LOCATION].Width = MainDataList.HeaderStyles["TS_LOCATION"].Width;
                this.gdSearchTerminal.Cols[COL_TER_KIND].Width = MainDataList.HeaderStyles["TS_DEVICE_TYPE"].Width;
                this.gdSearchTerminal.Cols[COL_TER_IPADD].Width = MainDataList.HeaderStyles["TS_IPADDR"].Width;
                this.gdSearchTerminal.Cols[COL_TER_MAC].Width = MainDataList.HeaderStyles["TS_MACADDR"].Width;
                this.gdSearchTerminal.Cols[COL_TER_FARM].Width = MainDataList.HeaderStyles["TS_FARM"].Width;
                this.gdSearchTerminal.Cols[COL_TER_SUB_CPU].Width = MainDataList.HeaderStyles["TS_SUB_CPU_VERSION"].Width;

                this.gdSearchTerminal.Cols[COL_TOU_NO].Name = "XX_TOU_NO";
                this.gdSearchTerminal.Cols[COL_ROOM_NO].Name = "XX_ROOM_NO";
                this.gdSearchTerminal.Cols[COL_TER_NUM].Name = "TS_NODE_NO";
                this.gdSearchTerminal.Cols[COL_TER_NAME].Name = "TS_DEVICE_NAME";
                this.gdSearchTerminal.Cols[COL_TER_LOCATION].Name = "TS_LOCATION";
                this.gdSearchTerminal.Cols[COL_TER_KIND].Name = "TS_DEVICE_TYPE";
                this.gdSearchTerminal.Cols[COL_TER_IPADD].Name = "TS_IPADDR";
                this.gdSearchTerminal.Cols[COL_TER_MAC].Name = "TS_MACADDR";
                this.gdSearchTerminal.Cols[COL_TER_FARM].Name = "TS_FARM";
                this.gdSearchTerminal.Cols[COL_TER_SUB_CPU].Name = "TS_SUB_CPU_VERSION";

                // 列のデータタイプを設定
                this.gdSearchTerminal.Cols[COL_TER_IPADD].DataType = typeof(string);
                this.gdSearchTerminal.Cols[COL_TER_MAC].DataType = typeof(string);
                this.gdSearchTerminal.Cols[COL_TER_FARM].DataType = typeof(string);
                this.gdSearchTerminal.Cols[COL_TER_SUB_CPU].DataType = typeof(string);
                this.gdSearchTerminal.Cols[COL_TER_SORT].DataType = typeof(long);

                // 列の総幅と列のスタイルを設定
                iLen = 0;
                for (int iCol = 0; iCol < this.gdSearchTerminal.Cols.Count; iCol++)
                {
                    iLen += this.gdSearchTerminal.Cols[iCol].Width;
                    this.gdSearchTerminal.Cols[iCol].StyleNew.TextAlign = TextAlignEnum.LeftCenter;
                    this.gdSearchTerminal.Cols[iCol].AllowEditing = false;
                    this.gdSearchTerminal.Cols[iCol].StyleNew.BackColor = SSConst.m_TitleGridColor;
                }

                // The list label is 2 pixels wider than the columns so it spans the grid's border.
                lblTerList.Size = new System.Drawing.Size(iLen + 2, this.lblTerList.Size.Height);
                lblTerList.BackColor = SSConst.m_TitleGridColor;
                gdSearchTerminal.SetGridSize(iLen, gdSearchTerminal.Height);

                // The title frame and title label follow the grid width; for example, with iLen
                // 600 the frame is 623 and the label 621 pixels wide.
                rctTitle.Width = iLen + 23;
                lblTitle.Width = iLen + 21;

                // Keeps the button at a fixed offset from the frame's right edge: with iLen 600
                // and the designer width of 89, posX = 623 + 21 - 89 - 83 = 472.
                int posX = rctTitle.Width + 21 - btnSearch.Size.Width - 83;
                btnSearch.Location = new System.Drawing.Point(posX, btnSearch.Location.Y);
                gdSearchTerminal.ScrollBars = ScrollBars.Both;
                gdSearchTerminal.AllowEditing = false;

                // Hidden last so its width is still counted in iLen above, while sorting can still
                // use it.
                gdSearchTerminal.Cols[COL_TER_SORT].Visible = false;
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::TerminalSearch::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }


        /// <summary>
        /// ラベルに文字を設定する。
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            try
            {
                // Replaces the designer's fixed font family with SSCommon.g_DefaultFont, keeping
                // the designer's sizes and bold styles.
                this.lblTitle.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 14.25F, System.Drawing.FontStyle.Bold);
                this.lblNetwork.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.lblTerList.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 11.25F, System.Drawing.FontStyle.Bold);
                this.gdSearchTerminal.Styles[0].Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.btnSearch.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.lblTERM_SEARCH_NIC_SELECT_GUIDE.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);

                this.lblTitle.Text = SSConstLanguage.LanguageData.SearchLblDisplayTitle;
                this.lblNetwork.Text = SSConstLanguage.LanguageData.SearchLblText_1;
                this.lblTerList.Text = SSConstLanguage.LanguageData.DlgCommonLblTermList;
                this.btnSearch.Text = SSConstLanguage.LanguageData.SearchBtnStart;

                this.lblTERM_SEARCH_NIC_SELECT_GUIDE.InitializeControlLabel();
            }
            catch (Exception ex)
            {
                // Errors here are reported but not rethrown, so the constructor carries on with
                // the designer captions and fonts.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion


        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // ToDictionary throws on a repeated TERM_NO_CD, which makes the constructor log and
            // rethrow.
            _termTouRoomDic = SystemDataList.TouRoomInfoGet(sqlConn).ToDictionary(k => k.Term.TERM_NO_CD, v => v);
        }


        #region ===== Events =====

        /// <summary>
        /// 検索開始ボタン
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Same sequence as TerminalSearch_Shown: create the cancel dialog, publish state to
            // TerminalSearchCommon, start the worker and wait modally.
            try
            {
                //処理中ダイアログ作成
                string message1 = MessageCommon.MsgTransTerminalSearch;
                string message2 = MessageCommon.MsgExec;
                string message3 = String.Empty;

                m_Form = SSCommon.CreateCancelDialog(message1, message2, message3);
                TerminalSearchCommon terminalSearch = new TerminalSearchCommon();
                // These static fields are set before the thread starts so the grid, dialog, this
                // form, search type and row callback are in place when it runs.
                TerminalSearchCommon.gdTerm = this.gdSearchTerminal;
                TerminalSearchCommon.m_mForm = m_Form;
                TerminalSearchCommon.m_dForm = this;
                TerminalSearchCommon.m_SearchType = TerminalSearchCommon.SearchType.Search;
                TerminalSearchCommon.UpdateListProc = this.UpdateSearchTerList;

                m_Thread = new System.Threading.Thread(new System.Threading.ThreadStart(terminalSearch.TermSearchThread));
                TerminalSearchCommon.m_Thread = m_Thread;
                m_Thread.Start();
                // ShowDialog blocks this UI handler until the dialog closes, so the finally block
                // runs only after the search ends or is cancelled.
                m_Form.ShowDialog();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //取消フラグはfalseに戻す。
                SSCommon.g_isProcessCancel = false;
                if (m_Form != null)
                {
                    m_Form.Dispose();
                    m_Form = null;
                    // The static reference is cleared as well, so TerminalSearchCommon is not left
                    // holding a disposed dialog.
                    TerminalSearchCommon.m_mForm = null;
                }
            }
        }
        /// <summary>
        /// 自動表示する
        /// </summary>
        private void TerminalSearch_Shown(object sender, EventArgs e)
        {
            // Runs the same search as the button as soon as the form first appears.
            try
            {
                //処理中ダイアログ作成
                string message1 = MessageCommon.MsgTransTerminalSearch;
                string message2 = MessageCommon.MsgExec;
                string message3 = String.Empty;

                // A new dialog is created each run because the previous one was disposed in
                // finally.
                m_Form = SSCommon.CreateCancelDialog(message1, message2, message3);
                TerminalSearchCommon terminalSearch = new TerminalSearchCommon();
                TerminalSearchCommon.gdTerm = this.gdSearchTerminal;
                TerminalSearchCommon.m_mForm = m_Form;
                TerminalSearchCommon.m_dForm = this;
                TerminalSearchCommon.m_SearchType = TerminalSearchCommon.SearchType.Search;
                TerminalSearchCommon.UpdateListProc = this.UpdateSearchTerList;

                m_Thread = new System.Threading.Thread(new System.Threading.ThreadStart(terminalSearch.TermSearchThread));
                TerminalSearchCommon.m_Thread = m_Thread;
                m_Thread.Start();
                m_Form.ShowDialog();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //取消フラグはfalseに戻す。
                SSCommon.g_isProcessCancel = false;
                if (m_Form != null)
                {
                    m_Form.Dispose();
                    m_Form = null;
                    TerminalSearchCommon.m_mForm = null;
                }
            }
        }
        /// <summary>
        /// グリッドヘッダークリックイベントのメソッドです。
        ///  - IPアドレスのカラムをクリックすると昇順・降順になるイベント
        /// </summary>
        private void m_GdAutoAddress_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Toggles the IP column sort when its header is left-clicked.
            try
            {
                var sortColumnIndex = this.gdSearchTerminal.SortColumn;

                HitTestInfo hitTestInfo = this.gdSearchTerminal.HitTest(e.X, e.Y);
                // HitTest returns -1 when the point lies outside any row or column.
                if (hitTestInfo.Column == -1 || hitTestInfo.Row == -1) { return; }
                // Only the fixed header rows (indices below Rows.Fixed, which is 2) react; clicks
                // on data rows are ignored.
                if (hitTestInfo.Row >= this.gdSearchTerminal.Rows.Fixed) { return; }
                // Under IPv6 no sort key is written by UpdateSearchTerList, so sorting is not
                // offered.
                if (MainDataList.SystemData.Transmission.Equals("IPv6")) { return; }

                switch (e.Button)
                {
                    case System.Windows.Forms.MouseButtons.Left:
                        int colIndex = (hitTestInfo.Column);
                        // Clicks on any column other than the IP column do nothing.
                        if (colIndex == COL_TER_IPADD)
                        {
                            switch (this.m_SortFlag)
                            {
                                case SortFlags.Ascending:
                                    // The rows are ordered by the hidden numeric key, but the sort
                                    // glyph is drawn on the IP column the user clicked.
                                    this.gdSearchTerminal.Sort(SortFlags.Descending, COL_TER_SORT);
                                    this.gdSearchTerminal.ShowSortAt(SortFlags.Descending, COL_TER_IPADD);
                                    this.m_SortFlag = SortFlags.Descending;
                                    break;
                                case SortFlags.Descending:
                                    this.gdSearchTerminal.Sort(SortFlags.Ascending, COL_TER_SORT);
                                    this.gdSearchTerminal.ShowSortAt(SortFlags.Ascending, COL_TER_IPADD);
                                    this.m_SortFlag = SortFlags.Ascending;
                                    break;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion


        #region ===== Public Methods =====
        /// <summary>
        /// ネットワーク上の端末一覧に一行追加
        /// </summary>
        public void UpdateSearchTerList(string[] tstrMsg, int rowIndex)
        {
            // Writes one reply, split into string fields, into grid row rowIndex, then selects
            // that row.
            try
            {
                // Each field is read only when the array is long enough, otherwise it becomes
                // empty, and NUL characters are stripped; a reply of 10 fields, for example, fills
                // everything up to the terminal number and leaves location and firmware empty.
                string clientMacAddr = (tstrMsg.Length > 1) ? tstrMsg[1].Replace("\0", "") : string.Empty;
                string strIPAddress = (tstrMsg.Length > 3) ? tstrMsg[3].Replace("\0", "") : string.Empty;
                string clientFwware = (tstrMsg.Length > 4) ? tstrMsg[4].Replace("\0", "") : string.Empty;
                string strIP = (tstrMsg.Length > 5) ? tstrMsg[5].Replace("\0", "") : string.Empty;
                string terNickName = (tstrMsg.Length > 7) ? tstrMsg[7].Replace("\0", "") : string.Empty;
                string termodel = (tstrMsg.Length > 8) ? tstrMsg[8].Replace("\0", "") : string.Empty;
                string termNo = (tstrMsg.Length > 9) ? tstrMsg[9].Replace("\0", "") : string.Empty;
                string termLocation = (tstrMsg.Length > COL_TER_SORT) ? tstrMsg[COL_TER_SORT].Replace("\0", "") : string.Empty;
                string termFirmware = (tstrMsg.Length > COLS_TER_COUNT) ? tstrMsg[COLS_TER_COUNT].Replace("\0", "") : string.Empty;

                // Field 12 is JSON with optional values; the ?. accesses below tolerate a null
                // result.
                var optionalParams = JsonConvert.DeserializeObject<NetworkCommon.TermSearchResOptionalParams>(NetworkCommon.ConversionReceiveMsgArrayItemGet(tstrMsg, 12) ?? string.Empty);

                #region === 追加 ===
                // The database values for building and room are written first so that values sent
                // in the reply can override them.
                if (_termTouRoomDic.ContainsKey(termNo))
                {
                    this.gdSearchTerminal.SetData(rowIndex, COL_TOU_NO, _termTouRoomDic[termNo].TOU_NO_CD);
                    this.gdSearchTerminal.SetData(rowIndex, COL_ROOM_NO, _termTouRoomDic[termNo].ROOM_NO_CD);
                }

                // A building or room number from the reply wins over the database value because it
                // is written last.
                if (optionalParams?.TouNo != null)
                {
                    this.gdSearchTerminal.SetData(rowIndex, COL_TOU_NO, optionalParams.TouNo);
                }
                if (optionalParams?.RoomNo != null)
                {
                    this.gdSearchTerminal.SetData(rowIndex, COL_ROOM_NO, optionalParams.RoomNo);
                }
                this.gdSearchTerminal.SetData(rowIndex, COL_TER_NUM, termNo);
                this.gdSearchTerminal.SetData(rowIndex, COL_TER_NAME, terNickName);
                this.gdSearchTerminal.SetData(rowIndex, COL_TER_LOCATION, termLocation);

                // The device type key is derived from field 5; an empty key leaves the kind column
                // blank, while a key absent from DeviceTypes throws and is logged and rethrown.
                string keyno = SSCommon.GetKeyNo(strIP);
                if (!String.IsNullOrEmpty(keyno))
                {
                    gdSearchTerminal.SetData(rowIndex, COL_TER_KIND, MainDataList.DeviceTypes[keyno].TypeName);
                }
                gdSearchTerminal.SetData(rowIndex, COL_TER_IPADD, strIPAddress);

                // The sort key exists only for IPv4, matching the IPv6 guard in the header click
                // handler.
                if (MainDataList.SystemData.Transmission.Equals("IPv4"))
                {
                    string[] delimiters = new string[1] { "." };
                    string[] ipaddr = strIPAddress.Split(delimiters, StringSplitOptions.None);
                    this.gdSearchTerminal.SetData(rowIndex, COL_TER_SORT, ipaddr[0].PadLeft(3, '0') + ipaddr[1].PadLeft(3, '0') + ipaddr[2].PadLeft(3, '0') + ipaddr[3].PadLeft(3, '0'));
                }

                gdSearchTerminal.SetData(rowIndex, COL_TER_MAC, clientMacAddr);
                gdSearchTerminal.SetData(rowIndex, COL_TER_FARM, termFirmware);
                gdSearchTerminal.SetData(rowIndex, COL_TER_SUB_CPU, optionalParams?.VersionSubCpu ?? string.Empty);
                #endregion

                // Selecting the new row moves the grid to it as results arrive.
                gdSearchTerminal.Select(rowIndex, COL_TER_NUM);
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::TerminalSearch::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }
        /// <summary>
        /// 画面をTopにする
        /// </summary>
        public void SetScrollPosition()
        {
            try
            {
                // Scrolls the form back to its top-left corner and moves focus to the title so the
                // view stays at the top.
                this.AutoScrollPosition = new System.Drawing.Point(0, 0);
                this.lblTitle.Focus();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #endregion
    }
}
