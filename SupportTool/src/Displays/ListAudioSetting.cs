/*
 * Builds the audio-encoder settings list: a grid with five header rows and one data row per
 * terminal shown on the current screen. Setup runs from the constructor through InitializeGrid,
 * which creates one column for each visible header caption in the same group as NE_AUDIO_ENCODER
 * and records its key in m_aryMidList. MakeGridRowsData then fills the terminal rows using that
 * list, and DispChange reuses the same list when it rebuilds the rows. The key and edit handlers
 * pass changed cells to the grid's CellEditable. Selection changes publish the terminal number
 * through SSCommon.g_TerminalNumber to the parent form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using System.Reflection;
using System.Data.SQLite;
using SupportTool.Ixg.ConfigFiles;

namespace SupportTool.Displays
{
    public partial class ListAudioSetting : SupportTool.Forms.ChildDisplay
    {
        // ====== 定数 ======

        /// <summary> ﾃﾞｰﾀ行数 </summary>
        private const int ROWS_COUNT = 5;
        /// <summary> 固定行数 </summary>
        private const int ROWS_FIXED = 5;
        /// <summary> 固定列数 </summary>
        private const int ROWS_FROZEN = 0;

        // ====== メンバ変数 ======

        /// <summary> Grid-列名リスト(中項目名) </summary>
        private List<string> m_aryMidList = new List<string>();

        // ====== メソッド ======

        /// <summary>
        /// ListAudioSettingフォーム生成
        /// </summary>
        public ListAudioSetting(SQLiteConnection SqlConn)
        {
            // Any exception is reported through SSCommon.MessageError and not rethrown, so the
            // form can still be created with a partly set-up grid.
            try
            {
                SSCommon.WriteLog("Debug::ListAudioSetting::" + MethodBase.GetCurrentMethod().Name + "::START:");

                InitializeComponent();
                
                // The grid is built before the event handlers are attached, so AfterEdit and
                // SelChange do not fire while the initial rows are loaded.
                InitializeGrid(SqlConn);

                this.gdBase.InitializeContextMenu();

                this.gdBase.Styles.Normal.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9);

                gdBase.AfterEdit += gdBase_AfterEdit;
                gdBase.SelChange += gdBase_SelChange;
                gdBase.KeyDown += gdBase_KeyDown;
                // The edit-key, validation and context-menu handlers are BaseGrid's own methods;
                // this form only wires them to the grid's events.
                gdBase.KeyDownEdit += gdBase.BaseGrid_KeyDownEdit;
                gdBase.ValidateEdit += gdBase.BaseGrid_ValidateEdit;
                gdBase.ContextMenuStrip.Opening += gdBase.BaseGrid_ContextMenuStrip_Opening;

                // The title is built from the encoder node text, a separator, the system-name
                // label and the system name.
                Text = MainDataList.TreeMenuNodes["NE_AUDIO_ENCODER"].NodeText + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

                this.lblInputRequired.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9);
                this.lblInputRequired.BackColor = SSConst.m_TitleGridColor;
                this.lblInputRequired.Text = SSConstLanguage.LanguageData.DlgGridInputRequired;
                // The text is set before this line and AutoSize is on, so Width already fits the
                // new text. For example, with a grid width of 1029 and a label width of 35, X is
                // 1029 - 35 - 24 = 970, which places the label near the top right edge.
                this.lblInputRequired.Location = new System.Drawing.Point(this.gdBase.Width - this.lblInputRequired.Width - 24, this.gdBase.Location.Y + 5);

                gdBase.SetColsTextAlign();

                SSCommon.SetControlText(this.Controls, this.Name);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Gridの初期化
        /// </summary>
        private void InitializeGrid(SQLiteConnection SqlConn)
        {
            // BeginUpdate stops redrawing while the grid is rebuilt; the finally block ends it
            // even when a step throws.
            try
            {
                this.gdBase.BeginUpdate();

                this.gdBase.ScrollBars = ScrollBars.Both;
                this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
                this.gdBase.AllowMergingFixed = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
                // Count and Fixed are both 5, so at this point the grid holds only the five header
                // rows. Data rows are added after them in MakeGridRowsData.
                this.gdBase.Rows.Count = ROWS_COUNT;
                this.gdBase.Rows.Fixed = ROWS_FIXED;
                this.gdBase.Rows.Frozen = ROWS_FROZEN;
                // No columns are fixed, but the first five are frozen. Indexes 0 to 4 are the
                // columns that the key and edit handlers skip.
                this.gdBase.Cols.Count = 5;
                this.gdBase.Cols.Fixed = 0;
                this.gdBase.Cols.Frozen = 5;
                this.gdBase.MakeHeader();

                // Columns are chosen by the Code2 group of NE_AUDIO_ENCODER. Each visible caption
                // with the same Code2 becomes a column, in the key order of HeaderCaptions.
                string strCode = MainDataList.HeaderCaptions["NE_AUDIO_ENCODER"].Code2;
                foreach (string hKeyName in MainDataList.HeaderCaptions.Keys)
                {
                    if (strCode.Equals(MainDataList.HeaderCaptions[hKeyName].Code2) &&
                        MainDataList.HeaderStyles[hKeyName].Visible)
                    {
                        this.gdBase.MakeListHeaderCode5(hKeyName, null);
                        // m_aryMidList keeps the column keys in creation order. MakeGridRowsData
                        // walks this list to fill each row.
                        m_aryMidList.Add(hKeyName);
                    }
                }

                // Merging is allowed on the five header rows and on every column. With
                // AllowMergingFixed set to FixedOnly, only header cells merge.
                for (int i = 0; i < 5; i++)
                {
                    this.gdBase.Rows[i].AllowMerging = true; ;
                }

                for (int i = this.gdBase.Cols.Fixed; i < this.gdBase.Cols.Count; i++)
                {
                    this.gdBase.Cols[i].AllowMerging = true;
                }

                // 最大蓄積パケット時間コンボボックスアイテム設定
                ComboBox cmbMaxPacket = new ComboBox();
                cmbMaxPacket = new ComboBox();
                cmbMaxPacket.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbMaxPacket.Items.AddRange(ComboBoxItems.MaxPacket.ToArray());

                // This must follow the header loop, because the NE_MAX_ACCUMELATION_PKT column
                // exists only after MakeListHeaderCode5 has created it.
                this.gdBase.Cols["NE_MAX_ACCUMELATION_PKT"].Editor = cmbMaxPacket;

                // The rows are filled only after m_aryMidList is complete, because
                // MakeGridRowsData reads it for each row.
                MakeGridRowsData(SqlConn);

                // The hidden EDIT_ROW column is appended last, after the rows are built. LinkMove
                // stops before this final column.
                this.gdBase.Cols.Add();
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].Visible = false;
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// Gridのキーダウンイベント
        /// </summary>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                C1.Win.C1FlexGrid.CellRange rngCel = this.gdBase.Selection;

                // Delete and Ctrl+X are not marked handled here, except for the combo columns
                // below, so the grid's own handling still runs after the loop.
                if (e.KeyCode == Keys.Delete || e.KeyData == (Keys.Control | Keys.X))
                {
                    for (int i = rngCel.c1; i <= rngCel.c2; i++)
                    {
                        // The five frozen columns are skipped, so no cell in them is passed to
                        // CellEditable.
                        if (i >= 0 && i <= 4)
                            continue;

                        string strName = this.gdBase.Cols[i].Name;
                        // If the selection covers either combo-box column, the key is swallowed
                        // and the method returns. Earlier columns in the range may already have
                        // been passed to CellEditable by then.
                        if (strName == "NE_AUDIO_ENCODER" || strName == "NE_MAX_ACCUMELATION_PKT")
                        {
                            e.Handled = true;
                            return;
                        }

                        for (int j = rngCel.r1; j <= rngCel.r2; j++)
                        {
                            C1.Win.C1FlexGrid.CellStyle objStyle = gdBase.GetCellRange(j, i).StyleDisplay;
                            // Header-colored cells and cells colored as not editable are left out.
                            // Every other cell in the selected rows is passed to CellEditable.
                            if (objStyle.BackColor != SSConst.m_TitleGridColor &&
                                objStyle.BackColor != SSConst.m_ColorUnEditable)
                            {
                                this.gdBase.CellEditable(j, i);
                            }
                        }
                    }
                }
                else if (e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    // Paste is handled by the grid's own range paste, and marking the key handled
                    // stops the default paste from also running.
                    e.Handled = true;
                    this.gdBase.CellRangePaste();
                }
                else if (e.KeyData == (Keys.Control | Keys.C))
                {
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
        /// Gridの編集完了後イベント
        /// </summary>
        private void gdBase_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            try
            {
                int iStartCol = e.Col;
                int iStartRow = e.Row;

                // Only edits outside the frozen columns 0 to 4 are handled. The loops run from the
                // edited cell to RowSel and ColSel. For example, an edit at (7,8) with the
                // selection end at (9,10) covers 3 rows by 3 columns.
                if (iStartCol < 0 || iStartCol > 4)
                {
                    int iEndRow = this.gdBase.RowSel;
                    int iEndCol = this.gdBase.ColSel;
                    for (int j = iStartRow; j <= iEndRow; j++)
                    {
                        for (int i = iStartCol; i <= iEndCol; i++)
                        {
                            C1.Win.C1FlexGrid.CellStyle objStyle = this.gdBase.GetCellRange(j, i).StyleDisplay;
                            if (objStyle.BackColor != SSConst.m_TitleGridColor &&
                                objStyle.BackColor != SSConst.m_ColorUnEditable)
                            {
                                this.gdBase.CellEditable(j, i);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Gridセルの選択変更後イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            try
            {
                // With 5 fixed rows and 0 frozen rows, only rows 5 and below hold terminals. A
                // header row clears the terminal number instead.
                if (this.gdBase.Row >= this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen)
                {
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(this.gdBase.GetData(this.gdBase.Row, "BI_NODE_NO"));
                }
                else
                {
                    SSCommon.g_TerminalNumber = string.Empty;
                }
                ((Parent)ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary> 
        /// Gridデータ表示 
        /// </summary>
        private void MakeGridRowsData(SQLiteConnection SqlConn)
        {
            try
            {
                // bolFlag becomes true once any added row is visible. It decides whether the
                // not-found warning is shown at the end.
                bool bolFlag = false;
                int wkStart = 0;
                int wkEnd   = 0;
                int i       = 0;      // Gridの開始インデックス

                string strKeyName  = string.Empty;
                string strItemFlag = string.Empty;

                TerminalDataList wkData = new TerminalDataList();
                TerminalBaseDataList terminalBaseData = null;

                // 1画面分の端末数を取得
                SystemDataList.TermTouRoom[] termNoCds = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);
                // GetTermDispRowsIndex sets wkStart and wkEnd from the terminal count. The loop
                // then reads the half-open range [wkStart, wkEnd) of termNoCds.
                SSCommon.GetTermDispRowsIndex(ref wkStart, ref wkEnd, termNoCds.Length);

                for (int j = wkStart; j < wkEnd; j++)
                {
                    string termNoCd = termNoCds[j].TERM_NO_CD;
                    terminalBaseData = MainDataList.TerminalBaseList[termNoCd];
                    string strReleaseType = SSCommon.ChkReleaseType(terminalBaseData);
                    strKeyName  = MainDataList.DeviceTypes[terminalBaseData.TerminalData["BI_DEVICE_TYPE"]].KeyName;
                    strItemFlag = MainDataList.DeviceTypes[terminalBaseData.TerminalData["BI_DEVICE_TYPE"]].ItemFlag;

                    // wkData is reused for every terminal. It is reset before each read so that
                    // one row's settings do not carry into the next.
                    SSCommon.SettingDataInit(ref wkData);
                    SSCommon.IsDBDataMinimumRead(SqlConn, termNoCd, ref wkData, "NE_AUDIO_ENCODER", false);

                    // 行追加
                    this.gdBase.Rows.Add();
                    // The new row is the last one, so i is its index for every cell write in this
                    // pass.
                    i = this.gdBase.Rows.Count - 1;

                    // 行-初期化
                    this.gdBase.MakeHeaderData(SqlConn, i, terminalBaseData, SSCommon.TryParseInt32(terminalBaseData.TerminalData["CONS_NUMBER"]));

                    // 行-ComboBox設定
                    if (strReleaseType == "IX")
                    {
                        // Terminals whose release type is "IX" get the AudioEncoderIX list in the
                        // encoder cell. All others get AudioEncoder.
                        this.gdBase.SetCellDataMap(ComboBoxItems.AudioEncoderIX, i, "NE_AUDIO_ENCODER");
                    }
                    else
                    {
                        this.gdBase.SetCellDataMap(ComboBoxItems.AudioEncoder, i, "NE_AUDIO_ENCODER");
                    }

                    // 行-表示値設定
                    for (int k = 0; k < m_aryMidList.Count; k++)
                    {
                        // Columns listed in dicColsDiffKey also have an alternate setting key. The
                        // column's own key is used first, then the alternate, and the cell is
                        // colored not editable when neither is present.
                        if (SSConst.dicColsDiffKey.ContainsKey(m_aryMidList[k]))
                        {
                            // key restorationになる列
                            if (wkData.AllSettingList.Contains(m_aryMidList[k]))
                            {
                                this.gdBase.SetData(i, m_aryMidList[k], SSCommon.TDataListRead(wkData, m_aryMidList[k]));
                            }
                            else if (wkData.AllSettingList.Contains(SSConst.dicColsDiffKey[m_aryMidList[k]]))
                            {
                                // The alternate value is skipped only when ItemFlag is "1" and the
                                // alternate key is one of the two PORT_2 keys. For example, with
                                // ItemFlag "1" and alternate NE_AUDIO_RTP_START_PORT_2, both sides
                                // are false, so the cell gets no value and keeps its color.
                                if ((strItemFlag != "1") || (SSConst.dicColsDiffKey[m_aryMidList[k]] != "NE_AUDIO_RTP_START_PORT_2" && SSConst.dicColsDiffKey[m_aryMidList[k]] != "NE_AUDIO_RTP_END_PORT_2"))
                                {
                                    this.gdBase.SetData(i, m_aryMidList[k], SSCommon.TDataListRead(wkData, SSConst.dicColsDiffKey[m_aryMidList[k]]));
                                }
                            }
                            else
                            {
                                this.gdBase.GetCellRange(i, this.gdBase.Cols[m_aryMidList[k]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }

                        }
                        else
                        {
                            switch (m_aryMidList[k])
                            {
                                // The second RTP port pair is filled only when the device type's
                                // ItemFlag is "1". Otherwise both cells are colored not editable.
                                case "NE_AUDIO_RTP_START_PORT_2":
                                case "NE_AUDIO_RTP_END_PORT_2":
                                    if (strItemFlag == "1")
                                    {
                                        this.gdBase.SetTermData(i, m_aryMidList[k], wkData, SSCommon.ChkReleaseType(terminalBaseData));
                                    }
                                    else
                                    {
                                        this.gdBase.GetCellRange(i, this.gdBase.Cols[m_aryMidList[k]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    }
                                    break;
                                default:
                                    // Columns without an alternate key and without special
                                    // handling are filled by SetTermData from wkData and the
                                    // release type.
                                    this.gdBase.SetTermData(i, m_aryMidList[k], wkData, SSCommon.ChkReleaseType(terminalBaseData));
                                    break;
                            }

                        }

                    }

                    // These device checks run after the values are written, so they can color a
                    // cell not editable even when it already holds data.
                    if (!QuaviLin.Commons.Device.CanEditRtpIdleNoticeTimer(strKeyName))
                    {
                        this.gdBase.GetCellRange(i, this.gdBase.Cols["NE_RTP_IDLE_NOTICE_TIMER"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }

                    if (!QuaviLin.Commons.Device.CanUseRtsp(strKeyName))
                    {
                        // Devices that cannot use RTSP get both ONVIF audio port cells colored not
                        // editable.
                        var cols = new[] { "NE_AUDIO_RTP_START_PORT_ONVIF", "NE_AUDIO_RTP_END_PORT_ONVIF" };
                        foreach (var col in cols)
                        {
                            this.gdBase.GetCellRange(i, this.gdBase.Cols.IndexOf(col)).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                    }

                    if (this.gdBase.Rows[i].Visible)
                    {
                        // 指定した端末の行が表示可能な場合
                        bolFlag = true;
                    }
                }

                // The warning is shown only when no added row is visible, and never while
                // SSCommon.g_Opening is set.
                if (!bolFlag &&
                    !SSCommon.g_Opening)
                {
                    SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
                }

            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// GridのHScrollBar移動
        /// </summary>
        public void LinkMove(string strColName)
        {
            // With no column name given, the first visible column from Cols.Frozen onward is used.
            // The final hidden EDIT_ROW column is excluded.
            if (string.IsNullOrEmpty(strColName))
            {
                for (int i = this.gdBase.Cols.Frozen; i < this.gdBase.Cols.Count - 1; i++)
                {
                    if (this.gdBase.Cols[i].Visible)
                    {
                        strColName = this.gdBase.Cols[i].Name;
                        break;
                    }
                }
            }
            // Setting LeftCol scrolls the grid horizontally so the named column is the first one
            // shown after the frozen columns.
            this.gdBase.LeftCol = this.gdBase.Cols[strColName].Index;
        }

        /// <summary>
        /// 表示切替ボタンクリックイベント処理
        /// </summary>
        public void DispChange(SQLiteConnection SqlConn)
        {
            Parent frm = (Parent)ParentForm;
            try
            {
                // The rows are rebuilt only when the parent's PrepareChgDsp returns true. The
                // columns and m_aryMidList stay as InitializeGrid made them.
                if (frm.PrepareChgDsp(SqlConn))
                {
                    // ----- 描画開始 -----
                    this.gdBase.BeginUpdate();
                    // 行リセット
                    this.gdBase.Rows.Count = ROWS_COUNT;

                    // Setting Rows.Count back to ROWS_COUNT first removes every data row and keeps
                    // the five header rows. The rows are then rebuilt for the current selection.
                    MakeGridRowsData(SqlConn);
                }
            }
            finally
            {
                // ----- 描画終了 -----
                this.gdBase.EndUpdate();
            }
        }
    }
}
