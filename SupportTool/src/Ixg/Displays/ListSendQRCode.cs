/*
 * Lists terminals from the local SQLite database and sends room QR code images to the ticked ones.
 * The constructor first pulls room auth codes through the cloud client into M_ROOM, then loads
 * terminal rows. _GridDataSetup compares each room's current code with the code last sent to the
 * terminal to pick a status and an upload mode. A send, started by the panel button or by
 * Form_Load in auto update mode, turns ticked rows into QrCodeSender tasks, shows per-row progress
 * and writes each successful code back to M_TERM. Grid cell text doubles as state: the tick
 * column, the status text and the mode column.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using QuaviLin.Network;
using QuaviLin.Network.Common;
using QuaviLin.Network.QrCode;
using QuaviLin.Network.TcpCommand;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Ixg.Commons.Network;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SupportTool.Ixg.Displays {
    /// <summary>
    /// QRコード送信リストの画面
    /// </summary>
    public class ListSendQRCode : IxgListBase {

        /// <summary>
        /// フィールド
        /// </summary>
        private enum _EField {
            /// <summary>
            /// 選択
            /// </summary>
            SEND_QRCODE_SELECT,

            /// <summary>
            /// 棟番
            /// </summary>
            SEND_QRCODE_TOU_NO_CD,

            /// <summary>
            /// 室番
            /// </summary>
            SEND_QRCODE_ROOM_NO_CD,

            /// <summary>
            /// 室名
            /// </summary>
            SEND_QRCODE_ROOM_NM,

            /// <summary>
            /// 子機番
            /// </summary>
            SEND_QRCODE_TERM_NO_CD,

            /// <summary>
            /// 子機名
            /// </summary>
            SEND_QRCODE_TERM_NM,

            /// <summary>
            /// ステータス
            /// </summary>
            SEND_QRCODE_STATUS,

            /// <summary>
            /// モバイル登録数
            /// </summary>
            SEND_QRCODE_MOBILE_COUNT,

            /// <summary>
            /// 更新状況
            /// </summary>
            SEND_QRCODE_UPDATE_STATUS,

            /// <summary>
            /// 室認証コード
            /// </summary>
            SEND_QRCODE_ROOM_AUTH_CODE,

            /// <summary>
            /// Holds the TcpCommandClient.PngUploadMode value as an int, or an empty string for
            /// rows that _GridDataSetup greys out; CreateQrCodeSendTermList parses it back into the
            /// mode.
            /// </summary>
            SEND_QRCODE_UPDATE_KBN
        }

        /// <summary>
        /// 子機情報取得SQLの結果
        /// </summary>
        private class SlectTermSqlResult : INorveviaDbEntityLight {

            /// <summary>
            /// 棟
            /// </summary>
            [Column("TOU_NO_CD")]
            public string TOU_NO_CD { get; set; } = "";

            /// <summary>
            /// 室
            /// </summary>
            [Column("ROOM_NO_CD")]
            public string ROOM_NO_CD { get; set; } = "";

            /// <summary>
            /// 室名
            /// </summary>
            [Column("ROOM_NM")]
            public string ROOM_NM { get; set; } = "";

            /// <summary>
            /// 子機番
            /// </summary>
            [Column("TERM_NO_CD")]
            public string TERM_NO_CD { get; set; } = "";

            /// <summary>
            /// 子機名
            /// </summary>
            [Column("TERM_NM")]
            public string TERM_NM { get; set; } = "";

            /// <summary>
            /// 現在の予約認証コード
            /// </summary>
            [Column("AWS_ROOM_AUTH_CODE")]
            public string AWS_ROOM_AUTH_CODE { get; set; } = "";

            /// <summary>
            /// 端末に送信されている室認証コード
            /// </summary>
            [Column("REFECTED_AWS_ROOM_AUTH_CODE")]
            public string REFECTED_AWS_ROOM_AUTH_CODE { get; set; } = "";

            /// <summary>
            /// モバイル登録数
            /// </summary>
            [Column("MOBILE_COUNT")]
            public int MOBILE_COUNT { get; set; } = 0;

            /// <summary>
            /// Names TERM_NO_CD as the key property for INorveviaDbEntityLight; the Column
            /// attributes above match the column aliases produced by CreateTermSelectSql.
            /// </summary>
            public string[] PrimaryKeyPropertyNames { get; } = new string[] { "TERM_NO_CD" };
        }

        /// <summary>
        /// 子機のステータス
        /// </summary>
        private enum _TermStatus {
            /// <summary>
            /// QRコードを送信済み
            /// </summary>
            UPDATED,

            /// <summary>
            /// 子機と親機のアソシエーションを構築していない
            /// </summary>
            REQUIRE_ASSOCIATION,

            /// <summary>
            /// QRコードの更新が必要
            /// </summary>
            REQUIRE_UPDATE
        }

        /// <summary>
        /// 自動更新するか
        /// </summary>
        private bool _autoUpdate;

        /// <summary>
        /// 室認証コード更新処理のエラーメッセージ
        /// </summary>
        private string _errMessage = "";

        /// <summary>
        /// 子機情報のSQLの結果
        /// </summary>
        private List<SlectTermSqlResult> _termInfos;

        /// <summary>
        /// クラウドから室認証コードを取得できたか
        /// </summary>
        private bool _isGetRoomAuthCode;

        /// <summary>
        /// コンポーネント
        /// </summary>
        private IContainer components;

        /// <summary>
        /// グリッド
        /// </summary>
        public IxgC1FlexGrid gdBase;

        #region 初期化
        /// <summary>
        /// QRコード送信リストの初期化
        /// </summary>
        /// <param name="sqlConn">SQLへの接続</param>
        /// <param name="awsClient">AWSサーバーのクライアント</param>
        /// <param name="autoUpdate">自動更新するか</param>
        public ListSendQRCode(SQLiteConnection sqlConn, AWSServerClient awsClient, bool autoUpdate = false) {

            // 自動更新するか
            _autoUpdate = autoUpdate;

            // コンポーネントの初期化
            InitializeComponent();

            // フォントの初期化
            this.FontInit();

            // タイトル初期化
            Text = SSConstLanguage.LanguageData.Get("SEND_QRCODE_TITLE") + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

            // Registers the send button and the Load handler; Load is raised only after the
            // constructor returns, so Form_Load sees the grid filled below.
            _InitializeSelectPanel();

            // UpdateRoomAuthCodeAsync runs on a thread-pool thread and Wait blocks the constructor
            // until it completes, so the codes in M_ROOM, _isGetRoomAuthCode and _errMessage are
            // settled before _DataLoad and the checks below read them.
            using (var progressDialog = SSCommon.CreateShowDialog(MessageCommon.MsgTrans, MessageCommon.MsgTrans)) {
                Task.Run(() => {
                    return UpdateRoomAuthCodeAsync(sqlConn, awsClient, progressDialog);
                }).Wait();
            }

            // データのロード (子機情報)
            _DataLoad(sqlConn);

            // フレックスグリッドの描画更新ストップ
            gdBase.BeginUpdate();

            // フレックスグリッドへの設定
            gdBase.NumberSortRegistration((int)_EField.SEND_QRCODE_ROOM_NO_CD);//室番没。
            // _GridSetup rebuilds the columns from _EField and trims the grid to its fixed and
            // frozen rows, so the grid shows headers only unless data rows are added next.
            _GridSetup(gdBase);

            // When the cloud fetch or the database update failed, no data rows are added and the
            // error is reported at the end instead.
            if (_isGetRoomAuthCode) {
                // フレックスグリッドのデータ設定 (子機情報)
                _GridDataSetup();
            }

            // フレックスグリッドの設定後オペレーション
            _GridSetupComplete(gdBase, null, null, null);

            // フレックスグリッドの描画再開
            gdBase.EndUpdate();

            // Shown only after the grid is built and drawing has resumed; the text is the message
            // of the exception caught in UpdateRoomAuthCodeAsync.
            if (!string.IsNullOrEmpty(_errMessage)) {
                SSCommon.MessageError(_errMessage);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing) {
            // Releases the designer container only when called from Dispose() rather than from a
            // finalizer; the base class then disposes the form and its child controls.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントの初期化
        /// </summary>
        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof(ListSendQRCode));
            gdBase = new IxgC1FlexGrid();
            ((ISupportInitialize)gdBase).BeginInit();
            SuspendLayout();
            // 
            // gdBase
            // 
            gdBase.AllowDragging = AllowDraggingEnum.None;
            gdBase.AllowEditFlagUpdate = false;
            gdBase.AllowFiltering = true;
            gdBase.AllowMerging = AllowMergingEnum.Custom;
            gdBase.AllowSorting = AllowSortingEnum.None;
            gdBase.AutoClipboard = true;
            gdBase.ClipboardCopyWithHide = false;
            gdBase.ClipboardCopyWithZeroWidth = true;
            gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            gdBase.Dock = DockStyle.Fill;
            gdBase.DrawMode = DrawModeEnum.OwnerDraw;
            gdBase.HelpEnabled = true;
            gdBase.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            gdBase.Location = new Point(0, 0);
            gdBase.Name = "gdBase";
            gdBase.NullEmptyString = ";";
            gdBase.Rows.Count = 5;
            gdBase.Rows.DefaultSize = 18;
            gdBase.Rows.Fixed = 5;
            gdBase.ScrollBars = ScrollBars.Vertical;
            gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
            gdBase.Size = new Size(800, 450);
            gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            gdBase.TabIndex = 6;
            // 
            // ListSendQRCode
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Controls.Add(gdBase);
            Name = "ListSendQRCode";
            Text = "ListSendQRCode";
            ((ISupportInitialize)gdBase).EndInit();
            ResumeLayout(false);
        }
        #endregion

        #region SQL
        /// <summary>
        /// 子機情報取得SQLを取得する。
        /// </summary>
        /// <returns>子機情報取得SQL</returns>
        private string CreateTermSelectSql() {

            // Builds one SELECT returning a row per M_TERM entry with TERM_KBN 14, together with
            // its room, its building, the room's current and last-sent auth codes, and a per-room
            // count.
            var sbSql = new StringBuilder();

            // 端末の基本情報
            sbSql.AppendLine("SELECT");
            sbSql.AppendLine("    TOU.TOU_NO_CD, ");
            sbSql.AppendLine("    M.ROOM_NO_CD,");
            sbSql.AppendLine("    M.ROOM_NM,");
            sbSql.AppendLine("    T.TERM_NO_CD,");
            sbSql.AppendLine("    T.TERM_NM,");
            sbSql.AppendLine("    M.AWS_ROOM_AUTH_CODE,");
            sbSql.AppendLine("    T.REFECTED_AWS_ROOM_AUTH_CODE,");
            // Rooms with no TERM_KBN 19 rows find no MOB row in the left join, so IFNULL turns the
            // null count into 0, which _GridDataSetup treats as no mobile registrations.
            sbSql.AppendLine("    IFNULL(MOB.MOBILE_COUNT, 0) AS MOBILE_COUNT");
            sbSql.AppendLine("FROM");
            sbSql.AppendLine("    M_TERM T");

            // 室情報
            sbSql.AppendLine("    LEFT JOIN");
            sbSql.AppendLine("        M_ROOM M");
            // The left join keeps terminals that have no matching room row; their room columns
            // come back null.
            sbSql.AppendLine("    ON  M.ROOM_ID = T.ROOM_ID");

            // 棟情報
            sbSql.AppendLine("    LEFT JOIN");
            sbSql.AppendLine("        M_TOU TOU");
            // The building is reached through the room's TOU_ID, so a terminal without a room also
            // gets no building.
            sbSql.AppendLine("    ON  M.TOU_ID = TOU.TOU_ID");

            // モバイル登録数
            sbSql.AppendLine("    LEFT JOIN");
            sbSql.AppendLine("        (");
            sbSql.AppendLine("            SELECT");
            sbSql.AppendLine("                ROOM_ID,");
            sbSql.AppendLine("                COUNT(*) AS MOBILE_COUNT");
            sbSql.AppendLine("            FROM");
            sbSql.AppendLine("                M_TERM MOBE");
            sbSql.AppendLine("            WHERE");
            // Counts every M_TERM row with TERM_KBN 19 per room; this is the number shown in the
            // mobile count column.
            sbSql.AppendLine("                TERM_KBN = 19");
            sbSql.AppendLine("            GROUP BY");
            sbSql.AppendLine("                ROOM_ID");
            sbSql.AppendLine("        ) MOB");
            sbSql.AppendLine("    ON  T.ROOM_ID = MOB.ROOM_ID");

            sbSql.AppendLine("WHERE");
            // Only TERM_KBN 14 rows become grid rows; the TERM_KBN 19 rows feed only the count
            // above.
            sbSql.AppendLine("    T.TERM_KBN = 14");

            return sbSql.ToString();
        }
        #endregion

        #region 更新とデータロード
        /// <summary>
        /// QRコード送信タスクを作成する。
        /// </summary>
        /// <param name="communicationMethod">IPV4で通信するか否か</param>
        /// <returns>QRコード送信タスク</returns>
        private List<QrCodeSender.QrCodeSendTerm> CreateQrCodeSendTermList(AddressFamily communicationMethod) {

            // Walks every grid row; only rows whose column 0 text is exactly "True" are taken, so
            // unticked "False" rows are skipped.
            var qrSendTerms = new List<QrCodeSender.QrCodeSendTerm>();
            for (int rowIdx = 0; rowIdx < gdBase.Rows.Count; rowIdx++) {

                if (gdBase.Rows[rowIdx][0].ToString().Equals("True")) {

                    // The term number links the row to its MainDataList.TerminalBaseList entry,
                    // the room's current auth code becomes the upload's object key, and the mode
                    // is the int written by _GridDataSetup.
                    var termNo = SSCommon.TryParseString(gdBase.GetData(rowIdx, (int)_EField.SEND_QRCODE_TERM_NO_CD));
                    var objectKey = gdBase.GetData(rowIdx, (int)_EField.SEND_QRCODE_ROOM_AUTH_CODE).ToString();
                    var mode = (TcpCommandClient.PngUploadMode)int.Parse(gdBase.GetData(rowIdx, (int)_EField.SEND_QRCODE_UPDATE_KBN).ToString());

                    var termBase = MainDataList.TerminalBaseList[termNo].TerminalData;
                    // Device kind, credentials, ports and address all come from the cached
                    // terminal data, not from the database rows shown in the grid.
                    var termKbn = (EDeviceKbn)int.Parse(termBase["BI_DEVICE_TYPE"]);

                    string communicationIdentification;
                    string communicationPassword;
                    string connectionCommandPort;
                    string transmissionCommandPort;
                    MainDataList.TerminalBaseList[termNo].GetCommunicationIdPassword(out communicationIdentification, out communicationPassword, out connectionCommandPort, out transmissionCommandPort);

                    IPAddress ipAdress;
                    // The address column is picked to match communicationMethod; IPAddress.Parse
                    // throws FormatException on an empty or malformed value, which ends the whole
                    // list build and reaches the caller's catch.
                    if (communicationMethod == AddressFamily.InterNetwork) {

                        ipAdress = IPAddress.Parse(termBase["NE_IPV4_SRC_ADDR"]);
                    }
                    else {
                        ipAdress = IPAddress.Parse(termBase["NE_IPV6_SRC_ADDR"]);
                    }

                    qrSendTerms.Add(
                        new QrCodeSender.QrCodeSendTerm(termNo,
                            termKbn,
                            ipAdress,
                            communicationIdentification,
                            communicationPassword,
                            connectionCommandPort,
                            transmissionCommandPort,
                            objectKey,
                            mode
                        )
                    );
                }
            }

            // Returns an empty list when no row is ticked; both callers check for at least one
            // ticked row before getting here.
            return qrSendTerms;
        }

        /// <summary>
        /// データベースから子機の情報をロードする。
        /// </summary>
        /// <param name="sqlConn"></param>
        private void _DataLoad(SQLiteConnection sqlConn) {

            // The result is cached in _termInfos for _GridDataSetup; because it is read after
            // UpdateRoomAuthCodeAsync, AWS_ROOM_AUTH_CODE already holds the codes written from the
            // cloud.
            var dbCmd = sqlConn.CreateCommand();
            dbCmd.CommandText = CreateTermSelectSql();

            // Sorts by building number as text, then by room number as an integer; room numbers
            // that are not integers get int.MaxValue and go last. Example: rooms "10", "9" and
            // "A1" in one building order as 9, 10, A1, where a text sort would give 10, 9, A1.
            _termInfos = NorveviaDbEntityLight.FetchToNewInstances<SlectTermSqlResult>(dbCmd).OrderBy(x => x.TOU_NO_CD).ThenBy(x => {
                if (int.TryParse(x.ROOM_NO_CD, out int r)) {
                    return r;
                }
                return int.MaxValue;
            }).ToList();
        }
        #endregion

        #region グリッドの設定とデータ初期化
        /// <summary>
        /// セットアップ
        /// </summary>
        /// <param name="grid">セットアップをするグリッド</param>
        private void _GridSetup(IxgC1FlexGrid grid) {

            // 行と列を作る
            grid.RowsColsSetup(Enum.GetNames(typeof(_EField)), 0,
                new[] {
                    "SEND_QRCODE_TOU_NO_CD",
                    "SEND_QRCODE_ROOM_NO_CD",
                    "SEND_QRCODE_ROOM_NM",
                    "SEND_QRCODE_TERM_NO_CD",
                    "SEND_QRCODE_TERM_NM",
                    "SEND_QRCODE_STATUS",
                    "SEND_QRCODE_MOBILE_COUNT",
                    "SEND_QRCODE_UPDATE_STATUS",
                    "SEND_QRCODE_ROOM_AUTH_CODE"
                }
            );
            // Drops all data rows, keeping only the fixed and frozen ones, so the grid starts
            // empty until _GridDataSetup adds rows.
            gdBase.Rows.Count = gdBase.Rows.Fixed + gdBase.Rows.Frozen;
        }

        /// <summary>
        /// 選択パネルの初期化
        /// </summary>
        private void _InitializeSelectPanel() {

            // QRコード生成
            var buttonQRCode = new IxgSelectPanelOneActionButton();
            // The single panel button starts a manual send through SendQRCode_Click.
            buttonQRCode.LabelSet(3, SSConstLanguage.LanguageData.Get("PANEL_BTN_SEND_QRCODE_PDF"));
            buttonQRCode.ButtonClick += SendQRCode_Click;
            // Form_Load runs the automatic send when the form was created with autoUpdate set.
            this.Load += Form_Load;

            SelectPanelPartsList = new List<IxgSelectPanelPartsBase>() {
                buttonQRCode,
            };
        }

        /// <summary>
        /// 表示用のグリッドデータの設定
        /// </summary>
        private void _GridDataSetup() {

            // Resets the grid to a single header row before adding one row per entry in
            // _termInfos; Form_Load's loop starts at row 1 on that basis.
            gdBase.Rows.Count = 1;
            foreach (var termInfo in _termInfos) {

                var dataRow = gdBase.Rows.Add();
                // Every row starts unticked; column 0 holds the tick as the text "True" or
                // "False", which every selection check compares against.
                dataRow[(int)_EField.SEND_QRCODE_SELECT] = "False";
                dataRow[(int)_EField.SEND_QRCODE_TOU_NO_CD] = termInfo.TOU_NO_CD;
                dataRow[(int)_EField.SEND_QRCODE_ROOM_NO_CD] = termInfo.ROOM_NO_CD;
                dataRow[(int)_EField.SEND_QRCODE_ROOM_NM] = termInfo.ROOM_NM;
                dataRow[(int)_EField.SEND_QRCODE_TERM_NO_CD] = termInfo.TERM_NO_CD;
                dataRow[(int)_EField.SEND_QRCODE_TERM_NM] = termInfo.TERM_NM;
                dataRow[(int)_EField.SEND_QRCODE_MOBILE_COUNT] = termInfo.MOBILE_COUNT;
                // The room's current code is what gets sent as the upload's object key, not the
                // code last sent to the terminal.
                dataRow[(int)_EField.SEND_QRCODE_ROOM_AUTH_CODE] = termInfo.AWS_ROOM_AUTH_CODE;

                // 子機で要求するaws-iot-coreに認証のための情報がない場合（みなしbaseだった場合）
                if (string.IsNullOrEmpty(MainDataList.TerminalBaseList[termInfo.TERM_NO_CD].TerminalData["BI_ASSOCIATION_KEY"])) {
                    // A terminal with no association key is greyed out, given an empty mode and
                    // marked as needing association, and the code comparisons below are skipped
                    // for it.
                    SetStatus(termInfo.TERM_NO_CD, _TermStatus.REQUIRE_ASSOCIATION);
                    // Rows.Count - 1 is the row just added, so the grey lands on its tick cell;
                    // Form_Load auto-selects only rows whose tick cell shows m_ColorEditable.
                    gdBase.GetCellRange(gdBase.Rows.Count - 1, 0).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    dataRow[(int)_EField.SEND_QRCODE_UPDATE_KBN] = "";

                    continue;
                }

                // The room's current code differs from the one last recorded as sent to this
                // terminal. Example: current "B", sent "A" and 2 mobile registrations give Update
                // mode and REQUIRE_UPDATE.
                if (termInfo.AWS_ROOM_AUTH_CODE != termInfo.REFECTED_AWS_ROOM_AUTH_CODE) {

                    // モバイル登録がないなら更新する必要はない
                    if (termInfo.MOBILE_COUNT == 0) {

                        // もし室認証コードが登録されて、かつ、室認証コードが変更されたらQRコードを送信する必要がある
                        if (string.IsNullOrEmpty(termInfo.REFECTED_AWS_ROOM_AUTH_CODE)) {
                            // No mobiles and no code recorded as sent, so there is nothing to
                            // remove: the row is greyed and marked updated. Example: current "B",
                            // sent "", count 0.
                            gdBase.GetCellRange(gdBase.Rows.Count - 1, 0).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            dataRow[(int)_EField.SEND_QRCODE_UPDATE_KBN] = "";
                            SetStatus(termInfo.TERM_NO_CD, _TermStatus.UPDATED);
                        }
                        else {
                            // No mobiles but an older code was sent, so the row is queued in
                            // Delete mode. After a successful Delete, SendQrCode records an empty
                            // sent code, which the branch above reports as updated on the next
                            // load.
                            dataRow[(int)_EField.SEND_QRCODE_UPDATE_KBN] = (int)TcpCommandClient.PngUploadMode.Delete;
                            SetStatus(termInfo.TERM_NO_CD, _TermStatus.REQUIRE_UPDATE);
                        }
                        continue;
                    }

                    // Mobiles exist and the code changed, so the new code must be uploaded in
                    // Update mode.
                    dataRow[(int)_EField.SEND_QRCODE_UPDATE_KBN] = (int)TcpCommandClient.PngUploadMode.Update;
                    SetStatus(termInfo.TERM_NO_CD, _TermStatus.REQUIRE_UPDATE);
                    continue;
                }

                // モバイル登録がないなら更新する必要はないが変更されたことにしておく。
                if (termInfo.MOBILE_COUNT == 0) {

                    // Codes match but no mobiles remain, so the row is still queued as Delete.
                    // Example: current "B", sent "B", count 0.
                    dataRow[(int)_EField.SEND_QRCODE_UPDATE_KBN] = (int)TcpCommandClient.PngUploadMode.Delete;
                    SetStatus(termInfo.TERM_NO_CD, _TermStatus.REQUIRE_UPDATE);
                    continue;
                }

                // Codes match and mobiles exist, so the terminal already has the current code: the
                // row is greyed and marked updated, and although Update mode is stored, Form_Load
                // never auto-selects it.
                gdBase.GetCellRange(gdBase.Rows.Count - 1, 0).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                dataRow[(int)_EField.SEND_QRCODE_UPDATE_KBN] = (int)TcpCommandClient.PngUploadMode.Update;
                SetStatus(termInfo.TERM_NO_CD, _TermStatus.UPDATED);
            }
        }
        #endregion

        #region ベントハンドラ―
        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <param name="errorMsg">エラーメッセージ</param>
        /// <returns>正常ならTrue、異常ならFalse</returns>
        private bool IsInputValid(ref string errorMsg) {

            // Stops at the first ticked row; a row counts as ticked only when its column 0 text is
            // exactly "True".
            var check = false;

            for (var rowIdx = 0; rowIdx < gdBase.Rows.Count; rowIdx++) {

                if (gdBase.Rows[rowIdx][0].ToString().Equals("True")) {
                    check = true;
                    break;
                }
            }

            if (!check) {
                // errorMsg is written only on failure, so a caller must give it a starting value
                // of its own.
                errorMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_TERM_NOT_SELECTED");
                return false;
            }

            return true;
        }
        #endregion

        #region 更新したときの処理

        private async Task UpdateRoomAuthCodeAsync(SQLiteConnection sqlConn, AWSServerClient awsClient, Form progressDialog) {
            // Cleared first so that a message left from an earlier call is not shown again.
            _errMessage = "";

            // 通信量が多い場合にプログレスバーにメッセージが表示されてないとユーザーが混乱するので非同期で処理する。
            var progressDialogTask = progressDialog.ShowDialogAsync();

            // The dialog is shown before this try, so the finally below always disposes it and
            // awaits its task, even when the property lookup or the cloud call throws.
            try {
                // 物件情報を取得する。
                int awsPropertyId;
                GetRoomAuthCodeResponse authCodes;
                try {

                    // Uses the property id of the first M_THING row; First throws when the table
                    // is empty, and the catch reports that like any other failure.
                    awsPropertyId = sqlConn.SelectFetchToNewInstances<M_THING>().First().AWS_PROPERTY_ID;
                    var roomList = sqlConn.SelectFetchToNewInstances<M_ROOM>();
                    // Asks the cloud client for the codes of every room id in M_ROOM in one call.
                    authCodes = await awsClient.GetRoomAuthCodeAsync(awsPropertyId, roomList.Select(x => x.ROOM_ID).ToList());

                    // 室認証コードを更新する。
                    SQLCommon.Transaction(sqlConn, (_, trans) => {
                        // Response entries whose room id is not in M_ROOM are ignored, and rooms
                        // that the response does not mention keep their stored code.
                        foreach (var pair in authCodes.Data) {
                            var room = roomList.FirstOrDefault(x => x.ROOM_ID == pair.RoomID);
                            if (room != null) {
                                room.AWS_ROOM_AUTH_CODE = pair.RoomAuthCode;
                                room.Update(sqlConn);
                            }
                        }

                        // Commits once every matching room has been written.
                        trans.Commit();
                    });
                    // Set only after the commit returns; the constructor adds grid rows only when
                    // this is true.
                    _isGetRoomAuthCode = true;
                }
                catch (Exception ex) {
                    AppCommon.Logger.Error(ex, ex.Message);
                    // Kept for the constructor, which shows it once the grid is built; the
                    // exception is not rethrown.
                    _errMessage = ex.Message;
                }
            }
            finally {
                // プログレスバーを消去する。
                if (progressDialog.InvokeRequired) {
                    // The dialog may belong to another thread, so it is disposed through Invoke
                    // when this code is not running on that thread.
                    progressDialog.Invoke(new MethodInvoker(() => {
                        progressDialog.Dispose();
                    }));
                }
                else {
                    progressDialog.Dispose();
                }
                // Waits for the task returned by ShowDialogAsync after disposal, so this method
                // completes only after that task has.
                await progressDialogTask;
            }
        }

        /// <summary>
        /// フォームを読み込んだときのイベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private async void Form_Load(object sender, EventArgs e) {

            // A manually opened list does nothing on load; the user ticks rows and presses the
            // button instead.
            if (_autoUpdate) {

                var updateCount = 0;
                // Starts at 1 to skip the single header row left by _GridDataSetup.
                for (var i = 1; i < gdBase.Rows.Count; i++) {

                    // 編集状態で、更新の必要がある子機と判定されているなら選択状態にする。
                    if (gdBase.GetCellRange(i, 0).StyleDisplay.BackColor == SSConst.m_ColorEditable && // 押下可能であれば
                        gdBase.Rows[i][(int)_EField.SEND_QRCODE_STATUS].ToString().Equals(SSConstLanguage.LanguageData.Get("MSG_STAT_REQUIRE_UPDATE"))) {//更新が必要なら
                        // Ticks only rows whose tick cell is editable-coloured and whose status
                        // text equals the localized REQUIRE_UPDATE message, so greyed rows and
                        // rows needing association are never sent automatically.
                        gdBase.Rows[i][0] = "True";
                        updateCount += 1;
                    }
                }
                //自動更新かつ更新対象がなければメッセージを出して何もしない。
                if (updateCount > 0) {
                    // Exceptions are caught here because Form_Load is async void; the loading form
                    // is closed in case the failure came after ShowLoadingForm.
                    try {
                        await SendQrCode();
                    }
                    catch (Exception ex) {
                        await CloseLoadingForm();
                        AppCommon.Logger.Error(ex);
                        // QR送信が失敗しました。
                        SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_ERR_QRCODE_SEND"));
                    }
                }
                else {
                    // With auto update on and no row needing an update, a completion message
                    // reports the QR codes as current and no send starts.
                    SSCommon.MessageComplete(SSConstLanguage.LanguageData.Get("MSG_TERM_QR_IS_UP_TO_DATE"));
                }

            }
        }

        /// <summary>
        /// QRコードを送信する。
        /// </summary>
        /// <returns></returns>
        private async Task SendQrCode() {

            AddressFamily communicationMethod;
            // Only the exact setting text "IPv6" selects IPv6 addresses; any other value,
            // including an empty one, falls back to IPv4.
            if (MainDataList.SystemData.Transmission == "IPv6") {
                communicationMethod = AddressFamily.InterNetworkV6;
            }
            else {
                communicationMethod = AddressFamily.InterNetwork;
            }

            // 子機を初期化する。
            var termList = CreateQrCodeSendTermList(communicationMethod);

            // タスクを開始する
            var qrCodeSender = new QrCodeSender();
            // Status events from the sender are passed through SendTaskStatusChanged, which
            // updates each row's progress column on the form's thread.
            qrCodeSender.QrImageSendTaskStatusChanged += SendTaskStatusChanged;

            // テンポラリファイルを設定する
            qrCodeSender.TempDirectory = SupportToolPath.ThingTempDirectoryPath;
            // The SFTP private key is read from an id_rsa file in the application base directory.
            qrCodeSender.SftpPrivateKeyFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\id_rsa";

            // The loading form stays up for the whole upload and is closed before the database is
            // touched; each caller's catch closes it again if anything throws.
            ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

            // QRコードの送信
            var response = await qrCodeSender.UpdateQrImageAsync(termList, MainDataList.SupportData.PicturefileUlThreadMax);

            await CloseLoadingForm();

            // データベースに端末が送信済みの室認証コードを登録する
            using (var connection = SQLCommon.OpenDataBese(true)) {

                // Only terms sent successfully are written back; failed ones keep their old sent
                // code, so they still show as needing an update on the next load.
                foreach (var term in response) {

                    if (term.Status == QrCodeSender.QrImageSendStatus.UpdateSuccessful) {

                        try {
                            // Each term is handled in its own try, so a failed lookup or write is
                            // logged and the remaining terms are still recorded.
                            var m_term = connection.SelectFetchToNewInstances<M_TERM>("TERM_NO_CD = @TERM_NO_CD", null, null, new SQLiteParameter("@TERM_NO_CD", term.TermInfo.TermNo)).FirstOrDefault();

                            if (term.TermInfo.Mode == TcpCommandClient.PngUploadMode.Update) {
                                // Update mode records the code just sent, and Delete mode records
                                // an empty code. Example: sending code "B" in Update mode stores
                                // "B", so the next load finds the current and sent codes equal.
                                m_term.REFECTED_AWS_ROOM_AUTH_CODE = term.TermInfo.RoomAuthCode;
                            }
                            else {
                                m_term.REFECTED_AWS_ROOM_AUTH_CODE = "";
                            }

                            m_term.Update(connection);

                            // Changes the grid status at once, so the row reads as updated without
                            // reloading.
                            SetStatus(m_term.TERM_NO_CD, _TermStatus.UPDATED);
                        }
                        catch (Exception ex) {
                            AppCommon.Logger.Error(ex, ex.Message);
                        }
                    }
                }
            }

            // 送信に失敗した子機があればエラーメッセージ、なければ完了メッセージを表示する。
            if (response.Any(x => x.Status != QrCodeSender.QrImageSendStatus.UpdateSuccessful)) {
                // Any term whose send status is not UpdateSuccessful turns the final message into
                // an error, even when other terms succeeded; database write failures above are
                // only logged.
                SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_ERR_QRCODE_SEND"));
            }
            else {
                SSCommon.MessageComplete(SSConstLanguage.LanguageData.Get("MSG_COMP_QRCODE_SEND"));
            }
        }

        /// <summary>
        /// QRコード送信ボタン押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="index">インデックス</param>
        private async void SendQRCode_Click(object sender, int index) {

            try {

                // 入力チェック
                string errMsg = "";
                // errMsg starts empty and is filled by IsInputValid only when no row is ticked.
                if (!IsInputValid(ref errMsg)) {
                    SSCommon.MessageError(errMsg);
                    return;
                }

                // QRコードを送信する
                await SendQrCode();
            }
            catch (Exception ex) {
                // SendQRCode_Click is async void, so every failure is caught here; the loading
                // form is closed in case SendQrCode left it open.
                await CloseLoadingForm();
                AppCommon.Logger.Error(ex);
                // QR送信が失敗しました。
                SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_ERR_QRCODE_SEND"));
            }
        }

        /// <summary>
        /// QRコード送信タスクステータスが変更された時のイベントハンドラ
        /// </summary>
        /// <param name="termInfo">QRコードを送信した子機の情報</param>
        private void SendTaskStatusChanged(QrCodeSender.SendTaskStatus termInfo) {

            // The sender raises this on its tasks' threads; the grid is changed on the screen's
            // thread.
            if (InvokeRequired) {
                // Invoke re-enters this handler on the form's thread and blocks the sender's
                // thread until the row update is done.
                Invoke(new MethodInvoker(() => SendTaskStatusChanged(termInfo)));
                return;
            }

            AppCommon.Logger.Info("------------------------------------------");
            AppCommon.Logger.Info("QR Code Send Task Status Changed.");
            AppCommon.Logger.Info($"TermNo={termInfo.TermInfo.TermNo}, Status={termInfo.Status.ToString()}");
            if (termInfo.Status == QrCodeSender.QrImageSendStatus.Error) {
                // An Error status also logs its inner exception at info level; the row is still
                // updated below.
                AppCommon.Logger.Info(termInfo.InnerException, "Task has Exception.");
            }

            try {
                // Events for a term number that has no grid row are ignored.
                int rowIdx = GetRowIndex(termInfo.TermInfo.TermNo);
                if (rowIdx == -1) {
                    return;
                }

                switch (termInfo.Status) {
                    case QrCodeSender.QrImageSendStatus.Executing:
                        gdBase.SetData(rowIdx, (int)_EField.SEND_QRCODE_UPDATE_STATUS, SSConstLanguage.LanguageData.StGridExec);
                        gdBase.GetCellRange(rowIdx, (int)_EField.SEND_QRCODE_UPDATE_STATUS).StyleNew.ForeColor = StatusCommon.ColorDefault;
                        break;
                    case QrCodeSender.QrImageSendStatus.UpdateSuccessful:
                        gdBase.SetData(rowIdx, (int)_EField.SEND_QRCODE_UPDATE_STATUS, SSConstLanguage.LanguageData.StGridFin);
                        gdBase.GetCellRange(rowIdx, (int)_EField.SEND_QRCODE_UPDATE_STATUS).StyleNew.ForeColor = StatusCommon.ColorFin;
                        break;
                    default:
                        // Every status other than Executing and UpdateSuccessful, including Error,
                        // is shown as a failure.
                        gdBase.SetData(rowIdx, (int)_EField.SEND_QRCODE_UPDATE_STATUS, SSConstLanguage.LanguageData.StGridFailure);
                        gdBase.GetCellRange(rowIdx, (int)_EField.SEND_QRCODE_UPDATE_STATUS).StyleNew.ForeColor = StatusCommon.ColorFailure;
                        break;
                }
            }
            catch (Exception ex) {
                // Grid failures are only logged, so the handler does not throw back into the
                // sender through Invoke.
                AppCommon.Logger.Error(ex);
            }
        }

        /// <summary>
        /// グリッドの行番号を取得する。
        /// </summary>
        /// <param name="termNo">子機番</param>
        /// <returns>グリッドの行番号</returns>
        private int GetRowIndex(string termNo) {
            // Linear search over the data rows starting at the first non-fixed row; the first row
            // with a matching term number wins, and -1 means none matched.
            for (var i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++) {

                // Converts the cell with SSCommon.TryParseString, the same conversion
                // CreateQrCodeSendTermList applies to the same column.
                string p_TermNo = SSCommon.TryParseString(gdBase.GetData(i, (int)_EField.SEND_QRCODE_TERM_NO_CD));
                if (termNo == p_TermNo) {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 端末のステータスを設定する。
        /// </summary>
        /// <param name="termNo">端末の番号</param>
        /// <param name="status">ステータス</param>
        private void SetStatus(string termNo, _TermStatus status) {

            // Relies on the row for termNo already existing; every caller passes the number of a
            // row already added to the grid.
            var rowIndex = GetRowIndex(termNo);
            var row = gdBase.Rows[rowIndex];

            // The status text is also read back as state: Form_Load compares it with the
            // REQUIRE_UPDATE text to decide which rows to tick.
            switch (status) {
                case _TermStatus.UPDATED:
                    row[(int)_EField.SEND_QRCODE_STATUS] = SSConstLanguage.LanguageData.Get("MSG_STAT_UPDATED");
                    // UPDATED is drawn in the finished colour; both states that still need work
                    // use the failure colour.
                    gdBase.GetCellRange(rowIndex, (int)_EField.SEND_QRCODE_STATUS).StyleNew.ForeColor = StatusCommon.ColorFin;
                    break;
                case _TermStatus.REQUIRE_ASSOCIATION:
                    row[(int)_EField.SEND_QRCODE_STATUS] = SSConstLanguage.LanguageData.Get("MSG_STAT_REQUIRE_ASSOSIATION");
                    gdBase.GetCellRange(rowIndex, (int)_EField.SEND_QRCODE_STATUS).StyleNew.ForeColor = StatusCommon.ColorFailure;
                    break;
                case _TermStatus.REQUIRE_UPDATE:
                    row[(int)_EField.SEND_QRCODE_STATUS] = SSConstLanguage.LanguageData.Get("MSG_STAT_REQUIRE_UPDATE");
                    gdBase.GetCellRange(rowIndex, (int)_EField.SEND_QRCODE_STATUS).StyleNew.ForeColor = StatusCommon.ColorFailure;
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
