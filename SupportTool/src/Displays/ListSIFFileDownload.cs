/*
 * Shows a grid of SIF-capable terminals and downloads either sif.ini or sif_conf.ini from each
 * checked terminal into its own folder under a chosen directory. The constructor builds the grid
 * from the terminal tables and locks rows that have no association key or whose IP version differs
 * from the system transmission setting, colouring their check cell. The download button opens one
 * database connection, starts SIFDownloadThread and then blocks in a modal message dialog. That
 * thread queues one SIFDownloadOneCallback per checked row on the thread pool and throttles them
 * through a static list of terminal numbers in flight. Callbacks report row status through Invoke
 * and ChangeStatus, lock the shared connection for database updates, and clear m_Complete on any
 * failure; the button handler reads m_Complete once the dialog closes to pick the completion
 * message.
 */
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Models;
using SupportTool.Sql;
using SupportTool.Transmissions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using static SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Displays
{
    public partial class ListSIFFileDownload : ChildDisplay
    {
        #region 定数定義

        /// <summary>
        /// 行数
        /// </summary>
        private const int ROWS_COUNT = 1;
        /// <summary>
        /// 列数
        /// </summary>
        private const int COLS_COUNT = 7;
        /// <summary>
        /// 固定行数
        /// </summary>
        private const int ROWS_FIEXD = 1;
        /// <summary>
        /// 固定列数
        /// </summary>
        private const int COLS_FIEXD = 0;

        /// <summary>
        /// 選択列定数
        /// </summary>
        private const int COL_SELECT = 0;
        /// <summary>
        /// 端末番号列定数
        /// </summary>
        private const int COL_NUMBER = 1;
        /// <summary>
        /// 棟番号列定数
        /// </summary>
        private const int COL_TOU = 2;
        /// <summary>
        /// 室番号列定数
        /// </summary>
        private const int COL_ROOM = 3;
        /// <summary>
        /// 端末名称列定数
        /// </summary>
        private const int COL_NAME = 4;
        /// <summary>
        /// 機種列定数
        /// </summary>
        private const int COL_KIND = 5;
        /// <summary>
        /// 状態列定数
        /// </summary>
        private const int COL_STATUS = 6;

        #endregion 定数定義

        /// <summary>
        /// Worker started for each download click; the worker passes it to SSCommon.ThreadDialogEnd
        /// when it finishes.
        /// </summary>
        private Thread m_Thread;
        /// <summary>
        /// Overall result of the last run. SIFDownloadThread sets it true before anything is queued
        /// and the callbacks only ever set it false, so a single failed terminal makes
        /// DownloadButton_Click report failure.
        /// </summary>
        private bool m_Complete;

        /// <summary>
        /// Terminal numbers that are queued or running on the thread pool. It is static, so every
        /// instance of this display shares it; the coordinating thread throttles on its Count and
        /// waits for it to empty.
        /// </summary>
        private static List<string> m_ThreadCntList = new List<string>();
        private static object m_lockThreadCntObject = new object();

        /// <summary>
        /// Returns the shared list itself. The lock covers only fetching the reference, so code
        /// that adds or removes entries takes m_lockThreadCntObject itself.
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

        /// <summary>
        /// 状態文字列表示処理
        /// </summary>
        /// <param name="row"></param>
        /// <param name="status"></param>
        private delegate void ChangeStatusDelegate(int row, string status);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListSIFFileDownload()
        {
            // Building the grid needs the captions, styles and terminal lists in MainDataList. Any
            // exception is logged and rethrown, so a failed setup stops the display from being
            // created.
            try
            {
                InitializeComponent();
                InitializeForm();
                InitializeFontAndLabelText();
                InitializeGrid();

                SSCommon.SetControlText(this.Controls, this.Name);

                btnAllSelect.Click += btnAllSelect_Click;
                btnAllRelease.Click += btnAllRelease_Click;
                // Colours the status cell whenever its value changes, which includes changes
                // ChangeStatus makes on behalf of worker callbacks.
                gdBase.CellChanged += m_Grid_CellChanged;
                // Keeps SSCommon.g_TerminalNumber and the parent form's device-type label in step
                // with the grid's current row.
                gdBase.SelChange += gdBase_SelChange;
                btnSelect.Click += new EventHandler(btnSelect_Click);
                // Check-box and click handling come from BaseGrid's own handlers, not from this
                // form.
                gdBase.CellChecked += new RowColEventHandler(gdBase.BaseGrid_CellChecked);
                gdBase.Click += new EventHandler(gdBase.BaseGrid_SelectClick);
                // Passes CanSif, the same predicate InitializeGrid uses to choose which terminals
                // get rows.
                DeviceTypeSelectComboBoxUtil.SetUp(cmbDeviceType, QuaviLin.Commons.Device.CanSif);
                //初期化際に全カラムは文字表示に対応、入力制御場合は別途考慮
                gdBase.SetColsTextAlign();
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::" + nameof(ListSIFFileDownload) + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        #region 初期化

        /// <summary>
        /// Form初期化
        /// </summary>
        private void InitializeForm()
        {
            try
            {
                // The form text joins the localized SIF download title with the system name from
                // MainDataList.SystemData.
                this.Text = LanguageData.TitleSIFDownload + "] - [" + LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;
                this.btnSIFFileDownload.Click += new System.EventHandler(this.DownloadButton_Click);
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::" + nameof(ListSIFFileDownload) + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// Grid初期化
        /// </summary>
        private void InitializeGrid()
        {
            try
            {
                #region Grid 設定

                // 行/列数
                gdBase.Rows.Count = ROWS_COUNT;
                // Together with the row count set just above, reshapes the designer grid, which
                // had two fixed rows, into one header row and seven columns. Data rows therefore
                // begin at index 1, and every loop in this class starts at Rows.Fixed.
                gdBase.Cols.Count = COLS_COUNT;
                gdBase.Rows.Fixed = ROWS_FIEXD;
                gdBase.Cols.Fixed = COLS_FIEXD;

                #endregion Grid 設定
                #region データ設定

                //ヘッダ配置
                gdBase.SetData(0, ListSIFFileDownload.COL_SELECT, MainDataList.HeaderCaptions["CONS_SELECT"].Code5); //[選択]
                // Row 0 is the only fixed row, so the captions go there. Most come from
                // MainDataList.HeaderCaptions under the same keys used as column names below; the
                // status caption comes from LanguageData.
                gdBase.SetData(0, ListSIFFileDownload.COL_NUMBER, MainDataList.HeaderCaptions["BI_NODE_NO"].Code5); //[端末番号]
                gdBase.SetData(0, ListSIFFileDownload.COL_NAME, MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5); //[端末名称]
                gdBase.SetData(0, ListSIFFileDownload.COL_KIND, MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5); //[機種]
                gdBase.SetData(0, ListSIFFileDownload.COL_STATUS, LanguageData.DlgGridStatus); //[状態]
                gdBase.SetData(0, ListSIFFileDownload.COL_TOU, MainDataList.HeaderCaptions["XX_TOU_NO"].Code5); //[棟番号]
                gdBase.SetData(0, ListSIFFileDownload.COL_ROOM, MainDataList.HeaderCaptions["XX_ROOM_NO"].Code5); //[室番号]
                //データ配置
                gdBase.Cols[ListSIFFileDownload.COL_SELECT].Name = "CONS_SELECT"; //[選択]
                gdBase.Cols[ListSIFFileDownload.COL_NUMBER].Name = "BI_NODE_NO"; //[端末番号]
                gdBase.Cols[ListSIFFileDownload.COL_NAME].Name = "BI_DEVICE_NAME"; //[端末名称]
                gdBase.Cols[ListSIFFileDownload.COL_KIND].Name = "BI_DEVICE_TYPE"; //[機種]
                gdBase.Cols[ListSIFFileDownload.COL_STATUS].Name = "DOWNLOAD_STATUS"; //[状態]
                gdBase.Cols[ListSIFFileDownload.COL_TOU].Name = "XX_TOU_NO"; //[棟番号]
                gdBase.Cols[ListSIFFileDownload.COL_ROOM].Name = "XX_ROOM_NO"; //[室番号]

                #endregion データ設定
                #region 列設定

                // A bool data type turns the select column into a check box, which
                // SIFDownloadThread reads with GetCellCheck.
                gdBase.Cols[ListSIFFileDownload.COL_SELECT].DataType = typeof(bool); //[選択]
                gdBase.Cols[ListSIFFileDownload.COL_SELECT].Width = MainDataList.HeaderStyles["CONS_SELECT"].Width; //[選択]
                // A width of 0 hides the terminal number but keeps it in the grid, because
                // SIFDownloadOneCallback, gdBase_SelChange and the bulk select all read it from
                // this column.
                gdBase.Cols[ListSIFFileDownload.COL_NUMBER].Width = 0; //[端末番号]
                gdBase.Cols[ListSIFFileDownload.COL_NAME].Width = MainDataList.HeaderStyles["BI_DEVICE_NAME"].Width; //[端末名称]
                gdBase.Cols[ListSIFFileDownload.COL_KIND].Width = MainDataList.HeaderStyles["BI_DEVICE_TYPE"].Width; //[機種]
                gdBase.Cols[ListSIFFileDownload.COL_STATUS].Width = MainDataList.HeaderStyles["DOWNLOAD_STATUS"].Width; //[状態]
                gdBase.Cols[ListSIFFileDownload.COL_TOU].Width = MainDataList.HeaderStyles["XX_TOU_NO"].Width;//[棟番号]
                gdBase.Cols[ListSIFFileDownload.COL_ROOM].Width = MainDataList.HeaderStyles["XX_ROOM_NO"].Width;//[室番号]

                #endregion 列設定

                #region 色設定

                lblTerList.BackColor = SSConst.m_TitleGridColor;

                #endregion 色設定

                //スクロール表示設定
                gdBase.ScrollBars = ScrollBars.Both;

                // Every column except the check box is made read-only and tinted with the title
                // colour, so the selection is the only thing a user can edit.
                for (int i = 0; i < gdBase.Cols.Count; i++)
                {
                    if (i != COL_SELECT)
                    {
                        gdBase.Cols[i].AllowEditing = false;
                        gdBase.Cols[i].StyleNew.BackColor = SSConst.m_TitleGridColor;
                    }
                }

                // Data rows are appended after the header row; row_cnt holds the index of the row
                // being filled.
                int row_cnt = gdBase.Rows.Fixed;
                #region IPバージョンに違反する場合は色変更

                // Expected NE_IP_VERSION value: "1" when the system transmission is "IPv4", and
                // "2" for any other setting.
                string ver = string.Empty;
                if (MainDataList.SystemData.Transmission == "IPv4")
                {
                    ver = "1";
                }
                else
                {
                    ver = "2";
                }

                var TuoRoomInfoList = SystemDataList.TouRoomInfoGet(SQLCommon.ROpenDataBese());
                // Keeps only the records whose terminal number is in MainDataList.TerminalBaseList
                // and whose TERM_KBN, converted to an EDeviceKbn and then to a type name,
                // satisfies CanSif. Rows appear in the order of the returned list.
                var validDevTouRoomInfoList = TuoRoomInfoList.Where(x => MainDataList.TerminalBaseList.Keys.Contains(x.Term.TERM_NO_CD) && QuaviLin.Commons.Device.CanSif(QuaviLin.Commons.Device.EnumToTypeName((QuaviLin.IxgConsts.EDeviceKbn)x.Term.TERM_KBN)));
                
                foreach (SystemDataList.TermTouRoom obj in validDevTouRoomInfoList)
                {
                    // The Where filter above guarantees this key exists.
                    TerminalBaseDataList terBaseData = MainDataList.TerminalBaseList[obj.TERM_NO_CD];
                    string associationKey = terBaseData.TerminalData["BI_ASSOCIATION_KEY"]; // BI_ASSOCIATION_KEY
                    // Range for column 0 of the row about to be added. The lock colour below is
                    // applied to that cell only, not to the whole row.
                    CellRange nrg = gdBase.GetCellRange(row_cnt, 0);
                    
                    // Rows.Add appends at the end, which is index row_cnt because rows have only
                    // ever been appended from Rows.Fixed onward.
                    gdBase.Rows.Add();
                    // A terminal without a BI_ASSOCIATION_KEY is still listed but is locked, so
                    // its check box cannot be ticked.
                    if (string.IsNullOrEmpty(associationKey))
                    {
                        gdBase.Rows[row_cnt].AllowEditing = false;
                        nrg.StyleNew.BackColor = SSConst.m_ColorUnSelect;
                    }

                    gdBase.SetData(row_cnt, COL_NUMBER, obj.TERM_NO_CD);        // 端末番号
                    gdBase.SetData(row_cnt, COL_NAME, obj.Term.TERM_NM);        // 端末名称
                    // The kind column shows the DeviceTypes TypeName, looked up with TERM_KBN
                    // converted to a string.
                    gdBase.SetData(row_cnt, COL_KIND, MainDataList.DeviceTypes[Convert.ToString(obj.Term.TERM_KBN)].TypeName);
                    // Every row starts as not executed, which is a status ChangeStatus will
                    // overwrite.
                    gdBase.SetData(row_cnt, COL_STATUS, LanguageData.StGridNotExec);
                    gdBase.SetData(row_cnt, COL_TOU, obj.TOU_NO_CD);        // 行ヘッダ棟
                    gdBase.SetData(row_cnt, COL_ROOM, obj.ROOM_NO_CD);        // 行ヘッダ号室
                    // IPバージョン×の色をつける
                    if (SSCommon.TBDataListRead(terBaseData, "NE_IP_VERSION") != ver)
                    {
                        // Example: with Transmission "IPv4", a terminal whose NE_IP_VERSION is "2"
                        // is locked in the same way as one with no association key. If both
                        // conditions hold, the same settings are simply applied again.
                        gdBase.Rows[row_cnt].AllowEditing = false;
                        nrg.StyleNew.BackColor = SSConst.m_ColorUnSelect;
                    }

                    row_cnt++;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logged and rethrown into the constructor's handler, which logs the exception
                // again and rethrows it.
                SSCommon.WriteLog("Exception::" + nameof(ListSIFFileDownload) + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// Font、画面Label、MainFormテキスト初期化
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            // Fonts use SSCommon.g_DefaultFont instead of the designer's font name but keep the
            // designer's sizes and bold styles.
            try
            {
                //Font初期化
                this.lblTitle.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 14.25F, System.Drawing.FontStyle.Bold);
                this.lblSelect.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.lblTerList.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 11.25F, System.Drawing.FontStyle.Bold);
                this.gdBase.Styles[0].Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.lblSelectKind.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.cmbDeviceType.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.btnAllSelect.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.btnAllRelease.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.btnSIFFileDownload.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);

                this.rbSif.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.rbSifConf.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.lblFileSelect.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.txtFile.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                this.btnSelect.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);

                //画面Label初期化
                this.lblTitle.Text = LanguageData.DownLoadLblDisplayTitleSif;
                // The texts come from LanguageData and replace the designer's Japanese defaults.
                this.lblSelect.Text = LanguageData.DownLoadLblText_SIF;
                this.rbSif.Text = LanguageData.FuLblSifIni;
                this.rbSifConf.Text = LanguageData.FuLblSifConfIni;
                this.lblFileSelect.Text = LanguageData.DownLoadLblText_3;
                this.btnSelect.Text = LanguageData.SettingComBtnRefer;
                this.lblTerList.Text = LanguageData.DlgCommonLblTermList;
                this.lblSelectKind.Text = LanguageData.DownLoadLblText_2;
                this.btnAllSelect.Text = LanguageData.DlgCommonBtnBulkSelect;
                this.btnAllRelease.Text = LanguageData.DlgCommonBtnBulkRelease;
                this.btnSIFFileDownload.Text = LanguageData.DownLoadLblBtn_1;
                // Fixes the browse button's height at its current value while AutoSize lets it
                // grow wider for longer translated text; a MaximumSize width of 0 places no limit
                // on width.
                this.btnSelect.MaximumSize = new Size(0, this.btnSelect.Height);
                this.btnSelect.AutoSize = true;
            }
            catch (Exception ex)
            {
                // Unlike the other initializers, this one shows the error and does not rethrow, so
                // the display still opens; anything not yet reached keeps its designer font or
                // text.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// 状態列が編集終了したときにメッセージ内容を設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_Grid_CellChanged(object sender, RowColEventArgs e)
        {
            try
            {
                CellRange cr;
                string value = string.Empty;

                // Only the status column is handled here; changes to any other column fall through
                // to the default branch.
                switch (e.Col)
                {
                    case COL_STATUS:
                        value = SSCommon.TryParseString(gdBase.GetData(e.Row, COL_STATUS));
                        // A finished status gets ColorFin and a failure gets ColorFailure. Any
                        // other text, such as not executed or executing, gets ColorDefault, so
                        // resetting a row's status also resets its colour.
                        if (value.Equals(LanguageData.StGridFin))
                        {
                            cr = gdBase.GetCellRange(e.Row, e.Col);
                            cr.StyleNew.ForeColor = StatusCommon.ColorFin;
                        }
                        else if (value.Equals(LanguageData.StGridFailure))
                        {
                            cr = gdBase.GetCellRange(e.Row, e.Col);
                            cr.StyleNew.ForeColor = StatusCommon.ColorFailure;
                        }
                        else
                        {
                            cr = gdBase.GetCellRange(e.Row, e.Col);
                            cr.StyleNew.ForeColor = StatusCommon.ColorDefault;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 選択行が切り替わったときに、端末番号を設定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            try
            {
                //固定行が選択されていないかチェック
                if (gdBase.Row >= gdBase.Rows.Fixed + gdBase.Rows.Frozen)
                {
                    // On a data row, publishes that row's terminal number from the hidden column.
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(gdBase.GetData(gdBase.Row, COL_NUMBER));
                }
                else
                {
                    // If the cursor is on a header row, the terminal number is cleared.
                    SSCommon.g_TerminalNumber = string.Empty;
                }

                ((Parent)this.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Runs one whole download from the UI thread: checks the directory and selection, resets
        /// the statuses, opens the connection, starts the worker, then waits in a modal dialog
        /// until the run ends.
        /// </summary>
        private void DownloadButton_Click(object sender, EventArgs e)
        {
            SQLiteConnection con = null;
            try
            {
                // The message-id store is cleared here and again in finally, so every run starts
                // and ends with it empty.
                SSCommon.g_TcpMsgIdPw.Clear();
                //フォルダ未指定の場合はフォルダ選択
                if (string.IsNullOrEmpty(txtFile.Text))
                {
                    // With no directory set, the click only opens the folder browser and returns;
                    // the user must click again to start the download.
                    btnSelect_Click(sender, e);
                    return;
                }

                //未選択チェック
                string mMessage = MessageCommon.MsgWarDownloadNotSelect;
                string cMessage = MessageCommon.MsgConfTermSIFDownload;
                // SSCommon.chkGridSelect receives the not-selected warning and the confirmation
                // text. If it returns false, the click ends and nothing is started.
                if (!SSCommon.chkGridSelect(gdBase, COL_SELECT, mMessage, cMessage))
                {
                    return;
                }

                //ステータスのクリア
                for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                {
                    // Resets every row to not executed, unchecked rows included. ChangeStatus
                    // refuses to overwrite finished or failed, so without this reset a second run
                    // could not update those rows.
                    gdBase.SetData(i, COL_STATUS, LanguageData.StGridNotExec);
                }

                //DBとの接続
                con = SQLCommon.OpenDataBese(true);

                //パス取得
                var cnfFile = txtFile.Text;

                //スレッド作成
                string cmbValue;
                // "01" requests sif_conf.ini and "02" requests sif.ini. SIFDownloadOneCallback
                // maps the code back to a file name and also passes the code to SIFDownLoad.
                if (rbSifConf.Checked)
                {
                    cmbValue = "01";
                }
                else
                {
                    cmbValue = "02";
                }

                // Every callback shares this single connection and locks it before use; finally
                // closes it only after the dialog has returned.
                object[] args = new object[]{con, cmbValue, cnfFile};
                // The dialog is created before the worker starts, so SSCommon.g_MsgForm is already
                // set before any worker code runs.
                SSCommon.g_MsgForm = SSCommon.CreateShowDialog(MessageCommon.MsgTransSIFDownload, MessageCommon.MsgTrans);
                m_Thread = new Thread(new ParameterizedThreadStart(SIFDownloadThread));
                m_Thread.Start(args);

                //ダイアログ表示
                SSCommon.g_MsgForm.ShowDialog();

                //完了通知
                if (m_Complete)
                {
                    // m_Complete is read only after ShowDialog returns. The modal dialog pumps
                    // messages, which is what lets the worker's Invoke calls run on this thread in
                    // the meantime.
                    SSCommon.MessageComplete(MessageCommon.MsgCompTermSIFDownload);
                }
                else
                {
                    SSCommon.MessageComplete(MessageCommon.MsgErrTermSIFDownloadFail);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SSCommon.g_TcpMsgIdPw.Clear();
                if (con != null)
                {
                    SQLCommon.CloseDataBese(ref con);
                }

                if (SSCommon.g_MsgForm != null)
                {
                    // Disposed and cleared so that a later run starts with no dialog in
                    // SSCommon.g_MsgForm.
                    SSCommon.g_MsgForm.Dispose();
                    SSCommon.g_MsgForm = null;
                }
            }
        }

        /// <summary>
        /// 一括選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllSelect_Click(object sender, EventArgs e)
        {
            try
            {
                //変換
                string str = SSCommon.TryParseString(cmbDeviceType.SelectedItem);
                // true ticks the matching rows; btnAllRelease_Click makes the same call with
                // false. The device type is the text of the combo box's selected item.
                bool flg = true;

                //一括選択
                SSCommon.btnAllSetAsso(gdBase, str, flg, COL_SELECT, COL_NUMBER, COL_KIND);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 一括解除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllRelease_Click(object sender, EventArgs e)
        {
            try
            {
                //変換
                string str = SSCommon.TryParseString(cmbDeviceType.SelectedItem);
                // Same call as the bulk select, but with false.
                bool flg = false;

                //一括選択解除
                SSCommon.btnAllSetAsso(gdBase, str, flg, COL_SELECT, COL_NUMBER, COL_KIND);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 端末ステータス欄文字列の設定（非同期対応）
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="status">データ状況</param>
        private void ChangeStatus(int row, string status)
        {
            try
            {
                // Only rows that still read executing or not executed are updated; once a row is
                // finished or failed, later calls leave it alone. Example: a row its callback has
                // marked finished keeps that status even if SIFDownloadThread's catch later marks
                // the same row failed.
                if (SSCommon.TryParseString(gdBase.GetData(row, COL_STATUS)) == LanguageData.StGridExec ||
                    SSCommon.TryParseString(gdBase.GetData(row, COL_STATUS)) == LanguageData.StGridNotExec)
                {
                    gdBase.SetData(row, COL_STATUS, status);

                    CellRange cr = gdBase.GetCellRange(row, COL_STATUS);
                    // Selecting the status cell moves the grid cursor to the row being updated.
                    gdBase.Select(cr, true);
                }
            }
            catch (Exception ex)
            {
                // Rethrown to the worker thread through the Invoke call.
                SSCommon.WriteLog("Exception::" + nameof(ListSIFFileDownload) + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }
        #endregion

        #region スレッド

        /// <summary>
        /// SIF DL スレッド
        /// </summary>
        /// <param name="args"></param>
        private void SIFDownloadThread(object args)
        {
            // Index of the row queued most recently; the catch marks that row failed.
            int nowRow = 0;

            try
            {
                object[] arg = (object[])args;
                // Reset before any callback runs; after this the callbacks can only clear it.
                m_Complete = true;

                //現在のスレッド数取得関連
                int wMax1, cMax1, wMin1, cMin1;
                // The current pool limits are saved so they can be restored after the run.
                // GetMinThreads fills cMin1 with the worker minimum and wMin1 with the
                // completion-port minimum, and the restore passes them back in that same order.
                ThreadPool.GetMaxThreads(out wMax1, out cMax1);
                ThreadPool.GetMinThreads(out cMin1, out wMin1);
                //スレッドの開始
                if (SSCommon.ThreadStatus == SSCommon.THREAD_STATUS.RUN)
                {
                    // A run already in progress is asked to close. The loop below then waits in
                    // 100 ms steps until the status reads STOP, which this method's own finally
                    // sets at the end of a run.
                    SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.CLOSE_REQUEST;
                }
                while (SSCommon.ThreadStatus != SSCommon.THREAD_STATUS.STOP)
                {
                    Thread.Sleep(100);
                }
                // Any entries left over from an earlier run are dropped before this run starts
                // counting.
                eThreadCntList.Clear();

                //スレッドステータスを設定
                SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.RUN;

                //スレッド最大数を最小にそろえる
                if (cMin1 > MainDataList.SupportData.iSiffileDlThreadMax)
                {
                    // The worker minimum is lowered to the configured maximum only when it is
                    // above it. Example: with cMin1 at 12 and iSiffileDlThreadMax at 10, the
                    // minimum becomes 10; with cMin1 at 4, it stays 4.
                    ThreadPool.SetMinThreads(MainDataList.SupportData.iSiffileDlThreadMax, cMax1);
                }
                // The pool's worker maximum becomes twice the configured value; the in-flight
                // list, not this limit, bounds how many terminals are queued at once.
                ThreadPool.SetMaxThreads(MainDataList.SupportData.iSiffileDlThreadMax * 2, cMax1);

                // Rows are read in grid order from this worker thread, and only checked rows are
                // queued.
                for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                {
                    if (gdBase.GetCellCheck(i, COL_SELECT) == CheckEnum.Checked)
                    {
                        //端末番号設定
                        string tNumber = SSCommon.TryParseString(gdBase.GetData(i, COL_NUMBER));

                        //nowRowはThreadAbort用
                        nowRow = i;

                        //スレッド作成
                        object[] args2 = new object[4] { arg[0], arg[1], arg[2], i };

                        // Throttle on terminals that are queued or running. The loop proceeds only
                        // when the count is zero or at most max minus 2, and one more is then added,
                        // so at most max minus 1 (and at least one) are in flight. Example:
                        // iSiffileDlThreadMax 10 lets the loop proceed at 8 or fewer, giving at most 9 in flight.
                        while (eThreadCntList.Count > 0 && eThreadCntList.Count > MainDataList.SupportData.iSiffileDlThreadMax - 2)
                        {
                            System.Threading.Thread.Sleep(10);
                        }
                        // The row is marked executing on the UI thread before it is queued, so
                        // ChangeStatus can later replace that status with finished or failed.
                        this.Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { i, LanguageData.StGridExec });
                        lock (m_lockThreadCntObject)
                        {
                            // A terminal number already in the list is not added a second time,
                            // and its callback's finally removes only one entry.
                            if (!eThreadCntList.Contains(tNumber))
                            {
                                eThreadCntList.Add(tNumber);
                            }
                        }
                        // Each work item receives the connection, the file code, the directory and
                        // the row index.
                        ThreadPool.QueueUserWorkItem(SIFDownloadOneCallback, args2);
                    }
                }

                // Waits in 100 ms steps until every callback has removed its terminal number, so
                // the pool limits are restored only after the last download has ended.
                while (eThreadCntList.Count > 0)
                {
                    System.Threading.Thread.Sleep(100);
                }

                //ThreadPoolのスレッド数を元に戻す
                ThreadPool.SetMaxThreads(wMax1, cMax1);
                ThreadPool.SetMinThreads(cMin1, wMin1);
            }
            catch (Exception ex)
            {
                // Marks the last queued row failed; ChangeStatus ignores this if that row is
                // already finished or failed.
                this.Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { nowRow, LanguageData.StGridFailure });

                SSCommon.WriteLog("Exception::" + nameof(ListSIFFileDownload) + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
            }
            finally
            {
                // STOP lets the wait loop of a later run go ahead.
                SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.STOP;

                // Called on the UI thread with this run's thread while DownloadButton_Click is
                // still inside ShowDialog.
                this.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), new object[] { m_Thread });
            }
        }

        /// <summary>
        /// （非同期）指定された端末のSIF情報をダウンロードする
        /// </summary>
        /// <param name="args">処理対象識別キー</param>
        private void SIFDownloadOneCallback(object args)
        {
            bool rtn = false;
            int nowRow = 0;
            string CN = string.Empty;

            try
            {
                // After a close request, the callback skips the download and leaves the row's
                // status unchanged, but it still records the terminal number so finally removes it
                // from the in-flight list.
                if (SSCommon.ThreadStatus == SSCommon.THREAD_STATUS.CLOSE_REQUEST)
                {
                    CN = SSCommon.TryParseString(gdBase.GetData((int)((object[])args)[3], COL_NUMBER));
                    return;
                }

                object[] arg = (object[])args;
                NetworkCommon cls = new NetworkCommon();
                SQLiteConnection con = (SQLiteConnection)arg[0];
                string cmbValue = SSCommon.TryParseString(arg[1]);
                string txtFile = SSCommon.TryParseString(arg[2]);
                var row = (int)arg[3];
                string FilePath = string.Empty;
                string sif = string.Empty;

                // "02" selects sif.ini; any other code, which here means "01", selects
                // sif_conf.ini.
                if (cmbValue == "02")
                {
                    sif = "sif.ini";
                }
                else
                {
                    sif = "sif_conf.ini";
                }

                string TermNo = SSCommon.TryParseString(gdBase.GetData(row, COL_NUMBER));

                CN = TermNo;
                nowRow = row;

                // Example: directory "D:\SIF", terminal "101" and code "02" give
                // "D:\SIF\101\sif.ini". The terminal's folder is created first.
                FilePath = txtFile + "\\" + TermNo + "\\" + sif;
                SSCommon.NormalCreateFolder(txtFile + "\\" + TermNo);

                //端末種別
                string ss = MainDataList.TerminalBaseList[TermNo].TerminalData["BI_DEVICE_TYPE"];
                //端末種別変換
                string TerType = MainDataList.DeviceTypes[ss].KeyName;

                WriteLogCommon.OutputFilePathToLog(FilePath);
                // SIFDownLoad receives the terminal number, the DeviceTypes KeyName for the
                // terminal's BI_DEVICE_TYPE, the file code and the target path. Its boolean result
                // alone decides whether the row ends finished or failed.
                rtn = cls.SIFDownLoad(TermNo, TerType, cmbValue, FilePath);

                if (rtn)
                {
                    // Locking the shared SQLite connection lets only one callback read and write
                    // the database at a time; the lock covers the whole if statement below. A
                    // terminal whose SSCommon.ChkReleaseType result is "IX" skips the database
                    // update but still counts as finished.
                    lock (con)
                    if ("IX" != SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[TermNo]))
                    {
                        // A new terminal data list is initialised and filled from the database for
                        // this terminal, and then the downloaded file's contents are applied to
                        // it.
                        TerminalDataList tList = new TerminalDataList();

                        //TerminalList初期化
                        SSCommon.SettingDataInit(ref tList);

                        //TerminalList作成
                        SSCommon.IsDBDataAllRead(con, TermNo, ref tList, false);

                        //ダウンロードしたファイルの内容を反映
                        if ("02" == cmbValue)               // 通信
                        {
                            Dictionary<string, List<string>> retNetWorkDevList;
                            // The sif.ini data is applied through SetSifIniData only when the file
                            // reads back; if the read fails, the row is still marked finished.
                            if (SSCommon.ReadSifIniFile(FilePath, out retNetWorkDevList))
                            {
                                SSCommon.SetSifIniData(con, TermNo, ref tList, retNetWorkDevList);
                            }
                        }
                        else                                // パラメーター
                        {
                            Dictionary<string, string> retSifConfDev;
                            if (SSCommon.ReadSifConfIniFile(FilePath, out retSifConfDev))
                            {
                                // The periodical-send value defaults to "0" when the key
                                // "[Periodical send]" is missing from the parsed sif_conf.ini.
                                string periodicalSend = "0";
                                if (retSifConfDev.ContainsKey("[Periodical send]"))
                                {
                                    periodicalSend = retSifConfDev["[Periodical send]"];
                                }
                                SSCommon.SetSifConfData(con, TermNo, ref tList, periodicalSend);
                            }
                        }
                    }

                    //ステータス変更（完了）
                    this.Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { row, LanguageData.StGridFin });
                }
                else
                {
                    //ステータス変更（失敗）
                    this.Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { row, LanguageData.StGridFailure });
                }

                // Only a failed download clears m_Complete here; a success never sets it back to
                // true.
                if (rtn == false)
                {
                    m_Complete = false;
                }
            }
            catch (Exception ex)
            {
                // An exception during the database update comes before the finished status is set,
                // so that row ends failed and the whole run reports failure.
                m_Complete = false;
                //ステータス変更（失敗）
                this.Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { nowRow, LanguageData.StGridFailure });

                SSCommon.WriteLog("Exception::" + nameof(ListSIFFileDownload) + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
            }
            finally
            {
                // Removes this terminal's entry so the coordinating thread's throttle and final
                // wait can move on. CN is still empty if the exception came before it was
                // assigned.
                lock (m_lockThreadCntObject)
                {
                    if (eThreadCntList.Count > 0 && eThreadCntList.Contains(CN))
                    {
                        eThreadCntList.Remove(CN);
                    }
                }
            }
        }

        #endregion スレッド
        /// <summary>
        /// Opens a folder browser for the download directory. It starts at the last directory saved
        /// in MainDataList.SupportData.BefSifDirectory, or at the desktop when none has been saved.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                //初回はデスクトップ
                //二回目以降は前回選択したディレクトリが優先(xmlのサポート設定中のSIF情報出力フォルダ)

                using (FolderBrowserDialog fbd = new FolderBrowserDialog())
                {
                    fbd.Description = LanguageData.DlgTitleSaveAsFile;

                    if (string.IsNullOrEmpty(MainDataList.SupportData.BefSifDirectory))
                    {
                        fbd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    }
                    else
                    {
                        fbd.SelectedPath = MainDataList.SupportData.BefSifDirectory;
                    }

                    fbd.ShowNewFolderButton = true;
                    if (fbd.ShowDialog(this) == DialogResult.OK)
                    {
                        // On OK, the path fills txtFile and is saved as the next starting folder,
                        // then written out at once with WriteSupportSoftSettingFile; Cancel
                        // changes nothing.
                        txtFile.Text = SSCommon.TryParseString(fbd.SelectedPath);

                        //前回表示したファイルのパスを保存
                        MainDataList.SupportData.BefSifDirectory = SSCommon.TryParseString(fbd.SelectedPath);
                        SSCommon.WriteSupportSoftSettingFile();
                    }
                }
            }
            catch (Exception)
            {
                // Rethrown to the caller; when the caller is DownloadButton_Click, its handler
                // shows the error.
                throw;
            }
        }

        /// <summary>
        /// 　画面の表示位置を左上にする処理
        /// </summary>
        public void SetScrollPosition()
        {
            //フォーム情報の一番左上の位置にフォーカスを設定

            try
            {
                // Scrolls the display back to its top-left corner and gives focus to the title
                // label.
                base.AutoScrollPosition = new System.Drawing.Point(0, 0);
                this.lblTitle.Focus();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
    }
}
