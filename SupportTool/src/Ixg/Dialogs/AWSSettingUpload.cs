/*
 * Uploads the property settings kept in the local SQLite database to the mobile-link server. When
 * the form loads, it reads the single M_THING row and fetches the server's property list. It
 * closes the dialog if the stored property ID is unknown to the server or a master station MAC
 * address is registered elsewhere; otherwise it fills the read-only fields and decides whether the
 * payer choice is shown. Execute validates required fields, then runs the charge and licence
 * agreement dialogs and reserves a property ID if needed. It builds a RequestMobileData from every
 * table, uploads it, and writes the room auth codes and the property ID back. _property,
 * _chargeNeed and _roomIds carry state from Load and CreateUploadData to the later steps of
 * Execute.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using DravoDex.Net.System.Security.Hash;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using QuaviLin.SupportTool;
using SupportTool.Commons;
using SupportTool.Dialogs;
using SupportTool.Ixg.Commons.Network;
using SupportTool.Ixg.Commons.Network.RequestType.Admin;
using SupportTool.Ixg.Commons.Network.ResponseType.Admin;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Displays;
using SupportTool.Ixg.Models;
using SupportTool.Sql;

namespace SupportTool.Ixg.Dialogs
{
    using ConfigFiles = SupportTool.ConfigFiles;

    /// <summary>
    /// AWS設定アップロードのダイアログクラス
    /// </summary>
    public partial class AWSSettingUpload : SupportTool.Forms.DialogDisplay
    {
        /// <summary>
        /// Server client supplied by the caller; every server request in this dialog goes through
        /// it, and it is handed on to the QR code list after a successful upload.
        /// </summary>
        private AWSServerClient _client;
        /// <summary>
        /// Filled by CreateUploadData with the ROOM_ID of every M_ROOM row; Execute reads it right
        /// after the upload to request room auth codes, so CreateUploadData must run before that
        /// request.
        /// </summary>
        private List<long> _roomIds;
        /// <summary>
        /// Null when the local property ID is 0; otherwise Load sets it to the matching entry in
        /// the server's property list. Its PropertyID and Payer decide whether the upload is a
        /// first upload and which payer is preselected.
        /// </summary>
        private GetPropertyListData _property; // AWSに設定されているIX-Gの設定
        /// <summary>
        /// Set in Load from _ChargeNeedGetAsync: true when the server reports at least one GW unit
        /// as a billing target. Execute runs the charge agreement step only when this is true.
        /// </summary>
        private bool _chargeNeed;

        /// <summary>
        /// Main window used after a successful upload to switch the main panel to the QR code list.
        /// </summary>
        private SupportTool.Displays.Parent _parent;

        // MACエラーの表示数最大
        private const int _MAC_ERROR_SHOW_MAX_COUNT = 5;

        // アップロード確認処理が 0 以外が返却された場合、アップロード処理を終了する
        private const string GET_UPLOAD_PROGRESS_RESULT_UPLOADING = "0";
        /// <summary>
        /// Key read from the Data of the upload progress response; its value is compared with
        /// GET_UPLOAD_PROGRESS_RESULT_UPLOADING before a new upload starts.
        /// </summary>
        private const string GET_UPLOAD_PROGRESS_RESULT_KEY_PROGRESS = "Progress";

        #region 初期化処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="client"></param>
        /// <param name="parent"></param>
        public AWSSettingUpload(AWSServerClient client, SupportTool.Displays.Parent parent)
        {
            // Fields are assigned before any control exists; the designer code wires Load to
            // AWSSettingUpload_Load, which reads _client.
            _client = client;
            _parent = parent;

            // Must run before InitializeControls and SetEventHandlers, because both touch the
            // controls created here.
            InitializeComponent();

            // 各コントロールの初期設定処理
            InitializeControls();

            // イベントハンドラの登録処理
            SetEventHandlers();
        }

        /// <summary>
        /// 「実行」ボタンを押した時の処理
        /// </summary>
        /// <param name="sernder"></param>
        /// <param name="e"></param>
        private async void btnExe_Click(object sernder, EventArgs e)
        {
            // Declared outside the try so the finally block can close whatever connection was
            // opened, including on early returns.
            SQLiteConnection sqlConn = null;

            // Every failure below is logged, the loading form is closed and the message is shown;
            // the finally block re-enables the form and closes the database on every exit path,
            // including cancelled agreements.
            try
            {
                // 画面を無効化する
                Enabled = false;

                // データベースの初期化
                sqlConn = SQLCommon.OpenDataBese(true);

                // IX-Gの設定を取得
                var thing = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(sqlConn, null, null, null).First();

                // 物件ID（0の場合は物件が未作成と判断）
                var propertyId = _property?.PropertyID ?? 0;
                // Captured before the charge agreement can replace propertyId with a newly
                // reserved ID. The contract guide after upload still needs to know that this was
                // the first upload, even though propertyId is non-zero by then.
                var isFirstUpload = propertyId == 0; // 1回目のアップロード確認

                // Stops before any server call when a required property, address, contact or login
                // field is empty; the finally block still re-enables the form.
                if (!_ThingInputCheck(thing))
                {
                    // 必須項目が空だった場合、終了する
                    SSCommon.MessageError(SSConstLanguage.LanguageData.Get("AWS_UPLOAD_THING_NO_FILL"));
                    return;
                }

                // Loaded once here and passed into CreateUploadData, so the upload uses the same
                // terminal info that was read at the start of this click.
                var ixTermList = AwsSettingUploadUtil.IxTermInfo.LoadList(sqlConn);

                // 言語IDを取得する
                var languageId = int.Parse(ConfigFiles.MainDataList.SupportData.Language);

                // 課金対象者
                var payer = grpAWS_UPLOAD_CHARGE.Visible
                    ? (rdoAWS_UPLOAD_CHARGE_MANAGER.Checked ? EPayer.Manager : EPayer.Constructor)
                    : _property?.Payer ?? EPayer.NotSet;

                // 課金対象機器 (-> 契約書同意)
                if ((await _ManageApiInformationGetAsync()).RequireAcceptBillingContactDoc && _chargeNeed)
                {
                    // The charge agreement is only asked for when the checked radio button matches
                    // this tool's operation mode. Example: in manager mode with the constructor
                    // radio checked, the agreement is skipped and propertyId stays as it was. The
                    // radio state is read even when the group is hidden; Load checks the
                    // constructor radio whenever no billing target exists.
                    if ((ConfigFiles.MainDataList.SupportData.OperationMode == ConfigFiles.SupportSoftData.EOperationMode.Constructor && rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR.Checked) ||
                        (ConfigFiles.MainDataList.SupportData.OperationMode == ConfigFiles.SupportSoftData.EOperationMode.Manager && rdoAWS_UPLOAD_CHARGE_MANAGER.Checked))
                    {
                        // May reserve a new property ID on the server when propertyId is still 0,
                        // and returns that ID together with the user's choice.
                        var chargeAgreementResult = await _ChargeAgreementAsync(
                            sqlConn,
                            propertyId,
                            languageId,
                            thing,
                            payer
                        );
                        // False when the user cancelled the contract dialog; the upload is
                        // abandoned and the form is re-enabled by the finally block.
                        if (!chargeAgreementResult.Agree)
                        {
                            // 同意しなかった
                            return;
                        }

                        // Takes over the ID reserved during the agreement, so the
                        // GetNextPropertyIDAsync call below is skipped for this run.
                        propertyId = chargeAgreementResult.PropertyId;
                    }
                }

                // アップロード時同意文(ライセンス同意)を取得し、ダイアログを表示する。
                if (!await _LicenceAgreementAsync(languageId))
                {
                    // ダイアログで「キャンセル」が押下されたら処理を継続しない
                    return;
                }

                // ロード画面を表示
                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

                // 物件IDが"0"=未サーバー登録ならAWSが設定するIXGIDを取得
                // (-> モバイル連携サーバーへの反映フェーズは完了させなければいけないため、await)
                if (propertyId == 0)
                {
                    // Reached with 0 only when no agreement step reserved an ID, that is for a
                    // first upload without a billing target or with a payer that does not match
                    // the mode.
                    propertyId = await _client.GetNextPropertyIDAsync();
                }

                // 「アップロード進捗取得」で 0 が返却されたらアップロード中のため処理を終了する
                if (((await _client.GetUploadProgressAsync(propertyId)).Data[GET_UPLOAD_PROGRESS_RESULT_KEY_PROGRESS]) == GET_UPLOAD_PROGRESS_RESULT_UPLOADING)
                {
                    // Leaves through the catch block, which shows this exception's message and
                    // re-enables the form without uploading.
                    throw new AWSServerException("NorveviaDefaultException");
                }

                // CreateUploadData opens its own database connection and also fills _roomIds,
                // which the room auth code request below depends on.
                var requestData = CreateUploadData(propertyId, payer, ixTermList);

                // モバイル連携サーバーへの反映フェーズ
                // 物件設定反映(アップロード)
                var uploadProgressResult = await _client.UploadSettingFileAsync(propertyId, requestData);

                // ルームIDに対応したルーム認証コードを取得する
                foreach (var roomIdAuthCode in (await _client.GetRoomAuthCodeAsync(propertyId, _roomIds)).Data)
                {
                    // Looks up the local room by the returned RoomID; rooms the server lists but
                    // the database does not hold are skipped.
                    var room = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(sqlConn, "ROOM_ID = " + roomIdAuthCode.RoomID).FirstOrDefault();
                    if (room != null)
                    {
                        // Stores the server-issued auth code on the local room so later screens
                        // can read it from the database.
                        room.AWS_ROOM_AUTH_CODE = roomIdAuthCode.RoomAuthCode;
                        DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.Update(room, sqlConn);
                    }
                }
                // Persisted only after the upload and the auth code step succeed; the next Load
                // compares this ID with the server's property list.
                thing.AWS_PROPERTY_ID = propertyId;
                DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.Update(thing, sqlConn);

                // Closed before the modal contract guide and success message that follow.
                await CloseLoadingForm();

                // Decides from the upload response whether a contract guide with a link must be
                // shown; isFirstUpload comes from before the agreement step.
                _ChargeSiteGuideShowIfContractChanged(isFirstUpload, uploadProgressResult);

                // On OK the dialog hides and the main window switches to the QR code list, which
                // receives the same open connection before the finally block closes it.
                if (SSCommon.MessageConfirm(SSConstLanguage.LanguageData.Get("MSG_AWS_UPLOAD_SUCCESS")) == DialogResult.OK)
                {
                    // ダイアログ表示（非表示）
                    Hide();

                    // QRコード発行一覧画面に遷移する。
                    _parent.SwitchShowChildForm(null, "ListSendQRCode", new ListSendQRCode(sqlConn, _client, true), SupportTool.Commons.SSConst.MainPanel.ListSendQRCode, sqlConn);
                }

                // Set whether or not the success message was confirmed, so the caller sees a
                // completed upload.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Logs the full exception before the loading form is closed and the message box is
                // shown.
                AppCommon.Logger.Error(ex, ex.Message);
                // Also runs when the failure came before any loading form was shown.
                await CloseLoadingForm();
                // Server-side failures reach the user through their exception message, including
                // the one thrown for an upload already in progress.
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // Restores input on every exit path, including early returns after a cancelled
                // dialog.
                Enabled = true;

                // Null when OpenDataBese itself threw, so there is nothing to close.
                if (sqlConn != null)
                {
                    // データベースの終了処理
                    SQLCommon.CloseDataBese(ref sqlConn);
                }
            }
        }

        /// <summary>
        /// IX-Gサーバに登録されているAPI情報を取得する
        /// </summary>
        private async Task<GetManageApiInformationResponse> _ManageApiInformationGetAsync()
        {
            // The finally block closes the loading form even when the request throws; the
            // exception itself propagates to btnExe_Click's catch.
            try
            {
                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);
                // 管理API情報を取得する。
                var manageApiInformationRes = await _client.RequestAsync<GetManageApiInformation, GetManageApiInformationResponse>(new GetManageApiInformation());
                // Only the Data part is returned; the caller reads its
                // RequireAcceptBillingContactDoc flag.
                return manageApiInformationRes.Data;
            }
            finally
            {
                // ローディング表示を閉じる
                await CloseLoadingForm();
            }
        }

        /// <summary>
        /// ライセンス同意
        /// </summary>
        private async Task<bool> _LicenceAgreementAsync(int languageId)
        {
            // The loading form is closed in the finally block as well, so a failed document
            // request leaves no loading form behind.
            try
            {
                // ロード画面を表示
                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

                // 言語IDに対応した「管理者 or 管理者/施工者(課金対象機器が無い場合)アップロード時同意文」を取得する
                var licence = (await _client.GetLatestConsentDocForManagerAsync(languageId)).Data;

                // Closed before the modal agreement dialog opens; the finally block closes it
                // again.
                await CloseLoadingForm();

                // Returns true only when the user confirms with OK; any other result stops the
                // upload in the caller.
                using (var dialog = new AgreementDialog(SSConstLanguage.LanguageData.Get("LICENSE_AGREEMENT_TITLE"), licence))
                {
                    // ダイアログを表示する。
                    return (dialog.ShowDialog(this) == DialogResult.OK);
                }
            }
            finally
            {
                // Second close on the normal path, needed for the path where the document request
                // throws.
                await CloseLoadingForm();
            }
        }

        /// <summary>
        /// アップロード後、アップロード進捗で返却された値を参照して契約書に変更がある場合のみ、遷移ガイドを表示する。
        /// </summary>
        /// <param name="isFirstUpload">1回目のアップロード確認か？</param>
        /// <param name="uploadProgressResponse">アップロード進捗の値</param>
        private void _ChargeSiteGuideShowIfContractChanged(bool isFirstUpload, AWSResponseWithDetail uploadProgressResponse)
        {
            // A missing RequireCost key counts as NotNeedPayment; Enum.Parse accepts either a
            // member name or its numeric string.
            var requireCost = uploadProgressResponse.Data.ContainsKey("RequireCost") ? (ERequireCost) Enum.Parse(typeof(ERequireCost), uploadProgressResponse.Data["RequireCost"]) : ERequireCost.NotNeedPayment;
            // No guide is shown unless the server reports that payment is needed.
            if (requireCost != ERequireCost.NeedPayment)
            {
                // Returns without showing any dialog.
                return;
            }

            // A missing Payer key counts as NotSet, which never matches either branch below, so no
            // guide is shown.
            var payer = uploadProgressResponse.Data.ContainsKey("Payer") ? (EPayer) Enum.Parse(typeof(EPayer), uploadProgressResponse.Data["Payer"]) : EPayer.NotSet;
            // The link text falls back to an empty string when the server sends no Url.
            var url = uploadProgressResponse.Data.ContainsKey("Url") ? uploadProgressResponse.Data["Url"] : string.Empty;
            // First and later uploads follow different rules: the first checks only the payer,
            // later ones also require a changed contract and a payer that matches the operation
            // mode.
            if (isFirstUpload)
            {
                // On a first upload the new-contract guide appears only when the payer is the
                // constructor, in either operation mode.
                if (payer == EPayer.Constructor) // 1回目 && 施工者に設定し直した
                {
                    // Disposed as soon as the OK-only message returns.
                    using (var dialog = new MessageLinkBoxDialog())
                    {
                        // The server-provided link is inserted into the localized message text.
                        var message = SSConstLanguage.LanguageData.Get("MSG_AWS_UPLOAD_CONTRACT_NEW", url);
                        // Shown with this dialog as owner and a warning icon.
                        dialog.Show(message, SSConstLanguage.LanguageData.CmnMessageCaption, SystemIcons.Warning, MessageBoxDialogButton.OK, this);
                    }
                }
            }
            else
            {
                // A missing IsContractChanged key counts as NotChanged, so no guide is shown for a
                // later upload.
                var isContractChanged = uploadProgressResponse.Data.ContainsKey("IsContractChanged") ? (EContractChangeStatus) Enum.Parse(typeof(EContractChangeStatus), uploadProgressResponse.Data["IsContractChanged"]) : EContractChangeStatus.NotChanged;
                // Example: constructor mode with payer Manager shows nothing even when the
                // contract changed; constructor mode with payer Constructor shows the change
                // guide.
                if (isContractChanged == EContractChangeStatus.Changed && // 2回目以降 && 契約書に変更があった
                    (
                        (ConfigFiles.MainDataList.SupportData.OperationMode == ConfigFiles.SupportSoftData.EOperationMode.Constructor && payer == EPayer.Constructor) || // サポートソフトは施工者モード && 課金対象者が施工者になる
                        (ConfigFiles.MainDataList.SupportData.OperationMode == ConfigFiles.SupportSoftData.EOperationMode.Manager && payer == EPayer.Manager)) // サポートソフトは管理者モード && 課金対象者が管理者になる
                )
                {
                    // Disposed as soon as the OK-only message returns.
                    using (var dialog = new MessageLinkBoxDialog())
                    {
                        // The server-provided link is inserted into the localized change message.
                        var message = SSConstLanguage.LanguageData.Get("MSG_AWS_UPLOAD_CONTRACT_CHANGE", url);
                        // Shown with this dialog as owner and a warning icon.
                        dialog.Show(message, SSConstLanguage.LanguageData.CmnMessageCaption, SystemIcons.Warning, MessageBoxDialogButton.OK, this);
                    }
                }
            }
        }

        /// <summary>
        /// 「キャンセル」ボタンを押した時の処理
        /// </summary>
        /// <param name="sernder"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sernder, EventArgs e)
        {
            // ダイアログ結果設定
            DialogResult = DialogResult.No;

            // ダイアログを閉じる
            Close();
        }
        #endregion

        #region イベント
        /// <summary>
        /// ダイアログ表示時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void AWSSettingUpload_Load(object sender, EventArgs e)
        {
            // Declared outside the try so the finally block can close it after any failure.
            SQLiteConnection sqlConn = null;
            // Any failure here sets DialogResult to Abort after showing the message; the finally
            // block closes the database.
            try
            {
                // データベースの初期化
                sqlConn = SQLCommon.OpenDataBese(true);

                // 物件情報を取得する
                var thing = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(sqlConn, null, null, null).First();

                // ロード画面を表示
                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

                // 管理連携サーバーから物件一覧を取得する
                var propertyList = await _client.GetPropertyListAsync();

                // A non-zero stored ID that the server no longer lists, or a null list or Data, is
                // treated as lost access: the dialog warns and closes before anything else runs.
                if (thing.AWS_PROPERTY_ID != 0 && propertyList?.Data?.FirstOrDefault(x => x.PropertyID == thing.AWS_PROPERTY_ID) == null)
                {
                    // Closed before the warning box so the warning is the only open window.
                    await CloseLoadingForm();
                    // Shown before Close so the user learns why the dialog disappears.
                    SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_ERR_LEAVE_AUTH"));
                    // Closing here means Execute can never run with an ID the server does not
                    // know.
                    Close();
                    // The finally block still closes the database connection.
                    return;
                }

                // 他物件でこのサポートソフトのある回線で重複してMACアドレスが登録されていないか調べる。
                // 他物件でこのサポートソフトのある回線で重複してMACアドレスが登録されていたら処理を中断する
                var ret = await _AwsMasterStationUsedMacAddressList(_client, thing.AWS_PROPERTY_ID, sqlConn);
                // Any entry means at least one local master station MAC is registered to another
                // property or to no managed property.
                if (ret.Any())
                {
                    // 他物件でこのサポートソフトのある回線で重複してMACアドレスが登録されている場合、処理を中断する
                    await CloseLoadingForm();
                    // Lists up to five conflicting addresses and a count of the rest.
                    _MasterStationUsedListErrorDialog(ret);
                    // The dialog closes without enabling any upload.
                    Close();
                    return;
                }

                // 他物件でこのサポートソフトのある回線で重複してMACアドレスが登録されていない場合、処理を継続する
                _property = thing.AWS_PROPERTY_ID == 0 ? null : propertyList?.Data?.FirstOrDefault(x => x.PropertyID == thing.AWS_PROPERTY_ID);
                // With a non-zero ID the lookup already succeeded above, so null here means the
                // local ID is 0 and the property has never been uploaded.
                if (_property == null) // サーバー未登録 → 自動発行
                {
                    // 管理者モードは制限（未登録物件をサーバーに登録できない状態）
                    if (ConfigFiles.MainDataList.SupportData.OperationMode == ConfigFiles.SupportSoftData.EOperationMode.Manager)
                    {
                        // Manager mode may not create a new server property; the catch block shows
                        // this text and sets DialogResult to Abort.
                        throw new Exception(SSConstLanguage.LanguageData.Get("MSG_AWS_PROP_NOT_FOUND"));
                    }

                    // Placeholder shown until the server issues an ID during Execute.
                    txtPropertyId.Text = "-";
                }
                else
                {
                    // Shows the stored server ID, which matched an entry in the server's list
                    // above.
                    txtPropertyId.Text = thing.AWS_PROPERTY_ID.ToString();
                }

                // Shown read-only; it is not written back on upload.
                txtPropertyName.Text = thing.THING_NM;

                // Switch on a nullable Payer: a null _property or an unset payer falls to the
                // default branch, which preselects the constructor.
                switch (_property?.Payer)
                {
                    case EPayer.Constructor:
                        rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR.Checked = true;
                        break;
                    case EPayer.Manager:
                        rdoAWS_UPLOAD_CHARGE_MANAGER.Checked = true;
                        break;
                    default:
                        rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR.Checked = true;
                        break;
                }

                // Asks the server once per GW unit; a failed request surfaces here as an
                // AggregateException and reaches the catch block.
                _chargeNeed = await _ChargeNeedGetAsync(sqlConn);

                if (_chargeNeed)
                {
                    // 課金対象機器が存在する場合の処理。
                    // ・サポートソフトは施工者モードのとき課金対象者を変更できるように。管理者モードで触らないように。
                    // ・課金対象者が未設定のときのみ変更できるようにする。
                    grpAWS_UPLOAD_CHARGE.Visible = ConfigFiles.MainDataList.SupportData.OperationMode == ConfigFiles.SupportSoftData.EOperationMode.Constructor;
                    // The payer can be chosen only on a first upload or while the server still has
                    // no payer; otherwise the group stays visible but disabled.
                    grpAWS_UPLOAD_CHARGE.Enabled = _property == null || _property.Payer == EPayer.NotSet;
                }
                else
                {
                    // 課金対象機器がない場合の処理
                    grpAWS_UPLOAD_CHARGE.Visible = false;
                    // Hidden and disabled, so Execute takes the payer from _property or NotSet
                    // instead of from the radios.
                    grpAWS_UPLOAD_CHARGE.Enabled = false;
                    // Resets the radios to the constructor, so the mode check in Execute depends
                    // only on the operation mode when no billing target exists.
                    rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR.Checked = true;
                }

                // ロード画面を終了する。
                await CloseLoadingForm();
            }
            catch (Exception ex)
            {
                // Logs the exception before the loading form is closed and the message is shown.
                AppCommon.Logger.Error(ex, ex.Message);
                // Also runs when the failure came before the loading form was shown.
                await CloseLoadingForm();
                SSCommon.MessageError(ex.Message);
                // Marks the dialog as aborted for the caller; this block does not call Close
                // itself.
                DialogResult = DialogResult.Abort;
            }
            finally
            {
                // Null when opening the database failed.
                if (sqlConn != null)
                {
                    // Closes the connection opened at the start of Load.
                    SQLCommon.CloseDataBese(ref sqlConn);
                }
            }
        }

        /// <summary>
        /// アプリケーション専有リスト抜粋をクラウドから取得し、この物件が専有していること以外で専有しているアプリケーション (マスタのみ) がないか確認する
        /// </summary>
        /// <param name="awsClient"></param>
        /// <param name="propertyId"></param>
        /// <param name="sqlConn"></param>
        /// <returns></returns>
        private static async Task<List<CheckMasterMacAddressResponseListData>> _AwsMasterStationUsedMacAddressList(AWSServerClient awsClient, int propertyId, SQLiteConnection sqlConn)
        {
            // Collects TERM_NO_CD for terminals whose RELATION_DEVICE_TYPE_KBN is 1 and whose
            // TERM_KBN is a master station kind; these are the only terminals whose addresses are
            // checked.
            var relationMasterTermNos = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, $"RELATION_DEVICE_TYPE_KBN=@RELATION_DEVICE_TYPE_KBN", null, null, new SQLiteParameter("@RELATION_DEVICE_TYPE_KBN", 1))
                .Where(x => QuaviLin.Commons.Device.IsAWSMasterStation((EDeviceKbn)x.TERM_KBN))
                .Select(x => x.TERM_NO_CD)
                .ToArray();
            // Maps terminal number to its BI_ASSOCIATION_KEY value; only Values are sent, so the
            // keys only guard against adding a terminal twice.
            var masterTermList = new Dictionary<string, string>();
            // Walks every TermNoList entry and keeps only those whose TERMNO is one of the master
            // station numbers collected above.
            foreach (var terms in TermNoList.SelectFetchAll(sqlConn)
                .Where(x => relationMasterTermNos.Contains(x.TERMNO)))
            {
                // BI_ASSOCIATION_KEY が空の端末は対象外
                var term = NewixTermTable.SelectFetchByKeyName(sqlConn, terms.TABLENAME, "BI_ASSOCIATION_KEY").First();
                // Terminals with an empty key are left out of the request.
                if (!string.IsNullOrEmpty(term.VALUE))
                {
                    // Dictionary.Add throws if TermNoList holds the same TERMNO twice.
                    masterTermList.Add(terms.TERMNO, term.VALUE);
                }
            }

            // MACアドレスの重複を問い合わせる
            var propertyList = new CheckMasterMacAddressRequest() {PropertyId = propertyId, Data = masterTermList.Values.ToList()};
            // The server compares the submitted addresses with other properties; PropertyId tells
            // it which property to exclude, 0 when none exists yet.
            var result = await awsClient.PostAsync<ResponseCommonParams<List<CheckMasterMacAddressResponseListData>>>(propertyList);
            // Logging happens here so every duplicate is recorded even though the dialog shows at
            // most five.
            _MasterStationUsedListOutputToLog(result.Data);
            // An empty list means no conflicts, and Load continues.
            return result.Data;
        }

        /// <summary>
        /// MACアドレスの重複エラーをログにをまとめて出力
        /// </summary>
        /// <param name="propertyList"></param>
        private static void _MasterStationUsedListOutputToLog(List<CheckMasterMacAddressResponseListData> propertyList)
        {
            // Nothing is written for an empty list, so the log gets no empty START/END pair.
            if (!propertyList.Any())
            {
                // Returns without logging.
                return;
            }

            // Localized name used for entries whose PropertyId is 0.
            var unmanagedPropertyName = SSConstLanguage.LanguageData.Get("AWS_UNMANAGED_PROPERTY");
            // The START and END lines bracket one block of entries per call.
            AppCommon.Logger.Error($"Duplicate MAC address: START");
            // Entries with PropertyId 0 are written first, then all others, each group keeping the
            // server's order.
            foreach (var resultData in propertyList.Where(x => x.PropertyId == 0).Concat(propertyList.Where(x => x.PropertyId != 0)))
            {
                // Only the first element of PropertyName is used for managed properties.
                var propertyName = resultData.PropertyId == 0
                    ? unmanagedPropertyName
                    : resultData.PropertyName.First();

                // All addresses of one property go on one line, separated by commas.
                var macList = string.Join(",", resultData.MacAddressList);
                // One line per property, carrying its ID, name and address list.
                AppCommon.Logger.Error($"Duplicate MAC address: " + $"Property[#{resultData.PropertyId}:{propertyName}], MAC[{macList}]");
            }

            // Closes the block opened by the START line.
            AppCommon.Logger.Error($"Duplicate MAC address: END");
        }

        /// <summary>
        /// アップロード時、MACアドレスの重複エラーを知らせるダイアログ
        /// </summary>
        /// <param name="propertyList"></param>
        private static void _MasterStationUsedListErrorDialog(IReadOnlyList<CheckMasterMacAddressResponseListData> propertyList)
        {
            // Same name for PropertyId 0 as in the log, and also passed into the message text.
            var unmanagedPropertyName = SSConstLanguage.LanguageData.Get("AWS_UNMANAGED_PROPERTY");
            // Collects at most _MAC_ERROR_SHOW_MAX_COUNT lines of the form "address  property".
            var propertyStrList = new List<string>();
            // Same ordering as the log: entries with PropertyId 0 come first.
            foreach (var resultData in propertyList.Where(x => x.PropertyId == 0).Concat(propertyList.Where(x => x.PropertyId != 0)))
            {
                // First element of PropertyName for managed properties.
                var propertyName = resultData.PropertyId == 0
                    ? unmanagedPropertyName
                    : resultData.PropertyName.First();
                // Take only fills the remaining room. Example: lists of 3 and 4 addresses add 3
                // lines, then Take(2) adds 2.
                propertyStrList.AddRange(resultData.MacAddressList.Take(_MAC_ERROR_SHOW_MAX_COUNT - propertyStrList.Count).Select(x => x + "  " + propertyName));
                // Stops scanning once five lines exist.
                if (propertyStrList.Count >= _MAC_ERROR_SHOW_MAX_COUNT)
                {
                    // Later entries only count toward otherCount.
                    break;
                }
            }

            // Example continued: 3 + 4 addresses minus 5 shown lines gives an otherCount of 2.
            var otherCount = propertyList.Sum(x => x.MacAddressList.Count) - propertyStrList.Count;
            // The localized message receives the joined lines, the hidden count and the name for
            // unmanaged properties.
            SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_AWS_UPLOAD_STATION_DUPLICATED", string.Join(Environment.NewLine, propertyStrList), otherCount.ToString(), unmanagedPropertyName));
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 各コントロールの初期設定処理
        /// </summary>
        private void InitializeControls()
        {
            // サイズ変更モードを無し
            AutoScaleMode = AutoScaleMode.None;

            // ダイアログ位置を変更
            StartPosition = FormStartPosition.CenterParent;

            // フォントの設定
            this.Font = new Font(SSCommon.g_DefaultFont, 9);

            // フォントの初期化
            ControlExtensions.FontInit(this);

            // コントロールのラベルの初期化処理
            InitializeFontAndLabelText();
        }

        /// <summary>
        /// フォントを設定する
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            // Failures in font or label setup are logged and shown rather than thrown, so the
            // constructor still finishes.
            try
            {
                // フォントの初期化
                ControlExtensions.FontInit(this);

                // ラベルの初期化
                this.InitializeControlsLabel();

                // フォームのTextプロパティを設定する。
                Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SSConstLanguage.LanguageData.Get("AWS_UPLOAD_TITLE") + "]";
            }
            catch (Exception ex)
            {
                // Logs the exception with its message.
                AppCommon.Logger.Error(ex, ex.Message);
                // The dialog still opens after this error box.
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// イベントハンドラ登録処理
        /// </summary>
        private void SetEventHandlers()
        {
            // [btnAWS_UPLOAD_EXEC] クリック
            btnAWS_UPLOAD_EXEC.Click += btnExe_Click;

            // [btnAWS_UPLOAD_CANCEL] クリック
            btnAWS_UPLOAD_CANCEL.Click += btnCancel_Click;
        }

        /// <summary>
        /// ファイルを作成する
        /// </summary>
        private RequestMobileData CreateUploadData(int propertyId, EPayer payer, IReadOnlyDictionary<string, AwsSettingUploadUtil.IxTermInfo> ixTermList)
        {
            // Opens a connection separate from the caller's; the finally block closes and disposes
            // it.
            var sqlConn = SQLCommon.OpenDataBese(true);
            // The finally block releases the connection even when a lookup below throws.
            try
            {
                // 親情報
                var thingList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(sqlConn).ToList();

                // 棟情報
                var touList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TOU>(sqlConn).ToList();

                // 住戸情報
                var roomList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(sqlConn).ToList();
                // Must be set before Execute requests room auth codes for these IDs.
                _roomIds = roomList.Select(x => x.ROOM_ID).ToList();

                // 端末情報
                var termDataList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn).ToList();
                // Terminals of kind IxgAsp feed ClientAppInfo and the address book below.
                var aspTermList = termDataList.Where(x => x.TERM_KBN == (int)EDeviceKbn.IxgAsp).ToList();

                // ロック解除情報
                var qrCodeUnlockAreaList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<T_QR_CODE_UNLOCK_AREA>(sqlConn).ToList();

                // Any guard row for a room marks it as callable by the guard, as computed in the
                // room loop below.
                var guardDataList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<T_GUARD>(sqlConn).ToList();

                // Terminal number to upper-cased BI_ASSOCIATION_KEY, built for every terminal and
                // used for each room's master address list.
                var macAddresses = new Dictionary<string, string>();
                foreach (var terms in TermNoList.SelectFetchAll(sqlConn))
                {
                    // First throws when a terminal table has no BI_ASSOCIATION_KEY row.
                    var term = NewixTermTable.SelectFetchByKeyName(sqlConn, terms.TABLENAME, "BI_ASSOCIATION_KEY").First();
                    // Upper-cased so the stored value matches the upper-cased form used for
                    // hashing below.
                    macAddresses.Add(terms.TERMNO, term.VALUE.ToUpper());
                }

                // 子機情報
                var gwaList = new List<M_GWA_Append>();
                // Each GW row is paired with its M_TERM row, whose TERM_ID equals GWA_ID.
                foreach (var gwa in DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_GWA>(sqlConn).ToList())
                {
                    // First throws when no terminal row has that ID.
                    var v = new M_GWA_Append(DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, $"{nameof(M_TERM.TERM_ID)}={gwa.GWA_ID}").First());
                    v.GWA_ID = gwa.GWA_ID;
                    v.GWA_NO = gwa.GWA_NO;
                    v.BUSY_PRIORYTY_KBN = gwa.BUSY_PRIORYTY_KBN;
                    v.CALL_DISCONN_SEC_NUM = gwa.CALL_DISCONN_SEC_NUM;
                    v.TALK_DISCONN_SEC_NUM = gwa.TALK_DISCONN_SEC_NUM;
                    // Reads the GW's MAC from its terminal table by terminal number.
                    var macAddress = SQLCommon.ListSingleReadByTermNo(sqlConn, v.Term.TERM_NO_CD, "BI_ASSOCIATION_KEY").FirstOrDefault();
                    // SERIAL_CD is the FNV-1a hash string of the upper-cased MAC; it becomes the
                    // key for GW client info and the ClientID of each group.
                    v.SERIAL_CD = HashUtil.GettFNV1aString(macAddress.ToUpper());
                    // Collected GW units feed ClientAppInfo, ClientGwInfo and GWGroup.
                    gwaList.Add(v);
                }

                // 営業者住所(1番目) / 施工者住所(2番目) / 管理者住所(3番目) (M_THING) -> プロパティ情報
                var addressBookList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<T_ADDRESS_BOOK>(sqlConn).ToList();
                // The database holds one property row; only the first is converted.
                var propertyData = _ThingToPropertyInfoDetail(thingList.First(), payer, termDataList, ixTermList);

                // 棟情報 (M_TOU) -> 建物情報 (BuildingInfo)
                var buildingData = AwsSettingUploadUtil.CreateBuildingInfo(sqlConn, touList, ixTermList);

                // A room can be called by the guard when its GUARD_MOBILE_ROOM_ID differs from 0
                // or it has a T_GUARD row.
                var guardId = 0;
                // ROOM_ID to the SCAN_TERM_ID list of its QR unlock areas; rooms without any are
                // absent.
                var unlockAreaDic = qrCodeUnlockAreaList.GroupBy(x => x.ROOM_ID).ToDictionary(k => k.Key, v => v.Select(x => x.SCAN_TERM_ID).ToList());
                // Keyed by ROOM_ID as a string.
                var roomData = new Dictionary<string, RoomInfoDetail>();
                foreach (var roomValue in roomList)
                {
                    // Terminals whose TERM_ID is in this room's unlock area list; empty when the
                    // room has no unlock areas.
                    var termData = termDataList.Where(x => unlockAreaDic.ContainsKey(roomValue.ROOM_ID) && unlockAreaDic[roomValue.ROOM_ID].Contains(x.TERM_ID)).ToList();
                    // ROOM_ID.ToString() keys this dictionary; Add throws if two rows share a room
                    // ID.
                    roomData.Add(roomValue.ROOM_ID.ToString(), new RoomInfoDetail
                    {
                        BuildingID = roomValue.TOU_ID, // roomValueのTOU_IDはtouDataのTOU_IDに対応する
                        RoomNo = roomValue.ROOM_NO_CD,
                        RoomName = new List<string>
                        {
                            roomValue.ROOM_NM
                        },
                        MailAddress = roomValue.MOBILE_EMAIL_TEXT,
                        Language = roomValue.MOBILE_LANGUAGE_ID,
                        MasterMacAddressList = new List<string>(termDataList.Where(x => x.ROOM_ID == roomValue.ROOM_ID && Device.IsAWSMasterStation((EDeviceKbn) x.TERM_KBN)).Select(x => macAddresses.TryGetValue(x.TERM_NO_CD, out var macAddress) ? macAddress : null).Where(x => !string.IsNullOrEmpty(x))),
                        GuardCallFlag = roomValue.GUARD_MOBILE_ROOM_ID != guardId || guardDataList.Any(x => x.ROOM_ID == roomValue.ROOM_ID) ? (int) GuardCallFlag.CanCall : (int) GuardCallFlag.CanNotCall,
                        RoomKind = roomValue.ROOM_KBN,
                        TelNumberFlag = roomValue.PHONE_USE_KBN,
                        UnlockAreaClientNo = termData.Select(x => x.TERM_NO_CD).ToList(),
                        UnlockAreaClientNm = termData.Select(x => SettingFile.ValueEncode(touList.Find(tou => tou.TOU_ID == roomList.Find(room => room.ROOM_ID == x.ROOM_ID)?.TOU_ID)?.TOU_NM, x.TERM_NM)).ToList(),
                        FirstName = roomValue.FIRST_NM,
                        LastName = roomValue.LAST_NM,
                        HardwareList =  AwsSettingUploadUtil.CreateTermListByRoom(sqlConn, ixTermList, roomValue),
                    });
                }

                // Keyed by the ASP terminal's TERM_ID as a string.
                var clientAppInfo = new Dictionary<string, ClientAppInfoDetail>();
                // Only ASP terminals become client app entries.
                foreach (var termValue in aspTermList)
                {
                    // Finds the GW group of the terminal's room; First throws if the room row is
                    // missing, and the result is null when the room's GWA_ID matches no GW.
                    var gwaValue = gwaList.FirstOrDefault(x => x.GWA_ID == roomList.First(y => y.ROOM_ID == termValue.ROOM_ID).GWA_ID);
                    var term = new ClientAppInfoDetail
                    {
                        BuildingID = roomList.Find(x => x.ROOM_ID == termValue.ROOM_ID).TOU_ID,
                        RoomID = termValue.ROOM_ID,
                        ClientNo = termValue.TERM_NO_CD,
                        ClientName = new List<string>
                        {
                               termValue.TERM_NM
                        },
                        ClientGroupID = null
                    };
                    // Rooms without a GW group keep ClientGroupID null.
                    if (gwaValue != null)
                    {
                        // Zero-based group index, e.g. GWA_NO 3 becomes 2; the same index keys
                        // GWGroup below.
                        term.ClientGroupID = gwaValue.GWA_NO - 1;
                    }
                    // Add throws on a duplicate TERM_ID.
                    clientAppInfo.Add(termValue.TERM_ID.ToString(), term);
                }

                // GW client info keyed by SERIAL_CD, with the same zero-based group index as
                // above.
                var clientGwInfo = _ClientInfoListGw(ixTermList, gwaList);

                // 端末(19番)情報(T_ADDRESS_BOOK) -> アドレス帳(AddressBook) / 住戸呼出情報(RoomCallInfo)
                var addressBook = new Dictionary<string, AddressBookDetail>();
                // Per ASP terminal, a map from room ID to the terminals in that room it can call,
                // plus the room's mobile call flag.
                var roomCallInfo = new Dictionary<string, Dictionary<long, RoomCallInfoDetail>>();
                // Distinct TERM_IDs of the ASP terminals, each producing one address book entry.
                var addressTerms = aspTermList.Select(x => x.TERM_ID).Distinct();
                // Rows naming rooms each ASP terminal may call on mobile.
                var mobileCall = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(sqlConn).ToList();

                // Builds one address book entry per ASP terminal.
                foreach (var termID in addressTerms)
                {
                    // The five lists are parallel: index i in each describes the i-th address book
                    // row of this terminal.
                    var chk = new List<string>();
                    var cmb = new List<string>();
                    var cmd = new List<int>();
                    var col = new List<int>();
                    var day = new List<int>();
                    // Room ID to call info for this terminal; added to roomCallInfo only when not
                    // empty.
                    var dic = new Dictionary<long, RoomCallInfoDetail>();
                    // Each address book row points at a target terminal through BOOK_TERM_ID.
                    foreach (var address in addressBookList.Where(x => x.TERM_ID == termID))
                    {
                        // Resolves target terminal, its room and its building; Find returns null
                        // when a link is broken.
                        var term = termDataList.Find(x => x.TERM_ID == address.BOOK_TERM_ID);
                        var room = roomList.Find(x => x.ROOM_ID == term.ROOM_ID);
                        var tou = touList.Find(x => x.TOU_ID == room.TOU_ID);
                        // Target terminal number, in the same position as its name, type, slider
                        // and codec values.
                        chk.Add(term.TERM_NO_CD);
                        // Only terminals of a mobile-callable kind are grouped by room for room
                        // calls.
                        if (Device.CanCalledByMobile((EDeviceKbn) term.TERM_KBN))
                        {
                            // The first callable terminal of a room creates that room's entry.
                            if (!dic.ContainsKey(room.ROOM_ID))
                            {
                                // New call info for this room.
                                dic.Add(room.ROOM_ID, new RoomCallInfoDetail());
                            }

                            // Later callable terminals of the same room append to the same list.
                            dic[room.ROOM_ID].TermNo.Add(term.TERM_NO_CD);
                        }

                        cmb.Add(SettingFile.ValueEncode(tou.TOU_NM, term.TERM_NM)); // 棟名称(Tou)：子機(Term)名  例) 棟A＼子機-01−１
                        cmd.Add((int) Device.DeviceTypeConvertAKM(Device.IntToEnum(term.TERM_KBN))); // 子機デバイス種別 ( 1:UK1A / 2:SR1A / 3:UK4A / 4:SR4A / 5:UR4A / 6:GW / 7:8000PC / 8:8000スマホ / 9:サーバスマホ / 10:モバイルアプリ / true:BX / false:GW-xx) (AKMオブジェクトのdisplayid属性値)
                        // The row's mobile unlock setting, stored at the same index.
                        col.Add(address.MOBILE_UNLOCK_USE_KBN);

                        // 音声通信のコーデックは暗号化するときだけモバイルで設定する。暗号化しないときはコーデックの設定無し (==G.711) だが、ID=0
                        // 用意する必要がある。
                        var audioCodecId = SQLCommon.ListSingleReadByTermNo(sqlConn, term.TERM_NO_CD, "NE_AUDIO_ENCODER").FirstOrDefault();
                        // An empty setting becomes codec ID 0; a non-numeric value makes int.Parse
                        // throw.
                        day.Add(!string.IsNullOrEmpty(audioCodecId) ? int.Parse(audioCodecId) : 0);
                    }

                    // Rooms granted mobile calls get their flag set even when no terminal of
                    // theirs is in the address book.
                    foreach (var roomId in mobileCall.Where(x => x.TERM_ID == termID).Select(x => x.BOOK_ROOM_ID))
                    {
                        // Creates the entry when the address book loop above did not.
                        if (!dic.ContainsKey(roomId))
                        {
                            // Empty call info for this room.
                            dic.Add(roomId, new RoomCallInfoDetail());
                        }

                        // Marks the room as callable by mobile.
                        dic[roomId].MobileCall = (int) ERoomCallFlag.CanCall;
                    }

                    // Keyed by the terminal's TERM_ID as a string.
                    addressBook.Add(termID.ToString(), new AddressBookDetail
                    {
                        CallToNo = chk,
                        CallToName_lang0 = cmb,
                        DeviceType = cmd,
                        SliderType = col,
                        AudioCodecType = day,
                    });

                    // Terminals with nothing callable produce no RoomCallInfo entry.
                    if (dic.Count > 0)
                    {
                        // Key combines property and terminal, e.g. property 120 and terminal 45
                        // give "120-45", so this depends on the final propertyId.
                        roomCallInfo.Add(string.Join("-", new[] {propertyId.ToString(), termID.ToString()}), dic);
                    }
                }

                // One group per GW unit, keyed by the same zero-based index used for
                // ClientGroupID.
                var gwGroup = new Dictionary<string, GWGroupDetail>();
                foreach (var gwaValue in gwaList)
                {
                    // Example: GWA_NO 3 gives key "2" and ClientGroupNo "03".
                    gwGroup.Add((gwaValue.GWA_NO - 1).ToString(), new GWGroupDetail
                    {
                        ClientGroupNo = gwaValue.GWA_NO.ToString("D2"),
                        ClientGroupName = new List<string> {termDataList.First(x => x.TERM_ID == gwaValue.GWA_ID).TERM_NM},
                        ClientID = new List<string> {gwaValue.SERIAL_CD},
                    });
                }

                /////////////// データ作成 ///////////////
                // 20. リクエストファイル作成
                var GwData = new RequestMobileData
                {
                    PropertyInfo = propertyData,
                    BuildingInfo = buildingData,
                    RoomInfo = roomData,
                    ClientAppInfo = clientAppInfo,
                    ClientGwInfo = clientGwInfo,
                    AddressBook = addressBook,
                    RoomCallInfo = roomCallInfo,
                    GWGroup = gwGroup,
                };

                /////////////// データ作成 ここまで ///////////////

                return GwData;
            }
            finally
            {
                // Runs even when building the data throws.
                sqlConn.Close();
                // Releases this method's own connection.
                sqlConn.Dispose();
            }
        }

        /// <summary>
        /// 営業者住所(1番目) / 施工者住所(2番目) / 管理者住所(3番目) (M_THING) -> プロパティ情報
        /// </summary>
        /// <param name="thing"></param>
        /// <param name="payer"></param>
        /// <returns></returns>
        private PropertyInfoDetail _ThingToPropertyInfoDetail(M_THING thing, EPayer payer, IEnumerable<M_TERM> terms, IReadOnlyDictionary<string, AwsSettingUploadUtil.IxTermInfo> ixTermList)
        {
            // Filled from the single property row; also reused for the contract acceptance
            // request.
            var propertyData = new PropertyInfoDetail();

            // An empty country code falls back to the "999" entry for the field layout.
            var countryCode = string.IsNullOrEmpty(thing.THING_COUNTRY_CD) ? "999" : thing.THING_COUNTRY_CD;
            // First throws when the country file has no entry for the code.
            var countryInfo = CountryAddressFieldFile.LoadFromJsonFile(SSCommon.g_ApplicationPath).ToArray().First(x => x.CountryCode == countryCode);
            // The name goes in as a one-element list.
            propertyData.PropertyName = new List<string> {thing.THING_NM};
            // Each address and phone field is read through the country's field layout; a null
            // result becomes an empty string.
            propertyData.PropertyAddressDetail.Address1 = thing.AddressFieldGet(countryInfo, ECountryAddressField.Address7) ?? string.Empty;
            propertyData.PropertyAddressDetail.Address2 = thing.AddressFieldGet(countryInfo, ECountryAddressField.Building) ?? string.Empty;
            propertyData.PropertyAddressDetail.Address3 = thing.AddressFieldGet(countryInfo, ECountryAddressField.Address3) ?? string.Empty;
            propertyData.PropertyAddressDetail.City = thing.AddressFieldGet(countryInfo, ECountryAddressField.City) ?? string.Empty;
            propertyData.PropertyAddressDetail.State = thing.AddressFieldGet(countryInfo, ECountryAddressField.State) ?? string.Empty;
            propertyData.PropertyAddressDetail.ZipCode = thing.AddressFieldGet(countryInfo, ECountryAddressField.PostalCode) ?? string.Empty;
            propertyData.PropertyAddressDetail.AreaCode = thing.PhoneNoFieldGet(countryInfo, ECountryPhoneNoField.AreaCode) ?? string.Empty;
            propertyData.PropertyAddressDetail.PhoneNumber = thing.PhoneNoFieldGet(countryInfo, ECountryPhoneNoField.PhoneNo) ?? string.Empty;
            propertyData.PropertyAddressDetail.Area = thing.AddressFieldGet(countryInfo, ECountryAddressField.Area) ?? string.Empty;
            propertyData.PropertyAddressDetail.District = thing.AddressFieldGet(countryInfo, ECountryAddressField.Section) ?? string.Empty;
            // Remarks and the contact fields are copied unchanged and may be null.
            propertyData.Remarks = thing.THING_NOTE_TEXT;
            propertyData.ConstructorCompanyName = thing.CONT_CORP_NM;
            propertyData.ConstructorStaffName = thing.CONT_PIC_NM;
            propertyData.ConstructorMailAddress = thing.CONT_EMAIL_TEXT;
            propertyData.ConstructorPhoneNumber = thing.CONT_TEL_CD;
            propertyData.ManagerCompanyName = thing.MNG_CORP_NM;
            propertyData.ManagerStaffName = thing.MNG_PIC_NM;
            propertyData.ManagerMailAddress = thing.MNG_EMAIL_TEXT;
            propertyData.ManagerPhoneNumber = thing.MNG_TEL_CD;
            // Sends the stored code, not the "999" fallback used for the lookup above.
            propertyData.CountryCode = thing.THING_COUNTRY_CD;
            // The payer chosen in Execute, or the server's current one.
            propertyData.Payer = payer;
            // Fixed API version tag for this request format.
            propertyData.ApiVersion = ERequestMobileDataVersion.Phase1A;

            // モバイル連携対象機器リスト
            propertyData.MpList = AwsSettingUploadUtil.ConvertToClientInfoList(terms.Where(x => x.TERM_KBN == (int)EDeviceKbn.IxwMa), ixTermList).ToList();
            // Returns the filled property info.
            return propertyData;
        }

        /// <summary>
        /// 子機(GW)のクライアント情報を作成する
        /// </summary>
        /// <param name="ixTermList"></param>
        /// <param name="gwList"></param>
        private static Dictionary<string, ClientInfoDetailGw> _ClientInfoListGw(IReadOnlyDictionary<string, AwsSettingUploadUtil.IxTermInfo> ixTermList, ICollection<M_GWA_Append> gwList)
        {
            // Converts each GW's terminal, matches it back to its GW by TERM_NO_CD, and keys the
            // result by SERIAL_CD; ToDictionary throws on duplicate keys and First throws when no
            // GW matches.
            return AwsSettingUploadUtil.ConvertToClientInfoList(gwList.Select(x => x.Term), ixTermList)
                .Select(x => new
                {
                    ClientInfo = x,
                    GwInfo = gwList.First(y => y.Term.TERM_NO_CD == x.ClientNo)
                })
                .ToDictionary(k => k.GwInfo.SERIAL_CD, v => new ClientInfoDetailGw
                {
                    ClientNo = v.ClientInfo.ClientNo,
                    ClientName = v.ClientInfo.ClientName,
                    ClientGroupId = v.GwInfo.GWA_NO - 1,
                    DeviceType = v.ClientInfo.DeviceType,
                    IpVersion = v.ClientInfo.IpVersion,
                    MacAddress = v.ClientInfo.MacAddress,
                    IpV4Address = v.ClientInfo.IpV4Address,
                    IpV6Address = v.ClientInfo.IpV6Address,
                    HostName = v.ClientInfo.HostName,
                    LoginId = v.ClientInfo.LoginId,
                    LoginPw = v.ClientInfo.LoginPw
                });
        }

        /// <summary>
        /// 物件に課金対象機器が存在するかどうか
        /// </summary>
        /// <returns></returns>
        private async Task<bool> _ChargeNeedGetAsync(SQLiteConnection sqlConn)
        {
            // 子機の情報
            var gwaList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_GWA>(sqlConn).Select(x => _GwaAdditionalInfo(sqlConn, x)).ToArray();

            // Written from several threads but only ever set to true, so any target found makes
            // the result true.
            var ret = false;
            // Runs the blocking loop off the UI thread so awaiting it does not freeze the form.
            await Task.Run(
                () =>
                {
                    // Thread-safe queue collecting failures from parallel iterations.
                    var exceptions = new ConcurrentQueue<Exception>();
                    // Requests run in parallel, one per GW unit.
                    Parallel.ForEach(
                        gwaList,
                        (gwa, loopStat) =>
                        {
                            try
                            {
                                // Identifies the GW to the server by raw MAC and its FNV-1a hash.
                                var request = new IsPayingTargetGw {MacAddress = gwa.MacAddress, SerialNo = gwa.SERIAL_CD};
                                // Blocks this worker thread until the request completes.
                                var result = _client.RequestAsync<IsPayingTargetGw, IsPayingTargetGwResponse>(request).GetAwaiter().GetResult();
                                // Stops at the first billing target, since one is enough for the
                                // result.
                                if (result.Data.Billing == IsPayingTargetGwResponse.EBillingStatus.Target)
                                {
                                    // Marks that a billing target exists.
                                    ret = true;
                                    // Stop prevents new iterations; ones already running still
                                    // finish.
                                    loopStat.Stop();
                                }
                            }
                            catch (Exception e)
                            {
                                // The failure is kept and rethrown after the loop.
                                exceptions.Enqueue(e);
                                // Stops further requests after the first failure.
                                loopStat.Stop();
                            }
                        });

                    // Any failure outweighs a found target: the AggregateException propagates
                    // through the await to Load's catch block.
                    if (exceptions.Any())
                    {
                        // Carries every collected failure.
                        throw new AggregateException(exceptions);
                    }
                });
            // False when there are no GW units or none is a billing target.
            return ret;
        }

        /// <summary>
        /// Loads the GW's terminal, reads its MAC and hashes the upper-cased MAC into SERIAL_CD;
        /// First throws when the terminal or MAC row is missing.
        /// </summary>
        private M_GWA_Append _GwaAdditionalInfo(SQLiteConnection sqlConn, M_GWA gwa)
        {
            var term = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, $"{nameof(M_TERM.TERM_ID)}={gwa.GWA_ID}").First();
            var macAddress = SQLCommon.ListSingleReadByTermNo(sqlConn, term.TERM_NO_CD, "BI_ASSOCIATION_KEY").First();
            var uppercase = macAddress.ToUpper();
            var hash = HashUtil.GettFNV1aString(uppercase);
            return new M_GWA_Append(term)
            {
                GWA_ID = gwa.GWA_ID,
                GWA_NO = gwa.GWA_NO,
                MacAddress = macAddress,
                SERIAL_CD = hash
            };
        }

        /// <summary>
        /// 要求仕様書から必須項目の存在チェック
        /// </summary>
        /// <param name="thing"></param>
        /// <returns></returns>
        private bool _ThingInputCheck(M_THING thing)
        {
            // The property's country code selects which address and phone fields are required.
            var countryCode = thing.THING_COUNTRY_CD;
            var countryFieldFile = CountryAddressFieldFile.LoadFromJsonFile(SSCommon.g_ApplicationPath);
            var countryField = countryFieldFile.FirstOrDefault(x => x.CountryCode == countryCode);
            // An unknown or empty country code fails the check, and Execute shows the fill-in
            // error.
            if (countryField == null)
            {
                // Fails the check.
                return false;
            }

            // A field whose layout slot is not required is replaced by "0", so it always passes
            // the non-empty test. Example: slot 2 not required means THING_ADDRESS_3_TEXT may be
            // empty. The slots map by position to THING_ADDRESS_TEXT and THING_ADDRESS_2_TEXT
            // through THING_ADDRESS_6_TEXT, then to phone parts 1 and 2.
            var allNotEmpty = new[]
            {
                thing.THING_NM, // プロパティ名
                countryField.AddressFields.ElementAtOrDefault(0)?.Require ?? false ? thing.THING_ADDRESS_TEXT : "0",
                countryField.AddressFields.ElementAtOrDefault(1)?.Require ?? false ? thing.THING_ADDRESS_2_TEXT : "0",
                countryField.AddressFields.ElementAtOrDefault(2)?.Require ?? false ? thing.THING_ADDRESS_3_TEXT : "0",
                countryField.AddressFields.ElementAtOrDefault(3)?.Require ?? false ? thing.THING_ADDRESS_4_TEXT : "0",
                countryField.AddressFields.ElementAtOrDefault(4)?.Require ?? false ? thing.THING_ADDRESS_5_TEXT : "0",
                countryField.AddressFields.ElementAtOrDefault(5)?.Require ?? false ? thing.THING_ADDRESS_6_TEXT : "0",
                countryField.PhoneNoFields.ElementAtOrDefault(0)?.Require ?? false ? thing.THING_PHONE_NO_1_TEXT : "0",
                countryField.PhoneNoFields.ElementAtOrDefault(1)?.Require ?? false ? thing.THING_PHONE_NO_2_TEXT : "0",

                thing.CONT_CORP_NM, // 施工者会社名
                thing.CONT_PIC_NM, // 施工者責任者名
                thing.CONT_EMAIL_TEXT, // 施工者メールアドレス
                thing.CONT_TEL_CD, // 施工者電話番号
                thing.MNG_CORP_NM, // 管理者会社名
                thing.MNG_PIC_NM, // 管理者責任者名
                thing.MNG_EMAIL_TEXT, // 管理者メールアドレス
                thing.MNG_TEL_CD, // 管理者電話番号
                thing.SYSTEM_ID,  // IX-Gログイン時ID
                DecryptDPAPIUtil.Decrypt(thing.SYSTEM_PASSWORD_CIPHER_TEXT), // IX-Gログイン時パスワード
            }.All(x => !string.IsNullOrEmpty(x));
            // True only when every listed value, including the decrypted login password, is
            // non-empty.
            return allNotEmpty;
        }

        /// <summary>
        /// 課金契約書への同意を確認する
        /// (-> 課金対象機器が存在する場合に利用する)
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="propertyId"></param>
        /// <param name="languageId"></param>
        /// <param name="thing"></param>
        /// <param name="payer"></param>
        /// <returns></returns>
        private async Task<_ChargeAgreementResult> _ChargeAgreementAsync(SQLiteConnection sqlConn, int propertyId, int languageId, M_THING thing, EPayer payer)
        {
            // The finally block closes the loading form on every exit, including a thrown request.
            try
            {
                // The loading form stays up while the server is queried.
                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

                // Reserves an ID for a new property so acceptance can be recorded against it.
                if (propertyId == 0)
                {
                    // アップロード (未登録済み物件) があった場合のみに使用
                    propertyId = await _client.GetNextPropertyIDAsync();
                }

                // Asks whether this property already accepted the billing contract.
                var acceptedStatus = await _client.RequestAsync<IsAcceptedBillingContractDoc, EAcceptedStatus>(propertyId, new IsAcceptedBillingContractDoc());
                // Already accepted: the dialog is skipped and the upload continues with this ID.
                if (acceptedStatus.Data == EAcceptedStatus.Accepted)
                {
                    // 課金対象機器(GW-01A/GW-02A)があり、かつ、契約書に同意済みなら、サポートソフトでの契約書の同意を求めない
                    return new _ChargeAgreementResult(true, propertyId);
                }

                // Requests the contract text for the payer matching this tool's operation mode,
                // not the radio selection.
                var chargeAgreement = await _client.RequestAsync<GetLatestBillingContractDocForManager, string>(
                    new GetLatestBillingContractDocForManager
                    {
                        Language = languageId, // 言語IDを設定
                        Payer = ConfigFiles.MainDataList.SupportData.OperationMode == ConfigFiles.SupportSoftData.EOperationMode.Constructor ? EPayer.Constructor : EPayer.Manager
                    }
                );

                // Closed so the modal contract dialog is not hidden behind it.
                await CloseLoadingForm();

                // Shows the contract text returned by the server.
                using (var dialog = new AgreementDialog(SSConstLanguage.LanguageData.Get("AWS_UPLOAD_CHARGE_AGREEMENT_TITLE"), chargeAgreement.Data))
                {
                    // Anything but OK is a refusal.
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // ダイアログで「キャンセル」が押下されたら処理を継続しない
                        return new _ChargeAgreementResult(false, propertyId);
                    }
                }

                // Reopened for the acceptance request.
                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

                // Reads terminals on the caller's connection to build the property info sent with
                // the acceptance.
                var termDataList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn).ToList();
                // Terminal info is loaded again here rather than taken from the caller.
                var ixTermList = AwsSettingUploadUtil.IxTermInfo.LoadList(sqlConn);
                // Acceptance carries the same property info that the upload will send.
                var contractData = new AcceptBillingContractDoc{PropertyInfo = _ThingToPropertyInfoDetail(thing, payer, termDataList, ixTermList)};
                // Records acceptance for this property ID; the response body is not used.
                await _client.RequestAsync<AcceptBillingContractDoc, string>(propertyId, contractData);
                // Agreement succeeded; the possibly new ID goes back to Execute.
                return new _ChargeAgreementResult(true, propertyId);
            }
            finally
            {
                await CloseLoadingForm();
            }
        }

        #endregion

        #region サポートクラス

        /// <summary>
        /// Adds the terminal row, MAC and hashed serial to a GW row for building upload data.
        /// </summary>
        private class M_GWA_Append : M_GWA
        {
            /// <summary>
            /// Set only by _GwaAdditionalInfo; CreateUploadData leaves it null.
            /// </summary>
            public string MacAddress { get; set; }

            // MD5ではなく、FNV_1a ハッシュでデータを受け取る
            public string SERIAL_CD { get; set; } = "";
            /// <summary>
            /// The M_TERM row whose TERM_ID equals GWA_ID, given at construction.
            /// </summary>
            public M_TERM Term { get; }

            /// <summary>
            /// The terminal row is the only constructor argument.
            /// </summary>
            public M_GWA_Append(M_TERM term)
            {
                // Fixed for the object's lifetime.
                Term = term;
            }
        }

        /// <summary>
        /// Carries the user's choice and the property ID, which may have been reserved during the
        /// agreement.
        /// </summary>
        private class _ChargeAgreementResult
        {
            /// <summary>
            /// False only when the user cancelled the contract dialog.
            /// </summary>
            public bool Agree { get; }
            /// <summary>
            /// The ID passed in, or a newly reserved one when 0 was passed.
            /// </summary>
            public int PropertyId { get; }

            /// <summary>
            /// Plain holder of both values.
            /// </summary>
            public _ChargeAgreementResult(bool agree, int propertyId)
            {
                // The user's choice.
                Agree = agree;
                // The ID that Execute adopts.
                PropertyId = propertyId;
            }
        }
        
        /// <summary>
        /// 警備呼出可否フラグ
        /// </summary>
        private enum GuardCallFlag
        {
            /// <summary>
            /// Cast to int for GuardCallFlag in room info when the room has no guard link.
            /// </summary>
            CanNotCall = 0,
            /// <summary>
            /// Sent when the room has a guard mobile room ID or a guard row.
            /// </summary>
            CanCall = 1,
        }
        
        #endregion
    }
}
