/*
 * Shows one grid row per terminal that passes the display filter and is not an IP phone, and
 * builds a certificate signing request (CSR) for the row whose button cell is clicked. The
 * constructor fills DispItemList through _DataLoad, builds columns from _EField with _GridSetup
 * and binds the list with _GridSetupComplete. A button click goes to _SignatureGenerate, which
 * validates the row's grid cells, asks for confirmation and a save path, starts the
 * progress-message thread, then calls CSRCreate on the same thread. CSRCreate sends a CSR-create
 * message over TCP, downloads the produced file over FTP and sends a download-complete message,
 * resending once with stored admin credentials whenever a send fails. The form shares state with
 * SSCommon through g_TcpMsgIdPw, g_MsgForm and g_EndFormFlag, and keeps the message thread in
 * m_Thread.
 */
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Transmissions;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using TransConst = SupportTool.Transmissions.TransConst;
using static SupportTool.Ixg.ConfigFiles.SystemDataList;
using QuaviLin.Commons;
using static SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// 署名リクエスト一覧表示
    /// </summary>
    public partial class ListSignatureRequest : IxgListBase
    {

        /// <summary>
        /// 端末情報
        /// </summary>
        public class ListItem : ListItemBase
        {
            /// <summary>
            /// 棟
            /// </summary>
            public string FU_SIGNATURE_REQUEST_TOU_NO_CD { get; }

            /// <summary>
            /// 室
            /// </summary>
            public string FU_SIGNATURE_REQUEST_ROOM_NO_CD { get; }

            /// <summary>
            /// 端末名称
            /// </summary>
            public string FU_SIGNATURE_REQUEST_TERM_NM { get; }

            /// <summary>
            /// 入力された国名
            /// </summary>
            public string FU_SIGNATURE_REQUEST_COUNTRY { get; set; }

            /// <summary>
            /// 入力された都道府県名
            /// </summary>
            public string FU_SIGNATURE_REQUEST_STATE_OR_PROVINCE { get; set; }

            /// <summary>
            /// 入力された地名
            /// </summary>
            public string FU_SIGNATURE_REQUEST_LOCALITY { get; set; }

            /// <summary>
            /// 組織
            /// </summary>
            public string FU_SIGNATURE_REQUEST_ORGANIZATION { get; set; }

            /// <summary>
            /// 部門
            /// </summary>
            public string FU_SIGNATURE_REQUEST_DEPARTMENT { get; set; }

            /// <summary>
            /// 共通名
            /// </summary>
            public string FU_SIGNATURE_REQUEST_COMMON_NAME { get; set; }

            /// <summary>
            /// 端末テーブル情報
            /// </summary>
            public M_TERM Term { get; private set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public ListItem(TermTouRoom termTouRoom)
            {
                // Term is kept so that CSRCreate can later look up the terminal by TERM_NO_CD; the
                // six subject fields are not set here and stay null until assigned, which
                // ChangeNullValue later turns into empty strings.
                Term = termTouRoom.Term;
                FU_SIGNATURE_REQUEST_TERM_NM = Term.TERM_NM;
                FU_SIGNATURE_REQUEST_TOU_NO_CD = termTouRoom.TOU_NO_CD;
                FU_SIGNATURE_REQUEST_ROOM_NO_CD = termTouRoom.ROOM_NO_CD;

            }
        }

        /// <summary>
        /// コントロールのスレッドセーフ用デリゲート(メッセージ画面終了)
        /// </summary>
        delegate void EndMsgFormDelegate();
        /// <summary>
        /// Holds the thread that runs SSCommon.MsgFormCnt while a CSR is being made;
        /// CreateMessageCntThread sets it, and EndMsgForm and CompleteCsrCreate set it back to
        /// null.
        /// </summary>
        Thread m_Thread;

        #region 列定義列挙
        /// <summary>
        /// 列定義列挙
        /// </summary>
        private enum _EField
        {
            /// <summary>
            /// 棟ｺｰﾄﾞ
            /// </summary>
            FU_SIGNATURE_REQUEST_TOU_NO_CD,

            /// <summary>
            /// 室ｺｰﾄﾞ
            /// </summary>
            FU_SIGNATURE_REQUEST_ROOM_NO_CD,

            /// <summary>
            /// 端末名称
            /// </summary>
            FU_SIGNATURE_REQUEST_TERM_NM,

            /// <summary>
            /// 国名
            /// </summary>
            FU_SIGNATURE_REQUEST_COUNTRY,

            /// <summary>
            /// 都道府県名
            /// </summary>
            FU_SIGNATURE_REQUEST_STATE_OR_PROVINCE,

            /// <summary>
            /// 地名
            /// </summary>
            FU_SIGNATURE_REQUEST_LOCALITY,
        
            /// <summary>
            /// 組織
            /// </summary>
            FU_SIGNATURE_REQUEST_ORGANIZATION,

            /// <summary>
            /// 部門
            /// </summary>
            FU_SIGNATURE_REQUEST_DEPARTMENT,

            /// <summary>
            /// 共通名
            /// </summary>
            FU_SIGNATURE_REQUEST_COMMON_NAME,

            /// <summary>
            /// 作成ボタン
            /// </summary>
            FU_SIGNATURE_REQUEST_GENERATION_BTN,

        }
        #endregion

        /// <summary>
        /// 開始前に必要な情報をロードします
        /// </summary>
        /// <param name="sqlConn"></param>
        public ListSignatureRequest(SQLiteConnection sqlConn)
        {
            // Any failure while loading or building the grid is logged and shown to the user, but
            // the form is still constructed.
            try
            {
                // Must run first because it creates gdBase, which every later step uses.
                InitializeComponent();
                this.FontInit();

                // 電話以外の端末を読み込む
                _DataLoad(sqlConn);

                // ボタン更新状態
                gdBase.AllowEditFlagUpdate = false;

                // Redrawing stops while columns and rows are built; the matching EndUpdate is in
                // finally so that it runs even after an exception.
                gdBase.BeginUpdate();

                // Columns have to exist before _GridSetupComplete binds DispItemList to them.
                _GridSetup(gdBase);

                // Passes an empty dictionary of cell update delegates, so no per-column update
                // callback is registered for this list.
                _GridSetupComplete(gdBase, DispItemList, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>(), null);
            }
            catch (Exception ex)
            {
                DravoDex.Net.Application.AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// 表示アイテムリスト
        /// </summary>
        public List<ListItem> DispItemList { get; private set; } = new List<ListItem>();

        /// <summary>
        /// 電話以外の室、棟、端末名情報を読み込む
        /// </summary>
        /// <param name="sqlConn">DB接続情報</param>
        /// <remarks></remarks>
        private void _DataLoad(SQLiteConnection sqlConn)
        {

            // 端末・棟・室の情報を取得し、表示対象かつIP電話以外の端末に絞り込む
            List<TermTouRoom> termTouRoom = TouRoomInfoGet(sqlConn)
                .Where(x => DisplayTermFilter.IsTargetRow("FU_CSR_COUNTRY", x) && !Ixg.Models.IpPhoneManager.IsIpPhone(x.Term.TERM_NO_CD))
                .ToList();

            // One ListItem per filtered terminal, in the same order; _SignatureGenerate relies on
            // grid row = fixed row count + list index.
            DispItemList = termTouRoom.Select(x => new ListItem(x)).ToList();

            foreach (ListItem listItem in DispItemList)
            {
                // The terminal's base data is looked up by its terminal code to get its configured
                // source addresses.
                TerminalBaseDataList tbl = MainDataList.TerminalBaseList[listItem.Term.TERM_NO_CD];
                // The common name starts as the terminal's own address: the IPv4 source address
                // when Transmission equals "IPv4" exactly (ordinal, case-sensitive), and the IPv6
                // source address for any other value.
                listItem.FU_SIGNATURE_REQUEST_COMMON_NAME = MainDataList.SystemData.Transmission.Equals("IPv4") ? tbl.TerminalData["NE_IPV4_SRC_ADDR"] : tbl.TerminalData["NE_IPV6_SRC_ADDR"];
            }


        }

        /// <summary>
        /// 共通グリッドの初期化を行います
        /// </summary>
        /// <param name="grid">共通グリッド</param>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            // Columns are created in the order of the _EField names, so each enum value doubles as
            // its column index; _HasInputErr and _SignatureGenerate depend on this.
            grid.RowsColsSetup(Enum.GetNames(typeof(_EField)), 3);

            // 固定値の表示
            grid.Cols[(int)_EField.FU_SIGNATURE_REQUEST_GENERATION_BTN].Editor.Text = grid.GetData(2, (int)_EField.FU_SIGNATURE_REQUEST_GENERATION_BTN).ToString();

            // Subscribed once, from the constructor, so each button click produces one generation
            // attempt.
            grid.ButtonCellClick += _Grid_OnButtonCellClick;
            
        }

        /// <summary>
        /// セルボタンクリックイベント
        /// </summary>
        private void _Grid_OnButtonCellClick(object sender, RowColEventArgs e)
        {
            int colIndex = e.Col;

            // 選択している行
            int rowIndex = e.Row;

            // e.Row counts the fixed rows too; _SignatureGenerate subtracts them to reach the list
            // item.
            _SignatureGenerate(rowIndex);

        }

        /// <summary>
        /// 署名リクエストのcsrを作成
        /// </summary>
        /// <param name="rowIndex"></param>
        private void _SignatureGenerate(int rowIndex)
        {
            // Steps run in order: validate, confirm, choose a file, start the progress message,
            // create the CSR; returning at any step before the last sends nothing to the terminal.
            try
            {

                // Clears the shared credential store before any message is sent, and the finally
                // block clears it again, so credentials kept for this terminal do not carry over
                // into the next operation.
                SSCommon.g_TcpMsgIdPw.Clear();

                // 選択している行
                int targetrowIndex = (rowIndex) - gdBase.Rows.Fixed;

                // 固定行分をずらしてDispItemListの要素を取得
                ListItem li = DispItemList[targetrowIndex];

                // _HasInputErr fills this by ref when it finds an error.
                string errMsg = string.Empty;

                // 入力チェック
                if (_HasInputErr(rowIndex, ref errMsg))
                {
                    // Invalid cells have already been coloured by _HasInputErr; only the warning
                    // is shown and nothing is sent.
                    SSCommon.MessageWarning(errMsg);
                    return;
                }

                // Only Cancel stops here; any other dialog result continues.
                if (SSCommon.MessageConfirm(MessageCommon.MsgConfTermCsrCreate) == DialogResult.Cancel)
                {
                    return;
                }

                string csrPath = string.Empty;

                // If the user closes the dialog without OK, the method ends with no message and
                // nothing sent.
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.Filter = SSConstLanguage.LanguageData.DlgFilterAllSelectDialog;
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        // This local path is where the CSR file downloaded from the terminal is
                        // saved.
                        csrPath = sfd.FileName;

                        // CSRCreate reads this array by position: 0 terminal code, 1 save path, 2
                        // country, 3 state or province, 4 locality, 5 organization, 6 department,
                        // 7 common name; changing the order here means changing those indexes too.
                        object[] objData = new object[]
                        {
                            ChangeNullValue(li.Term.TERM_NO_CD),
                            csrPath,
                            ChangeNullValue(li.FU_SIGNATURE_REQUEST_COUNTRY),
                            ChangeNullValue(li.FU_SIGNATURE_REQUEST_STATE_OR_PROVINCE),
                            ChangeNullValue(li.FU_SIGNATURE_REQUEST_LOCALITY),
                            ChangeNullValue(li.FU_SIGNATURE_REQUEST_ORGANIZATION),
                            ChangeNullValue(li.FU_SIGNATURE_REQUEST_DEPARTMENT),
                            ChangeNullValue(li.FU_SIGNATURE_REQUEST_COMMON_NAME)
                        };

                        // 置換メッセージ
                        object[] objMsg = { MessageCommon.MsgTransCsrCreate, MessageCommon.MsgTrans, string.Empty };

                        // The progress-message thread starts before the blocking work; the finally
                        // block of CSRCreate closes it.
                        CreateMessageCntThread(objMsg);

                        // Runs synchronously on this thread; CSRCreate catches its own errors and
                        // reports the result itself.
                        CSRCreate(objData);
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures from the steps before CSRCreate, such as a row index outside
                // DispItemList.
                DravoDex.Net.Application.AppCommon.Logger.Error(e, e.Message);
                SSCommon.MessageError(e.Message);
            }
            finally
            {
                // Runs on every exit path, including the early returns for invalid input or
                // Cancel.
                SSCommon.g_TcpMsgIdPw.Clear();
            }

        }

        /// <summary>
        /// nullチェック
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string ChangeNullValue(string value)
        {
            // For example, a country never entered (null) becomes "" so the (string) casts in
            // CSRCreate give non-null values; any non-null string, even blank, comes back
            // unchanged.
            if (value == null)
            {
                return string.Empty;
            }
            return value;
        }

        /// <summary>
        /// CSR作成
        /// </summary>
        /// <param name="args">端末情報</param>
        private void CSRCreate(object args)
        {
            // Stays false unless every step succeeds; the finally block reports whatever value it
            // holds.
            bool blnResult = false;

            try
            {
                // Expects the object[] built in _SignatureGenerate; anything else raises
                // InvalidCastException, which goes to the error path below.
                object[] objData = (object[])args;

                // 通信処理
                NetworkCommon network = new NetworkCommon();

                byte[] byteRes = new byte[0];
                bool AdminPwKoushin = false;

                string termNoCd = (string)objData[0];
                // ダウンロードしたファイルを保存するファイルパス
                string savePath = (string)objData[1];
                string country = (string)objData[2];
                string stateOrProvince = (string)objData[3];
                string locality = (string)objData[4];
                string organization = (string)objData[5];
                string department = (string)objData[6];
                string commonName = (string)objData[7];

                string csrFilepath = string.Empty;
            
                // Same terminal lookup as in _DataLoad, done again here from the passed terminal
                // code.
                TerminalBaseDataList tbl = MainDataList.TerminalBaseList[termNoCd];

                // Chosen by the same IPv4/IPv6 rule as the default common name in _DataLoad.
                string TerminalIp = string.Empty;

                // 通信設定からIPアドレスを取得
                if (MainDataList.SystemData.Transmission.Equals("IPv4"))
                {
                    TerminalIp = tbl.TerminalData["NE_IPV4_SRC_ADDR"];
                }
                else
                {
                    TerminalIp = tbl.TerminalData["NE_IPV6_SRC_ADDR"];
                }

                // Filled by ref from the terminal's reply; element 1 is read later as the CSR file
                // path on the terminal.
                string[] lstRECV_CSR_PATH = null;

                // CSR生成電文
                byteRes = network.createCsrCreateMsg(termNoCd, new string[] { country, stateOrProvince, locality, organization, department, commonName });
                // 送信
                AdminPwKoushin = network.IsSendRecieveTcpMsgRetry(TerminalIp, byteRes, TransConst.MessageType.CsrCreate, "0120", ref lstRECV_CSR_PATH, null);

                // TCP通信送受信の結果
                if (AdminPwKoushin)
                {
                    // 送信、受信が成功した場合
                    SSCommon.SetTcpMsgIdPw(tbl);
                }
                else
                {
                    // 送信、受信が失敗した場合
                    if (SSCommon.SetAdminIdPw(tbl, termNoCd, ref lstRECV_CSR_PATH))
                    {
                        // 格納したパスワードを設定し再送
                        byteRes = network.createCsrCreateMsg(termNoCd, new string[] { country, stateOrProvince, locality, organization, department, commonName });
                        // 送信
                        AdminPwKoushin = network.IsSendRecieveTcpMsgRetry(TerminalIp, byteRes, TransConst.MessageType.CsrCreate, "0120", ref lstRECV_CSR_PATH, null);
                    }
                    // Reached only after the first send failed; when SetAdminIdPw returns false
                    // there is no resend, so the flag is still false and the attempt ends as a
                    // failure.
                    if (!AdminPwKoushin)
                    {
                        // TCP送受信失敗
                        blnResult = false;
                        // Returning here still runs finally, which closes the message screen and
                        // shows the failure.
                        return;
                    }
                }

                // Removes NUL characters from the reply field, so a path padded with trailing "\0"
                // becomes a usable path; a reply with fewer than two elements throws here and is
                // reported as a failure.
                csrFilepath = lstRECV_CSR_PATH[1].Replace("\0", "");

                // FTPダウンロード
                FTPCommon ftp = new FTPCommon();
                string tempFilePath = string.Empty;
                string logKoushinList = string.Empty;
                string apiKoushinList = string.Empty;
                short ChkNum = 0;

                //デバイスタイプを取得
                string strDeviceType = SSCommon.TBDataListRead(tbl, "BI_DEVICE_TYPE");
                // The device type stored for the terminal is mapped to the key name that the FTP
                // download needs.
                string DevCode = MainDataList.DeviceTypes[strDeviceType].KeyName;

                // Copies the file at csrFilepath on the terminal to savePath, reusing
                // AdminPwKoushin to hold the download result.
                AdminPwKoushin = ftp.DownloadFileFTP(csrFilepath, savePath, termNoCd, DevCode, null, null, ref tempFilePath, ref logKoushinList, ref apiKoushinList, TerminalIp, false, ref ChkNum, IXFileTransfer.FileKind.CSRFile);

                // A failed download skips the completion message, and the attempt ends as a
                // failure.
                if (!AdminPwKoushin)
                {
                    blnResult = false;
                    return;
                }

                // ダウンロード完了通知
                byteRes = network.CreateSettingDlFixMsg(termNoCd, csrFilepath, null, null);
                // Tells the terminal the download is complete, with the same send, credential
                // lookup and single resend pattern as the CSR-create message; lstRECV_CSR_PATH is
                // overwritten, but csrFilepath was already copied out.
                AdminPwKoushin = network.IsSendRecieveTcpMsgRetry(TerminalIp, byteRes, TransConst.MessageType.SettingDownloadFix, "010C", ref lstRECV_CSR_PATH, null);

                // TCP送受信
                if (AdminPwKoushin)
                {
                    // 送信、受信が成功した場合
                    SSCommon.SetTcpMsgIdPw(tbl);
                }
                else
                {
                    // 送信、受信が失敗した場合
                    if (SSCommon.SetAdminIdPw(tbl, termNoCd, ref lstRECV_CSR_PATH))
                    {
                        // 格納したパスワードを設定し再送
                        byteRes = network.CreateSettingDlFixMsg(termNoCd, csrFilepath, null, null);
                        AdminPwKoushin = network.IsSendRecieveTcpMsgRetry(TerminalIp, byteRes, TransConst.MessageType.SettingDownloadFix, "010C", ref lstRECV_CSR_PATH, null);
                    }
                    // Only a failed resend, or a missing resend, reaches this check with false.
                    if (!AdminPwKoushin)
                    {
                        // TCP送受信失敗
                        blnResult = false;
                        // The CSR file is already saved at this point, but the result is still
                        // reported as a failure.
                        return;
                    }
                }

                // Reached only when the CSR-create message, the download and the completion
                // message have all succeeded.
                blnResult = true;
            }
            catch (Exception e)
            {
                blnResult = false;
                // After this, finally runs on every path, including the early returns: it closes
                // the message screen through Invoke and then reports blnResult.
                SSCommon.MessageError(GetType().Name, MethodInfo.GetCurrentMethod().Name, e);
            }
            finally
            {
                // メッセージ画面を終了
                Invoke(new EndMsgFormDelegate(EndMsgForm));
                // 設定完了 or エラーメッセージ
                CompleteCsrCreate(blnResult);
            }
        }

        /// <summary>
        /// CSR作成完了処理
        /// </summary>
        private void CompleteCsrCreate(bool blnResult)
        {
            // Shows the result and then releases the message thread reference.
            try
            {
                if (blnResult)
                {
                    // 正常終了
                    SSCommon.MessageComplete(MessageCommon.MsgCompTermCsrCreate);
                }
                else
                {
                    // 異常終了
                    SSCommon.MessageError(MessageCommon.MsgErrTermCsrCreateFail);
                }

                // 後始末
                if (m_Thread != null)
                {
                    // 果てたら スレッドを終了させる
                    m_Thread.IsBackground = true;
                    // Setting IsBackground does not stop the thread; it only lets the process exit
                    // without waiting for it. The reference is dropped so the next
                    // CreateMessageCntThread starts fresh.
                    m_Thread = null;
                }

            }
            catch (ThreadStateException e)
            {
                // The IsBackground setter throws ThreadStateException when the thread has already
                // ended; that case is only logged, and the reference is cleared.
                m_Thread = null;
                SSCommon.WriteLog("ThreadStateException::FunctionSetting::" + MethodInfo.GetCurrentMethod().Name + "::NoThrow::" + e.ToString());
            }
            catch (Exception e)
            {
                // Any other exception is logged and rethrown to the caller.
                SSCommon.WriteLog("Exception::FunctionSetting::" + MethodInfo.GetCurrentMethod().Name + "::" + e.ToString());
                throw;
            }
        }

        /// <summary>
        /// 入力検証・・エラー項目が見つかれば true
        /// </summary>
        /// <param name="targetRowIndex">処理対象行インデックス</param>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <returns>検証結果</returns>
        private bool _HasInputErr(int targetRowIndex, ref string errMsg)
        {
            // Becomes true as soon as any checked cell fails; the loop still goes on so that every
            // bad cell in the row gets marked.
            bool blnResult = false;

            // Skips fixed and frozen columns and checks each remaining visible column.
            for (int c = gdBase.Cols.Fixed + gdBase.Cols.Frozen; c < gdBase.Cols.Count; c++)
            {
                Column colBase = gdBase.Cols[c];

                if (colBase.Visible)
                {
                    // StyleNew gives this cell its own style, so the error colour changes only
                    // this cell and not the whole column.
                    CellStyle csBase = gdBase.GetCellRange(targetRowIndex, c).StyleNew;

                    string itemColumnName = colBase.Name;
                    string itemValue = SSCommon.TryParseString(gdBase.GetData(targetRowIndex, c));

                    // Casting the column index to _EField works because _GridSetup created the
                    // columns in enum order; code, name and button columns fall through unchecked.
                    switch ((_EField)colBase.Index)
                    {
                        case _EField.FU_SIGNATURE_REQUEST_COUNTRY:  // 国名
                        case _EField.FU_SIGNATURE_REQUEST_STATE_OR_PROVINCE:  // 都道府県名
                        case _EField.FU_SIGNATURE_REQUEST_LOCALITY:  // 地名
                        case _EField.FU_SIGNATURE_REQUEST_ORGANIZATION:  // 組織
                        case _EField.FU_SIGNATURE_REQUEST_DEPARTMENT:  // 部門
                        case _EField.FU_SIGNATURE_REQUEST_COMMON_NAME:  // 共通名

                            // The inherited check returns null for a valid value; any non-null
                            // result, even an empty one, counts as an error.
                            string errMsgItem = _CheckInputItemColumn(gdBase, itemColumnName, itemValue);
                            if (errMsgItem != null)
                            {
                                // Later failures overwrite the message: if country and department
                                // both fail, both cells turn red and the department message is
                                // shown.
                                errMsg = errMsgItem;
                                blnResult = true; // HasError
                                csBase.BackColor = SSConst.m_ColorErr;
                            }

                            break;

                    }
                }
            }

            // Nothing failed, so errMsg is left as the caller passed it.
            if (!blnResult)
            {
                return false;
            }

            // エラーメッセージ指定がなければ、リスト更新前と変わりないため
            if (string.IsNullOrEmpty(errMsg))
            {
                // Covers a check that returned an empty message, so the caller always has some
                // text to show.
                errMsg = MessageCommon.MsgWarListUpdate;
            }

            return true;
        }
        /// <summary>
        /// メッセージ表示用スレッド生成（処理完了まで画面を押せないようにする）
        /// </summary>
        /// <param name="objMsg">置換メッセージ</param>
        private void CreateMessageCntThread(object[] objMsg)
        {
            // Stops any earlier message form and thread, then starts a new thread that shows the
            // progress message until EndMsgForm closes it.
            try
            {
                // パラメータが正しくない場合（ありえないケース）
                if (objMsg == null)
                {
                    // A null argument is only logged; the thread is still started with null.
                    SSCommon.WriteLog("Debug::Parent::" + MethodInfo.GetCurrentMethod().Name + "::objMsg = null");
                }

                // An open message form from an earlier run is closed before a new one starts.
                if (SSCommon.g_MsgForm != null)
                {
                    // フォームを終了（開始時に使用したスレッドを終了させるため）
                    if (SSCommon.g_MsgForm.InvokeRequired)
                    {
                        // Raises the shared end flag before the form is closed by marshalling
                        // EndMsgForm through this form's Invoke.
                        SSCommon.g_EndFormFlag = true;
                        Invoke(new EndMsgFormDelegate(EndMsgForm));
                    }
                    else
                    {
                        // Already on the right thread, so the form is closed directly.
                        EndMsgForm();
                    }
                }

                // スレッドが生きていれば殺す
                try
                {
                    // A previous message thread that is still running is aborted, and the
                    // reference is cleared either way.
                    if (m_Thread != null)
                    {
                        if (m_Thread.IsAlive)
                        {
                            m_Thread.IsBackground = true;
                            m_Thread.Abort();
                        }
                        m_Thread = null;
                    }
                }
                catch (ThreadStateException e)
                {
                    // Raised when the thread's state does not allow the change; the reference is
                    // cleared and only logged.
                    m_Thread = null;
                    SSCommon.WriteLog("ThreadStateException::Parent::" + MethodInfo.GetCurrentMethod().Name + "::NoThrow::" + e.ToString());
                }

                // 処理開始はパラメトリックスレッドにて行います
                m_Thread = new Thread(new ParameterizedThreadStart(SSCommon.MsgFormCnt));
                // Starts the thread with objMsg as its argument; as a new thread it runs in the
                // foreground until IsBackground is set elsewhere.
                m_Thread.Start(objMsg);
            }
            catch (Exception)
            {
                // Rethrows unchanged to the caller.
                throw;
            }
        }

        /// <summary>
        /// 「処理中」を終了する
        /// </summary>
        private void EndMsgForm()
        {
            // When called through Invoke from CSRCreate, this runs on the form's UI thread, so the
            // wait below blocks that thread.
            try
            {
                //メッセージ画面を終了させる
                System.Threading.Thread.Sleep(500);
                // Each call waits 500 ms before closing the message dialog.
                SSCommon.MsgDialogEnd();

                // 果てたら メッセージ中スレッドを終了させる
                if (m_Thread != null)
                {
                    // A message thread that is still alive after the dialog closes is aborted; the
                    // reference is cleared in all cases.
                    if (m_Thread.IsAlive)
                    {
                        SSCommon.WriteLog("Debug::Parent::" + MethodInfo.GetCurrentMethod().Name + "::ﾒｯｾｰｼﾞ終了 m_Thread=[" + m_Thread + "]");
                        m_Thread.IsBackground = true;
                        m_Thread.Abort();
                    }
                    m_Thread = null;
                }

            }
            catch (ThreadStateException e)
            {
                // Handled like the other thread-state failures: the reference is cleared and the
                // exception is only logged.
                m_Thread = null;
                SSCommon.WriteLog("ThreadStateException::Parent::" + MethodInfo.GetCurrentMethod().Name + "::NoThrow::" + e.ToString());
            }
            catch (Exception e)
            {
                // Any other exception is logged and rethrown, which in CSRCreate's finally skips
                // CompleteCsrCreate.
                SSCommon.WriteLog("Exception::Parent::" + MethodInfo.GetCurrentMethod().Name + "::" + e.ToString());
                throw;
            }
        }


    }
}
