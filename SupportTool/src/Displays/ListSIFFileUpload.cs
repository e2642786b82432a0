/*
 * Lists the terminals that can take an SIF settings file, lets the user tick rows and choose one
 * of two file kinds, and uploads the chosen file to each ticked terminal. The grid is filled once
 * in the constructor from the read-only database, kept only for terminals in
 * MainDataList.TerminalBaseList whose device type passes Device.CanSif. The upload button opens a
 * database connection and a modal progress dialog, then starts a dispatcher thread,
 * SIFUploadThread, which queues one thread-pool work item, SIFUploadOneCallback, per ticked row.
 * The static terminal-number list counts uploads in flight: the dispatcher adds to it, each
 * callback removes from it, and the dispatcher waits for it to empty before restoring the pool
 * limits and ending the dialog. Worker threads change status cells only through Invoke into
 * ChangeStatus, and m_Complete gathers whether any upload failed.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using C1.Win.C1FlexGrid;
using NLog;

using DravoDex.Net.Application;
using QuaviLin.Commons;
using static QuaviLin.IxgConsts;

using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Displays;
using SupportTool.Forms;
using SupportTool.Sql;
using SupportTool.Transmissions;
using QuaviLin.Controls;
using System.Drawing;
using System.Linq;

namespace SupportTool.Displays
{
    //************************************************************************************************
    /// <summary>
    /// クラス概要   :  ListSIFFileUploadクラス⇒SIF設定ﾌｧｲﾙｱｯﾌﾟﾛｰﾄﾞ画面
    /// </summary>
    //************************************************************************************************
    public partial class ListSIFFileUpload : ChildDisplay
    {
        #region フィールド
        /// <summary>
        /// Dispatcher thread started by btnUpload_Click; SIFUploadThread passes it to
        /// SSCommon.ThreadDialogEnd when it finishes.
        /// </summary>
        private Thread m_Thread = null;
        /// <summary>
        /// The dispatcher sets this to true at the start of each run, and callbacks set it to false
        /// when an upload fails or throws. btnUpload_Click reads it after the progress dialog
        /// closes to choose between the completion and the failure message.
        /// </summary>
        private bool m_Complete;
        /// <summary>
        /// Terminal numbers whose upload has been queued but has not yet finished. The list is
        /// static, so every instance of this screen shares it. Its Count throttles dispatching, and
        /// an empty list marks the end of a run.
        /// </summary>
        private static List<string> m_ThreadCntList = new List<string>();
        /// <summary>
        /// Guards additions to and removals from m_ThreadCntList made by the dispatcher and the
        /// callbacks.
        /// </summary>
        private static readonly object m_lockThreadCntObject = new object();

        /// <summary>
        /// ROWS_COUNT equals ROWS_FIEXD, so the grid starts with only the header row, and
        /// InitializeGrid appends one row per terminal.
        /// </summary>
        private const int ROWS_COUNT = 1;
        private const int COLS_COUNT = 7;
        private const int ROWS_FIEXD = 1;
        private const int COLS_FIEXD = 0;
        /// <summary>
        /// Column indexes used by every SetData and GetData call here and passed to the SSCommon
        /// bulk-select and selection-check helpers.
        /// </summary>
        private const int COL_SELECT = 0;
        private const int COL_NUMBER = 1;
        private const int COL_TOU = 2;
        private const int COL_ROOM = 3;
        private const int COL_NAME = 4;
        private const int COL_KIND = 5;
        private const int COL_STATUS = 6;

        /// <summary>
        /// Lets pool and dispatcher threads run ChangeStatus on the UI thread through
        /// Control.Invoke, because the grid may only be touched from the thread that owns it.
        /// </summary>
        private delegate void ChangeStatusDelegate(int row, string status);

        /// <summary>
        /// The lock covers only fetching the reference. Callers that add or remove entries wrap
        /// those calls in their own lock on m_lockThreadCntObject.
        /// </summary>
        private static List<string> eThreadCntList
        {
            get
            {
                lock (m_lockThreadCntObject)
                {
                    return m_ThreadCntList;
                }
            }
        }
        #endregion

        #region コンストラクタ
        //============================================================================================
        /// <summary>
        /// クラス概要    :  初期処理を行います。
        /// </summary>
        //============================================================================================
        public ListSIFFileUpload()
            : base()
        {
            // InitializeComponent must run first because the font, text and grid setup below touch
            // the controls it creates. Any exception is shown through MessageError and is not
            // rethrown, so the constructor still returns.
            try
            {
                //画面初期化
                InitializeComponent();

                // 画面に表示する文言を切り替える
                InitializeFontAndLabelText();

                //グリッドの初期化
                InitializeGrid();

                //タイトル
                Text = SSConstLanguage.LanguageData.TitleSIFUpload + @"] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

                //イベント登録
                this.btnAllSelect.Click += new System.EventHandler(this.btnAllSelect_Click);       // ｢一括選択｣ボタン
                // The bulk-release button shares btnAllSelect's path through
                // SSCommon.btnAllSetAsso and differs only in the checked flag it passes.
                this.btnAllRelease.Click += new System.EventHandler(this.btnAllRelease_Click);     // ｢一括解除｣ボタン
                this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);              // 参照ﾎﾞﾀﾝ
                this.btnSIFFileUpload.Click += new System.EventHandler(btnUpload_Click);           // ｱｯﾌﾟﾛｰﾄﾞﾎﾞﾀﾝ

                // CellChanged recolours the status cell whenever ChangeStatus or the reset loop in
                // btnUpload_Click writes a status. The last two handlers route checkbox and click
                // events to the grid's own methods.
                this.gdBase.CellChanged += m_Grid_CellChanged;                                      // ｾﾙﾁｪﾝｼﾞ
                this.gdBase.SelChange += new EventHandler(gdBase_SelChange);                        // ｾﾙｼﾞｮﾝﾁｪﾝｼﾞ
                this.gdBase.CellChecked += new C1.Win.C1FlexGrid.RowColEventHandler(this.gdBase.BaseGrid_CellChecked); //CheckBox
                this.gdBase.Click += new System.EventHandler(this.gdBase.BaseGrid_SelectClick);
                //デバイス種別をコンボボックスに設定
                DeviceTypeSelectComboBoxUtil.SetUp(this.cmbDeviceType, Device.CanSif);

                //多言語化
                SupportTool.Commons.SSCommon.SetControlText(this.Controls, this.Name);

                this.gdBase.SetColsTextAlign();
            }
            catch (Exception ex)
            {
                // Construction errors are reported here and swallowed, including those
                // InitializeGrid rethrows.
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region グリッド設定
        //============================================================================================
        /// <summary>
        /// クラス概要    :  グリッドの初期化
        /// </summary>
        //============================================================================================
        private void InitializeGrid()
        {
            try
            {
                // Resets the grid to a single fixed header row with seven columns and no fixed
                // columns before terminal rows are appended.
                this.gdBase.Rows.Count = ROWS_COUNT;
                this.gdBase.Cols.Count = COLS_COUNT;
                this.gdBase.Rows.Fixed = ROWS_FIEXD;
                this.gdBase.Cols.Fixed = COLS_FIEXD;

                // Header captions are looked up in MainDataList.HeaderCaptions by key, except the
                // status caption, which comes from the language data.
                this.gdBase.SetData(0, COL_SELECT, MainDataList.HeaderCaptions["CONS_SELECT"].Code5);        //select
                this.gdBase.SetData(0, COL_NUMBER, MainDataList.HeaderCaptions["BI_NODE_NO"].Code5);         // 端末番号
                this.gdBase.SetData(0, COL_NAME, MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5);       // 端末名称               
                this.gdBase.SetData(0, COL_KIND, MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5);       // 機種
                this.gdBase.SetData(0, COL_STATUS, SSConstLanguage.LanguageData.DlgGridStatus);                 // 状態
                this.gdBase.SetData(0, COL_TOU, MainDataList.HeaderCaptions["XX_TOU_NO"].Code5);             // 塔
                this.gdBase.SetData(0, COL_ROOM, MainDataList.HeaderCaptions["XX_ROOM_NO"].Code5);           // ﾙｰﾑ

                //カラム名保存
                this.gdBase.Cols[COL_SELECT].Name = "CONS_SELECT";
                // Each column Name matches the key used for its caption and width. The status
                // column is named UPLOAD_STATUS.
                this.gdBase.Cols[COL_NUMBER].Name = "BI_NODE_NO";
                this.gdBase.Cols[COL_NAME].Name = "BI_DEVICE_NAME";
                this.gdBase.Cols[COL_KIND].Name = "BI_DEVICE_TYPE";
                this.gdBase.Cols[COL_STATUS].Name = "UPLOAD_STATUS";
                this.gdBase.Cols[COL_TOU].Name = "XX_TOU_NO";
                this.gdBase.Cols[COL_ROOM].Name = "XX_ROOM_NO";

                //列追加
                this.gdBase.Cols[COL_SELECT].DataType = typeof(Boolean);
                // Widths come from MainDataList.HeaderStyles. The terminal-number column gets
                // width 0, so it is hidden but still readable through GetData by the upload,
                // selection and bulk-select code.
                this.gdBase.Cols[COL_SELECT].Width = MainDataList.HeaderStyles["CONS_SELECT"].Width;
                this.gdBase.Cols[COL_NUMBER].Width = 0;
                this.gdBase.Cols[COL_NAME].Width = MainDataList.HeaderStyles["BI_DEVICE_NAME"].Width;
                this.gdBase.Cols[COL_KIND].Width = MainDataList.HeaderStyles["BI_DEVICE_TYPE"].Width;
                this.gdBase.Cols[COL_STATUS].Width = MainDataList.HeaderStyles["UPLOAD_STATUS"].Width;
                this.gdBase.Cols[COL_TOU].Width = MainDataList.HeaderStyles["XX_TOU_NO"].Width;
                this.gdBase.Cols[COL_ROOM].Width = MainDataList.HeaderStyles["XX_ROOM_NO"].Width;

                // The list caption label uses the same colour as the read-only grid columns.
                this.lblTerList.BackColor = SSConst.m_TitleGridColor;

                // Replaces the vertical-only scroll bars set in the designer, so wide column
                // layouts can be scrolled sideways.
                this.gdBase.ScrollBars = ScrollBars.Both;

                // Every column except the checkbox column is made read-only and painted with the
                // title colour. This leaves the select tick as the only thing a user can edit.
                for (int i = 0; i < this.gdBase.Cols.Count; i++)
                {
                    if (i != COL_SELECT)
                    {
                        this.gdBase.Cols[i].AllowEditing = false;
                        this.gdBase.Cols[i].StyleNew.BackColor = SupportTool.Commons.SSConst.m_TitleGridColor;
                    }
                }

                //端末情報取得
                int row = this.gdBase.Rows.Fixed;
                CellRange range;
                string strAssocKey = string.Empty;
                string ipver = string.Empty;
                // ipver is "1" when Transmission is "IPv4" and "2" for any other value. Each
                // terminal's NE_IP_VERSION is compared against it below.
                if (MainDataList.SystemData.Transmission == "IPv4")
                {
                    ipver = "1";
                }
                else
                {
                    ipver = "2";
                }
                // The Where clause keeps only terminals present in TerminalBaseList whose TERM_KBN
                // maps to a device type that passes Device.CanSif. Rows appear in the order this
                // sequence returns them.
                foreach (SupportTool.Ixg.ConfigFiles.SystemDataList.TermTouRoom term in SupportTool.Ixg.ConfigFiles.SystemDataList.TouRoomInfoGet(SQLCommon.ROpenDataBese()).Where(x => MainDataList.TerminalBaseList.Keys.Contains(x.Term.TERM_NO_CD) && Device.CanSif(Device.EnumToTypeName((EDeviceKbn?)x.Term.TERM_KBN))))
                {
                    // The indexer cannot miss here, because the Where clause already required this
                    // key to be in TerminalBaseList.
                    TerminalBaseDataList termBase = MainDataList.TerminalBaseList[term.TERM_NO_CD];
                    strAssocKey = termBase.TerminalData["BI_ASSOCIATION_KEY"];

                    // row starts at Rows.Fixed (1) and Rows.Count grows by one per iteration, so
                    // row is always the index of the row Add creates. For example, the first
                    // terminal gets row 1 while Count goes from 1 to 2. The range for its column 0
                    // is taken first and styled after the row exists.
                    range = this.gdBase.GetCellRange(row, 0);
                    // 1行増やして
                    this.gdBase.Rows.Add();

                    // A terminal with no association key gets a read-only row with a greyed
                    // checkbox cell, so it cannot be ticked for upload.
                    if (String.IsNullOrEmpty(strAssocKey))
                    {
                        this.gdBase.Rows[row].AllowEditing = false;
                        range.StyleNew.BackColor = SSConst.m_ColorUnSelect;
                    }

                    //データを表示する
                    this.gdBase.SetData(row, COL_NUMBER, term.TERM_NO_CD);                                                   // 端末番号
                    this.gdBase.SetData(row, COL_NAME, term.Term.TERM_NM);                                                   // 端末名称   
                    // The machine-type name is found by converting TERM_KBN to a string key into
                    // MainDataList.DeviceTypes.
                    this.gdBase.SetData(row, COL_KIND, MainDataList.DeviceTypes[Convert.ToString(term.Term.TERM_KBN)].TypeName);              // 機種
                    // Every new row starts as not executed. ChangeStatus only overwrites a status
                    // that is executing or not executed.
                    this.gdBase.SetData(row, COL_STATUS, SSConstLanguage.LanguageData.StGridNotExec);                                        // 状態
                    this.gdBase.SetData(row, COL_TOU, term.TOU_NO_CD);                                                       // 塔
                    this.gdBase.SetData(row, COL_ROOM, term.ROOM_NO_CD);                                                     // ﾙｰﾑ

                    //設定値IPバージョン
                    if (SSCommon.TBDataListRead(termBase, "NE_IP_VERSION") != ipver)
                    {
                        this.gdBase.Rows[row].AllowEditing = false;
                        range.StyleNew.BackColor = SSConst.m_ColorUnSelect;
                    }
                    row++;
                }
            }
            catch (Exception)
            {
                // Rethrows to the constructor, which reports the error.
                throw;
            }
        }
        #endregion

        #region 画面初期化
        //============================================================================================
        /// <summary>
        /// クラス概要    :  画面初期表示時旧ﾌｫﾝﾄの設定、画面、言語設定
        /// </summary>
        //============================================================================================
        private void InitializeFontAndLabelText()
        {
            // Rebuilds each control's font from SSCommon.g_DefaultFont at the sizes set in the
            // designer, then replaces the fixed designer texts with language-dependent ones.
            try
            {
                //フォント設定
                this.lblTitle.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, (float)(14.25), System.Drawing.FontStyle.Bold);
                this.lblSelect.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.lblTerList.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, (float)(11.25), System.Drawing.FontStyle.Bold);
                // Styles[0] is the grid's first built-in style, so the grid text follows the
                // default font as well.
                this.gdBase.Styles[0].Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.lblSelectKind.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.cmbDeviceType.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.btnAllSelect.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.btnAllRelease.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.btnSIFFileUpload.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.rbSif.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.rbSifConf.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.lblFileSelect.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.txtFile.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.btnSelect.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                //文言表記
                this.lblTitle.Text = SSConstLanguage.LanguageData.UpLoadLblDisplayTitleSif; // SIF設定ﾌｧｲﾙのｱｯﾌﾟﾛｰﾄﾞ
                this.lblSelect.Text = SSConstLanguage.LanguageData.UpLoadLblText_SIF;
                this.rbSif.Text = SSConstLanguage.LanguageData.FuLblSifIni; // SIF通信設定
                this.rbSifConf.Text = SSConstLanguage.LanguageData.FuLblSifConfIni; // SIFﾊﾟﾗﾒｰﾀｰ設定
                this.lblFileSelect.Text = SSConstLanguage.LanguageData.UpLoadLblText_2; // ｱｯﾌﾟﾛｰﾄﾞ対象ﾌｧｲﾙ選択
                this.btnSelect.Text = SSConstLanguage.LanguageData.SettingComBtnRefer;  // 参照ﾎﾞﾀﾝ
                this.lblTerList.Text = SSConstLanguage.LanguageData.DlgCommonLblTermList;   // 端末List
                this.lblSelectKind.Text = SSConstLanguage.LanguageData.DownLoadLblText_2;   // 一括選択する機種
                this.btnAllSelect.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkSelect; // 一括選択
                this.btnAllRelease.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkRelease;    // 一括解除
                this.btnSIFFileUpload.Text = SSConstLanguage.LanguageData.UpLoadBtnStart; // ｱｯﾌﾟﾛｰﾄﾞ開始

                //上のラベルと高さを揃える
                btnSelect.MaximumSize = new Size(0, this.btnSelect.Height);
                // A MaximumSize width of 0 leaves the width unbounded, so AutoSize can widen the
                // reference button for longer translated text while its height stays at the
                // designer height.
                btnSelect.AutoSize = true;
            }
            catch (Exception ex)
            {
                // Font or text errors are reported and swallowed, so the constructor carries on
                // with grid setup.
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region コントロールイベント
        //============================================================================================
        /// <summary>
        /// クラス概要    :  ｾﾙﾁｪﾝｼﾞrごとに色を変える
        /// </summary>
        //============================================================================================
        /// <param name="sender">起動オブジェクト</param>
        /// <param name="e">ｲﾍﾞﾝﾄ引数</param>
        private void m_Grid_CellChanged(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            try
            {
                CellRange range;
                string strStatus = string.Empty;

                // Only changes to the status column are handled. A finished status gets ColorFin,
                // a failed status gets ColorFailure, and anything else, such as executing or not
                // executed, gets ColorDefault.
                switch (e.Col)   //状態
                {
                    case COL_STATUS:
                        //状態
                        strStatus = SSCommon.TryParseString(this.gdBase.GetData(e.Row, COL_STATUS));
                        if (strStatus.Equals(SSConstLanguage.LanguageData.StGridFin))
                        {
                            range = this.gdBase.GetCellRange(e.Row, e.Col);
                            range.StyleNew.ForeColor = StatusCommon.ColorFin;
                        }
                        else if (strStatus.Equals(SSConstLanguage.LanguageData.StGridFailure))
                        {
                            range = this.gdBase.GetCellRange(e.Row, e.Col);
                            range.StyleNew.ForeColor = StatusCommon.ColorFailure;
                        }
                        else
                        {
                            range = this.gdBase.GetCellRange(e.Row, e.Col);
                            range.StyleNew.ForeColor = StatusCommon.ColorDefault;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Colouring errors are reported and swallowed, so a failed recolour does not stop
                // the status write that triggered it.
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        //======================================================================================
        /// <summary>
        /// 所属するフォームオブジェクトにアクセスできるようにするイベントハンドラ
        /// </summary>
        //======================================================================================
        /// <param name="sender">起動オブジェクト</param>
        /// <param name="e">ｲﾍﾞﾝﾄ引数</param>
        private void gdBase_SelChange(object sender, System.EventArgs e)
        {
            try
            {
                // Rows below Fixed + Frozen hold terminals. With Fixed 1 and Frozen 0, selecting
                // row 0 (the header) clears g_TerminalNumber, and selecting row 1 or later
                // publishes that row's hidden terminal number.
                if (this.gdBase.Row >= (this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen))
                {
                    //クリックした行の端末情報取得
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(this.gdBase.GetData(this.gdBase.Row, COL_NUMBER));
                }
                else
                {
                    //クリックした行の端末情報取得
                    SSCommon.g_TerminalNumber = string.Empty;
                }
                //端末種別ﾗﾍﾞﾙを表示呼び出し
                ((Parent)base.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                // This also catches an InvalidCastException if ParentForm is not of type Parent.
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region ｽｸﾛｰﾙ制御
        /// <summary>
        /// ｽｸﾛｰﾙ位置（0,0)へ移動
        /// </summary>
        public void SetScrollPosition()
        {
            try
            {
                // Scrolls the panel back to its top-left corner and gives focus to the title
                // label.
                this.AutoScrollPosition = new Point(0, 0);
                this.lblTitle.Focus();
            }
            catch (Exception ex)
            {
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                // Unlike the other handlers here, this method rethrows after reporting, so its
                // caller sees the error.
                throw;
            }
        }
        #endregion

        #region ボタンイベント
        //============================================================================================
        /// <summary>
        /// クラス概要    ｱｯﾌﾟﾛｰﾄﾞ開始ﾎﾞﾀﾝｸﾘｯｸ時
        ///               制御中はｽﾚｯﾄﾞを処理を行います。
        /// </summary>
        //===========================================================================================
        /// <param name="sender">起動オブジェクト</param>
        /// <param name="e">ｲﾍﾞﾝﾄ引数</param>
        void btnUpload_Click(object sender, EventArgs e)
        {
            // Declared outside the try so that the finally can close the connection on every exit
            // path.
            SQLiteConnection sqlConnection = null;
            // SSCommon.g_TcpMsgIdPw is cleared both before the run and in the finally, so each
            // upload run starts and ends with it empty.
            try
            {
                //ﾃﾞバイス初期化
                SSCommon.g_TcpMsgIdPw.Clear();
                // ﾌｧｲﾙが存在しているか
                if (File.Exists(this.txtFile.Text).Equals(false))
                {
                    // A missing file is logged and warned about, and the method returns before any
                    // grid status or dialog is touched.
                    SSCommon.WriteLog("Error::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::FileNotFound=[" + this.txtFile.Text + "]");
                    SSCommon.MessageWarning(MessageCommon.MsgWarTermSIFUploadFileExist);
                    return;
                }

                //未選択
                string strMsg = MessageCommon.MsgWarUploadNotSelect;
                //確認
                string strCfmMsg = MessageCommon.MsgConfTermSIFUpload;

                //未選択、確認
                if (!(SSCommon.chkGridSelect(this.gdBase, COL_SELECT, strMsg, strCfmMsg)))
                {
                    // If chkGridSelect returns false, nothing has changed yet and the handler
                    // simply ends.
                    return;
                }

                // Every row, ticked or not, is reset to not executed. This is required because
                // ChangeStatus refuses to overwrite a finished or failed status from an earlier
                // run, so without the reset that row's new result would never show.
                for (int row = this.gdBase.Rows.Fixed; row < this.gdBase.Rows.Count; row++)
                {
                    //状態項目を「未実行」に変更
                    this.gdBase.SetData(row, COL_STATUS, SSConstLanguage.LanguageData.StGridNotExec);
                }

                //進捗ﾀﾞｲｱﾛｸﾞ
                SSCommon.g_MsgForm = SSCommon.CreateShowDialog(MessageCommon.MsgTransSIFUpload, MessageCommon.MsgTrans);

                //DB
                sqlConnection = SQLCommon.OpenDataBese(true);

                //args：[0 - sqlConnection][1 - 固定値 01:SIFﾊﾟﾗﾒｰﾀｰ設定(sif_conf.ini) 02:SIF通信設定(sif.ini)][2 - ｱｯﾌﾟﾛｰﾄﾞするﾌｧｲﾙﾊﾟｽ]
                var args = new object[]
                {
                    sqlConnection,
                    (this.rbSifConf.Checked) ? "01" : "02",
                    this.txtFile.Text,
                };

                //ｱｯﾌﾟﾛｰﾄﾞｽﾚｯﾄﾞ
                this.m_Thread = new Thread((new ParameterizedThreadStart(SIFUploadThread)));
                // args carries the connection, "01" when the sif_conf.ini option is checked or
                // "02" otherwise, and the file path. The thread must be started before ShowDialog,
                // because that modal call blocks this handler until the dispatcher's finally ends
                // the dialog.
                this.m_Thread.Start(args);

                //進捗ﾀﾞｲｱﾛｸﾞｵｰﾌﾟﾝ
                SSCommon.g_MsgForm.ShowDialog();

                // Both outcomes are shown through MessageComplete and differ only in the message
                // text. A single failed row makes the whole run report failure.
                if (this.m_Complete)
                {
                    //完了ﾒｯｾｰｼﾞ
                    SSCommon.MessageComplete(MessageCommon.MsgCompTermSIFUpload);
                }
                else
                {
                    //失敗ﾒｯｾｰｼﾞ
                    SSCommon.MessageComplete(MessageCommon.MsgErrTermSIFUploadFail);
                }
                // Falls through to the finally, which clears the shared data and closes the
                // connection and dialog.
                return;
            }
            catch (Exception ex)
            {
                //ｴﾗｰﾒｯｾｰｼﾞ
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                // Errors in setup or messaging are reported, and the finally still releases the
                // connection and dialog.
                return;
            }
            finally
            {
                // The finally runs only after ShowDialog has returned. The dispatcher ends the
                // dialog only after its in-flight list has emptied, so the callbacks are done with
                // the shared connection before this closes it.
                SSCommon.g_TcpMsgIdPw.Clear();
                if (sqlConnection != null)
                {
                    // The connection is closed here, on the UI thread, rather than by the
                    // dispatcher that handed it to the callbacks.
                    SQLCommon.CloseDataBese(ref sqlConnection);
                }
                if (SSCommon.g_MsgForm != null)
                {
                    // The dialog is disposed and the global reference is cleared, so a later run
                    // creates a fresh dialog.
                    SSCommon.g_MsgForm.Dispose();
                    SSCommon.g_MsgForm = null;
                }
            }
        }

        //============================================================================================
        /// <summary>
        /// クラス概要    ｢一括選択｣ﾎﾞﾀﾝｸﾘｯｸ時
        /// </summary>
        //============================================================================================
        /// <param name="sender">起動オブジェクト</param>
        /// <param name="e">ｲﾍﾞﾝﾄ引数</param>
        private void btnAllSelect_Click(object sender, System.EventArgs e)
        {
            // The selected machine type from the combo box is passed along with the select, number
            // and kind column indexes; bChecked = true asks SSCommon.btnAllSetAsso to tick the
            // matching rows.
            try
            {
                //機種コンボ選択値
                string strSelectDeviceType = SSCommon.TryParseString(this.cmbDeviceType.SelectedItem);

                bool bChecked = true;
                //一括選択
                SSCommon.btnAllSetAsso(this.gdBase, strSelectDeviceType, bChecked, COL_SELECT, COL_NUMBER, COL_KIND);
            }
            catch (Exception ex)
            {
                // Bulk-select errors are reported and swallowed.
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        //============================================================================================
        /// <summary>
        /// クラス概要    ｢一括解除｣ﾎﾞﾀﾝｸﾘｯｸ時
        /// </summary>
        //============================================================================================
        /// <param name="sender">起動オブジェクト</param>
        /// <param name="e">ｲﾍﾞﾝﾄ引数</param>
        private void btnAllRelease_Click(object sender, System.EventArgs e)
        {
            try
            {
                //機種コンボ選択値
                string strSelectDeviceType = SSCommon.TryParseString(this.cmbDeviceType.SelectedItem);

                // Same call as the bulk-select handler, but with bChecked = false.
                bool bChecked = false;
                //一括解除
                SSCommon.btnAllSetAsso(this.gdBase, strSelectDeviceType, bChecked, COL_SELECT, COL_NUMBER, COL_KIND);
            }
            catch (Exception ex)
            {
                // Bulk-release errors are reported and swallowed.
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        //============================================================================================
        /// <summary>
        /// クラス概要    :  ｽﾃｰﾀｽをを変更する
        /// </summary>
        //============================================================================================
        /// <param name="row">ｱｯﾌﾟﾛｰﾄﾞする端末情報の行番号</param>
        /// <param name="status">更新する状態</param>
        private void ChangeStatus(int row, string status)
        {
            try
            {
                // A status is written only while the cell still reads executing or not executed,
                // so the first final result wins. For example, once a callback marks a row
                // finished, a later failure invoked for the same row is ignored.
                if (SSCommon.TryParseString(this.gdBase.GetData(row, COL_STATUS)).Equals(SSConstLanguage.LanguageData.StGridExec) || SSCommon.TryParseString(this.gdBase.GetData(row, COL_STATUS)).Equals(SSConstLanguage.LanguageData.StGridNotExec))
                {
                    // Writing the cell raises CellChanged, which recolours it.
                    this.gdBase.SetData(row, COL_STATUS, status);
                    CellRange range = this.gdBase.GetCellRange(row, COL_STATUS);
                    // Selects the updated status cell and passes show = true, so the grid scrolls
                    // it into view as progress moves down the list.
                    this.gdBase.Select(range, true);
                }
            }
            catch (Exception ex)
            {
                // This method runs inside Invoke, so the rethrown exception surfaces on the worker
                // thread that called Invoke.
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
        }

        //============================================================================================
        /// <summary>
        /// クラス概要    :  SIF設定ﾌｧｲﾙｱｯﾌﾟﾛｰﾄﾞ処理
        /// </summary>
        //============================================================================================
        /// <param name="args">[0]-SQLiteConnection <para>[1]-String sifDatFileType </para><para>[2]-String sifDatFileName </para></param>
        private void SIFUploadThread(object args)
        {
            // Holds the last dispatched row, so the catch below can mark that row as failed.
            int rownum = 0;
            try
            {
                object[] arg = (object[])args;
                // Reset to true at the start of every run; only the callbacks clear it.
                this.m_Complete = true;

                int maxWorkerThreads;
                int maxCompletionPortThreads;
                // The current pool limits are saved so they can be restored once all uploads are
                // done.
                ThreadPool.GetMaxThreads(out maxWorkerThreads, out maxCompletionPortThreads);
                int minWorkerThreads;
                int minCompletionPortThreads;
                ThreadPool.GetMinThreads(out minWorkerThreads, out minCompletionPortThreads);

                // If a previous run is still marked RUN, a close is requested and this thread
                // polls every 100 ms until that run's finally sets STOP. Callbacks that see
                // CLOSE_REQUEST skip their upload.
                if (SSCommon.ThreadStatus == SSCommon.THREAD_STATUS.RUN)
                {
                    SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.CLOSE_REQUEST;
                }
                while (SSCommon.ThreadStatus != SSCommon.THREAD_STATUS.STOP)
                {
                    Thread.Sleep(100);
                }
                // Clears the in-flight list once no earlier run is active, then marks this run as
                // RUN.
                eThreadCntList.Clear();

                SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.RUN;

                // Caps the pool size from the configured maximum. For example, with
                // iSiffileUlThreadMax = 10, a larger minimum is lowered to 10 and the maximum
                // becomes 20 worker threads.
                if (minWorkerThreads > MainDataList.SupportData.iSiffileUlThreadMax)
                {
                    ThreadPool.SetMinThreads(MainDataList.SupportData.iSiffileUlThreadMax, maxCompletionPortThreads);
                }
                ThreadPool.SetMaxThreads(MainDataList.SupportData.iSiffileUlThreadMax * 2, maxCompletionPortThreads);

                for (int row = this.gdBase.Rows.Fixed; row < this.gdBase.Rows.Count; row++)
                {
                    // Only ticked rows are dispatched. Disabled rows cannot be ticked, so they are
                    // never sent.
                    if ((this.gdBase.GetCellCheck(row, COL_SELECT) == CheckEnum.Checked))
                    {
                        // 端末情報取得
                        string number = SSCommon.TryParseString(this.gdBase.GetData(row, COL_NUMBER));
                        rownum = row;
                        // Adds the row index to the three shared arguments, so each callback knows
                        // which grid row it owns.
                        var args2 = new object[]
                        {
                            arg[0],
                            arg[1],
                            arg[2],
                            row,
                        };
                        
                        // Throttle: dispatching waits while more than iSiffileUlThreadMax - 2
                        // uploads are in flight. With a maximum of 10, up to 9 run at once; with a
                        // maximum of 2, they run one at a time.
                        while (eThreadCntList.Count > MainDataList.SupportData.iSiffileUlThreadMax - 2)
                        {
                            Thread.Sleep(10);
                        }

                        //状態を「実行中」に変更
                        Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { row, SSConstLanguage.LanguageData.StGridExec });

                        // The number is registered before the work item is queued, so the final
                        // wait cannot see an empty list before the callback starts. A duplicate
                        // terminal number is not added a second time.
                        lock (m_lockThreadCntObject)
                        if (!eThreadCntList.Contains(number))
                        {
                            eThreadCntList.Add(number);
                        }
                        // Each work item gets its own argument array but shares the same
                        // connection object.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(SIFUploadOneCallback), args2);
                    }
                }
                // uploadが終わるまで待機
                while (eThreadCntList.Count > 0)
                {
                    // Polls until every callback has removed its number, then restores the saved
                    // pool limits.
                    Thread.Sleep(100);
                }
                // Both the maximum and the minimum are put back to the values captured at the
                // start of the run.
                ThreadPool.SetMaxThreads(maxWorkerThreads, maxCompletionPortThreads);
                ThreadPool.SetMinThreads(minWorkerThreads, minCompletionPortThreads);

                return;
            }
            catch (Exception ex)
            {
                // 失敗
                Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { rownum, SSConstLanguage.LanguageData.StGridFailure });

                // Logs the exception after the last dispatched row has been marked as failed.
                SSCommon.WriteLog("Exception::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                return;
            }
            finally
            {
                // Setting STOP in the finally releases any later dispatcher waiting in its
                // handshake loop. ThreadDialogEnd is then run on the UI thread with m_Thread,
                // after the in-flight wait on the normal path.
                SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.STOP;
                Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), new object[] { this.m_Thread });
            }
        }

        //============================================================================================
        /// <summary>
        /// クラス概要    :  SIF設定ﾌｧｲﾙｱｯﾌﾟﾛｰﾄﾞ処理
        /// </summary>
        //============================================================================================
        /// <param name="args">[0] SQLiteConnection sqlConnection, <para>[1] String sifDatFileType, </para> <para>[2] String sifDatFileName, </para> <para>[3] Int32 row </para></param>
        private void SIFUploadOneCallback(object args)
        {
            // result stays false unless SIFUpLoad succeeds. rownum and number are kept for the
            // catch and finally blocks.
            bool result = false;
            int rownum = 0;
            string number = string.Empty;
            try
            {
                // On a close request the upload is skipped, but the terminal number is still read
                // so the finally can remove it from the in-flight list. The row keeps its
                // executing status, and m_Complete is left unchanged.
                if (SSCommon.ThreadStatus == SSCommon.THREAD_STATUS.CLOSE_REQUEST)
                {
                    number = SSCommon.TryParseString(this.gdBase.GetData((int)((object[])args)[3], COL_NUMBER));
                    return;
                }

                object[] arg = (object[])args;
                // A new NetworkCommon is created for each work item.
                NetworkCommon netCommon = new NetworkCommon(); // 共通部品
                SQLiteConnection sqlConnection = (SQLiteConnection)arg[0];
                string type = SSCommon.TryParseString(arg[1]);
                string sifDatFileName = SSCommon.TryParseString(arg[2]);
                int row = (int)arg[3];

                // The terminal number comes from the hidden number column of the row this work
                // item owns.
                number = SSCommon.TryParseString(this.gdBase.GetData(row, COL_NUMBER));
                rownum = row;

                // SIF設定ﾌｧｲﾙｱｯﾌﾟﾛｰﾄﾞ処理
                result = netCommon.SIFUpLoad(number, type, sifDatFileName);

                //正常終了時
                if (result)
                {
                    // SIF処理成功後にDB更新する
                    lock (sqlConnection)
                    if (("IX" != SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[number])))
                    {
                        // For terminals whose release type is not "IX", inside a lock on the
                        // shared connection so database work from parallel callbacks runs one at a
                        // time, a fresh TerminalDataList is initialised and loaded from the
                        // database before the uploaded file is parsed into it.
                        TerminalDataList terminalData = new TerminalDataList();
                        //共通設定を初期化
                        SSCommon.SettingDataInit(ref terminalData);
                        SSCommon.IsDBDataAllRead(sqlConnection, number, ref terminalData, false, null);
                        // Type "02" is sif.ini, parsed into lists of values per key. The database
                        // is updated only if the file parses successfully.
                        if (("02" == type))
                        {
                            Dictionary<string, List<string>> dicSifIniData;
                            // SIFｱｯﾌﾟﾛｰﾄﾞ対象のﾌｧｲﾙを読み込む
                            if (SSCommon.ReadSifIniFile(sifDatFileName, out dicSifIniData))
                            {
                                // DBを更新
                                SSCommon.SetSifIniData(sqlConnection, number, ref terminalData, dicSifIniData);
                            }
                        }
                        else
                        {
                            // Any other type is sif_conf.ini, parsed into a flat key-to-value
                            // dictionary.
                            Dictionary<string, string> dicSifconfIniData;
                            // SIFｱｯﾌﾟﾛｰﾄﾞ対象のﾌｧｲﾙを読み込む
                            if (SSCommon.ReadSifConfIniFile(sifDatFileName, out dicSifconfIniData))
                            {
                                // The send mode defaults to "0" when the parsed file has no
                                // "[Periodical send]" entry.
                                string sendMode = "0";
                                if (dicSifconfIniData.ContainsKey("[Periodical send]"))
                                {
                                    sendMode = dicSifconfIniData["[Periodical send]"];
                                }
                                // DBを更新
                                SSCommon.SetSifConfData(sqlConnection, number, ref terminalData, sendMode);
                            }
                        }
                    }

                    // 終了
                    Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { row, SSConstLanguage.LanguageData.StGridFin });
                }
                else
                {
                    // 失敗
                    Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { row, SSConstLanguage.LanguageData.StGridFailure });
                }

                // A failure clears m_Complete, and a success never sets it back to true, so one
                // failed terminal marks the whole run as failed.
                if (!result)
                {
                    this.m_Complete = false;
                }

                return;
            }
            catch (Exception ex)
            {
                // 失敗
                this.m_Complete = false;
                // rownum is still 0 if the exception happened before the row index was read.
                Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { rownum, SSConstLanguage.LanguageData.StGridFailure });
                // Logs the exception after the row has been marked as failed.
                SSCommon.WriteLog("Exception::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                return;
            }
            finally
            {
                // Removing the number under the lock lets the dispatcher's throttle advance and
                // its final wait finish.
                lock (m_lockThreadCntObject)
                if ((eThreadCntList.Count > 0) && (eThreadCntList.Contains(number)))
                {
                    eThreadCntList.Remove(number);
                }
            }
        }

        //============================================================================================
        /// <summary>
        /// クラス概要    ｢参照｣ﾎﾞﾀﾝｸﾘｯｸ
        /// </summary>
        //============================================================================================
        /// <param name="sender">起動オブジェクト</param>
        /// <param name="e">ｲﾍﾞﾝﾄ引数</param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Opens the file dialog in the directory remembered from the last selection, with an
            // .ini filter and default extension.
            try
            {
                // ﾀｲﾄﾙ
                string sDialogCaption = SSConstLanguage.LanguageData.DlgTitleSifSelect;

                // ﾌｧｲﾙﾌｨﾙﾀｰ
                string sFilter = SSConstLanguage.LanguageData.DlgFilterIniSelectDialog;

                // ﾌｧｲﾙ
                string sFile = string.Empty;

                // 保存しているDirectory
                string sCurrentDirectory = MainDataList.SupportData.BefSifDirectory;

                // 有効ﾌﾗｸﾞ
                bool bIsValidFlag = true;

                // ﾃﾞﾌｫﾙﾄの拡張子
                string sDefaultExt = ".ini";

                // The path is accepted only when the dialog returns OK and
                // NetworkCommon.CheckFileNameSize passes. The directory is then remembered, the
                // path is shown, and the settings file is rewritten so the directory persists.
                if ((SSCommon.DispOpenFileDialog(sDialogCaption, sFilter, sCurrentDirectory, ref sFile, bIsValidFlag, sDefaultExt) == DialogResult.OK)
                     && NetworkCommon.CheckFileNameSize(sFile, true, false))
                {
                    MainDataList.SupportData.BefSifDirectory = Path.GetDirectoryName(sFile);
                    this.txtFile.Text = sFile;
                    //設定ﾌｧｲﾙ更新
                    SSCommon.WriteSupportSoftSettingFile();
                }
            }
            catch (Exception)
            {
                // Unlike the other click handlers, errors here propagate out of the event handler
                // instead of being reported.
                throw;
            }
        }
    }
}
