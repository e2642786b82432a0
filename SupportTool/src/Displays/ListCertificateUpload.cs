/*
 * Uploads or deletes HTTPS and IEEE 802.1X certificates on the terminals listed in a grid, with
 * one row per eligible terminal read from the database. SetControlState rebuilds the grid through
 * InitializeGridData whenever the certificate type changes, and it enables the file pickers and
 * the delete button only for IEEE 802.1X. The upload and delete buttons reset every row status,
 * pack an argument array and start SecurityUpdateThread while a modal progress dialog holds the
 * UI. That thread queues one SecurityUpdateOneCallback per ticked, editable row on the thread
 * pool, throttled through the shared eThreadCntList of terminal numbers, and every status change
 * goes back to the UI thread through Invoke to ChangeStatus. m_Complete is set true at the start
 * of each run, any failing callback clears it, and EndForm reports the overall result from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;
using QuaviLin.Commons;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Transmissions;
using SupportTool.Controls;
using System.Data.SQLite;
using SupportTool.Sql;
using C1.Win.C1FlexGrid;
using Device = QuaviLin.Commons.Device;
using DravoDex.Net.Application;

namespace SupportTool.Displays
{
    public partial class ListCertificateUpload : ChildDisplay
    {
        // スレッド
        Thread m_Thread;
        // 完了フラグ
        bool m_Complete;

        // GridDefine
        private const int ROWS_COUNT = 1;
        /// <summary>
        /// Nine columns, indexes 0 to 8, in the order of the COL_ constants below. InitializeGrid
        /// also names each column, so most code addresses cells by SSConst name, while ChangeStatus
        /// and SetControlState use these indexes directly; the names and indexes must stay in step.
        /// </summary>
        private const int COLS_COUNT = 9;
        /// <summary>
        /// One fixed header row, so data rows start at index 1; loops below start at Rows.Fixed or
        /// at 1 for this reason.
        /// </summary>
        private const int ROWS_FIXED = 1;
        private const int COLS_FIXED = 0;
        private const int COL_SELECT = 0;
        private const int COL_NUMBER = 1;
        private const int COL_NAME = 2;
        private const int COL_LOCATION = 3;
        private const int COL_TOU = 4;
        private const int COL_ROOM = 5;
        private const int COL_TERM = 6;
        private const int COL_KIND = 7;
        private const int COL_STATUS = 8;


        //------------------------------------------------------------------------------
        // コンストラクタです。
        //------------------------------------------------------------------------------
        #region コンストラクタです。
        public ListCertificateUpload(CertificateSelectMode mode)
        {
            // Any exception during setup is shown through SSCommon.MessageError and is not
            // rethrown, so the object is still constructed even if a step fails; InitializeGrid
            // and SetControlState rethrow so that their errors end up here.
            try
            {
                // Stored first and exposed through Mode; the radio setup below reads it.
                m_SelectMode = mode;

                // コントロールの初期化を行います
                InitializeComponent();
                // フォントとラベルの初期化を行います
                InitializeFontAndLabelText();
                // グリッドの初期化を行います
                InitializeGrid();

                // 画面タイトル(後に差し替え)
                this.Text = SSConstLanguage.LanguageData.UpLoadLblDisplayTitleCertificate + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

                // A bitwise test: any mode value that contains the HTTPS bit checks the HTTPS
                // radio, and every other value checks IEEE 802.1X.
                if (0 != (((int)CertificateSelectMode.HTTPS) & ((int)m_SelectMode)))
                {
                    rbHTTPSCertificate.Checked = true;
                }
                else
                {
                    rbIEEE802Certificate.Checked = true;
                }

                // Only an exact HTTPS or an exact IEEE802 mode locks the other radio; any other
                // value leaves both radios enabled so the user can switch.
                if (CertificateSelectMode.HTTPS == m_SelectMode)
                {
                    rbIEEE802Certificate.Enabled = false;
                }
                else if (CertificateSelectMode.IEEE802 == m_SelectMode)
                {
                    rbHTTPSCertificate.Enabled = false;
                }
                // Fills the grid and sets the enabled state before the handlers below are
                // attached, so the initial fill triggers none of them.
                SetControlState();

                // イベントハンドラの登録
                //-------------------------------------------
                this.gdBase.CellChanged += gdBase_CellChanged;
                // Row moves publish the selected terminal number to the parent form, see
                // gdBase_SelChange.
                this.gdBase.SelChange += new System.EventHandler(this.gdBase_SelChange);
                // Checkbox ticking and click selection are handled by the grid's own methods
                // rather than by this form.
                this.gdBase.CellChecked += new C1.Win.C1FlexGrid.RowColEventHandler(this.gdBase.BaseGrid_CellChecked);
                this.gdBase.Click += new System.EventHandler(this.gdBase.BaseGrid_SelectClick);
                // Both radios share one handler, which rebuilds the grid through SetControlState.
                this.rbHTTPSCertificate.Click += new System.EventHandler(this.rbCertificate_Click);
                this.rbIEEE802Certificate.Click += new System.EventHandler(this.rbCertificate_Click);
                this.btnCaRefer.Click += new System.EventHandler(this.btnCaRefer_Click);
                this.btnClientRefer.Click += new System.EventHandler(this.btnClientRefer_Click);
                this.btnClientPrivateKeyRefer.Click += new System.EventHandler(this.btnClientPrivateKeyRefer_Click);
                this.btnAllSelect.Click += new System.EventHandler(this.btnAllSelect_Click);
                this.btnAllRelease.Click += new System.EventHandler(this.btnAllRelease_Click);
                this.btnCertificateUpload.Click += new System.EventHandler(this.btnCertificateUpload_Click);
                this.btnCertificateDelete.Click += new System.EventHandler(this.btnCertificateDelete_Click);
                SupportTool.Controls.DeviceTypeSelectComboBoxUtil.SetUp(this.cmbDeviceType);
                //-------------------------------------------
                SSCommon.SetControlText(Controls, Name);
                this.gdBase.SetColsTextAlign();
            }
            catch (Exception ex)
            {
                // 個別クラス名、メソッド名を指定
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        /// <summary>
        /// Sets up the grid's columns and header row; it is called once from the constructor, and
        /// errors are rethrown to the constructor's handler.
        /// </summary>
        private void InitializeGrid()
        {
            try
            {
                //グリッド全般
                //-------------------------------------------
                gdBase.Rows.Count = ROWS_COUNT;
                gdBase.Cols.Count = COLS_COUNT;
                gdBase.Rows.Fixed = ROWS_FIXED;
                gdBase.Cols.Fixed = COLS_FIXED;

                // ヘッダー行
                gdBase.SetData(0, COL_SELECT, MainDataList.HeaderCaptions[SSConst.CONS_SELECT].Code5);
                gdBase.SetData(0, COL_NUMBER, MainDataList.HeaderCaptions[SSConst.BI_NODE_NO].Code5);
                gdBase.SetData(0, COL_NAME, MainDataList.HeaderCaptions[SSConst.BI_DEVICE_NAME].Code5);
                gdBase.SetData(0, COL_LOCATION, MainDataList.HeaderCaptions[SSConst.BI_LOCATION].Code5);
                gdBase.SetData(0, COL_TOU, MainDataList.HeaderCaptions[SSConst.XX_TOU_NO].Code5);
                gdBase.SetData(0, COL_ROOM, MainDataList.HeaderCaptions[SSConst.XX_ROOM_NO].Code5);
                gdBase.SetData(0, COL_TERM, MainDataList.HeaderCaptions[SSConst.XX_TERM_NM].Code5);
                gdBase.SetData(0, COL_KIND, MainDataList.HeaderCaptions[SSConst.BI_DEVICE_TYPE].Code5);
                // The status header text comes from language data, while the other headers come
                // from MainDataList.HeaderCaptions.
                gdBase.SetData(0, COL_STATUS, SSConstLanguage.LanguageData.DlgGridStatus);

                // 各列幅
                gdBase.Cols[COL_SELECT].DataType = typeof(Boolean);
                gdBase.Cols[COL_SELECT].Width = MainDataList.HeaderStyles[SSConst.CONS_SELECT].Width;
                // Number, name and location columns are zero width: hidden from view but still
                // holding the values that gdBase_SelChange, the bulk select buttons and the worker
                // threads read by column name.
                gdBase.Cols[COL_NUMBER].Width = 0;
                gdBase.Cols[COL_NAME].Width = 0;
                gdBase.Cols[COL_LOCATION].Width = 0;
                gdBase.Cols[COL_TOU].Width = MainDataList.HeaderStyles[SSConst.XX_TOU_NO].Width;
                gdBase.Cols[COL_ROOM].Width = MainDataList.HeaderStyles[SSConst.XX_ROOM_NO].Width;
                gdBase.Cols[COL_TERM].Width = MainDataList.HeaderStyles[SSConst.XX_TERM_NM].Width;
                gdBase.Cols[COL_KIND].Width = MainDataList.HeaderStyles[SSConst.BI_DEVICE_TYPE].Width;
                gdBase.Cols[COL_STATUS].Width = MainDataList.HeaderStyles[SSConst.SQMOD_STATUS].Width;

                // 各列名
                gdBase.Cols[COL_SELECT].Name = SSConst.CONS_SELECT;
                // These names let SetData and GetData address columns by SSConst key, as
                // InitializeGridData and the worker threads do.
                gdBase.Cols[COL_NUMBER].Name = SSConst.BI_NODE_NO;
                gdBase.Cols[COL_NAME].Name = SSConst.BI_DEVICE_NAME;
                gdBase.Cols[COL_LOCATION].Name = SSConst.BI_LOCATION;
                gdBase.Cols[COL_TOU].Name = SSConst.XX_TOU_NO;
                gdBase.Cols[COL_ROOM].Name = SSConst.XX_ROOM_NO;
                gdBase.Cols[COL_TERM].Name = SSConst.XX_TERM_NM;
                gdBase.Cols[COL_KIND].Name = SSConst.BI_DEVICE_TYPE;
                gdBase.Cols[COL_STATUS].Name = SSConst.SQMOD_STATUS;

                // スクロールバー
                gdBase.ScrollBars = ScrollBars.Both;
                //-------------------------------------------
                lblTerList.BackColor = SSConst.m_TitleGridColor;
                // 列[選択]以外を編集不可とする
                for (int i = 0; i < gdBase.Cols.Count; i++)
                {
                    // Only the select column stays editable at column level; individual rows are
                    // locked later through Rows[n].AllowEditing.
                    if (gdBase.Cols[i].Name != SSConst.CONS_SELECT)
                    {
                        gdBase.Cols[i].AllowEditing = false;
                        gdBase.Cols[i].StyleNew.BackColor = SSConst.m_TitleGridColor;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Rebuilds every data row from the database, keeping only terminals that are
        /// certificate-upload targets, and locks the rows that cannot take part in the current
        /// mode. It is called from SetControlState on construction and on every radio click.
        /// </summary>
        private void InitializeGridData()
        {
            SQLiteConnection TermBaseConn = null;
            try
            {
                // Cutting back to the header row discards any earlier rows, together with their
                // ticks and statuses.
                gdBase.Rows.Count = ROWS_COUNT;
                gdBase.Rows.Fixed = 1;

                TerminalBaseDataList terminal = null;
                // nCount is the index of the next row to add; it starts at 1, right under the
                // header.
                int nCount = gdBase.Rows.Fixed;
                string _deviceType = string.Empty;
                string _dname = string.Empty;
                string strIpVer = string.Empty;
                // The system transmission setting maps to a version code: "IPv4" gives "1" and any
                // other value gives "2"; rows whose terminal IP version differs are locked below.
                if ("IPv4" == MainDataList.SystemData.Transmission)
                {
                    strIpVer = "1";
                }
                else
                {
                    strIpVer = "2";
                }

                // The connection is closed in the finally block whether or not the loop succeeds.
                TermBaseConn = SQLCommon.OpenDataBese(true);
                var ids = MainDataList.TerminalBaseList.Keys.ToArray();

                // Row order follows TouRoomInfoGet, and only entries whose TERM_NO_CD is a key in
                // TerminalBaseList are used, so the lookup on the next line finds the terminal.
                foreach (var param in SupportTool.Ixg.ConfigFiles.SystemDataList.TouRoomInfoGet(TermBaseConn).Where(x => ids.Contains(x.TERM_NO_CD)))
                {
                    terminal = MainDataList.TerminalBaseList[param.TERM_NO_CD];

                    // The device type value is a key into MainDataList.DeviceTypes, whose KeyName
                    // decides eligibility on the following line and SSL support further down.
                    _deviceType = terminal.TerminalData[SSConst.BI_DEVICE_TYPE];
                    // 証明書更新対象機器の場合のみ表示
                    if (!Device.CanCertificateUploadTarget(MainDataList.DeviceTypes[_deviceType].KeyName)) continue;

                    string assKey = terminal.TerminalData[SSConst.BI_ASSOCIATION_KEY];
                    // The range holds only the coordinates of the select cell in the row about to
                    // be added; it is used after Rows.Add has created that row.
                    var range = gdBase.GetCellRange(nCount, gdBase.Cols[SSConst.CONS_SELECT].Index);
                    //グリッドの初期値設定 ： 端末分の行追加
                    //---------------------------------------
                    gdBase.Rows.Add();
                    // A terminal without an association key is shown but locked, and its select
                    // cell is greyed.
                    if (string.IsNullOrEmpty(assKey))
                    {
                        gdBase.Rows[nCount].AllowEditing = false;
                        range.StyleNew.BackColor = SSConst.m_ColorUnSelect;
                    }
                    // These columns are hidden but carry the node number used as the terminal key
                    // in every later step.
                    gdBase.SetData(nCount, SSConst.BI_NODE_NO, terminal.TerminalData[SSConst.BI_NODE_NO]);
                    gdBase.SetData(nCount, SSConst.BI_DEVICE_NAME, terminal.TerminalData[SSConst.BI_DEVICE_NAME]);
                    gdBase.SetData(nCount, SSConst.BI_LOCATION, SSCommon.TBDataListRead(terminal, SSConst.BI_LOCATION));
                    gdBase.SetData(nCount, SSConst.XX_TOU_NO, param.TOU_NO_CD);
                    gdBase.SetData(nCount, SSConst.XX_ROOM_NO, param.ROOM_NO_CD);
                    gdBase.SetData(nCount, SSConst.XX_TERM_NM, param.Term.TERM_NM);

                    var dname = MainDataList.DeviceTypes[_deviceType].TypeName;
                    gdBase.SetData(nCount, SSConst.BI_DEVICE_TYPE, dname);
                    // Each row starts as not executed, one of the two texts that ChangeStatus is
                    // allowed to overwrite.
                    gdBase.SetData(nCount, SSConst.SQMOD_STATUS, SSConstLanguage.LanguageData.StGridNotExec);

                    // A row can be locked by several of these checks; each one has the same
                    // effect, so the order does not matter.
                    if (SSCommon.TBDataListRead(terminal, SSConst.NE_IP_VERSION) != strIpVer)
                    {
                        gdBase.Rows[nCount].AllowEditing = false;
                        range.StyleNew.BackColor = SSConst.m_ColorUnSelect;
                    }

                    // In HTTPS mode, devices without SSL certificate support are locked; in IEEE
                    // mode SetControlState applies its own lock afterwards.
                    if (rbHTTPSCertificate.Checked && !Device.UseSslCertificate(MainDataList.DeviceTypes[_deviceType].KeyName))
                    {
                        gdBase.Rows[nCount].AllowEditing = false;
                        range.StyleNew.BackColor = SSConst.m_ColorUnSelect; 
                    }
                    nCount++;
                    //---------------------------------------
                }
            }
            catch (Exception ex)
            {
                // The rows added before the error remain in the grid, and SetControlState carries
                // on with them.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref TermBaseConn);
            }
        }

        //------------------------------------------------------------------------------
        // コントロールのフォントとラベルの初期化を行います
        //------------------------------------------------------------------------------
        #region コントロールのフォントとラベルの初期化を行います
        private void InitializeFontAndLabelText()
        {
            // Replaces the designer fonts with SSCommon.g_DefaultFont at the same sizes and loads
            // every caption from the language data; it runs right after InitializeComponent.
            try
            {
                //フォント
                //-------------------------------------------
                lblTitle.Font = new Font(SSCommon.g_DefaultFont, (float)14.25, FontStyle.Bold);
                lblSelectCertificate.Font = new Font(SSCommon.g_DefaultFont, 9F);
                lblUploadCertificate.Font = new Font(SSCommon.g_DefaultFont, 9F);
                lblSelect.Font = new Font(SSCommon.g_DefaultFont, 9F);
                lblTerList.Font = new Font(SSCommon.g_DefaultFont, (float)11.25, FontStyle.Bold);

                gdBase.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9F);

                lblSelectKind.Font = new Font(SSCommon.g_DefaultFont, 9F);
                cmbDeviceType.Font = new Font(SSCommon.g_DefaultFont, 9F);
                btnAllSelect.Font = new Font(SSCommon.g_DefaultFont, 9F);
                btnAllRelease.Font = new Font(SSCommon.g_DefaultFont, 9F);

                btnCertificateUpload.Font = new Font(SSCommon.g_DefaultFont, 9F);
                btnCertificateDelete.Font = new Font(SSCommon.g_DefaultFont, 9F);
                rbHTTPSCertificate.Font = new Font(SSCommon.g_DefaultFont, 9F);
                rbIEEE802Certificate.Font = new Font(SSCommon.g_DefaultFont, 9F);

                lblCaFile.Font = new Font(SSCommon.g_DefaultFont, 9F);
                lblClientFile.Font = new Font(SSCommon.g_DefaultFont, 9F);
                lblClientPrivateKeyFile.Font = new Font(SSCommon.g_DefaultFont, 9F);

                txtCaFile.Font = new Font(SSCommon.g_DefaultFont, 9F);
                txtClientFile.Font = new Font(SSCommon.g_DefaultFont, 9F);
                txtClientPrivateKeyFile.Font = new Font(SSCommon.g_DefaultFont, 9F);
                btnCaRefer.Font = new Font(SSCommon.g_DefaultFont, 9F);
                btnClientRefer.Font = new Font(SSCommon.g_DefaultFont, 9F);
                btnClientPrivateKeyRefer.Font = new Font(SSCommon.g_DefaultFont, 9F);
                //-------------------------------------------
                // ラベルテキスト類
                //-------------------------------------------
                lblTitle.Text = SSConstLanguage.LanguageData.UpLoadLblDisplayTitleCertificate;
                lblSelectCertificate.Text = SSConstLanguage.LanguageData.SecurityCertificateSelect;
                lblUploadCertificate.Text = SSConstLanguage.LanguageData.SecurityUploadCertificate;
                lblSelect.Text = SSConstLanguage.LanguageData.UpLoadLblText_1;
                rbHTTPSCertificate.Text = SSConstLanguage.LanguageData.SecurityHTTPSCertificate;
                rbIEEE802Certificate.Text = SSConstLanguage.LanguageData.SecurityIEEE802Certificate;
                lblTerList.Text = SSConstLanguage.LanguageData.DlgCommonLblTermList;
                // DlgCmnSelectFile holds a "[ReplaceString]" placeholder, which is filled with the
                // kind of file, so the three labels share one template.
                lblCaFile.Text = SSConstLanguage.LanguageData.DlgCmnSelectFile.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblIeee802CaAuthentication);
                lblClientFile.Text = SSConstLanguage.LanguageData.DlgCmnSelectFile.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblIeee802ClientAuthentication);
                lblClientPrivateKeyFile.Text = SSConstLanguage.LanguageData.DlgCmnSelectFile.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblIeee802ClientPrivateKey);
                lblSelectKind.Text = SSConstLanguage.LanguageData.DownLoadLblText_2;
                btnAllSelect.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkSelect;
                btnAllRelease.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkRelease;
                btnCertificateUpload.Text = SSConstLanguage.LanguageData.DtlCommonBtnUpLoad;
                btnCertificateDelete.Text = SSConstLanguage.LanguageData.DlgCommonBtnDelete;
                btnCaRefer.Text = SSConstLanguage.LanguageData.DtlCommonBtnRefer;
                btnClientRefer.Text = SSConstLanguage.LanguageData.DtlCommonBtnRefer;
                btnClientPrivateKeyRefer.Text = SSConstLanguage.LanguageData.DtlCommonBtnRefer;
                // GUIのレイアウトクラッシュを回避
                btnCaRefer.MaximumSize = new Size(0, btnCaRefer.Height);
                btnCaRefer.AutoSize = true;
                // Right-aligns the button at RIGHT_END; for example, a button that grows to 60
                // pixels sits at X 866, and the text box then runs from 79 to 866 minus a 6 pixel
                // gap, 781 pixels wide.
                btnCaRefer.Location = new Point(RIGHT_END - btnCaRefer.Width, btnCaRefer.Location.Y);
                txtCaFile.Size = new Size(btnCaRefer.Location.X - txtCaFile.Location.X - 6, txtCaFile.Height);

                // All three buttons take their height from btnCaRefer, so the rows stay the same
                // height.
                btnClientRefer.MaximumSize = new Size(0, btnCaRefer.Height);
                btnClientRefer.AutoSize = true;
                btnClientRefer.Location = new Point(RIGHT_END - btnClientRefer.Width, btnClientRefer.Location.Y);
                txtClientFile.Size = new Size(btnClientRefer.Location.X - txtClientFile.Location.X - 6, txtClientFile.Height);

                btnClientPrivateKeyRefer.MaximumSize = new Size(0, btnCaRefer.Height);
                btnClientPrivateKeyRefer.AutoSize = true;
                btnClientPrivateKeyRefer.Location = new Point(RIGHT_END - btnClientPrivateKeyRefer.Width, btnClientPrivateKeyRefer.Location.Y);
                txtClientPrivateKeyFile.Size = new Size(btnClientPrivateKeyRefer.Location.X - txtClientPrivateKeyFile.Location.X - 6, txtClientPrivateKeyFile.Height);
            }
            catch (Exception ex)
            {
                // 個別クラス名、メソッド名を指定
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
        #region 端末リスト内のデータが変更された際のイベント
        //------------------------------------------------------------------------------
        // 端末リスト内のデータが変更された際のイベント
        //------------------------------------------------------------------------------

        private void gdBase_CellChanged(object sender, RowColEventArgs e)
        {
            // Recolors a status cell after its text changes. Only the status column is handled,
            // and every other column falls to the default case.
            try
            {
                CellRange range;
                string status = string.Empty;

                string key = gdBase.Cols[e.Col].Name;
                switch (key)
                {
                    default:
                        break;

                    // The finished text gives ColorFin, the failure text gives ColorFailure, and
                    // any other text, including executing and not selected, resets to
                    // ColorDefault.
                    case SSConst.SQMOD_STATUS:
                        status = SSCommon.TryParseString(gdBase.GetData(e.Row, SSConst.SQMOD_STATUS));
                        //ステータスにより色を変える
                        if (status.Equals(SSConstLanguage.LanguageData.StGridFin))
                        {
                            range = gdBase.GetCellRange(e.Row, e.Col);
                            range.StyleNew.ForeColor = StatusCommon.ColorFin;
                        }
                        else if (status.Equals(SSConstLanguage.LanguageData.StGridFailure))
                        {
                            range = gdBase.GetCellRange(e.Row, e.Col);
                            range.StyleNew.ForeColor = StatusCommon.ColorFailure;
                        }
                        else
                        {
                            range = gdBase.GetCellRange(e.Row, e.Col);
                            range.StyleNew.ForeColor = StatusCommon.ColorDefault;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // 個別クラス名、メソッド名を指定
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region 端末リストの行が変更され、選択されたイベント
        //------------------------------------------------------------------------------
        //端末リストの行が変更され、選択されたイベント
        //------------------------------------------------------------------------------
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            // Stores the node number of the current row in the shared SSCommon.g_TerminalNumber
            // and refreshes the parent form's device type label from it.
            try
            {
                //ヘッダしたのﾃﾞｰﾀがない場合は専用変数に保存
                if (gdBase.Row >= gdBase.Rows.Fixed + gdBase.Rows.Frozen)
                {
                    // A row index at or below the fixed and frozen rows means the header is
                    // current, so the number is cleared instead.
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(gdBase.GetData(gdBase.Row, SSConst.BI_NODE_NO));
                }
                else
                {
                    SSCommon.g_TerminalNumber = string.Empty;
                }
                ((Parent)ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);  // 機器種類表示欄
            }
            catch (Exception ex)
            {
                // 個別クラス名、メソッド名を指定
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        /// <summary>
        /// Clicking a radio, even the one already checked, rebuilds the grid, so earlier ticks and
        /// statuses are lost.
        /// </summary>
        private void rbCertificate_Click(object sender, EventArgs e)
        {
            try
            {
                SetControlState();
            }
            catch (Exception ex)
            {
                // 個別クラス名、メソッド名を指定
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #region 証明書更新ボタン実行
        //------------------------------------------------------------------------------
        //証明書更新ボタン実行
        //------------------------------------------------------------------------------
        private void btnCertificateUpload_Click(object sender, EventArgs e)
        {
            // Validates the input, asks for confirmation, resets the statuses and runs
            // SecurityUpdateThread with the upload operation code "01" while the progress dialog
            // is shown.
            try
            {
                // The shared ID and password collection is cleared both here and in the finally
                // block, so nothing carries over between runs.
                SSCommon.g_TcpMsgIdPw.Clear();
                //--------------------------------------------------
                object[] args = new object[5];
                //--------------------------------------------------
                if (rbIEEE802Certificate.Checked)
                {
                    // The warning appears only when none of the three paths names an existing
                    // file; if at least one exists the upload goes ahead.
                    if (!File.Exists(txtCaFile.Text) && !File.Exists(txtClientFile.Text) && !File.Exists(txtClientPrivateKeyFile.Text))
                    {
                        SSCommon.WriteLog("Error::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::FileNotFound=[" + txtCaFile.Text + "]");
                        SSCommon.MessageWarning(MessageCommon.MsgWarSecurityFileNotSelect);
                        return;
                    }
                }
                //--------------------------------------------------
                string strNotSel = MessageCommon.MsgWarSecurityUpdateNotSelect;
                string strCheck = MessageCommon.MsgConfSecurityUpdate;
                // SSCommon.chkGridSelect receives the not-selected warning and the confirmation
                // text; a false result ends the click without touching the grid.
                if (!SSCommon.chkGridSelect(this.gdBase, gdBase.Cols[SSConst.CONS_SELECT].Index, strNotSel, strCheck))
                {
                    return;
                }
                // Every row goes back to not executed, because ChangeStatus only overwrites the
                // not executed and executing texts; without this reset, rows that finished in a
                // previous run would keep their old result.
                for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                {
                    gdBase.SetData(i, SSConst.SQMOD_STATUS, SSConstLanguage.LanguageData.StGridNotExec);
                }
                // The dialog exists before the thread starts, so the worker can close it when it
                // ends.
                SSCommon.g_MsgForm = SSCommon.CreateShowDialog(MessageCommon.MsgTransSecurityUpdate, MessageCommon.MsgTrans);
                if (rbHTTPSCertificate.Checked)
                {
                    // Argument layout: [0] protocol ("01" HTTPS, "04" IEEE 802.1X), [1] operation
                    // ("01" upload), [2] to [4] file paths; for HTTPS the per-terminal paths are
                    // looked up in the thread instead.
                    args[0] = "01";
                    args[1] = "01";
                    args[2] = null;
                    args[3] = null;
                    args[4] = null;
                }
                else if (rbIEEE802Certificate.Checked)
                {
                    // The three IEEE 802.1X paths are taken from the text boxes as they stand at
                    // the moment of the click, and every terminal in the run uses the same files.
                    args[0] = "04";
                    args[1] = "01";
                    args[2] = txtCaFile.Text;
                    args[3] = txtClientFile.Text;
                    args[4] = txtClientPrivateKeyFile.Text;
                }
                else
                {
                    // Leaving here still goes through the finally block, which disposes the dialog
                    // already created.
                    return;
                }
                // The handler stays in ShowDialog until the worker's finally block invokes
                // SSCommon.ThreadDialogEnd on the UI thread; then the finally block below disposes
                // the dialog.
                m_Thread = new Thread(new ParameterizedThreadStart(SecurityUpdateThread));
                m_Thread.Start(args);
                SSCommon.g_MsgForm.ShowDialog();

                return;
                //--------------------------------------------------
            }
            catch (Exception ex)
            {
                // 個別クラス名、メソッド名を指定
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);

            }
            finally
            {
                //クリア変数
                SSCommon.g_TcpMsgIdPw.Clear();
                if (SSCommon.g_MsgForm != null)
                {
                    SSCommon.g_MsgForm.Dispose();
                    SSCommon.g_MsgForm = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Same flow as the upload button with operation code "02": no file check, and the thread
        /// receives only the protocol and the operation.
        /// </summary>
        private void btnCertificateDelete_Click(object sender, EventArgs e)
        {
            try
            {
                SSCommon.g_TcpMsgIdPw.Clear();
                string strNotSel = MessageCommon.MsgWarSecurityDeleteNotSelect;
                string strCheck = MessageCommon.MsgConfSecurityDelete;
                if (!SSCommon.chkGridSelect(this.gdBase, gdBase.Cols[SSConst.CONS_SELECT].Index, strNotSel, strCheck))
                {
                    return;
                }
                for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                {
                    gdBase.SetData(i, SSConst.SQMOD_STATUS, SSConstLanguage.LanguageData.StGridNotExec);
                }

                object[] args;
                SSCommon.g_MsgForm = SSCommon.CreateShowDialog(MessageCommon.MsgTransSecurityDelete, MessageCommon.MsgTrans);

                // With operation "02", SecurityUpdateThread sets no paths, the callback reads
                // none, and EndForm picks the delete messages.
                args = new object[2];
                if (rbHTTPSCertificate.Checked)
                {
                    args[0] = "01";
                }
                else if (rbIEEE802Certificate.Checked)
                {
                    args[0] = "04";
                }
                args[1] = "02";

                m_Thread = new Thread(new ParameterizedThreadStart(SecurityUpdateThread));
                m_Thread.Start(args);
                SSCommon.g_MsgForm.ShowDialog();
            }
            catch (Exception ex)
            {
                // 個別クラス名、メソッド名を指定
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //クリア変数
                SSCommon.g_TcpMsgIdPw.Clear();
                if (SSCommon.g_MsgForm != null)
                {
                    SSCommon.g_MsgForm.Dispose();
                    SSCommon.g_MsgForm = null;
                }
            }
        }

        /// <summary>
        /// Ticks the rows matching the device type chosen in the combo, passing the select, node
        /// number and device type column indexes to SSCommon.btnAllSetAsso.
        /// </summary>
        private void btnAllSelect_Click(object sender, EventArgs e)
        {
            try
            {
                System.Object objComboVal = cmbDeviceType.SelectedItem;
                string strComboVal = SSCommon.TryParseString(objComboVal); // コンボの選択機種を取得
                bool bCheckVal = true;

                // The column indexes are looked up by name, so moving a column does not break this
                // call.
                SSCommon.btnAllSetAsso(gdBase, strComboVal, bCheckVal, gdBase.Cols[SSConst.CONS_SELECT].Index, gdBase.Cols[SSConst.BI_NODE_NO].Index, gdBase.Cols[SSConst.BI_DEVICE_TYPE].Index);
            }
            catch (Exception ex)
            {
                // 個別クラス名、メソッド名を指定
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Same as the bulk select, with false to clear the ticks instead of setting them.
        /// </summary>
        private void btnAllRelease_Click(object sender, EventArgs e)
        {
            try
            {
                System.Object objComboVal = cmbDeviceType.SelectedItem;
                string strComboVal = SSCommon.TryParseString(objComboVal); // コンボの選択機種を取得
                bool bCheckVal = false;

                SSCommon.btnAllSetAsso(gdBase, strComboVal, bCheckVal, gdBase.Cols[SSConst.CONS_SELECT].Index, gdBase.Cols[SSConst.BI_NODE_NO].Index, gdBase.Cols[SSConst.BI_DEVICE_TYPE].Index);
            }
            catch (Exception ex)
            {
                // 個別クラス名、メソッド名を指定
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        //------------------------------------------------------------------------------
        //ＣＡ認証ファイル名を参照ボタン実行
        //------------------------------------------------------------------------------
        private void btnCaRefer_Click(object sender, EventArgs e)
        {
            // Lets the user pick the CA authentication file for IEEE 802.1X; the path is used as
            // the CA file in the next upload.
            try
            {
                string strTitle = SSConstLanguage.LanguageData.DlgCmnTitleFileSelect.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblIeee802CaAuthentication);
                string strFilter = SSConstLanguage.LanguageData.DlgFilterAllSelectDialog;
                string strFileName = string.Empty;
                // The dialog opens in the directory of the last accepted security file, which is
                // saved in the settings file below.
                string strInitPath = MainDataList.SupportData.BefSecurityDirectory;
                bool bMulti = false;
                // After OK, the name without its extension must be one or more ASCII letters,
                // digits, dots or hyphens: "ca-cert.v2.pem" checks "ca-cert.v2" and passes, while
                // a name with spaces or non-ASCII characters fails and the text box keeps its old
                // value.
                if (DialogResult.OK == SSCommon.DispOpenFileDialog(strTitle, strFilter, strInitPath, ref strFileName, bMulti))
                {
                    // 半角英数のみに限定(拡張子は除外)
                    if (!Regex.Match(Path.GetFileNameWithoutExtension(strFileName), @"^[0-9A-Za-z.-]+$").Success)
                    {
                        txtCaFile.Focus();
                        SSCommon.MessageWarning(MessageCommon.MsgWarListUpdate);
                        return;
                    }
                    // ファイル名サイズチェック
                    //    SJIS：    31バイト以下
                    //    Unicode： 15文字以下
                    if (NetworkCommon.CheckFileNameSize(strFileName, true))
                    {
                        // 次回用に保存
                        MainDataList.SupportData.BefSecurityDirectory = Path.GetDirectoryName(strFileName);
                        // The text box and the saved directory change only when the length check
                        // also passes.
                        txtCaFile.Text = strFileName;
                        SSCommon.WriteSupportSoftSettingFile();
                    }
                }
            }
            catch (Exception ex)
            {
                // 個別クラス名、メソッド名を指定
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }

        }

        //------------------------------------------------------------------------------
        //クライアント認証ファイル名を参照ボタン実行
        //------------------------------------------------------------------------------
        private void btnClientRefer_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as btnCaRefer_Click, filling the client authentication file box and
                // sharing the same remembered directory.
                string strTitle = SSConstLanguage.LanguageData.DlgCmnTitleFileSelect.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblIeee802ClientAuthentication);
                string strFilter = SSConstLanguage.LanguageData.DlgFilterAllSelectDialog;
                string strFileName = string.Empty;
                string strInitPath = MainDataList.SupportData.BefSecurityDirectory;
                bool bMulti = false;
                if (DialogResult.OK == SSCommon.DispOpenFileDialog(strTitle, strFilter, strInitPath, ref strFileName, bMulti))
                {
                    // 半角英数のみに限定(拡張子は除外)
                    if (!Regex.Match(Path.GetFileNameWithoutExtension(strFileName), @"^[0-9A-Za-z.-]+$").Success)
                    {
                        txtClientFile.Focus();
                        SSCommon.MessageWarning(MessageCommon.MsgWarListUpdate);
                        return;
                    }
                    // ファイル名サイズチェック
                    //    SJIS：    31バイト以下
                    //    Unicode： 15文字以下
                    if (NetworkCommon.CheckFileNameSize(strFileName, true))
                    {
                        // 次回用に保存
                        MainDataList.SupportData.BefSecurityDirectory = Path.GetDirectoryName(strFileName);
                        txtClientFile.Text = strFileName;
                        SSCommon.WriteSupportSoftSettingFile();
                    }
                }
            }
            catch (Exception ex)
            {
                // 個別クラス名、メソッド名を指定
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// Same flow as btnCaRefer_Click for the client private key file; all three pickers share
        /// BefSecurityDirectory, so a pick in one moves the starting folder of the others.
        /// </summary>
        private void btnClientPrivateKeyRefer_Click(object sender, EventArgs e)
        {
            try
            {
                string strTitle = SSConstLanguage.LanguageData.DlgCmnTitleFileSelect.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblIeee802ClientPrivateKey);
                string strFilter = SSConstLanguage.LanguageData.DlgFilterAllSelectDialog;
                string strFileName = string.Empty;
                string strInitPath = MainDataList.SupportData.BefSecurityDirectory;
                bool bMulti = false;
                if (DialogResult.OK == SSCommon.DispOpenFileDialog(strTitle, strFilter, strInitPath, ref strFileName, bMulti))
                {
                    // 半角英数のみに限定(拡張子は除外)
                    if (!Regex.Match(Path.GetFileNameWithoutExtension(strFileName), @"^[0-9A-Za-z.-]+$").Success)
                    {
                        txtClientPrivateKeyFile.Focus();
                        SSCommon.MessageWarning(MessageCommon.MsgWarListUpdate);
                        return;
                    }
                    // ファイル名サイズチェック
                    //    SJIS：    31バイト以下
                    //    Unicode： 15文字以下
                    if (NetworkCommon.CheckFileNameSize(strFileName, true))
                    {
                        // 次回用に保存
                        MainDataList.SupportData.BefSecurityDirectory = Path.GetDirectoryName(strFileName);
                        txtClientPrivateKeyFile.Text = strFileName;
                        SSCommon.WriteSupportSoftSettingFile();
                    }
                }
            }
            catch (Exception ex)
            {
                // 個別クラス名、メソッド名を指定
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #region スレッド用メソッド
        //------------------------------------------------------------------------------
        //中止時メッセージ処理
        //------------------------------------------------------------------------------
        private void EndForm(string strOption)
        {
            // Shows the final message on the UI thread; it is invoked from the finally block of
            // SecurityUpdateThread after the progress dialog has been ended.
            try
            {
                string strMsg = string.Empty;

                // m_Complete is true only if no callback reported a failure; strOption "01"
                // selects the upload messages and any other value the delete messages.
                if (m_Complete)
                {
                    if ("01" == strOption) strMsg = MessageCommon.MsgCompSecurityUpdate;
                    else strMsg = MessageCommon.MsgCompSecurityDelete;
                    SSCommon.MessageComplete(strMsg);
                }
                else
                {
                    if ("01" == strOption) strMsg = MessageCommon.MsgCompErrSecurityUpdate;
                    else strMsg = MessageCommon.MsgCompErrSecurityDelete;
                    SSCommon.MessageError(strMsg);
                }
            }
            catch (ThreadStateException ex)
            {
                // A ThreadStateException is logged and swallowed after m_Thread is cleared; any
                // other exception is logged and rethrown to the Invoke caller, the worker thread.
                m_Thread = null;
                SSCommon.WriteLog("ThreadStateException::ListCertificateUpload::" + MethodBase.GetCurrentMethod().Name + "::NoThrow::" + ex);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
        }



        //------------------------------------------------------------------------------
        //端末リストのステータスを変更する
        //------------------------------------------------------------------------------
        private delegate void ChangeStatusDelegate(int row, string status);
        /// <summary>
        /// Writes a status into a row from the UI thread; workers reach it only through Invoke with
        /// ChangeStatusDelegate.
        /// </summary>
        private void ChangeStatus(int row, string status)
        {
            try
            {
                // Only the executing and not executed texts may be replaced, so finished, failure
                // and not selected results are final for the run; the button handlers reset every
                // row to not executed beforehand.
                if (SSCommon.TryParseString(gdBase.GetData(row, COL_STATUS)) == SSConstLanguage.LanguageData.StGridExec ||
                    SSCommon.TryParseString(gdBase.GetData(row, COL_STATUS)) == SSConstLanguage.LanguageData.StGridNotExec)
                {
                    gdBase.SetData(row, COL_STATUS, status);
                    // 表示位置を更新したステータスを表示する
                    CellRange range = gdBase.GetCellRange(row, COL_STATUS);
                    // Selecting the updated cell scrolls the grid so that the latest status is
                    // visible.
                    gdBase.Select(range, true);
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
        }

        private delegate void EndFormDelegate(string strOption);

        //------------------------------------------------------------------------------
        //証明書管理メインスレッド
        //------------------------------------------------------------------------------
        private void SecurityUpdateThread(object args)
        {
            // iRetRow follows the last row handled, so the catch block can mark that row failed.
            int iRetRow = 0;
            string strRetNumber = string.Empty;
            string strOption = string.Empty;
            try
            {
                // objArr comes from a button handler: [0] protocol, [1] operation. m_Complete is
                // set true just below, and only a failing or throwing callback clears it.
                object[] objArr = (object[])args;
                //------------------------------------------
                strOption = objArr[1].ToString();
                //------------------------------------------
                m_Complete = true;

                int iSelMin = 0;
                int iSelMax = 0;
                int iIoMin = 0;
                int iIoMax = 0;

                //スレッド数確認
                ThreadPool.GetMaxThreads(out iSelMin, out iSelMax);
                // The line above stores the pool's maximum worker and completion-port counts in
                // iSelMin and iSelMax; this line stores the minimums in iIoMin and iIoMax, and
                // both pairs are put back after the wait for all terminals.
                ThreadPool.GetMinThreads(out iIoMin, out iIoMax);

                // A running job is asked to close, and this thread sleeps until the shared status
                // reads STOP; callbacks of that job see CLOSE_REQUEST and return early.
                if (SSCommon.THREAD_STATUS.RUN == SSCommon.ThreadStatus)
                {
                    SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.CLOSE_REQUEST;
                }
                while (SSCommon.THREAD_STATUS.STOP != SSCommon.ThreadStatus)
                {
                    Thread.Sleep(100);
                }
                // Any terminal numbers left from the earlier job are dropped before this job marks
                // the status RUN.
                eThreadCntList.Clear();

                SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.RUN;
                // The minimum worker count is lowered to the limit only when it is higher; the
                // maximum becomes twice the limit, for example 20 when the limit is 10.
                if (iIoMin > MainDataList.SupportData.iSecurityfileUlThreadMax)
                {
                    ThreadPool.SetMinThreads(MainDataList.SupportData.iSecurityfileUlThreadMax, iSelMax);
                }
                ThreadPool.SetMaxThreads(MainDataList.SupportData.iSecurityfileUlThreadMax * 2, iSelMax);

                //端末ループ
                for (int intCount = gdBase.Rows.Fixed; intCount < gdBase.Rows.Count; intCount++)
                {
                    //選択チェック欄チェック
                    if (gdBase.GetCellCheck(intCount, gdBase.Cols[SSConst.CONS_SELECT].Index) == CheckEnum.Checked &&
                        gdBase.Rows[intCount].AllowEditing == true)
                    {
                        // Reached only for rows that are ticked and editable, so locked rows are
                        // skipped even if they were ticked earlier.
                        string strNumber = SSCommon.TryParseString(gdBase.GetData(intCount, SSConst.BI_NODE_NO));

                        //呼出後のメソッドに渡す引数設定
                        //-----------------------------------------
                        object[] objArgs = new object[6];
                        iRetRow = intCount;
                        objArgs[0] = objArr[0];
                        objArgs[1] = objArr[1];

                        // Paths are set only for uploads; for deletes objArgs[2] to [4] stay null,
                        // and the callback does not read them.
                        if (strOption.Equals("01"))
                        {
                            if (objArr[0].ToString() == "01")
                            {
                                // Without the certificate setting file, an HTTPS upload cannot
                                // find per-terminal files, so the row is marked not selected and
                                // no work item is queued for it.
                                if (!File.Exists(SSCommon.GetCertificateSettingPath()))
                                {
                                    Invoke(new ChangeStatusDelegate(this.ChangeStatus), new object[] { iRetRow, SSConstLanguage.LanguageData.StGridNotSelect });
                                    continue;
                                }
                                List<String> CertificateinfoList = new List<String>();
                                // Element 0 and element 1 of the returned list become the two
                                // paths passed to HTTPSSecurityUpdate for this terminal.
                                CertificateinfoList = SSCommon.GetCertificateFilePath(strNumber);
                                objArgs[2] = CertificateinfoList[0];
                                objArgs[3] = CertificateinfoList[1];
                            }
                            else
                            {
                                // IEEE 802.1X uploads pass the same three user-chosen paths to
                                // every terminal.
                                objArgs[2] = objArr[2];
                                objArgs[3] = objArr[3];
                                objArgs[4] = objArr[4];
                            }
                        }
                        //-----------------------------------------
                        objArgs[5] = intCount;

                        //スレッド数保護
                        while (eThreadCntList.Count > MainDataList.SupportData.iSecurityfileUlThreadMax - 2)
                        {
                            // The loop around this sleep waits while the list holds more than the
                            // limit minus two terminals; with a limit of 10 it waits at 9 entries,
                            // and because the add comes after it, at most 9 are tracked. Entries
                            // leave in each callback's finally block.
                            System.Threading.Thread.Sleep(10);
                        }

                        //ステータスを「実行中」で表示
                        Invoke(new ChangeStatusDelegate(this.ChangeStatus), new object[] { iRetRow, SSConstLanguage.LanguageData.StGridExec });

                        //交換機台数カウント
                        if (!eThreadCntList.Contains(strNumber))
                        {
                            // The number is added before the work item is queued, so the final
                            // wait cannot see an empty list while a callback is still pending.
                            eThreadCntList.Add(strNumber);
                        }

                        //スレッド呼び出し
                        ThreadPool.QueueUserWorkItem(new WaitCallback(SecurityUpdateOneCallback), objArgs);
                    }
                }

                //スレッド待ち合わせ
                while (eThreadCntList.Count > 0)
                {
                    // Each callback removes its terminal in its finally block, so this ends once
                    // every queued callback has run.
                    System.Threading.Thread.Sleep(100);
                }

                // Puts back the pool limits read at the start, maximums first and minimums second.
                ThreadPool.SetMaxThreads(iSelMin, iSelMax);
                ThreadPool.SetMinThreads(iIoMin, iIoMax);
            }
            catch (Exception ex)
            {
                //ステータスを「失敗」で表示
                Invoke(new ChangeStatusDelegate(this.ChangeStatus), new object[] { iRetRow, SSConstLanguage.LanguageData.StGridFailure });

                //エラーログ
                SSCommon.WriteLog("Exception::ListCertificateUpload::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
            }
            finally
            {
                //終了処理
                SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.STOP;
                // The status becomes STOP before the dialog is ended, so a later run does not
                // wait, and EndForm runs last to show the result.
                Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), new object[] { m_Thread });
                Invoke(new EndFormDelegate(EndForm), new object[] { strOption });
            }
        }
        #endregion

        /// <summary>
        /// Runs one terminal's upload or delete on a pool thread and reports the row's result.
        /// vsAry is laid out as built in SecurityUpdateThread, with the row index in [5].
        /// </summary>
        private void SecurityUpdateOneCallback(object args)
        {
            bool ret = false;
            int iRetRow = 0;
            string strNumber = string.Empty;
            try
            {
                object[] vsAry = (object[])args;
                // The terminal number is read before any early return, so the finally block can
                // always remove this terminal from eThreadCntList and release the throttle.
                strNumber = SSCommon.TryParseString(gdBase.GetData(SSCommon.TryParseInt32(vsAry[5]), SSConst.BI_NODE_NO));
                // A close request from a newer job skips the work; the row keeps its current
                // status text.
                if (SSCommon.THREAD_STATUS.CLOSE_REQUEST == SSCommon.ThreadStatus) return;
                //--------------------------------------------------
                string strCaFilePath = string.Empty;
                string strClientFilePath = string.Empty;
                string strClientPrivateKeyFilePath = string.Empty;
                NetworkCommon clsNetCom = new NetworkCommon();
                string strProtocol = vsAry[0].ToString();
                string strOption = vsAry[1].ToString();
                if (strOption.Equals("01"))
                {
                    strCaFilePath = vsAry[2].ToString();
                    strClientFilePath = vsAry[3].ToString();
                    // For HTTPS only [2] and [3] are filled, so [4] is read only for the other
                    // protocol.
                    if (strProtocol != "01")
                    {
                        strClientPrivateKeyFilePath = vsAry[4].ToString();
                    }
                }
                // [5] carries the row index as an object, so it is converted back to an int here.
                int iRow = SSCommon.TryParseInt32(vsAry[5]);
                //--------------------------------------------------
                // The tick is read again when the work item runs. If it was cleared in the
                // meantime, the terminal is skipped and its row keeps the "executing" text.
                if (!(gdBase.GetCellCheck(iRow, gdBase.Cols[SSConst.CONS_SELECT].Index) == CheckEnum.Checked)) return;
                // Read again from the row, which gives the same number that the finally block
                // removes.
                strNumber = SSCommon.TryParseString(gdBase.GetData(iRow, SSConst.BI_NODE_NO));
                iRetRow = iRow;
                
                if (strProtocol == "01")  // HTTPS証明書
                {
                    // "01" selects HTTPS; every other protocol code, "04" from the buttons, goes
                    // to the IEEE 802.1X call with the private key path.
                    ret = clsNetCom.HTTPSSecurityUpdate(strNumber, strOption, strCaFilePath, strClientFilePath);
                }
                else  // IEEE802.1X認証情報
                {
                    ret = clsNetCom.IEEESecurityUpdate(strNumber, strOption, strCaFilePath, strClientFilePath, strClientPrivateKeyFilePath);
                }

                // The result is shown through ChangeStatus on the UI thread, which applies it only
                // while the row still reads executing or not executed.
                if (ret)
                {
                    Invoke(new ChangeStatusDelegate(this.ChangeStatus), new object[] { iRow, SSConstLanguage.LanguageData.StGridFin });
                }
                else
                {
                    Invoke(new ChangeStatusDelegate(this.ChangeStatus), new object[] { iRow, SSConstLanguage.LanguageData.StGridFailure });
                }

                // One failed terminal makes the whole run end with the error message in EndForm.
                if (!ret) m_Complete = false;
                //--------------------------------------------------
                return;
            }
            catch (Exception ex)
            {
                // An exception counts as a failure; iRetRow stays 0 if the row index was not
                // reached yet.
                m_Complete = false;
                Invoke(new ChangeStatusDelegate(this.ChangeStatus), new object[] { iRetRow, SSConstLanguage.LanguageData.StGridFailure });
                SSCommon.WriteLog("Exception::ListCertificateUpload::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
            }
            finally
            {
                // The removal is what frees a slot in the throttle loop and lets the final wait in
                // SecurityUpdateThread finish.
                if (eThreadCntList.Count > 0)
                {
                    if (eThreadCntList.Contains(strNumber)) eThreadCntList.Remove(strNumber);
                }
            }
        }
        /// <summary>
        /// 機種とプロトコルバージョンによりコントロールの表示設定
        /// </summary>
        private void SetControlState()
        {
            // Rebuilds the grid for the checked certificate type, then locks IEEE-incompatible
            // rows, filters the device combo and enables or disables the file controls; errors are
            // rethrown to the caller.
            try
            {
                // bDisp ends up true only in IEEE 802.1X mode, enabling the file pickers and the
                // delete button.
                bool bDisp = rbIEEE802Certificate.Checked;
                InitializeGridData();

                if (rbHTTPSCertificate.Checked)
                {
                    bDisp = false;
                    SupportTool.Controls.DeviceTypeSelectComboBoxUtil.SetUp(this.cmbDeviceType);
                }
                else
                {
                    // Row 1 is the first row under the header; each row's hidden node number is
                    // the key into TerminalBaseList.
                    for (int i = 1; i < gdBase.Rows.Count; i++)
                    {
                        string index = SSCommon.TryParseString(gdBase.GetData(i, COL_NUMBER));
                        string deviceType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[index], SSConst.BI_DEVICE_TYPE);
                        // TCPのみの機種は編集不可とする
                        if ("IX-SOFT" == MainDataList.DeviceTypes[deviceType].KeyName)
                        {
                            gdBase.Rows[i].AllowEditing = false;
                            gdBase.GetCellRange(i, COL_SELECT).StyleNew.BackColor = SSConst.m_ColorUnSelect;

                        }
                    }
                    // In IEEE mode the combo offers only device types accepted by Device.CanIEEE,
                    // so bulk selection targets eligible models.
                    SupportTool.Controls.DeviceTypeSelectComboBoxUtil.SetUp(this.cmbDeviceType, Device.CanIEEE);
                }
                // In HTTPS mode the three path boxes and their buttons are disabled, and so is the
                // delete button.
                txtCaFile.Enabled = bDisp;
                btnCaRefer.Enabled = bDisp;
                txtClientFile.Enabled = bDisp;
                btnClientRefer.Enabled = bDisp;
                txtClientPrivateKeyFile.Enabled = bDisp;
                btnClientPrivateKeyRefer.Enabled = bDisp;
                btnCertificateDelete.Enabled = bDisp;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Scrolls the display back to the top and moves focus to the title label; the error is
        /// shown and also rethrown to the caller.
        /// </summary>
        public void SetScrollPosition()
        {
            try
            {
                // スクロール位置を一番上にする
                AutoScrollPosition = new Point(0, 0);
                lblTitle.Focus();
            }
            catch (Exception ex)
            {
                // 個別クラス名、メソッド名を指定
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                // The error is rethrown after the message is shown, so the caller also sees it.
                throw;
            }
        }
    }
}
