/*
 * Collects the details for a new system: property name, single or multi-building type, building
 * count, system ID and password, the property address, and contact blocks for the construction and
 * management companies. It validates them, then builds the system on a background task while a
 * modal progress dialog runs. The constructor wires every handler. btnOk_Click checks for
 * templates, validates through _IsInputError, builds the building list and CreateParams, and
 * starts creator.Create with Task.Run. The task's continuation marshals EndForm onto the UI
 * thread, and EndForm sets ClosedMode, closes the progress form and closes this dialog. ClosedMode
 * is the shared state that OnClosing reads to decide whether to ask for confirmation, and it is
 * also what the caller reads afterwards; the static SSCommon.g_MsgForm and g_isProcessCancel
 * coordinate the progress dialog and cancellation across these methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Models;
using SupportTool.Ixg.Models.CreateData;
using SupportTool.Sql;
using SupportTool.Controls;
using SupportTool.Dialogs;
using SupportTool.Forms;
using static SupportTool.Controls.TextBoxExtensions;
using DravoDex.Net.Application;
using QuaviLin;
using QuaviLin.Entities.Setting;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// 新規システム作成画面
    /// </summary>
    public partial class NewSystemCreate : SizableDialogDisplay
    {
        #region インナークラス

        /// <summary>
        /// 閉じる方向
        /// </summary>
        public enum CloseMode
        {
            /// <summary>
            /// 新規Ixgシステム作成開始
            /// </summary>
            OK,

            /// <summary>
            /// キャンセル
            /// </summary>
            Cancel,

            /// <summary>
            /// 強制終了
            /// </summary>
            Kill,

            /// <summary>
            /// 新規作成完了
            /// </summary>
            Complete,

            /// <summary>
            /// 手動設定入力
            /// </summary>
            Input,
        }

        #endregion

        #region デリゲート

        /// <summary>
        /// Lets the task continuation call EndForm through Invoke, so EndForm runs on the UI thread
        /// that owns the form and the progress dialog.
        /// </summary>
        private delegate void EndFormDelegate(bool blnExe);

        #endregion

        #region "プロパティ"

        /// <summary>
        /// 閉じる方向
        /// </summary>
        public CloseMode ClosedMode { get; private set; } = CloseMode.Cancel;

        #endregion

        #region "グローバル変数"
        //物件,棟設定画面
        private readonly ThingInputSupport _thingInputSupport;
        //メインパネルクラス
        private SupportTool.Displays.Parent _mainForm;
        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm">親フォームを設定</param>
        /// <param name="bolFirst">初回の操作</param>
        public NewSystemCreate(SupportTool.Displays.Parent mainForm, bool bolFirst)
        {
            // Any failure during construction is logged and shown as a file-load error, then
            // rethrown, so the caller never receives a half-initialised dialog.
            try
            {
                AppCommon.Logger.Debug("START");

                // InitializeComponent must run first, because InitializeFontAndLabelText and the
                // ThingInputSupport constructor both read controls that it creates.
                InitializeComponent();
                // This checks the single-building radio button and fills the building-count combo
                // before the CheckedChanged handlers are attached below, so those handlers do not
                // fire during setup.
                InitializeFontAndLabelText();

                // ThingInputSupport receives the property group box; btnOk_Click and _IsInputError
                // later get the address values and the postal-code check from the controls inside
                // that group through this object.
                _thingInputSupport = new ThingInputSupport(
                    SSCommon.g_ApplicationPath,
                    grpGCM_NEWSYS_THING_INFO
                );

                //処理
                Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SSConstLanguage.LanguageData.DlgTitleWizard + " " +
                       SSConstLanguage.LanguageData.NewCreateLblDisplayTitle + "]";

                //メインフォーム
                _mainForm = mainForm;

                //システム種別のイベント設定
                rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.CheckedChanged += rdoGCM_NEWSYS_SYSTEM_TYPE_CheckedChanged;
                // Both radio buttons share one handler, and the handler reads only the single
                // button's state, so it gives the same result whichever button raised the event.
                rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI.CheckedChanged += rdoGCM_NEWSYS_SYSTEM_TYPE_CheckedChanged;


                //ボタンイベント設定
                btnGCM_NEWSYS_CREATE_RESTORE.Click += btnRestore_Click;
                btnGCM_NEWSYS_CREATE_FILEREAD.Click += btnFileRead_Click;
                // Clicking the create button runs validation and the background creation in
                // btnOk_Click.
                btnGCM_NEWSYS_CREATE_NEW.Click += btnOk_Click;
                btnGCM_NEWSYS_CREATE_CANCEL.Click += btnCancel_Click;


                //キー入力：テキストボックスチェック（L0001002）
                txtGCM_NEWSYS_THING.KeyPress += TextBox_KeyPress;

                //キー入力：テキストボックス：住所～TEL2まで（L0001002）
                txtGCM_NEWSYS_THING_ADDRESS_1.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_THING_ADDRESS_2.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_THING_ADDRESS_3.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_THING_ADDRESS_4.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_THING_ADDRESS_5.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_THING_ADDRESS_6.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_THING_PHONE_NO_1.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_THING_PHONE_NO_2.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_THING_NOTE.KeyPress += TextBox_KeyPress;

                //キー入力：テキストボックス（L0001002）
                txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_CONSTRUCTOR_PIC.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_PROPRIETARY_COMPANY.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_PROPRIETARY_PIC.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_PROPRIETARY_EMAIL.KeyPress += TextBox_KeyPress;
                txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.KeyPress += TextBox_KeyPress;

                //システムID
                txtGCM_NEWSYS_SYSTEM_ID.KeyPress += txtLettersAndNumber_KeyPress;
                // The mask uses the same pattern as txtLettersAndNumber_KeyPress, so typed and
                // masked input follow one rule; the password box below gets password mode instead
                // of a mask.
                txtGCM_NEWSYS_SYSTEM_ID.InputMask = "^[0-9A-Za-z]+$";

                //システムパスワード
                txtGCM_NEWSYS_SYSTEM_PASSWORD.KeyPress += txtLettersAndNumber_KeyPress;
                // The password box keeps the letters-and-digits KeyPress filter;
                // SetPasswordInputMode is applied on top of it.
                txtGCM_NEWSYS_SYSTEM_PASSWORD.SetPasswordInputMode();

                //AfterSetting対応
                SSCommon.SetControlText(Controls, Name);

                AppCommon.Logger.Debug("END");
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(MessageCommon.MsgErrFileLoadFaile);
                // A bare throw rethrows the original exception with its stack intact, after the
                // error message has already been shown.
                throw;
            }
        }

        #endregion

        #region "内部メソッド"

        #region "プライベートメソッド"

        /// <summary>フォント適用・言語配置</summary>
        private void InitializeFontAndLabelText()
        {
            //言語切り替えが行われたとき、共通フォントを適応させる
            this.FontInit();

            // The six address labels and two phone labels carry placeholder designer text and are
            // passed together to InitializeControlsLabel.
            this.InitializeControlsLabel(
                lblGCM_NEWSYS_THING_ADDRESS_1,
                lblGCM_NEWSYS_THING_ADDRESS_2,
                lblGCM_NEWSYS_THING_ADDRESS_3,
                lblGCM_NEWSYS_THING_ADDRESS_4,
                lblGCM_NEWSYS_THING_ADDRESS_5,
                lblGCM_NEWSYS_THING_ADDRESS_6,
                lblGCM_NEWSYS_THING_PHONE_NO_1,
                lblGCM_NEWSYS_THING_PHONE_NO_2
            );

            // Each red mark (the key) is moved onto its field label's row and placed right after
            // the label's right edge, so it follows the width of the translated text. Example: the
            // system ID label is at Left 16 with width 59, so its mark moves from the designer's
            // 157 to 75.
            foreach (var x in new Dictionary<Control, Control>
            {
                { lblGCM_NEWSYS_MUST_INPUT_MARK1, lblGCM_NEWSYS_THING },
                { lblGCM_NEWSYS_MUST_INPUT_MARK2, lblGCM_NEWSYS_SYSTEM_TYPE },
                { lblGCM_NEWSYS_MUST_INPUT_MARK3, lblGCM_NEWSYS_TOU_NUM },
                { lblGCM_NEWSYS_MUST_INPUT_MARK4, lblGCM_NEWSYS_SYSTEM_ID },
                { lblGCM_NEWSYS_MUST_INPUT_MARK5, lblGCM_NEWSYS_SYSTEM_PASSWORD },
                { lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK, lblGCM_NEWSYS_THING_COUNTRY },
                { lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK, lblGCM_NEWSYS_CONSTRUCTOR_COMPANY },
                { lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK, lblGCM_NEWSYS_CONSTRUCTOR_PIC },
                { lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK, lblGCM_NEWSYS_CONSTRUCTOR_EMAIL },
                { lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK, lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER },
                { lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK, lblGCM_NEWSYS_PROPRIETARY_COMPANY },
                { lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK, lblGCM_NEWSYS_PROPRIETARY_PIC },
                { lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK, lblGCM_NEWSYS_PROPRIETARY_EMAIL },
                { lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK, lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER },
            })
            {
                x.Key.Top = x.Value.Top;
                x.Key.Left = x.Value.Right;
            }

            // システム種別は "単棟"
            rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.Checked = true;

            // 棟数は 1～99
            cmbGCM_NEWSYS_TOU_NUM.DataSource = Enumerable.Range(1, 99).ToList();

            // システム種別が単棟なので使用できない
            cmbGCM_NEWSYS_TOU_NUM.Enabled = false;

            // 物件_物件国名
            cmbGCM_NEWSYS_THING_COUNTRY.SetItems(ThingInputSupport.ThingAddressCountryDic);
            // Index -1 leaves no country selected, so SelectedValue is null until the user picks
            // one, and btnOk_Click then falls back to an empty country code.
            cmbGCM_NEWSYS_THING_COUNTRY.SelectedIndex = -1;
        }

        /// <summary>
        /// テキストボックス（システムID、システムパスワード以外は
        /// 「L0001002テキストボックスに入力されたデータのチェック機能の追加」に従う）
        /// </summary>
        /// <param name="sender">TextBox1</param>
        /// <param name="e">KeyPressEventArgs</param>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Exceptions are logged and swallowed; e.Handled keeps its current value, so in that
            // case the key is let through.
            try
            {
                // ReSharper disable once NotAccessedVariable
                ErrChkCommon errChk = new ErrChkCommon();
                // Substring(3) strips the three-letter control prefix, so txtGCM_NEWSYS_THING
                // becomes the key GCM_NEWSYS_THING for MainDataList.InputStyle; a sender name
                // shorter than three characters throws and ends up in the catch.
                string strControlName = ((Control)sender).Name.Substring(3);

                // 文字の指定
                var inputChar = e.KeyChar.ToString();

                // バックスペースは許可
                if (e.KeyChar == '\b')
                {
                    // Backspace is accepted before any style lookup, so deleting is never blocked
                    // by a character rule.
                    return;
                }

                // When the stripped name is not a key, the control's KeyName is tried; the six
                // address boxes share KeyName GCM_NEWSYS_THING_ADDRESS, so all of them can resolve
                // to one style entry.
                if (!MainDataList.InputStyle.TryGetValue(strControlName, out InputStyleList inputStyleList))
                {
                    if(((sender as BaseTextBoxNoEdit)?.KeyName is string maybeKeyName)
                        && !string.IsNullOrEmpty(maybeKeyName)
                        && MainDataList.InputStyle.ContainsKey(maybeKeyName)) {
                        inputStyleList = MainDataList.InputStyle[maybeKeyName];
                    }
                }

                // 入力形式が無い場合はチェックしない
                if (inputStyleList == null)
                {
                    // A control with no input style gets no filtering, so every character is
                    // accepted.
                    return;
                }

                // The DataType of the resolved style selects the rule; the two named cases depend
                // on the SupportData language value, and every other type uses a pattern from
                // DataTypeList.
                switch (inputStyleList?.DataType)
                {
                    //半角文字すべて
                    case ("StringTextAll"):
                        // For language values "7", "6" and "1" this type refuses only backslash
                        // and single quote; for every other language value the whitelist in the
                        // else branch is used.
                        if ((MainDataList.SupportData.Language.Equals("7"))
                            || (MainDataList.SupportData.Language.Equals("6"))
                            || (MainDataList.SupportData.Language.Equals("1")))
                        {
                            if (System.Text.RegularExpressions.Regex.IsMatch(inputChar, @"[\\\']"))
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                        else
                        {
                            // 正規表現用フォーマット
                            var regex5 = new System.Text.RegularExpressions.Regex(
                                "^[a-zA-Z0-9(\\x20)(\\xC0-\\xC2)(\\xC4-\\xCF)(\\xD1-\\xD4)(\\xD6)(\\xD8-\\xDC)(\\xE0-\\xE2)(\\xE4-\\xEF)(\\xF1-\\xF4)(\\xF6)(\\xF8)(\\xDF)(\\xF9-\\xFC)(\\u0152-\\u0153)(\\u0276)(\\t)(\\n)(\\r)(\\f)\"!#$%&()*,./:;?@\\[\\]^_`{|}~+-<=>]+$");
                            // regex5 is anchored and is tested against the single typed character,
                            // so it works as a whitelist: any character not listed in the class is
                            // rejected.
                            if (!regex5.IsMatch(inputChar))
                            {
                                e.Handled = true;
                                return;
                            }

                        }
                        break;

                    //当ソフト物件属性の物件名
                    case ("StringTextThing"):
                        // Under the same three language values, a property name refuses / \ : ; *
                        // ? " < > |, which are characters Windows does not allow in file names;
                        // EndForm later uses the trimmed name as a folder name. For other language
                        // values this case performs no check.
                        if ((MainDataList.SupportData.Language.Equals("7")
                             || (MainDataList.SupportData.Language.Equals("6")))
                            || (MainDataList.SupportData.Language.Equals("1")))
                        {
                            if (System.Text.RegularExpressions.Regex.IsMatch(inputChar, @"[/\\:;*?""<>|]"))
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                        break;

                    // The pattern is looked up with DataType as the key and tested against the one
                    // character. A missing key throws, and the catch logs it and lets the key
                    // through.
                    default:
                        //正規表現フォーマットによるチェック（上記以外）
                        if (!System.Text.RegularExpressions.Regex.IsMatch(inputChar, inputStyleList.DataTypeList[inputStyleList.DataType]))
                        {
                            e.Handled = true;
                            return;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
            }
        }

        /// <summary>半角英数字のみ入力可能にする</summary>
        private void txtLettersAndNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // 文字の指定
                var inputChar = e.KeyChar.ToString();

                // Tested one character at a time, this pattern accepts only ASCII letters and
                // digits; backspace is exempt so entries can still be corrected.
                string strMask = "^[0-9A-Za-z]+$";

                // バックスペース以外の入力値がバリデーションチェックに引っかかった場合は入力不可にする
                if (e.KeyChar != '\b' && !System.Text.RegularExpressions.Regex.IsMatch(inputChar, strMask))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
            }
        }

        /// <summary>
        /// 復元ボタン押下
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="e">EventArgs</param>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an OK result from SystemRestore closes this dialog, with Complete, which
                // OnClosing lets through without a prompt; any other result leaves this dialog
                // open.
                using (var childForm = new SystemRestore(_mainForm, true))
                {
                    if (childForm.ShowDialog(this) == DialogResult.OK)
                    {
                        ClosedMode = CloseMode.Complete;
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                // A failure is logged and reported as a file-load error, and the dialog stays
                // open.
                SSCommon.MessageError(MessageCommon.MsgErrFileLoadFaile);
            }
        }

        /// <summary>
        /// 手動設定入力ボタン押下
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="e">EventArgs</param>
        private void btnFileRead_Click(object sender, EventArgs e)
        {
            try
            {
                // For manual entry, the child's ClosedMode decides the outcome; the return value
                // of ShowDialog is not used.
                using (SystemConfigInputDialog childForm = new SystemConfigInputDialog(_mainForm, false))
                {

                    childForm.ShowDialog(this);

                    //手動設定入力を行って「Ｏｋ」で処理完了した時は、画面を閉じる
                    if (childForm.ClosedMode == SystemConfigInputDialog.CloseMode.OK)
                    {
                        // Input is one of the modes OnClosing accepts silently, so this Close
                        // needs no confirmation.
                        ClosedMode = CloseMode.Input;
                        Close();
                    }
                    else
                    {
                        // Return and Kill both set Kill but leave this dialog open; any other
                        // child mode leaves ClosedMode unchanged. Closing later with Kill makes
                        // OnClosing ask for confirmation.
                        switch (childForm.ClosedMode)
                        {
                            case SystemConfigInputDialog.CloseMode.Return:
                                //設定データ作成完了ダイアログで「戻る」を押されたときは強制終了扱い
                                ClosedMode = CloseMode.Kill;
                                break;

                            case SystemConfigInputDialog.CloseMode.Kill:
                                ClosedMode = CloseMode.Kill;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(MessageCommon.MsgErrFileLoadFaile);
            }
        }

        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="e">EventArgs</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // SUCCESSFUL INITIALIZATION
            var resultSuccess = false;
            // resultSuccess becomes true only after the progress dialog returns with ClosedMode
            // set to OK by EndForm; the finally block reads it.
            try
            {
                // テンプレート設定が無い場合は処理終了
                var creator = new CreateSystem();

                // A non-null result means the templates or configuration files are missing; the
                // click ends before any validation or dialog.
                if (creator.NotExistTemplateAndConfigFileGet() != null)
                {
                    // テンプレートやデータの設定ファイルが存在しません。
                    SSCommon.MessageError(MessageCommon.MsgErrNotConfigFiles);

                    return;
                }

                // _IsInputError returns true when every check passes, so creation runs on true; on
                // false it has already warned the user and focused the faulty field.
                if (_IsInputError())
                {
                    // 正常
                    // プログレスバー表示
                    var strCounter = MessageCommon.MsgComDataMake.Replace("[ReplaceString]", SSCommon.ZeroFillFormat(0, 4) + "/" + SSCommon.ZeroFillFormat(0, 4));
                    // The static progress dialog is created here with a zero counter. The worker's
                    // progress callback and EndForm update and close this same instance.
                    SSCommon.g_MsgForm = SSCommon.CreateCountDialog(MessageCommon.MsgExec, MessageCommon.MsgNewSystemCreate, strCounter);

                    // The combo holds 1 to 99, and single type forces index 0, which is 1.
                    // Range(1, n) numbers the buildings, and "D2" pads the code. Example: 3 gives
                    // codes "01", "02", "03" with the default building text plus 1, 2, 3; the kana
                    // name stays empty unless the display language's NeedKana is true.
                    var toulist = Enumerable.Range(1, int.Parse(cmbGCM_NEWSYS_TOU_NUM.SelectedItem.ToString()))
                        .Aggregate(new List<M_TOU>(), (list, x) =>
                        {
                            list.Add(new M_TOU
                            {
                                TOU_NO_CD = x.ToString("D2"),
                                TOU_NM = SSConstLanguage.LanguageData.Get("BK_DEFAULT_BUILDING_TEXT") + x,
                                TOU_KANA_NM = IxgConsts.LanguageDic[LanguageCommon.Ixg_DisplayLanguage].NeedKana
                                    ? SSConstLanguage.LanguageData.Get("BK_DEFAULT_BUILDING_KANA_TEXT") + x
                                    : "",
                                TOU_NM_OTHER_LANGUAGES = SSConstLanguage.LanguageData.Get("BK_DEFAULT_BUILDING_OTHER_LANGUAGES_TEXT") + x
                            });
                            return list;
                        });
                    // Only the property name is trimmed, and the same trimmed name later forms the
                    // folder path in EndForm; the other texts are stored as typed. The password is
                    // stored only as the output of DPAPIUtil.Encrypt. The progress handler below
                    // runs on the worker thread and posts counter updates with BeginInvoke, so
                    // creation is not blocked waiting on the UI.
                    var createParam = new CreateSystem.CreateParams
                    {
                        Thing = new M_THING
                        {
                            THING_NM = txtGCM_NEWSYS_THING.Text.Trim(),
                            THING_COUNTRY_CD = (cmbGCM_NEWSYS_THING_COUNTRY.SelectedValue?.ToString()) ?? string.Empty,
                            THING_ADDRESS_TEXT = _thingInputSupport.AddressValueGet(
                                ThingInputSupport.EAddressIndex.Address1), //L0001004 段階的入力 ①住所
                            THING_ADDRESS_2_TEXT = _thingInputSupport.AddressValueGet(
                                ThingInputSupport.EAddressIndex.Address2), //L0001004 段階的入力 ②住所
                            THING_ADDRESS_3_TEXT = _thingInputSupport.AddressValueGet(
                                ThingInputSupport.EAddressIndex.Address3), //L0001004 段階的入力 ③住所
                            THING_ADDRESS_4_TEXT = _thingInputSupport.AddressValueGet(
                                ThingInputSupport.EAddressIndex.Address4), //L0001004 段階的入力 ④住所
                            THING_ADDRESS_5_TEXT = _thingInputSupport.AddressValueGet(
                                ThingInputSupport.EAddressIndex.Address5), //L0001004 段階的入力 ⑤住所
                            THING_ADDRESS_6_TEXT = _thingInputSupport.AddressValueGet(
                                ThingInputSupport.EAddressIndex.Address6), //L0001004 段階的入力 ⑥住所
                            THING_PHONE_NO_1_TEXT = txtGCM_NEWSYS_THING_PHONE_NO_1.Text,
                            THING_PHONE_NO_2_TEXT = txtGCM_NEWSYS_THING_PHONE_NO_2.Text,
                            THING_NOTE_TEXT = txtGCM_NEWSYS_THING_NOTE.Text,

                            // 多棟区分：システム種別が "単棟" の場合は0、"多棟" の場合は1
                            MULTI_TOU_KBN = rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.Checked
                                ? 0
                                : 1,

                            CONT_CORP_NM = txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.Text,
                            CONT_PIC_NM = txtGCM_NEWSYS_CONSTRUCTOR_PIC.Text,
                            CONT_EMAIL_TEXT = txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.Text,
                            CONT_TEL_CD = txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Text,
                            MNG_CORP_NM = txtGCM_NEWSYS_PROPRIETARY_COMPANY.Text,
                            MNG_PIC_NM = txtGCM_NEWSYS_PROPRIETARY_PIC.Text,
                            MNG_EMAIL_TEXT = txtGCM_NEWSYS_PROPRIETARY_EMAIL.Text,
                            MNG_TEL_CD = txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Text,
                            SYSTEM_ID = txtGCM_NEWSYS_SYSTEM_ID.Text,
                            SYSTEM_PASSWORD_CIPHER_TEXT = QuaviLin.Commons.DPAPIUtil.Encrypt(txtGCM_NEWSYS_SYSTEM_PASSWORD.Text)
                        },
                        Tou = toulist
                    };

                    // 設定データ作成の進捗通知
                    creator.CreatingProgressHandler += (doneCnt, regCnt) =>
                    {
                        // 完了数／合計数を進捗ダイアログに表示
                        BeginInvoke(
                            new SSCommon.CountDialogDelegate(SSCommon.FormChg),
                            MessageCommon.MsgComDataMake.Replace("[ReplaceString]", doneCnt + "/" + regCnt));
                    };

                    // 設定データ作成時間が画面がフリーズするため別スレッドで実施
                    // スレッド処理後、プログレスダイアログを閉じる
                    System.Threading.Tasks.Task.Run(() => { creator.Create(createParam); })
                        .ContinueWith((task) =>
                        {
                            // The continuation runs after Create finishes or throws; a failure
                            // arrives as task.Exception, which is logged here and turned into
                            // isSuccess false below.
                            if (task.Exception != null)
                            {
                                AppCommon.Logger.Error(task.Exception);
                            }

                            // When the static cancel flag is set, Kill is recorded; EndForm then
                            // skips loading and does not close this dialog.
                            if (SSCommon.g_isProcessCancel)
                            {
                                ClosedMode = CloseMode.Kill;
                            }

                            // プログレス画面を閉じ消す
                            if (SSCommon.g_MsgForm != null)
                            {
                                bool isSuccess = (task.Exception == null);

                                // The continuation normally runs off the UI thread. Invoke blocks
                                // until EndForm finishes, which works because the modal progress
                                // dialog keeps the UI thread pumping messages.
                                if (InvokeRequired)
                                {
                                    SSCommon.g_EndFormFlag = true;
                                    Invoke(new EndFormDelegate(EndForm), isSuccess);
                                }
                                else
                                {
                                    EndForm(isSuccess);
                                }
                            }
                        });

                    // メッセージウィンドウとして表示
                    // プログレスバー更新
                    SSCommon.g_MsgForm.ShowDialog(this);
                    // ShowDialog returns once EndForm has closed the progress form, so ClosedMode
                    // already holds EndForm's result here.
                    resultSuccess = ClosedMode == CloseMode.OK;
                }
            }
            catch (Exception ex)
            {
                // Only failures on the UI thread before or around the dialog reach this catch; a
                // worker failure is handled by the continuation and EndForm instead.
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(MessageCommon.MsgErrUpdate);
            }
            finally
            {
                // EndForm also hides and closes the progress form; this covers the paths where
                // EndForm never ran, such as exceptions. The second null check re-reads the shared
                // static after the pause.
                if (SSCommon.g_MsgForm != null)
                {
                    SSCommon.g_MsgForm.Hide();
                    System.Threading.Thread.Sleep(100);
                    if (SSCommon.g_MsgForm != null)
                    {
                        SSCommon.g_MsgForm.Close();
                        System.Threading.Thread.Sleep(100);
                    }
                }

                // 正常終了の状態で画面を終了
                if (resultSuccess && !SSCommon.g_isProcessCancel)
                {
                    // On success the system data is reloaded from the database and ClosedMode is
                    // changed from OK to Complete, the value the caller sees. The connection is
                    // closed even if Reload throws.
                    SQLiteConnection con = null;

                    try
                    {
                        con = SQLCommon.OpenDataBese(true);
                        SystemDataList.Reload(con, SystemDataList.EReloadData.All);
                    }
                    finally
                    {
                        SQLCommon.CloseDataBese(ref con);
                    }

                    ClosedMode = CloseMode.Complete;
                    Close();
                }
                AppCommon.Logger.Debug("g_isProcessCancel=[" + SSCommon.g_isProcessCancel.ToString() + "] → false");
                // The cancel flag is reset on every exit, including early returns, so the next
                // creation attempt starts uncancelled.
                SSCommon.g_isProcessCancel = false;
            }
        }

        /// <summary>
        /// 新規システム作成画面の入力チェック
        /// </summary>
        /// <returns></returns>
        private bool _IsInputError()
        {
            // Checks run in a fixed order: generic field checks, property name, system ID,
            // password, then postal code. The first failure warns the user, focuses its field and
            // returns false.
            List<InputCheckItem> inputCheckList = new List<InputCheckItem>();

            // 入力チェック項目
            inputCheckList.Add(lblGCM_NEWSYS_THING, 									 txtGCM_NEWSYS_THING, false, false);     // 物件名称
            // The address and phone rows pass true for both flags; every other row passes false
            // for both.
            inputCheckList.Add(lblGCM_NEWSYS_THING_ADDRESS_1,							 txtGCM_NEWSYS_THING_ADDRESS_1, true, true);	// 物件_住所漢字
            inputCheckList.Add(lblGCM_NEWSYS_THING_ADDRESS_2,							 txtGCM_NEWSYS_THING_ADDRESS_2, true, true);	// 物件_住所－１
            inputCheckList.Add(lblGCM_NEWSYS_THING_ADDRESS_3,							 txtGCM_NEWSYS_THING_ADDRESS_3, true, true);	// 物件_住所－２
            inputCheckList.Add(lblGCM_NEWSYS_THING_ADDRESS_4,							 txtGCM_NEWSYS_THING_ADDRESS_4, true, true);	// 物件_住所－３
            inputCheckList.Add(lblGCM_NEWSYS_THING_ADDRESS_5,							 txtGCM_NEWSYS_THING_ADDRESS_5, true, true);	// 物件_住所－４
            inputCheckList.Add(lblGCM_NEWSYS_THING_ADDRESS_6,							 txtGCM_NEWSYS_THING_ADDRESS_6, true, true);	// 物件_住所カナ
            inputCheckList.Add(lblGCM_NEWSYS_THING_PHONE_NO_1,							 txtGCM_NEWSYS_THING_PHONE_NO_1, true, true);	// 物件_TEL1
            inputCheckList.Add(lblGCM_NEWSYS_THING_PHONE_NO_2, 							 txtGCM_NEWSYS_THING_PHONE_NO_2, true, true);	// 物件_TEL2
            inputCheckList.Add(lblGCM_NEWSYS_THING_NOTE, 								 txtGCM_NEWSYS_THING_NOTE, false, false); // 物件_備考
            inputCheckList.Add(lblGCM_NEWSYS_CONSTRUCTOR_COMPANY, 						 txtGCM_NEWSYS_CONSTRUCTOR_COMPANY, false, false);  // 施工会社_会社名称
            inputCheckList.Add(lblGCM_NEWSYS_CONSTRUCTOR_PIC, 							 txtGCM_NEWSYS_CONSTRUCTOR_PIC, false, false); // 施工会社_担当者名称
            inputCheckList.Add(lblGCM_NEWSYS_CONSTRUCTOR_EMAIL, 						 txtGCM_NEWSYS_CONSTRUCTOR_EMAIL, false, false);   // 施工会社_メールアドレス
            inputCheckList.Add(lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER, 					 txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER, false, false);   // 施工会社_電話番号
            inputCheckList.Add(lblGCM_NEWSYS_PROPRIETARY_COMPANY, 						 txtGCM_NEWSYS_PROPRIETARY_COMPANY, false, false);	// 管理会社_会社名称
            inputCheckList.Add(lblGCM_NEWSYS_PROPRIETARY_PIC, 							 txtGCM_NEWSYS_PROPRIETARY_PIC, false, false); // 管理会社_担当者名称
            inputCheckList.Add(lblGCM_NEWSYS_PROPRIETARY_EMAIL, 						 txtGCM_NEWSYS_PROPRIETARY_EMAIL, false, false);   // 管理会社_メールアドレス
            inputCheckList.Add(lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER, 					 txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER, false, false);	 // 管理会社_電話番号
            inputCheckList.Add(lblGCM_NEWSYS_SYSTEM_ID, 								 txtGCM_NEWSYS_SYSTEM_ID, false, false); // システムID
            inputCheckList.Add(lblGCM_NEWSYS_SYSTEM_PASSWORD, 							 txtGCM_NEWSYS_SYSTEM_PASSWORD, false, false); // システムパスワード

            //入力チェック
            var controlInputCheckResult = this.ControlsInputCheck(inputCheckList).FirstOrDefault();
            // FirstOrDefault reports only the first failing item, even when several fields are
            // invalid.
            if (controlInputCheckResult != null)
            {
                //入力不備のあった項目にフォーカス
                controlInputCheckResult.InputControl.Focus();

                //エラーメッセージ表示
                SSCommon.MessageWarning(controlInputCheckResult.ErrorMessage);

                //処理結果
                return false;
            }

            // 物件名称のチェック
            var tmpThingName = ErrChkCommon.CheckThingName(lblGCM_NEWSYS_THING.Text, txtGCM_NEWSYS_THING.Text);
            // The duplicate-name check runs only when the format check returned null, meaning no
            // problem; a message from either check stops validation.
            if (null == tmpThingName)
            {
                tmpThingName = ErrChkCommon.DupCheckThingName(txtGCM_NEWSYS_THING.Text);
            }

            if (null != tmpThingName)
            {
                SSCommon.MessageWarning(tmpThingName);
                var control = txtGCM_NEWSYS_THING;
                control.Focus();
                control.SelectAll();
                return false;
            }

            // システムIDのチェック
            string strErrMsg;
            // An empty or null message means the ID is valid; any text is shown as the warning.
            strErrMsg = ErrChkCommon.CheckSystemId(txtGCM_NEWSYS_SYSTEM_ID.Text);
            if (false == string.IsNullOrEmpty(strErrMsg))
            {
                SSCommon.MessageWarning(strErrMsg);
                txtGCM_NEWSYS_SYSTEM_ID.Focus();
                return false;
            }

            // システムパスワードのチェック
            strErrMsg = ErrChkCommon.CheckSystemPass(txtGCM_NEWSYS_SYSTEM_PASSWORD.Text);
            if (false == string.IsNullOrEmpty(strErrMsg))
            {
                SSCommon.MessageWarning(strErrMsg);
                txtGCM_NEWSYS_SYSTEM_PASSWORD.Focus();
                return false;
            }

            //郵便番号チェック
            var resultPostalCheck = _thingInputSupport.PostalCodeCheck(out string errorKeyName, out Control dialogCloseCallbackControl);
            // Both NG results build one message from MSG_COM_ERR_INPUT and errorKeyName. Any other
            // enum value throws, which reaches btnOk_Click's catch and shows the update error.
            switch (resultPostalCheck)
            {
                case ThingInputSupport.EPostalCodeCheckResult.OK:
                    break;
                case ThingInputSupport.EPostalCodeCheckResult.NG_ThingAddress1Empty:
                case ThingInputSupport.EPostalCodeCheckResult.NG_CountryAndZipNotFound:
                    strErrMsg = string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), errorKeyName);
                    SSCommon.MessageWarning(strErrMsg);
                    dialogCloseCallbackControl?.Focus();
                    return false;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return true;
        }

        /// <summary>
        /// Toggling raises this event on both buttons, once for the one losing its check and once
        /// for the one gaining it, and both calls reach the same outcome.
        /// </summary>
        private void rdoGCM_NEWSYS_SYSTEM_TYPE_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // 単棟ラジオボタンが押された場合は棟数を1、棟数コンボボックスを使用不可にする
                if (rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.Checked)
                {
                    // Index 0 is the value 1, so switching back to single resets the count to one
                    // building before the combo is disabled; switching to multi keeps that
                    // selection.
                    cmbGCM_NEWSYS_TOU_NUM.SelectedIndex = 0;
                    cmbGCM_NEWSYS_TOU_NUM.Enabled = false;
                }

                // 多棟ラジオボタンが押された場合は棟数コンボボックスを使用可能にする
                else
                {
                    cmbGCM_NEWSYS_TOU_NUM.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_SETTING"));
            }
        }

        #endregion

        #region "メニューイベント"

        /// <summary>
        /// Forｍを閉じる
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="e">EventArg</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //Forｍを閉じる
            try
            {
                // ClosedMode is left as it is, by default Cancel, so OnClosing asks the user to
                // confirm before the form closes.
                Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_CANCEL"));
            }
        }

        #endregion

        /// <summary>
        /// 新規システム作成を終了する
        /// </summary>
        /// <param name="blnExe">作成処理が正常に終了したか</param>
        private void EndForm(bool blnExe)
        {
            // Runs on the UI thread, called through Invoke from the continuation or directly;
            // blnExe is false whenever the creation task threw.
            SQLiteConnection con = null;

            // When the process was cancelled, no load is attempted and ClosedMode keeps the Kill
            // set by the continuation.
            try
            {
                //キャンセルされていない場合はロード処理を実行
                if (!SSCommon.g_isProcessCancel)
                {
                    //新規システム作成が正常に終了したか
                    if (blnExe)
                    {
                        //ロード処理が正常に行われた場合は新規システム作成完了
                        //システムディレクトリ名格納
                        var systemDirectryName = 
                            SSCommon.g_ProgramDataPath + "\\SystemData\\" 
                            + txtGCM_NEWSYS_THING.Text.Trim();

                        // The folder path is the program-data path, then SystemData, then the
                        // trimmed name, for example " Tower A " gives ...\SystemData\Tower A; the
                        // connection is closed in finally.
                        con = SQLCommon.OpenDataBese(true);
                        SSCommon.g_LoadSystemDirectry = systemDirectryName;
                        SSCommon.IsLoadTerminalFileList(systemDirectryName + "\\CommonData\\SettingFileList.txt");
                        //グローバル変数にパラメータを設定
                        SSCommon.InitializeDispParam();
                        // OK makes btnOk_Click's resultSuccess true, and btnOk_Click then reloads
                        // data and switches to Complete.
                        ClosedMode = CloseMode.OK;
                    }
                    else
                    {
                        ClosedMode = CloseMode.Kill;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(MessageCommon.MsgErrFileLoadFaile);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref con);
                // Closing the progress form here is what ends ShowDialog in btnOk_Click.
                if (SSCommon.g_MsgForm != null)
                {
                    SSCommon.g_MsgForm.Hide();
                    System.Threading.Thread.Sleep(100);
                    if (SSCommon.g_MsgForm != null)
                    {
                        SSCommon.g_MsgForm.Close();
                        System.Threading.Thread.Sleep(100);
                    }
                }

                // The failure message is shown whenever creation failed, whether or not the
                // process was cancelled.
                if (!blnExe)
                {
                    SSCommon.MessageError(MessageCommon.MsgErrUpdate);
                }

                //キャンセルされていない場合のみ終了
                if (!SSCommon.g_isProcessCancel)
                {
                    // With OK this Close passes OnClosing silently; with Kill the user is asked to
                    // confirm.
                    Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// ウィンドウを閉じる前の処理
        /// </summary>
        /// <param name="e"><see cref="CancelEventArgs"/>オブジェクト。</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The base handler runs first; OK, Complete and Input then close without a prompt.
            base.OnClosing(e);

            try
            {
                switch (ClosedMode)
                {
                    case CloseMode.OK:
                    case CloseMode.Complete:
                    case CloseMode.Input:
                        return;

                    default:

                        // Cancel and Kill ask for confirmation; answering Cancel sets e.Cancel and
                        // keeps the dialog open.
                        if (SSCommon.MessageConfirm(
                                MessageCommon.MsgConfNewSysFinCle
                                    .Replace("[ReplaceString]",
                                        SSConstLanguage.LanguageData.NewCreateLblDisplayTitle)
                            ) == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // If the confirmation itself fails, the error is logged and shown, and the close
                // goes ahead because e.Cancel was never set.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex, Name);
            }
        }
    }
}
