/*
 * Shows a grid of terminals whose device kind allows log collection, lets the user tick terminals,
 * and then collects each ticked terminal's log into a folder the user picks. The constructor loads
 * the list, sets up the grid, binds the list to it and wires events, in that order. Rows that
 * cannot be used are greyed out with a colour, and the click handler reads that colour back to
 * refuse toggling them. Pressing start runs one background task per ticked terminal: request the
 * log, fetch the file by FTP, send a release message, then move the file to the chosen folder.
 * Each task reports Exec, Fin or Failure into the status column through Invoke, and a final
 * continuation closes the wait dialog and shows a summary.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using QuaviLin.Commons;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Commons.Extension;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using SupportTool.Transmissions;
using SupportTool.Ixg.Models;
using static SupportTool.Commons.SSConstLanguage;
using static SupportTool.Ixg.ConfigFiles.SystemDataList;
using QuaviLin.Controls;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// LogDownLoad
    /// </summary>
    public class LogDownLoad : IxgSimpleBase
    {
        #region 定数
        /// <summary>メニュー：パラメータ：ログ収集</summary>
        private const string LOG_DOWNLOAD_TITLE = "LOG_DOWNLOAD_TITLE";
        /// <summary>メッセージ：ログ収集の端末を選択して下さい。</summary>
        private const string MSG_WAR_LOG_DOWNLOAD_NOT_SELECT = "MSG_WAR_LOG_DOWNLOAD_NOT_SELECT";
        /// <summary>メッセージ：ログ収集を開始します。よろしいですか？</summary>
        private const string MSG_CONF_LOG_DOWNLOAD = "MSG_CONF_LOG_DOWNLOAD";
        /// <summary>メッセージ：ログ収集が終了しました。</summary>
        private const string MSG_COMP_LOG_DOWNLOAD = "MSG_COMP_LOG_DOWNLOAD";
        /// <summary>メッセージ：ログ収集がエラーで終了しました</summary>
        private const string MSG_COMP_ERR_LOG_DOWNLOAD = "MSG_COMP_ERR_LOG_DOWNLOAD";
        #endregion

        #region MainProperty

        /// <summary>ログ収集した場所(ユーザが編集不可)</summary>
        private string m_OutputPath = string.Empty;

        /// <summary>ページ内表示物リスト</summary>
        public BindingList<ListItem> DispItemList { get; private set; } = new BindingList<ListItem>();

        #endregion

        #region メソッド

        #region 初期処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LogDownLoad(SQLiteConnection sqlConn)
        {
            // Any failure during setup is logged and shown as an error, but the form object is
            // still created and returned to the caller.
            try
            {
                // Controls must exist before fonts, labels, the grid or event handlers are
                // touched.
                this.InitializeComponent();

                // フォントを統一する
                InitializeFontAndLabelText();

                // CheckClick
                SSCommon.g_CheckClick = false;

                // データ登録
                _DataLoad(sqlConn);

                //グリッドを初期表示する
                _GridSetup(gdTerminalList);

                // 表示をグリッドに表示する
                gdTerminalList.SetupComplete(DispItemList, null, _OnRowsStatusUpdate);

                // イベトの設定
                _EventSet();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// フォントを統一する
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            // フォントを設定する
            this.FontInit();

            // ラベルの文言をInitializeComponent()呼び出し後に再設定
            this.InitializeControlsLabel();

            // 共通クラスにセット
            this.Text = SSConstLanguage.LanguageData.Get(LOG_DOWNLOAD_TITLE) + "] - [" + LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

            // 色の初期化
            lblLOG_DOWNLOAD_TERM_LIST.BackColor = SSConst.m_TitleGridColor;
        }

        /// <summary>
        /// データ登録
        /// </summary>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // This replaces the list made by the property initializer, so it must run before
            // SetupComplete binds DispItemList to the grid. Only terminals whose TERM_KBN, cast to
            // the device kind enum, passes CanLogGet are kept; each one is wrapped in a ListItem
            // whose status starts as not executed.
            DispItemList = new BindingList<ListItem>(TouRoomInfoGet(sqlConn)
                .Where(x => QuaviLin.Commons.Device.CanLogGet((QuaviLin.IxgConsts.EDeviceKbn)x.Term.TERM_KBN))
                .Select(x => new ListItem(x))
                .ToList());
        }

        /// <summary>
        /// グリッドを初期表示する
        /// </summary>
        private void _GridSetup(SupportTool.Ixg.Controls.IxgC1FlexGrid grid)
        {
            // 列名を設定する
            grid.RowsColsSetup(Enum.GetNames(typeof(_EField)));

            //以下 個別グリッドRow、Col__EField情報追加
            foreach (_EField field in Enum.GetValues(typeof(_EField)))
            {
                // Columns are addressed by their _EField ordinal, which is also the order of the
                // names passed to RowsColsSetup just above.
                switch (field)
                {
                    // Only the select column stays editable.
                    case _EField.LOG_DOWNLOAD_SELECT:
                        break;
                    default:
                        // Every other column is made read-only and painted with the title grid
                        // colour.
                        gdTerminalList.Cols[(int)field].AllowEditing = false;
                        gdTerminalList.Cols[(int)field].StyleNew.BackColor = SSConst.m_TitleGridColor;
                        break;
                }
            }

            // コンボボックスの初期化
            // 端末情報_sysitemコンボ・装置種別
            DeviceTypeSelectComboBoxUtil.SetUp(cmbDeviceType);
        }

        /// <summary>
        /// イベントを設定する
        /// </summary>
        private void _EventSet()
        {
            // CellChangedイベント
            this.gdTerminalList.CellChanged += new RowColEventHandler(this.gdTerminalList_CellChanged);

            // グリッドのCellCheckedイベント
            this.gdTerminalList.CellChecked += new RowColEventHandler(this.gdTerminalList_CellChecked);

            // グリッドのClickイベント
            this.gdTerminalList.Click += new EventHandler(this.gdTerminalList_SelectClick);

            //全選択ボタンイベント
            btnLOG_DOWNLOAD_ALLSELECT.Click += new EventHandler(btnLOG_DOWNLOAD_ALLSELECT_Click);

            //全解除ボタンイベント
            btnLOG_DOWNLOAD_ALLRELEASE.Click += new EventHandler(btnLOG_DOWNLOAD_ALLRELEASE_Click);

            //ログ収集ボタンイベント
            btnLOG_DOWNLOAD_START_BUTTON.Click += new EventHandler(btnLOG_DOWNLOAD_START_BUTTON_Click);
        }
        #endregion

        /// <summary>
        /// コンポーネントの初期化
        /// このコードは、フォーム デザイナーを使用して変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogDownLoad));
            lblLOG_DOWNLOAD_GRID_HEADING = new System.Windows.Forms.Label();
            rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            lblLOG_DOWNLOAD_TITLE = new System.Windows.Forms.Label();
            btnLOG_DOWNLOAD_START_BUTTON = new IxButton();
            lblLOG_DOWNLOAD_TERM_LIST = new System.Windows.Forms.Label();
            gdTerminalList = new Ixg.Controls.IxgC1FlexGrid();
            lblLOG_DOWNLOAD_ALLSELECT_HEADING = new System.Windows.Forms.Label();
            btnLOG_DOWNLOAD_ALLSELECT = new IxButton();
            btnLOG_DOWNLOAD_ALLRELEASE = new IxButton();
            cmbDeviceType = new BaseComboBoxNoEdit();
            ((System.ComponentModel.ISupportInitialize)gdTerminalList).BeginInit();
            SuspendLayout();
            //
            // lblLOG_DOWNLOAD_GRID_HEADING
            //
            lblLOG_DOWNLOAD_GRID_HEADING.AutoSize = true;
            lblLOG_DOWNLOAD_GRID_HEADING.BackColor = System.Drawing.Color.LightYellow;
            lblLOG_DOWNLOAD_GRID_HEADING.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            lblLOG_DOWNLOAD_GRID_HEADING.Location = new System.Drawing.Point(12, 85);
            lblLOG_DOWNLOAD_GRID_HEADING.Name = "lblLOG_DOWNLOAD_GRID_HEADING";
            lblLOG_DOWNLOAD_GRID_HEADING.Size = new System.Drawing.Size(225, 15);
            lblLOG_DOWNLOAD_GRID_HEADING.TabIndex = 2;
            lblLOG_DOWNLOAD_GRID_HEADING.Text = "lblLOG_DOWNLOAD_GRID_HEADING";
            lblLOG_DOWNLOAD_GRID_HEADING.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // rctTitle
            //
            rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
            rctTitle.BorderWidth = 2;
            rctTitle.Location = new System.Drawing.Point(14, 16);
            rctTitle.Name = "rctTitle";
            rctTitle.Size = new System.Drawing.Size(921, 45);
            //
            // shapeContainer1
            //
            shapeContainer1.Location = new System.Drawing.Point(0, 0);
            shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            shapeContainer1.Name = "shapeContainer1";
            shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] { rctTitle });
            shapeContainer1.Size = new System.Drawing.Size(950, 540);
            shapeContainer1.TabIndex = 23;
            shapeContainer1.TabStop = false;
            //
            // lblLOG_DOWNLOAD_TITLE
            //
            lblLOG_DOWNLOAD_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            lblLOG_DOWNLOAD_TITLE.Location = new System.Drawing.Point(15, 17);
            lblLOG_DOWNLOAD_TITLE.Name = "lblLOG_DOWNLOAD_TITLE";
            lblLOG_DOWNLOAD_TITLE.Size = new System.Drawing.Size(917, 43);
            lblLOG_DOWNLOAD_TITLE.TabIndex = 1;
            lblLOG_DOWNLOAD_TITLE.Text = "lblLOG_DOWNLOAD_TITLE";
            lblLOG_DOWNLOAD_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // btnLOG_DOWNLOAD_START_BUTTON
            //
            btnLOG_DOWNLOAD_START_BUTTON.BackColor = System.Drawing.Color.Transparent;
            btnLOG_DOWNLOAD_START_BUTTON.Location = new System.Drawing.Point(796, 475);
            btnLOG_DOWNLOAD_START_BUTTON.Name = "btnLOG_DOWNLOAD_START_BUTTON";
            btnLOG_DOWNLOAD_START_BUTTON.Size = new System.Drawing.Size(130, 40);
            btnLOG_DOWNLOAD_START_BUTTON.TabIndex = 9;
            btnLOG_DOWNLOAD_START_BUTTON.Text = "btnLOG_DOWNLOAD_START_BUTTON";
            btnLOG_DOWNLOAD_START_BUTTON.UseVisualStyleBackColor = false;
            //
            // lblLOG_DOWNLOAD_TERM_LIST
            //
            lblLOG_DOWNLOAD_TERM_LIST.BackColor = System.Drawing.Color.AliceBlue;
            lblLOG_DOWNLOAD_TERM_LIST.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblLOG_DOWNLOAD_TERM_LIST.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            lblLOG_DOWNLOAD_TERM_LIST.Location = new System.Drawing.Point(14, 106);
            lblLOG_DOWNLOAD_TERM_LIST.Name = "lblLOG_DOWNLOAD_TERM_LIST";
            lblLOG_DOWNLOAD_TERM_LIST.Size = new System.Drawing.Size(892, 20);
            lblLOG_DOWNLOAD_TERM_LIST.TabIndex = 3;
            lblLOG_DOWNLOAD_TERM_LIST.Text = "lblLOG_DOWNLOAD_TERM_LIST";
            lblLOG_DOWNLOAD_TERM_LIST.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // gdTerminalList
            //
            gdTerminalList.AllowDragging = AllowDraggingEnum.None;
            gdTerminalList.AllowEditFlagUpdate = false;
            gdTerminalList.AllowFiltering = true;
            gdTerminalList.AllowMerging = AllowMergingEnum.Custom;
            gdTerminalList.AllowSorting = AllowSortingEnum.None;
            gdTerminalList.AutoClipboard = true;
            gdTerminalList.ClipboardCopyWithHide = false;
            gdTerminalList.ClipboardCopyWithZeroWidth = true;
            gdTerminalList.ColumnInfo = "0,0,0,0,0,90,Columns:";
            gdTerminalList.DrawMode = DrawModeEnum.OwnerDraw;
            gdTerminalList.HelpEnabled = true;
            gdTerminalList.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            gdTerminalList.Location = new System.Drawing.Point(14, 125);
            gdTerminalList.Name = "gdTerminalList";
            gdTerminalList.NullEmptyString = ";";
            gdTerminalList.Rows.DefaultSize = 25;
            gdTerminalList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            gdTerminalList.ScrollOptions = ScrollFlags.DelayedScroll;
            gdTerminalList.Size = new System.Drawing.Size(912, 286);
            gdTerminalList.StyleInfo = resources.GetString("gdTerminalList.StyleInfo");
            gdTerminalList.TabIndex = 4;
            gdTerminalList.UseCompatibleTextRendering = true;
            //
            // lblLOG_DOWNLOAD_ALLSELECT_HEADING
            //
            lblLOG_DOWNLOAD_ALLSELECT_HEADING.AutoSize = true;
            lblLOG_DOWNLOAD_ALLSELECT_HEADING.BackColor = System.Drawing.Color.LightYellow;
            lblLOG_DOWNLOAD_ALLSELECT_HEADING.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            lblLOG_DOWNLOAD_ALLSELECT_HEADING.Location = new System.Drawing.Point(12, 420);
            lblLOG_DOWNLOAD_ALLSELECT_HEADING.Name = "lblLOG_DOWNLOAD_ALLSELECT_HEADING";
            lblLOG_DOWNLOAD_ALLSELECT_HEADING.Size = new System.Drawing.Size(261, 15);
            lblLOG_DOWNLOAD_ALLSELECT_HEADING.TabIndex = 5;
            lblLOG_DOWNLOAD_ALLSELECT_HEADING.Text = "lblLOG_DOWNLOAD_ALLSELECT_HEADING";
            lblLOG_DOWNLOAD_ALLSELECT_HEADING.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btnLOG_DOWNLOAD_ALLSELECT
            //
            btnLOG_DOWNLOAD_ALLSELECT.Location = new System.Drawing.Point(233, 436);
            btnLOG_DOWNLOAD_ALLSELECT.Name = "btnLOG_DOWNLOAD_ALLSELECT";
            btnLOG_DOWNLOAD_ALLSELECT.Size = new System.Drawing.Size(162, 25);
            btnLOG_DOWNLOAD_ALLSELECT.TabIndex = 7;
            btnLOG_DOWNLOAD_ALLSELECT.Text = "btnLOG_DOWNLOAD_ALLSELECT";
            btnLOG_DOWNLOAD_ALLSELECT.UseVisualStyleBackColor = true;
            //
            // btnLOG_DOWNLOAD_ALLRELEASE
            //
            btnLOG_DOWNLOAD_ALLRELEASE.Location = new System.Drawing.Point(397, 436);
            btnLOG_DOWNLOAD_ALLRELEASE.Name = "btnLOG_DOWNLOAD_ALLRELEASE";
            btnLOG_DOWNLOAD_ALLRELEASE.Size = new System.Drawing.Size(165, 25);
            btnLOG_DOWNLOAD_ALLRELEASE.TabIndex = 8;
            btnLOG_DOWNLOAD_ALLRELEASE.Text = "btnLOG_DOWNLOAD_ALLRELEASE";
            btnLOG_DOWNLOAD_ALLRELEASE.UseVisualStyleBackColor = true;
            //
            // cmbDeviceType
            //
            cmbDeviceType.BackColor = System.Drawing.Color.White;
            cmbDeviceType.DrawMode = DrawMode.OwnerDrawFixed;
            cmbDeviceType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDeviceType.FormattingEnabled = true;
            cmbDeviceType.KeyName = "";
            cmbDeviceType.Location = new System.Drawing.Point(14, 438);
            cmbDeviceType.Name = "cmbDeviceType";
            cmbDeviceType.Size = new System.Drawing.Size(216, 20);
            cmbDeviceType.TabIndex = 6;
            //
            // LogDownLoad
            //
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(950, 540);
            Controls.Add(cmbDeviceType);
            Controls.Add(btnLOG_DOWNLOAD_ALLRELEASE);
            Controls.Add(btnLOG_DOWNLOAD_ALLSELECT);
            Controls.Add(lblLOG_DOWNLOAD_ALLSELECT_HEADING);
            Controls.Add(gdTerminalList);
            Controls.Add(btnLOG_DOWNLOAD_START_BUTTON);
            Controls.Add(lblLOG_DOWNLOAD_TERM_LIST);
            Controls.Add(lblLOG_DOWNLOAD_GRID_HEADING);
            Controls.Add(lblLOG_DOWNLOAD_TITLE);
            Controls.Add(shapeContainer1);
            Name = "LogDownLoad";
            Text = "ListElectricKeySetting";
            Shown += new System.EventHandler(LogDownLoad_Shown);
            ((System.ComponentModel.ISupportInitialize)gdTerminalList).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        #region イベント

        /// <summary>
        /// LogDownLoad_Shown: 画面表示
        /// </summary>
        private void LogDownLoad_Shown(object sender, EventArgs e)
        {
            //タイトルラベルにフォーカスを当てる
            lblLOG_DOWNLOAD_TITLE.Focus();
        }
        /// <summary>
        /// Row callback passed to SetupComplete; it greys out the select cell of any row that
        /// cannot take part. gdTerminalList_SelectClick later refuses clicks on a select cell that
        /// has the m_ColorUnSelect background.
        /// </summary>
        public void _OnRowsStatusUpdate(int rowIndex, int startColIndex)
        {
            // Each bound row's DataSource is the ListItem built in _DataLoad.
            ListItem data = (ListItem)gdTerminalList.Rows[rowIndex].DataSource;
            // Terminal settings are looked up by terminal code.
            TerminalBaseDataList tBase = MainDataList.TerminalBaseList[data.TermTouRoom.Term.TERM_NO_CD];
 
            SSCommon.TBDataListRead(tBase, "BI_DEVICE_TYPE");
            // The association key setting is read as text; an empty or null value disables the
            // row.
            var txt_Device = SSCommon.TBDataListRead(tBase, "BI_ASSOCIATION_KEY");
            var termIP = string.Empty;

            #region 機器名表示設定
            // Rows without an association key cannot be selected.
            if (string.IsNullOrEmpty(txt_Device))
            {
                gdTerminalList.Rows[rowIndex].AllowEditing = false;
                gdTerminalList.GetCellRange(rowIndex, (int)_EField.LOG_DOWNLOAD_SELECT).StyleNew.BackColor = SSConst.m_ColorUnSelect;
            }   
            #endregion

            #region 端末のIPバージョンが通信方式と異なれば選択不可
            // Maps the system transmission mode to the value expected in NE_IP_VERSION: "IPv4"
            // gives "1", and any other mode gives "2".
            if (MainDataList.SystemData.Transmission == "IPv4")
            {
                termIP = "1";
            }
            else
            {
                termIP = "2";
            }

            // If the terminal's IP version setting differs from the mapped value, the row is
            // disabled in the same way, so only terminals reachable with the current mode can be
            // ticked.
            if (SSCommon.TBDataListRead(tBase, "NE_IP_VERSION") != termIP)
            {
                gdTerminalList.Rows[rowIndex].AllowEditing = false;
                gdTerminalList.GetCellRange(rowIndex, (int)_EField.LOG_DOWNLOAD_SELECT).StyleNew.BackColor = SSConst.m_ColorUnSelect;
            }
            #endregion
        }

        /// <summary>
        /// gdTerminalList_CellChangedイベント
        /// </summary>
        private void gdTerminalList_CellChanged(object sender, RowColEventArgs e)
        {
            // Recolours the status cell whenever its text changes, including the updates made by
            // ChangeListValue during collection.
            try
            {
                CellRange cellRange;
                string resultMessege = string.Empty;
                /* 処理結果列　Col=6 */
                switch (e.Col)
                {
                    // Only the status column is handled; changes in other columns are ignored.
                    case (int)_EField.LOG_DOWNLOAD_STATUS:
                        resultMessege = SSCommon.TryParseString(gdTerminalList.GetData(e.Row, (int)_EField.LOG_DOWNLOAD_STATUS));
                        // The finished text gives the finished colour, the failure text gives the
                        // failure colour, and any other text, such as not executed or executing,
                        // resets to the default colour.
                        if (resultMessege.Equals(LanguageData.StGridFin))
                        {
                            cellRange = gdTerminalList.GetCellRange(e.Row, e.Col);
                            cellRange.StyleNew.ForeColor = StatusCommon.ColorFin;
                        }
                        else if (resultMessege.Equals(LanguageData.StGridFailure))
                        {
                            cellRange = gdTerminalList.GetCellRange(e.Row, e.Col);
                            cellRange.StyleNew.ForeColor = StatusCommon.ColorFailure;
                        }
                        else
                        {
                            cellRange = gdTerminalList.GetCellRange(e.Row, e.Col);
                            cellRange.StyleNew.ForeColor = StatusCommon.ColorDefault;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported by class and method name and are not rethrown.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }//gdTerminalList_CellChangedイベント

        /// <summary>
        /// gdTerminalList_CellCheckedイベント
        /// </summary>
        public void gdTerminalList_CellChecked(object sender, RowColEventArgs e)
        {
            // The grid raises CellChecked when its own checkbox is clicked; the shared flag tells
            // the Click handler that the toggle has already happened.
            try
            {
                // ClickCheck使用フラグ
                SSCommon.g_CheckClick = true;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }//gdTerminalList_CellCheckedイベント

        /// <summary>
        /// CheckBoxボックスが選択した時にチェックボックスを変更するClickイベント
        /// </summary>
        public void gdTerminalList_SelectClick(object sender, EventArgs e)
        {
            try
            {
                // When the flag is set, the click has already toggled the checkbox. The flag is
                // cleared and the handler returns, so the tick is not flipped back. The
                // constructor clears this static flag for the same reason.
                if (SSCommon.g_CheckClick == true)
                {
                    SSCommon.g_CheckClick = false;
                    return;
                }
                // MouseRow and MouseCol are negative when the pointer is outside any cell.
                int row = this.gdTerminalList.MouseRow;
                int col = this.gdTerminalList.MouseCol;
                bool flag = false;
                int Index_LOG_DOWNLOAD_SELECT = (int)_EField.LOG_DOWNLOAD_SELECT;

                if (row < 0 || col < 0) return;

                // Does nothing when the grid has only fixed rows, that is, when no terminals are
                // listed.
                if (this.gdTerminalList.Rows.Count > this.gdTerminalList.Rows.Fixed)
                {
                    //操作した領域チェック
                    if (row < this.gdTerminalList.Rows.Fixed || col < this.gdTerminalList.Cols.Fixed)
                        return;

                    //使用できないセルは変更不可
                    if (this.gdTerminalList.GetCellRange(row, Index_LOG_DOWNLOAD_SELECT).StyleNew.BackColor == SSConst.m_ColorUnEditable
                        || this.gdTerminalList.GetCellRange(row, Index_LOG_DOWNLOAD_SELECT).StyleNew.BackColor == SSConst.m_TitleGridColor
                        || this.gdTerminalList.GetCellRange(row, Index_LOG_DOWNLOAD_SELECT).StyleNew.BackColor == SSConst.m_ColorUnSelect)
                        return;

                    //チェックがあるならば
                    if (this.gdTerminalList.GetCellCheck(row, Index_LOG_DOWNLOAD_SELECT) == CheckEnum.Checked)
                        flag = true;
                    else
                        flag = false;

                    //チェックを反転する
                    flag = !flag;
                    // A click anywhere in a data row toggles that row's select cell, unless the
                    // select cell carries one of the three disabled colours checked above.
                    this.gdTerminalList.SetData(row, Index_LOG_DOWNLOAD_SELECT, flag);
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }//gdTerminalList_SelectClick

        /// <summary>
        /// 全選択ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLOG_DOWNLOAD_ALLSELECT_Click(object sender, EventArgs e)
        {
            // Ticks the select column for the rows matched against the device type chosen in the
            // combo box; the term code and device type columns are passed so the helper can find
            // those rows.
            try
            {
                // The selected combo item is turned into text and used as the match value.
                var selectAssociation = SSCommon.TryParseString(cmbDeviceType.SelectedItem);

                //チェック
                bool allFlag = true;

                // allFlag true sets the ticks.
                SSCommon.btnAllSetAsso(gdTerminalList, selectAssociation, allFlag, (int)_EField.LOG_DOWNLOAD_SELECT, (int)_EField.LOG_DOWNLOAD_TERM_NO_CD, (int)_EField.LOG_DOWNLOAD_DEVICE_TYPE);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }

        }//btnLOG_DOWNLOAD_ALLSELECT_Click

        /// <summary>
        /// 全解除ボトンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLOG_DOWNLOAD_ALLRELEASE_Click(object sender, EventArgs e)
        {
            // Same as select all but with allFlag false, so matching rows are unticked.
            try
            {
                var selectAssociation = SSCommon.TryParseString(cmbDeviceType.SelectedItem);

                //チェック
                bool allFlag = false;

                // Same column indices as select all, so both buttons act on the same rows.
                SSCommon.btnAllSetAsso(gdTerminalList, selectAssociation, allFlag, (int)_EField.LOG_DOWNLOAD_SELECT, (int)_EField.LOG_DOWNLOAD_TERM_NO_CD, (int)_EField.LOG_DOWNLOAD_DEVICE_TYPE);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }

        }//btnLOG_DOWNLOAD_ALLRELEASE_Click

        /// <summary>
        /// ログ収集ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLOG_DOWNLOAD_START_BUTTON_Click(object sender, EventArgs e)
        {
            //処理名：ログ収集
            try
            {
                //未選択時の場合
                if (!SSCommon.chkGridSelect(gdTerminalList, (int)_EField.LOG_DOWNLOAD_SELECT, LanguageData.Get(MSG_WAR_LOG_DOWNLOAD_NOT_SELECT), LanguageData.Get(MSG_CONF_LOG_DOWNLOAD)))
                {
                    // chkGridSelect gets both the "nothing selected" warning and the start
                    // confirmation text; a false result means the run is not started.
                    return;
                }
                else
                {
                    // ログ書き出し場所を選択する(初期はデスクトップ)
                    var fbd = new FolderBrowserDialog
                    {
                        Description = LanguageData.SystemConfigOutputSelectMsg,               //ダイアログの説明
                        SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)    //初期選択パス
                    };
                    // Cancelling the folder dialog aborts before any status is reset.
                    if (fbd.ShowDialog(this) == DialogResult.Cancel)
                    {
                        return;
                    }

                    // The chosen folder is stored in a field, because every background task reads
                    // it when it moves its file.
                    m_OutputPath = fbd.SelectedPath;

                    //画面表示の内容をすべてなしに変更する
                    foreach (var item in DispItemList)
                    {
                        // Every listed item, ticked or not, goes back to not executed before the
                        // new run.
                        item.LOG_DOWNLOAD_STATUS = LanguageData.StGridNotExec;
                    }
                    // The run is started on the thread pool and not awaited, so the click handler
                    // returns at once. RunGetTermLog handles its own exceptions and reaches the UI
                    // through Invoke.
                    _ = Task.Run(() => RunGetTermLog());
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }
        /// <summary>
        /// ログ収集実行ボタンイベント
        /// </summary>
        /// <returns></returns>
        public Task RunGetTermLog()
        {
            //Taskを格納する
            var taskList = new List<Task>();

            //全Taskの完了を待つTask
            Task tsk = null;

            //表示する画面
            Form messageDialog = null;
            // Runs on a pool thread started by the start button. All UI work in this method is
            // marshalled with Invoke.
            try
            {
                // The current minimums are read only to keep the I/O completion thread minimum
                // unchanged.
                int minthread;
                int miniocp;
                ThreadPool.GetMinThreads(out minthread, out miniocp);
                // Raising the worker minimum to 100 lets up to that many per-terminal tasks start
                // without waiting for the pool to grow; each task blocks on network and FTP work.
                ThreadPool.SetMinThreads(100, miniocp);//同時に処理できるスレッド数:100

                // メッセージ「収集中です。しばらくお待ちください」を表示する。メッセージが表示されたらタスクを開始する。
                messageDialog = SSCommon.CreateShowDialog(MessageCommon.MsgTransSettingFileDownload, MessageCommon.MsgTrans);

                //指定レコードのみ起動
                foreach (var item in DispItemList.Where(x => x.LOG_DOWNLOAD_SELECT))
                {
                    //収集する方用処理
                    var t = Task.Run(() =>
                    {
                        // Each task handles one terminal. GetTermLog catches its own exceptions
                        // and records them as Failure, so a task ends normally even when
                        // collection fails.
                        GetTermLog(item.TermTouRoom);   //ログ収集処理
                    });

                    // Only ticked items get a task; the foreach variable is new on each pass, so
                    // each lambda keeps its own item.
                    taskList.Add(t);
                }

                // The continuation runs once every terminal task has ended, whatever the outcome.
                tsk = Task.WhenAll(taskList);
                // The continuation runs on a pool thread; it closes the wait dialog first and then
                // reports the overall result.
                tsk.ContinueWith(x =>
                {
                    //収集中画面を閉じる
                    if (messageDialog.InvokeRequired)
                    {
                        //マルチスレッド時はInvokeしないとエラー
                        messageDialog.Invoke((MethodInvoker)delegate
                        {
                            // Disposing the dialog from the UI thread closes it.
                            messageDialog.Dispose();
                        });
                    }
                    else
                    {
                        messageDialog.Dispose();
                    }

                    //エラーがあったかどうか
                    //存在チェック
                    if (DispItemList.Any(y => (y.LOG_DOWNLOAD_STATUS == LanguageData.StGridFailure)))
                    {
                        // If any item's status text equals the failure text, a warning is shown in
                        // place of the completion message.
                        Invoke((MethodInvoker)delegate
                        {
                            //一個でもエラーがあったらメッセージを表示(異常終了の処理)
                            SSCommon.MessageWarning(LanguageData.Get(MSG_COMP_ERR_LOG_DOWNLOAD));
                        });
                        return;
                    }
                    //エラー記録がない時(結果メッセージ表示)
                    Invoke((MethodInvoker)delegate
                    {
                        // Reached only when no item ended with the failure text.
                        SSCommon.MessageComplete(LanguageData.Get(MSG_COMP_LOG_DOWNLOAD));
                    });
                    // The summary is shown through Invoke so the message box belongs to the UI
                    // thread.
                    return;

                });

                //収集中画面を表示する
                Invoke((MethodInvoker)delegate
                {
                    // ShowDialogAsync enables the forms again after the continuation above disposes the dialog.
                    _ = messageDialog.ShowDialogAsync(this);
                });

            }
            catch (Exception ex)
            {
                //収集中画面を閉じる
                if (messageDialog.InvokeRequired)
                {
                    //マルチスレッド時はInvokeしないとエラー
                    messageDialog.Invoke((MethodInvoker)delegate
                    {
                        // On an exception while starting the tasks, the wait dialog is closed in
                        // the same way as in the continuation.
                        messageDialog.Dispose();
                    });
                }
                else
                {
                    messageDialog.Dispose();
                }

                //例外エラー出力・メッセージ表示
                AppCommon.Logger.Error(ex, ex.Message);
                // The error is logged and shown; tasks that had already started keep running.
                SSCommon.MessageError(ex.Message);
            }

            // Null when an exception occurred before WhenAll; otherwise the task that completes
            // when all terminals are done.
            return tsk;
        }
        //RunGetTermLog()

        /// <summary>
        /// ChangeListValueDelegate前準備(個別画面)
        /// </summary>
        /// <param name="termNo"></param>
        /// <param name="resultMsg"></param>
        private delegate void ChangeListValueDelegate(string termNo, string resultMsg);

        /// <summary>
        /// Listのvalueを更新する
        /// </summary>
        /// <param name="termNo"></param>
        /// <param name="resultMsg"></param>
        private void ChangeListValue(string termNo, string resultMsg)
        {
            // Called through Invoke from worker threads, so it always runs on the UI thread.
            try
            {
                //対象の端末コードと一致する行数を取得する
                var termRow = gdTerminalList.FindRow(termNo, gdTerminalList.Rows.Fixed, (int)_EField.LOG_DOWNLOAD_TERM_NO_CD, true, true, false);
                // Setting the status cell raises CellChanged, which recolours it by its text.
                gdTerminalList[termRow, (int)_EField.LOG_DOWNLOAD_STATUS] = resultMsg;
                // Moves the selection to the updated status cell so the most recent change is
                // visible.
                gdTerminalList.Select(gdTerminalList.GetCellRange(termRow, (int)_EField.LOG_DOWNLOAD_STATUS));
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown; Invoke passes it back to the worker, where
                // GetTermLog's catch handles it.
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// ログ収集を行う
        /// </summary>
        /// <param name="_termTouRoom">TermTouRoom</param>
        private void GetTermLog(TermTouRoom _termTouRoom)
        {
            // Declared outside the try so the catch can still report Failure against the right row
            // once the code is known.
            var termNo = string.Empty;
            try
            {
                //ネットワークの作成
                var networkCommon = new NetworkCommon();
                //返信電文受信時の値を取るための配列
                string[] rcvMsgAry = null;
                // Terminal settings give both the address to contact and the device type used for
                // the FTP folder name.
                TerminalBaseDataList terminalInfo = null;
                var txt_TerminalIp = string.Empty;
                var downLoadFileName = string.Empty; //出力するファイル名
                var message = string.Empty;          //出力するメッセージ
                var errPath = string.Empty;          //出力するエラー用メッセージ
                var ftpMessage = string.Empty;
                byte[] sendMsg = null;

                //端末コードを取得
                termNo = _termTouRoom.Term.TERM_NO_CD;

                //端末情報を取得する
                terminalInfo = MainDataList.TerminalBaseList[termNo];

                // The address is taken from the IPv4 or IPv6 setting to match the transmission
                // mode. With any other mode it stays empty.
                if (MainDataList.SystemData.Transmission.Equals("IPv4"))
                {
                    txt_TerminalIp = terminalInfo.TerminalData["NE_IPV4_SRC_ADDR"];
                }
                else if (MainDataList.SystemData.Transmission.Equals("IPv6"))
                {
                    txt_TerminalIp = terminalInfo.TerminalData["NE_IPV6_SRC_ADDR"];
                }

                //実行中をセット
                Invoke(new ChangeListValueDelegate(ChangeListValue), termNo, LanguageData.StGridExec);

                #region ログ記録要求伝文
                //ログ記録要求伝文を送信する
                sendMsg = networkCommon.CreateLogGetMsg(termNo, null, null);

                // Sends the log request with retries. On failure the row is marked Failure and
                // nothing else is sent. On success, rcvMsgAry holds the reply fields.
                if (!networkCommon.IsSendRecieveTcpMsgRetry(txt_TerminalIp, sendMsg, TransConst.MessageType.LogGet, "0105", ref rcvMsgAry, null))
                {
                    Invoke(new ChangeListValueDelegate(ChangeListValue), termNo, LanguageData.StGridFailure);
                    return;
                }
                #endregion
                // The second reply field carries the name of the file the terminal prepared.
                downLoadFileName = rcvMsgAry[1];
                //文字列の終わりがあったら、終わりから後ろを文字列にしてしまう
                if (downLoadFileName.IndexOf('\0') > 0)
                {
                    // The name can be NUL-padded; everything from the first NUL onward is dropped.
                    downLoadFileName = downLoadFileName.Substring(0, downLoadFileName.IndexOf('\0'));
                }

                #region ファイル転送(FTP)
                //ファイルを転送する
                var ftpCommon = new FTPCommon();

                // Setting配下のディレクトリに対象サーバのディレクトリがない場合は作成する。
                SSCommon.HiddenCreateFolder($"{SSCommon.g_LoadSystemDirectry}\\Setting\\{termNo}");

                // FTPで取得してくるファイルのパス
                string tempFtpDownFile;

                //ダウンロードファイル名をセットする
                tempFtpDownFile = $"{SSCommon.g_LoadSystemDirectry}\\Setting\\{termNo}\\{downLoadFileName}";

                // ダウンロード先が端末用ディレクトリ配下であることを確認する
                var termDirFull = System.IO.Path.GetFullPath($"{SSCommon.g_LoadSystemDirectry}\\Setting\\{termNo}").TrimEnd('\\') + "\\";
                // The full download path must resolve inside Setting\<termNo>\. For example, a
                // name containing "..\" that leaves that folder fails here. The terminal is still
                // sent the release message, and the row is marked Failure.
                if (!System.IO.Path.GetFullPath(tempFtpDownFile).StartsWith(termDirFull, StringComparison.OrdinalIgnoreCase))
                {
                    // The reply to this release message is not checked, because the row is marked
                    // Failure either way.
                    sendMsg = networkCommon.CreateSettingDlFixMsg(termNo, downLoadFileName, null, null);
                    networkCommon.IsSendRecieveTcpMsgRetry(txt_TerminalIp, sendMsg, TransConst.MessageType.SettingDownloadFix, "010C", ref rcvMsgAry, null);
                    Invoke(new ChangeListValueDelegate(ChangeListValue), termNo, LanguageData.StGridFailure);
                    return;
                }

                //解凍したときの名前を出す
                SSCommon.GetDeCompFileName(tempFtpDownFile, out var extractFileName);

                // 装置種別のディレクトリ名
                var deviceType = SSCommon.TBDataListRead(terminalInfo, "BI_DEVICE_TYPE");
                // The device type setting selects a DeviceTypes entry whose KeyName is passed to
                // the FTP download as the directory name.
                var fileDirName = MainDataList.DeviceTypes[deviceType].KeyName;
                // Passed by reference, so the FTP helper can count its own retries.
                short ftpRetryCount = 0;

                //FTPでファイルを取得する
                if (!ftpCommon.DownloadFileFTP(
                    downLoadFileName,
                    tempFtpDownFile,
                    termNo,
                    fileDirName,
                    null,
                    null,
                    ref message,
                    ref errPath,
                    ref ftpMessage,
                    txt_TerminalIp,
                    false,
                    ref ftpRetryCount,
                    IXFileTransfer.FileKind.None
                    ))
                {
                    //### ログ収集(ログコピー)資材ファイルのファイル解放する
                    sendMsg = networkCommon.CreateSettingDlFixMsg(termNo, downLoadFileName, null, null);
                    // After a failed download the file is still released on the terminal, and the
                    // row is then marked Failure.
                    networkCommon.IsSendRecieveTcpMsgRetry(txt_TerminalIp, sendMsg, TransConst.MessageType.SettingDownloadFix, "010C", ref rcvMsgAry, null);
                    Invoke(new ChangeListValueDelegate(ChangeListValue), termNo, LanguageData.StGridFailure);
                    return;
                }
                #endregion
                #region 設定ファイルダウンロードのみ(SH)結果受信
                // After a successful download, the same release message is sent and its reply must
                // succeed before the file counts as collected.
                sendMsg = networkCommon.CreateSettingDlFixMsg(termNo, downLoadFileName, null, null);

                //通信を行い、返信を受ける
                if (!networkCommon.IsSendRecieveTcpMsgRetry(txt_TerminalIp, sendMsg, TransConst.MessageType.SettingDownloadFix, "010C", ref rcvMsgAry, null))
                {
                    // A failed release marks the row Failure even though the file was downloaded;
                    // the file stays in the Setting folder.
                    Invoke(new ChangeListValueDelegate(ChangeListValue), termNo, LanguageData.StGridFailure);
                    return;
                }
                #endregion
                // ファイルの場所を変更する
                var outputFile = m_OutputPath + "\\" + termNo + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_log.gz";
                
                // The target path is written to the application log before the move.
                WriteLogCommon.OutputFilePathToLog(outputFile);
                
                // The name is <termNo>_<yyyyMMddHHmmss>_log.gz inside the chosen folder. The
                // terminal code keeps names from different terminals apart within the same second.
                // File.Move throws if the target already exists, and the catch then marks Failure.
                System.IO.File.Move(tempFtpDownFile, outputFile);
                // Fin is set only after the file is in the output folder.
                Invoke(new ChangeListValueDelegate(ChangeListValue), termNo, LanguageData.StGridFin);
            }
            catch (Exception ex)
            {
                // Any exception, including one rethrown from ChangeListValue, marks the row
                // Failure; the task itself ends normally.
                Invoke(new ChangeListValueDelegate(ChangeListValue), termNo, LanguageData.StGridFailure);
                SSCommon.WriteLog("Exception::" +
                    "ListSettingFileDownload::" +
                    MethodBase.GetCurrentMethod().Name + "::" + ex);
            }
            // Every path out of this method ends with a status written to the row.
            return;
        }

        //GetTermLog()

        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the base class handles
            // the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// ページ内表示物単位
        /// </summary>
        public class ListItem : IxgListBase.ListItemBase
        {
            /// <summary>選択</summary>
            public bool LOG_DOWNLOAD_SELECT { get; set; }
            /// <summary>棟コード</summary>
            public string LOG_DOWNLOAD_TOU_NO_CD => TermTouRoom.TOU_NO_CD;
            /// <summary>部屋コード</summary>
            public string LOG_DOWNLOAD_ROOM_NO_CD => TermTouRoom.ROOM_NO_CD;
            /// <summary>端末コード</summary>
            public string LOG_DOWNLOAD_TERM_NO_CD => TermTouRoom.Term.TERM_NO_CD;
            /// <summary>端末名</summary>
            public string LOG_DOWNLOAD_TERM_NM => TermTouRoom.Term.TERM_NM;
            /// <summary>装置種別</summary>
            public string LOG_DOWNLOAD_DEVICE_TYPE => MainDataList.DeviceTypes[TermTouRoom.Term.TERM_KBN.ToString()].TypeName;
            /// <summary>TermTouRoom</summary>
            public TermTouRoom TermTouRoom { get; private set; }
            /// <summary>処理結果</summary>
            public string LOG_DOWNLOAD_STATUS { get; set; } = LanguageData.StGridNotExec;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public ListItem(TermTouRoom _TermTouRoom)
            {
                // The display properties read through TermTouRoom. The device type name is looked
                // up in MainDataList.DeviceTypes each time it is read, keyed by TERM_KBN as text.
                TermTouRoom = _TermTouRoom;
            }

        }
        #region グリッドの列挙型
        /// <summary>
        /// グリッドに表示する値
        /// </summary>
        private enum _EField
        {
            /// <summary>
            /// Each ordinal is the grid column index, and each name is both the column name and the
            /// matching ListItem property name. Reordering these values moves columns and changes
            /// which column each handler reads.
            /// </summary>
            LOG_DOWNLOAD_SELECT = 0,
            LOG_DOWNLOAD_TOU_NO_CD,
            LOG_DOWNLOAD_ROOM_NO_CD,
            LOG_DOWNLOAD_TERM_NO_CD,
            LOG_DOWNLOAD_TERM_NM,
            LOG_DOWNLOAD_DEVICE_TYPE,
            /// <summary>
            /// Status is the last column; CellChanged and ChangeListValue write and colour this
            /// one.
            /// </summary>
            LOG_DOWNLOAD_STATUS
        }
        //EField
        #endregion
        #region コントロール

        /// <summary>グリッド見出しラベル
        /// </summary>
        public Label lblLOG_DOWNLOAD_GRID_HEADING;
        /// <summary>
        /// コンポーネントの必要な変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The orange border drawn around the title area.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;

        /// <summary>
        /// Host for the title rectangle shape.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Label lblLOG_DOWNLOAD_TITLE;
        private IxButton btnLOG_DOWNLOAD_START_BUTTON;
        private Label lblLOG_DOWNLOAD_TERM_LIST;
        /// <summary>
        /// Bound to DispItemList. Row availability is shown by the select cell's background colour,
        /// which the click handler also reads.
        /// </summary>
        private Ixg.Controls.IxgC1FlexGrid gdTerminalList;
        /// <summary>全選択見出しラベル
        /// </summary>
        public Label lblLOG_DOWNLOAD_ALLSELECT_HEADING;
        /// <summary>
        /// Ticks the rows for the device type chosen in cmbDeviceType.
        /// </summary>
        private IxButton btnLOG_DOWNLOAD_ALLSELECT;
        private IxButton btnLOG_DOWNLOAD_ALLRELEASE;
        /// <summary>
        /// Filled with device types by DeviceTypeSelectComboBoxUtil in _GridSetup. Its selected
        /// text drives both the select all and clear all buttons.
        /// </summary>
        private BaseComboBoxNoEdit cmbDeviceType;
        #endregion
    }//class:LogDownLoad
}//namespace:SupportTool.Ixg.Displays
