/*
 * Edits the signed-in support account's login ID and password, the proxy settings, the network
 * interface used for terminal search and the transmission mode, then writes them to the settings
 * files. The constructor builds the form, gathers the accounts a new ID must not collide with,
 * fills both combo boxes, loads the current values from MainDataList and wires the events. On
 * register, IsInputValid runs the required and type checks, IsInputCheck runs the cross-field
 * rules, and then SaveSystemSetting and SaveSupportSoftSetting run in that order.
 * _beforeAccountItem is set while loading and read by both the check and the save, so loading must
 * finish before the dialog can register.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DravoDex.Net.Application;
using DravoDex.Net.System.Net;
using QuaviLin.Commons;
using QuaviLin.Controls;
using static QuaviLin.IxgConsts;
using Microsoft.VisualBasic.PowerPacks;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using static SupportTool.ConfigFiles.SupportSoftData;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using static SupportTool.Commons.SSCommon;
using static SupportTool.Commons.SSConstLanguage;
using static SupportTool.Ixg.Controls.ControlExtensions;
using static SupportTool.Ixg.Controls.InputCheckItemExtensions;

namespace SupportTool.Dialogs
{
    public partial class SupportSoftSetting : DialogDisplay
    {
        /// <summary>
        /// Result reported to the caller through ClosedMode once the dialog closes.
        /// </summary>
        public enum CloseMode
        {
            OK,
            Cancel
        }

        /// <summary>
        /// Starts as Cancel, so closing by the cancel button or the window frame reports Cancel;
        /// only a fully successful btnExe_Click sets OK.
        /// </summary>
        public CloseMode ClosedMode { get; private set; } = CloseMode.Cancel;

        /// <summary>
        /// Maps each Ethernet interface Id to its Name, built once in the constructor;
        /// LoadSupportSoftSetting checks the saved NIC name against its values.
        /// </summary>
        private readonly ReadOnlyDictionary<string, string> _termSearchNicDic;
        
        /// <summary>
        /// Accounts whose IDs a changed login ID must not reuse, filled by _DataLoad; if no branch
        /// there applies it stays empty and the First lookup in LoadSupportSoftSetting throws,
        /// which the constructor's catch reports.
        /// </summary>
        private List<AccountItem> _allAccountList = new List<AccountItem>();
        /// <summary>
        /// Account that matched the stored login ID at load; its ACCOUNT_ID exempts an unchanged ID
        /// from the duplicate check, and its KEY_NAME and ACCOUNT_PASS are reused when saving.
        /// </summary>
        private AccountItem _beforeAccountItem;

        #region 初期化
        public SupportSoftSetting()
        {
            try
            {
                InitializeComponent();
                // Repositions the required-mark labels from the final label sizes, so it must run
                // after InitializeComponent.
                InitializeFontAndLabelText();

                txtSYS_SETTING_LOGIN_PASS.MaxLength = 32;
                txtSYS_SETTING_LOGIN_PASS_CONFIRM.MaxLength = 32;

                // Must run before LoadSupportSoftSetting, which searches _allAccountList for the
                // current login ID.
                _DataLoad();

                this.btnSYS_SETTING_CANCEL.Click += new System.EventHandler(this.btnCancel_Click);

                this.btnSYS_SETTING_REGIST.Click += new System.EventHandler(this.btnExe_Click);

                this.txtSYS_SETTING_LOGIN_ID.KeyPress += new KeyPressEventHandler(txtLettersAndNumber_KeyPress);

                this.txtSYS_SETTING_LOGIN_PASS.KeyPress += new KeyPressEventHandler(txtLettersAndNumber_KeyPress);
                this.txtSYS_SETTING_LOGIN_PASS.SetPasswordInputMode();

                this.txtSYS_SETTING_LOGIN_PASS_CONFIRM.KeyPress += new KeyPressEventHandler(txtLettersAndNumber_KeyPress);
                this.txtSYS_SETTING_LOGIN_PASS_CONFIRM.SetPasswordInputMode();

                this.txtSYS_SETTING_PROXY_PASS.SetPasswordInputMode();

                this.chkSYS_SETTING_USE_PROXY.CheckedChanged += new EventHandler(this.chkUseProxy_CheckedChanged);

                // DropDownList stops free typing, so the transmission value can only be one of the
                // IPAddressVersion entries.
                this.cmbTrans.Items.AddRange(ComboBoxItems.IPAddressVersion.Values.ToArray());
                this.cmbTrans.DropDownStyle = ComboBoxStyle.DropDownList;

                // ToDictionary throws on a duplicate Id; the combo box is given a fresh Dictionary
                // copy of the read-only map.
                _termSearchNicDic = new ReadOnlyDictionary<string, string>(NetworkInterfaceUtil.EthernetNetworkInterfaces.ToDictionary(x => x.Id, x => x.Name));
                this.cmbSYS_BROADCAST_NIC.SetItems(new Dictionary<string, string>(_termSearchNicDic));
                this.cmbSYS_BROADCAST_NIC.DropDownStyle = ComboBoxStyle.DropDownList;

                // Both loads run after the combo items exist, so the stored values can select
                // matching entries.
                LoadSystemSetting();

                LoadSupportSoftSetting();

                SSCommon.SetControlText(this.Controls, this.Name);

                // Setting Checked while loading raises CheckedChanged only when the value changes;
                // this call covers a stored false, which leaves the box unchanged.
                this.SetProxyControlsEnable(this.chkSYS_SETTING_USE_PROXY.Checked);
            }
            catch (Exception ex)
            {
                // Any failure during construction is only reported, so the form can still open
                // partly filled.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        /// <summary>
        /// Valbeto accounts always head the list; LoginValbetoIdPass takes precedence over
        /// operation mode and adds both user and admin accounts, Manager adds user accounts and
        /// Constructor adds admin accounts, in each case skipping entries with an empty ACCOUNT_ID.
        /// </summary>
        private void _DataLoad()
        {
            if (MainDataList.SupportData.LoginValbetoIdPass)
            {
                this._allAccountList = MainDataList.SupportData.GetValbetoAccountList;
                this._allAccountList.AddRange(MainDataList.SupportData.GetUserAccountList.Where(x => !string.IsNullOrEmpty(x.ACCOUNT_ID)));
                this._allAccountList.AddRange(MainDataList.SupportData.GetAdminAccountList.Where(x => !string.IsNullOrEmpty(x.ACCOUNT_ID)));
            }
            else if (MainDataList.SupportData.OperationMode == EOperationMode.Manager)
            {
                this._allAccountList = MainDataList.SupportData.GetValbetoAccountList;
                this._allAccountList.AddRange(MainDataList.SupportData.GetUserAccountList.Where(x => !string.IsNullOrEmpty(x.ACCOUNT_ID)));
            }
            else if (MainDataList.SupportData.OperationMode == EOperationMode.Constructor)
            {
                this._allAccountList = MainDataList.SupportData.GetValbetoAccountList;
                this._allAccountList.AddRange(MainDataList.SupportData.GetAdminAccountList.Where(x => !string.IsNullOrEmpty(x.ACCOUNT_ID)));
            }
        }

        #region フォントの設定と文言のセットを行う
        /// <summary>
        /// フォント初期化イベント
        /// フォントの設定と文言のセットを行う。
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            try
            {
                this.Font = new System.Drawing.Font(
                    SSCommon.g_DefaultFont, 
                    9F);
                this.FontInit();

                // ラベルの文言設定を行う。
                this.InitializeControlsLabel();

                this.Text  = LanguageData.CmnMainCaption + " - [" + LanguageData.Get("SYS_SETTING_WIN_TITLE") + "]";

                // Places the red mark just right of the login ID label: with the designer values x
                // = 25 + 52 - 3 = 74, overlapping the label by 3 pixels, at the same y.
                int locationX = this.lblSYS_SETTING_LOGIN_ID.Location.X;
                int locationY = this.lblSYS_SETTING_LOGIN_ID.Location.Y;
                int labelWidth = this.lblSYS_SETTING_LOGIN_ID.Size.Width;

                this.lblSYS_SETTING_ID_REQUIRE.Location = new System.Drawing.Point(locationX + labelWidth - 3, locationY);

                // Right-aligns the must-input note with the title label's right edge, keeping its
                // own y; with designer sizes 14 + 677 - 89 = 602.
                locationX = this.lblSYS_SETTING_TITLE.Location.X;
                locationY = this.lblSYS_SETTING_MUST_INPUT_DESC.Location.Y;

                this.lblSYS_SETTING_MUST_INPUT_DESC.Location = new System.Drawing.Point(locationX + this.lblSYS_SETTING_TITLE.Size.Width - this.lblSYS_SETTING_MUST_INPUT_DESC.Size.Width, locationY);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region 登録ボタンクリックイベント
        /// <summary>
        /// 登録ボタンクリックイベント
        /// 各設定を保存する
        /// </summary>
        private void btnExe_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays empty unless IsInputValid fails and fills it.
                string errorMsg = "";

                if (IsInputValid(ref errorMsg) == false)
                {
                    MessageError(errorMsg);
                    return;
                }

                // Returns an empty string when every rule passes, otherwise the message of the
                // first failed rule.
                string errChkResult = this.IsInputCheck();

                if (string.IsNullOrEmpty(errChkResult))
                {
                    // The && short-circuits, so a failed system save skips the support settings
                    // save and the dialog stays open.
                    if (this.SaveSystemSetting() && this.SaveSupportSoftSetting())
                    {
                        this.ClosedMode = CloseMode.OK;
                        this.Close();
                    }
                }
                else
                {
                    MessageWarning(errChkResult);
                    return;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region 入力チェック（必須・型）
        /// <summary>
        /// 入力チェック（必須・型）
        /// テキストボックスやコンボボックスの型、必須チェックを行う
        /// </summary>
        private bool IsInputValid(ref string errorMsg)
        {
            bool isValid = true;

            // checkItems below refers to this same list, so the proxy items are appended to it
            // only when the proxy box is checked.
            List<InputCheckItem> checkCmnItems = new List<InputCheckItem>
            {
                { this.lblSYS_SETTING_LOGIN_ID, this.txtSYS_SETTING_LOGIN_ID },
                { this.lblSYS_SETTING_LOGIN_PASS, this.txtSYS_SETTING_LOGIN_PASS },
                { this.lblSYS_SETTING_LOGIN_PASS_CONFIRM, this.txtSYS_SETTING_LOGIN_PASS_CONFIRM },
            };

            List<InputCheckItem> checkItems = checkCmnItems;

            //Proxy 有無
            if (this.chkSYS_SETTING_USE_PROXY.Checked)
            {
                checkItems.Add(new InputCheckItem(this.lblSYS_SETTING_PROXY_HOST, txtSYS_SETTING_PROXY_HOST));
                checkItems.Add(new InputCheckItem(this.lblSYS_SETTING_PROXY_PORT, txtSYS_SETTING_PROXY_PORT));
                checkItems.Add(new InputCheckItem(this.lblSYS_SETTING_PROXY_ID, txtSYS_SETTING_PROXY_ID));
                checkItems.Add(new InputCheckItem(this.lblSYS_SETTING_PROXY_PASS, txtSYS_SETTING_PROXY_PASS));
            }

            var checkResults = this.ControlsInputCheck(checkItems);
            // ?. tolerates a null result; only the first failure is shown and its control takes
            // focus.
            var firstItem = checkResults?.FirstOrDefault();
            if (firstItem != null)
            {
                firstItem.InputControl.Focus();
                errorMsg = firstItem.ErrorMessage;
                isValid = false;
            }

            return isValid;
        }
        #endregion

        #region キャンセルボタンクリックイベント
        /// <summary>
        /// キャンセルボタンクリックイベント
        /// 画面を閉じる
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region プロキシを使用クリックイベント
        /// <summary>
        /// プロキシを使用クリックイベント
        /// コントロールが押されているか否かにより、関連コントロールの有効と無効を切り替える
        /// </summary>
        private void chkUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.SetProxyControlsEnable(this.chkSYS_SETTING_USE_PROXY.Checked);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void SetProxyControlsEnable(bool enable)
        {
            this.txtSYS_SETTING_PROXY_HOST.Enabled = enable;
            this.txtSYS_SETTING_PROXY_PORT.Enabled = enable;
            this.txtSYS_SETTING_PROXY_ID.Enabled = enable;
            this.txtSYS_SETTING_PROXY_PASS.Enabled = enable;
        }
        #endregion

        #region アルファベットと数字のみ入力可能なイベント
        /// <summary>
        /// Filters each typed character: 'a' or '7' passes, while '-', a space or a full-width
        /// character is swallowed by setting Handled.
        /// </summary>
        private void txtLettersAndNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                string inputChar = e.KeyChar.ToString();
                //入力したテキストに数字かアルファベット以外が含まれていると判断
                string inputCheckRegex = @"^[0-9A-Za-z]+$";

                // Keys.Back is 8, the backspace character, so deleting stays possible even though
                // it fails the pattern.
                if (e.KeyChar != (char)System.Windows.Forms.Keys.Back &&
                    !Regex.IsMatch(inputChar, inputCheckRegex))
                {
                    //入力したテキストが数字とアルファベット以外だった場合文字を入力できないようにする
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region 入力チェック（入力文字数を変数からとってくる場合があるので、チェックは別に行う）
        /// <summary>
        /// Rules run in order and the first failure returns its message, focusing the field where
        /// one is set. An empty password with an empty confirmation passes the match check, and
        /// saving then keeps the old password hash.
        /// </summary>
        private string IsInputCheck()
        {
            string errMsg = string.Empty;
            string loginId = this.txtSYS_SETTING_LOGIN_ID.Text;
            string loginPass = this.txtSYS_SETTING_LOGIN_PASS.Text;
            string loginPassConfirm = this.txtSYS_SETTING_LOGIN_PASS_CONFIRM.Text;

            // An unchanged ID is exempt; a changed ID that equals any listed account's ID is
            // rejected.
            if (_beforeAccountItem.ACCOUNT_ID != loginId && _allAccountList.Any(x => x.ACCOUNT_ID == loginId))
            {
                this.txtSYS_SETTING_LOGIN_ID.Focus();
                return LanguageData.Get("MSG_ERR_NEW_ID_NO_USE");
            }

            if (!loginPass.Equals(loginPassConfirm))
            {
                this.txtSYS_SETTING_LOGIN_PASS.Focus();
                return LanguageData.Get("SYS_SETTING_PASSWORD_MISSMATCH");
            }

            // The new password's SHA-256 hash may not equal the stored preinstall password hash.
            if (SHA256Util.GetHash(loginPass).Equals(MainDataList.SupportData.PreinstallPass))
            {
                this.txtSYS_SETTING_LOGIN_PASS_CONFIRM.Focus();
                return LanguageData.Get("MSG_ERR_NEW_PASS_NO_USE");
            }

            // Only when signed in with the Valbeto ID and password: rejects keeping both the
            // preinstalled Valbeto ID and its password.
            if (MainDataList.SupportData.LoginValbetoIdPass &&
                MainDataList.SupportData.PreinstallValbetoId == loginId &&
                MainDataList.SupportData.PreinstallValbetoPass == SHA256Util.GetHash(loginPass))
            {
                this.txtSYS_SETTING_LOGIN_PASS_CONFIRM.Focus();
                return LanguageData.Get("MSG_ERR_VALBETO_ID_PASS_NO_USE");
            }

            if (this.chkSYS_SETTING_USE_PROXY.Checked)
            {
                // CheckHostName returns Unknown for text that is neither a DNS name nor an IP
                // address, e.g. "proxy host".
                var checkResult = Uri.CheckHostName(txtSYS_SETTING_PROXY_HOST.Text);
                if (this.txtSYS_SETTING_PROXY_HOST.Text == "" || checkResult == UriHostNameType.Unknown)
                {
                    return MessageCommon.MsgComWarInputErr.Replace("[ReplaceString]", lblSYS_SETTING_PROXY_HOST.Text);
                }

                int proxyPort;
                // The port must parse as an int: "8080" passes, "80a" or "" fails.
                if (this.txtSYS_SETTING_PROXY_PORT.Text == "" || int.TryParse(this.txtSYS_SETTING_PROXY_PORT.Text,out proxyPort) == false)
                {
                    return MessageCommon.MsgComWarInputErr.Replace("[ReplaceString]", lblSYS_SETTING_PROXY_PORT.Text);
                }
            }

            return errMsg;
        }
        #endregion

        #region システムの設定を読み込む
        /// <summary>
        /// システムの設定を読み込む
        /// システムの設定を表示させる
        /// </summary>
        private void LoadSystemSetting()
        {
            try
            {
                // Showing the stored transmission value selects the matching combo entry.
                cmbTrans.Text = MainDataList.SystemData.Transmission;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                // Rethrows after reporting, so the constructor's catch reports the same failure a
                // second time.
                throw;
            }
        }
        #endregion

        #region サポート三点セットの設定を読み込む
        /// <summary>
        /// サポート三点セットの設定を読み込む
        /// サポート三点セット設定を表示させる。
        /// </summary>
        private void LoadSupportSoftSetting()
        {
            //ログインID
            _beforeAccountItem = this._allAccountList.First(x => x.ACCOUNT_ID.Equals(MainDataList.SupportData.LoginId.Trim()));
            // Shows the ID of the account that matched the trimmed stored login ID; the password
            // boxes stay empty so an unchanged password can be kept.
            this.txtSYS_SETTING_LOGIN_ID.Text = _beforeAccountItem.ACCOUNT_ID;

            //Proxy
            this.chkSYS_SETTING_USE_PROXY.Checked = MainDataList.SupportData.UseProxy.Value;
            this.txtSYS_SETTING_PROXY_HOST.Text = MainDataList.SupportData.ProxyHost;
            // Port 0 is shown as an empty box, the reverse of the save step, which stores an empty
            // box as 0.
            if (MainDataList.SupportData.ProxyPort == 0) { this.txtSYS_SETTING_PROXY_PORT.Text = ""; }
            else { this.txtSYS_SETTING_PROXY_PORT.Text = MainDataList.SupportData.ProxyPort.ToString(); }
            this.txtSYS_SETTING_PROXY_ID.Text = MainDataList.SupportData.ProxyID;
            this.txtSYS_SETTING_PROXY_PASS.Text = MainDataList.SupportData.ProxyPassword;

            var nicName = MainDataList.SupportData.BroadcastNicName;

            // Three cases: a saved name that still exists is selected; a saved name no longer
            // present is logged and cleared; an empty name is cleared silently.
            if (nicName.Any() && _termSearchNicDic.Values.Contains(nicName))
            {
                this.cmbSYS_BROADCAST_NIC.Text = MainDataList.SupportData.BroadcastNicName;
                return;
            }
            else if (nicName.Any())
            {
                AppCommon.Logger.Info("NIC Clear. Because '" + nicName + "' NOT EXIST.");
            }

            // -1 leaves no interface selected, and the save step then keeps the stored name
            // unchanged.
            this.cmbSYS_BROADCAST_NIC.SelectedIndex = -1;
        }
        #endregion

        #region システムの設定を書き込む
        /// <summary>
        /// システムの設定をXmlへ書き込む
        /// システムの設定を書き込む
        /// 上書きされたファイルを以後使うので、
        /// ファイルを上書き保存後、動的変数定義内の設定もここで行う
        /// </summary>
        private bool SaveSystemSetting()
        {
            // Writes the in-memory value to the system XML under g_LoadSystemDirectry and reloads
            // it only when the write reports OK; otherwise returns false and the dialog stays
            // open.
            bool ret = false;
            try
            {
                MainDataList.SystemData.Transmission = this.cmbTrans.Text.Trim();

                if (WriteSystemSettingXML(g_LoadSystemDirectry) == DialogResult.OK)
                {
                    IsLoadFileSystemData();
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            return ret;
        }
        #endregion

        #region サポート三点セットの設定を書き込む
        /// <summary>
        /// サポート三点セットの設定をファイルへ書き込む
        /// サポート三点セット設定を書き込む
        /// </summary>
        private bool SaveSupportSoftSetting()
        {
            bool ret = false;

            try
            {
                //ログインID、ログインPass
                var loginPass = this.txtSYS_SETTING_LOGIN_PASS.Text;
                // The account is located by KEY_NAME, so the ID itself can change; an empty new
                // password keeps the previous hash, otherwise its SHA-256 hash is stored.
                MainDataList.SupportData.SetAccountInfo(this._beforeAccountItem.KEY_NAME,
                                                        txtSYS_SETTING_LOGIN_ID.Text,
                                                        string.IsNullOrEmpty(loginPass) ? 
                                                            this._beforeAccountItem.ACCOUNT_PASS : 
                                                            SHA256Util.GetHash(loginPass));
                MainDataList.SupportData.LoginId = this.txtSYS_SETTING_LOGIN_ID.Text;


                // An empty selection leaves the stored NIC name as it was.
                if (!string.IsNullOrEmpty(this.cmbSYS_BROADCAST_NIC.Text))
                {
                    MainDataList.SupportData.BroadcastNicName = this.cmbSYS_BROADCAST_NIC.Text;
                }

                //Proxy
                MainDataList.SupportData.UseProxy = this.chkSYS_SETTING_USE_PROXY.Checked;
                MainDataList.SupportData.ProxyHost = txtSYS_SETTING_PROXY_HOST.Text;
                // An empty port box, after trimming, is stored as 0, mirroring how 0 is shown when
                // loading.
                if (this.txtSYS_SETTING_PROXY_PORT.Text.Trim() == "") { MainDataList.SupportData.ProxyPort = 0; }
                else { MainDataList.SupportData.ProxyPort = int.Parse(this.txtSYS_SETTING_PROXY_PORT.Text); }
                MainDataList.SupportData.ProxyID = this.txtSYS_SETTING_PROXY_ID.Text;
                MainDataList.SupportData.ProxyPassword = this.txtSYS_SETTING_PROXY_PASS.Text;

                // Returns true only when the settings file write reports OK; earlier assignments
                // to MainDataList stay in memory either way.
                if (WriteSupportSoftSettingFile() == DialogResult.OK)
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

            return ret;

        }
        #endregion
    }
}
