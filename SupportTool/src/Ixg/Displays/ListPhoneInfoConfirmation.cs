/*
 * Shows the phone settings of every room that can use a phone, and lets the user edit, save, back
 * up, restore and print them. The constructor loads rooms, TERM_KBN 18 gateways, stored
 * T_PHONE_NUMBER rows and the unlock key, then builds one grid row per room and fills the two
 * select-panel text boxes. When the form is shown, _GetDataAsync queries each associated gateway
 * in parallel, writes the answers into the shared ListItem objects, reconciles T_PHONE_NUMBER in
 * _DoUpdatePhoneNumber and repaints the grid from the reloaded table. Grid rows map back to
 * ListItem objects by building and room code, and the PDF step also relies on rows keeping the
 * order they were added in. DoSave writes edited rows and the panel text in one transaction and
 * marks changed numbers as not yet uploaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static SupportTool.Commons.MessageCommon;
using static SupportTool.Commons.SSCommon;
using static SupportTool.Ixg.Controls.IxgC1FlexGridExtensions;
using QuaviLin.Entities.Setting;
using System.Linq;
using DravoDex.Net.System.Data.SQLite;
using System.Security.Cryptography;
using System.Text;
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using SupportTool.Ixg.Models;
using SupportTool.Sql;
using SupportTool.Transmissions;
using System.Data.SQLite;
using System.Threading.Tasks;
using System.IO;
using QuaviLin.Network.TcpCommand.Cmd;
using Language = SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// Grid screen whose rows are the rooms in _roomList; the caution texts come from ICautionList
    /// through _CautionListSet, and saving is driven through the DoSave override.
    /// </summary>
    public class ListPhoneInfoConfirmation : IxgListBase, Forms.ICautionList
    {
        /// <summary>
        /// カラムグリッド列挙型
        /// </summary>
        private enum _EField : int
        {
            /// <summary>
            /// Grid columns are addressed by these names and also by their ordinal, as _GridToRoom
            /// and _NOT_MASK_INDEX do, so the order of members fixes the column positions; column 0
            /// is the check column read by the PDF output.
            /// </summary>
            PHONE_INFO_PDF_OUTPUT,
            PHONE_INFO_TOU_NO_CD,
            PHONE_INFO_ROOM_NO_CD,
            PHONE_INFO_ROOM_NM,
            /// <summary>
            /// Ordinal 4 is the phone number column that _NOT_MASK_INDEX addresses by position; its
            /// cell holds the plain number, and BaseGrid_OwnerDrawCell masks it only when drawing.
            /// </summary>
            PHONE_INFO_PHONE_REGISTER,
            PHONE_INFO_PHONE_STATUS,
            PHONE_INFO_IVR_PASS,
            PHONE_INFO_IVR_ONETIME_PASS,
            PHONE_INFO_GWA_NM,
            PHONE_INFO_GWA_PHONE_NUMBER,
        }

        /// <summary>
        /// Column position of PHONE_INFO_PHONE_REGISTER; if _EField is reordered this value must
        /// move with it.
        /// </summary>
        private const int _NOT_MASK_INDEX = 4;
        /// <summary>
        /// Number of distinct backup timestamps kept in T_PHONE_NUMBER_BACKUP;
        /// _DeleteOverLimitNumData keeps one less than this so the new backup brings the count back
        /// to it.
        /// </summary>
        private const int _BACKUP_MAX_COUNT = 5;
        /// <summary>
        /// A leading "+" is accepted in an entered number; HasInputErr rejects this symbol anywhere
        /// after the first character.
        /// </summary>
        private const string _INTERNATIONAL_DIALING_PREFIX_SYMBOL = "+";

        /// <summary>
        /// In-memory state of one room, shared by the fetch, grid, backup and PDF code; phone
        /// numbers are held encrypted, and the Is...Retrieved flags record what the latest gateway
        /// fetch delivered.
        /// </summary>
        public class ListItem
        {
            public M_ROOM RoomData { get; set; }
            public string TouNo { get; set; }
            public bool IsRoomDataRetrieved { get; set; }
            public bool IsPhoneNumDataRetrieved { get; set; }
            public bool CanInstallPhone { get; set; }
            /// <summary>
            /// The getter decrypts GwaPhoneNum and the setter encrypts into it, so assigning
            /// string.Empty here stores an encrypted empty value rather than an empty string.
            /// </summary>
            public string GwaPhoneNumDisplay
            {
                get => QuaviLin.Security.IxCmdEncryptor.DecryptString(GwaPhoneNum);
                set => GwaPhoneNum = QuaviLin.Security.IxCmdEncryptor.EncryptString(value);
            }
            /// <summary>
            /// PhoneNumberEncrypt wraps the value in IxCmdEncryptor first and DPAPI second, and
            /// PhoneNumberDecrypt peels them off in the opposite order, so an unset number still
            /// decrypts to an empty string.
            /// </summary>
            public string PhoneNum { get; set; } = PhoneNumberEncrypt(string.Empty);
            public string IvrPass { get; set; } = "";
            public string IvrOneTimePass { get; set; } = "";
            public string GwaNm { get; set; } = "";
            public string GwaPhoneNum { get; set; } = QuaviLin.Security.IxCmdEncryptor.EncryptString(string.Empty);

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="room"></param>
            /// <param name="term"></param>
            public ListItem(M_ROOM room, List<M_TERM> term)
            {

                RoomData = room;
                // TouDic must contain the room's TOU_ID, or the indexer throws and the
                // constructor's catch reports it.
                TouNo = SystemDataList.TouDic[room.TOU_ID].TOU_NO_CD;
                // A GWA_ID of zero or less means the room has no gateway, and GwaNm keeps its
                // empty default.
                if (room.GWA_ID > 0)
                {
                    GwaNm = term.First(x => x.TERM_ID == room.GWA_ID)?.TERM_NM;
                }
            }
        }

        /// <summary>
        /// One gateway from the TERM_KBN 18 query. IsAssociated and TermFirmVersion are fixed when
        /// the object is built; the communication result and PhoneInfoStatus are reset at the start
        /// of each fetch and written by the worker thread handling that gateway.
        /// </summary>
        private sealed class GwaItem
        {
            public M_TERM Gwa { get; }
            public bool IsAssociated { get; }
            public bool IsSuccessTermCommunication { get; set; }
            public QuaviLin.SupportTool.EPhoneInfoStatus PhoneInfoStatus { get; set; } = QuaviLin.SupportTool.EPhoneInfoStatus.Unknown;
            public Transmissions.TermFirmVersionInfo TermFirmVersion { get; }

            public GwaItem(M_TERM gwa)
            {
                Gwa = gwa;
                // TerminalBaseList must hold an entry for the gateway's TERM_NO_CD; the
                // association state read here is what decides whether the gateway is queried at
                // all.
                IsAssociated = MainDataList.TerminalBaseList[gwa.TERM_NO_CD].IsAssociated();
                TermFirmVersion = new Transmissions.TermFirmVersionInfo(
                    gwa.TERM_NO_CD,
                    MainDataList.TerminalBaseList[gwa.TERM_NO_CD].Ipv4AddressOrIpv6AddressOrHostNameGet(),
                    (QuaviLin.IxgConsts.EDeviceKbn)gwa.TERM_KBN);
            }
        }

        /// <summary>
        /// RoomList
        /// </summary>
        private List<ListItem> _roomList { get; set; }

        /// <summary>
        /// Gwalist
        /// </summary>
        private List<GwaItem> _GwaList { get; set; }

        /// <summary>
        /// PhoneNumberList
        /// </summary>
        private List<T_PHONE_NUMBER> _PhoneNumberList { get; set; }

        /// <summary>
        /// 電話機ロックキー確認選択パネル
        /// </summary>
        private Controls.IxgSelectPanelPhoneInfoConfirmation _selectPanel = new Controls.IxgSelectPanelPhoneInfoConfirmation();

        /// <summary>
        /// 全データ取得成功フラグ
        /// </summary>
        private bool _IsAllDataRetrieved;

        /// <summary>
        /// PhoneUnlockKey
        /// </summary>
        private T_PHONE_UNLOCK_KEY _phoneUnlockKey { get; set; }

        /// <summary>
        /// Guards _SetPhoneInfo, which runs on several Parallel.ForEach threads at once, because a
        /// gateway can write to rooms linked to another gateway.
        /// </summary>
        private object _lockObject = new object();

        /// <summary>
        /// 初期化
        /// </summary>
        public ListPhoneInfoConfirmation(SQLiteConnection sqlConn)
        {
            // Any failure while building is logged and shown instead of thrown, so the form can
            // still open with a partly filled grid; EndUpdate in finally balances the BeginUpdate
            // below.
            try
            {
                InitializeComponent();

                this.FontInit();
                // The panel must be wired before the grid is set up, and _DataLoad must run before
                // _GridDataSetup and SelectPanelDataSetUp, since both read the lists and the
                // unlock key it loads.
                _InitializeSelectPanel();

                _DataLoad(sqlConn);

                gdBase.BeginUpdate();
                _GridSetup();
                _GridDataSetup();
                SelectPanelDataSetUp();
                _GridSetupComplete(gdBase, null, null, null);
                // The grid is in OwnerDraw mode, so this handler runs for every cell and masks the
                // phone number column.
                gdBase.OwnerDrawCell += BaseGrid_OwnerDrawCell;

                _CautionListSet(new[] {
                    Language.LanguageData.Get("PHONE_INFO_LBL_PHONE_NUM_BACKUP_ANNOTATION"),
                    Language.LanguageData.Get("PHONE_INFO_LBL_PHONE_UNLOCK_KEY_CHANGE_ANNOTATION"),
                    Language.LanguageData.Get("PHONE_INFO_LBL_PHONE_UNLOCK_KEY_ANNOTATION")
                });
                // The check column is listed so that ticking a row for PDF output does not count
                // as an edit.
                gdBase.NotEditFlagUpdateColNameList = new List<string>() { $"{_EField.PHONE_INFO_PDF_OUTPUT}" };
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e, e.Message);
                MessageError(e.Message);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// データ読み込み
        /// </summary>
        /// <param name="sqlConn">SQLiteConnection</param>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // TERM_KBN 18 selects the terms treated as gateways; the same list feeds ListItem for
            // gateway names and GwaItem for communication.
            var gwaList = sqlConn.SelectFetchToNewInstances<M_TERM>($"{nameof(M_TERM.TERM_KBN)} IN (18)");
            _PhoneNumberList = sqlConn.SelectFetchToNewInstances<T_PHONE_NUMBER>();
            // At most one unlock key row is used; with none the field stays null, and DoSave
            // inserts a row on the next save.
            _phoneUnlockKey = sqlConn.SelectFetchToNewInstances<T_PHONE_UNLOCK_KEY>().FirstOrDefault();

            // Only rooms whose ROOM_KBN allows a phone get a ListItem, and the grid later gets one
            // row per item in this order.
            _roomList = SystemDataList.RoomList
                .Where(x => QuaviLin.Commons.Room.CanUsePhoneRoom((QuaviLin.IxgConsts.ERoomKbn)x.ROOM_KBN))
                .Select(x => new ListItem(x, gwaList))
                .ToList();
            _GwaList = gwaList.Select(x => new GwaItem(x)).ToList();
        }

        /// <summary>
        /// グリッド設定
        /// </summary>
        private void _GridSetup()
        {
            // Columns are created from the enum names in ordinal order; the third list names every
            // column except the check column and the phone number column, which are the two that
            // _SetEditable and DoSave work with.
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 0,
                new[] { $"{_EField.PHONE_INFO_TOU_NO_CD}", $"{_EField.PHONE_INFO_ROOM_NO_CD}", $"{_EField.PHONE_INFO_ROOM_NM}", $"{_EField.PHONE_INFO_PHONE_STATUS}", $"{_EField.PHONE_INFO_IVR_PASS}", $"{_EField.PHONE_INFO_IVR_ONETIME_PASS}", $"{_EField.PHONE_INFO_GWA_NM}", $"{_EField.PHONE_INFO_GWA_PHONE_NUMBER}" }
            );
        }

        /// <summary>
        /// グリッドデータ設定
        /// </summary>
        private void _GridDataSetup()
        {
            // One row per room in _roomList order; _PdfOutput maps rows back by position, so rows
            // must not be added or reordered elsewhere.
            foreach (var room in _roomList)
            {
                var row = gdBase.Rows.Add();
                row[$"{_EField.PHONE_INFO_TOU_NO_CD}"] = room.TouNo;
                row[$"{_EField.PHONE_INFO_ROOM_NO_CD}"] = room.RoomData.ROOM_NO_CD;
                row[$"{_EField.PHONE_INFO_ROOM_NM}"] = room.RoomData.ROOM_NM;
                // IVR fields show the not-executed marker until _ShowPhoneInfo runs after a fetch.
                row[$"{_EField.PHONE_INFO_IVR_PASS}"] = Language.LanguageData.StGridNotExec;
                row[$"{_EField.PHONE_INFO_IVR_ONETIME_PASS}"] = Language.LanguageData.StGridNotExec;
                row[$"{_EField.PHONE_INFO_GWA_NM}"] = room.GwaNm;
                row[$"{_EField.PHONE_INFO_GWA_PHONE_NUMBER}"] = room.GwaPhoneNumDisplay;
                // Rooms with PHONE_USE_KBN 0 are shown as not registered, with the phone cell
                // coloured as not editable; _ShowPhoneInfo keeps that status by skipping such
                // rows.
                if (room.RoomData.PHONE_USE_KBN == 0)
                {
                    row[$"{_EField.PHONE_INFO_PHONE_STATUS}"] = Language.LanguageData.StNotRegister;
                    gdBase.GetCellRange(row.Index, _NOT_MASK_INDEX).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                // Every row starts with the check column disabled; only a successful fetch in
                // _ShowPhoneInfo can enable it.
                _SetEditable(row.Index, false);
            }
        }

        /// <summary>
        /// 選択パネルの初期化
        /// </summary>
        private void _InitializeSelectPanel()
        {
            // Buttons 0 to 3 are dispatched by index in _SelectPanelButtonClick.
            _selectPanel.ButtonClick += _SelectPanelButtonClick;
            // Leaving either text box re-evaluates the edit flag against the stored unlock key
            // texts.
            _selectPanel._textBoxList[0].Leave += SelectPanelTextboxLeave;
            _selectPanel._textBoxList[1].Leave += SelectPanelTextboxLeave;
            SelectPanelPartsList = new List<Controls.IxgSelectPanelPartsBase> { _selectPanel };
        }

        /// <summary>
        /// 選択パネルの画面表示時にデータ取得
        /// </summary>
        private void SelectPanelDataSetUp()
        {
            // Shows the stored contact texts decrypted; the null-conditional passes null through
            // when no unlock key row exists.
            _selectPanel._textBoxList[0].Text = DecryptDPAPIUtil.Decrypt(_phoneUnlockKey?.CONTACT_OUTPUT1_CIPHER_TEXT);
            _selectPanel._textBoxList[1].Text = DecryptDPAPIUtil.Decrypt(_phoneUnlockKey?.CONTACT_OUTPUT2_CIPHER_TEXT);
        }

        #region フォーム Shown
        /// <summary>
        /// フォーム Shown
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private async void _ListPhoneInfoConfirmation_Shown(object sender, EventArgs e)
        {
            // async void handler: an exception that escaped here would reach the UI message loop,
            // so every failure is logged and shown instead.
            try
            {
                // ConfigureAwait(true) keeps the rest of the fetch on the UI thread, which it
                // needs for the grid and the dialogs.
                await _GetDataAsync().ConfigureAwait(true);
            }
            catch (Exception exp)
            {
                AppCommon.Logger.Error(exp, exp.Message);
                MessageError(exp.Message);
            }
        }
        #endregion

        #region パネルボタンクリック
        /// <summary>
        /// パネルボタンクリック
        /// </summary>
        /// <param name="index">配列インデックス</param>
        private async void _SelectPanelButtonClick(object sender, int index)
        {
            try
            {
                // 0 re-fetches, 1 prints a PDF, 2 backs up and 3 restores; any other index does
                // nothing.
                switch (index)
                {
                    // 取得
                    case 0:
                        // SaveConfirm lets the parent form save or discard pending edits first;
                        // Cancel stops the fetch before anything is cleared.
                        using (var sqlConn = SQLCommon.ROpenDataBese())
                        {
                            if (SaveConfirm(sqlConn) == DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                        try
                        {
                            gdBase.BeginUpdate();
                            // Grid edit marks are dropped because the fetch repaints the rows, but
                            // the panel text boxes are kept, so the edit flag is rebuilt from them
                            // alone.
                            gdBase.CellsEditClear();
                            g_EditFlag = IsSelectPanelTextBoxEdit();
                        }
                        finally
                        {
                            gdBase.EndUpdate();
                        }
                        await _GetDataAsync().ConfigureAwait(true);
                        break;
                    // PDF出力
                    case 1:
                        _PdfOutput();
                        break;
                    // 電話番号バックアップ
                    case 2:
                        _PhoneNumBackup();
                        break;
                    // 電話番号復元
                    case 3:
                        _PhoneNumRestoration();
                        break;
                }
            }
            catch (Exception exp)
            {
                AppCommon.Logger.Error(exp, exp.Message);
                MessageError(exp.Message);
            }
        }
        #endregion

        #region テキストボックス Leave
        /// <summary>
        /// テキストボックス Leave
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void SelectPanelTextboxLeave(object sender, EventArgs e)
        {
            // Once the flag is set, for example by a grid edit, leaving a text box never clears
            // it, even if its text was put back.
            if (g_EditFlag)
            {
                return;
            }
            g_EditFlag = IsSelectPanelTextBoxEdit();
        }
        #endregion

        #region 取得
        /// <summary>
        /// データ取得処理
        /// </summary>
        private async Task _GetDataAsync()
        {
            // Assumed true at the start; any gateway that cannot be read clears it in
            // _PhoneInfoGet, and _DoUpdatePhoneNumber deletes stored numbers only while it is
            // still true.
            _IsAllDataRetrieved = true;

            using (var sqlConn = SQLCommon.ROpenDataBese())
            {
                // Only associated gateways are queried; rooms under unassociated gateways keep
                // their stored data.
                var gwaTermList = _GwaList.Where(x => x.IsAssociated).ToArray();

                // The progress dialog starts modally through ShowDialogAsync; Task.Yield returns
                // to the message loop once so it can appear before the blocking firmware query
                // begins.
                using (var connectingDialog = CreateShowDialog(Language.LanguageData.Get("MSG_GET_PHONE_INFO"), MsgTrans))
                {
                    // フォーム表示（ShowDialog）
                    var connectingDialogTask = connectingDialog.ShowDialogAsync();
                    await Task.Yield();

                    // A firmware query failure is only logged; a gateway left without a version is
                    // then counted as not retrieved in _PhoneInfoGet.
                    try
                    {
                        // ファームウェア情報取得
                        TermFirmVersion.Get(gwaTermList.Select(x => x.TermFirmVersion).ToList(), TimeSpan.FromMilliseconds(MainDataList.SupportData.iBroadCastWaitTime));
                    }
                    catch (Exception e)
                    {
                        AppCommon.Logger.Error(e);
                    }

                    // Order matters: the device data is collected, reconciled into T_PHONE_NUMBER
                    // and the list reloaded, and only then is the grid drawn from that list.
                    await _RunGetPhoneInfoAsync(gwaTermList).ConfigureAwait(true);
                    _DoUpdatePhoneNumber(sqlConn);
                    _ShowPhoneInfo();

                    // Closing the dialog ends ShowDialogAsync; awaiting its task afterwards lets
                    // the modal loop finish before the completion message.
                    connectingDialog.Dispose();
                    await connectingDialogTask;
                }
            }
            MessageComplete(Language.LanguageData.Get("MSG_COMP_GET_PHONE_INFO"));

            // When any room received a non-empty number, the user is offered a backup;
            // _PhoneNumBackup asks first and does nothing unless the answer is Yes.
            if (_roomList.Any(x => !string.IsNullOrEmpty(PhoneNumberDecrypt(x.PhoneNum))))
            {
                _PhoneNumBackup();
            }
        }

        /// <summary>
        /// ダイヤルに端末から電話番号情報取得を実行します。
        /// </summary>
        /// <param name="gwaTermList">電話番号取得対象ゲートウェイ、端末玄関子機リスト</param>
        private async Task _RunGetPhoneInfoAsync(IReadOnlyCollection<GwaItem> gwaTermList)
        {
            // Phone numbers are cleared for every room once, not per gateway, because a gateway
            // also reports numbers for rooms linked to other gateways, and those must survive
            // other gateways' resets.
            _PhoneNumInit();
            // Parallel.ForEach blocks until all gateways finish, so it runs inside Task.Run to
            // keep the UI thread free; a failure in one gateway is caught here and does not stop
            // the others.
            await Task.Run(() => Parallel.ForEach(gwaTermList, term =>
            {
                term.IsSuccessTermCommunication = false;
                term.PhoneInfoStatus = QuaviLin.SupportTool.EPhoneInfoStatus.Unknown;

                try
                {
                    // Clears the fields of this gateway's linked rooms before asking, so a failed
                    // read cannot leave values from an earlier fetch on screen.
                    _RoomInit(term.Gwa);
                    _PhoneInfoGet(term);
                }
                catch (Exception e)
                {
                    AppCommon.Logger.Error(e, $"TermNo[{term.Gwa.TERM_NO_CD}]: Get phone info failure.");
                    // Clears again, dropping whatever part of this gateway's room data had already
                    // been written before the exception.
                    _RoomInit(term.Gwa);
                }
            }));
        }

        /// <summary>
        /// ダイヤルから電話番号情報取得
        /// </summary>
        /// <param name="term">端末情報</param>
        private void _PhoneInfoGet(GwaItem term)
        {
            // Stays empty until the path has passed the containment check, so the finally block
            // deletes only a file inside the temp directory.
            string downloadFilePath = string.Empty;

            try
            {
                var termNoCd = term.Gwa.TERM_NO_CD;
                var network = new NetworkCommon();
                // Without a firmware version the gateway cannot be judged, so the whole fetch
                // counts as incomplete.
                if (!term.TermFirmVersion.HasFirmwareVersion())
                {
                    _IsAllDataRetrieved = false;
                    return;
                }

                // Gateways that fail this check are skipped without marking the fetch incomplete;
                // IsSuccessTermCommunication stays false and PhoneInfoStatus stays Unknown for
                // them.
                if (!term.TermFirmVersion.IsPhase1ATerm())
                {
                    return;
                }

                var ipAddress = term.TermFirmVersion?.IpAddressOrHostName;
                var phoneInfoGetReqCmd = new IxCmdPhoneInfoGetReq();

                // The response names a file that the gateway prepared; a failed exchange clears
                // the completeness flag and throws to the caller's catch.
                if (!network.TcpCmdSendAndReceiveRetry(out IxCmdPhoneInfoGetRes phoneInfoGetResCmd,
                                                       termNoCd,
                                                       ipAddress,
                                                       phoneInfoGetReqCmd))
                {
                    _IsAllDataRetrieved = false;
                    throw new IxCmdResultValueException($"TermNo[{termNoCd}]", phoneInfoGetResCmd);
                }

                var imageFileName = phoneInfoGetResCmd.JsonFileName;

                // The per-terminal hidden directory is recreated, so each gateway downloads into
                // its own empty folder and parallel gateways do not collide.
                var srcHiddenDirPath = SupportToolPath.ThingTempTermDirectoryPath(termNoCd);
                SupportToolPath.HiddenDirectoryReCreate(srcHiddenDirPath);

                var combinedFilePath = Path.Combine(srcHiddenDirPath, imageFileName);
                // The file name comes from the device; Path.Combine returns the second part
                // unchanged if it is rooted, and ".." segments could climb out, so the full path
                // is checked before any file is written or deleted.
                if (!_IsPathInsideDirectory(srcHiddenDirPath, combinedFilePath))
                {
                    _IsAllDataRetrieved = false;
                    throw new InvalidDataException($"TermNo[{termNoCd}]: Invalid file name.");
                }
                downloadFilePath = combinedFilePath;

                var sDeviceType = term.Gwa.TERM_KBN.ToString();
                var sKeyName = MainDataList.DeviceTypes[sDeviceType].KeyName;
                short nFileSerialNo = 0;
                var szBuildingInstallationErrorDetectLog = string.Empty;
                var szPbInfoErrorDetectLog = string.Empty;
                var szIxInfoErrorDetectLog = string.Empty;

                // Downloads the named file over FTP into downloadFilePath; the ref logs and serial
                // number are required by the call and are not read afterwards.
                var ftpResult = new FTPCommon().DownloadFileFTP(
                    imageFileName, downloadFilePath, termNoCd, sKeyName,
                    null, null, ref szBuildingInstallationErrorDetectLog,
                    ref szPbInfoErrorDetectLog, ref szIxInfoErrorDetectLog,
                    ipAddress, false, ref nFileSerialNo,
                    IXFileTransfer.FileKind.None);

                // The finish notice is sent even when the download failed, and only then are both
                // results checked, so the gateway is told the transfer ended either way.
                var recvCmd = new IxCmdDownloadFinishNoticeReq { ImageFileName = imageFileName };
                var recvResult = network.TcpCmdSendAndReceiveRetry(out IxCmdDownloadFinishNoticeRes recvResCmd, termNoCd, ipAddress, recvCmd);
                if (!ftpResult || !recvResult)
                {
                    _IsAllDataRetrieved = false;
                    throw new IxCmdResultValueException($"TermNo[{termNoCd}]", recvResCmd);
                }

                // The parsed status is stored on the gateway; _ShowPhoneInfo enables editing and
                // shows the gateway number only for Success.
                var phoneInfo = QuaviLin.SupportTool.PhoneInfoFile.CreateFromFile(downloadFilePath);
                term.PhoneInfoStatus = phoneInfo.Status;

                // A status other than Success is only logged; communication still counts as
                // successful and the room data is still applied.
                if (phoneInfo.Status != QuaviLin.SupportTool.EPhoneInfoStatus.Success)
                {
                    AppCommon.Logger.Debug($"TermNo[{termNoCd}]: WirelessModuleInitializeError error.");
                }

                // 端末から取得した電話番号情報更新
                term.IsSuccessTermCommunication = true;
                _SetPhoneInfo(phoneInfo, term.Gwa);
            }
            finally
            {
                // The downloaded file is removed whether parsing succeeded or threw.
                if (!string.IsNullOrEmpty(downloadFilePath))
                {
                    File.Delete(downloadFilePath);
                }
            }
        }

        /// <summary>
        /// パスが指定ディレクトリ配下にあるかどうか
        /// </summary>
        /// <param name="dirPath">ディレクトリパス</param>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>ディレクトリ配下にあるかどうか</returns>
        private static bool _IsPathInsideDirectory(string dirPath, string filePath)
        {
            // The base path is normalised to end in exactly one separator, so a sibling such as
            // "...\T10\a" does not pass for directory "...\T1".
            var baseFullPath = Path.GetFullPath(dirPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(filePath);
            // Example: dir "C:\tmp\T1" and file "C:\tmp\T1\..\x.json" resolve to "C:\tmp\x.json",
            // which lacks the prefix "C:\tmp\T1\" and is rejected; the length test also rejects
            // the directory itself, and case is ignored as on Windows paths.
            return fullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase) && fullPath.Length > baseFullPath.Length;
        }

        /// <summary>
        /// 取得した電話番号をセットする。
        /// </summary>
        /// <param name="phoneInfo">端末から取得した電話情報</param>
        /// <param name="term">ゲートウェイ・端末玄関子機情報</param>
        private void _SetPhoneInfo(QuaviLin.SupportTool.PhoneInfo phoneInfo, M_TERM term)
        {
            // Several gateway threads can run this at once, and they may write to the same room
            // when one gateway reports a room linked to another.
            lock (_lockObject)
            {
                foreach (var phoneRoomInfo in phoneInfo?.RoomInfo)
                {
                    // Rooms are matched by building code and room code; rooms the device reports
                    // that are not listed here are logged and skipped.
                    var room = _roomList.FirstOrDefault(x => x.TouNo == phoneRoomInfo.BuildingNo && x.RoomData.ROOM_NO_CD == phoneRoomInfo.RoomNo);
                    if (null == room)
                    {
                        AppCommon.Logger.Debug($"TermNo[{term.TERM_NO_CD}]: TouNo[{phoneRoomInfo.BuildingNo}], RoomNo[{phoneRoomInfo.RoomNo}] NOT FOUND.");
                        continue;
                    }

                    // 端末玄関子機と紐づいていない部屋
                    if (room.RoomData.GWA_ID != term.TERM_ID)
                    {
                        // For a room linked to another gateway only the phone number is taken, and
                        // only the first reported value is kept; that room's own gateway later
                        // overwrites it below.
                        if (!room.IsPhoneNumDataRetrieved)
                        {
                            room.PhoneNum = QuaviLin.Commons.DPAPIUtil.Encrypt(phoneRoomInfo.PhoneNumber);
                            room.IsPhoneNumDataRetrieved = true;
                        }
                        continue;
                    }
                    // 端末玄関子機と紐づいている部屋
                    room.IsRoomDataRetrieved = true;

                    // The received number is stored in GwaPhoneNum directly, bypassing the
                    // encrypting setter, and GwaPhoneNumDisplay then applies DecryptString to it
                    // as received; a missing number goes through the setter as encrypted empty.
                    if (phoneInfo?.RegistrationPhoneNumber == null)
                    {
                        room.GwaPhoneNumDisplay = string.Empty;
                    }
                    else
                    {
                        room.GwaPhoneNum = phoneInfo.RegistrationPhoneNumber;
                    }
                    // Only the DPAPI layer is added here, so PhoneNumberDecrypt's outer step
                    // removes it and its inner IxCmdEncryptor step is applied to the number as the
                    // device sent it.
                    room.PhoneNum = QuaviLin.Commons.DPAPIUtil.Encrypt(phoneRoomInfo.PhoneNumber);
                    room.IsPhoneNumDataRetrieved = true;
                    room.CanInstallPhone = phoneRoomInfo.CanInstallPhone;
                    room.IvrPass = phoneRoomInfo.IvrPassword;
                    room.IvrOneTimePass = phoneRoomInfo.IvrOnetimePassword;
                }
            }
        }

        /// <summary>
        /// 取得リトライ等があり、取得できなかった時に前回取得済みの内容が
        /// 表示されてしまっていたことがあったため、_RoomListを初期化する
        /// </summary>
        /// <param name="term">ゲートウェイ端末玄関子機情報</param>
        private void _RoomInit(M_TERM term)
        {
            // 初期化する子機情報リストを取得
            var termId = term.TERM_ID;
            // Resets only rooms linked to this gateway and leaves PhoneNum alone; phone numbers
            // are reset for every room at once by _PhoneNumInit.
            foreach (var terminalBasedRoom in _roomList.Where(x => x.RoomData.GWA_ID == termId))
            {
                terminalBasedRoom.IsRoomDataRetrieved = false;
                terminalBasedRoom.GwaPhoneNumDisplay = string.Empty;
                terminalBasedRoom.CanInstallPhone = false;
                terminalBasedRoom.IvrPass = string.Empty;
                terminalBasedRoom.IvrOneTimePass = string.Empty;
            }
        }

        /// <summary>
        /// 取得リトライ等があり、取得できなかった時に前回取得済みの内容が
        /// 表示されてしまっていたことがあったため、電話番号を初期化する
        /// </summary>
        private void _PhoneNumInit()
        {
            // Stores an encrypted empty value rather than an empty string, so PhoneNumberDecrypt
            // on it yields empty and the emptiness checks in backup and fetch treat the room as
            // having no number.
            foreach (var item in _roomList)
            {
                item.PhoneNum = PhoneNumberEncrypt(string.Empty);
                item.IsPhoneNumDataRetrieved = false;
            }
        }

        /// <summary>
        /// 電話番号情報画面に表示する。
        /// </summary>
        private void _ShowPhoneInfo()
        {
            // 画面更新作成
            try
            {
                gdBase.BeginUpdate();
                // Rows from Rows.Fixed onward are data rows, five header rows being set in
                // InitializeComponent; each row is mapped back to its ListItem by building and
                // room code.
                for (var index = gdBase.Rows.Fixed; index < gdBase.Rows.Count; index++)
                {
                    var room = _GridToRoom(index);
                    // The phone number cell is filled from the T_PHONE_NUMBER list reloaded by
                    // _DoUpdatePhoneNumber, not from the device answer, so pending local edits
                    // with UPLOAD_KBN 1 stay visible.
                    var phoneNumber = _PhoneNumberList.FirstOrDefault(x => x.ROOM_ID == room.RoomData.ROOM_ID);
                    // Null when the room has no gateway or its gateway is not in the TERM_KBN 18
                    // list.
                    var gateway = _GwaList.FirstOrDefault(x => x.Gwa.TERM_ID == room.RoomData.GWA_ID);
                    // A failure in one row is reported and that row marked as failed, and the loop
                    // goes on with the next row.
                    try
                    {
                        // 電話番号 
                        gdBase.SetData(index, _NOT_MASK_INDEX, phoneNumber == null ? string.Empty : PhoneNumberDecrypt(phoneNumber.PHONE_NUMBER_CIPHER_TEXT));

                        // 編集可否制御
                        _SetEditable(index, gateway != null && gateway.PhoneInfoStatus == QuaviLin.SupportTool.EPhoneInfoStatus.Success && room.CanInstallPhone);

                        // IVRパスワード
                        // IVR一時通知パスワード
                        var ivrPass = room.IvrPass;
                        // IVR cells: no gateway, or data read but phone not installable, gives the
                        // not-executed marker; a linked room that got no data gives the failure
                        // marker; otherwise the received passwords are shown.
                        var ivrOneTimePass = room.IvrOneTimePass;
                        if (gateway == null || (room.IsRoomDataRetrieved && !room.CanInstallPhone))
                        {
                            ivrPass = Language.LanguageData.StGridNotExec;
                            ivrOneTimePass = Language.LanguageData.StGridNotExec;
                        }
                        else if (!room.IsRoomDataRetrieved)
                        {
                            ivrPass = Language.LanguageData.StGetFailure;
                            ivrOneTimePass = Language.LanguageData.StGetFailure;
                        }
                        gdBase.SetData(index, $"{_EField.PHONE_INFO_IVR_PASS}", ivrPass);
                        gdBase.SetData(index, $"{_EField.PHONE_INFO_IVR_ONETIME_PASS}", ivrOneTimePass);

                        // 端末登録電話番号
                        // 取得できていれば表示する、対象が存在しない時は空白、失敗していれば失敗表示
                        gdBase.SetData(index, $"{_EField.PHONE_INFO_GWA_PHONE_NUMBER}", (gateway == null || (gateway.PhoneInfoStatus == QuaviLin.SupportTool.EPhoneInfoStatus.Success && room.IsRoomDataRetrieved))
                            ? room.GwaPhoneNumDisplay
                            : Language.LanguageData.StGetFailure);

                        // 未登録の場合はスルー
                        if (room.RoomData.PHONE_USE_KBN == 0)
                        {
                            // Unregistered rooms keep the not-registered status set in
                            // _GridDataSetup.
                            continue;
                        }

                        // 端末登録用ファイル取得状況
                        // 電話番号アップロードフラグが、未アップロード(1)の場合は、「要設定反映」
                        if (phoneNumber != null && phoneNumber.UPLOAD_KBN == 1)
                        {
                            // UPLOAD_KBN 1 means a stored number not yet uploaded, and this status
                            // wins over every fetch result.
                            gdBase.SetData(index, $"{_EField.PHONE_INFO_PHONE_STATUS}", Language.LanguageData.Get("ST_SETTING_APPLICATION_REQUIRED"));
                            continue;
                        }
                        // 電話番号取得済みの場合は、「設定反映不要」
                        else if (!room.IsPhoneNumDataRetrieved)
                        {
                            // 端末取得失敗時も「設定反映」しない
                            if ((gateway != null && gateway.IsAssociated && gateway.IsSuccessTermCommunication == false) || (phoneNumber != null))
                            {
                                // Example: a room whose associated gateway failed to communicate,
                                // or one with a stored number that the fetch did not report, shows
                                // failure; a room without a gateway, without a stored row and
                                // without a fetched number falls through to not-necessary.
                                gdBase.SetData(index, $"{_EField.PHONE_INFO_PHONE_STATUS}", Language.LanguageData.StGetFailure);
                                continue;
                            }
                        }

                        // 設定反映不要
                        gdBase.SetData(index, $"{_EField.PHONE_INFO_PHONE_STATUS}", Language.LanguageData.Get("ST_SETTING_APPLICATION_UNNECESSARY"));
                    }
                    catch (Exception e)
                    {
                        // Clears the number and marks every fetched column as failed, so a row
                        // never shows a mix of old and new data.
                        AppCommon.Logger.Error(e, $"TouNo[{room.TouNo}], RoomNo[{room.RoomData.ROOM_NO_CD}]");
                        MessageError(e.Message);
                        _SetEditable(index, false);
                        gdBase.SetData(index, _NOT_MASK_INDEX, string.Empty);
                        gdBase.SetData(index, $"{_EField.PHONE_INFO_PHONE_STATUS}", Language.LanguageData.StGetFailure);
                        gdBase.SetData(index, $"{_EField.PHONE_INFO_IVR_PASS}", Language.LanguageData.StGetFailure);
                        gdBase.SetData(index, $"{_EField.PHONE_INFO_IVR_ONETIME_PASS}", Language.LanguageData.StGetFailure);
                        gdBase.SetData(index, $"{_EField.PHONE_INFO_GWA_PHONE_NUMBER}", Language.LanguageData.StGetFailure);
                    }
                }
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// Column 0 is the check column used for PDF output: enabling only colours it, while
        /// disabling also unchecks it so a greyed row cannot be printed.
        /// </summary>
        private void _SetEditable(int row, bool editFlag)
        {
            if (editFlag)
            {
                gdBase.GetCellRange(row, 0).StyleNew.BackColor = SSConst.m_ColorEditable;
                return;
            }
            gdBase.GetCellRange(row, 0).StyleNew.BackColor = SSConst.m_ColorUnEditable;
            gdBase.SetCellCheck(row, 0, CheckEnum.Unchecked);
        }
        #endregion

        #region PDF出力
        /// <summary>
        /// PDF出力
        /// </summary>
        private void _PdfOutput()
        {
            // Every failure, including one in the PDF writer, is logged and shown as one generic
            // PDF error message.
            try
            {
                // Pending edits must be saved or discarded first so the PDF reflects stored data;
                // Cancel stops here.
                using (var sqlConn = SQLCommon.OpenDataBese(true))
                {
                    if (SaveConfirm(sqlConn) == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // エラーチェック
                var errorMsg = "";
                // At least one row must be checked; the check runs before any confirmation or
                // folder dialog.
                if (!_IsInputValid(ref errorMsg))
                {
                    MessageError(errorMsg);
                    return;
                }

                // 確認メッセージ
                if (MessageConfirm(Language.LanguageData.Get("MSG_CONF_PDF_OUTPUT")) != DialogResult.OK)
                {
                    return;
                }

                // 出力先ディレクトリ選択
                var folderDlg = new FolderBrowserDialog { Description = Language.LanguageData.Get("MSG_SELECT_PDF_DIR"), SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) };
                if (folderDlg.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                // 選択部屋
                var roomList = new List<ListItem>();
                // Checked rows map to _roomList by position, rowNum minus Rows.Fixed, which holds
                // because _GridDataSetup added rows in list order and sorting is turned off in
                // InitializeComponent.
                for (int rowNum = gdBase.Rows.Fixed; rowNum < gdBase.Rows.Count; rowNum++)
                {
                    if (gdBase.GetCellCheck(rowNum, 0) == CheckEnum.Checked)
                    {
                        roomList.Add(_roomList[rowNum - gdBase.Rows.Fixed]);
                    }
                }

                // PDF出力
                new PhoneInfoConfirmationPdf().OutputPdf(folderDlg.SelectedPath, roomList, _phoneUnlockKey);

                MessageComplete(MsgComCompFileoutput);
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e);
                MessageError(Language.LanguageData.Get("MSG_ERR_PDF_CREATE"));
            }
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        private bool _IsInputValid(ref string errorMsg)
        {
            bool found = false;
            // Stops at the first checked row; rows disabled by _SetEditable are always unchecked,
            // so they cannot satisfy this check.
            for (int rowNum = gdBase.Rows.Fixed; rowNum < gdBase.Rows.Count; rowNum++)
            {
                if (gdBase.GetCellCheck(rowNum, 0) == CheckEnum.Checked)
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                errorMsg = Language.LanguageData.Get("MSG_ERR_PDF_TARGET_NOT_SELECTED");
                return false;
            }

            return true;
        }
        #endregion

        #region 電話番号 バックアップ
        /// <summary>
        /// 電話番号 バックアップ
        /// </summary>
        private void _PhoneNumBackup()
        {
            // The user confirms before anything is checked or written; any answer other than Yes
            // cancels.
            if (MessageQuestion(Language.LanguageData.Get("MSG_CONF_BACKUP")) != DialogResult.Yes)
            {
                return;
            }

            // Uses the in-memory numbers from the last fetch, not the grid cells, so a backup
            // needs at least one room to have received a non-empty number from a gateway.
            if (!_roomList.Any(x => !string.IsNullOrEmpty(PhoneNumberDecrypt(x.PhoneNum))))
            {
                MessageWarning(Language.LanguageData.Get("MSG_ERR_BACKUP"));
                return;
            }

            _DoSavePhoneNumberBackup();
            MessageComplete(Language.LanguageData.Get("MSG_COMP_BACKUP"));
        }
        #endregion

        #region 電話番号 復元
        /// <summary>
        /// 電話番号 復元
        /// </summary>
        private void _PhoneNumRestoration()
        {
            // Restoration opens the selection dialog on the same connection and saves the chosen
            // backup rows before the grid is repainted.
            using (var sqlConn = SQLCommon.ROpenDataBese())
            {
                if (SaveConfirm(sqlConn) == DialogResult.Cancel)
                {
                    return;
                }
                using (var dialog = new PhoneNumberSelectRestoreTarget(sqlConn))
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    _DoSaveRestoredPhoneNumber(sqlConn, dialog.RestoreTargetPhoneNumberBackupList);
                }
            }

            // 画面更新
            try
            {
                gdBase.BeginUpdate();
                // Repaints only the phone column and the upload status from the reloaded list; a
                // row without a stored record is cleared.
                for (var index = gdBase.Rows.Fixed; index < gdBase.Rows.Count; index++)
                {
                    var room = _GridToRoom(index);
                    var phoneNumber = _PhoneNumberList.FirstOrDefault(x => x.ROOM_ID == room.RoomData.ROOM_ID);
                    if (phoneNumber == null)
                    {
                        gdBase.SetData(index, _NOT_MASK_INDEX, string.Empty);
                        continue;
                    }
                    gdBase.SetData(index, _NOT_MASK_INDEX, PhoneNumberDecrypt(phoneNumber.PHONE_NUMBER_CIPHER_TEXT));
                    if (phoneNumber.UPLOAD_KBN == 1)
                    {
                        gdBase.SetData(index, $"{_EField.PHONE_INFO_PHONE_STATUS}", Language.LanguageData.Get("ST_SETTING_APPLICATION_REQUIRED"));
                    }
                }
                // 編集中セルクリア
                gdBase.CellsEditClear();
                // Restored values are now stored, so the grid edit marks are dropped and the edit
                // flag again reflects only the panel text boxes.
                g_EditFlag = IsSelectPanelTextBoxEdit();
            }
            finally
            {
                gdBase.EndUpdate();
            }
            MessageComplete(Language.LanguageData.Get("MSG_CONF_PHONE_NUM"));
        }
        #endregion

        #region 描画時に呼び出されるイベント
        /// <summary>
        /// 描画時に呼び出されるイベント
        /// </summary>
        public void BaseGrid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            try
            {
                // Header rows are drawn unchanged.
                if (e.Row < gdBase.Rows.Fixed)
                {
                    return;
                }
                string name = gdBase.Cols[e.Col].Name;

                // Only the display text of the phone number column is changed; the cell value that
                // DoSave reads stays unmasked.
                if (name == $"{_EField.PHONE_INFO_PHONE_REGISTER}")
                {
                    int i = e.Text.Length;
                    // Example: "0901234567" has length 10, so j is 6 and it is drawn as
                    // "******4567"; text of four characters or fewer is drawn unchanged.
                    if (i > 4)
                    {
                        int j = i - 4;
                        string str = e.Text.Substring(j);
                        e.Text = new string('*', j);
                        e.Text += str;
                    }
                }
            }
            catch (Exception exp)
            {
                AppCommon.Logger.Error(exp, exp.Message);
                MessageError(exp.Message);
            }
        }
        #endregion

        /// <summary>
        /// 秒以下切り捨てしたDateTimeを返す。
        /// </summary>
        /// <param name="dateTime">変換対象とするDateTime</param>
        /// <returns>秒以下切り捨てしたDateTime</returns>
        private static DateTime _GetTruncateSecondsDateTime(DateTime dateTime) => dateTime.AddTicks(-(dateTime.Ticks % TimeSpan.FromSeconds(1).Ticks));

        /// <summary>
        /// 電話番号の暗号化を行う
        /// </summary>
        /// <param name="plainText">暗号化対象の引数</param>
        /// <returns>暗号化された文字列</returns>
        private static string PhoneNumberEncrypt(string plainText) => QuaviLin.Commons.DPAPIUtil.Encrypt(QuaviLin.Security.IxCmdEncryptor.EncryptString(plainText));

        /// <summary>
        /// 電話番号の複合化を行う（ゲートウェイ端末玄関子機）
        /// </summary>
        /// <param name="cipherText">複合化対象の電話番号</param>
        /// <returns>複合化された電話番号</returns>
        private static string PhoneNumberDecrypt(string cipherText) => QuaviLin.Security.IxCmdEncryptor.DecryptString(DecryptDPAPIUtil.Decrypt(cipherText));

        /// <summary>
        /// 選択パネルが編集されているかどうか
        /// </summary>
        /// <returns>選択パネルが編集されているかどうか</returns>
        private bool IsSelectPanelTextBoxEdit()
        {
            // Compares each box with the stored text decrypted, so typing and then restoring the
            // original text counts as unedited.
            if (_selectPanel._textBoxList[0].Text != DecryptDPAPIUtil.Decrypt(_phoneUnlockKey?.CONTACT_OUTPUT1_CIPHER_TEXT))
            {
                return true;
            }

            if (_selectPanel._textBoxList[1].Text != DecryptDPAPIUtil.Decrypt(_phoneUnlockKey?.CONTACT_OUTPUT2_CIPHER_TEXT))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 保存確認処理
        /// </summary>
        /// <returns>ダイアログ結果</returns>
        private DialogResult SaveConfirm(SQLiteConnection sqlConn)
        {
            // When the parent form's IsFinishSave returns No, the edit flag is put back to its
            // value from before the call, so the pending edits stay flagged as unsaved.
            var editFlagBackup = g_EditFlag;
            var dialogResult = ((SupportTool.Displays.Parent)ParentForm).IsFinishSave(sqlConn);
            if (dialogResult == DialogResult.No)
            {
                g_EditFlag = editFlagBackup;
            }
            return dialogResult;
        }

        #region 保存
        /// <summary>
        /// 保存処理
        /// </summary>
        /// <param name="sqlConn">SQLite接続情報</param>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <returns>処理成否</returns>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            // 入力エラーチェック
            if (HasInputErr(ref errMsg))
            {
                // Nothing is written when any edited row fails validation; the offending cells are
                // already coloured by HasInputErr.
                return false;
            }

            // DB更新
            SQLCommon.Transaction(sqlConn, (_, trans) =>
            {
                // 各部屋編集
                for (var index = gdBase.Rows.Fixed; index < gdBase.Rows.Count; index++)
                {
                    // Only rows flagged by the grid in EDIT_ROW are written; untouched rows keep
                    // their database values.
                    if (gdBase.GetData(index, "EDIT_ROW").TryParseBoolean())
                    {
                        var room = _GridToRoom(index);
                        // The cell holds the plain number, so it is wrapped in both encryption
                        // layers before storage; an empty cell stores an encrypted empty value.
                        var editNumber = PhoneNumberEncrypt(gdBase.GetData(index, _NOT_MASK_INDEX).TryParseString());

                        var phoneNumber = _PhoneNumberList.FirstOrDefault(x => x.ROOM_ID == room.RoomData.ROOM_ID);
                        if (phoneNumber == null)
                        {
                            // A room without a stored row gets a new one whose device-side number
                            // is an encrypted empty value, and it is marked as not uploaded when
                            // the new number's ciphertext differs from that.
                            phoneNumber = new T_PHONE_NUMBER
                            {
                                ROOM_ID = room.RoomData.ROOM_ID,
                                PHONE_NUMBER_CIPHER_TEXT = editNumber,
                                TERM_PHONE_NUMBER_CIPHER_TEXT = PhoneNumberEncrypt(string.Empty)
                            };

                            // T_PHONE_NUMBER内の暗号化された電話番号（変更後）（電話番号）とT_PHONE_NUMBER内の暗号化された電話番号（変更前）（ゲートウェイ端末玄関子機登録電話番号）が異なる場合
                            // 登録画面のコンボボックスで新規追加（未設定→設定or変更or削除）したケース
                            if (editNumber != phoneNumber.TERM_PHONE_NUMBER_CIPHER_TEXT)
                            {
                                // アップロードフラグを未アップロード(1)に設定
                                phoneNumber.UPLOAD_KBN = 1;
                            }
                            NorveviaDbEntityLight.Insert(phoneNumber, sqlConn, true);

                            continue;
                        }
                        // For an existing row only the user-entered number changes;
                        // TERM_PHONE_NUMBER_CIPHER_TEXT keeps the value last received from the
                        // device.
                        phoneNumber.PHONE_NUMBER_CIPHER_TEXT = editNumber;

                        // T_PHONE_NUMBER内の暗号化された電話番号（変更後）（電話番号）とT_PHONE_NUMBER内の暗号化された電話番号（変更前）（ゲートウェイ端末玄関子機登録電話番号）が異なる場合
                        // 取得後に登録画面のコンボボックスで選択変更しただけのケース
                        if (editNumber != phoneNumber.TERM_PHONE_NUMBER_CIPHER_TEXT)
                        {
                            // アップロードフラグを未アップロード(1)に設定
                            phoneNumber.UPLOAD_KBN = 1;
                        }
                        NorveviaDbEntityLight.Update(phoneNumber, sqlConn);
                    }
                }

                // 画面描画時のデータを暗号化
                var szContct1CipherText = QuaviLin.Commons.DPAPIUtil.Encrypt(_selectPanel._textBoxList[0].Text);
                // Both panel texts are saved on every DoSave, whether or not they changed, in the
                // same transaction as the phone numbers.
                var szContct2CipherText = QuaviLin.Commons.DPAPIUtil.Encrypt(_selectPanel._textBoxList[1].Text);

                // 端末電話情報取得時設定キー情報編集
                if (_phoneUnlockKey == null)
                {
                    var phoneInfoUnlockKey = new T_PHONE_UNLOCK_KEY
                    {
                        CONTACT_OUTPUT1_CIPHER_TEXT = szContct1CipherText,
                        CONTACT_OUTPUT2_CIPHER_TEXT = szContct2CipherText
                    };

                    NorveviaDbEntityLight.Insert(phoneInfoUnlockKey, sqlConn, true);
                }
                else
                {
                    _phoneUnlockKey.CONTACT_OUTPUT1_CIPHER_TEXT = szContct1CipherText;
                    _phoneUnlockKey.CONTACT_OUTPUT2_CIPHER_TEXT = szContct2CipherText;
                    NorveviaDbEntityLight.Update(_phoneUnlockKey, sqlConn);
                }
                // The commit happens inside the lambda, so an exception before this line leaves
                // none of the rows or the key written.
                trans.Commit();
            });

            // The lists are reloaded so later comparisons and IsSelectPanelTextBoxEdit see what
            // was just stored.
            _PhoneNumberList = sqlConn.SelectFetchToNewInstances<T_PHONE_NUMBER>();
            _phoneUnlockKey = sqlConn.SelectFetchToNewInstances<T_PHONE_UNLOCK_KEY>().FirstOrDefault();

            // Must run before CellsEditClear, because it finds the saved rows through their
            // EDIT_ROW marks.
            UpdatePhoneNumberRegistrationStatus();
            gdBase.CellsEditClear();
            return true;
        }

        /// <summary>
        /// 要設定反映の状態を更新する。
        /// </summary>
        private void UpdatePhoneNumberRegistrationStatus()
        {
            try
            {
                gdBase.BeginUpdate();
                for (var index = gdBase.Rows.Fixed; index < gdBase.Rows.Count; index++)
                {
                    // 各部屋編集
                    if (gdBase.GetData(index, "EDIT_ROW").TryParseBoolean())
                    {
                        var room = _GridToRoom(index);
                        var phoneNumber = _PhoneNumberList.Find(x => x.ROOM_ID == room.RoomData.ROOM_ID);

                        // Only adds the not-uploaded status; rows saved with UPLOAD_KBN other than
                        // 1 keep whatever status text they already had.
                        if (phoneNumber?.UPLOAD_KBN == 1)
                        {
                            gdBase.SetData(index, $"{_EField.PHONE_INFO_PHONE_STATUS}", Language.LanguageData.Get("ST_SETTING_APPLICATION_REQUIRED"));
                        }
                    }
                }
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// 電話番号情報を更新します。
        /// </summary>
        /// <param name="sqlConn">SQLiteConnection</param>
        private void _DoUpdatePhoneNumber(SQLiteConnection sqlConn)
        {
            SQLCommon.Transaction(sqlConn, (_, trans) =>
            {
                foreach (var room in _roomList)
                {
                    var phoneNumber = _PhoneNumberList.FirstOrDefault(x => x.ROOM_ID == room.RoomData.ROOM_ID);
                    // Rooms the fetch reported are written with the device value in both
                    // ciphertext columns and UPLOAD_KBN 0; an existing row with UPLOAD_KBN 1 is
                    // left alone so a local edit awaiting upload is not lost.
                    if (room.IsPhoneNumDataRetrieved)
                    {
                        // 電話番号 新規登録
                        if (phoneNumber == null)
                        {
                            phoneNumber = new T_PHONE_NUMBER
                            {
                                ROOM_ID = room.RoomData.ROOM_ID,
                                PHONE_NUMBER_CIPHER_TEXT = room.PhoneNum,
                                TERM_PHONE_NUMBER_CIPHER_TEXT = room.PhoneNum,
                                UPLOAD_KBN = 0
                            };
                            NorveviaDbEntityLight.Insert(phoneNumber, sqlConn, true);
                        }
                        // アップロード完了（0）の場合
                        else if (phoneNumber.UPLOAD_KBN == 0)
                        {
                            // 電話番号情報更新
                            phoneNumber.PHONE_NUMBER_CIPHER_TEXT = room.PhoneNum;
                            phoneNumber.TERM_PHONE_NUMBER_CIPHER_TEXT = room.PhoneNum;
                            NorveviaDbEntityLight.Update(phoneNumber, sqlConn);
                        }
                    }
                    else
                    {
                        // ゲートウェイ端末玄関子機情報
                        var gateway = _GwaList.FirstOrDefault(x => x.Gwa.TERM_ID == room.RoomData.GWA_ID);

                        // 全データが取得できており
                        if (_IsAllDataRetrieved)
                        {
                            // 関連付けがされていない部屋か
                            // 関連付けされている部屋か
                            if (gateway == null || gateway.IsAssociated)
                            {
                                // アップロードフラグがアップロード完了（0）の場合
                                if (phoneNumber != null && phoneNumber.UPLOAD_KBN == 0)
                                {
                                    // 電話番号削除
                                    NorveviaDbEntityLight.Delete(phoneNumber, sqlConn);
                                }
                            }
                        }
                    }
                }
                trans.Commit();
            });

            // Reloaded so that _ShowPhoneInfo, which runs next, draws from the reconciled table.
            _PhoneNumberList = sqlConn.SelectFetchToNewInstances<T_PHONE_NUMBER>();
        }

        /// <summary>
        /// 電話番号をバックアップします。
        /// </summary>
        private void _DoSavePhoneNumberBackup()
        {
            using (var sqlConn = SQLCommon.ROpenDataBese())
            {
                // Truncating to whole seconds makes every row of one backup share the same
                // BACKUP_DT; example 12:34:56.789 becomes 12:34:56.000 by subtracting Ticks modulo
                // one second's ticks.
                var backupDt = sqlConn.DateTimeToJulianDay(_GetTruncateSecondsDateTime(System.DateTime.Now));

                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // A second backup within the same second replaces the first instead of adding
                    // duplicate rows.
                    _DeleteSameBackupDtData(sqlConn, backupDt);
                    // Removal happens before the insert: with stored dates D1 to D5, D5 newest,
                    // the subquery keeps D5, D4, D3 and D2, D1 is deleted, and the new backup
                    // brings the total back to five.
                    _DeleteOverLimitNumData(sqlConn);
                    for (var index = gdBase.Rows.Fixed; index < gdBase.Rows.Count; index++)
                    {
                        // Rows are taken in grid order and mapped back to ListItem; rooms with an
                        // empty fetched number are skipped.
                        var room = _GridToRoom(index);
                        if (string.IsNullOrEmpty(PhoneNumberDecrypt(room.PhoneNum)))
                        {
                            continue;
                        }
                        // Backs up the fetched number from memory, not the grid cell, so unsaved
                        // grid edits are not included.
                        NorveviaDbEntityLight.Insert(new T_PHONE_NUMBER_BACKUP { ROOM_ID = room.RoomData.ROOM_ID, BACKUP_DT = backupDt, PHONE_NUMBER_CIPHER_TEXT = room.PhoneNum }, sqlConn, true);
                    }
                    trans.Commit();
                });
            }
        }

        /// <summary>
        /// 同一日時のデータ削除
        /// </summary>
        /// <param name="sqlConn">SQLiteConnection</param>
        /// <param name="backupDt">バックアップ日時</param>
        private void _DeleteSameBackupDtData(SQLiteConnection sqlConn, double backupDt)
        {
            // Removes every row carrying the exact timestamp about to be written.
            const string SQL = @"DELETE FROM    T_PHONE_NUMBER_BACKUP WHERE    BACKUP_DT = @BackupDt";

            sqlConn.ExecuteNonQuery(SQL, new[]
            {
                // 同時間バックアップ削除情報
                new SQLiteParameter("@BackupDt", backupDt),                                                                 //　新規登録時間
            });
        }

        /// <summary>
        /// 超過データ削除
        /// </summary>
        /// <param name="sqlConn">新規登録対象データベース接続オブジェクト</param>
        private void _DeleteOverLimitNumData(SQLiteConnection sqlConn)
        {
            // 新しい登録日時5件を残して削除
            const string SQL = @"DELETE FROM    T_PHONE_NUMBER_BACKUP WHERE    BACKUP_DT NOT IN (        SELECT DISTINCT             BACKUP_DT         FROM             T_PHONE_NUMBER_BACKUP         ORDER BY             BACKUP_DT DESC         LIMIT              @BackupMaxCount)";

            sqlConn.ExecuteNonQuery(SQL, new[]
            {
                // バックアップ保持数情報
                new SQLiteParameter("@BackupMaxCount", _BACKUP_MAX_COUNT - 1),                                              // バックアップ有効保持数
            });
        }

        /// <summary>
        /// 復元した電話番号を保存します。
        /// </summary>
        /// <param name="sqlConn">SQLiteConnection</param>
        /// <param name="phoneNumberBackupList">phoneNumberBackupList</param>
        private void _DoSaveRestoredPhoneNumber(SQLiteConnection sqlConn, List<T_PHONE_NUMBER_BACKUP> phoneNumberBackupList)
        {
            SQLCommon.Transaction(sqlConn, (_, trans) =>
            {
                // Each selected backup row writes over or creates the room's stored number, always
                // with UPLOAD_KBN 1.
                foreach (var restoredPhoneNumber in phoneNumberBackupList)
                {
                    var roomId = restoredPhoneNumber.ROOM_ID;
                    var roomListItem = _roomList.First(x => x.RoomData.ROOM_ID == roomId);
                    var phoneNumber = _PhoneNumberList.FirstOrDefault(x => x.ROOM_ID == roomId);

                    // 新規登録
                    if (phoneNumber == null)
                    {
                        // The device-side number is the one fetched this session when available,
                        // otherwise an encrypted empty value.
                        var termPhoneNumber = roomListItem.IsPhoneNumDataRetrieved ? roomListItem.PhoneNum : PhoneNumberEncrypt(string.Empty);
                        // 復元用の ゲートウェイ端末玄関子機に登録された電話番号ファイルは 0 件なので必ず未アップロード(1)
                        NorveviaDbEntityLight.Insert(new T_PHONE_NUMBER { ROOM_ID = roomId, PHONE_NUMBER_CIPHER_TEXT = restoredPhoneNumber.PHONE_NUMBER_CIPHER_TEXT, TERM_PHONE_NUMBER_CIPHER_TEXT = termPhoneNumber, UPLOAD_KBN = 1 }, sqlConn, true);
                        continue;
                    }

                    // 更新
                    phoneNumber.PHONE_NUMBER_CIPHER_TEXT = restoredPhoneNumber.PHONE_NUMBER_CIPHER_TEXT;
                    // 復元用の ゲートウェイ端末玄関子機に登録された電話番号ファイルは 0 件なので必ず未アップロード(1)
                    phoneNumber.UPLOAD_KBN = 1;

                    // 端末から取得済みの暗号化された電話番号に更新
                    if (roomListItem.IsPhoneNumDataRetrieved)
                    {
                        // Without a fetched number the existing device-side value is kept
                        // unchanged.
                        phoneNumber.TERM_PHONE_NUMBER_CIPHER_TEXT = roomListItem.PhoneNum;
                    }

                    NorveviaDbEntityLight.Update(phoneNumber, sqlConn);
                }
                trans.Commit();
            });
            // Reloaded so the repaint in _PhoneNumRestoration sees the restored numbers.
            _PhoneNumberList = sqlConn.SelectFetchToNewInstances<T_PHONE_NUMBER>();
        }

        /// <summary>
        /// 入力エラーチェック
        /// </summary>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <returns>エラーチェック結果</returns>
        private bool HasInputErr(ref string errMsg)
        {
            var hasErr = false;

            for (var row = gdBase.Rows.Fixed; row < gdBase.Rows.Count; row++)
            {
                // 編集行かどうか
                if (gdBase.GetData(row, "EDIT_ROW").TryParseBoolean())
                {
                    // 入力文字列不正チェック
                    var byteText = gdBase.GetData(row, _NOT_MASK_INDEX).TryParseString();
                    // An empty number is valid and skipped.
                    if (string.IsNullOrEmpty(byteText))
                    {
                        continue;
                    }

                    // Drops the first character so a leading "+" is allowed: "+8190123" passes,
                    // while "09+123" is flagged; every offending cell is coloured, but only the
                    // first error message is kept.
                    byteText = byteText.Substring(1);
                    if (byteText.Contains(_INTERNATIONAL_DIALING_PREFIX_SYMBOL))
                    {
                        gdBase.GetCellRange(row, _NOT_MASK_INDEX).StyleNew.BackColor = SSConst.m_ColorErr;

                        if (!hasErr)
                        {
                            errMsg = string.Format(Language.LanguageData.Get("MSG_COM_ERR_INPUT"), gdBase.ColumnFullNameGet($"{_EField.PHONE_INFO_PHONE_REGISTER}"));
                            hasErr = true;
                        }
                    }
                }
            }
            return hasErr;
        }

        /// <summary>
        /// グリッドの行データ取得
        /// </summary>
        /// <param name="rowIndex">行番号</param>
        /// <returns>列データ</returns>
        private ListItem _GridToRoom(int rowIndex)
        {
            // Reads the building and room codes by column ordinal; a null cell becomes an empty
            // string, and the result is null when no ListItem matches.
            var touNo = gdBase.GetData(rowIndex, (int)_EField.PHONE_INFO_TOU_NO_CD)?.ToString() ?? string.Empty;
            var roomNo = gdBase.GetData(rowIndex, (int)_EField.PHONE_INFO_ROOM_NO_CD)?.ToString() ?? string.Empty;
            return _roomList.FirstOrDefault(x => x.TouNo == touNo && x.RoomData.ROOM_NO_CD == roomNo);
        }
        #endregion

        /// <summary>
        /// Releases the unmanaged resources used by the Form and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in the designer code shown, so this branch only runs if
            // a component container is added later.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード
        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListPhoneInfoConfirmation));
            this.gdBase = new Controls.IxgC1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowEditFlagUpdate = true;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdBase.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue" +
    ";\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:" +
    "\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(800, 450);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 5;
            // 
            // ListPhoneInfoConfirmation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.gdBase);
            this.Name = "ListPhoneInfoConfirmation";
            this.Text = "ListPhoneInfoConfirmation";
            this.Shown += new System.EventHandler(this._ListPhoneInfoConfirmation_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Component container declared for the designer's Dispose pattern; it stays null unless a
        /// designer component is added.
        /// </summary>
        private System.ComponentModel.IContainer components;

        // カラム IxgC1FlexGrid gdBase
        public Controls.IxgC1FlexGrid gdBase;
        #endregion
    }
}
